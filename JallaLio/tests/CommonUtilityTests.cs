/*
 * Tests CommonUtility's HTTP helpers against a LoopbackHttpServer. Each call sets the reply status
 * and body on the server first, then reads the recorded method, body and headers of the request
 * that arrived. The cases cover reading the code from a redirect URL, the OAuth token exchange,
 * both SendJSon overloads, the encrypted session-key headers of SendJSonGetKey and the proxy
 * header of SendRequestAndGetJSon, each with its success and failure paths.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using JallaLio.Integrations;
using JallaLio.Utilities;
using Xunit;

namespace JallaLio.Tests
{
    public class CommonUtilityTests : IDisposable
    {
        /// <summary>
        /// One server per test instance. xUnit builds a new instance for each test and calls
        /// Dispose afterwards, which closes it.
        /// </summary>
        private readonly LoopbackHttpServer m_pServer = new LoopbackHttpServer();

        public void Dispose()
        {
            m_pServer.Dispose();
        }

        [Fact]
        public void GetAuthCodeFromRedirectURL_FindsTheCodeAnywhereInTheQuery()
        {
            Assert.Equal("abc", CommonUtility.GetAuthCodeFromRedirectURL("https://app/cb?state=1&code=abc&x=2"));
            // A query without code yields an empty string, not null.
            Assert.Equal("", CommonUtility.GetAuthCodeFromRedirectURL("https://app/cb?state=1"));
        }

        [Fact]
        public void GetOAuthTokens_PostsTheFormAndReadsTheTokens()
        {
            string sAccess = "", sRefresh = "", sEmail = "";
            int nExpires = 0;
            m_pServer.ReplyBody = "{\"access_token\":\"a1\",\"refresh_token\":\"r1\",\"expires_in\":3600,\"email\":\"e@example.org\"}";

            Assert.True(CommonUtility.GetOAuthTokens(m_pServer.Url + "token", "grant_type=code&code=c", ref sAccess, ref sRefresh, ref nExpires, ref sEmail, "id:secret"));
            Assert.Equal("POST", m_pServer.Method);
            Assert.Equal("grant_type=code&code=c", m_pServer.Body);
            Assert.Equal("application/x-www-form-urlencoded", m_pServer.Headers["Content-Type"]);
            // The credential argument is sent as Basic authentication: Base64 of its UTF-8 bytes.
            Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("id:secret")), m_pServer.Headers["Authorization"]);
            Assert.Equal(new object[] { "a1", "r1", 3600, "e@example.org" }, new object[] { sAccess, sRefresh, nExpires, sEmail });

            m_pServer.ReplyBody = "{\"access_token\":\"a2\"}";
            Assert.True(CommonUtility.GetOAuthTokens(m_pServer.Url + "token", "", ref sAccess, ref sRefresh, ref nExpires, ref sEmail));
            // The reply carries only access_token, so only sAccess changes. The other ref values
            // keep what the first call wrote.
            Assert.Equal(new object[] { "a2", "r1", 3600, "e@example.org" }, new object[] { sAccess, sRefresh, nExpires, sEmail });
            // With the credential omitted, no Authorization header is sent at all.
            Assert.Null(m_pServer.Headers["Authorization"]);

            m_pServer.ReplyStatus = 400;
            Assert.False(CommonUtility.GetOAuthTokens(m_pServer.Url + "token", "", ref sAccess, ref sRefresh, ref nExpires, ref sEmail));
            // A 400 reply returns false and leaves the tokens as they were.
            Assert.Equal("a2", sAccess);
        }

        /// <summary>
        /// Runs one of the two SendJSon overloads, chosen by p_bWithCancel.
        /// </summary>
        private static bool SendJSon(bool p_bWithCancel, string p_sURL, string p_sMethod, string p_sContent, ref int p_nStatus, ref string p_sResponse, string p_sToken, bool p_bBearer = true)
        {
            // Both overloads must behave alike, so the theory runs every case once through each.
            if (p_bWithCancel)
                return CommonUtility.SendJSon(p_sURL, p_sMethod, p_sContent, ref p_nStatus, ref p_sResponse, p_sToken, CancellationToken.None, p_bBearer);
            return CommonUtility.SendJSon(p_sURL, p_sMethod, p_sContent, ref p_nStatus, ref p_sResponse, p_sToken, p_bBearer);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void SendJSon_SendsBodyAndTokenAndReportsTheStatus(bool p_bWithCancel)
        {
            int nStatus = 0;
            string sResponse = "";
            m_pServer.ReplyBody = "{\"ok\":1}";
            // By default the token goes out as Bearer, and the reply's HTTP status and body come
            // back through the ref parameters.
            Assert.True(SendJSon(p_bWithCancel, m_pServer.Url + "items", "DELETE", "{\"id\":7}", ref nStatus, ref sResponse, "tok"));
            Assert.Equal(new object[] { "DELETE", "{\"id\":7}", "Bearer tok", 200, "{\"ok\":1}" },
                new object[] { m_pServer.Method, m_pServer.Body, m_pServer.Headers["Authorization"], nStatus, sResponse });

            // With p_bBearer false the token is sent as Basic, unchanged, and a GET carries an
            // empty body.
            Assert.True(SendJSon(p_bWithCancel, m_pServer.Url + "items", "GET", "", ref nStatus, ref sResponse, "dG9r", false));
            Assert.Equal(new object[] { "GET", "", "Basic dG9r" }, new object[] { m_pServer.Method, m_pServer.Body, m_pServer.Headers["Authorization"] });

            m_pServer.ReplyStatus = 403;
            m_pServer.ReplyBody = "{\"responseCode\":4031}";
            Assert.False(SendJSon(p_bWithCancel, m_pServer.Url, "POST", "{}", ref nStatus, ref sResponse, ""));
            // A JSON error body with responseCode reports that code (4031) instead of the HTTP
            // status, and sResponse keeps the previous reply.
            Assert.Equal(4031, nStatus);
            Assert.Equal("{\"ok\":1}", sResponse);

            m_pServer.ReplyBody = "<html>forbidden</html>";
            Assert.False(SendJSon(p_bWithCancel, m_pServer.Url, "POST", "{}", ref nStatus, ref sResponse, ""));
            // A non-JSON error body leaves the plain HTTP status, here 403.
            Assert.Equal(403, nStatus);

            Assert.False(SendJSon(p_bWithCancel, "http://127.0.0.1:" + LoopbackHttpServer.FreePort() + "/", "POST", "{}", ref nStatus, ref sResponse, ""));
            // A port with no listener makes the connection fail, and the status then reads 451.
            Assert.Equal(451, nStatus);
        }

        [Fact]
        public async Task SendJSonGetKey_SendsTheSessionKeyEncryptedWithTheInstanceId()
        {
            APIResult pResult = await CommonUtility.SendJSonGetKey(m_pServer.Url, "POST", null, "", "0123456789abcdef", "session-key");
            Assert.Equal(400, pResult.StatusCode);
            pResult = await CommonUtility.SendJSonGetKey("", "POST", "{}", "", "0123456789abcdef", "session-key");
            Assert.Equal(400, pResult.StatusCode);
            // Null content or an empty URL returns 400 without sending anything; the server
            // counted no request.
            Assert.Equal(0, m_pServer.RequestCount);

            m_pServer.ReplyBody = "{\"done\":true}";
            pResult = await CommonUtility.SendJSonGetKey(m_pServer.Url, "POST", "{\"a\":1}", "tok", "0123456789abcdef", "session-key");
            Assert.True(pResult.IsSuccess);
            Assert.Equal(200, pResult.StatusCode);
            Assert.Equal("{\"done\":true}", pResult.ResponseMessage);
            Assert.Equal("{\"a\":1}", m_pServer.Body);
            Assert.Equal("Bearer tok", m_pServer.Headers["Authorization"]);
            Assert.Equal("session-key", m_pServer.Headers["x-vs-session"]);

            // The x-vs-key header is Base64 of a 16-byte IV followed by the AES ciphertext of the
            // session key.
            byte[] pSent = Convert.FromBase64String(m_pServer.Headers["x-vs-key"]);
            using (Aes pAes = Aes.Create())
            {
                // The key is the UTF-8 bytes of the upper-cased instance id. Sixteen characters
                // give a 128-bit key, and the default Aes mode and padding decrypt it.
                pAes.Key = Encoding.UTF8.GetBytes("0123456789ABCDEF");
                pAes.IV = pSent.Take(16).ToArray();
                using (ICryptoTransform pDecryptor = pAes.CreateDecryptor())
                using (StreamReader pReader = new StreamReader(new CryptoStream(new MemoryStream(pSent, 16, pSent.Length - 16), pDecryptor, CryptoStreamMode.Read)))
                    Assert.Equal("session-key", pReader.ReadToEnd());
            }

            m_pServer.ReplyStatus = 404;
            pResult = await CommonUtility.SendJSonGetKey(m_pServer.Url, "GET", "", "", "", "");
            Assert.False(pResult.IsSuccess);
            // Empty token, instance id and session key still send the request. A 404 gives
            // IsSuccess false with that status.
            Assert.Equal(404, pResult.StatusCode);
        }

        [Fact]
        public async Task SendRequestAndGetJSon_SendsTheProxyHeaderAndReturnsTheBody()
        {
            m_pServer.ReplyBody = "{\"v\":1}";
            Assert.Equal("{\"v\":1}", await CommonUtility.SendRequestAndGetJSon(m_pServer.Url));
            // Without a second argument the X-Vs-Proxy header is "1".
            Assert.Equal("1", m_pServer.Headers["X-Vs-Proxy"]);

            await CommonUtility.SendRequestAndGetJSon(m_pServer.Url, "0");
            Assert.Equal("0", m_pServer.Headers["X-Vs-Proxy"]);

            m_pServer.ReplyStatus = 500;
            // A failing status yields an empty string rather than an exception.
            Assert.Equal("", await CommonUtility.SendRequestAndGetJSon(m_pServer.Url));
        }
    }
}
