using System.IO;
using System.Windows;
using System.Windows.Markup;
using System.Xml;

namespace JallaLio.Helpers
{
    public static class XamlHelper
    {
        /// <summary>
        /// Deep copy through XAML: the element is written out with XamlWriter and read back as a new
        /// tree, so the copy shares nothing with the original.
        /// </summary>
        public static T XamlDeepClone<T>(this UIElement p_pSource) where T : class
        {
            string sXaml = XamlWriter.Save(p_pSource);
            using (StringReader pStringReader = new StringReader(sXaml))
            using (XmlReader pXmlReader = XmlReader.Create(pStringReader))
            {
                return (T)XamlReader.Load(pXmlReader);
            }
        }
    }
}
