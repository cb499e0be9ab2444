// Stand-in for Infralution.Localization.Wpf, which NuGet does not serve: only the UI culture that
// the library reads.
using System.Globalization;
using System.Threading;

namespace Infralution.Localization.Wpf
{
    public static class CultureManager
    {
        private static CultureInfo m_pUICulture;

        /// <summary>
        /// The culture the UI is shown in; by default the thread's current UI culture.
        /// </summary>
        public static CultureInfo UICulture
        {
            get { return m_pUICulture ?? Thread.CurrentThread.CurrentUICulture; }
            set { m_pUICulture = value; }
        }
    }
}
