// Stand-in for the Windows Installer host (the DTF assembly Microsoft.Deployment.WindowsInstaller).
// The real Session can only be made by Windows Installer, which these machines lack. It holds only
// what CustomActions.cs uses, plus the property list the example prints.
using System;
using System.Collections.Generic;

namespace Microsoft.Deployment.WindowsInstaller
{
    public enum ActionResult
    {
        Success
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CustomActionAttribute : Attribute
    {
    }

    /// <summary>
    /// The properties passed to a deferred action, written as NAME=value pairs separated by ';'.
    /// </summary>
    public class CustomActionData
    {
        private readonly Dictionary<string, string> m_pData = new Dictionary<string, string>();

        public CustomActionData(string p_sData)
        {
            foreach (string sPair in p_sData.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int nIdx = sPair.IndexOf('=');
                if (nIdx > 0)
                    m_pData[sPair.Substring(0, nIdx)] = sPair.Substring(nIdx + 1);
            }
        }

        public string this[string p_sKey]
        {
            get { return m_pData[p_sKey]; }
        }
    }

    public class Session
    {
        private readonly Dictionary<string, string> m_pProperties = new Dictionary<string, string>();

        /// <summary>
        /// As in Windows Installer, a property that was never set reads as the empty string.
        /// </summary>
        public string this[string p_sProperty]
        {
            get { return m_pProperties.TryGetValue(p_sProperty, out string sValue) ? sValue : ""; }
            set { m_pProperties[p_sProperty] = value; }
        }

        public IEnumerable<KeyValuePair<string, string>> Properties
        {
            get { return m_pProperties; }
        }

        public CustomActionData CustomActionData
        {
            get { return new CustomActionData(this["CustomActionData"]); }
        }

        public void Log(string p_sMessage)
        {
            Console.WriteLine(p_sMessage);
        }
    }
}
