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
            int i = 0;

            
            SftpClient sftpClient1 = null;
            FileStream fs = null;
            SftpFileStream sftpFileStream1 = null;

            DateTime dt1 = DateTime.Now;
            try
            {

                sftpClient1 = new SftpClient(SftpHostName, SftpPort, SftpUserName, SftpPassword);
                sftpClient1.OperationTimeout = new TimeSpan(0, 1, 0);
                sftpClient1.Connect();
                long resumableLength = 0;
                if (!sftpClient1.Exists(remoteFile))
                {
                    if (sftpClient1.Exists(remoteFile + ".filepart"))
                    {
                        resumableLength = sftpClient1.Get(remoteFile + ".filepart").Length;
                    }
                    fs = File.OpenRead(localFile);
                    int readLength = 0; //每一次写入文件的长度  
                    byte[] buffer = new byte[1024];
                    long fsLength = new FileInfo(localFile).Length;//上传文件总长度
                    if (resumableLength > 0)
                    {
                        fs.Seek(resumableLength, SeekOrigin.Begin);
                        sftpFileStream1 = sftpClient1.Open(remoteFile + ".filepart", FileMode.Append);
                    }
                    else
                    {
                        sftpFileStream1 = sftpClient1.Open(remoteFile + ".filepart", FileMode.OpenOrCreate);
                    }

                    while (true)
                    {
                        readLength = fs.Read(buffer, 0, buffer.Length);
                        if (readLength == 0)
                        {
                            break;
                        }
                        sftpFileStream1.Write(buffer, 0, readLength);
                        resumableLength += readLength;
                        int lengthFlag = Convert.ToInt32(resumableLength * 100 / fsLength);
                        FileTransferProgress(localFile, lengthFlag);

                        Application.DoEvents();

                    }
                    sftpFileStream1.Flush();
                    sftpFileStream1.Close();
                    sftpFileStream1.Dispose();
                    sftpFileStream1 = null;

                    if (sftpClient1.Exists(remoteFile + ".filepart") && !sftpClient1.Exists(remoteFile))
                    {

                        sftpClient1.RenameFile(remoteFile + ".filepart", remoteFile);
                    }

                }
            }
            catch (Exception ex)
            {
                Thread.Sleep(7777);
                i = 100;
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
                if (sftpFileStream1 != null)
                {
                    try
                    {
                        sftpFileStream1.Close();
                    }
                    catch
                    { }
                }
                if (sftpClient1 != null)
                {
                    try
                    {
                        sftpClient1.Dispose();//关闭链接
                    }
                    catch
                    { }
                }
            }
            if (i == 0)
            {
                List<string> LocalFileList = new List<string>();
                LocalFileList.Add(localFile);
                FileTransComplete(LocalFileList);
            }
            else
            {
                FileTransferFailure(remoteFile, i);

            }
            return i;
        }
    }
}
