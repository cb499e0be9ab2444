/*
 * Serves one request at a time on a loopback port. The constructor starts listening and asks for
 * the first request. OnRequest records that request into the public fields, answers with the
 * current ReplyStatus and ReplyBody, and then asks for the next one. Tests set the reply fields
 * before calling and read the record after their client call returns. Dispose closes the listener,
 * which makes the pending EndGetContext throw. OnRequest catches that and returns.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace JallaLio.Tests
{
    /// <summary>
    /// An HTTP server on a free loopback port that records each request and answers with the
    /// status and body set on it.
    /// </summary>
    public sealed class LoopbackHttpServer : IDisposable
    {
        private readonly HttpListener m_pListener = new HttpListener();

        public string Url { get; }
        public int ReplyStatus = 200;
        public string ReplyBody = "";
        public int RequestCount;
        public string Method;
        public string Path;
        public string Body;
        public NameValueCollection Headers;

        public LoopbackHttpServer()
        {
            Url = "http://127.0.0.1:" + FreePort() + "/";
            m_pListener.Prefixes.Add(Url);
            m_pListener.Start();
            // Starts the accept loop that OnRequest keeps alive.
            m_pListener.BeginGetContext(OnRequest, null);
        }

        /// <summary>
        /// A loopback port nothing listens on.
        /// </summary>
        public static int FreePort()
        {
            TcpListener pTcp = new TcpListener(IPAddress.Loopback, 0);
            pTcp.Start();
            // Binding port 0 lets the OS choose the port. Stopping the listener releases it, so
            // connections fail until something binds that port again.
            int nPort = ((IPEndPoint)pTcp.LocalEndpoint).Port;
            pTcp.Stop();
            return nPort;
        }

        private void OnRequest(IAsyncResult p_pResult)
        {
            HttpListenerContext pContext;
            try
            {
                pContext = m_pListener.EndGetContext(p_pResult);
            }
            catch (Exception)
            {
                return;
            }
            Method = pContext.Request.HttpMethod;
            Path = pContext.Request.RawUrl;
            Headers = pContext.Request.Headers;
            using (StreamReader pReader = new StreamReader(pContext.Request.InputStream))
                Body = pReader.ReadToEnd();
            // Counted only after the body has been read, so a request that reaches the count is
            // fully recorded.
            RequestCount++;

            byte[] pReply = Encoding.UTF8.GetBytes(ReplyBody);
            pContext.Response.StatusCode = ReplyStatus;
            // The length is set before writing, so the reply is not sent in chunks.
            pContext.Response.ContentLength64 = pReply.Length;
            pContext.Response.OutputStream.Write(pReply, 0, pReply.Length);
            pContext.Response.Close();
            // A new accept starts only after the response closes, so the fields always describe
            // the latest request.
            m_pListener.BeginGetContext(OnRequest, null);
        }

        public void Dispose()
        {
            m_pListener.Close();
        }
    }
}
