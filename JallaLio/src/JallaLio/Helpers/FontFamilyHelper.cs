using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace JallaLio.Helpers
{
    public static class FontFamilyHelper
    {
        /// <summary>
        /// Symbol fonts. Their names are listed, but drawn with Open Sans so they stay readable.
        /// </summary>
        public static readonly List<string> FallBackDefaultFont = new List<string>
        {
            "HoloLens MDL2 Assets", "Marlett", "MT Extra", "Segoe MDL2 Assets", "Symbol", "Webdings", "Wingdings", "Wingdings 2", "Wingdings 3"
        };

        /// <summary>
        /// Open Sans, which ships with the library (Resources/Fonts).
        /// </summary>
        public static readonly FontFamily OpenSansFontFamily = new FontFamily(new Uri("pack://application:,,,/JallaLio;component/"), "./Resources/Fonts/#Open Sans");

        /// <summary>
        /// The names of the installed font families and of Open Sans.
        /// </summary>
        public static IEnumerable<string> GetSupportedFontFamilyNames
        {
            get
            {
                return Fonts.SystemFontFamilies.Select(p => p.Source)
                    .Concat(OpenSansFontFamily.FamilyNames.Values)
                    .Distinct(StringComparer.InvariantCultureIgnoreCase);
            }
        }

        /// <summary>
        /// The installed family of that name, ignoring case, or Open Sans when none is installed.
        /// </summary>
        public static FontFamily GetFontFamily(string p_sName)
        {
            FontFamily pFamily = Fonts.SystemFontFamilies.FirstOrDefault(p => p.Source.Equals(p_sName, StringComparison.InvariantCultureIgnoreCase));
            return pFamily ?? OpenSansFontFamily;
        }
    }
}
