/*
 * Writes diagnostic text to one log file, jsonlog.txt, under GlobalVar.LogDir, rotating it by
 * creation date, and deletes files there older than 60 days. Every writer takes lockobject, then
 * opens the file through getStreamWriterLog, writes, flushes and closes it. Because the writer is
 * reopened for each entry, the rotation check runs before every entry and the file is not held
 * open between calls. The plain-text entry points write only when the logUploadFile app setting
 * equals "true", ignoring case. logException writes regardless of that setting.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace obsania
{
	public class LogFile
	{
        public const string FILE_NAME = "jsonlog.txt";

        /// <summary>
        /// Read once when the type is first used. If the key is absent the value is null, and the
        /// gated methods then write nothing.
        /// </summary>
        private static string logUploadFile = System.Configuration.ConfigurationManager.AppSettings["logUploadFile"];

        //Use this object as a mutex in all the statements that use this modules routines
        public static Object lockobject = new Object();
        /// <summary>
        /// Cached writer shared by all methods. Each writer method closes it and sets it back to
        /// null, so between calls it stays null.
        /// </summary>
        static StreamWriter StreamWriterLog = null;


		/// <summary>
		/// Deletes top-level files in LogDir whose creation time is more than 60 days in the past.
		/// Example: a file created 61 days ago gives TotalDays 61 &gt; 60 and is deleted, while one
		/// created 59 days ago is kept. Any exception, such as a missing folder or a locked file,
		/// ends the loop silently, so files after the failing one are left for a later run.
		/// </summary>
		public static void DelOldLog()
        {
            int iDaysAgo;
            DirectoryInfo theFolder;
            FileInfo[] thefileInfo;
            lock (lockobject)
            {
                try
                {
                    iDaysAgo = 60;
                    if (iDaysAgo < 0)
                    {
                        return;
                    }
                    if (iDaysAgo == 0)
                    {
                        iDaysAgo = 1;    
                    } 
                    theFolder = new DirectoryInfo(GlobalVar.LogDir);
                    thefileInfo = theFolder.GetFiles();
                    for (int i = 0; i < thefileInfo.Length; i++)
                    {
                        if ((DateTime.Now - thefileInfo[i].CreationTime).TotalDays > iDaysAgo)
                        {
                            File.Delete(thefileInfo[i].FullName);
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

        /// <summary>
        /// Takes no lock itself; every caller in this class already holds lockobject when it calls
        /// this. The folders are created first because File.AppendText does not create missing
        /// directories.
        /// </summary>
        public static StreamWriter getStreamWriterLog()
        {
            if (StreamWriterLog == null)
            {
                if (!Directory.Exists(GlobalVar.UploadLogDir))
                {
                    Directory.CreateDirectory(GlobalVar.UploadLogDir);
                }
                if (!Directory.Exists(GlobalVar.LogDir))
                {
                    Directory.CreateDirectory(GlobalVar.LogDir);
                }
                string SendandBackupfilename = GlobalVar.LogDir + FILE_NAME;
                #region archive old logs
                if (File.Exists(SendandBackupfilename))
                {
                    FileInfo file = new FileInfo(SendandBackupfilename);
                    // Compares calendar days as formatted strings, so rotation happens on the
                    // first write of a new day, whatever the hour.
                    if (file.CreationTime.ToString("yyyy-MM-dd") != DateTime.Now.ToString("yyyy-MM-dd"))
                    {
                        //Move the File and then Create a New One
                        string newFileName = GlobalVar.LogDir + FILE_NAME + file.CreationTime.ToString("yyyy-MM-dd") + ".txt";
                        if (!File.Exists(newFileName))
                        {
                            try
                            {
                                File.Move(SendandBackupfilename, newFileName);
                                File.Create(SendandBackupfilename).Close();
                                // The creation time is set explicitly because Windows can give a
                                // file recreated under a just-renamed name the old creation time.
                                // Without this step the next write could see the old date and
                                // rotate again.
                                File.SetCreationTime(SendandBackupfilename, DateTime.Now);
                            }
                            catch { }
                        }
                        else//already have one file record
                        {
                            try
                            {
                                FileInfo fileNew = new FileInfo(newFileName);
                                // The second archive of a day is named "Copy" plus the archive
                                // name. If that name also exists, File.Move throws, the catch
                                // swallows it, and appending continues into the unrotated file.
                                string oldNewFileName = Path.Combine(fileNew.Directory.FullName, "Copy" + fileNew.Name);
                                File.Move(SendandBackupfilename, oldNewFileName);
                                File.Create(SendandBackupfilename).Close();
                                File.SetCreationTime(SendandBackupfilename, DateTime.Now);
                            }
                            catch { }
                        }
                    }
                }
                #endregion
                // File.AppendText creates the file if it is missing and otherwise appends to its
                // end.
                StreamWriterLog = File.AppendText(SendandBackupfilename);
            }
            return StreamWriterLog;
        }


        /// <summary>
        /// Concatenates the input files in the given order into outfileName, replacing any existing
        /// file. Bytes are copied one at a time through each FileStream's buffer. A file that fails
        /// to open is reported on the console and skipped, and one that fails mid-read leaves its
        /// partial bytes in the output.
        /// </summary>
        private static void CombineFile(string[] infileName, string outfileName)
        {
            int conByte;
            int infileNameCount = infileName.Length;
            FileStream[] inStreams = new FileStream[infileNameCount];
            
            using (FileStream outStream = new FileStream(outfileName, FileMode.Create))
            {
                for (int i = 0; i < infileNameCount; i++)
                {
                    try
                    {
                        inStreams[i] = new FileStream(infileName[i], FileMode.Open);
                        while ((conByte = inStreams[i].ReadByte()) != -1)
                        {
                            outStream.WriteByte((byte)conByte);
                        }
                    }
                    catch (Exception ee)
                    {
                        Console.WriteLine(ee.Message);
                    }
                    finally
                    {
                        if (inStreams[i] != null)
                        {
                            inStreams[i].Close();
                        }
                    }
                }
                outStream.Close();
            }
        }

        

        /// <summary>
        /// Setting the field to null makes the next getStreamWriterLog call reopen the file and
        /// rerun the rotation check.
        /// </summary>
        public static void closeStreamWriterLog()
        {
            if (StreamWriterLog != null)
            {
                StreamWriterLog.Flush();
                StreamWriterLog.Close();
            }
            StreamWriterLog = null;
        }


        //将异常记录到文件中，调用示例： Logfile.logexception(Exception ex)
        public static void logException(Exception exobject)
        {
            // The detail text is built before taking the lock, so the time spent inside the lock
            // covers only the file work. Only one level of InnerException is included; deeper
            // nested exceptions are covered only by its ToString.
            string detail;
            detail = GetExceptionDetail(exobject);
            if (exobject.InnerException != null)
            {
                detail += "\r\n" + GetExceptionDetail(exobject.InnerException);
            }
            lock (lockobject)
            {
                try
                {
                    StreamWriter worklogs = getStreamWriterLog();
                    worklogs.WriteLine("begin log Exception");
                    worklogs.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    worklogs.WriteLine(detail);
                    worklogs.WriteLine("end log Exception");
                    worklogs.Flush();
                    closeStreamWriterLog();
                }
                catch
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Gated overloads. The other three gated methods behave the same way, and errorCode does
        /// not change what is written.
        /// </summary>
        public static void log(string str)
        {
            if (logUploadFile != null && logUploadFile.ToLower() == "true") //调试日志，正式版，不记录
            {
                WriteLog(str);
            }
        }

        public static void logRaw(string str)
        {
            if (logUploadFile != null && logUploadFile.ToLower() == "true") //调试日志，正式版，不记录
            {
                WriteRawLog(str);
            }
        }

        public static void logError(string str)
        {
            if (logUploadFile != null && logUploadFile.ToLower() == "true") 
            {
                WriteLog(str); 
            }
        }

        public static void log(int errorCode, string str) 
        {
            if (logUploadFile != null && logUploadFile.ToLower() == "true") //调试日志，正式版，不记录
            {
                WriteLog(str);
            }
        }


        /// <summary>
        /// Writes one line per entry with a millisecond timestamp prefix. WriteLog instead wraps
        /// the text in begin and end marker lines.
        /// </summary>
        public static void WriteRawLog(string str)
        {
            //获得存放日志的日志文件
            lock (lockobject)
            {
                try
                {
                    StreamWriter worklogs = getStreamWriterLog();
                    worklogs.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + str);
                    worklogs.Flush();
                    closeStreamWriterLog();
                }
                catch
                {
                    return;
                }
            }
        }

        public static void WriteLog(string str)
        {
            //获得存放日志的日志文件
            lock (lockobject)
            {
                try
                {
                    StreamWriter worklogs = getStreamWriterLog();
                    worklogs.WriteLine("begin log " + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
                    worklogs.WriteLine(str);
                    worklogs.WriteLine("end log ");
                    worklogs.Flush();
                    closeStreamWriterLog();
                }
                catch
                {
                    return;
                }
            }
        }

        //获取异常详细信息字符串(可视需求进行合适调整)
        private static string GetExceptionDetail(Exception exobject)
        {
            string strException;
            // TargetSite can be null, so it uses ?. before ToString. ToString already includes the
            // message and stack trace, so those appear twice in the output.
            strException = "GetType: " + exobject.GetType()?.ToString() + "\r\n"
                        + ",ToString: " + exobject.ToString() + "\r\n"
                        + ",Message: " + exobject.Message + "\r\n"
                        + ",Source: " + exobject.Source + "\r\n"
                        + ",StackTrace: " + exobject.StackTrace + "\r\n"
                        + ",TargetSite: " + exobject.TargetSite?.ToString();
            return strException;
        }
    }
}
