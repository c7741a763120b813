/*
 * Uploads log files from a temporary folder to Aliyun OSS and moves each one into an uploaded-log
 * folder once its upload succeeds. The sequence is fixed. getLogUploadInfo first returns the
 * upload account values and a remote path prefix. getLogUploadOssInfo then returns per-file OSS
 * connection parameters for each file name. UploadFilebydll uses both to run a resumable multipart
 * upload. The updateUploadOssInfo overloads run this sequence over the whole temporary folder,
 * either endlessly or in one pass, and UploadFileToOSS runs it for a single file. The static proxy
 * host and port are shared by every instance, and ZipFile is a separate helper that compresses one
 * file into a zip archive.
 */
using AliOssAndLogServer;
using Aliyun.OSS;
using Aliyun.OSS.Common;
using AliyunOSSUp;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using NewWebLog;
using GALBERA.VDS.Web;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using VDS._Core;
using VDS.Network;
using VDS.Units;

namespace VDS.Utils
{
    /// <summary>
    /// 日志文件上传
    /// </summary>
    public class OssUpload
    {
        public OssUpload() { }

        public OssUpload(string Session, string UserName) { }

        /// <summary>
        /// 对Oss操作时需要的安全认证
        /// </summary>
        private string _SecurityToken = "";

        public string SecurityToken
        {
            get { return _SecurityToken; }
            set { _SecurityToken = value; }
        }

        /// <summary>
        /// OSS网关地址
        /// </summary>
        private string _Endpoint = "";

        public string Endpoint
        {
            get { return _Endpoint; }
            set { _Endpoint = value; }
        }

        /// <summary>
        /// 访问密钥ID
        /// </summary>
        private string _accessKeyId = "";

        public string accessKeyId
        {
            get { return _accessKeyId; }
            set { _accessKeyId = value; }
        }

        /// <summary>
        /// 访问密钥
        /// </summary>
        private string _accessKeySecret = "";

        public string accessKeySecret
        {
            get { return _accessKeySecret; }
            set { _accessKeySecret = value; }
        }

        /// <summary>
        /// 存储空间（Bucket）名称
        /// </summary>
        private string _bucketName = "";

        public string bucketName
        {
            get { return _bucketName; }
            set { _bucketName = value; }
        }

        private string _logPath = "";

        public string logPath
        {
            get { return _logPath; }
            set { _logPath = LogProcessing.LogFilePath; }
        }

        static public object lockobject = new object();

        /// <summary>
        /// These proxy settings are static, so they are shared by every instance, including the
        /// fresh instances the upload methods create. UploadFilebydll applies them only when the
        /// host is non-empty and the port has been changed from 99999.
        /// </summary>
        public static string PoxHoststr = "";
        public static int PortPox = 99999;

        /// <summary>
        /// 上传进度回调。
        /// </summary>
        /// <param name="sender">触发事件的对象</param>
        /// <param name="args">进度参数<see cref="StreamTransferProgressArgs.ProgressPercentage"/></param>
        private void streamProgressCallback(object sender, StreamTransferProgressArgs args)
        {
            // The percentage uses integer division, so it is truncated. For example, 5,000,000
            // bytes sent of 12,000,000 prints 41 rather than 41.67.
            Console.WriteLine("ProgressCallback - Progress: {0}%, TotalBytes:{1}, TransferredBytes:{2} ", args.TransferredBytes * 100 / args.TotalBytes, args.TotalBytes, args.TransferredBytes);
        }

