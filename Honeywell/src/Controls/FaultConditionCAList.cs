/*
 * Shows a fault condition's corrective-action entries (Ca) as a vertical list of row controls
 * under a header, and lets the user switch between a short list and the full list. BindData
 * rebuilds every row from CurrentFaultCondition; the toggle button flips ShowAll and calls
 * BindData again. A resize handler keeps each row as wide as the flow panel. Clicking a row's
 * instruction link opens a modal TechPubPDF viewer for that entry's first document. DisplayMode
 * reaches the header at once but reaches rows only when they are created, so set it before calling
 * BindData.
 */
using Honeywell.Common;
using Honeywell.DataContract;
using Honeywell.DataContract.FaultConditionModel;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Honeywell.Controls
{
    public partial class FaultConditionCAList : UserControl
    {
        /// <summary>
        /// Backing field for DisplayMode; the setter also copies the value to the header.
        /// </summary>
        private ListDisplayMode _displayMode;
        private TechPubPDF techPubPage;

        /// <summary>
        /// When false, BindData hides low-likelihood entries whose Value is 3 and stops after five
        /// rows.
        /// </summary>
        public bool ShowAll { get; set; }

        public FaultCondition CurrentFaultCondition { get; set; }
        public ListDisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                _displayMode = value;
                fccHeader.DisplayMode = value;
            }
        }

        public FaultConditionCAList()
        {
            InitializeComponent();
            this.SetLocale(LanguageManager.Locale);
        }

        /// <summary>
        /// Clears the old rows first, so calling it again never duplicates rows; a null condition
        /// or an empty Cas leaves the list empty.
        /// </summary>
        public void BindData()
        {
            this.flpRows.Controls.Clear();
            FaultCondition fc = this.CurrentFaultCondition;
            if (fc == null)
            {
                return;
            }
            if (fc.Cas != null && fc.Cas.Count > 0)
            {
                int index = 0;
                foreach (Ca ca in fc.Cas)
                {
                    // An entry is hidden only if both tests hold: for example, Likelihood 40 with
                    // Value 3 is hidden, but Likelihood 40 with Value 2 is shown.
                    if (!this.ShowAll && ca.Likelihood <= 50 && ca.Value == 3)
                    {
                        continue;
                    }
                    AddCaItem(fc, index, ca);
                    // Counts only rows actually added, so the stripes and the cap follow displayed
                    // positions, not positions in Cas.
                    ++index;
                    // Skipped entries don't count toward the cap, so the fifth shown row ends the
                    // loop.
                    if (!this.ShowAll && index == 5)
                    {
                        break;
                    }
                }
            }
        }

        private void AddCaItem(FaultCondition fc, int index, Ca ca)
        {
            FaultConditionCAItem faultConditionCAItem = new FaultConditionCAItem();
            faultConditionCAItem.Margin = new Padding(0);
            faultConditionCAItem.BindData(ca, fc);
            // Sets the starting width from the panel; flpRows_Resize keeps it in step afterwards.
            faultConditionCAItem.Width = flpRows.Width;
            faultConditionCAItem.DisplayMode = DisplayMode;
            // Even indexes are grey (222) and odd indexes are white, so the first row is grey.
            Color backColor = index % 2 == 0 ? Color.FromArgb(222, 222, 222) : Color.FromArgb(255, 255, 255);
            faultConditionCAItem.BackColor = backColor;
            // The lambda captures this row's entry, so the shared handler knows which documents to
            // open.
            faultConditionCAItem.llInstruction.LinkClicked += (sender, EventArgs) => this.llInstruction_LinkClicked(sender, EventArgs, ca);
            // The link is enabled only when the entry has at least one document.
            if (ca != null && ca.Docs != null && ca.Docs.Count > 0)
            {
                faultConditionCAItem.EnableInstruction();
            }
            else
            {
                faultConditionCAItem.DisableInstruction();
            }
            flpRows.Controls.Add(faultConditionCAItem);
        }

        public void BlockActions()
        {
            // Takes a snapshot list, then forwards the call to each current row; rows created by a
            // later BindData are new controls and are not blocked.
            var items = this.flpRows.Controls.OfType<FaultConditionCAItem>().ToList();
            foreach (FaultConditionCAItem faultConditionCAItem in items)
            {
                faultConditionCAItem.BlockActions();
            }
        }

        /// <summary>
        /// Flips the mode and sets the button text from the language key, or the built-in text if
        /// the key is missing. It then rebinds so the new filter takes effect.
        /// </summary>
        private void btnToggleShowAll_Click(object sender, EventArgs e)
        {
            if (!this.ShowAll)
            {
                this.ShowAll = true;
                if (!LanguageManager.TrySet("ShowLess", i => this.btnToggleShowAll.Text = i))
                    this.btnToggleShowAll.Text = "显示更少";
            }
            else
            {
                this.ShowAll = false;
                if (!LanguageManager.TrySet("ShowMore", i => this.btnToggleShowAll.Text = i))
                    this.btnToggleShowAll.Text = "显示更多";
            }
            this.BindData();
        }

        private void flpRows_Resize(object sender, EventArgs e)
        {
            foreach (Control control in this.flpRows.Controls)
            {
                control.Width = this.flpRows.Width;
            }
        }

        /// <summary>
        /// With no documents, it shows a notice (localized if the key resolves) and returns.
        /// Otherwise it opens the first document modally.
        /// </summary>
        private void llInstruction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e, Ca ca)
        {
            if (ca != null)
            {
                if (ca.Docs.Count == 0)
                {
                    if (!LanguageManager.TrySet("FaultConditionCAList.noOperationDoc", (text) => MessageBox.Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk)))
                        MessageBox.Show("暂无操作指导", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The grandparent is expected to be a WizardPage, whose form supplies the context
                // manager for the viewer.
                var wizard = this.Parent.Parent as WizardPage;
                techPubPage = new TechPubPDF(wizard.ParentWizardForm.ContextManager)
                {
                    Model = new TechPubModel()
                    {
                        TechPubDoc = ca.Docs.FirstOrDefault()
                    }
                };
                // The data is loaded before ShowDialog so the dialog opens with its content.
                techPubPage.LoadData();
                techPubPage.ShowDialog();
            }
        }

        /// <summary>
        ///   服务于语言
        /// </summary>
        /// <param name="locale"></param>
        public void SetLocale(string locale)
        {
            // Text changes only when the key resolves; otherwise the designer text stays. The
            // locale argument is used only by the header.
            LanguageManager.TrySet("FaultConditionCAList.lCaption", c => this.lCaption.Text = c);
            LanguageManager.TrySet("FaultConditionCAList.btnToggleShowAll", c => this.btnToggleShowAll.Text = c);
            this.fccHeader.SetLocale(locale);
        }
    }
}
