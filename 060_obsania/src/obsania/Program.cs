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
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Kept in a static field so the mutex lives as long as the process. A second process
            // fails the zero-timeout wait and exits without showing a form.
            mutex = new System.Threading.Mutex(true, "obsania");
            if (mutex.WaitOne(0, false) == true)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);                
                Application.Run(new FrmMain());
            }
        }
	}
}
