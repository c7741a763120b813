using CefSharp.WinForms;

namespace WebBrowserService
{
    partial class frmSimpleCefWebBrowser
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            browser = new ChromiumWebBrowser();
            this.timerDelPrinter = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();

            // 
            // browser
            // 
            this.browser.ActivateBrowserOnCreation = false;
            this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.Margin = new System.Windows.Forms.Padding(2);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(883, 658);
            this.browser.TabIndex = 0;

            // 
            // timerDelPrinter
            // 
            this.timerDelPrinter.Tick += new System.EventHandler(this.timerDelPrinter_Tick);
            // 
            // frmSimpleCefWebBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 658);
            this.Controls.Add(this.browser);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmSimpleCefWebBrowser";
            this.Text = "frmSimpleCefWebBrowser";
            this.Load += new System.EventHandler(this.frmSimpleCefWebBrowser_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private ChromiumWebBrowser browser;
        private System.Windows.Forms.Timer timerDelPrinter;
    }
}
