// Stand-in for Lanterex.IO.Compression.LZSS.HttpRequestResponse of the maker's compression library:
// one HTTP GET through HttpWebRequest, through a proxy when one is set.
using System;
using System.IO;
using System.Net;

namespace Lanterex.IO.Compression.LZSS
{
    public class HttpRequestResponse
    {
        private readonly string request;
        private readonly string url;

        public string HTTP_USER_NAME;
        public string HTTP_USER_PASSWORD;
        public string PROXY_SERVER;
        public int PROXY_PORT;

        /// <summary>
        /// request: request text (the catalog always passes an empty one: this stand-in sends a GET).
        /// </summary>
        public HttpRequestResponse(string request, string url)
        {
            this.request = request;
            this.url = url;
        }

        /// <summary>
        /// Sends the request and returns the response body, or null when it fails.
        /// </summary>
        public byte[] SendRequest()
        {
            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                if (!string.IsNullOrEmpty(PROXY_SERVER))
                {
                    WebProxy proxy = new WebProxy(PROXY_SERVER, PROXY_PORT);
                    if (!string.IsNullOrEmpty(HTTP_USER_NAME))
                    {
                        proxy.Credentials = new NetworkCredential(HTTP_USER_NAME, HTTP_USER_PASSWORD);
                    }
                    webRequest.Proxy = proxy;
                }
                else
                {
                    webRequest.Proxy = null;
                }
                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                {
                    MemoryStream content = new MemoryStream();
                    responseStream.CopyTo(content);
                    return content.ToArray();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
