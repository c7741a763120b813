/*
 * Shows one WebRequestDomain in a Chromium window. The constructor that takes a request stores it
 * and sets the title. Load attaches a CustomRequestHandler when the request's Header has a "token"
 * key, navigates to Url, maximises the window and briefly brings it to the front. Load then starts
 * a 2-second timer whose ticks run a script that removes the first element matching a fixed button
 * selector, and SaveLog writes each evaluation outcome to a daily log file. Only the constructor
 * that takes a request sets the field that Load reads.
 */
using CefSharp.WinForms;
using MqttDiag.JsonDomain;
using NLog;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;


namespace WebBrowserService
{
    public partial class frmSimpleCefWebBrowser : Form
    {
        public static Logger _logger = LogManager.GetCurrentClassLogger();
        private WebRequestDomain _WebRequestDomain;

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        private string log = "";
        public frmSimpleCefWebBrowser()
        {
            InitializeComponent();
        }

        private async void frmSimpleCefWebBrowser_Load(object sender, EventArgs e)
        {
            
            string log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 浏览器启动 url:" + _WebRequestDomain.Url;

            _logger.Log(LogLevel.Info, log);

            if (_WebRequestDomain.Header != null && _WebRequestDomain.Header.ContainsKey("token"))
            {
                var token = _WebRequestDomain.Header["token"];
                // The token value itself is never logged: the entry shows "***" when a token is
                // present and an empty string otherwise.
                log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 浏览器启动 token:" + (string.IsNullOrEmpty(token) ? "" : "***");

                _logger.Log(LogLevel.Info, log);
                // The handler is set before Load so the first navigation already goes through it.
                browser.RequestHandler = new CustomRequestHandler(token);
            }
            browser.Load(_WebRequestDomain.Url);

            this.WindowState = FormWindowState.Maximized; // 确保窗口最大化

            // 关键步骤 - 激活窗口

            await Task.Delay(50);

            // Staying topmost for about 500 ms lifts the window above the others, and clearing it
            // afterwards keeps the window from staying pinned on top. The 50 ms await before this
            // lets the message loop apply the maximise first.
            this.TopMost = true;

            this.Activate();
            this.Focus();           // 设置焦点

            await Task.Delay(500);

            this.TopMost = false;
            // The timer starts only after these awaits, so the first tick comes about 2.55 seconds
            // after Load begins (50 + 500 + 2000 ms).
            timerDelPrinter.Interval = 2000;
            timerDelPrinter.Enabled = true;
            
        }

        public frmSimpleCefWebBrowser(WebRequestDomain webRequestDomain)
        {
            InitializeComponent();
            _WebRequestDomain = webRequestDomain;
            this.Text = _WebRequestDomain.Title;
        }

        

        
        /// <summary>
        /// A WinForms timer keeps ticking while an evaluation is awaited, so a slow evaluation can
        /// overlap the next tick.
        /// </summary>
        private async void timerDelPrinter_Tick(object sender, EventArgs e)
        {
            log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 执行脚本 ";

           

            _logger.Log(LogLevel.Info, log);


            if (browser != null && browser.GetBrowser() != null)
            {
                log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 进入 执行脚本 ";
                SaveLog(log);

                var script = "document.querySelector('.component-button.small-button.printBtn.auto-print-button')?.remove();";

                try
                {
                    var evaluateTask = browser.GetBrowser().MainFrame.EvaluateScriptAsync(script, "about:blank");
                    var evaluateResult = await evaluateTask;

                    // Because of the ?. in the script, a page without the element still reports
                    // Success as true.
                    log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Success  = " + evaluateResult.Success.ToString();
                    SaveLog(log);
                    log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Message  = " + evaluateResult.Message;
                    SaveLog(log);

                    log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " String  = " + evaluateResult.ToString();
                    SaveLog(log);
                }
                catch (Exception ex)
                {
                    log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " Exception  = " + ex.Message;
                    SaveLog(log);
                }
            }
        }

        /// <summary>
        /// Appends a timestamped line to a per-day file named application_ followed by yyyyMMdd in
        /// the application base directory, trying up to 3 times. A first IOException waits 100 ms
        /// and a second waits 200 ms. A third IOException is not matched by the filter and falls to
        /// the outer catch, which discards it along with any other error.
        /// </summary>
        private void SaveLog(string log)
        {

            string directortPath = System.AppDomain.CurrentDomain.BaseDirectory;
            string filePath = Path.Combine(directortPath, string.Format("application_{0:yyyyMMdd}.log", DateTime.Now));

            int maxRetry = 3;
            int delayMs = 100;

            try
            {
                if (!Directory.Exists(directortPath))
                {
                    Directory.CreateDirectory(directortPath);
                }

                for (int i = 0; i < maxRetry; i++)
                {
                    try
                    {
                        // FileShare.ReadWrite lets windows on other threads keep the same file
                        // open while this one writes.
                        using (FileStream fs = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite))
                        using (StreamWriter sw = new StreamWriter(fs))
                        {
                            string logLine = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} - {1}", DateTime.Now, log);
                            sw.WriteLine(logLine);
                        }
                        break; // 写入成功，跳出循环
                    }
                    catch (IOException) when (i < maxRetry - 1)
                    {
                        // 捕获文件占用异常，等待后重试
                        Thread.Sleep(delayMs);
                        delayMs *= 2; // 指数退避策略
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
