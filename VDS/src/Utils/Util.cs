/*
 * Background workers and helpers. ThreadPoolUtils clears three private message queues and starts
 * two background threads. Every 50 ms each thread polls either the scan queue or the download
 * queue, and when messages are waiting it schedules the matching handler on a task factory built
 * with a concurrency level of 10. UploadScanReport sends the files in the ToBeLog folder under
 * basePath to Aliyun OSS. For each file it requests OSS parameters from the web service, runs a
 * resumable upload and deletes the local copy only when the upload reports success. The Rest*
 * classes mirror the JSON of that parameter reply. VDISerialNumber fetches a serial number, stores
 * it DES-encrypted as Base64 in the working directory, and downloads a fixed list of XML data
 * files over HTTP.
 */
#region Package using

using GALBERA.VDS.Web;
using System;
using System.IO;
using System.Net;
using System.Text;

#endregion Package using

namespace VDS.Utils
{
    /// <summary>
    /// Owns three message queues and the two polling loops that turn their pending messages into
    /// handler tasks.
    /// </summary>
    class ThreadPoolUtils
    {
        /// <summary>
        /// Each queue handle is paired with a path in the MSMQ local private queue format,
        /// ".\Private$\name".
        /// </summary>
        private MessageQueueCommon.MQInterface.IMQCreate downloadMq = new MessageQueueCommon.InitMessageQueue();
        private string downloadIMq = @".\Private$\downloadMq";
        private MessageQueueCommon.MQInterface.IMQCreate scanMq = new MessageQueueCommon.InitMessageQueue();
        private string scanImq = @".\Private$\scanmq";
        private MessageQueueCommon.MQInterface.IMQCreate uiMq = new MessageQueueCommon.InitMessageQueue();
        private string ui_Mq = @".\Private$\uimq";
        public void ListenScanMSMQ()
        {
            // The scan queue is created before the first poll, because GetMessageCount is then
            // called on it every 50 ms.
            scanMq.CreateMessageQueue(scanImq);
            // The factory's scheduler is built with a concurrency level of 10. Every task started
            // by this loop goes through it.
            System.Threading.Tasks.TaskFactory taskFactory = new System.Threading.Tasks.TaskFactory(new LimitedConcurrencyLevelTaskScheduler(10));
            while (true)
            {
                // The 50 ms sleep is what keeps this endless loop from spinning the CPU.
                System.Threading.Thread.Sleep(50);
                // The poll only counts messages and does not remove any. While messages remain,
                // every poll schedules another task, whatever tasks are already queued, and
                // ScanQueue is left to consume them.
                if (scanMq.GetMessageCount() > 0)
                {
                    taskFactory.StartNew(() =>
                    {
                        try
                        {
                            // Exceptions are caught inside the task, so a failing scan is printed
                            // and never reaches the task's own state.
                            VDS.Pages.VehicleScanPage.Instance.ScanQueue();
                        }
                        catch (Exception excep)
                        {
                            Console.WriteLine(excep.Message);
                        }
                    });
                }

            }
        }

        /// <summary>
        /// A single A5Util instance is shared by every download task this loop starts.
        /// </summary>
        public void ListenA5DownloadMSMQ()
        {
            VDS.A5Utils.A5Util a5Util = new VDS.A5Utils.A5Util();
            downloadMq.CreateMessageQueue(downloadIMq);
            System.Threading.Tasks.TaskFactory taskFactory = new System.Threading.Tasks.TaskFactory(new LimitedConcurrencyLevelTaskScheduler(10));
            while (true)
            {
                // This uses the same 50 ms polling and the same schedule-per-poll pattern as the
                // scan listener.
                System.Threading.Thread.Sleep(50);
                if (downloadMq.GetMessageCount() > 0)
                {
                    taskFactory.StartNew(() =>
                    {
                        try
                        {
                            a5Util.UrlMsg();
                        }
                        catch
                        {
                            Console.WriteLine("Task.Factory.StartNew异常");
                        }

                    });
                }
            }
        }

