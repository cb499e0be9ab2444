// Stand-in for the WindowsCredentialManager package, which NuGet does not serve. Only the members
// CustomActions.cs calls; Delete does the real work through the Win32 credential API.
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WindowsCredentialManager
{
    public enum CredentialPersistence
    {
        Session = 1,
        LocalMachine = 2,
        Enterprise = 3
    }

    public class GenericCredentials
    {
        private const int CRED_TYPE_GENERIC = 1;

        [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool CredDeleteW(string target, int type, int flags);

        private readonly string m_sTarget;

        public GenericCredentials(string p_sTarget)
        {
            m_sTarget = p_sTarget;
        }

        public CredentialPersistence Persistence { get; set; }

        /// <summary>
        /// Deletes the generic credential stored under the target; throws when none can be deleted,
        /// for example when no such credential exists.
        /// </summary>
        public void Delete()
        {
            if (!CredDeleteW(m_sTarget, CRED_TYPE_GENERIC, 0))
                throw new Win32Exception(Marshal.GetLastWin32Error());
        }
    }
}
