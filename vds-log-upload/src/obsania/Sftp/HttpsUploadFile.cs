using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.ServiceModel;
using WinSCP;
using SIPSLogUoload.WS21;
using SIPSLogUoload.WS16;
using SIPSLogUoload;

using System.Security.Cryptography;
using System.Text;

using Aliyun.OSS;
using Aliyun.OSS.Common;
using System.Configuration;


/// <summary>
/// 使用webservice接口上传文件
/// </summary>
namespace obsania.Sftp
{
    public class HttpsUploadFile : SftpUpload
    {
        public static object lockobject = new object();

        public static bool hasloadusersysconfig = false;

    public static void DelOldFile()
        {
        lock(lockobject)
        {
            try
            {

            int delsogfileday = 300;
            if(delsogfileday <0)
            {
                return;
            }
            if (delsogfileday == 0)
            {
                delsogfileday = 1;
            }
            string tempDownloadDir = GlobalVar.Tempdownfile;
            DirectoryInfo tempDir = new DirectoryInfo(tempDownloadDir);
            FileInfo[] flist = tempDir.GetFiles();
            for (int i = 0; i < flist.Length; i++)
            {
                if ((DateTime.Now - flist[i].CreationTime).TotalDays > delsogfileday)
                {
                    File.Delete(flist[i].FullName);
                }
            }
            return;
        }
        catch
        {
            return;
        }
        }



    }


       public string SecurityToken
        {
            get
            {
                return _SecurityToken;

            }
            set
            {
                _SecurityToken =value;
            }
       
       }
            public string Endpoint
            {
                get
                {
                    return _Endpoint;
                }
                set
                {
                    _Endpoint = value;
                }

            }
            public string accessKeyId
            {
                get
                {
                    return _accessKeyId;

                }
                set
                {
                    _accessKeyId = value;
                }

            }
            public string accessKeySecret
            {
                get
                {
                    return _accessKeySecret;

                }
                set
                {
                    _accessKeySecret = value;
                }

            }
            public string bucketName
            {
                get
                {
                    return _bucketName;

                }
                set
                {
                    _bucketName = value;
                }
            }

            public string UrlForL
            {
                get
                {
                    string url = ConfigurationManager.AppSettings["UrlForL"];
                    if (string.IsNullOrEmpty(url))
                    {
                        return "https://tis.zendador.com/tis-technology/services/";
                    }
                    return url;
                }
            }
            public string UrlForR
            {
                get
                {
                    string url = ConfigurationManager.AppSettings["UrlForR"];
                    if (string.IsNullOrEmpty(url))
                    {
                        return "https://api-gateway.belmelor.com/cdc-snw-openapi/NdmsInterface/services/";
                    }
                    return url;
                }
            }
            public string UrlForCDC
            {
                get
                {
                    string url = ConfigurationManager.AppSettings["UrlForCDC"];
                    if (string.IsNullOrEmpty(url))
                    {
                        return "https://api-cdc-snw-pv.valbelix.com/NdmsInterface/services/";
                    }
                    return url;
                }
            }
            public string UrlForSNW
            {
                get
                {
                    string url = ConfigurationManager.AppSettings["UrlForSNW"];
                    if (string.IsNullOrEmpty(url))
                    {
                        return "http://snw-syrinex.valbelix.com/NdmsInterface/services/";
                    }
                    return url;
                }
            }

            string _SecurityToken = "";
            string _Endpoint = "";
            string _accessKeyId = "";
            string _accessKeySecret = "";
            string _bucketName = "";

