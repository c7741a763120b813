/*
 * Shows one test of a fault condition as a table row with a benefit bar, its name, an instruction
 * link and a result drop-down. BindData fills the drop-down with a not-performed placeholder plus
 * the test's results. Each later selection is sent to the service on a BackgroundWorker, and its
 * completion handler reloads the owning page found five Parent levels up. _currentItem carries the
 * chosen result from the UI thread to the worker.
 */
using Honeywell.Common;
using Honeywell.DataContract.FaultConditionModel;
using Honeywell.Services;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Honeywell.Controls
{
    public partial class FaultConditionTestItem : UserControl
    {
        ListDisplayMode _displayMode;
        public ListDisplayMode DisplayMode
        {
            get
            {
                return _displayMode;
            }
            // Columns: 0 benefit bar, 1 name, 2 instruction link, 3 drop-down, 4 second benefit
            // bar. Summary passes 0, 2 and 3 with true, and Action passes 4 with false.
            set
            {
                _displayMode = value;
                if (_displayMode == ListDisplayMode.Summary)
                {
                    Helper.HideTableLayoutColumn(tlpItem, 0, true);
                    Helper.HideTableLayoutColumn(tlpItem, 2, true);
                    Helper.HideTableLayoutColumn(tlpItem, 3, true);
                }
                else if (_displayMode == ListDisplayMode.Action)
                {
                    Helper.HideTableLayoutColumn(tlpItem, 4, false);
                }
            }
        }
        private BackgroundWorker _bw;
        private Result _currentItem;
        private Test _test;
        private long _fcId;
        public FaultConditionTestItem()
        {
            InitializeComponent();
            cbAction.SelectedValueChanged += CbAction_SelectedValueChanged;
            cbAction.MouseWheel += CbAction_MouseWheel;
            _bw = new BackgroundWorker();
            _bw.DoWork += _bw_DoWork;
            _bw.RunWorkerCompleted += _bw_RunWorkerCompleted;
            SetLocale(LanguageManager.Locale);
        }

        private void CbAction_MouseWheel(object sender, MouseEventArgs e)
        {
            // 禁用鼠标滚动
            ((HandledMouseEventArgs)e).Handled = true;
        }

        public void BindData(Test test, FaultCondition fc)
        {
            _test = test;
            // fc.Id is read before the null check, so fc must be non-null even when test is null.
            _fcId = fc.Id;
            if (_test != null)
            {
                lBenefit.Text = $"{_test.Benefit:0}";
                lBenefitView.Text = $"{_test.Benefit:0}";
                lText.Text = $"{_test.Name}";
                cbAction.SelectedValueChanged -= CbAction_SelectedValueChanged;
                // The placeholder with Id 0 comes first, so a test Value of 0 preselects it;
                // choosing it later still sends Id 0 to the service.
                cbAction.Items.Add(new Result { Id = 0, Name = LanguageManager.GetByKey("Test.NotPerformed", "未执行") });

                if (_test.Results != null && _test.Results.Count > 0)
                {
                    foreach (var result in _test.Results)
                    {
                        cbAction.Items.Add(result);
                    }
                }
                // Preselects the entry whose Id equals _test.Value; the handler is detached
                // meanwhile, so this does not start the worker.
                foreach (var item in cbAction.Items)
                {
                    if (((Result)item).Id == _test.Value)
                    {
                        cbAction.SelectedItem = item;
                        break;
                    }
                }
                cbAction.Enabled = fc.StateCode == 4;
                cbAction.SelectedValueChanged += CbAction_SelectedValueChanged;
            }
        }

        public void BlockActions()
        {
            cbAction.Enabled = false;
        }

        public void EnableInstruction()
        {
            llInstruction.Enabled = true;
        }

        public void DisableInstruction()
        {
            llInstruction.Enabled = false;
        }

        private void _bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            var page = (FaultConditionActionPage)Parent.Parent.Parent.Parent.Parent;
            // An error is only shown in a message box; the page reloads either way.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
            }
            page.ListItemRefresh = true;
            page.LoadFaultConditionDetail();
        }

        private void _bw_DoWork(object sender, DoWorkEventArgs e)
        {
            var page = (FaultConditionActionPage)Parent.Parent.Parent.Parent.Parent;
            var drService = new DRService(page.ParentWizardForm.ContextManager);
            // Runs off the UI thread and reads _currentItem, which the selection handler set
            // before starting the worker.
            drService.DoFaultConditionTestUpdate(_fcId, _test.TestId, _currentItem.Id);
        }

        private void CbAction_SelectedValueChanged(object sender, EventArgs e)
        {
            var page = (FaultConditionActionPage)Parent.Parent.Parent.Parent.Parent;
            page.ParentWizardForm.StartLoading();
            page.BlockActions();
            _currentItem = (Result)cbAction.SelectedItem;
            // Disabling this list and the page's actions keeps a second selection from calling
            // RunWorkerAsync while the worker is busy, which would throw.
            cbAction.Enabled = false;
            _bw.RunWorkerAsync();
        }

        private void pBenefit_Paint(object sender, PaintEventArgs e)
        {
            var pBenefit = (Panel)sender;
            // Fills the Benefit percent of the sender's width, truncated: 134 pixels at 50 gives
            // 67, and zero or less draws nothing. Both benefit panels share this handler, hence
            // sender.
            int width = (int)(pBenefit.Width * (_test.Benefit / 100.0f));
            if (width > 0)
            {
                var g = e.Graphics;
                Rectangle rect = new Rectangle(0, 0, width, pBenefit.Height);
                Brush b = new SolidBrush(Color.FromArgb(255, 33, 150, 243));
                g.FillRectangle(b, rect);
            }
        }

        public void SetLocale(string locale)
        {
            LanguageManager.TrySet("FaultConditionTestItem.llInstruction", s => { llInstruction.Text = s; });
        }
    }
}
