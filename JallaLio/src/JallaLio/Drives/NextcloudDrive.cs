/*
 * Adapts a Nextcloud account, reached over WebDAV, to the BaseDrive contract so the app can
 * browse, search, download, upload, rename, share and create folders there. The static factory
 * builds the drive around an already configured client, and the Basic token from that client's
 * custom headers signs the raw HttpClient requests used for search, chunked upload and share
 * links. A current-folder item, set only by GetParentFolders, is the shared state that the
 * "current folder" wrappers read. Every operation reports its outcome through m_nLastError and
 * returns null or false on failure rather than throwing. Transfers share m_pTransmitCancel, which
 * each download or upload replaces before it starts.
 */
using JallaLio.Integrations;
using JallaLio.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using System.Xml;
using WebDAVClient.Helpers;
using WebDAVClient.Model;

namespace JallaLio.Drives
{
    public class NextcloudDrive : BaseDrive
    {
        /// <summary>
        /// WebDAV client that supplies Server, BasePath and the custom headers; when it is null,
        /// most operations fail at once with INVALID_PARAMS.
        /// </summary>
        private WebDAVClient.IClient m_pClient = null;
        /// <summary>
        /// Folder the user is browsing, set by GetParentFolders; null is treated as the root "/" by
        /// the current-folder wrappers, but UploadFileToCurrentFolder rejects it.
        /// </summary>
        private FileItem m_pCurrFolderItem = null;
        /// <summary>
        /// Account name read from the client's "Account" header, then re-derived from BasePath
        /// before each chunked upload.
        /// </summary>
        private string m_sAccount = null;
        /// <summary>
        /// Basic token read from the client's "BasicToken" header and sent as "Basic {token}" on
        /// every raw HttpClient request.
        /// </summary>
        private string m_sToken = null;

        /// <summary>
        /// Async factory, needed because CreateEnvironment awaits remote calls that a constructor
        /// cannot. The certificate callback and protocol set here are process-wide, so they affect
        /// every ServicePointManager connection in the app, not just this drive. Pass
        /// p_bEnvironmentCreated true to skip the folder setup when the session already did it.
        /// </summary>
        public static async Task<NextcloudDrive> NextcloudDriveAsync(WebDAVClient.IClient p_pClient, bool p_bEnvironmentCreated)
        {
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12 | SecurityProtocolType.Tls13;
            NextcloudDrive pDrive = new NextcloudDrive(p_pClient);
            if (!p_bEnvironmentCreated)
                await pDrive.CreateEnvironment();

            return pDrive;
        }

        private NextcloudDrive(WebDAVClient.IClient p_pClient)
        {
            // Local scratch folder that DownloadFile writes into through CreateLocalTmpFolder.
            m_sTmpFolderPath = Utility.m_sVBoardFolder + "\\.NextcloudTmp";

            m_pClient = p_pClient;

            if (m_pClient != null)
            {
                // Only the two header keys below are read; keys are matched case-sensitively, and
                // a missing key leaves the field null.
                foreach (var pair in m_pClient.CustomHeaders)
                {
                    if (pair.Key.Equals("Account"))
                        m_sAccount = pair.Value;
                    else if (pair.Key.Equals("BasicToken"))
                        m_sToken = pair.Value;
                }
            }
        }

        /// <summary>
        /// Creates the app root folder under "/" and the CANVAS and MEDIA folders under the fixed
        /// root path. The results of CreateFolder are ignored, so the session manager is told the
        /// environment exists and true is returned even when a folder already existed or creation
        /// failed.
        /// </summary>
        protected override async Task<bool> CreateEnvironment()
        {
            await CreateFolder("/", MYVIEWBOARD);
            await CreateFolder("/myViewBoard", CANVAS);
            await CreateFolder("/myViewBoard", MEDIA);
            CloudDriveSessionManagerSingleton.Instance.EnvironmentCreated(AccountProfileSingleton.CloudService.NEXTCLOUD_FILES);
            return true;
        }

        /// <summary>
        /// Forwards to the base implementation unchanged; it exists so the progress reports in this
        /// class go through an overridable hook.
        /// </summary>
        protected override void OnTransmitProgressUpdated(float p_dPercent)
        {
            base.OnTransmitProgressUpdated(p_dPercent);
        }

        /// <summary>
        /// Rebuilds the breadcrumb chain for the current folder, or for "/" before any navigation;
        /// GetParentFolders also resets the current folder to the last element.
        /// </summary>
        public override async Task<List<FileItem>> GetCurrentFolderParentFolders()
        {
            if (m_pCurrFolderItem == null)
                return await GetParentFolders("/");

            return await GetParentFolders(m_pCurrFolderItem.m_sFullPath);
        }

