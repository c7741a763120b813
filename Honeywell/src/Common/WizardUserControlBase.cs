using System;
using System.Drawing;
using System.Windows.Forms;

namespace Honeywell.Common
{
    /// <summary>
    /// Hosts the pages of a wizard one at a time, keeps the step reached, and
    /// shows a loading sign while a page works. StartLoading and EndLoading may be called from a
    /// worker thread.
    /// </summary>
    public class WizardUserControlBase : UserControl
    {
        private readonly Label loading;

        public event WizardPageChangeHandler WizardPageChangeEvent;

        public WizardUserControlBase()
        {
            loading = new Label
            {
                Image = Properties.Resources.loading,
                ImageAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Fill,
                Visible = false
            };
            Controls.Add(loading);
        }

        public ContextManager ContextManager { get; set; }

        public WizardImagePosition GraphicPanelImagePosition { get; set; }

        /// <summary>
        /// Manifest resource name of the wizard's image.
        /// </summary>
        public string GraphicPanelImageResource { get; set; }

        public Color GraphicPanelGradientColor { get; set; }

        public WizardSteps CurrentStep { get; private set; }

        public WizardPage CurrentPage { get; private set; }

        public void SetStep(WizardSteps step)
        {
            CurrentStep = step;
        }

        /// <summary>
        /// Shows the page in place of the current one.
        /// </summary>
        public void GoNext(WizardPage page)
        {
            SuspendLayout();
            if (CurrentPage != null && CurrentPage != page)
            {
                Controls.Remove(CurrentPage);
            }
            CurrentPage = page;
            page.Dock = DockStyle.Fill;
            if (!Controls.Contains(page))
            {
                Controls.Add(page);
            }
            loading.BringToFront();
            page.Visible = true;
            ResumeLayout();
            page.LoadIfDeferred();
        }

        public void StartLoading()
        {
            RunOnUi(() =>
            {
                loading.Visible = true;
                loading.BringToFront();
                Cursor = Cursors.WaitCursor;
            });
        }

        public void EndLoading()
        {
            RunOnUi(() =>
            {
                loading.Visible = false;
                Cursor = Cursors.Default;
            });
        }

        private void RunOnUi(Action action)
        {
            if (InvokeRequired)
            {
                BeginInvoke(action);
            }
            else
            {
                action();
            }
        }

        public void Raise_WizardPageChangeEvent(WizardPageChangeArgs e)
        {
            WizardPageChangeEvent?.Invoke(this, e);
        }

        public virtual void SetLocale(string locale)
        {
            LanguageManager.Locale = locale;
        }
    }

    /// <summary>
    /// A page of a wizard.
    /// </summary>
    public class WizardPage : UserControl
    {
        public WizardPage()
        {
        }

        public WizardPage(WizardUserControlBase parent, WizardPageType pageType = WizardPageType.Intermediate)
        {
            ParentWizardForm = parent;
            PageType = pageType;
        }

        public WizardUserControlBase ParentWizardForm { get; }

        private bool loadDeferred;

        /// <summary>
        /// Mono may create a page's window while the page is being built, before its wizard hosts
        /// it; its Load then waits until the wizard shows it, as on Windows.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (ParentWizardForm != null && Parent == null)
            {
                loadDeferred = true;
                return;
            }
            base.OnLoad(e);
        }

        internal void LoadIfDeferred()
        {
            if (loadDeferred)
            {
                loadDeferred = false;
                base.OnLoad(EventArgs.Empty);
            }
        }

        public WizardPageType PageType { get; }

        /// <summary>
        /// Tells the user that the page could not get its data; may be called from a worker.
        /// </summary>
        public void ShowError(string message = null)
        {
            MessageBox.Show(message ?? LanguageManager.GetByKey("WizardPage.Error", "Failed to load data from the diagnostic service."),
                string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
