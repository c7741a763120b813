/*
 * Keeps one shared exception logger that appends timestamped entries to a fixed text file in a
 * folder on drive C. GetInstance returns that single object. Append opens, writes and closes the
 * file on each call, so no handle is held between calls.
 */
namespace VDS.Logger
{
    using System;
    using System.IO;

    internal class ExceptionLog
    {
        private string m_strFilePath;
        /// <summary>
        /// Created by the static initializer, so the folder is made the first time the class is
        /// used; an error there surfaces as a TypeInitializationException.
        /// </summary>
        private static ExceptionLog m_pInstance = new ExceptionLog();

        /// <summary>
        /// CreateDirectory does nothing when the folder already exists, so it is safe to run on
        /// every start.
        /// </summary>
        private ExceptionLog()
        {
            string path = @"C:\Recorder\Exception\";
            Directory.CreateDirectory(path);
            this.m_strFilePath = Path.Combine(path, "ExceptionLog.txt");
        }

        public void Append(Exception re)
        {
            // A null exception writes nothing.
            if (re != null)
            {
                StreamWriter writer = null;
                DateTime now = DateTime.Now;
                try
                {
                    if (File.Exists(this.m_strFilePath))
                    {
                        writer = new StreamWriter(this.m_strFilePath, true);
                    }
                    else
                    {
                        writer = new StreamWriter(this.m_strFilePath, false);
                    }
                    writer.WriteLine();
                    string timestamp = now.ToString("u");
                    writer.WriteLine(timestamp);
                    writer.WriteLine("Exception description :");
                    writer.WriteLine("   " + re.Message);
                    writer.WriteLine("Exception call stack :");
                    writer.WriteLine(re.StackTrace);
                }
                finally
                {
                    // writer is null only when opening the file threw; that exception still
                    // propagates to the caller after this block.
                    if (writer != null)
                    {
                        writer.Flush();
                        writer.Close();
                    }
                }
            }
        }

        public static ExceptionLog GetInstance()
        {
            return m_pInstance;
        }
    }
}