    public HttpsUploadFile()
    {
        try
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(Application.StartupPath +  "\\vds-log-upload.exe.config");
            bool hasUrlForL = IsAssignConfig(xmlDoc, "UrlForL");
            bool hasUrlForCDC = IsAssignConfig(xmlDoc, "UrlForCDC");
            bool hasUrlForR = IsAssignConfig(xmlDoc, "UrlForR");
            if (hasUrlForL)
            {
                _WebServiceAddress = UrlForL;
            }
            else if (hasUrlForR)
            {
                _WebServiceAddress = UrlForR;
            }
            else if (hasUrlForCDC)
            {
                _WebServiceAddress = UrlForCDC;
            }
            else
            {
                _WebServiceAddress = UrlForSNW;
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// 验证是否指定了xml的文件
    /// </summary>
    /// <param name="xmlDoc"></param>
    /// <returns></returns>
    private bool IsAssignConfig(XmlDocument xmlDoc, string serverConfig)
    {
        if (xmlDoc == null) return false;
        XmlNode settingNode = xmlDoc.DocumentElement.SelectSingleNode("//appSettings//add[@key='" + serverConfig + "']");
        if (settingNode != null)
        {
            string configuredUrl = ((XmlElement)settingNode).GetAttribute("value");
            return true;
        }
        return false;

    }


    //不用
    private string GetAttrbute(System.Xml.XmlNode parentNode, string childNodeName, string attrName)
    {
        if (parentNode == null) return "";
        System.Xml.XmlNode found = parentNode.SelectSingleNode(childNodeName);
        if (found == null) return "";
        return ((System.Xml.XmlElement)found).GetAttribute(attrName);
    }

    public static string _WebServiceAddress = "http://snw-syrinex.valbelix.com/NdmsInterface/services/";
    public static string UserSystemConfigurationFilePath = @"C:\DIAG_WORKSHOP_VDS2\Data\VDSTrace\overall\VDS_ScanReport\UserSystemConfiguration.xml";

    public static string PoxHoststr = "";
    public static int PortPox = 99999;

    public BasicHttpBinding GetBinding()
    {
        BasicHttpBinding binding = null;
        if (_WebServiceAddress.StartsWith("https:"))
        {
            binding = new BasicHttpBinding(BasicHttpSecurityMode.Transport);

            if (haveServerCertificateValidationCallback == false && (_WebServiceAddress.StartsWith("https://snw-syrinex.valbelixt.com") || _WebServiceAddress.StartsWith("https://snw-syrinex.valbelix.com")))
            {
                haveServerCertificateValidationCallback = true;
                ServicePointManager.ServerCertificateValidationCallback +=new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);

            }
            else
            {
                ServicePointManager.SecurityProtocol =SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            }
            

        }
        else
        {
            binding = new BasicHttpBinding();
        }
        binding.OpenTimeout = new TimeSpan(0, 60, 0);
        binding.SendTimeout = new TimeSpan(0, 60, 0);
        binding.ReceiveTimeout = new TimeSpan(0, 60, 0);
        binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
        binding.MaxReceivedMessageSize = 2147483647;
        binding.UseDefaultWebProxy = false;
        return binding;
    }
        private static bool haveServerCertificateValidationCallback = false;

        public static bool ValidateServerCertificate(
        object sender,
        System.Security.Cryptography.X509Certificates.X509Certificate certificate,
        System.Security.Cryptography.X509Certificates.X509Chain chain,
        System.Net.Security.SslPolicyErrors sslPolicyErrors)
    {
        if (sslPolicyErrors == System.Net.Security.SslPolicyErrors.None)
            return true;

        
            if (sender is System.Net.HttpWebRequest)
            {
                System.Net.HttpWebRequest request = sender as
                    System.Net.HttpWebRequest;

                if (request.Address.Host == "snw-syrinex.valbelixt.com" || request.Address.Host == "snw-syrinex.valbelix.com")
                {
                    return true;
                }
            }

        
            return false;
    }

    //加密和解密处理
    private static byte[] key = { 1, 35, 69, 103, 137, 171, 205, 239 };

    /// <summary>
    /// DES加密字符串
    /// </summary>
    /// <param name="text">待加密的字符串</param>
    /// <returns>加密后的字符串</returns>
    public static string Encrypt(string text)
    {
      

        System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
        byte[] inputtext = System.Text.Encoding.GetEncoding("utf-8").GetBytes(text);
        des.Key = key;
        des.IV = key;
        System.IO.MemoryStream mStream = new System.IO.MemoryStream();
        System.Security.Cryptography.CryptoStream cStream = new System.Security.Cryptography.CryptoStream(mStream, des.CreateEncryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
        cStream.Write(inputtext, 0, inputtext.Length);
        cStream.FlushFinalBlock();
        return System.Convert.ToBase64String(mStream.ToArray());
    }


    /// <summary>
    /// DES解密字符串
    /// </summary>
    /// <param name="cyphertext">待解密的字符串</param>
    /// <returns>解密后的字符串</returns>
    public static string Decrypt(string cyphertext)
    {
        if (cyphertext == null) return String.Empty;
        if (string.IsNullOrEmpty(cyphertext) == true) return String.Empty;
        if (cyphertext.StartsWith("<WebServiceOut>")==true)
        {
            return cyphertext;
        }


        System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
        byte[] inputByteArray = System.Convert.FromBase64String(cyphertext);
        des.Key = key;
        des.IV =key;
        System.IO.MemoryStream mStream = new System.IO.MemoryStream();
        System.Security.Cryptography.CryptoStream cStream = new System.Security.Cryptography.CryptoStream(mStream, des.CreateDecryptor(), System.Security.Cryptography.CryptoStreamMode.Write);
        cStream.Write(inputByteArray, 0, inputByteArray.Length);
        cStream.FlushFinalBlock();
        return System.Text.Encoding.GetEncoding("utf-8").GetString(mStream.ToArray());
    }



    private void SetAttriteDecodeBase(XmlNode InputNode)
    {
        if (InputNode.ChildNodes != null && InputNode.ChildNodes.Count > 0)
        {
            foreach (XmlNode ChildNode in InputNode.ChildNodes)
            {
                if (ChildNode.Name == "TokenUrl" && ChildNode.InnerXml.ToUpper().StartsWith("HTTP") == false)
                {
                    ChildNode.InnerXml = DecodeBase64("utf-8", ChildNode.InnerXml);
                }
                SetAttriteDecodeBase(ChildNode);
            }
        }
    }
        private void EncryptkeyInfo(XmlNode InputNode)
        {
            try
            {
               if(InputNode.Name == "Url" || InputNode.Name == "OssInfo" || InputNode.Name == "SyrinexUserName" || InputNode.Name == "SyrinexPassWord" || InputNode.Name == "TokenUrl" || InputNode.Name == "UserName" || InputNode.Name == "Password" || InputNode.Name == "AccessKeySecret" || InputNode.Name == "SecurityToken")
               {
                       InputNode.InnerXml = Encrypt(InputNode.InnerXml);
               }

               if (InputNode.Attributes != null && InputNode.Attributes.Count > 0)
               {
                   foreach (XmlAttribute Attr in InputNode.Attributes)
                   {
                          if(Attr.Name == "Url" || Attr.Name == "OssInfo" || Attr.Name== "SyrinexUserName" || Attr.Name == "SyrinexPassWord" || Attr.Name == "TokenUrl" || Attr.Name == "UserName" || Attr.Name == "Password" || Attr.Name == "AccessKeySecret" || Attr.Name == "SecurityToken")
                          {
                              
                                Attr.Value = Encrypt(Attr.Value);
                          }
                          
                   }
               }

               if (InputNode.ChildNodes != null && InputNode.ChildNodes.Count > 0)
               {
                   foreach (XmlNode ChildNode in InputNode.ChildNodes)
                   {
                       EncryptkeyInfo(ChildNode);
                   }
               }
            }
            catch
            { }
         }

    /// <summary>
    /// 通过 webservice在线访问数据服务器
    /// </summary>
    public int ExecWebservice<T>(string uriAddress, string xmlStringIn, ref string xmlOut)
    {
        DateTime begin = DateTime.Now;
            try
            {
                EndpointAddress endpointAddress = new EndpointAddress(uriAddress);
                xmlOut = "";
                T serviceClient = (T)Activator.CreateInstance(typeof(T), new object[] { GetBinding(), endpointAddress });
                if (serviceClient is AD21TypeClient)
                {
                    AD21TypeClient client = serviceClient as AD21TypeClient;
                    client.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 60);
                    AD21Request request = new AD21Request();
                    request.@in = xmlStringIn;
                    AD21Response response = client.AD21(request);
                    xmlOut = response.@out;
                }
                if (serviceClient is AD16TypeClient)
                {
                    AD16TypeClient client = serviceClient as AD16TypeClient;
                    client.InnerChannel.OperationTimeout = new TimeSpan(0, 0, 60);
                    AD16Request request = new AD16Request();
                    request.@in = xmlStringIn;
                    AD16Response response = client.AD16(request);
                    xmlOut = response.@out;
                }

                DateTime end = DateTime.Now;
                TimeSpan span = end - begin;
                LogFile.log(uriAddress + " begin=" + begin.ToString("yyyy-MM-dd HH:mm:ss.fff") + " end=" + end.ToString("yyyy-MM-dd HH:mm:ss.fff") + " usedTime=" + span.Minutes + ":" + span.Seconds + "." + span.Milliseconds);

                LogFile.log(uriAddress + " Raw Input=" + Encrypt(xmlStringIn));
                LogFile.log("\t" + uriAddress + " Raw Output=" + xmlOut);
                xmlOut = Decrypt(xmlOut);
                //解密
                try
                {
                    XmlDocument decodedXml = new XmlDocument();
                    decodedXml.LoadXml(xmlOut);
                    SetAttriteDecodeBase(decodedXml.DocumentElement);
                    xmlOut = decodedXml.InnerXml;

                    XmlDocument loggedXml = new XmlDocument();
                    loggedXml.LoadXml(xmlOut);
                    EncryptkeyInfo(loggedXml);


                LogFile.log("\t" + uriAddress + " Raw Output=" + loggedXml.InnerXml);
                }
                catch
                { }

                
                return 0;
            }
            catch (Exception ex)
            {
                LogFile.logException(ex);
                DateTime end = DateTime.Now;
                TimeSpan span = end - begin;
                LogFile.logError(uriAddress + "开始=" + begin.ToString("yyyy-MM-dd HH:mm:ss.fff") + " 结束=" + end.ToString("yyyy-MM-dd HH:mm:ss.fff") + " usedTime=" + span.Minutes + ":" + span.Seconds + "." + span.Milliseconds);
                LogFile.logError("!!!异常Exception " + uriAddress + " Raw Input=" + Encrypt(xmlStringIn));
                if (xmlOut == null)
                {
                    xmlOut = "";
                }
                LogFile.logError("\t!!!异常Exception" + uriAddress + " Raw Output=" + xmlOut);
                LogFile.logException(ex);

                System.Threading.Thread.Sleep(3000 * 10);
                return 99999999;
            }
        
    }


    /// <summary>
    /// 解码base64编码串
    /// </summary>
    /// <param name="code_type">可用utf-8</param>
    /// <param name="code">base64编码串</param>
    /// <returns></returns>
    public static string DecodeBase64(string code_type, string code)
    {
        string decode = "";
        byte[] bytes = Convert.FromBase64String(code);
        try
        {
            decode = Encoding.GetEncoding(code_type).GetString(bytes);
        }
        catch
        {
            decode = code;
        }
        return decode;
    }



    static string nowlocalfile = "";

    public string HttpMethod
    {
        get
        {
            return _HttpMethod;
        }
        set
        {
            _HttpMethod = value;
        }

    }

    string _HttpMethod = "";

    private void streamProgressCallback(object sender, Aliyun.OSS.StreamTransferProgressArgs args)
    {
        Console.WriteLine("ProgressCallback - Progress: {0}%, TotalBytes:{1}, TransferredBytes:{2} ", 
            (args.TransferredBytes * 100) / args.TotalBytes,
            args.TotalBytes,
            args.TransferredBytes);


        FileTransferProgress(nowlocalfile, (int)((args.TransferredBytes * 100) / args.TotalBytes));

    }



    /// <summary>
    /// 根据dll上传文件
    /// </summary>
    /// <param name="remoteFile"></param>
    /// <param name="localFile"></param>
    /// <returns></returns>
    public int UploadFilebydll(string remoteFile, string localFile)
    {
        int resultCode = 0;

        try
        {

            // 设置访问请求的代理地址和端口号。
            ClientConfiguration conf = new ClientConfiguration();
            if (PoxHoststr != null && PoxHoststr != "")
            {
                if (PortPox != 99999)
                {
                    conf.ProxyHost = PoxHoststr;
                    conf.ProxyPort = PortPox;
                }
            }

            FileInfo targetFileInfo = new FileInfo(localFile);
            string objectName = "cdc/vds_xml_log/PENDING/" + targetFileInfo.Name;

            FileInfo d = new FileInfo(localFile);
             string checkpointDir = d.DirectoryName;

            OssClient clientUp = new OssClient(Endpoint, accessKeyId, accessKeySecret, SecurityToken,conf);
            // 上传文件。
            UploadObjectRequest uploadobjectrequest = new UploadObjectRequest(bucketName, objectName, localFile)
            {

                // 指定分片大小，分片上传时使用。默认为8MB，最小为100KB。
                PartSize = 8 * 1024 * 1024,
                // 指定上传时的并发线程数, 默认为1。
                ParallelThreadCount = 3,
                // 指定checkpoint的保存目录，默认保存在上传文件所在目录。
                CheckpointDir = checkpointDir
            };
            uploadobjectrequest.StreamTransferProgress +=
            new EventHandler<Aliyun.OSS.StreamTransferProgressArgs>(streamProgressCallback);

            clientUp.ResumableUploadObject(uploadobjectrequest);
            Console.WriteLine("Resumable upload object:{0} succeeded", objectName);

        }
        catch (OssException ex)
        {
            resultCode = CODE_EXCEPTION;
            Console.WriteLine("Failed with error code: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
                ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId);

            LogFile.logError(ex.Message);
            LogFile.log(ex.Message);
            LogFile.logException(ex);

        }
        catch (Exception ex)
        {
            resultCode = CODE_EXCEPTION;
            Console.WriteLine("Failed with error info: {0}", ex.Message);

            LogFile.logError(ex.Message);
            LogFile.log(ex.Message);
            LogFile.logException(ex);
        }



        if (resultCode == 0)
        {
            List<string> LocalFileList = new List<string>();
            LocalFileList.Add(localFile);
            FileTransComplete(LocalFileList);
        }
        else
        {
            FileTransferFailure(remoteFile, resultCode);

        }

        return resultCode;


    }


    public override int UploadFile(string remoteFile, string localFile, string HostName, int sftpPort, string HttpUserName, string HttpPassword)
    {

        if (UpLoadPath != null)
        {
            if (UpLoadPath.StartsWith("/"))
                UpLoadPath = UpLoadPath.Substring(1);
            if (UpLoadPath.EndsWith("/") == false)
                UpLoadPath = UpLoadPath + "/";
        }
        //	file	要上传的文件	all
        string filename = new System.IO.FileInfo(localFile).Name;
        int resultCode=0;
        try
        {
             string ws = _WebServiceAddress + "AD21Port";

             string xmlStringIn = "<WebServiceIn><SyrinexUserName>" + HttpUserName + "</SyrinexUserName><SyrinexPassWord>" + HttpPassword + "</SyrinexPassWord><Filename>cdc/vds_xml_log/PENDING/" + filename + "</Filename></WebServiceIn>";
           
            string strReceiveFromServer = "";

            if (_WebServiceAddress.Contains("telvitro"))
            {
                ws = _WebServiceAddress + "AD16Port";
                resultCode=ExecWebservice<AD16TypeClient>(ws, xmlStringIn, ref strReceiveFromServer);

            }
            else
            {
                resultCode=ExecWebservice<AD21TypeClient>(ws, xmlStringIn, ref strReceiveFromServer);

            }

            if (resultCode==0)
            {
                XmlDocument responseXml = new XmlDocument();
                responseXml.LoadXml(strReceiveFromServer);
                int responseCode = GetResponseCode(responseXml,"ResponseCode");

                if ( responseCode != 0)
                {
                    FileTransferFailure(remoteFile, responseCode);
                    return responseCode;

                }
                else
                {
                    XmlNode tokenUrlNode = responseXml.SelectSingleNode("//TokenUrl");
                    if (tokenUrlNode != null)
                    {
                        remoteFile  = tokenUrlNode.InnerText;

                    }
                   

                    XmlNode securityTokenNode = responseXml.SelectSingleNode("//SecurityToken");
                    if (securityTokenNode != null)
                    {
                        SecurityToken = securityTokenNode.InnerText;
                    }
                    XmlNode endpointNode = responseXml.SelectSingleNode("//EndPoint");
                    if (endpointNode != null)
                    {
                        Endpoint = endpointNode.InnerText; ;
                    }

                     XmlNode accessKeyIdNode = responseXml.SelectSingleNode("//AccessKeyId");
                    if (accessKeyIdNode != null)
                    {
                        accessKeyId = accessKeyIdNode.InnerText;
                    }

                    XmlNode accessKeySecretNode = responseXml.SelectSingleNode("//AccessKeySecret");
                    if (accessKeySecretNode != null)
                    {
                        accessKeySecret = accessKeySecretNode.InnerText;
                    }
                    XmlNode bucketNameNode = responseXml.SelectSingleNode("//BucketName");
                    if (bucketNameNode != null)
                    {
                        bucketName = bucketNameNode.InnerText;
                    }
                   
                }

             }
             else
             {
                    FileTransferFailure(remoteFile, CODE_EXCEPTION);
                    return CODE_EXCEPTION;

                }
            }
            catch 
            {
                FileTransferFailure(remoteFile, CODE_EXCEPTION);
                return CODE_EXCEPTION;

            }
            remoteFile = remoteFile.Replace("&amp;", "&");

       
        
         resultCode = 0;
         if (accessKeyId!=null && accessKeyId!="")
         {
             return UploadFilebydll(remoteFile, localFile);
         }
        

        FileStream fs = new FileStream(localFile, FileMode.Open, FileAccess.Read);
        System.IO.BinaryReader fileReader = new System.IO.BinaryReader(fs);
        HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(remoteFile));

            string boundary = "---------------" + DateTime.Now.Ticks.ToString("x");
            byte[] boundarybytes = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "\r\n");
            byte[] trailer = System.Text.Encoding.ASCII.GetBytes("--" + boundary + "--\r\n");


