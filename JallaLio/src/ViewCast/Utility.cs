/*
 * Lists the machine's IPv4 addresses and sends JSON to REST endpoints, reporting the HTTP status
 * code back to the caller. RestAPI_SendJSon writes the content as a UTF-8 request body and returns
 * success for codes below 400. For https URLs it first installs CheckValidationResult as the
 * certificate check.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace ViewCast
{
    internal class Utility
    {
        public static Dictionary<int, string> GetLocalAllIP()
        {
            // Keys run 0, 1, 2 and so on in the order DNS returns the addresses, counting IPv4
            // entries only. With no IPv4 address the dictionary is empty.
            Dictionary<int, string> dic = new Dictionary<int, string>();
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());
            int countIP = 0;
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily.ToString() == "InterNetwork")
                {
                    dic.Add(countIP, ip.ToString());
                    countIP++;
                }
            }
            return dic;
        }
        public static string GetLocalFirstIP()
        {
            Dictionary<int, string> dicAllIP = GetLocalAllIP();
            string localIP;
            // Key 0 is the first IPv4 address; an empty string means the machine has none.
            if (dicAllIP.TryGetValue(0, out localIP))
            {
                return localIP;
            }
            else
            {
                return String.Empty;
            }
        }

        public static bool RestAPI_SendJSon(string p_sCompleteURL, string p_sMethod, string p_sContent, ref int p_nHttpStatusCode)
        {
            // Create runs before the try, so a malformed URL throws to the caller instead of
            // returning false.
            HttpWebRequest httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(p_sCompleteURL);
            httpWebRequest.Method = p_sMethod;
            httpWebRequest.ContentType = "application/json";
            System.IO.Stream reqStream = null;
            System.IO.StreamReader reader = null;
            String strResponse = null;
            byte[] byteContentArray = UTF8Encoding.UTF8.GetBytes(p_sContent);
            httpWebRequest.ContentLength = byteContentArray.Length;
            HttpWebResponse resp = null;
            if (p_sCompleteURL.StartsWith("https", StringComparison.OrdinalIgnoreCase))
            {//https
                // These ServicePointManager settings apply to the whole process and stay in force
                // for later requests, not just this one.
                ServicePointManager.ServerCertificateValidationCallback
                        = new RemoteCertificateValidationCallback(CheckValidationResult);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
            try
            {
                reqStream = httpWebRequest.GetRequestStream();
                reqStream.Write(byteContentArray, 0, byteContentArray.Length);
                // GetResponse throws a WebException for 4xx and 5xx replies, so those codes are
                // read in the catch below.
                resp = (HttpWebResponse)httpWebRequest.GetResponse();
                System.IO.Stream responseStream = resp.GetResponseStream();
                reader = new System.IO.StreamReader(responseStream);
                strResponse = reader.ReadToEnd();
                p_nHttpStatusCode = (int)resp.StatusCode;
                return (p_nHttpStatusCode < 400); //200 is OK
            }
            catch (System.Net.WebException e)
            {
                resp = (HttpWebResponse)e.Response;
                // With no response at all, for example on a connection failure or timeout, there
                // is no server code to report.
                if (resp != null) p_nHttpStatusCode = (int)resp.StatusCode;
                else p_nHttpStatusCode = 451; //Treat as 451 (for not defining so many 3XX)
                return false;
            }
            finally
            {
                // The request stream, reader and response are closed on every path, including
                // after a WebException.
                if (reqStream != null) reqStream.Close();
                if (reader != null) reader.Close();
                if (resp != null) resp.Close();
            }
        }

        /// <summary>
        /// 認證遠端伺服器憑證
        /// </summary>
        /// <param name="sender">物件狀態資訊</param> 
        /// <param name="certificate">憑證</param> 
        /// <param name="chain">憑證鏈結</param> 
        /// <param name="errors">SSL原則錯誤</param> 
        /// <returns>是否已驗證指定的憑證</returns>
        private static Boolean CheckValidationResult(object sender
                                                    , X509Certificate certificate
                                                    , X509Chain chain
                                                    , SslPolicyErrors errors)
        {
            // Any name mismatch or chain error rejects the server, the same outcome as the
            // platform's default check.
            return errors == SslPolicyErrors.None;
        }
    }
}
