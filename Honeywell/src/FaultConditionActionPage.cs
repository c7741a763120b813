using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using Honeywell.Common;
using Honeywell.Controls;
using Honeywell.DataContract.FaultConditionModel;
using Honeywell.Services;
using NLog;

namespace Honeywell
{
    /// <summary>
    /// Troubleshooting a fault case: the technician reports test results and performed corrective
    /// actions row by row (the rows call the service and then LoadFaultConditionDetail), or closes
    /// the case unfixed.
    /// </summary>
    public class FaultConditionActionPage : WizardPage
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly FaultConditionCAList caList = new FaultConditionCAList { Dock = DockStyle.Fill, DisplayMode = ListDisplayMode.Action };
        private readonly FaultConditionTestList testList = new FaultConditionTestList { Dock = DockStyle.Fill, DisplayMode = ListDisplayMode.Action };
        private readonly GMButton btnBack = new GMButton { Name = "btnBack", Text = "返回", Width = 120 };
        private readonly GMButton btnClose = new GMButton { Name = "btnClose", Text = "关闭故障", Width = 120 };
        private readonly BackgroundWorker bwWorker = new BackgroundWorker();

        public FaultConditionActionPage(WizardUserControlBase parent) : base(parent)
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnClose);
            buttons.Controls.Add(btnBack);
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 3 };
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 45));
            layout.Controls.Add(testList, 0, 0);
            layout.Controls.Add(caList, 0, 1);
            layout.Controls.Add(buttons, 0, 2);
            Controls.Add(layout);

            btnBack.Click += (s, e) => ((WizardMain)ParentWizardForm).GotoFCSummary(FCId);
            btnClose.Click += (s, e) => ((WizardMain)ParentWizardForm).GotoFCClose(FCId);
            bwWorker.DoWork += (s, e) => e.Result = new DRService(ParentWizardForm.ContextManager).GetFaultConditionDetail(FCId);
            bwWorker.RunWorkerCompleted += BwWorker_RunWorkerCompleted;
            ParentWizardForm.WizardPageChangeEvent += (s, e) =>
            {
                if (e.ActivatedPage == this)
                {
                    ListItemRefresh = false;
                    LoadFaultConditionDetail();
                }
            };
        }

        public int FCId { get; set; }

        public FaultCondition FaultCondition { get; private set; }

        /// <summary>
        /// Set by a row whose change caused the reload: the lists then keep showing all or fewer
        /// rows as the technician chose; on entering the page they start short.
        /// </summary>
        public bool ListItemRefresh { get; set; }

        public void LoadFaultConditionDetail()
        {
            if (bwWorker.IsBusy)
            {
                return;
            }
            ParentWizardForm.StartLoading();
            BlockActions();
            bwWorker.RunWorkerAsync();
        }

        public void BlockActions()
        {
            caList.BlockActions();
            testList.BlockActions();
            btnClose.Enabled = false;
            btnBack.Enabled = false;
        }

        private void BwWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ParentWizardForm.EndLoading();
            btnClose.Enabled = true;
            btnBack.Enabled = true;
            if (e.Error != null)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {e.Error}, Detail: {e.Error.Message}");
                ShowError();
                return;
            }
            FaultCondition = (FaultCondition)e.Result;
            if (!ListItemRefresh)
            {
                caList.ShowAll = false;
                testList.ShowAll = false;
            }
            ListItemRefresh = false;
            caList.CurrentFaultCondition = FaultCondition;
            caList.BindData();
            testList.CurrentFaultCondition = FaultCondition;
            testList.BindData();
        }

        public void SetLocale(string locale)
        {
            LanguageManager.TrySet("FaultConditionActionPage.btnBack", c => btnBack.Text = c);
            LanguageManager.TrySet("FaultConditionActionPage.btnClose", c => btnClose.Text = c);
            caList.SetLocale(locale);
            testList.SetLocale(locale);
        }
    }
}
