using System;
using System.ComponentModel;
using System.Linq;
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
    /// A fault case at a glance: its symptoms, the corrective actions and tests ranked for it.
    /// Start troubleshooting puts the case in progress and opens the action page.
    /// </summary>
    public class FaultConditionSummaryPage : WizardPage
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private readonly Label lSummary = new Label { Dock = DockStyle.Fill, AutoEllipsis = true };
        private readonly FaultConditionCAList caList = new FaultConditionCAList { Dock = DockStyle.Fill, DisplayMode = ListDisplayMode.Summary };
        private readonly FaultConditionTestList testList = new FaultConditionTestList { Dock = DockStyle.Fill, DisplayMode = ListDisplayMode.Summary };
        private readonly GMButton btnBack = new GMButton { Name = "btnBack", Text = "返回", Width = 120 };
        private readonly GMButton btnStart = new GMButton { Name = "btnStart", Text = "开始排故", Width = 120 };
        private readonly BackgroundWorker bwWorker = new BackgroundWorker();

        public FaultConditionSummaryPage(WizardUserControlBase parent) : base(parent)
        {
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnStart);
            buttons.Controls.Add(btnBack);
            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 4 };
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 50));
            layout.RowStyles.Add(new RowStyle(SizeType.Absolute, 45));
            layout.Controls.Add(lSummary, 0, 0);
            layout.Controls.Add(caList, 0, 1);
            layout.Controls.Add(testList, 0, 2);
            layout.Controls.Add(buttons, 0, 3);
            Controls.Add(layout);

            btnBack.Click += (s, e) => ((WizardMain)ParentWizardForm).GotoFCList();
            btnStart.Click += BtnStart_Click;
            bwWorker.DoWork += (s, e) => e.Result = new DRService(ParentWizardForm.ContextManager).GetFaultConditionDetail(FCId);
            bwWorker.RunWorkerCompleted += BwWorker_RunWorkerCompleted;
            ParentWizardForm.WizardPageChangeEvent += (s, e) =>
            {
                if (e.ActivatedPage == this && !bwWorker.IsBusy)
                {
                    ParentWizardForm.StartLoading();
                    bwWorker.RunWorkerAsync();
                }
            };
        }

        public int FCId { get; set; }

        public FaultCondition FaultCondition { get; private set; }

        private void BwWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ParentWizardForm.EndLoading();
            if (e.Error != null)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {e.Error}, Detail: {e.Error.Message}");
                ShowError();
                return;
            }
            FaultCondition = (FaultCondition)e.Result;
            string symptoms = FaultCondition.Symptoms != null ? string.Join(", ", FaultCondition.Symptoms.Select(s => s.Name)) : string.Empty;
            lSummary.Text = $"{FaultCondition.Vin}  {Helper.GetFaultConditionStateChinese(FaultCondition.StateName)}\r\n{symptoms}";
            caList.CurrentFaultCondition = FaultCondition;
            caList.BindData();
            testList.CurrentFaultCondition = FaultCondition;
            testList.BindData();
        }

        /// <summary>
        /// A case not yet in progress (state code 4) is started first.
        /// </summary>
        private void BtnStart_Click(object sender, EventArgs e)
        {
            try
            {
                if (FaultCondition != null && FaultCondition.StateCode != 4)
                {
                    new DRService(ParentWizardForm.ContextManager).DoTransition(FCId, FCSMTransition.Start, string.Empty);
                }
                ((WizardMain)ParentWizardForm).GotoFCAction(FCId);
            }
            catch (Exception ex)
            {
                Logger.Error($"Class: {GetType().Name}; Method: {MethodBase.GetCurrentMethod().Name}; Error: {ex}, Detail: {ex.Message}");
                ShowError(ex.Message);
            }
        }

        public void SetLocale(string locale)
        {
            LanguageManager.TrySet("FaultConditionSummaryPage.btnBack", c => btnBack.Text = c);
            LanguageManager.TrySet("FaultConditionSummaryPage.btnStart", c => btnStart.Text = c);
            caList.SetLocale(locale);
            testList.SetLocale(locale);
        }
    }
}
