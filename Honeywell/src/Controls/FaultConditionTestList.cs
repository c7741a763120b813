/*
 * Shows a fault condition's tests as a striped vertical list of row controls under a header.
 * Selected tests (Value > 0) are always shown first, most recently updated first. Unselected tests
 * follow; in short mode only those with Benefit above 80 appear, and at most five of them. The
 * toggle button flips ShowAll and rebuilds the list. The resize handler keeps rows as wide as the
 * panel. An instruction link opens a modal TechPubPDF viewer that receives the test's details,
 * first document and TestId. Localization happens only when SetLocale is called.
 */
using Honeywell.Common;
using Honeywell.DataContract;
using Honeywell.DataContract.FaultConditionModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Honeywell.Controls
{
    public partial class FaultConditionTestList : UserControl
    {
        /// <summary>
        /// Backing field for DisplayMode; the setter also copies the value to the header.
        /// </summary>
        private ListDisplayMode _displayMode;
        private TechPubPDF techPubPage;

        public bool ShowAll { get; set; }

        public FaultCondition CurrentFaultCondition { get; set; }
        public ListDisplayMode DisplayMode
        {
            get { return _displayMode; }
            set
            {
                _displayMode = value;
                fctHeader.DisplayMode = value;
            }
        }

        public FaultConditionTestList()
        {
            InitializeComponent();
            // Starts in short mode, with unselected tests filtered and capped.
            this.ShowAll = false;
        }

        public void BindData()
        {
            // Removing the old rows first lets repeated calls rebuild the list without duplicates;
            // a null condition or no tests leaves it empty.
            this.flpRows.Controls.Clear();
            FaultCondition fc = this.CurrentFaultCondition;
            if (fc == null)
            {
                return;
            }
            if (fc.Tests != null && fc.Tests.Count > 0)
            {
                var index = 0;
                var selectedTests = new List<Test>();
                var dataSourceTests = new List<Test>();
                foreach (Test test in fc.Tests)
                {
                    // Selected tests are kept whatever their Benefit. In short mode an unselected
                    // test needs Benefit above 80, so a Benefit of exactly 80 is left out.
                    if (test.Value > 0)
                        selectedTests.Add(test);
                    else if (test.Benefit > 80 || this.ShowAll)
                        dataSourceTests.Add(test);
                }
                
                //最近勾选的第一
                selectedTests = selectedTests.OrderByDescending(t => t.UpdatedTime).ToList();
                // Used to offset the cap so that selected rows never count against the five-row
                // limit.
                var firstClickedTestsCount = selectedTests.Count;
                foreach (Test test in selectedTests)
                {
                    AddTestItem(fc, index, test);
                    ++index;
                }
                foreach (Test test in dataSourceTests)
                {
                    AddTestItem(fc, index, test);
                    ++index;
                    // The cap is the selected count plus five. For example, with 3 selected the
                    // loop stops at index 8, after five unselected rows. In ShowAll mode it never
                    // fires, and with fewer candidates the loop simply ends.
                    if (!this.ShowAll && index == firstClickedTestsCount + 5)
                    {
                        break;
                    }
                }
            }
        }

        private void AddTestItem(FaultCondition fc, int index, Test test)
        {
            FaultConditionTestItem faultConditionTestItem = new FaultConditionTestItem();
            faultConditionTestItem.Margin = new Padding(0);
            faultConditionTestItem.BindData(test, fc);
            faultConditionTestItem.Width = flpRows.Width;
            faultConditionTestItem.DisplayMode = DisplayMode;
            // The index runs on across both groups, so stripes alternate without restarting; index
            // 0 is grey and index 1 is white.
            Color backColor = index % 2 == 0 ? Color.FromArgb(222, 222, 222) : Color.FromArgb(255, 255, 255);
            faultConditionTestItem.BackColor = backColor;
            // The lambda captures this test, so the handler gets its details and documents.
            faultConditionTestItem.llInstruction.LinkClicked += (sender, EventArgs) => this.llInstruction_LinkClicked(sender, EventArgs, test);
            // The link is enabled only when the test has at least one document.
            if (test != null &&  test.Docs != null && test.Docs.Count > 0)
            {
                faultConditionTestItem.EnableInstruction();
            }
            else
            {
                faultConditionTestItem.DisableInstruction();
            }
            flpRows.Controls.Add(faultConditionTestItem);
        }

        public void BlockActions()
        {
            // Takes a snapshot, then forwards the call to each current row; rows built by a later
            // BindData are not blocked.
            var items = this.flpRows.Controls.OfType<FaultConditionTestItem>().ToList();
            foreach (FaultConditionTestItem faultConditionTestItem in items)
            {
                faultConditionTestItem.BlockActions();
            }
        }

        private void llInstruction_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e, Test test)
        {
            if (test != null)
            {
                // Shows a fixed notice with no language lookup, then returns before opening the
                // viewer.
                if (test.Docs.Count == 0)
                {
                    MessageBox.Show("暂无操作指导", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // The grandparent is expected to be a WizardPage, whose form supplies the context
                // manager.
                var wizard = this.Parent.Parent as WizardPage;
                techPubPage = new TechPubPDF(wizard.ParentWizardForm.ContextManager)
                {
                    Model = new TechPubModel()
                    {
                        Details = test.Details,
                        TechPubDoc = test.Docs.FirstOrDefault(),
                        TestId= test.TestId
                    }
                };
                // The model is loaded before the modal dialog is shown.
                techPubPage.LoadData();
                techPubPage.ShowDialog();
            }
        }
        /// <summary>
        /// Flips the mode and sets the button text from the language key, or the built-in text if
        /// the key is missing. It then rebinds so the filter and cap are applied again.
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
            // Matches every row to the panel width so the rows fill the panel after a resize.
            foreach (Control control in this.flpRows.Controls)
            {
                control.Width = this.flpRows.Width;
            }
        }
        /// <summary>
        ///   服务于语言
        /// </summary>
        /// <param name="locale"></param>
        public void SetLocale(string locale)
        {
            // Text changes only when the key resolves; otherwise the designer text stays. The
            // locale argument goes only to the header.
            LanguageManager.TrySet("FaultConditionTestList.lCaption", c => this.lCaption.Text = c);
            LanguageManager.TrySet("FaultConditionTestList.btnToggleShowAll", c => this.btnToggleShowAll.Text = c);
            this.fctHeader.SetLocale(locale);
        }
    }
}
