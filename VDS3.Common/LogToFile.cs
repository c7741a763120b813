using System;
using System.IO;
using System.Windows.Forms;

namespace VDS3.Common
{
    /// <summary>
    /// Appends a failed request and its exception to Log\Error_yyyyMMdd.txt beside the program.
    /// </summary>
    public static class LogToFile
    {
        private static readonly object lockObj = new object();

        public static void WriteLogTxt(Exception ex, string request, string url = "")
        {
            try
            {
                string dir = Path.Combine(Application.StartupPath, "Log");
                Directory.CreateDirectory(dir);
                lock (lockObj)
                {
                    File.AppendAllText(Path.Combine(dir, "Error_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"),
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + url + Environment.NewLine + request + Environment.NewLine + ex + Environment.NewLine);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
