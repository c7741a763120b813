/*
 * Queues log lines in memory and appends them to files on one background thread, so callers of
 * WriteLog do not wait on disk I/O. WriteLog adds a path/text pair to the shared list under a
 * mutex, and the worker takes entries from the front, so lines are written in queue order. The
 * finalizer discards any still-queued entries and stops the worker.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Threading;

namespace SYMELOR.Support.Tools
{
    /// <summary>
    /// 日志服务类
    /// </summary>
    public class LogService
    {
        /// <summary>
        /// 日志内容结构
        /// </summary>
        private struct FileLog
        {
            /// <summary>
            /// 文件路径
            /// </summary>
            public string strPath;

            /// <summary>
            /// 日志内容
            /// </summary>
            public string strLog;
        }

        private Thread m_LogThread;

        /// <summary>
        /// 日志List
        /// </summary>
        private List<FileLog> m_FileLogs = new List<FileLog>();

        /// <summary>
        /// List互斥锁
        /// </summary>
        private Mutex m_LogList = new Mutex();

        /// <summary>
        /// 构造函数
        /// </summary>
        public LogService()
        {
            // A background thread does not keep the process alive at exit.
            m_LogThread = new Thread(WriteLog2File);
            m_LogThread.IsBackground = true;
            m_LogThread.Start();
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        ~LogService()
        {
            // Entries still queued here are dropped, not written.
            if (m_FileLogs.Count > 0)
            {
                m_LogList.WaitOne();
                m_FileLogs.Clear();
                m_LogList.ReleaseMutex();
            }

            if (m_LogThread.ThreadState == ThreadState.Suspended)
            {
                m_LogThread.Resume();
                m_LogThread.Abort();
                m_LogThread.Join();
            }
            else
            {
                m_LogThread.Abort();
                m_LogThread.Join();
            }
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        /// <param name="strPath">日志文件所在位置</param>
        /// <param name="strLog">日志内容</param>
        public void WriteLog(string strPath, string strLog)
        {
            // The mutex keeps this Add from running while the worker thread is removing an entry.
            m_LogList.WaitOne();

            FileLog fileLog = new FileLog();
            fileLog.strPath = strPath;
            fileLog.strLog = strLog;
            m_FileLogs.Add(fileLog);

            m_LogList.ReleaseMutex();
        }

        /// <summary>
        /// 日志写文件处理函数
        /// </summary>
        private void WriteLog2File()
        {
            while (true)
            {
                // When the list is empty the loop only sleeps, polling every 5 ms.
                if (m_FileLogs.Count > 0)
                {
                    m_LogList.WaitOne();

                    FileLog fileLog = m_FileLogs.First();
                    // Taking index 0 keeps first-in, first-out order across all files.
                    m_FileLogs.RemoveAt(0);

                    // The lock is released before file I/O so WriteLog callers are not blocked
                    // while a file is written.
                    m_LogList.ReleaseMutex();

                    FileStream fso = null;
                    try
                    {
                        // FileMode.Append creates a missing file, but a missing directory raises
                        // an IOException that is caught, and that entry is lost.
                        fso = new FileStream(fileLog.strPath, FileMode.Append);
                        StreamWriter sw = new StreamWriter(fso);
                        sw.BaseStream.Seek(0, SeekOrigin.End);
                        sw.WriteLine(fileLog.strLog);
                        // Flush is needed because only the FileStream is closed below, not the
                        // StreamWriter.
                        sw.Flush();
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                    finally
                    {
                        if (fso != null)
                        {
                            fso.Close();
                        }
                    }
                }
                // The sleep runs after every iteration, so at most one entry is written about
                // every 5 ms.
                Thread.Sleep(5);
            }
        }
    }
}