        /// <summary>
        /// 断点续传上传（从文件上传）
        /// </summary>
        /// <param name="UpLoadPath">上传路径</param>
        /// <param name="localFile">待上传的本地文件路径，需要指定到具体的文件名</param>
        /// <param name="rootOssInfo">OSS上传参数</param>
        public int UploadFilebydll(string UpLoadPath, string localFile, RootOssInfo rootOssInfo)//
        {
            //获取文件名
            string FileName = new FileInfo(localFile).Name;
            int result = 0;

            try
            {
                //OSS配置
                ClientConfiguration config = new ClientConfiguration();
                // Both conditions must hold. Setting only the host, or only the port, leaves the
                // client connecting directly.
                if (PoxHoststr != null && PoxHoststr != "" && PortPox != 99999)//代理服务器的IP或域名说明
                {
                    config.ProxyHost = PoxHoststr;//设置Http代理服务器。  
                    config.ProxyPort = PortPox;//端口说明
                }
                //枚举的是文件的上传位置（待上传的本地文件路径，需要指定到具体的文件名）
                FileInfo oldFile = new FileInfo(localFile);
                // The key below is built from plain string concatenation, so UpLoadPath must
                // already end with the separator the bucket layout expects; for example, "logs/"
                // plus "a.txt" gives the key "logs/a.txt".
                FileInfo file = new FileInfo(localFile);
                //设置文件上传的保存位置
                string key = UpLoadPath + oldFile.Name;
                // The checkpoint goes beside the local file, so a resumable upload of the same
                // file that was interrupted can continue from the parts already recorded there
                // instead of starting over.
                string CheckPointDir = file.DirectoryName;
                // 不指定存储空间名的OssClient
                OssClient client = new OssClient(rootOssInfo.retObj.ossInfo.endPoint, rootOssInfo.retObj.ossInfo.accessKeyId, rootOssInfo.retObj.ossInfo.accessKeySecret, rootOssInfo.retObj.ossInfo.securityToken, config);
                // 创建上传文件请求对象，指定存储空间名
                var uploadFileRequest = new UploadObjectRequest(rootOssInfo.retObj.ossInfo.bucketName, key, localFile)
                {
                    PartSize = 8 * 1024 * 1024,
                    ParallelThreadCount = 3,
                    // 指定checkpoint目录。如果未指定目录，则该参数无效
                    CheckpointDir = CheckPointDir,
                };
                // 指定上传过程中回调。如果传文件总大小大于分块大小，则有回调（回调频率与分块大小确定）   
                uploadFileRequest.StreamTransferProgress += streamProgressCallback;

                // 断点续传上传
                client.ResumableUploadObject(uploadFileRequest);
                // This line is reached only if ResumableUploadObject returned without throwing.
                // Any failure jumps to a catch, which skips the move below, so the file stays in
                // the temporary folder and the next scan picks it up again.
                Console.WriteLine("Resumable upload object:{0} succeeded", key);

                if (System.IO.File.Exists(localFile))//文件上传成功后,移动备份文件
                {
                    // The archive folder is created on demand, so the first successful upload
                    // works even if the folder was never set up.
                    if (!(new DirectoryInfo(LogProcessing.uploadedLogFilePath).Exists))//不存在就新建
                    {
                        Directory.CreateDirectory(LogProcessing.uploadedLogFilePath);
                    }
                    string backuploadfile = Path.Combine(LogProcessing.uploadedLogFilePath, oldFile.Name);
                    // File.Move throws if a file with the same name is already in the archive
                    // folder. That exception lands in the generic catch, and the source file stays
                    // where it is.
                    File.Move(localFile, backuploadfile);
                }

            }
            catch (OssException ex)
            {
                // RequestId and HostId come from the OSS error response and identify the failed
                // request on the service side.
                Console.WriteLine("Failed with error code: {0}; Error info: {1}. \nRequestID:{2}\tHostID:{3}",
                    ex.ErrorCode, ex.Message, ex.RequestId, ex.HostId);
            }
            catch (Exception ex) // 其他异常
            {
                Console.WriteLine("Failed with error info: {0}", ex.Message);
            }
            if (result == 0)
            {
                List<string> lis = new List<string>();
                lis.Add(localFile);
            }
            return result;
        }

        /// <summary>
        /// 获取日志上传用参数
        /// </summary>
        /// <param name="sessionid"></param>
        /// <param name="username"></param>
        /// <param name="language"></param>
        public void getLogUploadInfo(string sessionid, string username, string language, out string VDSUserName, out string VDSPassWord, out string UpLoadPath)//
        {
            // C# requires every out parameter to be assigned before the method returns. These
            // empty defaults are replaced once the reply has been parsed.
            VDSUserName = string.Empty;
            VDSPassWord = string.Empty;
            UpLoadPath = string.Empty;

            var value_ = new
            {
                sessionId = sessionid,
                userName = username,
                language = language
            };
            // The service call is named getLogUploadInfo, and the anonymous object carries the
            // session, the user and the language.
            string rxBuffer = WebConn.GetResponse3("getLogUploadInfo", value_);
            // The raw reply passes through IdentifyPlat.Unicode2String before JSON parsing,
            // because deserialization expects the converted text.
            string JsonReceive = IdentifyPlat.Unicode2String(rxBuffer);//返回后台数据
            LogUploadInfoEntity result = Newtonsoft.Json.JsonConvert.DeserializeObject<LogUploadInfoEntity>(JsonReceive);//转换成json对象

            // If the reply is empty or has no retObj, these dereferences throw. The exception goes
            // to the caller, and every caller in this class wraps the call in a try block.
            VDSUserName = result.retObj.vdsUserName;
            VDSPassWord = result.retObj.vdsPassWord;
            UpLoadPath = result.retObj.vdsUploadPath;
        }

