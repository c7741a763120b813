namespace VDS.Pages
{
    partial class InternalWebBrowserPage
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // InternalWebBrowserPage
            // 
            this.Name = "InternalWebBrowserPage";
            this.Size = new System.Drawing.Size(1288, 818);
            this.ResumeLayout(false);
        }
    }
}