        /// <summary>
        /// Builds the breadcrumb list purely from the path string, with no server call. For
        /// "/Docs/Work" the result is "/", then "/Docs" named "Docs", then "/Docs/Work" named
        /// "Work", and the current folder becomes "/Docs/Work". Empty segments are dropped, so
        /// "//Docs/" gives the same chain as "/Docs". A null path sets INVALID_PARAMS and leaves
        /// the current folder unchanged.
        /// </summary>
        public override async Task<List<FileItem>> GetParentFolders(string p_sFolderPath)
        {
            if (p_sFolderPath == null)
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            // No real async work happens here; this await only satisfies the async signature.
            await Task.CompletedTask;

            List<FileItem> pParents = new List<FileItem>();

            FileItem pParent = new FileItem
            {
                m_nLocation = FileItem.StorageLocation.NEXTCLOUD_FILES,
                m_bIsFolder = true,
                m_sFullPath = "/",
                Name = "/",
            };
            pParents.Add(pParent);

            string[] folders = p_sFolderPath.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            string sPath = "";
            foreach (string sDir in folders)
            {
                sPath += "/" + sDir;
                pParent = new FileItem
                {
                    m_nLocation = FileItem.StorageLocation.NEXTCLOUD_FILES,
                    m_bIsFolder = true,
                    m_sFullPath = sPath,
                    Name = sDir,
                };

                pParents.Add(pParent);
            }

            // The root item is always added first, so this check always passes and the current
            // folder always moves to the deepest path element, or to "/" for an empty path.
            if (pParents.Count > 0)
                m_pCurrFolderItem = pParents[pParents.Count - 1];

            m_nLastError = ErrorCode.S_OK;
            return pParents;
        }


        /// <summary>
        /// Lists the current folder, or "/" when no folder has been selected yet.
        /// </summary>
        public override async Task<List<FileItem>> ListFolderAndFileUnderCurrentFolder(List<string> p_pAllowFileTypes, bool p_bFolderOnly)
        {
            if (m_pCurrFolderItem == null)
                return await ListFolderAndFile("/", p_pAllowFileTypes, p_bFolderOnly);

            return await ListFolderAndFile(m_pCurrFolderItem.m_sFullPath, p_pAllowFileTypes, p_bFolderOnly);
        }

        /// <summary>
        /// Lists the direct children of p_sFolderPath with a depth-1 WebDAV listing. Folders are
        /// always returned. Files are returned only when p_bFolderOnly is false and their extension
        /// is in p_pAllowFileTypes, so an empty type list yields folders only. Any exception is
        /// logged and yields null with UNEXPECTED_EXCEPTION.
        /// </summary>
        public override async Task<List<FileItem>> ListFolderAndFile(string p_sFolderPath, List<string> p_pAllowFileTypes, bool p_bFolderOnly)
        {
            if (m_pClient == null || string.IsNullOrEmpty(p_sFolderPath) || p_pAllowFileTypes == null)
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            try
            {
                // Trailing slashes are removed so the path can be compared with the trimmed hrefs
                // below; for "/" this gives "", which still matches the root entry's trimmed href.
                p_sFolderPath = p_sFolderPath.TrimEnd('/');

                var list = await m_pClient.List(p_sFolderPath, 1);
                List<FileItem> pFileItems = new List<FileItem>();
                foreach (Item pItem in list)
                {
                    // Makes the server href relative to the account root while keeping one leading
                    // slash. For example, with BasePath "/remote.php/dav/files/acct/", the href
                    // "/remote.php/dav/files/acct/Docs/a.png" becomes "/Docs/a.png". The href is
                    // rewritten in place before Convert copies it into m_sFullPath.
                    pItem.Href = pItem.Href.Substring(m_pClient.BasePath.Length - 1);

                    //ignore first item, it should be the folder we queried
                    if (pItem.Href.TrimEnd('/').Equals(p_sFolderPath))
                        continue;

                    if (pItem.IsCollection)
                    {
                        pFileItems.Add(Convert(pItem));
                        continue;
                    }

                    // The filter uses the display name's extension through
                    // Utility.GetExtensionSafeVersion, so the entries in p_pAllowFileTypes must
                    // match the format that helper returns.
                    if (!pItem.IsCollection && !p_bFolderOnly && p_pAllowFileTypes.Contains(Utility.GetExtensionSafeVersion(pItem.DisplayName))) //file
                        pFileItems.Add(Convert(pItem));
                }

                m_nLastError = ErrorCode.S_OK;
                return pFileItems;
            }
            catch (Exception e)
            {
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("ListFolderAndFile")}: {e.Message}");
                return null;
            }
        }