        /// <summary>
        /// 获取日志上传用OSS参数
        /// </summary>
        /// <param name="VDSUserName"></param>
        /// <param name="VDSPassWord"></param>
        /// <param name="Filename"></param>
        public void getLogUploadOssInfo(string VDSUserName, string VDSPassWord, string Filename, out RootOssInfo rootOssInfo)//
        {
            // The file name is part of the request, which is why the callers ask for OSS
            // parameters again for every file instead of once per run.
            var value_ = new
            {
                vdsUserName = VDSUserName,
                vdsPassWord = VDSPassWord,
                fileName = Filename
            };
            RootOssInfo rsrootOssInfo = null;
            string rxBuffer = WebConn.GetResponse3("getLogUploadOssInfo", value_);
            string JsonReceive = IdentifyPlat.Unicode2String(rxBuffer);//返回后台数据
            rsrootOssInfo = Newtonsoft.Json.JsonConvert.DeserializeObject<RootOssInfo>(JsonReceive);//转换成json对象
            // The deserialized object is handed back unchecked; its retCode is never inspected,
            // and it may be null if the reply was empty.
            rootOssInfo = rsrootOssInfo;//json对象转化为类对象

        }

        /// <summary>
        /// DB转成更新入oss
        /// </summary>
        public void updateUploadOssInfo()
        {
            try
            {
                string username = "OSSUpload";
                string sessionid = "1111111111";
                string VDSUserName = string.Empty;
                string VDSPassWord = string.Empty;
                string UpLoadPath = string.Empty;
                string language = VDSCore.GetLanguage();
                // The work runs on a new instance rather than on this one. The proxy settings
                // still carry over because they are static.
                OssUpload ossUpload = new OssUpload();
                // The account values and the upload path are fetched once, before the loop. If
                // this call fails, the outer empty catch ends the method silently.
                ossUpload.getLogUploadInfo(sessionid, username, language, out VDSUserName, out VDSPassWord, out UpLoadPath);
                // The loop never exits and has no delay, so it rescans the folder continuously.
                // Files that upload successfully are moved away, and only files that failed stay
                // to be retried.
                while (true)
                {
                    try
                    {
                        DirectoryInfo DIO = new DirectoryInfo(LogProcessing.TemplogFilePath);
                        if (!DIO.Exists)//不存在就新建
                        {
                            Directory.CreateDirectory(LogProcessing.TemplogFilePath);
                        }
                        // GetFiles lists only the top-level files of the folder, and subfolders
                        // are ignored.
                        System.IO.FileInfo[] folder = DIO.GetFiles();
                        RootOssInfo rootOssInfo;
                        if (folder.Length > 0)//存在日志，直接上传
                        {
                            foreach (System.IO.FileInfo fi in folder)
                            {
                                // Each file gets its own OSS parameters, followed at once by its
                                // upload.
                                ossUpload.getLogUploadOssInfo(VDSUserName, VDSPassWord, fi.Name, out rootOssInfo);
                                ossUpload.UploadFilebydll(UpLoadPath, fi.FullName, rootOssInfo);
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        // An error in one pass is printed and the loop starts the next pass. One
                        // bad file or a network failure stops the rest of that pass but not the
                        // service.
                        Console.WriteLine(exc.Message);
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// DB转成更新入oss
        /// </summary>
        public void updateUploadOssInfo(bool isClose)
        {
            // This is the same scan-and-upload sequence as the parameterless overload, run exactly
            // once, so it returns after a single pass over the folder.
            try
            {
                string username = "OSSUpload";
                string sessionid = "1111111111";
                string VDSUserName = string.Empty;
                string VDSPassWord = string.Empty;
                string UpLoadPath = string.Empty;
                string language = VDSCore.GetLanguage();
                OssUpload ossUpload = new OssUpload();
                ossUpload.getLogUploadInfo(sessionid, username, language, out VDSUserName, out VDSPassWord, out UpLoadPath);
                try
                {
                    DirectoryInfo DIO = new DirectoryInfo(LogProcessing.TemplogFilePath);
                    if (!DIO.Exists)//不存在就新建
                    {
                        Directory.CreateDirectory(LogProcessing.TemplogFilePath);
                    }
                    System.IO.FileInfo[] folder = DIO.GetFiles();
                    RootOssInfo rootOssInfo;
                    if (folder.Length > 0)//存在日志，直接上传
                    {
                        foreach (System.IO.FileInfo fi in folder)
                        {
                            ossUpload.getLogUploadOssInfo(VDSUserName, VDSPassWord, fi.Name, out rootOssInfo);
                            ossUpload.UploadFilebydll(UpLoadPath, fi.FullName, rootOssInfo);
                        }
                    }
                }
                catch (Exception exc)
                {
                    // An error stops the remaining files of this single pass. Those files wait in
                    // the folder for a later call.
                    Console.WriteLine(exc.Message);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>       
        /// 文件压缩       
        /// </summary>    
        public static void ZipFile(string sourceFile, string zipedFile, int blockSize = 1024, int compressionLevel = 6)
        {
            //如果文件没有找到，则报错     
            if (!System.IO.File.Exists(sourceFile))
            {
                // The file is checked before anything is opened, so no empty zip file is created
                // for a missing source.
                throw new FileNotFoundException("The specified file " + sourceFile + " could not be found.");
            }
            string filename = Path.GetFileName(sourceFile);
            // The archive holds a single entry named after the source file, without its folder
            // path.
            FileStream streamToZip = new FileStream(sourceFile, FileMode.Open, FileAccess.Read);
            ZipOutputStream zip = new ZipOutputStream(File.Create(zipedFile));
            ZipEntry entry = new ZipEntry(filename);
            zip.PutNextEntry(entry);
            // SharpZipLib accepts compression levels 0 to 9. The default of 6 trades speed against
            // size.
            zip.SetLevel(compressionLevel);//压缩质量和压缩速度的平衡点   

            byte[] buffer = new byte[blockSize];
            // The first block is read and written before the loop. An empty source file writes
            // zero bytes, and the loop condition 0 < 0 ends it at once.
            int sizeRead = streamToZip.Read(buffer, 0, buffer.Length);
            zip.Write(buffer, 0, sizeRead);
            try
            {
                // The loop stops once the bytes read reach the file length. For example, a
                // 2,500-byte file with a 1,024-byte block is read as 1,024, then 1,024, then 452
                // bytes, stopping at a total of 2,500.
                while (sizeRead < streamToZip.Length)
                {
                    int sizeToRead = streamToZip.Read(buffer, 0, buffer.Length);
                    zip.Write(buffer, 0, sizeToRead);
                    sizeRead += sizeToRead;
                }
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            // Finish writes the entry trailer and the zip central directory. Closing the zip
            // stream also closes the file created by File.Create.
            zip.Finish();
            zip.Close();
            streamToZip.Close();
        }
      
        public void UploadFileToOSS(string file)
        {
            try
            {
                // A missing file returns silently, before any service call is made.
                if (!File.Exists(file))
                {
                    return;
                }
                string username = "OSSUpload";
                string sessionid = "1111111111";
                string VDSUserName = string.Empty;
                string VDSPassWord = string.Empty;
                string UpLoadPath = string.Empty;
                string language = VDSCore.GetLanguage();
                OssUpload ossUpload = new OssUpload();
                RootOssInfo rootOssInfo;
                FileInfo fi = new FileInfo(file);
                // This runs the full three-step sequence for one file: account values, then
                // per-file OSS parameters, then the upload and the move to the archive folder.
                ossUpload.getLogUploadInfo(sessionid, username, language, out VDSUserName, out VDSPassWord, out UpLoadPath);
                ossUpload.getLogUploadOssInfo(VDSUserName, VDSPassWord, fi.Name, out rootOssInfo);
                ossUpload.UploadFilebydll(UpLoadPath, fi.FullName, rootOssInfo);
            }
            catch
            {
                // Every failure here is swallowed, so the caller cannot tell whether the file was
                // uploaded except by checking whether it has moved.
                ;
            }
        }

    }
}
