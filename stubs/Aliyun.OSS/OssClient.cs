// Stand-in for the Aliyun OSS SDK (not served). Only the members vds-log-upload's HttpsUploadFile
// calls: ResumableUploadObject puts the file with one HTTP PUT to <endpoint>/<bucket>/<key>,
// signed with the temporary key the log service handed out (Authorization "OSS <id>:<Base64 of
// HMAC-SHA1 over "PUT\n/<bucket>/<key>">, plus x-oss-security-token), and reports progress.
// A refused PUT throws OssException with the code from the server's <Error> reply. PartSize,
// ParallelThreadCount and CheckpointDir are kept but not used: the file goes in one part.
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Aliyun.OSS.Common;

namespace Aliyun.OSS.Common
{
    public class ClientConfiguration
    {
        public string ProxyHost { get; set; }
        public int ProxyPort { get; set; }
    }

    public class OssException : Exception
    {
        public OssException(string errorCode, string message, string requestId, string hostId) : base(message)
        {
            ErrorCode = errorCode;
            RequestId = requestId;
            HostId = hostId;
        }

        public string ErrorCode { get; }
        public string RequestId { get; }
        public string HostId { get; }
    }
}

namespace Aliyun.OSS
{
    public class StreamTransferProgressArgs : EventArgs
    {
        public StreamTransferProgressArgs(long transferredBytes, long totalBytes)
        {
            TransferredBytes = transferredBytes;
            TotalBytes = totalBytes;
        }

        public long TransferredBytes { get; }
        public long TotalBytes { get; }
    }

    public class UploadObjectRequest
    {
        public UploadObjectRequest(string bucketName, string key, string uploadFile)
        {
            BucketName = bucketName;
            Key = key;
            UploadFile = uploadFile;
        }

        public string BucketName { get; }
        public string Key { get; }
        public string UploadFile { get; }
        public long? PartSize { get; set; }
        public int ParallelThreadCount { get; set; }
        public string CheckpointDir { get; set; }
        public event EventHandler<StreamTransferProgressArgs> StreamTransferProgress;

        internal void OnProgress(long transferred, long total)
        {
            StreamTransferProgress?.Invoke(this, new StreamTransferProgressArgs(transferred, total));
        }
    }

    public class OssClient
    {
        private readonly string endpoint;
        private readonly string accessKeyId;
        private readonly string accessKeySecret;
        private readonly string securityToken;
        private readonly ClientConfiguration configuration;

        public OssClient(string endpoint, string accessKeyId, string accessKeySecret, string securityToken, ClientConfiguration configuration)
        {
            this.endpoint = endpoint.TrimEnd('/');
            this.accessKeyId = accessKeyId;
            this.accessKeySecret = accessKeySecret;
            this.securityToken = securityToken;
            this.configuration = configuration;
        }

        public void ResumableUploadObject(UploadObjectRequest request)
        {
            string resource = "/" + request.BucketName + "/" + request.Key;
            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(endpoint + resource);
            req.Method = "PUT";
            if (!string.IsNullOrEmpty(configuration?.ProxyHost))
            {
                req.Proxy = new WebProxy(configuration.ProxyHost, configuration.ProxyPort);
            }
            using (HMACSHA1 hmac = new HMACSHA1(Encoding.UTF8.GetBytes(accessKeySecret ?? "")))
            {
                req.Headers["Authorization"] = "OSS " + accessKeyId + ":" + Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes("PUT\n" + resource)));
            }
            req.Headers["x-oss-security-token"] = securityToken ?? "";
            using (FileStream input = File.OpenRead(request.UploadFile))
            {
                req.ContentLength = input.Length;
                using (Stream output = req.GetRequestStream())
                {
                    byte[] buffer = new byte[65536];
                    long sent = 0;
                    int read;
                    while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        output.Write(buffer, 0, read);
                        sent += read;
                        request.OnProgress(sent, input.Length);
                    }
                }
            }
            try
            {
                req.GetResponse().Close();
            }
            catch (WebException ex) when (ex.Response != null)
            {
                XmlDocument error = new XmlDocument();
                using (Stream body = ex.Response.GetResponseStream())
                {
                    error.Load(body);
                }
                throw new OssException(error.SelectSingleNode("//Code")?.InnerText, error.SelectSingleNode("//Message")?.InnerText, error.SelectSingleNode("//RequestId")?.InnerText, error.SelectSingleNode("//HostId")?.InnerText);
            }
        }
    }
}