        /// <summary>
        /// Finds items anywhere under the account's files root whose display name contains
        /// p_sKeyWord, ignoring case, using a raw WebDAV SEARCH request. The result applies the
        /// same rule as listing: folders always, files only when not folder-only and of an allowed
        /// type. A non-success status gives null with UNEXPECTED_EXCEPTION and nothing is logged;
        /// exceptions are logged.
        /// </summary>
        public override async Task<List<FileItem>> SearchFile(string p_sKeyWord, List<string> p_pAllowFileTypes, bool p_bFolderOnly)
        {
            if (m_pClient == null || string.IsNullOrEmpty(p_sKeyWord) || p_pAllowFileTypes == null)
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            try
            {
                //https://docs.nextcloud.com/server/22/developer_manual/client_apis/WebDAV/basic.html?highlight=search#search
                using (HttpClient httpClient = new HttpClient())
                {
                    // SEARCH is sent to the DAV root rather than to the client's BasePath; the
                    // scope inside the body limits it to the user's files.
                    string sURL = m_pClient.Server + "/remote.php/dav/";
                    using (var request = new HttpRequestMessage(new HttpMethod("SEARCH"), sURL))
                    {
                        request.Headers.TryAddWithoutValidation("Authorization", $"Basic {m_sToken}");
                        // Takes the text after "/files/" in BasePath as the search scope, so
                        // "/remote.php/dav/files/acct/" becomes "acct" and the scope href is
                        // "files/acct". The keyword is XML-escaped and wrapped in % so it matches
                        // anywhere in the name.
                        string sRootFolderName = m_pClient.BasePath.Substring(m_pClient.BasePath.IndexOf("/files/") + "/files/".Length).TrimEnd('/');
                        string sContent = $"<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n" +
                                            "<d:searchrequest xmlns:d=\"DAV:\" xmlns:oc=\"http://owncloud.org/ns\">\r\n" +
                                            "\t<d:basicsearch>\r\n" +
                                            "\t\t<d:select>\r\n" +
                                            "\t\t\t<d:prop>\r\n" +
                                            "\t\t\t\t<oc:fileid/>\r\n" +
                                            "\t\t\t\t<oc:size/>\r\n" +
                                            "\t\t\t\t<d:getcontenttype/>\r\n" +
                                            "\t\t\t\t<d:getlastmodified/>\r\n" +
                                            "\t\t\t</d:prop>\r\n" +
                                            "\t\t</d:select>\r\n" +
                                            "\t\t<d:from>\r\n" +
                                            "\t\t\t<d:scope>\r\n" +
                                            $"\t\t\t\t<d:href>files/{sRootFolderName}</d:href>\r\n" +
                                            "\t\t\t\t<d:depth>infinity</d:depth>\r\n" +
                                            "\t\t\t</d:scope>\r\n" +
                                            "\t\t</d:from>\r\n" +
                                            "\t\t<d:where>\r\n" +
                                            "\t\t\t<d:like caseless=\"yes\">\r\n" +
                                            "\t\t\t\t<d:prop>\r\n" +
                                            "\t\t\t\t\t<d:displayname/>\r\n" +
                                            "\t\t\t\t</d:prop>\r\n" +
                                            $"\t\t\t\t<d:literal>%{SecurityElement.Escape(p_sKeyWord)}%</d:literal>\r\n" +
                                            "\t\t\t</d:like>\r\n" +
                                            "\t\t</d:where>\r\n" +
                                            "\t\t<d:orderby>\r\n" +
                                            "\t\t\t<d:prop>\r\n" +
                                            "\t\t\t\t<d:displayname/>\r\n" +
                                            "\t\t\t</d:prop>\r\n" +
                                            "\t\t\t<d:ascending/>\r\n" +
                                            "\t\t</d:orderby>\r\n" +
                                            "\t</d:basicsearch>\r\n" +
                                            "</d:searchrequest>";

                        request.Content = new StringContent(sContent);
                        request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("text/xml");

                        HttpResponseMessage response = await httpClient.SendAsync(request);
                        if (response.IsSuccessStatusCode)
                        {
                            Stream pResponseStream = await response.Content.ReadAsStreamAsync();
                            XmlDocument pXmlDoc = new XmlDocument();
                            pXmlDoc.LoadXml(new StreamReader(pResponseStream).ReadToEnd());
                            List<FileItem> pItems = new List<FileItem>();
                            // Expects a d:multistatus root in which each child is one d:response
                            // holding a d:href and d:propstat/d:prop values; nodes with other
                            // prefixes or names are ignored.
                            foreach (XmlNode pNode in pXmlDoc.ChildNodes)
                            {

                                if (pNode.Name.Equals("d:multistatus"))
                                {
                                    foreach (XmlNode pResponse in pNode.ChildNodes)
                                    {
                                        FileItem pItem = new FileItem
                                        {
                                            m_nLocation = FileItem.StorageLocation.NEXTCLOUD_FILES,
                                        };
                                        foreach (XmlNode pData in pResponse.ChildNodes)
                                        {
                                            if (pData.Name.Equals("d:href"))
                                            {
                                                // Same BasePath trimming as in ListFolderAndFile, so
                                                // the full path starts with "/" and is relative to
                                                // the account root; the name is the text after the
                                                // last slash.
                                                pItem.m_sFullPath = pData.InnerText.Substring(m_pClient.BasePath.Length - 1);
                                                pItem.Name = pItem.m_sFullPath.Substring(pItem.m_sFullPath.LastIndexOf('/') + 1);
                                            }
                                            else if (pData.Name.Equals("d:propstat"))
                                            {
                                                foreach (XmlNode pPropStat in pData.ChildNodes)
                                                {
                                                    if (pPropStat.Name.Equals("d:prop"))
                                                    {
                                                        foreach (XmlNode pProp in pPropStat.ChildNodes)
                                                        {
                                                            if (pProp.Name.Equals("oc:fileid"))
                                                                pItem.m_sFileID = pProp.InnerText;
                                                            else if (pProp.Name.Equals("oc:size"))
                                                                pItem.m_nSize = System.Convert.ToInt64(pProp.InnerText);
                                                            else if (pProp.Name.Equals("d:getcontenttype"))
                                                                pItem.m_sMimeType = pProp.InnerText;
                                                            else if (pProp.Name.Equals("d:getlastmodified"))
                                                                pItem.ModifiedDate = DateTime.Parse(pProp.InnerText).ToString("yyyy-MM-dd HH:mm:ss");
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // The search does not request a resource type, so an item
                                        // is treated as a folder exactly when the server returned
                                        // no content type for it.
                                        pItem.m_bIsFolder = string.IsNullOrEmpty(pItem.m_sMimeType);
                                        if (pItem.m_bIsFolder)
                                        {
                                            pItem.Thumbnail = new BitmapImage(new Uri("pack://application:,,,/resources/Icons/96x96/SubMenu_File/Folder_On.png", UriKind.RelativeOrAbsolute));
                                            pItems.Add(pItem);
                                        }
                                        else if (!pItem.m_bIsFolder && !p_bFolderOnly && p_pAllowFileTypes.Contains(Utility.GetExtensionSafeVersion(pItem.Name))) //file
                                        {
                                            pItem.Thumbnail = FileItem.AssignFileIcon(pItem.Name, "pack://application:,,,/resources/Icons/96x96/MainWindow/Nextcloud_On.png");
                                            pItems.Add(pItem);
                                        }
                                    }
                                }
                            }

                            m_nLastError = ErrorCode.S_OK;
                            return pItems;
                        }

                        m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                        return null;
                    }
                }
            }
            catch (Exception e)
            {
                Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("SearchFile")}: {e.Message}");
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                return null;
            }
        }

        /// <summary>
        /// Streams the remote file into the local temp folder as p_sFileName, overwriting any
        /// existing file, and reports progress after each block of up to 1 MiB. The returned item
        /// keeps the remote path in m_sFileID and the local path in m_sFullPath. Cancelling
        /// m_pTransmitCancel yields OPERATION_CANCELLED; other errors are logged and yield null.
        /// </summary>
        public override async Task<FileItem> DownloadFile(string p_sSrcFilePath, string p_sFileName)
        {
            if (m_pClient == null || string.IsNullOrEmpty(p_sSrcFilePath) || string.IsNullOrEmpty(p_sFileName))
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            FileStream pFile = null;
            try
            {
                string sFilePath = CreateLocalTmpFolder() + "\\" + p_sFileName;
                pFile = new FileStream(sFilePath, FileMode.Create, FileAccess.ReadWrite);

                // Fetches metadata first only to get the total length used as the progress
                // denominator.
                Item pFileInfo = await m_pClient.GetFile(p_sSrcFilePath);
                long fileSize = pFileInfo.ContentLength.Value;
                const int sizeChunk = 1048576;
                byte[] buffer = new byte[sizeChunk];
                int nChunkLength = 0;
                using (Stream pStream = await m_pClient.Download(p_sSrcFilePath))
                {
                    // Each download replaces the shared cancellation source, so a cancel request
                    // applies to whichever transfer started last.
                    if (m_pTransmitCancel != null)
                        m_pTransmitCancel.Dispose();

                    m_pTransmitCancel = new CancellationTokenSource();

                    do
                    {
                        // The loop ends after the read that returns 0; that last pass writes
                        // nothing and reports the same percentage again. With a 2.5 MiB file the
                        // reported values are about 40, 80, 100 and 100.
                        nChunkLength = await pStream.ReadAsync(buffer, 0, sizeChunk, m_pTransmitCancel.Token);
                        pFile.Write(buffer, 0, nChunkLength);
                        OnTransmitProgressUpdated(100f * pFile.Length / fileSize);
                    } while (nChunkLength > 0);

                    pFile.Flush();

                    GoogleAnalyticsSingleton.Instance.EventDownloadFromNextcloudFile();
                }

                FileItem pItem = new FileItem
                {
                    m_nLocation = FileItem.StorageLocation.NEXTCLOUD_FILES,
                    m_sFileID = p_sSrcFilePath,
                    m_sFullPath = sFilePath,
                    Name = p_sFileName
                };
                m_nLastError = ErrorCode.S_OK;

                return pItem;
            }
            catch (OperationCanceledException)
            {
                m_nLastError = ErrorCode.OPERATION_CANCELLED;
                return null;
            }
            catch (Exception ex)
            {
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("DownloadFile")}: {ex.Message}");
                return null;
            }
            finally
            {
                // The local file handle is always released, whether the download succeeds, is
                // cancelled or fails.
                if (pFile != null)
                {
                    pFile.Close();
                    pFile.Dispose();
                }
            }
        }

        /// <summary>
        /// Targets a new file named p_sDestFileName inside the current folder, for example "/Docs"
        /// plus "a.png" gives "/Docs/a.png", and uploads with progress reporting. Requires a folder
        /// to have been selected through GetParentFolders; otherwise it returns null with
        /// INVALID_PARAMS.
        /// </summary>
        public override async Task<FileItem> UploadFileToCurrentFolder(string p_sSrcFilePath, string p_sDestFileName)
        {
            if (string.IsNullOrEmpty(p_sSrcFilePath) || string.IsNullOrEmpty(p_sDestFileName) || m_pCurrFolderItem == null)
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            // The destination is a copy of the current folder item, so changing its name and path
            // leaves the current folder untouched.
            FileItem pDestFileItem = new FileItem(m_pCurrFolderItem);
            pDestFileItem.Name = p_sDestFileName;
            pDestFileItem.m_sFullPath += "/" + p_sDestFileName;
            pDestFileItem.m_bIsFolder = false;
            return await UploadFile(p_sSrcFilePath, pDestFileItem, true);
        }

        /// <summary>
        /// Uploads a local file to the destination item and returns that same item on success or
        /// null on failure. The destination path is m_sFileID when it is set and m_sFullPath
        /// otherwise. When p_pDestParentFolder is given and the upload fails, that remote folder is
        /// deleted; the cancellation source, if supplied, is passed on to UploadMemoryStream.
        /// </summary>
        public async Task<FileItem> UploadFile(string p_sSrcFilePath, FileItem p_pDestFileItem, bool p_bReportProgress, FileItem p_pDestParentFolder = null, CancellationTokenSource cancellationTokenSource = null)
        {
            if (m_pClient == null || string.IsNullOrEmpty(p_sSrcFilePath) || p_pDestFileItem == null)
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            FileInfo fileinfo = new FileInfo(p_sSrcFilePath);
            // Files larger than this byte limit are refused before anything is read, with
            // FILE_TOO_BIG and an analytics event.
            if (fileinfo.Length > 2147483591L)
            {
                GoogleAnalyticsSingleton.Instance.EventUploadSizeTooBig("Nextcloud Files");
                m_nLastError = ErrorCode.FILE_TOO_BIG;
                return null;
            }

            string sRemoteFilePath = p_pDestFileItem.m_sFileID == null ? p_pDestFileItem.m_sFullPath : p_pDestFileItem.m_sFileID;
            // The whole file is read into memory before upload; UploadMemoryStream decides between
            // a single PUT and chunked upload from its length.
            if (await UploadMemoryStream(new MemoryStream(File.ReadAllBytes(p_sSrcFilePath)), sRemoteFilePath, p_bReportProgress, cancellationTokenSource))
                return p_pDestFileItem;

            if (p_pDestParentFolder != null)       //delete this folder if we can't upload the file to the folder.
            {
                try
                {
                    // A failed delete is logged and the method still returns null, just as when no
                    // parent folder was given.
                    await m_pClient.DeleteFolder(p_pDestParentFolder.m_sFullPath);
                }
                catch (Exception ex)
                {
                    Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("UploadFile")}: {ex.Message}");
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Chunk upload: https://docs.nextcloud.com/server/21/developer_manual/client_apis/WebDAV/chunking.html
        /// </summary>
        /// <param name="p_stream"></param>
        /// <param name="p_sDestFilePath"></param>
        /// <param name="p_bReportProgress"></param>
        /// <param name="cancellationTokenSource"></param>
        /// <returns></returns>
        private async Task<bool> UploadMemoryStream(MemoryStream p_stream, string p_sDestFilePath, bool p_bReportProgress, CancellationTokenSource cancellationTokenSource)
        {
            if (m_pClient == null || p_stream == null || string.IsNullOrEmpty(p_sDestFilePath))
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return false;
            }

            HttpClient httpClient = null;
            try
            {
                // A caller-supplied source belongs to the caller and is neither disposed nor
                // replaced here; only a source this class created earlier is disposed before a new
                // one is made.
                if (m_pTransmitCancel != null && cancellationTokenSource == null)
                    m_pTransmitCancel.Dispose();

                m_pTransmitCancel = cancellationTokenSource != null ? cancellationTokenSource : new CancellationTokenSource();

                // Splits the destination into folder and file name at the last slash, so
                // "/Docs/a.png" gives "/Docs" and "a.png".
                string sDir = p_sDestFilePath.Substring(0, p_sDestFilePath.LastIndexOf('/'));
                string sFilename = p_sDestFilePath.Substring(p_sDestFilePath.LastIndexOf('/') + 1);
                const int chunkSize = 1048576; // 1*1024*1024
                // Example: a 2,621,440-byte stream gives Ceiling(2.5) = 3 chunks, while a 0-byte
                // stream gives 0 and takes the single-upload path.
                int numChunks = (int)Math.Ceiling((double)p_stream.Length / chunkSize);
                if (numChunks <= 1)
                {
                    bool bRet = await m_pClient.Upload(sDir, p_stream, sFilename);
                    if (bRet && p_bReportProgress)
                        OnTransmitProgressUpdated(100);

                    //if bRet is false and cancellation requested, ignore here to return false
                    if (m_pTransmitCancel.IsCancellationRequested)
                        return false;

                    GoogleAnalyticsSingleton.Instance.EventUploadToNextcloudFile();
                    return bRet;
                }

                //chunk upload
                string sDomain = m_pClient.Server + "/remote.php/dav";
                // A new GUID-based folder name per upload keeps concurrent chunked uploads from
                // mixing their parts.
                string sChunkUploadDirName = $"myviewboard-{Guid.NewGuid().ToString()}";
                httpClient = new HttpClient();

                //MKCOL: create chunk folder
                m_sAccount = m_pClient.BasePath.Replace("/remote.php/dav/files/", "").Replace("/", "");
                using (var request = new HttpRequestMessage(new HttpMethod("MKCOL"), $"{sDomain}/uploads/{m_sAccount}/{sChunkUploadDirName}"))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", $"Basic {m_sToken}");

                    HttpResponseMessage response = await httpClient.SendAsync(request);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(response.ReasonPhrase);
                }

                //PUT chunk
                byte[] buffer = new byte[chunkSize];
                for (int idx = 0; idx < numChunks; idx++)
                {
                    int byteRead = await p_stream.ReadAsync(buffer, 0, chunkSize, m_pTransmitCancel.Token);
                    // Each chunk is named by its zero-padded start and end byte offsets. For the
                    // 2,621,440-byte example the names are 000000000000000-000000001048576,
                    // 000000001048576-000000002097152 and 000000002097152-000000002621440; the
                    // last chunk sends only the bytes actually read.
                    using (var request = new HttpRequestMessage(new HttpMethod("PUT"), $"{sDomain}/uploads/{m_sAccount}/{sChunkUploadDirName}/{(idx * chunkSize).ToString("D15")}-{(idx * chunkSize + byteRead).ToString("D15")}"))
                    {
                        request.Headers.TryAddWithoutValidation("Authorization", $"Basic {m_sToken}");

                        request.Content = new ByteArrayContent(buffer, 0, byteRead);
                        request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/octet-stream");

                        HttpResponseMessage response = await httpClient.SendAsync(request, m_pTransmitCancel.Token);
                        if (!response.IsSuccessStatusCode)
                            throw new HttpRequestException(response.ReasonPhrase);
                    }

                    if (p_bReportProgress)
                    {
                        // Progress moves in whole-chunk steps, for example about 33.3, 66.7 and
                        // 100 for three chunks.
                        OnTransmitProgressUpdated(100f * (idx + 1) / (numChunks));
                    }
                }

                //MOVE: chunk to source file
                using (var request = new HttpRequestMessage(new HttpMethod("MOVE"), $"{sDomain}/uploads/{m_sAccount}/{sChunkUploadDirName}/.file"))
                {
                    request.Headers.TryAddWithoutValidation("Destination", $"{sDomain}/files/{m_sAccount}/{p_sDestFilePath}");
                    request.Headers.TryAddWithoutValidation("Authorization", $"Basic {m_sToken}");

                    HttpResponseMessage response = await httpClient.SendAsync(request);
                    if (!response.IsSuccessStatusCode)
                        throw new HttpRequestException(response.ReasonPhrase);
                }

                //DELETE: chunk folder
                using (var request = new HttpRequestMessage(new HttpMethod("DELETE"), $"{sDomain}/uploads/{m_sAccount}/{sChunkUploadDirName}"))
                {
                    request.Headers.TryAddWithoutValidation("Authorization", $"Basic {m_sToken}");

                    // The DELETE response is not checked, so a chunk folder that cannot be removed
                    // does not turn a completed upload into a failure.
                    HttpResponseMessage response = await httpClient.SendAsync(request);
                }

                m_nLastError = ErrorCode.S_OK;
                return true;
            }
            catch (WebDAVException p_pEx)
            {
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("UploadMemoryStream")}: {p_pEx.Message}");
                return false;
            }
            catch (TaskCanceledException)       //user uploads cancel
            {
                m_nLastError = ErrorCode.OPERATION_CANCELLED;
                return false;
            }
            catch (Exception ex)
            {
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("UploadMemoryStream")}: {ex.Message}");
                return false;
            }
            finally
            {
                if (httpClient != null)
                    httpClient.Dispose();
            }
        }

        /// <summary>
        /// Returns the QR_SHARE folder under the fixed app root, creating it only when a
        /// folder-only listing finds no name equal to it, compared case-insensitively with the
        /// current culture. If that listing fails, it returns null and keeps the listing's error
        /// code.
        /// </summary>
        public override async Task<FileItem> CreateSharedFolder()
        {
            if (m_pClient == null)
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            List<FileItem> pItems = await ListFolderAndFile("/myViewBoard", new List<string>(), true);
            if (pItems == null)
                return null;
            foreach (FileItem pItem in pItems)
            {
                if (pItem.Name.Equals(QR_SHARE, StringComparison.CurrentCultureIgnoreCase))
                    return pItem;
            }

            return await CreateFolder("/myViewBoard", QR_SHARE);
        }

        /// <summary>
        /// Creates p_sName in the current folder, or under "/" before any navigation.
        /// </summary>
        public override async Task<FileItem> CreateFolderUnderCurrentFolder(string p_sName)
        {
            if (m_pCurrFolderItem == null)
                return await CreateFolder("/", p_sName);

            return await CreateFolder(m_pCurrFolderItem.m_sFullPath, p_sName);
        }

        /// <summary>
        /// Creates p_sName under p_sParentDirPath. On success the returned item's path joins the
        /// two with one slash, so "/" plus "New" gives "/New" and "/Docs/" plus "New" gives
        /// "/Docs/New". A false result from the client gives UNEXPECTED_EXCEPTION without logging;
        /// an exception is logged.
        /// </summary>
        public override async Task<FileItem> CreateFolder(string p_sParentDirPath, string p_sName)
        {
            if (m_pClient == null || string.IsNullOrEmpty(p_sParentDirPath) || string.IsNullOrEmpty(p_sName))
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            try
            {
                if (await m_pClient.CreateDir(p_sParentDirPath, p_sName))
                {
                    FileItem pItem = new FileItem
                    {
                        m_nLocation = FileItem.StorageLocation.NEXTCLOUD_FILES,
                        Name = p_sName,
                        m_sFullPath = p_sParentDirPath.TrimEnd('/') + "/" + p_sName,
                        m_bIsFolder = true,
                        Thumbnail = new BitmapImage(new Uri("pack://application:,,,/resources/Icons/96x96/SubMenu_File/Folder_On.png", UriKind.RelativeOrAbsolute)),
                    };

                    m_nLastError = ErrorCode.S_OK;
                    return pItem;
                }

                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                return null;
            }
            catch (Exception e)
            {
                Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("CreateFolder")}: {e.Message}");
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                return null;
            }
        }

