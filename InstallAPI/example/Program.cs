using System;
using InstallAPI;
using Microsoft.Deployment.WindowsInstaller;

namespace InstallAPI.Example
{
    /// <summary>
    /// Does the host's part: builds a session from the arguments, calls the custom action entry
    /// point, then prints every session property.
    /// Usage: InstallAPI.Example.exe ACTIONNAME [NAME=VALUE ...]
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: InstallAPI.Example.exe ACTIONNAME [NAME=VALUE ...]");
                return 1;
            }

            Session pSession = new Session();
            for (int i = 1; i < args.Length; i++)
            {
                int nIdx = args[i].IndexOf('=');
                if (nIdx > 0)
                    pSession[args[i].Substring(0, nIdx)] = args[i].Substring(nIdx + 1);
            }
            pSession["CustomActionData"] = "ACTIONNAME=" + args[0];

            ActionResult nResult = CustomActions.InsstallAPI(pSession);

            Console.WriteLine("Result=" + nResult);
            foreach (var pair in pSession.Properties)
                Console.WriteLine(pair.Key + "=" + pair.Value);
            return 0;
        }
    }
}
