using System.Windows.Forms;
using Honeywell.Common;

namespace Honeywell
{
    /// <summary>
    /// The main window's fault case page: it hosts a new wizard for each fault case that its
    /// Control is asked to show.
    /// </summary>
    public class HoneywellPage : UserControl
    {
        public HoneywellPage()
        {
            Control = new HoneywellController();
        }

        public HoneywellController Control { get; }

        public WizardMain Wizard { get; private set; }

        /// <summary>
        /// Replaces the page's wizard by a new one for the model and starts it.
        /// </summary>
        public void ShowWizard(IHoneywellModel model)
        {
            if (Wizard != null)
            {
                Controls.Remove(Wizard);
                Wizard.Dispose();
            }
            if (!string.IsNullOrEmpty(model.LanguageCode))
            {
                LanguageManager.Locale = model.LanguageCode;
            }
            Wizard = new WizardMain
            {
                Dock = DockStyle.Fill,
                ContextManager = new ContextManager(model)
            };
            // The pages it builds when first shown read the model.
            Wizard.Model = model;
            Controls.Add(Wizard);
            Wizard.Start(model);
        }
    }

    /// <summary>
    /// Joins the page and the model of the fault case it shows.
    /// </summary>
    public class HoneywellController
    {
        public HoneywellPage View { get; private set; }

        public IHoneywellModel Model { get; private set; }

        public void SetView(HoneywellPage view)
        {
            View = view;
        }

        public void SetModel(IHoneywellModel model)
        {
            Model = model;
        }

        public void ShowHoneywell(IHoneywellModel model)
        {
            Model = model;
            View.ShowWizard(model);
        }
    }
}
