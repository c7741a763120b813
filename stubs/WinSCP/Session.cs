// Stand-in for WinSCP's .NET library (not served; it drives WinSCP.exe, which is Windows-only).
// Only the members vds-log-upload's WinScpUpload calls: a Session that opens an SFTP connection
// through SSH.NET, tells whether a remote file exists and puts a local file, resuming from a
// ".filepart" left by an earlier try and reporting progress. ExecutablePath and SessionLogPath
// are kept but unused: no WinSCP.exe runs.
using System;
using System.IO;
using Renci.SshNet;

namespace WinSCP
{
    public enum Protocol { Sftp }
    public enum TransferMode { Binary }
    public enum TransferResumeSupportState { On }

    public class SessionOptions
    {
        public Protocol Protocol { get; set; }
        public string HostName { get; set; }
        public int PortNumber { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool GiveUpSecurityAndAcceptAnySshHostKey { get; set; }
        public TimeSpan Timeout { get; set; }
    }

    public class TransferResumeSupport
    {
        public TransferResumeSupportState State { get; set; }
    }

    public class TransferOptions
    {
        public TransferMode TransferMode { get; set; }
        public TransferResumeSupport ResumeSupport { get; } = new TransferResumeSupport();
    }

    public class SessionRemoteException : Exception
    {
        public SessionRemoteException(string message, Exception inner) : base(message, inner) { }
    }

    public class TransferEventArgs : EventArgs
    {
        public string FileName { get; set; }
        public string Destination { get; set; }
    }

    public class FailedEventArgs : EventArgs
    {
        public Exception Error { get; set; }
    }

    public class FileTransferProgressEventArgs : EventArgs
    {
        public string FileName { get; set; }
        /// <summary>Part of the file sent, 0 to 1.</summary>
        public double FileProgress { get; set; }
    }

    public delegate void FailedEventHandler(object sender, FailedEventArgs e);
    public delegate void FileTransferProgressEventHandler(object sender, FileTransferProgressEventArgs e);
    public delegate void FileTransferredEventHandler(object sender, TransferEventArgs e);

    /// <summary>
    /// What PutFiles did; Check throws the failure, if any.
    /// </summary>
    public class TransferOperationResult
    {
        public Exception Failure { get; set; }

        public void Check()
        {
            if (Failure != null)
            {
                throw new SessionRemoteException(Failure.Message, Failure);
            }
        }
    }

    public class Session : IDisposable
    {
        private SftpClient client;

        public string ExecutablePath { get; set; }
        public string SessionLogPath { get; set; }
        public TimeSpan ReconnectTime { get; set; }

        public event FailedEventHandler Failed;
        public event FileTransferProgressEventHandler FileTransferProgress;
        public event FileTransferredEventHandler FileTransferred;

        public void Open(SessionOptions options)
        {
            client = new SftpClient(options.HostName, options.PortNumber, options.UserName, options.Password);
            if (options.Timeout > TimeSpan.Zero)
            {
                client.ConnectionInfo.Timeout = options.Timeout;
                client.OperationTimeout = options.Timeout;
            }
            client.Connect();
        }

        public bool FileExists(string path)
        {
            return client.Exists(path);
        }

        /// <summary>
        /// Sends localPath to remotePath through remotePath.filepart, which is renamed at the end.
        /// </summary>
        public TransferOperationResult PutFiles(string localPath, string remotePath, bool remove, TransferOptions options)
        {
            TransferOperationResult result = new TransferOperationResult();
            string part = remotePath + ".filepart";
            try
            {
                using (FileStream input = File.OpenRead(localPath))
                {
                    long length = input.Length;
                    long offset = options.ResumeSupport.State == TransferResumeSupportState.On && client.Exists(part) ? client.Get(part).Length : 0;
                    input.Seek(offset, SeekOrigin.Begin);
                    using (Stream output = client.Open(part, offset > 0 ? FileMode.Append : FileMode.Create))
                    {
                        byte[] buffer = new byte[32768];
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                            offset += read;
                            FileTransferProgress?.Invoke(this, new FileTransferProgressEventArgs { FileName = localPath, FileProgress = (double)offset / length });
                        }
                    }
                }
                client.RenameFile(part, remotePath);
                if (remove)
                {
                    File.Delete(localPath);
                }
                FileTransferred?.Invoke(this, new TransferEventArgs { FileName = localPath, Destination = remotePath });
            }
            catch (Exception ex)
            {
                result.Failure = ex;
                Failed?.Invoke(this, new FailedEventArgs { Error = ex });
            }
            return result;
        }

        public void Abort()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (client != null)
            {
                client.Dispose();
                client = null;
            }
        }
    }
}
