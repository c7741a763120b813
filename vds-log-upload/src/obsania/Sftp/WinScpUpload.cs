/*
 * Uploads one local file over SFTP through a WinSCP session and reports the result through the
 * base-class events. It first checks TCP reachability, then rotates the daily session log and
 * opens the session. The file is sent only if it is not already on the server, and the method
 * returns 0, CODE_SFTP_NOT_CONNECT or CODE_EXCEPTION.
 */
using System.Windows.Forms;
using System.IO;
using WinSCP;
using System.Threading;
using System;
using System.Collections.Generic;
namespace obsania.Sftp
{
    public class WinScpUpload : SftpUpload
    {
        /// <summary>
        /// Kept static so ClearWinSCPSession can abort the active transfer from elsewhere. With
        /// concurrent uploads, each new call replaces the session reference held here.
        /// </summary>
        private static Session session = null;

        public override int UploadFile(string remoteFile, string localFile, string sftpHostName, int sftpPort, string sftpUserName, string sftpPassword)
        {
            int errCode = 0;

            // This early return raises neither FailureEvent nor CompleteEvent.
            if (SftpUpload.CanConnectSftp(sftpHostName, sftpPort) == false)
            {
                return SftpUpload.CODE_SFTP_NOT_CONNECT;
            }

            try
            {
                SessionOptions sessionOptions = new SessionOptions
                {
                    Protocol = Protocol.Sftp,
                    HostName = sftpHostName,
                    PortNumber = sftpPort,
                    UserName = sftpUserName,
                    Password = sftpPassword,
                    GiveUpSecurityAndAcceptAnySshHostKey = true,
                    Timeout = new TimeSpan(0, 1, 0)
                };
                string logFile = "C:\\ZALVAREL_DIAG_WORKSHOPVDS2\\Data\\VDSTrace\\overall\\VDS_ScanReport\\WinScplog\\sftp.log";
                using (session = new Session())
                {
                    session.ExecutablePath = Application.StartupPath + "\\WinSCP\\WinSCP.exe";
                    try
                    {
                        // Log rotation failures are swallowed, so they never block the upload.
                        if (!Directory.Exists("C:\\ZALVAREL_DIAG_WORKSHOPVDS2\\Data\\VDSTrace\\overall\\VDS_ScanReport\\WinScplog"))
                        {
                            Directory.CreateDirectory("C:\\ZALVAREL_DIAG_WORKSHOPVDS2\\Data\\VDSTrace\\overall\\VDS_ScanReport\\WinScplog");
                        }

                        if (File.Exists(logFile))
                        {
                            FileInfo fi = new FileInfo(logFile);
                            // A log created on an earlier day is renamed with that date and
                            // replaced by a new empty file. If the dated name is already taken,
                            // the old log stays in place.
                            if (fi.CreationTime.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
                            {
                                string logfileModified = "C:\\ZALVAREL_DIAG_WORKSHOPVDS2\\Data\\VDSTrace\\overall\\VDS_ScanReport\\WinScplog\\sftp" + fi.CreationTime.ToString("yyyy-MM-dd") + ".log";
                                if (!File.Exists(logfileModified))
                                {
                                    File.Move(logFile, logfileModified);
                                    File.Create(logFile).Close();
                                    // Stamps the new file with the current time so the next day
                                    // comparison uses today, not a timestamp carried over from the
                                    // renamed file.
                                    File.SetCreationTime(logFile, DateTime.Now);
                                }
                            }
                        }
                    }
                    catch { }
                    session.SessionLogPath = logFile;
                    session.ReconnectTime = new TimeSpan(0, 1, 0);
                    // Handlers are attached before Open, so progress during the transfer reaches
                    // FileTransferProgress and from there ProgressEvent.
                    session.Failed += new FailedEventHandler(WinScpFailedEventHandler);
                    session.FileTransferProgress += new FileTransferProgressEventHandler(WinScpSessionFileTransferProgress);
                    session.FileTransferred += new FileTransferredEventHandler(WinScpFileTransferredEventHandler);

                    session.Open(sessionOptions);

                    // An existing remote file is not replaced or compared, yet the call still
                    // counts as success and raises CompleteEvent.
                    if (!session.FileExists(remoteFile))
                    {
                        TransferOptions transferOptions = new TransferOptions();
                        transferOptions.TransferMode = TransferMode.Binary;
                        transferOptions.ResumeSupport.State = TransferResumeSupportState.On;
                        // Binary mode with resume support on; Check throws when the transfer
                        // result holds errors, which sends control to the catch below.
                        session.PutFiles(localFile, remoteFile, false, transferOptions).Check();
                                                
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during setup, open or transfer waits 7777 ms, sets CODE_EXCEPTION
                // and is logged before the failure event is raised.
                Thread.Sleep(7777);
                errCode = SftpUpload.CODE_EXCEPTION;
                LogFile.logException(ex);
            }

            try
            {
                // Clears the static reference after the using block so ClearWinSCPSession does not
                // act on a finished session.
                if (session != null)
                {
                    session.Dispose();
                    session = null;
                }
            }
            catch { }

            // On success listeners receive the local path; on failure they receive the remote path
            // and the error code.
            if (errCode == 0)
            {
                List<string> files = new List<string>();
                files.Add(localFile);
                FileTransComplete(files);
            }
            else
            {
                FileTransferFailure(remoteFile, errCode);
            }

            return errCode;
        }

        private void WinScpSessionFileTransferProgress(object sender, FileTransferProgressEventArgs e)
        {
            // Converts the fractional progress to a whole percent by rounding down, for example
            // 0.457 becomes 45.
            FileTransferProgress(e.FileName, Convert.ToInt32(Math.Floor(e.FileProgress * 100)));
        }

        private void WinScpFailedEventHandler(object sender, FailedEventArgs e)
        {
        }

        public void WinScpFileTransferredEventHandler(object sender, TransferEventArgs e)
        {

        }

        /// <summary>
        /// Aborts any session in progress and drops the shared reference, ignoring errors from
        /// Abort.
        /// </summary>
        public static void ClearWinSCPSession()
        {
            if (session != null)
            {
                try
                {
                    session.Abort();
                }
                catch { }
            }
            session = null;
        }
    }
}
