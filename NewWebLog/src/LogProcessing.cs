/*
 * Appends log lines to one text file under Data/WebLog beside the application, named by the static
 * LogFileFullName, which has to be set before LogWrite is called. Lines queued in the static
 * LogForAuthorizationList are flushed to the file ahead of each call's own line and the queue is
 * then emptied. A static ReaderWriterLockSlim serializes writers, and any exception during a write
 * is swallowed.
 */
namespace NewWebLog
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;

    /// <summary>
    /// 写日志类
    /// </summary>
    public class LogProcessing
    {
        /// <summary>
        /// 记录的诊断功能日志集合
        /// </summary>
        public static List<string> LogForAuthorizationList = new List<string>();

        /// <summary>
        /// 是否是全扫描
        /// </summary>
        public static bool isFullScan = false;

        /// <summary>
        /// 实时展示的编号
        /// </summary>
        public static int realTimeDisplayNumber = 0;

        /// <summary>
        /// AFS用户名
        /// </summary>
        public static string SyrinexUserName = string.Empty;

        /// <summary>
        /// AFS密码
        /// </summary>
        public static string SyrinexPassWord = string.Empty;

        /// <summary>
        /// 写入锁
        /// </summary>
        private static ReaderWriterLockSlim LogWriteLock = new ReaderWriterLockSlim();

        /// <summary>
        /// 日志文件名称
        /// </summary>
        public static string LogFileFullName = string.Empty;

        /// <summary>
        /// 日志文件路径
        /// </summary>
        public static string LogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "WebLog") + Path.DirectorySeparatorChar;

        /// <summary>
        /// 临时日志文件路径
        /// </summary>
        public static string TemplogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "WebLog", "TempWebLog");

        /// <summary>
        /// 已上传日志文件路径
        /// </summary>
        public static string uploadedLogFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "WebLog", "UploadedWebLog");

        /// <summary>
        /// 写日志内容
        /// </summary>
        /// <param name="LogWriteContent">日志内容</param>
        public void LogWrite(string LogWriteContent)
        {
            try
            {
                if (!(new DirectoryInfo(LogFilePath)).Exists)
                {
                    Directory.CreateDirectory(LogFilePath);
                }

                // If LogFileFullName is empty this path names the folder itself, so opening it
                // fails and, like any error here, nothing is written.
                var filePath = Path.Combine(LogFilePath, LogFileFullName);
                // IsWriteLockHeld reflects only the calling thread, so this guard keeps a thread
                // already holding the lock from entering it again.
                if (!LogWriteLock.IsWriteLockHeld)
                {
                    LogWriteLock.EnterWriteLock();
                }

                using (StreamWriter sw = new StreamWriter(filePath, true))
                {
                    List<string> LogContentList = new List<string>();
                    // Queued lines are written before the new content so they keep their order in
                    // the file; the queue is cleared only after they are written, so a failure
                    // leaves them queued for the next call.
                    if (LogForAuthorizationList.Count > 0)
                    {
                        foreach (var content in LogForAuthorizationList)
                        {
                            LogContentList.Add(content);
                        }

                        foreach (var content in LogContentList)
                        {
                            sw.WriteLine(content);
                        }

                        LogForAuthorizationList.Clear();
                    }

                    sw.WriteLine(LogWriteContent);
                }
            }
            catch (Exception)
            {
                if (LogWriteLock.IsWriteLockHeld)
                {
                    LogWriteLock.ExitWriteLock();
                }
            }
            finally
            {
                // Both the catch and the finally release only while the lock is held, so it is
                // freed once whether the write succeeds or throws.
                if (LogWriteLock.IsWriteLockHeld)
                {
                    LogWriteLock.ExitWriteLock();
                }
            }
        }
    }
}
