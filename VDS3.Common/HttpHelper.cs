using System.IO;
using System.Net;
using System.Text;

namespace VDS3.Common
{
    /// <summary>
    /// Plain HTTP GET and POST returning the reply body as UTF-8 text.
    /// </summary>
    public static class HttpHelper
    {
        public static string HttpGet(string url)
        {
            return Send(url, "GET", null, 30000);
        }

        /// <summary>
        /// GET for the larger replies (file lists), with a longer time limit.
        /// </summary>
        public static string HttpGet2(string url)
        {
            return Send(url, "GET", null, 300000);
        }

        public static string WebHttpPost(string url, string json)
        {
            return Send(url, "POST", json, 30000);
        }

        private static string Send(string url, string method, string body, int timeout)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.Timeout = timeout;
            if (body != null)
            {
                byte[] data = Encoding.UTF8.GetBytes(body);
                request.ContentType = "application/json";
                request.ContentLength = data.Length;
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(data, 0, data.Length);
                }
            }
            using (WebResponse response = request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
