/*
 * Shows a paged list of fault conditions on a wizard page, with a collapsible filter panel above
 * the rows and paging controls below them. Apply and Reset copy the filter choices into private
 * fields. Two BackgroundWorkers read those fields and call DRService off the UI thread: bwWorker
 * does a full reload of the rows, the page list and the symptom and corrective-action lists, and
 * bwPageChange fetches a single page. Each completion handler rebuilds the rows through BindData
 * and PopulateTable, then re-enables the controls that BlockActions disabled before the worker
 * started.
 */
using Honeywell.Common;
using Honeywell.Controls;
using Honeywell.DataContract;
using Honeywell.Services;
using NLog;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Honeywell
{
    public partial class FaultConditionListPage : WizardPage
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Zero-based index of the page being shown; cbCurrentPage shows the same page one-based,
        /// so index 0 appears as 1.
        /// </summary>
        private int _pageNumber;
        /// <summary>
        /// Page count reported by the service; the full reload raises a reported 0 to 1 so that the
        /// page list is never empty.
        /// </summary>
        private long _totalPages;
        /// <summary>
        /// One-based page numbers 1.._totalPages, used as the DataSource of cbCurrentPage.
        /// </summary>
        private List<int> _pages;
        /// <summary>
        /// True while the filter panel is collapsed to a splitter distance of 35; false while it is
        /// expanded to 200.
        /// </summary>
        private bool _splitterRetracted = true;
        private ComboBox _selectedPageComboBox;
        /// <summary>
        /// Set after the first full reload so that the filter combo boxes are bound to the symptom
        /// and corrective-action lists only once.
        /// </summary>
        private bool _filtersLoaded;
        /// <summary>
        /// -1 means no corrective-action filter; the same applies to _initialSymptomId. Apply and
        /// Reset both fall back to -1.
        /// </summary>
        private long _correctiveActionId = -1;
        private long _initialSymptomId = -1;
        private FaultConditionList _fcList;
        private List<FaultConditionModel.Symptom> _symptoms;
        private List<FaultConditionModel.CorrectiveAction> _correctiveActions;
        private bool _repeat;
        private string _faultCaseStatus;
        private string _VIN;
        private bool _closed;
        private DateTime? _startDate;
        private DateTime? _endDate;
        /// <summary>
        /// Height of the screen that holds the page. It is passed to the service on every fetch and
        /// re-read each time the page is activated.
        /// </summary>
        private int _screenHeight;

        public FaultConditionListPage(WizardUserControlBase parent, WizardPageType pageType) : base(parent, pageType)
        {
            // InitializeComponent has to run first, because the statements below use controls that
            // it creates.
            InitPage();
            ParentWizardForm.WizardPageChangeEvent += ParentWizardForm_WizardPageChangeEvent;
            if (!DesignMode)
            {
                // The layout stays hidden until the first load finishes;
                // bwWorker_RunWorkerCompleted shows it again.
                tlpLayout.Visible = false;
            }

            // Pressing Enter in the VIN box applies the filters as if Apply had been clicked.
            this.filterControl.tbVIN.KeyPress += TbVIN_KeyPress;
            _screenHeight = Screen.FromControl(tlpLayout).Bounds.Height;
            bFilters.Visible = false;
        }

        private void TbVIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                this.filterControl.btnApply.PerformClick();
            }
        }

        /// <summary>
        /// Reacts to every wizard page switch, not only switches that involve this page.
        /// </summary>
        private void ParentWizardForm_WizardPageChangeEvent(object sender, WizardPageChangeArgs e)
        {
            if (e.ActivatedPage == this)
            {
                // On activation the filter panel collapses, the invalid-symptom notice is
                // refreshed and the list reloads. Passing refresh=true hides only the row panel,
                // not the whole layout.
                _screenHeight = Screen.FromControl(tlpLayout).Bounds.Height;
                _splitterRetracted = true;
                scSplitter.SplitterDistance = 35;
                HandleInvalidSymptoms();
                LoadFaultConditionListPage(true);
            }
            else
            {
                // When another page becomes active this layout is hidden, so the next load starts
                // from a hidden state.
                tlpLayout.Visible = false;
            }
        }

        public void InitPage()
        {
            InitializeComponent();
        }

        private void InitialData()
        {
            DRHelper drHelper = new DRHelper(ParentWizardForm.ContextManager);
        }

        private void HandleInvalidSymptoms()
        {
            // The notice starts hidden and is shown only when the last VDS response lists at least
            // one invalid symptom.
            lInvalidSymptomsPrompt.Visible = false;
            var vdsResponse = ((WizardMain)ParentWizardForm).VdsResponse;
            if (vdsResponse != null && vdsResponse.InvalidSymptoms != null && vdsResponse.InvalidSymptoms.Count > 0)
            {
                // Aggregate joins the codes with single spaces; for example "A", "B", "C" becomes
                // "A B C". It is only reached for a non-empty list, because Aggregate has no seed.
                var invalidSymptomsMessage = String.Format("Attention, follow fault codes are out of range： {0}", vdsResponse.InvalidSymptoms.Aggregate((i, j) => i + " " + j));
                this.lInvalidSymptomsPrompt.Text = invalidSymptomsMessage;
                lInvalidSymptomsPrompt.Visible = true;
            }
        }

        private void FaultConditionListPage_Load(object sender, EventArgs e)
        {
            // Builds the fixed header row at y = -1. PopulateTable finds it by the name
            // "ucFCItem_header" and keeps it while it replaces every other row.
            FaultConditionItem item = new FaultConditionItem(true);
            item.Location = new Point(1, -1);
            item.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
            item.Width = scSplitter.Panel2.Width - 20;
            item.Name = "ucFCItem_header";
            item.BackColor = Color.FromArgb(159, 189, 207);
            item.TabIndex = 0;

            item.SetHeader();

            item.SetLocale(LanguageManager.Locale);
            scSplitter.Panel2.Controls.Add(item);

            // The paging handlers are wired here. LoadFaultConditionListPage detaches
            // SelectedPageComboBox_ValueChanged again right away, and the worker's completion
            // handler reattaches it.
            btnPreviousPage.Click += PreviousPageButton_Click;
            cbCurrentPage.SelectedValueChanged += SelectedPageComboBox_ValueChanged;
            btnNextPage.Click += NextPageButton_Click;
            this.filterControl.btnApply.Click += btnApply_Click;
            this.filterControl.btnReset.Click += btnReset_Click;
            // The VIN filter starts from the wizard model's VIN, so the first load is already
            // narrowed to it.
            _VIN = ((WizardMain)ParentWizardForm).Model.Vin;
            this.filterControl.tbVIN.Text = _VIN;
            LoadFaultConditionListPage();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            // Clears every filter field to its "no filter" value (-1 ids, null dates and status)
            // and resets the matching controls. It then re-applies the model's VIN, the same way
            // the first load does.
            _pageNumber = 0;
            _repeat = false;
            _faultCaseStatus = null;
            _correctiveActionId = -1;
            _initialSymptomId = -1;
            _VIN = null;
            _closed = false;
            _startDate = null;
            _endDate = null;

            this.filterControl.cbRepeatStatus.SelectedIndex = -1;
            this.filterControl.tbVIN.Text = null;
            this.filterControl.cbFaultCaseStatus.SelectedIndex = -1;
            this.filterControl.cbClosingStatus.SelectedIndex = -1;
            this.filterControl.dtpStartDate.Value = DateTime.Today;
            this.filterControl.dtpStartDate.Checked = false;
            this.filterControl.dtpEndDate.Value = DateTime.Today;
            this.filterControl.dtpEndDate.Checked = false;
            this.filterControl.cbCorrectiveAction.SelectedIndex = -1;
            this.filterControl.cbInitialSymptom.SelectedIndex = -1;

            _VIN = ((WizardMain)ParentWizardForm).Model.Vin;
            this.filterControl.tbVIN.Text = _VIN;
            _splitterRetracted = true;
            scSplitter.SplitterDistance = 35;
            LoadFaultConditionListPage(true);
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            // Any new filter set restarts at the first page.
            _pageNumber = 0;
            // Repeat filtering is on only when the second item (index 1) is selected.
            _repeat = filterControl.cbRepeatStatus.SelectedIndex == 1;
            _VIN = filterControl.tbVIN.Text;
            _faultCaseStatus = FaultCaseStatus.GetFaultCaseStatus(filterControl.cbFaultCaseStatus.SelectedItem?.ToString());
            // Only the item text "Closed" sets _closed; no selection or any other item leaves it
            // false.
            _closed = filterControl.cbClosingStatus.SelectedItem?.ToString() == "Closed"; 
            _startDate = filterControl.dtpStartDate.Checked ? filterControl.dtpStartDate.Value : null;
            _endDate = filterControl.dtpEndDate.Checked ? filterControl.dtpEndDate.Value : null;
            var correctiveActionName = filterControl.cbCorrectiveAction.SelectedItem?.ToString();
            // The name is mapped back to its id through the list loaded by bwWorker. The combo box
            // was bound from that same list in BindData, so its names are expected to match an
            // entry.
            _correctiveActionId = string.IsNullOrEmpty(correctiveActionName) ? -1 : _correctiveActions.First(s => s.Name == correctiveActionName).CaId;
            var initialSymptomName = filterControl.cbInitialSymptom.SelectedItem?.ToString();
            _initialSymptomId = string.IsNullOrEmpty(initialSymptomName) ? -1 : _symptoms.First(s => s.Name == initialSymptomName).SymptomId;
            _splitterRetracted = true;
            scSplitter.SplitterDistance = 35;
            LoadFaultConditionListPage(true);
        }

        /// <summary>
        /// Runs when the user picks a page, and also when Next or Previous set SelectedItem. The
        /// selected one-based number becomes the zero-based _pageNumber; for example, picking 4
        /// gives 3.
        /// </summary>
        private void SelectedPageComboBox_ValueChanged(object sender, EventArgs e)
        {
            ParentWizardForm.StartLoading();
            _pageNumber = (int)((ComboBox)sender).SelectedItem - 1;
            BlockActions();
            // Only the rows are refetched. The page list and the filter lists stay as they are.
            bwPageChange.RunWorkerAsync();
        }

        /// <summary>
        /// Moves the index and selects the matching one-based entry. That selection raises
        /// SelectedPageComboBox_ValueChanged, which does the fetch; for example, going from index 2
        /// selects 4 and leads to a fetch of index 3.
        /// </summary>
        private void NextPageButton_Click(object sender, EventArgs e)
        {
            _pageNumber++;
            cbCurrentPage.SelectedItem = _pageNumber + 1;
        }

        private void PreviousPageButton_Click(object sender, EventArgs e)
        {
            _pageNumber--;
            cbCurrentPage.SelectedItem = _pageNumber + 1;
        }

        /// <summary>
        /// The id of the clicked row is converted to int and passed to the wizard to open that
        /// fault condition's summary.
        /// </summary>
        void FaultConditionListItem_Click(object sender, EventArgs e, long id)
        {
            ((WizardMain)ParentWizardForm).GotoFCSummary(Convert.ToInt32(id));
        }

        /// <summary>
        /// Toggles the filter panel between expanded (distance 200) and collapsed (distance 35).
        /// </summary>
        private void bFilters_Click_1(object sender, EventArgs e)
        {
            if (_splitterRetracted)
            {
                scSplitter.SplitterDistance = 200;
                _splitterRetracted = false;
            }
            else
            {
                scSplitter.SplitterDistance = 35;
                _splitterRetracted = true;
            }
        }

        private int PopulateTable(FaultConditionList fcList)
        {
            // Removes and disposes every row except the header. ToList copies the rows first, so
            // the Controls collection is not changed while it is being enumerated.
            foreach (FaultConditionItem item in scSplitter.Panel2.Controls.OfType<FaultConditionItem>().ToList())
            {
                if (item.Name != "ucFCItem_header")
                {
                    scSplitter.Panel2.Controls.Remove(item);
                    item.Dispose();
                }
            }

            // Rows start 50 pixels down, below the header. Each row is placed at controlRow - 1,
            // and controlRow then grows by that row's height; with 30-pixel rows they land at 49,
            // 79, 109 and so on.
            int controlRow = 50;
            int controlCount = 1;

            foreach (var fc in fcList.Content)
            {
                FaultConditionItem faultConditionItem = new FaultConditionItem(false);
                faultConditionItem.Anchor = ((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right);
                faultConditionItem.Location = new Point(1, -1 + controlRow);
                faultConditionItem.Width = scSplitter.Panel2.Width - 20;
                faultConditionItem.Name = "ucFCItem_row_" + controlCount;
                faultConditionItem.TabIndex = controlCount++;
                faultConditionItem.SetData(fc);

                faultConditionItem.SetClickEvent(FaultConditionListItem_Click);
                scSplitter.Panel2.Controls.Add(faultConditionItem);
                controlRow += faultConditionItem.Height;
            }

            // Returns the y offset just below the last row, which is 50 when the list is empty.
            return controlRow;
        }

        private void bwWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                DRService drService = new DRService(ParentWizardForm.ContextManager);
                // Fetches the page in _pageNumber with a fixed page size of 10, using the filter
                // fields set by Apply or Reset.
                _fcList = drService.GetFaultConditionList(_pageNumber, 
                    10, 
                    true, 
                    _closed,
                    _repeat,
                    _startDate,
                    _endDate,
                    _faultCaseStatus,
                    _correctiveActionId,
                    _initialSymptomId,
                    _VIN,
                    "galbera",
                           _screenHeight);
                _totalPages = _fcList.TotalPages == 0 ? 1 : _fcList.TotalPages;
                _pages = new List<int>();
                for (int i = 1; i <= _totalPages; i++)
                {
                    _pages.Add(i);
                }
                // The symptom and corrective-action lists are fetched on every full reload.
                // BindData binds them to the filter only the first time.
                _symptoms = drService.GetSymptoms();
                _correctiveActions = drService.GetCorrectiveActions();
            }
            catch(Exception ex) {
                // Errors are logged and reported here, so the completion handler still runs and
                // re-enables the controls.
                Logger.Error(String.Format("Class: {0}; Method: {1}; Error: {2}, Detail: {3}", this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex, ex.Message));
                ShowError();
            }
        }

        private void bwWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Shown before the rows are added: Mono anchors a row to a hidden panel's stale width.
            tlpLayout.Visible = true;
            scSplitter.Panel2.Visible = true;
            BindData();
            ParentWizardForm.EndLoading();
            UnblockActions();
            // Reattached only after BindData has set the DataSource and SelectedItem. Those
            // assignments therefore do not start a page fetch of their own.
            cbCurrentPage.SelectedValueChanged += SelectedPageComboBox_ValueChanged;
            // This runs after UnblockActions so that it narrows what that method enabled. For
            // example, with 5 pages on index 4, Next is disabled; with a single page, the combo
            // box is disabled.
            btnNextPage.Enabled = !(_pageNumber + 1 == _totalPages);
            btnPreviousPage.Enabled = !(_pageNumber == 0);
            cbCurrentPage.Enabled = !(_totalPages == 1 || _totalPages == 0);
        }

        private void LoadFaultConditionListPage(bool refresh = false)
        {
            Logger.Info("LoadFaultConditionListPage start");
            if (refresh)
            {
                // A refresh hides only the row panel; a first load hides the whole layout.
                scSplitter.Panel2.Visible = false;
            }
            else {
                tlpLayout.Visible = false;
            }
            // Detached before the data source is cleared. Clearing and rebinding the combo box
            // would otherwise raise the handler and start a page fetch alongside this reload.
            cbCurrentPage.SelectedValueChanged -= SelectedPageComboBox_ValueChanged;
            cbCurrentPage.DataSource = null;
            ParentWizardForm.StartLoading();
            BlockActions();
            bwWorker.RunWorkerAsync();
        }

        /// <summary>
        /// With pageChange set, only the rows are rebuilt. The combo box already holds the page the
        /// user selected, and the filter lists are unchanged.
        /// </summary>
        private void BindData(bool pageChange = false)
        {
            try
            {
                int controlRow = PopulateTable(_fcList);
                if (pageChange)
                {
                    return;
                }
                cbCurrentPage.DataSource = _pages;
                // Selects the current page one-based; after Apply or Reset this is page 1.
                cbCurrentPage.SelectedItem = _pageNumber + 1;
                if (!_filtersLoaded)
                {
                    _filtersLoaded = true;
                    this.filterControl.BindData(_symptoms, _correctiveActions);
                }

                // Every full reload leaves the filter panel collapsed.
                scSplitter.SplitterDistance = 35;
            }
            catch (Exception ex)
            {
                Logger.Error(String.Format("Class: {0}; Method: {1}; Error: {2}, Detail: {3}", this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex, ex.Message));
                ShowError();
            }
        }

        private void bwPageChange_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                DRService drService = new DRService(ParentWizardForm.ContextManager);
                _fcList = drService.GetFaultConditionList(_pageNumber,
                    10,
                    true,
                    _closed,
                    _repeat,
                    _startDate,
                    _endDate,
                    _faultCaseStatus,
                    _correctiveActionId,
                    _initialSymptomId,
                    _VIN,
                    "galbera",
                           _screenHeight);
                // Only the rows and the page count are refreshed here. The page list in
                // cbCurrentPage is left as it is.
                _totalPages = _fcList.TotalPages;
            }
            catch (Exception ex)
            {
                Logger.Error(String.Format("Class: {0}; Method: {1}; Error: {2}, Detail: {3}", this.GetType().Name, MethodBase.GetCurrentMethod().Name, ex, ex.Message));
                ShowError();
            }
        }

        private void bwPageChange_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // The combo-box handler is not reattached here, because LoadFaultConditionListPage
            // never detached it for a page change.
            BindData(true);
            ParentWizardForm.EndLoading();
            UnblockActions();
            btnNextPage.Enabled = !(_pageNumber + 1 == _totalPages);
            btnPreviousPage.Enabled = !(_pageNumber == 0);
            cbCurrentPage.Enabled = !(_totalPages == 1 || _totalPages == 0);
        }

        /// <summary>
        /// Disables every control that could start another worker. This keeps a BackgroundWorker
        /// from being started again while it is still running.
        /// </summary>
        private void BlockActions()
        {
            btnNextPage.Enabled = false;
            btnPreviousPage.Enabled = false;
            cbCurrentPage.Enabled = false;
            bFilters.Enabled = false;
            this.filterControl.btnApply.Enabled = false;
            this.filterControl.btnReset.Enabled = false;
        }

        private void UnblockActions()
        {
            btnNextPage.Enabled = true;
            btnPreviousPage.Enabled = true;
            cbCurrentPage.Enabled = true;
            bFilters.Enabled = true;
            this.filterControl.btnApply.Enabled = true;
            this.filterControl.btnReset.Enabled = true;
        }

        public void SetLocale(string locale)
        {
            // Sets the filter button text only when a localized value exists for the key, then
            // passes the locale on to the filter control.
            LanguageManager.TrySet("FaultConditionListPage.bFilters", value => bFilters.Text = value);
            this.filterControl.SetLocale(locale);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer's component container before the base class disposes the page.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
