/*
 * Classifies a path by its extension alone, without opening the file. GetAsFileType maps four
 * exact extensions to document kinds. GetAsMediaFileType tries the image, video, audio and flash
 * tests in that order and returns the first match. The image, video and audio tests share
 * CompareArrayEndsWith, which matches case-insensitively against the public extension arrays.
 */
using System.IO;

namespace JallaLio.Flipchart
{
    public class AsFileUtil
    {
        /// <summary>
        /// These arrays are public and mutable, so changing an entry at runtime changes every later
        /// IsVideoFile, IsAudioFile, IsImageFile and GetAsMediaFileType result.
        /// </summary>
        public static string[] m_SupportVideoExtensions = { ".wmv", ".mp4", ".flv", ".mov", ".avi", "m4v" };
        public static string[] m_SupportAudioExtensions = { ".wav", ".mp3", ".m4a", ".aac", ".wma" };
        public static string[] m_SupportImageExtensions = { ".png", ".gif", ".tif", ".jpg", ".jpeg", ".bmp" };

        public static AsFileType GetAsFileType(string path)
        {
            // The extensions are compared with ==, so the match is exact and case-sensitive:
            // "a.in" yields AsNode while "a.IN" yields AsUnknown.
            string ext = Path.GetExtension(path);
            if (ext == ".in")
                return AsFileType.AsNode;
            if (ext == ".io")
                return AsFileType.AsObject;
            if (ext == ".ir")
                return AsFileType.AsResource;
            if (ext == ".fpg")
                return AsFileType.AsFlipchart;
            
            return AsFileType.AsUnknown;
        }

        public static AsMediaFileType GetAsMediaFileType(string path)
        {
            // Order only matters if an extension appears in more than one list, because the first
            // test that passes wins.
            if (IsImageFile(path))
                return AsMediaFileType.Image;
            if (IsVideoFile(path))
                return AsMediaFileType.Video;
            if(IsAudioFile(path))
                return AsMediaFileType.Audio;
            if(IsFlashFile(path))
                return AsMediaFileType.Flash;

            return AsMediaFileType.Unknown;
        }

        public static bool IsVideoFile(string path)
        {
            return CompareArrayEndsWith(Path.GetExtension(path), m_SupportVideoExtensions);
        }

        public static bool IsAudioFile(string path)
        {
            return CompareArrayEndsWith(Path.GetExtension(path), m_SupportAudioExtensions);
        }

        public static bool IsImageFile(string path)
        {
            return CompareArrayEndsWith(Path.GetExtension(path), m_SupportImageExtensions);
        }

        public static bool IsBMPFile(string path)
        {
            return Path.GetExtension(path).EndsWith(".bmp", System.StringComparison.OrdinalIgnoreCase);
        }

        public static bool IsFlashFile(string path)
        {
            return Path.GetExtension(path).EndsWith(".swf", System.StringComparison.OrdinalIgnoreCase);
        }

        public static bool CompareArrayEndsWith(string str, string[] array)
        {
            foreach(string s in array)
            {
                // This is a suffix test that ignores case: ".MP4" ends with ".mp4", so it matches.
                // An empty array or an extensionless path ("") gives false.
                if (str.EndsWith(s, System.StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
    }
}
