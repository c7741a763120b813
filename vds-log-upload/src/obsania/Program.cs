using System;
using System.Threading;
using System.Windows.Forms;

namespace obsania
{
	/// <summary>
	/// Entry point. A named mutex lets only one instance run.
	/// </summary>
	static class Program
	{
        //调用该Mutex，防止有第二个程序启动
        private static System.Threading.Mutex mutex;
        private static System.IO.FileStream lockFile;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Kept in a static field so the mutex lives as long as the process. A second process
            // fails the zero-timeout wait and exits without showing a form.
            mutex = new System.Threading.Mutex(true, "obsania");
            // Mono keeps a named mutex inside its process: a lock on a file of the same name keeps out a second process there.
            lockFile = new System.IO.FileStream(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "obsania"), System.IO.FileMode.OpenOrCreate);
            try { lockFile.Lock(0, 1); } catch (System.IO.IOException) { return; }
            if (mutex.WaitOne(0, false) == true)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);                
                Application.Run(new FrmMain());
            }
        }
	}
}
