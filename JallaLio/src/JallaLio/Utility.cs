using System;
using System.IO;
using System.Resources;
using Infralution.Localization.Wpf;

namespace JallaLio
{
    public class Utility
    {
        public static string m_sVBoardFolder = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), @"SyvoMex\vBoard");

        private static readonly ResourceManager m_pStringTable = new ResourceManager("JallaLio.Resources.StringTable", typeof(Utility).Assembly);

        /// <summary>
        /// The extension of a file name in lower case with its dot, such as ".png". Gives "" when
        /// the name has no extension or is not a valid path, and never throws.
        /// </summary>
        public static string GetExtensionSafeVersion(string p_sName)
        {
            try
            {
                return Path.GetExtension(p_sName).ToLowerInvariant();
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// The text for the key from the string table (Resources/StringTable.resx) in the UI
        /// culture, or null for a key the table lacks.
        /// </summary>
        public static string StringFromTable(string p_sKey)
        {
            return m_pStringTable.GetString(p_sKey, CultureManager.UICulture);
        }
    }
}