            string header = string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"" + (filename) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n", "file", "");
            byte[] headerbytes = Encoding.UTF8.GetBytes(header);

            //////upload
           
           

            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            //设置HttpWebRequest的相关属性
            req.Method = "POST";

            req.Accept = "*/*";
            req.Credentials = System.Net.CredentialCache.DefaultCredentials;
            req.CookieContainer = new System.Net.CookieContainer();
            req.AllowWriteStreamBuffering = false;
            req.SendChunked = true;
            req.Timeout = 5 * 60 * 1000;
            if (PoxHoststr != null && PoxHoststr != "")
            {
                if (PortPox != 99999)
                {
                    req.Proxy = new WebProxy(PoxHoststr, PortPox);
                }
            }

            long fileLength = fs.Length;
            long multipartLength = boundarybytes.Length + headerbytes.Length + fileLength + trailer.Length;
        try
        {
            int bytesRead = 4096;
            byte[] buffer = new byte[bytesRead];
            long totalBytesRead = boundarybytes.Length + headerbytes.Length;
            DateTime startTime = DateTime.Now;
            bytesRead = fileReader.Read(buffer, 0, bytesRead);
         

            Stream mpstream = req.GetRequestStream();
            mpstream.Write(boundarybytes, 0, boundarybytes.Length);
            mpstream.Write(headerbytes, 0, headerbytes.Length);

            while (bytesRead > 0)
            {

                mpstream.Write(buffer, 0, bytesRead);
                totalBytesRead += bytesRead;
                FileTransferProgress(localFile, (int)(100 * (totalBytesRead) / multipartLength));

                double elapsedSeconds = (DateTime.Now - startTime).TotalSeconds;

                Application.DoEvents();
                bytesRead = fileReader.Read(buffer, 0, buffer.Length);
                Application.DoEvents();
            }


            mpstream.Write(trailer, 0, trailer.Length);
            FileTransferProgress(localFile, 100);
            mpstream.Close();

            //获取HttpWebResponse相应数据进行处理，需要try catch捕获异常
            try
            {
                Stream responseStream = req.GetResponse().GetResponseStream();
                StreamReader reader = new StreamReader(responseStream);
                string content = reader.ReadLine();

                responseStream.Close();
                reader.Close();
            }
            catch
            {

            }
            resultCode = 0;




        }
        catch (Exception ex)
        {
            System.Threading.Thread.Sleep(7777);
            resultCode = CODE_EXCEPTION;
            LogFile.logException(ex);
        }
        finally
        {
            fs.Close();
            fileReader.Close();
        }

        if (resultCode == 0)
        {
            List<string> LocalFileList = new List<string>();
            LocalFileList.Add(localFile);
            FileTransComplete(LocalFileList);
        }
        else
        {
            FileTransferFailure(remoteFile, resultCode);

        }


        return resultCode;



    }


        /// <summary>
        /// 返回结果下 ResponseCode 的值
        /// </summary>
        /// <param name="node"></param>
        /// <param name="ResponseCode"></param>
        /// <returns></returns>
        static int GetResponseCode(System.Xml.XmlNode node, string ResponseCode)
        {
            int iResult = 1000000;
            if (node != null)
            {
                if (node.ChildNodes.Count > 0)
                {
                    foreach (XmlNode codeNode in node.ChildNodes[0].ChildNodes)
                    {
                        if (codeNode.Name.ToLower() == ResponseCode.ToLower())
                        {
                            foreach (XmlNode valueNode in codeNode.ChildNodes)
                            {
                                if (valueNode.Name != "#comment")
                                {
                                    iResult = int.Parse(valueNode.Value);
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    return 99999;
                }
            }
            return iResult;
        }


    }
    

}