        public void initialPool()
        {
            try
            {
                // The queues are cleared before the listener threads start, so messages left over
                // from an earlier run are never processed.
                this.resetMSMQ();
                //开启A5下载监听线程线程
                System.Threading.Thread a5DownloadThread = new System.Threading.Thread(ListenA5DownloadMSMQ);
                //开启扫描任务监听线程
                System.Threading.Thread scanTaskThread = new System.Threading.Thread(ListenScanMSMQ);
                // Background threads do not keep the process alive, so the endless polling loops
                // end when the application exits.
                a5DownloadThread.IsBackground = true;
                scanTaskThread.IsBackground = true;
                a5DownloadThread.Start();
                scanTaskThread.Start();
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Each of the three queues is created before its clear call. uiMq appears only here, where
        /// it is created and emptied.
        /// </summary>
        public void resetMSMQ()
        {
            downloadMq.CreateMessageQueue(downloadIMq);
            downloadMq.ClearMsgQueue();
            scanMq.CreateMessageQueue(scanImq);
            scanMq.ClearMsgQueue();
            uiMq.CreateMessageQueue(ui_Mq);
            uiMq.ClearMsgQueue();
        }
    }

    /// <summary>
    /// 功能：上传诊断记录Pdf文件到阿里OSS。
    /// </summary>
    public class UploadScanReport
    {
        /// <summary>
        /// Unlike OssUpload, these proxy settings belong to the instance. UploadFilebyDll applies
        /// them only when the host is non-empty and the port differs from 99999.
        /// </summary>
        public string PoxHoststr = "";
        public int PortPox = 99999;

        /// <summary>
        /// basePath is used twice. Joined with tobeLog it names the folder that gets scanned, and
        /// on its own it is the prefix of every OSS object key.
        /// </summary>
        static string basePath = "C:\\ACTI_DIAG_WORKSHOPVDS2\\Data\\ScanReportLog\\";
        static string tobeLog = "ToBeLog\\";

        /// <summary>
        /// 检查目录是否存在以及是否含有文件
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        private bool ExistsFile(string directory)
        {
            bool hasFiles = false;
            // A missing directory and an empty directory both give false.
            if (Directory.Exists(directory))//目录存在
            {
                DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(directory);
                // Only top-level files count; files inside subfolders do not make this true.
                System.IO.FileInfo[] files = directoryInfo.GetFiles();
                if (files.Length > 0)
                {
                    hasFiles = true;
                }
            }
            return hasFiles;
        }

        /// <summary>
        /// 指定文件上传oss
        /// </summary>
        public void UploadFileToOss(string fileFullName)
        {
            try
            {
                // A missing file returns silently, before the web request is made.
                if (!File.Exists(fileFullName))
                {
                    return;
                }

                FileInfo fileinfo = new FileInfo(fileFullName);
                string fileName = fileinfo.Name;

                //取阿里oss上传参数
                string VDSUserName = "YOUR_VDS_USER_NAME";
                string VDSPassWord = "YOUR_VDS_PASSWORD";//
                // The file name travels with the request, so the OSS parameters are requested
                // again for every file.
                var value_ = new
                {
                    vdsUserName = VDSUserName,
                    vdsPassWord = VDSPassWord,
                    fileName = fileName
                };
                RestOssInfo rootOssInfo = null;
                string rxBuffer = WebConn.GetResponse3("getVdsUploadOssInfo", value_);
                // The reply passes through IdentifyPlat.Unicode2String before it is parsed as
                // JSON.
                rootOssInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<RestOssInfo>(IdentifyPlat.Unicode2String(rxBuffer));//转换成json对象

                // A retCode of 0 is the only reply accepted. Any other code, or a reply that
                // cannot be parsed, leaves the file in place with no upload.
                if (rootOssInfo != null && rootOssInfo.retCode == 0)
                {
                    // The local file is deleted only when UploadFilebyDll returns 1. After a
                    // failed upload the file stays where it is.
                    if (UploadFilebyDll(fileinfo.FullName, rootOssInfo.retObj.ossInfo) == 1)
                    {
                        if (File.Exists(fileinfo.FullName))
                        {
                            File.Delete(fileinfo.FullName);
                        }
                    }
                }
            }
            catch
            {
                // Every exception, including web and JSON errors, is swallowed, so the caller gets
                // no result.
                ;
            }
        }

        /// <summary>
        /// ScanReportLog文件夹上传阿里云
        /// </summary>
        public void UploadFileToOss()
        {
            try
            {
                // The two static strings are concatenated, so basePath must end with a separator
                // for the folder path to be valid.
                string baseDir = basePath + tobeLog;
                //文件夹是否存在文件，没有就return
                if (!ExistsFile(baseDir))
                {
                    return;
                }

                DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(baseDir);
                // The file list is taken once, so files added while the loop runs wait for the
                // next call.
                System.IO.FileInfo[] files = directoryInfo.GetFiles();//获取ScanReportLog文件夹下所有文件信息数组
                foreach (System.IO.FileInfo fileinfo in files)
                {
                    // The try block is per file, so a failure on one file is swallowed and the
                    // loop moves on to the next one.
                    try
                    {
                        string fileName = fileinfo.Name;//文件名称

                        //取阿里oss上传参数
                        string VDSUserName = "YOUR_VDS_USER_NAME";
                        string VDSPassWord = "YOUR_VDS_PASSWORD";//
                        var value_ = new
                        {
                            vdsUserName = VDSUserName,
                            vdsPassWord = VDSPassWord,
                            fileName = fileName
                        };
                        RestOssInfo rootOssInfo = null;
                        string rxBuffer = WebConn.GetResponse3("getVdsUploadOssInfo", value_);
                        //返回后台数据 unicode转换成中文
                        rootOssInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<RestOssInfo>(IdentifyPlat.Unicode2String(rxBuffer));//转换成json对象

                        // Only a reply with retCode 0 leads to an upload. Other files are skipped
                        // and stay in the folder for a later run.
                        if (rootOssInfo != null && rootOssInfo.retCode == 0)//正常取得oss上传参数
                        {
                            // The file is deleted only on a return of 1, so after a failed upload
                            // it stays to be retried on the next call.
                            if (UploadFilebyDll(fileinfo.FullName, rootOssInfo.retObj.ossInfo) == 1)
                            {
                                if (File.Exists(fileinfo.FullName))
                                {
                                    File.Delete(fileinfo.FullName);
                                }
                            }
                        }
                    }
                    catch
                    {
                        ;
                    }
                }
            }
            catch
            {
                ;
            }
        }

        /// <summary>
        /// oss文件上传方法
        /// </summary>
        /// <param name="localFile">本地文件路径</param>
        /// <param name="restReturnOssInfo">OSS上传参数</param>
        /// <returns>成功（1）失败（0）</returns>
        private int UploadFilebyDll(string localFile, RestReturnOssInfo restReturnOssInfo)
        {
            // Stays 0 unless the upload call returns normally, which makes it the success flag
            // read by both UploadFileToOss overloads.
            int uploaded = 0;

            try
            {
                //OSS配置
                Aliyun.OSS.Common.ClientConfiguration config = new Aliyun.OSS.Common.ClientConfiguration();
                if (PoxHoststr != null && PoxHoststr != "" && PortPox != 99999)//代理服务器的IP或域名说明
                {
                    config.ProxyHost = PoxHoststr;//设置Http代理服务器。  
                    config.ProxyPort = PortPox;//端口说明
                }
                //枚举的是文件的上传位置（待上传的本地文件路径，需要指定到具体的文件名）
                FileInfo oldFile = new System.IO.FileInfo(localFile);
                FileInfo file = new System.IO.FileInfo(localFile);
                //设置文件上传的保存位置
                string key = basePath + oldFile.Name;
                // The key above is basePath plus the file name, without the tobeLog segment; a
                // file "a.pdf" in the ToBeLog folder is stored under basePath + "a.pdf". The
                // checkpoint goes in the file's own folder so an interrupted upload can resume.
                string CheckPointDir = file.DirectoryName;
                // 不指定存储空间名的OssClient
                Aliyun.OSS.OssClient client = new Aliyun.OSS.OssClient(restReturnOssInfo.endPoint, restReturnOssInfo.accessKeyId, restReturnOssInfo.accessKeySecret, restReturnOssInfo.securityToken, config);
                // 创建上传文件请求对象，指定存储空间名
                var uploadFileRequest = new Aliyun.OSS.UploadObjectRequest(restReturnOssInfo.bucketName, key, localFile)
                {
                    PartSize = 8 * 1024 * 1024,
                    ParallelThreadCount = 3,
                    // 指定checkpoint目录。如果未指定目录，则该参数无效
                    CheckpointDir = CheckPointDir,
                };
                // 指定上传过程中回调。如果传文件总大小大于分块大小，则有回调（回调频率与分块大小确定）   
                uploadFileRequest.StreamTransferProgress += StreamProgressCallback;

                // 断点续传上传
                client.ResumableUploadObject(uploadFileRequest);

                Console.WriteLine("Resumable upload object:{0} succeeded", key);
                // This is set only after ResumableUploadObject returns without throwing, so every
                // failure path returns 0.
                uploaded = 1;
            }
            catch (Aliyun.OSS.Common.OssException ex)
            {
                Console.WriteLine("Failed with error code: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
                    ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId);
            }
            catch (Exception ex) // 其他异常
            {
                Console.WriteLine("Failed with error info: {0}", ex.Message);
            }

            return uploaded;
        }

        private void StreamProgressCallback(object sender, Aliyun.OSS.StreamTransferProgressArgs args)
        {
            // The percentage is truncated by integer division, so 3 bytes sent of 8 prints 37.
            Console.WriteLine("ProgressCallback - Progress: {0}%, TotalBytes:{1}, TransferredBytes:{2} ", args.TransferredBytes * 100 / args.TotalBytes, args.TotalBytes, args.TransferredBytes);
        }
    }

    public class RestOssInfo
    {
        /// <summary>
        /// Both UploadFileToOss overloads treat 0 as success and ignore the reply otherwise.
        /// </summary>
        public int retCode { get; set; }
        /// <summary>
        /// Holds the OSS parameters that UploadFilebyDll passes to the OssClient and the upload
        /// request.
        /// </summary>
        public RestReturnObj retObj { get; set; }
    }

    public class RestReturnObj
    {
        public RestReturnOssInfo ossInfo { get; set; }
        //文件名称
        public string fileName { get; set; }
    }

    public class RestReturnOssInfo
    {
        /// <summary>
        /// Of these fields, UploadFilebyDll reads only the endpoint, key pair, security token and
        /// bucket name.
        /// </summary>
        public string method { get; set; }//方法
        public string expiration { get; set; }//期限
        public string securityToken { get; set; }//安全令牌
        public string requestId { get; set; }//请求ID
        public string contentType { get; set; }//内容类型
        public string bucketName { get; set; }//存储桶名称
        public string endPoint { get; set; }//端点
        public string accessKeySecret { get; set; }//访问密钥
        public string accessKeyId { get; set; }//访问密钥ID
    }

    class VDISerialNumber
    {
        /// <summary>
        /// Set to true after a serial number was fetched and the write attempt has finished, and to
        /// false when no serial number came back.
        /// </summary>
        public static bool isCreateVDISerialNumberFile = false;

        //vci序列号文件生成
        public static void CreateVDISerialNumberFile()
        {
            string serialNumber = string.Empty;
            // An empty or null reply skips both the encryption and the file write.
            serialNumber = WebConn.GetResponse("GetVciSerialNumber");

            if (string.IsNullOrEmpty(serialNumber))
            {
                isCreateVDISerialNumberFile = false;
                return;
            }
            try
            {
                // The serial number is written as Base64 DES ciphertext, so the file holds the
                // encoded text produced by SerialNumberEncode, not the raw value.
                serialNumber = SerialNumberEncode(serialNumber);
                string fileName = "KeyFile.xlh";

                // The file goes to the process's current directory, so its location depends on the
                // working directory at startup. The write overwrites any earlier file and uses
                // UTF-8.
                File.WriteAllText(Path.Combine(System.IO.Directory.GetCurrentDirectory(), fileName), serialNumber, Encoding.UTF8);
            }
            catch (Exception)
            {
            }
            // This line is reached whether the write succeeded or its exception was swallowed
            // above.
            isCreateVDISerialNumberFile = true;
        }

        /// <summary>
        /// Shared static result. Every call to SerialNumberEncode overwrites it.
        /// </summary>
        private static string m_strCode = "";

        /// <summary>
        /// ENCODE is 1, and DECODE takes the next value, 2. String2StringDES treats any value other
        /// than ENCODE as decode.
        /// </summary>
        private enum CryptorMode { ENCODE = 1, DECODE };

        public static string SerialNumberEncode(string strInput)
        {
            //定义并赋值DES算法的密钥和初始化向量
            byte[] desKey = Encoding.ASCII.GetBytes("<DESKEY>");
            byte[] desIV = Encoding.ASCII.GetBytes("SerialNumber File");
            //调用加密函数名
            m_strCode = "";
            // The key and IV are ASCII bytes of the fixed literals above, so the same input always
            // produces the same Base64 output.
            m_strCode = String2StringDES(strInput, desKey, desIV, CryptorMode.ENCODE);
            //返回加密后的结果
            return m_strCode;
        }

        /// <summary>
        /// Uses DESCryptoServiceProvider with its defaults, CBC mode and PKCS7 padding. Encoding
        /// turns text into Base64 ciphertext, and decoding reverses it with the same key and IV.
        /// </summary>
        private static string String2StringDES(string strInput, byte[] desKey, byte[] desIV, CryptorMode CRYPTORMODE)
        {
            //定义DES算法对象
            System.Security.Cryptography.DESCryptoServiceProvider objDes =
                new System.Security.Cryptography.DESCryptoServiceProvider();

            //定义内存流对象，存储字符串加密后的结果
            byte[] byts;
            // Any mode other than ENCODE takes the decode branch.
            if (CRYPTORMODE == CryptorMode.ENCODE)
            {
                // The text goes through a StreamWriter, which writes UTF-8 without a byte order
                // mark, into a CryptoStream that writes encrypted bytes into the memory stream.
                using (System.IO.MemoryStream tmpStream = new System.IO.MemoryStream())
                {
                    //定义链接内存流对象和加密流对象的加密流对象。
                    System.Security.Cryptography.CryptoStream cryptoStream =
                        new System.Security.Cryptography.CryptoStream(tmpStream,
                        objDes.CreateEncryptor(desKey, desIV),
                        System.Security.Cryptography.CryptoStreamMode.Write);

                    //定义加密流对应的StreamWriter对象，这样方便对加密流进行写操作。
                    System.IO.StreamWriter strWriter = new System.IO.StreamWriter(cryptoStream);

                    //对加密流进行写操作
                    strWriter.Write(strInput);
                    //对加密流进刷新清理操作

                    strWriter.Close();
                    // Closing the writer before this line also closes the crypto stream, and that
                    // close writes the final padded block. Calling ToArray before that would miss
                    // the last block.
                    cryptoStream.Close();

                    //从内存流对象中获取加密后的结果
                    byts = tmpStream.ToArray();
                }
                //关闭对象，释放内存流对象。
                return (System.Convert.ToBase64String(byts));
            }
            else
            {
                // The input must be valid Base64, or FromBase64String throws before any decryption
                // starts.
                byte[] Convertbuf = System.Convert.FromBase64String(strInput);
                //定义DES算法对象
                System.Security.Cryptography.DESCryptoServiceProvider decobjDes =
                    new System.Security.Cryptography.DESCryptoServiceProvider();
                // The decryption reads back through the CryptoStream, so wrong key material or
                // damaged data fails with an exception while reading, not on construction.
                System.IO.MemoryStream memStream = new System.IO.MemoryStream(Convertbuf);

                //定义链接内存流对象和解密流对象的解密流对象。
                System.Security.Cryptography.CryptoStream cryptoStream =
                    new System.Security.Cryptography.CryptoStream(memStream,
                    decobjDes.CreateDecryptor(desKey, desIV),
                    System.Security.Cryptography.CryptoStreamMode.Read);

                //定义解密流对应的StreamReader对象，这样方便对解密流进行读操作。
                System.IO.StreamReader strRead = new System.IO.StreamReader(cryptoStream);

                //从解密流中获取解密后的结果
                string strOutPut = strRead.ReadToEnd();

                // The reader and streams are closed in order from the outside in, after ReadToEnd
                // has drained the whole plaintext.
                strRead.Close();
                cryptoStream.Close();
                memStream.Close();
                return strOutPut;
            }
        }

        //下载字表文件hdr
        public static void CreateHDRFile()
        {
            string hdrUrl = "https://diag-portal.example/web/getFile/";
            // A single try block covers all the downloads, so the first failure skips every file
            // after it, and the error is discarded.
            try
            {
                // vdsusers.xml and ProductInfoMapping.xml go to the working directory.
                // HttpDownloadFile routes the other files into Data\HdrDtc.
                HttpDownloadFile(hdrUrl + "vdsusers.xml", "vdsusers.xml");
                HttpDownloadFile(hdrUrl + "dtc-hierachy_EN.xml", "dtc-hierachy_EN.xml");
                HttpDownloadFile(hdrUrl + "dtc-hierachy_TH.xml", "dtc-hierachy_TH.xml");
                HttpDownloadFile(hdrUrl + "dtc-hierachy_ZH.xml", "dtc-hierachy_ZH.xml");
                HttpDownloadFile(hdrUrl + "DTCList.xml", "DTCList.xml");
                HttpDownloadFile(hdrUrl + "HdrFamilyList.xml", "HdrFamilyList.xml");
                HttpDownloadFile(hdrUrl + "VehicleType2HDR.xml", "VehicleType2HDR.xml");
                HttpDownloadFile(hdrUrl + "VehicleTypeMI_HDR.xml", "VehicleTypeMI_HDR.xml");
                HttpDownloadFile(hdrUrl + "ProductInfoMapping.xml", "ProductInfoMapping.xml");
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Downloads url into a path chosen from fileName and returns that path. Network and file
        /// errors propagate to CreateHDRFile.
        /// </summary>
        static private string HttpDownloadFile(string url, string fileName)
        {
            string localFileName = string.Empty;

            //下载hdr文件和用户相关文件存放地址区分
            if (fileName.Equals("vdsusers.xml") || fileName.Equals("ProductInfoMapping.xml"))
            {
                // Only these two names land directly in the current directory.
                localFileName = Path.Combine(Directory.GetCurrentDirectory(), fileName);
            }
            else
            {
                // The Data\HdrDtc folder is not created here. If it is missing, opening the file
                // stream throws and the download stops.
                localFileName = Path.Combine(Directory.GetCurrentDirectory() + "\\Data\\HdrDtc", fileName);
            }

            // 用于缓冲下载文件的字节流
            Stream netStream = null;

            // 用于读写下载文件的文件流
            Stream fileStream = null;
            // 取得HttpWebRequest对象
            HttpWebRequest httpWebRequest = WebRequest.Create(url) as HttpWebRequest;

            // 取得HttpWebResponse对象
            HttpWebResponse httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse;
            // GetResponse throws on HTTP error statuses, so only a successful response reaches
            // this stream.
            netStream = httpWebResponse.GetResponseStream();

            // 分块下载文件，并将每次下载的内容尾追加到文件后面。每次下载1024个字节。
            byte[] btContent = new byte[1024];
            // The response is copied in blocks of 1,024 bytes.
            int intSize = netStream.Read(btContent, 0, btContent.Length);
            // An empty response returns before the file is opened, so any existing local copy is
            // left as it was.
            if (intSize == 0)
            {
                return localFileName;
            }
            //创建文件流
            fileStream = new System.IO.FileStream(localFileName, System.IO.FileMode.Create);
            // FileMode.Create truncates an existing file, and each block is then written until
            // Read returns 0. For example, a 2,600-byte body is written as 1,024, then 1,024, then
            // 552 bytes.
            while (intSize > 0)
            {
                fileStream.Write(btContent, 0, intSize);
                intSize = netStream.Read(btContent, 0, btContent.Length);
            }

            //关闭文件流,释放资源
            fileStream.Close();

            //关闭下载流，释放资源
            netStream.Close();

            // The path is returned even when nothing was written; CreateHDRFile ignores it.
            return localFileName;
        }
    }    
}
