using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Honeywell.Common;
using Honeywell.DataContract;
using Honeywell.Services;

namespace Honeywell.Controls
{
    /// <summary>
    /// The technical publication of a corrective action or test: its tips and image, and its PDF,
    /// fetched into the temp folder and opened with the system's viewer.
    /// </summary>
    public class TechPubPDF : Form
    {
        private readonly ContextManager _contextManager;
        private readonly TechPubMain techPubMain = new TechPubMain { Dock = DockStyle.Fill };
        private readonly LinkLabel llDocument = new LinkLabel { Dock = DockStyle.Top };

        public TechPubPDF(ContextManager contextManager)
        {
            _contextManager = contextManager;
            Text = "Technical publication";
            Width = 900;
            Height = 700;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(techPubMain);
            Controls.Add(llDocument);
            llDocument.LinkClicked += (s, e) => OpenDocument();
        }

        public TechPubModel Model { get; set; }

        /// <summary>
        /// The file the document was saved to, or null when it has none.
        /// </summary>
        public string DocumentPath { get; private set; }

        public void LoadData()
        {
            techPubMain.Model = Model;
            techPubMain.SetLocale(LanguageManager.Locale);
            techPubMain.LoadData(_contextManager);
            var doc = Model?.TechPubDoc;
            if (doc != null && !string.IsNullOrEmpty(doc.Url))
            {
                string path = Path.Combine(Path.GetTempPath(), "TechPub_" + doc.Id + ".pdf");
                new DRService(_contextManager).GetTechPubPdf(doc.Url, path);
                DocumentPath = File.Exists(path) ? path : null;
            }
            llDocument.Text = doc?.Name ?? string.Empty;
            llDocument.Enabled = DocumentPath != null;
        }

        private void OpenDocument()
        {
            Process.Start(new ProcessStartInfo(DocumentPath) { UseShellExecute = true });
        }
    }

    /// <summary>
    /// Asks, after a corrective action was performed, whether it fixed the fault.
    /// </summary>
    public class CorrectiveActionValidationPage : Form
    {
        private readonly CorrectiveActionValidationStep step = new CorrectiveActionValidationStep { Dock = DockStyle.Fill };

        public CorrectiveActionValidationPage()
        {
            Text = string.Empty;
            ClientSize = step.Size;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            step.SetLocale(LanguageManager.Locale);
            Controls.Add(step);
        }

        public CorrectiveActionValidation GetValidatedOption()
        {
            return step.ValidatedOption;
        }
    }
}
