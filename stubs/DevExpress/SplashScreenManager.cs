// Stand-in for DevExpress's SplashScreenManager (not served): shows a small borderless wait form,
// centred on the parent form, with a caption and a description, while work goes on.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager
    {
        private readonly Form parentForm;
        private Form waitForm;
        private Label caption;
        private Label description;

        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
        }

        /// <summary>Milliseconds the form stays after CloseWaitForm; kept for the callers.</summary>
        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible
        {
            get { return waitForm != null && waitForm.Visible; }
        }

        public void ShowWaitForm()
        {
            if (IsSplashFormVisible)
            {
                return;
            }
            caption = new Label { Dock = DockStyle.Top, Height = 28, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold), TextAlign = ContentAlignment.MiddleLeft };
            description = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleLeft };
            waitForm = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedSingle,
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                Size = new Size(260, 80),
                StartPosition = parentForm != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen
            };
            waitForm.Controls.Add(description);
            waitForm.Controls.Add(caption);
            waitForm.Show(parentForm);
            waitForm.Refresh();
        }

        public void CloseWaitForm()
        {
            waitForm?.Close();
            waitForm?.Dispose();
            waitForm = null;
        }

        public void SetWaitFormCaption(string text)
        {
            if (caption != null)
            {
                caption.Text = text;
            }
        }

        public void SetWaitFormDescription(string text)
        {
            if (description != null)
            {
                description.Text = text;
            }
        }
    }
}