        /// <summary>
        /// Renames in place by moving the item to a sibling path. For example, "/Docs/a.txt"
        /// renamed to "b.txt" becomes "/Docs/b.txt", and a folder "/Docs/Old/" has its trailing
        /// slash dropped and becomes "/Docs/New". On success the same FileItem is updated with the
        /// new name and path. Exceptions are not logged and only set UNEXPECTED_EXCEPTION.
        /// </summary>
        public async Task<bool> Rename(FileItem p_pItem, string p_sNewName)
        {
            if (m_pClient == null || p_pItem == null || string.IsNullOrEmpty(p_sNewName))
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return false;
            }

            try
            {
                string sNewPath = p_pItem.m_sFullPath.TrimEnd('/');
                sNewPath = sNewPath.Substring(0, sNewPath.LastIndexOf('/')) + "/" + p_sNewName;
                bool bRet = p_pItem.m_bIsFolder ? await m_pClient.MoveFolder(p_pItem.m_sFullPath, sNewPath) : await m_pClient.MoveFile(p_pItem.m_sFullPath, sNewPath);
                if (bRet)
                {
                    p_pItem.Name = p_sNewName;
                    p_pItem.m_sFullPath = sNewPath;
                    m_nLastError = ErrorCode.S_OK;
                    return true;
                }

                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                return false;
            }
            catch (Exception)
            {
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                return false;
            }
        }

        /// <summary>
        /// Creates a share for the file through the OCS sharing endpoint and returns the first url
        /// element found under ocs/data in the XML response. A success status whose body has no
        /// such element still returns null with UNEXPECTED_EXCEPTION.
        /// </summary>
        public override async Task<string> CreateFileShareLink(string p_sFilePath)
        {
            if (m_pClient == null || string.IsNullOrEmpty(p_sFilePath))
            {
                m_nLastError = ErrorCode.INVALID_PARAMS;
                return null;
            }

            try
            {
                using (HttpClient httpClient = new HttpClient())
                {
                    using (var request = new HttpRequestMessage(new HttpMethod("POST"), $"{m_pClient.Server}/ocs/v2.php/apps/files_sharing/api/v1/shares"))
                    {
                        // The OCS-APIRequest header must be present for the server to accept the
                        // request.
                        request.Headers.TryAddWithoutValidation("OCS-APIRequest", "true");
                        request.Headers.TryAddWithoutValidation("Authorization", $"Basic {m_sToken}");

                        // The path is percent-escaped because it travels as a form-encoded value.
                        request.Content = new StringContent($"path={Uri.EscapeDataString(p_sFilePath)}&shareType=3");
                        request.Content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/x-www-form-urlencoded");

                        HttpResponseMessage response = await httpClient.SendAsync(request);
                        if (response.IsSuccessStatusCode)
                        {
                            string sResponse = await response.Content.ReadAsStringAsync();
                            XmlDocument pXmlDoc = new XmlDocument();
                            pXmlDoc.LoadXml(sResponse);
                            foreach (XmlNode pNode in pXmlDoc.ChildNodes)
                            {
                                if (pNode.Name.Equals("ocs"))
                                {
                                    foreach (XmlNode pSubNode in pNode.ChildNodes)
                                    {
                                        if (pSubNode.Name.Equals("data"))
                                        {
                                            foreach (XmlNode pData in pSubNode.ChildNodes)
                                            {
                                                if (pData.Name.Equals("url"))
                                                {
                                                    m_nLastError = ErrorCode.S_OK;
                                                    return pData.InnerText;
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                            return null;
                        }

                        m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                        return null;
                    }
                }
            }
            catch (Exception e)
            {
                m_nLastError = ErrorCode.UNEXPECTED_EXCEPTION;
                Log4NetHelper.Instance.ErrorLog(typeof(NextcloudDrive), $"{Log4NetHelper.Instance.GetCaller("CreateFileShareLink")}: {e.Message}");
                return null;
            }
        }

        /// <summary>
        /// Maps a WebDAV listing entry to a FileItem; its Href must already be trimmed to an
        /// account-relative path by the caller. Folders get only the folder icon. Files also get
        /// size, an optional modified date in "yyyy-MM-dd HH:mm:ss" form, and an icon chosen from
        /// the file name with the Nextcloud icon as the fallback.
        /// </summary>
        private FileItem Convert(Item p_pNextcloudItem)
        {
            FileItem pFileItem = new FileItem
            {
                m_nLocation = FileItem.StorageLocation.NEXTCLOUD_FILES,
                Name = p_pNextcloudItem.DisplayName,
                m_sFullPath = p_pNextcloudItem.Href,
                m_bIsFolder= p_pNextcloudItem.IsCollection,
                m_sMimeType = p_pNextcloudItem.ContentType,
            };

            if (pFileItem.m_bIsFolder)
                pFileItem.Thumbnail = new BitmapImage(new Uri("pack://application:,,,/resources/Icons/96x96/SubMenu_File/Folder_On.png", UriKind.RelativeOrAbsolute));
            else
            {
                pFileItem.m_nSize = (long)p_pNextcloudItem.ContentLength;
                if (p_pNextcloudItem.LastModified != null)
                    pFileItem.ModifiedDate = ((DateTimeOffset)p_pNextcloudItem.LastModified).ToString("yyyy-MM-dd HH:mm:ss");

                pFileItem.Thumbnail = FileItem.AssignFileIcon(pFileItem.Name, "pack://application:,,,/resources/Icons/96x96/MainWindow/Nextcloud_On.png");
            }

            return pFileItem;
        }

        /// <summary>
        /// Registered process-wide by the factory; a certificate is accepted only when the platform
        /// reported no SSL policy errors for it.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }
    }
}
