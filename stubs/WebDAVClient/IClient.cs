// Stand-in for the WebDAVClient package, which NuGet does not serve: the IClient interface with the
// members NextcloudDrive calls, the Item model and WebDAVException. The caller of NextcloudDrive
// hands in the client, so no client class is written here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using WebDAVClient.Model;

namespace WebDAVClient
{
    public interface IClient
    {
        /// <summary>
        /// Headers sent with every request; NextcloudDrive reads its account and Basic token here.
        /// </summary>
        IDictionary<string, string> CustomHeaders { get; }

        /// <summary>
        /// The server's address, such as "https://cloud.example.org".
        /// </summary>
        string Server { get; }

        /// <summary>
        /// The WebDAV root on the server, such as "/remote.php/dav/files/user/".
        /// </summary>
        string BasePath { get; }

        Task<IEnumerable<Item>> List(string path = "/", int? depth = 1);

        Task<Item> GetFile(string path = "/");

        Task<Stream> Download(string remoteFilePath);

        Task<bool> Upload(string remoteFilePath, Stream content, string name);

        Task<bool> CreateDir(string remotePath, string name);

        Task DeleteFolder(string path = "/");

        Task<bool> MoveFolder(string srcFolderPath, string dstFolderPath);

        Task<bool> MoveFile(string srcFilePath, string dstFilePath);
    }
}

namespace WebDAVClient.Model
{
    /// <summary>
    /// One entry of a WebDAV listing.
    /// </summary>
    public class Item
    {
        public string Href { get; set; }
        public string DisplayName { get; set; }
        public bool IsCollection { get; set; }
        public long? ContentLength { get; set; }
        public string ContentType { get; set; }
        public DateTime? LastModified { get; set; }
    }
}

namespace WebDAVClient.Helpers
{
    public class WebDAVException : Exception
    {
        public WebDAVException(string message) : base(message)
        {
        }
    }
}
