/*
 * Sends HTTP requests through HttpWebRequest for OAuth token exchange and JSON calls, and hands
 * back the outcome through ref parameters, an APIResult or a plain string. Each sender builds the
 * request, may add an Authorization or X-Vs header, writes a UTF-8 body and reads the response. In
 * SendJSon and SendJSonGetKey, a WebException that carries a response is mapped to that response's
 * status code, and one without a response becomes 451. GetOAuthTokens always overwrites the
 * process-wide ServicePointManager certificate callback and protocol set, and the other senders do
 * so before https calls, so these settings reach every later request in the process.
 * EncryptStringToBytes_Aes and GetResponseString are helpers for SendJSonGetKey.
 */
using System;
using System.IO;
using System.Net;
using Newtonsoft.Json;
using System.Security.Cryptography;
using System.Threading;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using JallaLio.Utilities;
using System.Threading.Tasks;

namespace JallaLio.Integrations
{
    public class CommonUtility
    {
        public static string GetAuthCodeFromRedirectURL(string p_sURL)
        {
            string[] parts = p_sURL.Split(new char[] { '?', '&' });
            foreach(string s in parts)
            {
                if(s.StartsWith("code=", System.StringComparison.CurrentCultureIgnoreCase))
                {
                    int idx = s.LastIndexOf("=");
                    return s.Substring(idx + 1);
                }
            }
            return "";
        }
        /// <summary>
        /// Posts p_sContent as a form-encoded body and copies access_token, refresh_token,
        /// expires_in and email from the JSON reply into the ref parameters. A field missing from
        /// the reply leaves the caller's value as it was. HttpWebRequest throws for 4xx and 5xx
        /// codes, so those end in the WebException handler and return false. JSON parse errors and
        /// other non-web exceptions are not caught here and reach the caller.
        /// </summary>
        public static bool GetOAuthTokens(string p_sURL, string p_sContent, ref string p_sAccessToken, ref string p_sRefreshToken, ref int p_nExpiredPeriod, ref string p_sEmail, string p_sBasicAuth = "")
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(p_sURL);
            request.Timeout = 10000;
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // The UTF-8 bytes of p_sBasicAuth are Base64-encoded here, so callers pass the raw
            // "id:secret" text. SendJSon instead puts its token after "Basic " unchanged.
            if (!string.IsNullOrEmpty(p_sBasicAuth)) 
                request.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(p_sBasicAuth)));
           byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(p_sContent);
            request.ContentLength = byteArray.Length;
            Stream newStream = null;
            StreamReader readStream = null;
            HttpWebResponse webResponse = null;
            // These statics replace the certificate callback and allowed protocols for the whole
            // process, not just this request. They must be set before GetRequestStream opens the
            // connection.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            try
            {
                newStream = request.GetRequestStream();
                newStream.Write(byteArray, 0, byteArray.Length);
                webResponse = (HttpWebResponse)request.GetResponse();
                Stream webStream = webResponse.GetResponseStream();
                readStream = new StreamReader(webStream);
                string responseBody = readStream.ReadToEnd();
                // Other 2xx codes, such as 201, reach this check and return false, because only
                // 200 counts as success here.
                if (webResponse.StatusCode == HttpStatusCode.OK)
                {
                    dynamic jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject(responseBody);
                    if (jsonObj.access_token != null)
                        p_sAccessToken = jsonObj.access_token;
                    if (jsonObj.refresh_token != null)
                        p_sRefreshToken = jsonObj.refresh_token;
                    if (jsonObj.expires_in != null)
                        p_nExpiredPeriod = jsonObj.expires_in;
                    if (jsonObj.email != null)
                        p_sEmail = jsonObj.email;
                    return true;
                }
                else
                    return false;
            }
            catch(WebException ex)
            {
                Console.WriteLine(ex.Message);
                // The error response is disposed to release its connection; its status and body
                // are not passed to the caller.
                if (ex.Response != null) ex.Response.Dispose();
                return false;
            }
            finally
            {
                if (newStream != null) newStream.Dispose();
                if (readStream != null) readStream.Dispose();
                if (webResponse != null) webResponse.Dispose();
            }
        }
        /// <summary>
        /// Sends a JSON request and returns its status code and body in an APIResult, with
        /// IsSuccess true for codes below 400. An empty URL or method, or null content, returns 400
        /// before any request is built. A null instanceId, key or p_sToken throws inside the try
        /// and comes back as 451 from the general handler, like any other non-web failure.
        /// GetResponse blocks; only the body read is awaited.
        /// </summary>
        public async static Task<APIResult> SendJSonGetKey(string p_sCompleteURL, string p_sMethod, string p_sContent, string p_sToken, string instanceId, string key)
        {
            APIResult result = new APIResult();
            if ((string.IsNullOrEmpty(p_sCompleteURL) || string.IsNullOrEmpty(p_sMethod)) || p_sContent == null)
            {
                result.StatusCode = 400;
                return result;
            }
            try
            {
                byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(p_sContent);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(p_sCompleteURL);
                request.Method = p_sMethod;
                // The method comparison is case-sensitive, so "post" would be sent with no content
                // type and no body.
                if (p_sMethod.Equals("POST") || p_sMethod.Equals("PUT"))
                {
                    request.ContentType = "application/json; charset=utf-8";
                    request.ContentLength = byteArray.Length;
                }
                // Mind the argument order of the helper call: key is the text that gets encrypted,
                // and the UTF-8 bytes of the upper-cased instanceId are the AES key. That
                // instanceId must therefore encode to 16, 24 or 32 bytes, or Aes throws and the
                // call ends as 451.
                if (!instanceId.Equals("") && !key.Equals(""))
                {
                    byte[] encryptData = EncryptStringToBytes_Aes(key, System.Text.Encoding.UTF8.GetBytes(instanceId.ToUpper()));
                    string base64Encoding = Convert.ToBase64String(encryptData);
                    // x-vs-key holds the IV followed by the ciphertext in Base64, while
                    // x-vs-session holds key unencrypted.
                    request.Headers.Add("x-vs-key", base64Encoding);
                    request.Headers.Add("x-vs-session", key);
                }
                if (!p_sToken.Equals(""))
                    request.Headers.Add("Authorization", "Bearer " + p_sToken);
                if ( p_sCompleteURL.StartsWith("https", System.StringComparison.OrdinalIgnoreCase))
                {
                    ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                    ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                }
                if (p_sMethod.Equals("POST") || p_sMethod.Equals("PUT"))
                {
                    using (Stream newStream = request.GetRequestStream())
                    {
                        newStream.Write(byteArray, 0, byteArray.Length);
                        newStream.Close();
                    }
                }                 
                var response = request.GetResponse();
                // GetResponseString disposes the response and returns a new APIResult, which
                // replaces the one created above; IsSuccess is set only afterwards.
                result = await GetResponseString(response);
                result.IsSuccess = result.StatusCode < 400;
                return result;
            }
            catch (WebException e)
            {
                var resp = (HttpWebResponse)e.Response;
                if (resp != null)
                {
                    result.StatusCode = (int)resp.StatusCode;
                    // On 403 the body is read through GetResponseString, so ResponseMessage holds
                    // the server's text and IsSuccess keeps its default. For other codes only the
                    // exception message is kept.
                    if (resp.StatusCode == HttpStatusCode.Forbidden)
                    {
                        result = await GetResponseString(e.Response);
                    }
                    else
                    {
                        result.ResponseMessage = e.Message;
                        resp.Dispose();
                    }
                }
                else
                {
                    result.ResponseMessage = e.Message;
                    result.StatusCode = 451; // sendReceive failure
                }
                return result;
            }
            catch (Exception ex)
            {
                result.ResponseMessage = ex.Message;
                result.StatusCode = 451;
                return result;
            }
        }
        /// <summary>
        /// Sends a JSON request synchronously and reports the status code and body through ref
        /// parameters, returning true for codes below 400. p_sToken follows "Bearer ", or "Basic "
        /// when p_bBearerToken is false, exactly as given. An empty token sends no Authorization
        /// header, and a null token throws. p_sResponse is set only on success. Exceptions other
        /// than WebException reach the caller after the finally block disposes whatever was opened.
        /// </summary>
        public static bool SendJSon(string p_sCompleteURL, string p_sMethod, string p_sContent, ref int p_nHttpStatusCode, ref string p_sResponse, string p_sToken, bool p_bBearerToken = true, bool youtubeHeader = false)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(p_sCompleteURL);
            request.Timeout = 10000;
            request.Method = p_sMethod;
            request.ContentType = "application/json";
            if (!p_sToken.Equals(""))
            {
                if (p_bBearerToken)
                    request.Headers.Add("Authorization", "Bearer " + p_sToken);
                else
                    request.Headers.Add("Authorization", "Basic " + p_sToken);
            }
            // With youtubeHeader set, X-Vs-Proxy is sent as "1", the same value
            // SendRequestAndGetJSon uses by default.
            if (youtubeHeader)
            {
                request.Headers.Add("X-Vs-Proxy", "1");
            }

            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(p_sContent);
            request.ContentLength = byteArray.Length;
            Stream newStream = null;
            StreamReader responseReader = null;
            HttpWebResponse webResponse = null;
            if (p_sCompleteURL.StartsWith("https", System.StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
            try
            {
                // The body is written only when the method is not exactly "GET". A GET sends no
                // body even when p_sContent is not empty.
                if (p_sMethod.Equals("GET") != true)
                {
                    using (newStream = request.GetRequestStream())
                    {
                        newStream.Write(byteArray, 0, byteArray.Length);
                    }
                }

                using (webResponse = (HttpWebResponse)request.GetResponse())
                {
                    System.IO.Stream webStream = webResponse.GetResponseStream();
                    responseReader = new StreamReader(webStream);
                    p_sResponse = responseReader.ReadToEnd();
                    p_nHttpStatusCode = (int)webResponse.StatusCode;
                    return (p_nHttpStatusCode < 400);
                }

            }
            catch (WebException webEx)
            {   
                webResponse = (HttpWebResponse)webEx.Response;
                if (webResponse != null)
                {
                    p_nHttpStatusCode = (int)webResponse.StatusCode;                    
                    // On 403 the JSON body's responseCode, if present, replaces the status code,
                    // so callers may get a code from the server's body rather than 403. For
                    // example, {"responseCode": 1007} leaves p_nHttpStatusCode at 1007. If the
                    // body cannot be read or parsed, the error is logged and 403 is kept.
                    if (webResponse.StatusCode == HttpStatusCode.Forbidden)
                    {
                        try
                        {
                            using (Stream webStream = webResponse.GetResponseStream())
                            {
                                responseReader = new StreamReader(webStream);
                                dynamic jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject(responseReader.ReadToEnd());
                                if (jsonObj.responseCode != null)
                                    p_nHttpStatusCode = jsonObj.responseCode;
                            }                            
                        }
                        catch (Exception ex)
                        {
                            Log4NetHelper.Instance.ErrorLog(typeof(CommonUtility), string.Format("{0}: {1}", Log4NetHelper.Instance.GetCaller("SendJSon"), ex.Message));
                            p_nHttpStatusCode = 403;
                        }
                    }
                }
                else
                    p_nHttpStatusCode = 451; //SendReceiveFailure                 
                return false;
            }
            finally
            {
                if (newStream != null) newStream.Dispose();
                if (responseReader != null) responseReader.Dispose();
                if (webResponse != null) webResponse.Dispose();
            }
        }

        /// <summary>
        /// Behaves like the overload above, but the request stream and response stay open until the
        /// finally block. Cancelling token aborts the request, which then fails with 451.
        /// </summary>
        public static bool SendJSon(string p_sCompleteURL, string p_sMethod, string p_sContent, ref int p_nHttpStatusCode, ref string p_sResponse, string p_sToken, CancellationToken token, bool p_bBearerToken = true, bool youtubeHeader = false)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(p_sCompleteURL);
            request.Timeout = 10000;
            request.Method = p_sMethod;
            request.ContentType = "application/json";
            if (!p_sToken.Equals(""))
            {
                if (p_bBearerToken)
                    request.Headers.Add("Authorization", "Bearer " + p_sToken);
                else
                    request.Headers.Add("Authorization", "Basic " + p_sToken);
            }
            if (youtubeHeader)
            {
                request.Headers.Add("X-Vs-Proxy", "1");
            }

            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes(p_sContent);
            request.ContentLength = byteArray.Length;
            Stream newStream = null;
            StreamReader responseReader = null;
            HttpWebResponse webResponse = null;
            if (p_sCompleteURL.StartsWith("https", System.StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            }
            // Register calls request.Abort at once if token is already cancelled, so a cancelled
            // token fails the request before anything is sent.
            CancellationTokenRegistration pCancelRegistration = token.Register(request.Abort);
            try
            {
                if (p_sMethod.Equals("GET") != true)
                {
                    newStream = request.GetRequestStream();
                    newStream.Write(byteArray, 0, byteArray.Length);
                }
                
                webResponse = (HttpWebResponse)request.GetResponse();
                System.IO.Stream webStream = webResponse.GetResponseStream();
                responseReader = new StreamReader(webStream);
                p_sResponse = responseReader.ReadToEnd();
                p_nHttpStatusCode = (int)webResponse.StatusCode;
                return (p_nHttpStatusCode < 400);
            }
            catch (WebException webEx)
            {
                webResponse = (HttpWebResponse)webEx.Response;  
                if (webResponse != null)
                {
                    p_nHttpStatusCode = (int)webResponse.StatusCode;
                    if (webResponse.StatusCode == HttpStatusCode.Forbidden)
                    {
                        try
                        {
                            Stream webStream = webResponse.GetResponseStream();
                            responseReader = new StreamReader(webStream);
                            dynamic jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject(responseReader.ReadToEnd());
                            if (jsonObj.responseCode != null)
                                p_nHttpStatusCode = jsonObj.responseCode;
                        }
                        catch (Exception ex)
                        {
                            Log4NetHelper.Instance.ErrorLog(typeof(CommonUtility), string.Format("{0}: {1}", Log4NetHelper.Instance.GetCaller("SendJSon"), ex.Message));
                            p_nHttpStatusCode = 403;
                        }
                    }
                }
                else
                    p_nHttpStatusCode = 451; //SendReceiveFailure  
                return false;
            }
            finally
            {
                // The registration is disposed first, so a cancellation that arrives during
                // cleanup no longer calls Abort on this request.
                pCancelRegistration.Dispose();
                newStream?.Dispose();
                responseReader?.Dispose();
                webResponse?.Dispose();
            }
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reports no SSL policy errors, such
        /// as a name mismatch, a missing certificate or a chain error. It is used as the
        /// process-wide callback, so it also judges every other connection opened after it is set.
        /// </summary>
        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors errors)
        {
            return errors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Issues a GET and returns the response body, or an empty string on a WebException, so the
        /// caller cannot tell an error from an empty body. X-Vs-Proxy carries x_vs_proxy, or "1"
        /// when that is null or empty. Other exceptions reach the caller. The Timeout value applies
        /// only to synchronous calls, not to GetResponseAsync.
        /// </summary>
        public async static Task<string> SendRequestAndGetJSon(string p_sCompleteURL, string x_vs_proxy = "")
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(p_sCompleteURL);
            request.Timeout = 10000;
            request.Method = "GET";
            request.ContentType = "application/json";
            byte[] byteArray = System.Text.Encoding.UTF8.GetBytes("");
            request.ContentLength = byteArray.Length;
            StreamReader responseReader = null;
            if (string.IsNullOrEmpty(x_vs_proxy))
                request.Headers.Add("X-Vs-Proxy", "1");
            else
                request.Headers.Add("X-Vs-Proxy", x_vs_proxy);

            if (p_sCompleteURL.StartsWith("https", System.StringComparison.OrdinalIgnoreCase))
            {
                ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(CheckValidationResult);
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            }
            try
            {
                using (WebResponse webResponse = await request.GetResponseAsync())
                {
                    Stream webStream = webResponse.GetResponseStream();
                    responseReader = new StreamReader(webStream);
                    string responseBody = responseReader.ReadToEnd();
                    return responseBody;
                }          
            }
            catch (WebException ex)
            {
                if (ex.Response != null) ex.Response.Dispose();
                return string.Empty;
            }
            finally
            {
                if (responseReader != null) responseReader.Dispose();
            }
        }

        /// <summary>
        /// Encrypts plainText with AES-CBC under Key and a fresh random IV, and returns the IV
        /// followed by the ciphertext so a receiver can split off the first 16 bytes as the IV.
        /// Aes.Create defaults to PKCS7 padding, so the UTF-8 text is padded up to the next 16-byte
        /// block. A 5-byte string gives 16 bytes of ciphertext and 32 in total, and a 16-byte
        /// string gives 32 and 48. Key must be 16, 24 or 32 bytes.
        /// </summary>
        private static byte[] EncryptStringToBytes_Aes(string plainText, byte[] Key)
        {
            byte[] encrypted;
            byte[] myiv;
            using (Aes aesAlg = Aes.Create())
            {
                aesAlg.Key = Key;
                aesAlg.GenerateIV();
                myiv = aesAlg.IV;
                aesAlg.Mode = CipherMode.CBC;
                ICryptoTransform encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);
                using (MemoryStream msEncrypt = new MemoryStream())
                {
                    using (CryptoStream csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (StreamWriter swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(plainText);
                        }
                        // ToArray runs only after the StreamWriter is disposed, which flushes it
                        // and closes the CryptoStream so the final padded block is written.
                        // Reading earlier would miss that block. MemoryStream.ToArray still works
                        // after the stream is closed.
                        encrypted = msEncrypt.ToArray();
                    }
                }
            }
             
            // Layout of the result: the first myiv.Length bytes are the IV and the rest is the
            // ciphertext.
            byte[] IVpluscrypto = new byte[myiv.Length + encrypted.Length];
            Array.Copy(myiv, 0, IVpluscrypto, 0, myiv.Length);
            Array.Copy(encrypted, 0, IVpluscrypto, myiv.Length, encrypted.Length);
            return IVpluscrypto;
        }
        private static int GetResponseCode(string response)
        {
            int nCode = 0;
            dynamic jsonObj = Newtonsoft.Json.JsonConvert.DeserializeObject(response);
            if (jsonObj.responseCode != null)
                nCode = jsonObj.responseCode;
            return nCode;
        }
        /// <summary>
        /// Copies the status code and full body text of an HttpWebResponse into a new APIResult,
        /// leaving IsSuccess unset. It disposes the response, so callers must not use it
        /// afterwards. The as cast expects an HTTP response; any other WebResponse becomes null
        /// before its status is read.
        /// </summary>
        private static async Task<APIResult> GetResponseString(WebResponse webresponse)
        {
            APIResult result = new APIResult();
            using (HttpWebResponse webResponse = webresponse as HttpWebResponse)
            {
                result.StatusCode = (int)webResponse.StatusCode;
                using (StreamReader responseReader = new StreamReader(webResponse.GetResponseStream()))
                {
                    result.ResponseMessage = await responseReader.ReadToEndAsync();
                    responseReader.Close();
                }
                webResponse.Close();
            }
            return result;
        }
    }
}
