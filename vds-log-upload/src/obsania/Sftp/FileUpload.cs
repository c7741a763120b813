using System;
using System.Collections.Generic;
using System.IO;

namespace obsania.Sftp
{
    /// <summary>
    /// Upload by file copy, used when the settings name neither an SFTP server nor a log
    /// service user: the file is copied to remoteFile, a path on this machine or a share.
    /// </summary>
    public class FileUpload : SftpUpload
    {
        public override int UploadFile(string remoteFile, string localFile, string sftpHostName, int sftpPort, string sftpUserName, string sftpPassword)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(remoteFile)));
                File.Copy(localFile, remoteFile, true);
                FileTransferProgress(localFile, 100);
            }
            catch (Exception ex)
            {
                LogFile.logException(ex);
                FileTransferFailure(remoteFile, CODE_EXCEPTION);
                return CODE_EXCEPTION;
            }
            FileTransComplete(new List<string> { localFile });
            return 0;
        }
    }
}
