/*
 * Runs the fault-condition wizard. Start stores the model, picks the configuration group from its
 * vehicle type and starts the background worker. DoWork shows loading and creates the fault
 * condition on the remote service, keeping the response. RunWorkerCompleted ends loading and opens
 * the list page. From there, each Goto method sets the target page's id, sets the step, advances
 * and raises a page-change event. The pages are built in Load, so the Goto methods and page
 * localisation depend on Load having run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;

using Honeywell.Common;
using Honeywell.DataContract;
using VdsRequest = VDSEmulator.DRConnector.VdsRequest;
using VdsResponse = VDSEmulator.DRConnector.VdsResponse;
using Honeywell.Services;

namespace Honeywell
{
    public partial class WizardMain : WizardUserControlBase
    {
        // 故障现象列表页
        private FaultConditionListPage fcList;
        // 故障现象摘要页
        private FaultConditionSummaryPage fcSummary;
        // 任务列表页
        private FaultConditionActionPage fcAction;
        // 故障现象总结页
        private FaultConditionClosePage fcClose;

        /// <summary>
        /// Honeywell工作流 模型
        /// </summary>
        public IHoneywellModel Model { get; set; }

        /// <summary>
        /// 解析远程数据的回应
        /// </summary>
        public VdsResponse VdsResponse{get;set; }
        /// <summary>
        /// Wizard类
        /// </summary>
        public WizardMain()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Until this handler runs, the four page fields are null. SetLocale then skips them, and
        /// any Goto method would throw NullReferenceException.
        /// </summary>
        private void WizardMain_Load(object sender, EventArgs e)
        {
            this.GraphicPanelImagePosition = WizardImagePosition.Right;
            this.GraphicPanelImageResource = "Honeywell.udplogo.png";
            this.GraphicPanelGradientColor = Color.DarkSlateBlue;
            // 初始化每个页面
            fcList = new FaultConditionListPage(this, WizardPageType.Start);
            fcSummary = new FaultConditionSummaryPage(this);
            fcAction = new FaultConditionActionPage(this);
            fcClose = new FaultConditionClosePage(this, WizardPageType.Stop);

            // Called after the pages exist, so the override also passes the locale to each page.
            SetLocale(LanguageManager.Locale);
        }

        private void WizardPageActivated(object sender, WizardPageActivateArgs e)
        {
        }

        /// <summary>
        /// 开始工作流
        /// </summary>
        /// <param name="model">数据模型</param>
        public void Start(IHoneywellModel model)
        {
            this.Model = model;
            // Set before the worker starts, so any HoneywellConfig lookup made after this point
            // uses this vehicle type's group.
            HoneywellConfig.setConfigGroup(model.VehicleType);
            // RunWorkerAsync throws InvalidOperationException if the worker is still busy, so a
            // second Start before completion fails.
            this.bwWorker.RunWorkerAsync();
        }

        private void InitialFaultCondition()
        {
            if (this.Model == null)
            {
                throw new ArgumentException("The Model has not been set.");
            }

            DRService service = new DRService(this.ContextManager);

            // FaultList is merged into DTCList and duplicates are dropped in first-seen order.
            // Example: DTCList [A,B] with FaultList [B,C] gives [A,B,C].
            this.Model.DTCList.AddRange(this.Model.FaultList);
            this.Model.DTCList = this.Model.DTCList.Distinct().ToList();
            // The primary code is sent separately, so it is taken out of the list. In the example,
            // primary B leaves [A,C]. After Distinct it occurs at most once, so one Remove is
            // enough.
            if (!string.IsNullOrWhiteSpace(this.Model.PriDTCFault))
            {
                Model.DTCList.Remove(this.Model.PriDTCFault);
            }
            try
            {
                // Body type, engine model, engine type, year and make are fixed literals. The
                // other arguments come from the model.
                VdsResponse vdsRsp = service.CreateFaultCondition(
                    this.Model.Vin,
                    "Default Body Type",
                    "Default Engine Model",
                    "Default Engine Type",
                    this.Model.VehicleType,
                    "Default Year",
                    "Default Make",
                    this.Model.Odo,
                    this.Model.ECUName,
                    this.Model.ECUHdNum,
                    this.Model.ServiceCenterName,
                    this.Model.DTCList,
                    this.Model.PriDTCFault
                   );
                this.VdsResponse = vdsRsp;
             }
            catch (Exception ex)
            {
                string msg = ex.Message;
                // An invalid-code message from the service is reworded to name the primary fault
                // code.
                if (ex.Message.Contains("Invalid DTC code"))
                {
                    msg = string.Format("The fault code you selected：{0} is out of range with intelligent diagnostic!",Model.PriDTCFault);
                }
                MessageBox.Show(msg, "Crate fault case failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Rethrowing ends DoWork with an error, which BackgroundWorker hands to
                // RunWorkerCompleted through e.Error.
                throw;
            }
        }

        /// <summary>
        /// 转到故障现象列表页
        /// </summary>
        public void GotoFCList()
        {
            // The step is set before GoNext, and the change event is raised only after the page
            // has been shown.
            SetStep(WizardSteps.FaultConditionList);
            GoNext(fcList);

            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(fcList, WizardStepType.Next));
        }

        /// <summary>
        /// 转到故障现象摘要页
        /// </summary>
        /// <param name="fcId">故障现象ID</param>
        public void GotoFCSummary(int fcId)
        {
            // The id is assigned before GoNext, so the page already has it when it is navigated
            // to.
            fcSummary.FCId = fcId;
            SetStep(WizardSteps.FaultConditionSummary);
            GoNext(fcSummary);

            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(fcSummary, WizardStepType.Next));
        }

        /// <summary>
        /// 转到任务列表页
        /// </summary>
        /// <param name="fcId">故障现象ID</param>
        public void GotoFCAction(int fcId)
        {
            fcAction.FCId = fcId;
            SetStep(WizardSteps.FaultConditionAction);
            GoNext(fcAction);

            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(fcAction, WizardStepType.Next));
        }

        /// <summary>
        /// 转到故障现象总结页
        /// </summary>
        /// <param name="fcId">故障现象ID</param>
        /// <param name="result">纠正措施结果</param>
        public void GotoFCClose(int fcId, CorrectiveActionResult result = CorrectiveActionResult.NotFixed)
        {
            // Result defaults to NotFixed when the caller does not pass one.
            fcClose.FCId = fcId;
            fcClose.Result = result;
            SetStep(WizardSteps.FaultConditionClose);
            GoNext(fcClose);

            Raise_WizardPageChangeEvent(new WizardPageChangeArgs(fcClose, WizardStepType.Next));
        }

        private void bwWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            this.StartLoading();
            this.InitialFaultCondition();
        }

        /// <summary>
        /// Runs after DoWork whether or not it threw. e.Error is not checked, so the list page
        /// still opens after a failed creation.
        /// </summary>
        private void bwWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The empty catch discards any exception from EndLoading or from the navigation.
            try
            {
                EndLoading();
                this.GotoFCList();
            }
            catch
            {
            }
        }

        public override void SetLocale(string locale)
        {
            base.SetLocale(locale);

            // Before Load has built the pages, only the base control takes the locale.
            if (fcList != null && fcSummary != null && fcAction != null && fcClose != null)
            {
                fcList.SetLocale(locale);
                fcSummary.SetLocale(locale);
                fcAction.SetLocale(locale);
                fcClose.SetLocale(locale);
            }
        }
    }
}
