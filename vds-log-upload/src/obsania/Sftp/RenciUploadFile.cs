using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

using Renci.SshNet;
using Renci.SshNet.Sftp;



namespace obsania.Sftp
{
    public class RenciUploadFile : SftpUpload
    {
        public override int UploadFile(string remoteFile, string localFile, string sftpHostName, int sftpPort, string sftpUserName, string sftpPassword)
        {
            int resultCode = 0;

            
            SftpClient sftpClient = null;
            FileStream fs = null;
            SftpFileStream sftpFileStream = null;

            DateTime startTime = DateTime.Now;
            try
            {

                sftpClient = new SftpClient(SftpHostName, SftpPort, SftpUserName, SftpPassword);
                sftpClient.OperationTimeout = new TimeSpan(0, 1, 0);
                sftpClient.Connect();
                long resumableLength = 0;
                if (!sftpClient.Exists(remoteFile))
                {
                    if (sftpClient.Exists(remoteFile + ".filepart"))
                    {
                        resumableLength = sftpClient.Get(remoteFile + ".filepart").Length;
                    }
                    fs = File.OpenRead(localFile);
                    int readLength = 0; //每一次写入文件的长度  
                    byte[] buffer = new byte[1024];
                    long fsLength = new FileInfo(localFile).Length;//上传文件总长度
                    if (resumableLength > 0)
                    {
                        fs.Seek(resumableLength, SeekOrigin.Begin);
                        sftpFileStream = sftpClient.Open(remoteFile + ".filepart", FileMode.Append);
                    }
                    else
                    {
                        sftpFileStream = sftpClient.Open(remoteFile + ".filepart", FileMode.OpenOrCreate);
                    }

                    while (true)
                    {
                        readLength = fs.Read(buffer, 0, buffer.Length);
                        if (readLength == 0)
                        {
                            break;
                        }
                        sftpFileStream.Write(buffer, 0, readLength);
                        resumableLength += readLength;
                        int percent = Convert.ToInt32(resumableLength * 100 / fsLength);
                        FileTransferProgress(localFile, percent);

                        Application.DoEvents();

                    }
                    sftpFileStream.Flush();
                    sftpFileStream.Close();
                    sftpFileStream.Dispose();
                    sftpFileStream = null;

                    if (sftpClient.Exists(remoteFile + ".filepart") && !sftpClient.Exists(remoteFile))
                    {

                        sftpClient.RenameFile(remoteFile + ".filepart", remoteFile);
                    }

                }
            }
            catch (Exception ex)
            {
                Thread.Sleep(7777);
                resultCode = CODE_EXCEPTION;
                LogFile.logException(ex);
            }
            finally
            {
                if (fs != null)
                {
                    try
                    {
                        fs.Flush();
                        fs.Close();
                    }
                    catch
                    { }
                }
                if (sftpFileStream != null)
                {
                    try
                    {
                        sftpFileStream.Close();
                    }
                    catch
                    { }
                }
                if (sftpClient != null)
                {
                    try
                    {
                        sftpClient.Dispose();//关闭链接
                    }
                    catch
                    { }
                }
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
    }
}
