// Part of the stand-in web server: the SOAP log upload service (AD21/AD16) and the object store
// it hands out keys for. POST <prefix>.../AD21Port (or AD16Port) with the SOAP request whose
// "in" names a Filename answers, in "out", a temporary key for that one object of the bucket:
// <WebServiceOut><ResponseCode>0</ResponseCode><OssInfo>TokenUrl (the object's URL), EndPoint, AccessKeyId, AccessKeySecret,
// SecurityToken, BucketName</OssInfo></WebServiceOut>; no Filename gives ResponseCode 1. The
// user name and password are not checked (a sign-in service is not rebuilt). PUT
// <prefix>oss/<bucket>/<key> stores the body under Data/oss/<bucket>/<key> when it carries that
// key's token and its signature (HMAC-SHA1 over "PUT\n/<bucket>/<key>"), else answers 403 with
// an <Error> body.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using System.Xml;

namespace VdsWebServer
{
    public partial class Server
    {
        public const string Bucket = "vds-log";

        /// <summary>
        /// Keys handed out: id -> secret, token, object key.
        /// </summary>
        private readonly ConcurrentDictionary<string, string[]> grants = new ConcurrentDictionary<string, string[]>();

        private bool LogService(HttpListenerContext context, string[] parts, out byte[] body)
        {
            body = null;
            string last = parts[parts.Length - 1];
            if (context.Request.HttpMethod == "POST" && (last == "AD21Port" || last == "AD16Port"))
            {
                string request = new StreamReader(context.Request.InputStream).ReadToEnd();
                XmlDocument soap = new XmlDocument();
                soap.LoadXml(request);
                string op = last.Substring(0, 4);
                string output = Grant(soap.GetElementsByTagName("in")[0]?.InnerText ?? "");
                context.Response.ContentType = "text/xml; charset=utf-8";
                body = Encoding.UTF8.GetBytes("<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><" + op + "Response xmlns=\"http://wsServer.smc.eai.example/" + op + "/\"><out xmlns=\"\">"
                    + SecurityElement.Escape(output) + "</out></" + op + "Response></s:Body></s:Envelope>");
                return true;
            }
            if (context.Request.HttpMethod == "PUT" && parts.Length == 3 && parts[0] == "oss")
            {
                string key = Uri.UnescapeDataString(parts[2]);
                string error = PutObject(parts[1], key, context.Request);
                context.Response.StatusCode = error == null ? 200 : 403;
                body = Encoding.UTF8.GetBytes(error == null ? "" : "<Error><Code>" + error + "</Code><Message>" + error + "</Message><RequestId>" + Guid.NewGuid().ToString("N")
                    + "</RequestId><HostId>" + context.Request.Url.Host + "</HostId></Error>");
                return true;
            }
            return false;
        }

        /// <summary>
        /// The answer to one request XML. The request is read as text: its values are not escaped.
        /// </summary>
        private string Grant(string input)
        {
            string file = Regex.Match(input, "<Filename>(.*?)</Filename>").Groups[1].Value;
            if (file.Length == 0)
            {
                return "<WebServiceOut><ResponseCode>1</ResponseCode></WebServiceOut>";
            }
            string id = Guid.NewGuid().ToString("N"), secret = Guid.NewGuid().ToString("N"), token = Guid.NewGuid().ToString("N");
            grants[id] = new[] { secret, token, file };
            string endPoint = listener.Prefixes.First() + "oss";
            return "<WebServiceOut><ResponseCode>0</ResponseCode><OssInfo><TokenUrl>" + endPoint + "/" + Bucket + "/" + file + "</TokenUrl><EndPoint>" + endPoint + "</EndPoint><AccessKeyId>" + id
                + "</AccessKeyId><AccessKeySecret>" + secret + "</AccessKeySecret><SecurityToken>" + token + "</SecurityToken><BucketName>" + Bucket + "</BucketName></OssInfo></WebServiceOut>";
        }

        /// <summary>
        /// Stores the object, or gives the error code when the request may not.
        /// </summary>
        private string PutObject(string bucket, string key, HttpListenerRequest request)
        {
            Match auth = Regex.Match(request.Headers["Authorization"] ?? "", "^OSS ([^:]*):(.*)$");
            string[] grant;
            if (!auth.Success || !grants.TryGetValue(auth.Groups[1].Value, out grant))
            {
                return "InvalidAccessKeyId";
            }
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(grant[0])))
            {
                if (auth.Groups[2].Value != Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes("PUT\n/" + bucket + "/" + key))))
                {
                    return "SignatureDoesNotMatch";
                }
            }
            if (request.Headers["x-oss-security-token"] != grant[1] || bucket != Bucket || key != grant[2])
            {
                return "AccessDenied";
            }
            string file = Path.Combine(dataDir, "oss", bucket, key);
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            using (FileStream output = File.Create(file))
            {
                request.InputStream.CopyTo(output);
            }
            return null;
        }
    }
}
