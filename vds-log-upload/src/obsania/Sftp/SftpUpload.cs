/*
 * Loads and saves the upload settings (SFTP host, port, credentials and the Syrinex values) in
 * process-wide static properties, and provides the shared connection check and throttled logging
 * used by the concrete uploaders. The settings file is a string-keyed dictionary written with
 * BinaryFormatter and encrypted with DES. ReadSftpConfig must run before an uploader is handed
 * SftpHostName and the other values. Otherwise they keep their empty defaults. Subclasses
 * implement UploadFile and report back through the progress, failure and completion events raised
 * by the protected helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Renci.SshNet;
using Renci.SshNet.Common;
using System.IO;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace obsania.Sftp
{
    public abstract class SftpUpload
    {
        /// <summary>
        /// Result codes of UploadFile besides 0 for success; CODE_SFTP_NOT_CONNECT also serves as
        /// the growth factor in the log throttling below.
        /// </summary>
        public const int CODE_EXCEPTION = 100;
        public const int CODE_SFTP_NOT_CONNECT = 500;

        /// <summary>
        /// These static backing fields are shared by every instance and thread, so a ReadSftpConfig
        /// or WriteSftpConfig call changes the values all uploaders see.
        /// </summary>
        private static string _Url = "";
        private static string _SftpHostName = "";
        private static string _SftpUserName = "";
        private static string _SftpPassword = "";
        private static int _SftpPort = 0;
        private static int _ISUpload = 0;
        private static string _SyrinexPassWord = "";
        private static string _SyrinexSessionID = "";
        private static string _SyrinexUserName = "";
        private static string _UpLoadPath = "";
        private static string _JsonUrl = "";
        private static string _LogUrl = "";
        private static string _UploadUrl = "";
        /// <summary>
        /// The same bytes serve as both DES key and IV when reading and writing the settings file,
        /// so changing them makes existing files unreadable.
        /// </summary>
        public static readonly byte[] desKey = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
        

        public event Action<List<string>> CompleteEvent;

        public event Action<string, int> FailureEvent;

        public event Action<string, int> ProgressEvent;

        /// <summary>
        /// Throws once GlobalVar._ExitFlag is set, before any listener is notified, so the
        /// exception surfaces inside whatever transfer callback reported the progress.
        /// </summary>
        protected void FileTransferProgress(string fileName, int fileProgress)
        {
            if (GlobalVar._ExitFlag)
                throw new Exception("..sftp Exit..");

            if (ProgressEvent != null)
                ProgressEvent(fileName, fileProgress);
        }

        protected void FileTransferFailure(string fileName, int code)
        {
            if (FailureEvent != null)
                FailureEvent(fileName, code);
        }

        protected void FileTransComplete(List<string> files)
        {
            if (CompleteEvent != null)
                CompleteEvent(files);
        }


        /// <summary>
        /// Throttle for connection-failure logging: retryCount counts every failure, and a failure
        /// is written only when the count reaches retryThreshold.
        /// </summary>
        public static int retryThreshold = 1;
        public static int retryCount = 0;

        public abstract int UploadFile(string remoteFile, string localFile, string sftpHostName, int sftpPort, string sftpUserName, string SftpPassword);

        public static string Url
        {
            get { return _Url; }
            set { _Url = value; }
        }
        public static string SftpHostName
        {
            get { return _SftpHostName; }
            set { _SftpHostName = value; }
        }
        public static string SftpUserName
        {
            get { return _SftpUserName; }
            set { _SftpUserName = value; }
        }
        public static string SftpPassword
        {
            get { return _SftpPassword; }
            set { _SftpPassword = value; }
        }
        public static Int32 SftpPort
        {
            get { return _SftpPort; }
            set { _SftpPort = value; }
        }
        public static Int32 ISUpload
        {
            get { return _ISUpload; }
            set { _ISUpload = value; }
        }
        public static string SyrinexPassWord
        {
            get { return _SyrinexPassWord; }
            set { _SyrinexPassWord = value; }
        }
        public static string SyrinexSessionID
        {
            get { return _SyrinexSessionID; }
            set { _SyrinexSessionID = value; }
        }
        public static string SyrinexUserName
        {
            get { return _SyrinexUserName; }
            set { _SyrinexUserName = value; }
        }
        public static string UpLoadPath
        {
            get { return _UpLoadPath; }
            set { _UpLoadPath = value; }
        }
        public static string JsonUrl
        {
            get { return _JsonUrl; }
            set { _JsonUrl = value; }
        }
        public static string LogUrl
        {
            get { return _LogUrl; }
            set { _LogUrl = value; }
        }
        public static string UploadUrl
        {
            get
            {
                // Returns an empty string in place of null, so callers can compare or concatenate
                // without a null check.
                if (_UploadUrl == null)
                {
                    _UploadUrl = "";
                }
                return _UploadUrl;
            }
            set { _UploadUrl = value; }
        }

        public static void ReadSftpConfig()
        {
            // With neither file present the method returns quietly and every setting keeps its
            // current value.
            if (!File.Exists(GlobalVar.sftpConfigFileName) && !File.Exists(GlobalVar.sftpConfigFileNameOld))
            {
                return;
            }

            FileStream fileStream = null;
            byte[] buffer;
            try
            {
                // The current file name wins when both exist; the old name is only a fallback.
                if (File.Exists(GlobalVar.sftpConfigFileName))
                {
                    fileStream = new FileStream(GlobalVar.sftpConfigFileName, FileMode.Open);
                }
                else
                    fileStream = new FileStream(GlobalVar.sftpConfigFileNameOld, FileMode.Open);
                buffer = new byte[fileStream.Length];
                fileStream.Read(buffer, 0, buffer.Length);
                // A single Read into a buffer sized to the whole file; the raw encrypted bytes are
                // kept for the UploadUrl step further down.
                fileStream.Close();
                fileStream.Dispose();
            }
            catch (Exception ex)
            {
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
                throw ex;
            }

            // Decrypting in write mode and calling FlushFinalBlock strips the padding; a file that
            // was not encrypted with this key throws a CryptographicException out of the method.
            DESCryptoServiceProvider DESCSP = new DESCryptoServiceProvider();
            DESCSP.Key = desKey;
            DESCSP.IV = desKey;
            MemoryStream ms = new MemoryStream();
            CryptoStream CStream = new CryptoStream(ms, DESCSP.CreateDecryptor(), CryptoStreamMode.Write);
            CStream.Write(buffer, 0, buffer.Length);
            CStream.FlushFinalBlock();
            byte[] destbuffer = ms.ToArray();
            MemoryStream destms = new MemoryStream();
            destms.Write(destbuffer, 0, destbuffer.Length);
            destms.Flush();
            destms.Seek(0, SeekOrigin.Begin);
            // The decrypted payload must deserialize to a Dictionary<string, object>, or the cast
            // throws.
            Dictionary<string, object> info = (Dictionary<string, object>)new BinaryFormatter().Deserialize(destms);
            destms.Close();
            destms.Dispose();

            // Url, SyrinexUserName, JsonUrl, LogUrl and UpLoadPath keep their previous values when
            // their key is missing, while the SFTP and session values below are reset to "" or 0.
            if (info.Keys.Contains("Url"))
            {
                Url = info["Url"].ToString();
            }
            if (info.Keys.Contains("SftpHostName"))
            {
                SftpHostName = info["SftpHostName"].ToString();
            }
            else
            {

                SftpHostName = "";
            }
            if (info.Keys.Contains("SftpPort"))
            {
                SftpPort = Convert.ToInt32(info["SftpPort"]);
            }
            else
            {

                SftpPort = 0;
            }
            if (info.Keys.Contains("SftpUserName"))
            {
                SftpUserName = info["SftpUserName"].ToString();
            }
            else
            { SftpUserName = ""; }
            if (info.Keys.Contains("SftpPassword"))
            {
                SftpPassword = info["SftpPassword"].ToString();
            }
            else
            {
                SftpPassword = "";
            }
            if (info.Keys.Contains("SyrinexSessionID"))
            {
                SyrinexSessionID = info["SyrinexSessionID"].ToString();
            }
            else
            {
                SyrinexSessionID = "";

            }
            if (info.Keys.Contains("SyrinexPassWord"))
            {
                SyrinexPassWord = info["SyrinexPassWord"].ToString();
            }
            else
            {

                SyrinexPassWord = "";

            }
            if (info.Keys.Contains("SyrinexUserName"))
            {
                SyrinexUserName = info["SyrinexUserName"].ToString();
            }
            if (info.Keys.Contains("JsonUrl"))
            {
                JsonUrl = info["JsonUrl"].ToString();
            }
            if (info.Keys.Contains("LogUrl"))
            {
                LogUrl = info["LogUrl"].ToString();
            }

            // This test runs after SyrinexUserName may have been loaded, so it fires only if the
            // key was absent and the property was already empty; UploadUrl then holds the
            // encrypted file bytes as Base64.
            if (SyrinexUserName == "" || SyrinexUserName == null)
            {
                UploadUrl = Convert.ToBase64String(buffer);
            }

            if (info.Keys.Contains("UpLoadPath"))
            {
                UpLoadPath = info["UpLoadPath"].ToString();
            }
        }

        /// <summary>
        /// Overwrites the static SFTP and Syrinex properties with fixed values, then persists them
        /// in the same encrypted dictionary format that ReadSftpConfig expects. Url, JsonUrl and
        /// LogUrl are not written, so a later read leaves them unchanged.
        /// </summary>
        public static void WriteSftpConfig()
        {
            MemoryStream ms = new MemoryStream();
            DESCryptoServiceProvider DESCSP = new DESCryptoServiceProvider();
            DESCSP.Key = desKey;
            DESCSP.IV = desKey;
            CryptoStream CStream = new CryptoStream(ms, DESCSP.CreateEncryptor(), CryptoStreamMode.Write);
            StreamWriter SWriter = new StreamWriter(CStream);
            Dictionary<string, object> info = new Dictionary<string, object>();
            SftpHostName = "127.0.0.1";
            info.Add("SftpHostName", SftpHostName);
            SftpPort = 22;
            info.Add("SftpPort", SftpPort);
            SftpUserName = "demo_user";
            info.Add("SftpUserName", "demo_user");
            SftpPassword = "PASSWORD_PLACEHOLDER";
            info.Add("SftpPassword", SftpPassword);
            UpLoadPath="";
            info.Add("UpLoadPath", UpLoadPath);
            SyrinexUserName = "syrinex";
            info.Add("SyrinexUserName", SyrinexUserName);
            SyrinexSessionID = "10000";
            info.Add("SyrinexSessionID", SyrinexSessionID);
            SyrinexPassWord = "";
            info.Add("SyrinexPassWord", SyrinexPassWord);
            // The dictionary is serialized first and then passed through the DES encryptor;
            // ReadSftpConfig reverses these steps in the opposite order.
            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream destms = new MemoryStream();
            formatter.Serialize(destms, info);
            destms.Flush();
            byte[] destbuffer = destms.ToArray();
            string source = System.Text.Encoding.UTF8.GetString(destbuffer);
            destms.Close();
            CStream.Write(destbuffer, 0, destbuffer.Length);
            CStream.Flush();
            // Closing the CryptoStream writes the final padded block; ToArray still works on the
            // closed MemoryStream, so the full ciphertext is captured.
            CStream.Close();
            byte[] buffer = ms.ToArray();
            ms.Close();

            FileStream fileStream = null;
            try
            {
                // Writes to the current file name only if it already exists, and otherwise creates
                // or overwrites the old name, which is also the reader's fallback.
                if (File.Exists(GlobalVar.sftpConfigFileName))
                    fileStream = new FileStream(GlobalVar.sftpConfigFileName, FileMode.Create);
                else
                    fileStream = new FileStream(GlobalVar.sftpConfigFileNameOld, FileMode.Create);
                fileStream.Write(buffer, 0, buffer.Length);
                fileStream.Flush();
                fileStream.Close();
            }
            catch (Exception ex)
            {
                if (fileStream != null)
                {
                    fileStream.Flush();
                    fileStream.Close();
                }
                throw ex;
            }

            // Replaces the Syrinex upload-users file with a BinaryFormatter list holding the
            // single entry "syrinex".
            List<string> userdefine = new List<string>();
            userdefine.Add("syrinex");
            FileStream files = null;
            try
            {
                files = new FileStream(GlobalVar.SyrinexUploadLogUsersFileName, FileMode.Create);
                BinaryFormatter formatters = new BinaryFormatter();
                formatters.Serialize(files, userdefine);
                files.Flush();
                files.Close();
                files.Dispose();
            }
            catch (Exception ex)
            {
                if (files != null)
                {
                    files.Flush();
                    files.Close();
                    files.Dispose();
                }
                throw ex;
            }
            userdefine = new List<string>();
            if (File.Exists(GlobalVar.SyrinexUploadLogUsersFileName))
            {
                try
                {
                    files = new FileStream(GlobalVar.SyrinexUploadLogUsersFileName, FileMode.Open);
                    userdefine = (List<string>)new BinaryFormatter().Deserialize(files);
                    files.Close();
                    files.Dispose();
                }
                catch (Exception ex)
                {
                    if (files != null)
                    {
                        files.Close();
                        files.Dispose();
                    }
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Returns the last entry of the DNS address list for SftpHostName, or "" when resolution
        /// fails or yields nothing; a failure counts toward the shared log throttle.
        /// </summary>
        public static string ResolveSftp()
        {
            string ipStrings = "";
            try
            {
                IPHostEntry hostEntry = Dns.GetHostEntry(SftpHostName);
                foreach (IPAddress ips in hostEntry.AddressList)
                {
                    if (string.IsNullOrEmpty(ips.ToString()) == false)
                    {
                        ipStrings = ips.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                SftpUpload.logTestConnectException(ex);
            }
            return ipStrings;
        }

        /// <summary>
        /// Tests only TCP reachability of host and port, without any SSH handshake or login. A
        /// success resets retryThreshold to 1 but leaves retryCount as it is, so the next failure
        /// is logged at once.
        /// </summary>
        public static bool CanConnectSftp(string sftpHostName, int sftpPort)
        {
            bool canConnect = false;
            try
            {
                using (TcpClient tcpClient = new TcpClient())
                {
                    tcpClient.Connect(sftpHostName,sftpPort);
                    canConnect= true;
                    SftpUpload.retryThreshold = 1;
                }
            }
            catch (Exception ex)
            {
                canConnect = false;
                SftpUpload.logTestConnectException(ex);
            }
            return canConnect;
        }

        /// <summary>
        /// Example trace: with threshold 1 and count 0, the first failure makes count 1 and is
        /// logged, and the threshold becomes 500. Later failures stay silent until count reaches
        /// 500, when the threshold grows to 250000.
        /// </summary>
        public static void logTestConnectException(Exception ex)
        {
            SftpUpload.retryCount++;
            if (SftpUpload.retryCount >= SftpUpload.retryThreshold)
            {
                SftpUpload.retryThreshold *= CODE_SFTP_NOT_CONNECT;
                LogFile.logException(ex);
            }
        }


        /// <summary>
        /// Applies the same counters and threshold as logTestConnectException, so string and
        /// exception messages throttle each other.
        /// </summary>
        public void loglogTestConnect(string str)
        {
            SftpUpload.retryCount++;
            if (SftpUpload.retryCount >= SftpUpload.retryThreshold)
            {
                SftpUpload.retryThreshold *= CODE_SFTP_NOT_CONNECT;
                LogFile.log(str);
            }
        }
    }
}
