/*
 * Window that fills its client area with a WebBrowserControl created after InitializeComponent;
 * that control's own Load event then builds and navigates the browser.
 */
using System;
using System.Windows.Forms;

namespace ChromeWebBrowser
{
    public partial class WebBrowserForm : Form
    {
        public WebBrowserForm()
        {
            InitializeComponent();

            var page = new WebBrowserControl();
            
            page.Dock = DockStyle.Fill;
            
            Controls.Add(page);
            this.ResumeLayout(false);
        }

        

        private void Form1_Load(object sender, EventArgs e)
        {

        }
    }
}
