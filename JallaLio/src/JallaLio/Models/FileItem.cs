using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace JallaLio.Models
{
    /// <summary>
    /// A file or folder on a drive, as the file list shows it.
    /// </summary>
    public class FileItem
    {
        public enum StorageLocation
        {
            NEXTCLOUD_FILES
        }

        public StorageLocation m_nLocation;
        public bool m_bIsFolder;
        public string m_sFullPath;
        public string m_sFileID;
        public long m_nSize;
        public string m_sMimeType;

        public string Name { get; set; }
        public string ModifiedDate { get; set; }
        public ImageSource Thumbnail { get; set; }

        public FileItem()
        {
        }

        public FileItem(FileItem p_pItem)
        {
            m_nLocation = p_pItem.m_nLocation;
            m_bIsFolder = p_pItem.m_bIsFolder;
            m_sFullPath = p_pItem.m_sFullPath;
            m_sFileID = p_pItem.m_sFileID;
            m_nSize = p_pItem.m_nSize;
            m_sMimeType = p_pItem.m_sMimeType;
            Name = p_pItem.Name;
            ModifiedDate = p_pItem.ModifiedDate;
            Thumbnail = p_pItem.Thumbnail;
        }

        /// <summary>
        /// The icon the file list shows for the named file: the drive's default icon, given as a
        /// pack URI.
        /// </summary>
        public static BitmapImage AssignFileIcon(string p_sName, string p_sDefaultUri)
        {
            return new BitmapImage(new Uri(p_sDefaultUri, UriKind.RelativeOrAbsolute));
        }
    }
}
