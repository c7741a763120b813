/*
 * Hosts a Chromium browser inside a user control and navigates it to the "url" entry of Paras,
 * attaching a CustomRequestHandler built from the "token" entry when that entry is not blank. The
 * browser is created in the Load handler rather than the constructor. A timer started in the
 * constructor runs every 2 seconds and, once the browser exists, asks its main frame to remove the
 * first element matching a fixed button selector, so the element is removed again if the page adds
 * it back.
 */
using GALBERA_Control;
using CefSharp;
using CefSharp.SchemeHandler;
using CefSharp.WinForms;
using MQTTnet;
using MqttDiag;
using System;
using System.Collections;
using System.Windows.Forms;



namespace ChromeWebBrowser
{
    public partial class WebBrowserControl : GALBERAUserControl
    {
        private Timer timerDelPrinter;
        private Timer timerLoadBrowser;
        ChromiumWebBrowser chromiumWebBrowser1;
        public WebBrowserControl()
        {
            
            // Enabled before the browser exists; ticks that come before Load find
            // chromiumWebBrowser1 null and do nothing.
            timerDelPrinter = new Timer();
            timerDelPrinter.Tick += timerDelPrinter_Tick;
            timerDelPrinter.Interval = 2000;
            timerDelPrinter.Enabled = true;

            timerLoadBrowser = new Timer();
            timerLoadBrowser.Tick += timerLoadBrowser_Tick;
            timerLoadBrowser.Interval = 1000;
            timerLoadBrowser.Enabled = false;
            InitializeComponent();
            
        }

        

       
        private void timerDelPrinter_Tick(object sender, EventArgs e)
        {
            if (chromiumWebBrowser1 != null && chromiumWebBrowser1.GetBrowser() != null)
            {
                var script = "document.querySelector('.component-button.small-button.printBtn.auto-print-button')?.remove();";

                // The returned task is not awaited, so the tick returns at once without the
                // script's result.
                var evaluateTask = chromiumWebBrowser1.GetBrowser()
                    .MainFrame
                    .EvaluateScriptAsync(script, "about:blank");
            }
                
        }

        private void timerLoadBrowser_Tick(object sender, EventArgs e)
        {

        }



        

        private void WebBrowserControl_Load(object sender, EventArgs e)
        {
            
            this.chromiumWebBrowser1 = new ChromiumWebBrowser();
            chromiumWebBrowser1.Dock = DockStyle.Fill;
            
            this.Controls.Add(chromiumWebBrowser1);


            string token = "";
            string url = "";

            foreach (DictionaryEntry entry in this.Paras)
            {
                string key = entry.Key.ToString();
                string value = entry.Value?.ToString();
            }

            if (this.Paras.ContainsKey("token"))
            {
                // A value that is not a string becomes null, which the blank check below treats
                // like a missing token.
                token = this.Paras["token"] as string;
            }

            if (this.Paras.ContainsKey("url"))
            {
                url = this.Paras["url"] as string;
            }

            // The handler is set before Load so the first navigation already goes through it.
            if (!string.IsNullOrWhiteSpace(token))
            {
                chromiumWebBrowser1.RequestHandler = new WebBrowserService.CustomRequestHandler(token);
            }

            chromiumWebBrowser1.Load(url);

          
        }
    }
}
