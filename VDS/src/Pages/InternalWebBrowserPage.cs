/*
 * Hosts an external browser control: ShowManualBook logs the URL with the token masked, loads a
 * plugin control from WebBrowserService.exe, hands it the token and URL through its Paras, then
 * replaces whatever this page currently contains with it.
 */
using GALBERA_Control;
using System;
using System.IO;
using System.Windows.Forms;
using VDS.Utils;

namespace VDS.Pages
{
    public partial class InternalWebBrowserPage : UserControl
    {
        public Panel panel = new Panel();
        public InternalWebBrowserPage()
        {
            InitializeComponent();
        }
        public static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        private string log = "";
        protected override void OnPaint(PaintEventArgs pe)
        {
            // 调用基类的 OnPaint 方法
            base.OnPaint(pe);
        }
        /// <summary>
        /// 显示车控平台
        /// </summary>
        /// <param name="url"></param>
        /// <param name="token"></param>
        public void ShowManualBook(string url, string token)
        {
            Console.WriteLine(url);
            log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " 打开页面 " + url;
            _logger.Info(log);
            // Only whether a token exists is logged: a non-empty token appears as "******" and an
            // empty one as nothing.
            log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " token=" + (string.IsNullOrEmpty(token) ? "" : "******");
            _logger.Info(log);
            var plugin = (GALBERAUserControl)new PluginLoader()
            {
                PluginPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebBrowserService"),
                FileName = "WebBrowserService.exe",
                ClassName = "ChromeWebBrowser.WebBrowserControl"
            }.LoadPluginControl();
            plugin.Paras.Add("token", token);
            plugin.Paras.Add("url", url);
            plugin.Dock = System.Windows.Forms.DockStyle.Fill;
            // Controls are copied to an array before Clear so they can still be visited after
            // removal; only the old plugin controls are disposed, any others are just detached.
            var oldControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(oldControls, 0);
            this.Controls.Clear();
            foreach (var oldControl in oldControls)
            {
                if (oldControl is GALBERAUserControl)
                {
                    oldControl.Dispose();
                }
            }
            this.Controls.Add(plugin);
            this.ResumeLayout(false);
        }

    }
}
