using JallaLio.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace JallaLio.Drives
{
    /// <summary>
    /// A cloud drive the app browses, downloads from and uploads to. Every call records its
    /// outcome in LastError.
    /// </summary>
    public abstract class BaseDrive
    {
        public enum ErrorCode
        {
            S_OK,
            INVALID_PARAMS,
            UNEXPECTED_EXCEPTION,
            OPERATION_CANCELLED,
            FILE_TOO_BIG
        }

        // The folders the app keeps on a drive: its own root, with canvases, media and shared
        // files below it.
        protected const string MYVIEWBOARD = "myViewBoard";
        protected const string CANVAS = "Canvas";
        protected const string MEDIA = "Media";
        protected const string QR_SHARE = "QRShare";

        protected string m_sTmpFolderPath = null;
        protected ErrorCode m_nLastError = ErrorCode.S_OK;
        protected CancellationTokenSource m_pTransmitCancel = null;

        /// <summary>
        /// Raised with the percentage done while a file is downloaded or uploaded.
        /// </summary>
        public event EventHandler<float> TransmitProgressUpdated;

        public ErrorCode LastError
        {
            get { return m_nLastError; }
        }

        /// <summary>
        /// Cancels the download or upload under way; it then ends with OPERATION_CANCELLED.
        /// </summary>
        public void CancelTransmit()
        {
            if (m_pTransmitCancel != null)
                m_pTransmitCancel.Cancel();
        }

        protected abstract Task<bool> CreateEnvironment();

        public abstract Task<List<FileItem>> GetCurrentFolderParentFolders();

        public abstract Task<List<FileItem>> GetParentFolders(string p_sFolderPath);

        public abstract Task<List<FileItem>> ListFolderAndFileUnderCurrentFolder(List<string> p_pAllowFileTypes, bool p_bFolderOnly);

        public abstract Task<List<FileItem>> ListFolderAndFile(string p_sFolderPath, List<string> p_pAllowFileTypes, bool p_bFolderOnly);

        public abstract Task<List<FileItem>> SearchFile(string p_sKeyWord, List<string> p_pAllowFileTypes, bool p_bFolderOnly);

        public abstract Task<FileItem> DownloadFile(string p_sSrcFilePath, string p_sFileName);

        public abstract Task<FileItem> UploadFileToCurrentFolder(string p_sSrcFilePath, string p_sDestFileName);

        public abstract Task<FileItem> CreateSharedFolder();

        public abstract Task<FileItem> CreateFolderUnderCurrentFolder(string p_sName);

        public abstract Task<FileItem> CreateFolder(string p_sParentDirPath, string p_sName);

        public abstract Task<string> CreateFileShareLink(string p_sFilePath);

        protected virtual void OnTransmitProgressUpdated(float p_dPercent)
        {
            TransmitProgressUpdated?.Invoke(this, p_dPercent);
        }

        /// <summary>
        /// Creates the local folder that downloads land in, when missing, and returns its path.
        /// </summary>
        protected string CreateLocalTmpFolder()
        {
            Directory.CreateDirectory(m_sTmpFolderPath);
            return m_sTmpFolderPath;
        }
    }
}
