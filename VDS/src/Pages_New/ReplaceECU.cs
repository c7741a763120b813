/*
 * Runs the ECU replacement screens: the constructor fills captions from the localized string
 * table, and the methods below decide which replacement workflow to start for the connected
 * vehicle. GotoEOBFlow switches on VDSCenter.Vehicle.InternalModel to a per-model dispatcher. Each
 * dispatcher starts one foreground worker thread chosen by the emsNew/bcmNew (or emsNew/gimNew)
 * flags, and registers it in VDSCore.ListThread. The emsInfo and family/ECU fields must be filled
 * before GotoEOBFlow runs; otherwise no worker starts. ReplaceIPK follows a different path:
 * GetReplaceInfo calls GetCurrentECU, reads the hardware number, and looks up a matching
 * ECUReplaceInfo before choosing an IPK flow per model.
 */
using DevExpress.XtraEditors;
using HonywellMsgSend;
using MQTTHelper;
using MWStub;
using MWStub.SecurityAccess;
using Newtonsoft.Json;
using GALBERA.DataTypes;
using GALBERA.VDS.Web;
using GALBERA.VDS.Web.Request;
using GALBERA.VDS.Web.Response;
using GALBERA_Control;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.Common.Utils;
using VDS.Dico;
using VDS.Forms;
using VDS.LogComponent;
using VDS.RTDComponent.A5;
using VDS.RTDComponent.MW;
using VDS.RTDComponent.Parameter;
using VDS.Units;
using VDS.Utils;
using VDS.Utils.WebLog;
using ECUInfo = VDS.LogComponent.ECUInfo;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : VDS.Common.Forms.BaseUserControl
    {
        private System.ComponentModel.IContainer components;
        private VDS.MyTableLayoutPanel myTableLayoutPanel1;
        private VDS.MyTabControl myTabControlMain;
        private System.Windows.Forms.TabPage tabPageIPK;
        private VDS.MyTableLayoutPanel myTableLayoutPanel3;
        private VDS.MyTableLayoutPanel myTableLayoutPanel5;
        private VDS.Ctrls.VdsButton vdsButtonExit;
        private VDS.Ctrls.VdsButton vdsButtonNext;
        private System.Windows.Forms.ImageList imageListButton;
        private VDS.MyTableLayoutPanel myTableLayoutPanel4;
        private VDS.MyTableLayoutPanel myTableLayoutPanel6;
        private VDS.MyTableLayoutPanel myTableLayoutPanel15;
        private VDS.MyTableLayoutPanel myTableLayoutPanel2;
        private System.Windows.Forms.TabPage tabPageBCMandEMS;
        private VDS.MyTableLayoutPanel myTableLayoutPanel10;
        private VDS.MyTableLayoutPanel myTableLayoutPanel12;
        private VDS.Ctrls.VdsButton vdsButtonEBExit;
        private VDS.Ctrls.VdsButton vdsButtonEBNext;
        private VDS.MyTableLayoutPanel myTableLayoutPanel11;
        private System.Windows.Forms.TabPage tabPageEBOne;
        private Dictionary<string, string> _featureKeyDictionary = null;
        private Dictionary<string, string> _vinDictionary = null;
        private VDS.MyTabControl myTabControlIPK;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.Label lblTip4;
        private Family currentFamily;
        private VDS.MyTabControl myTabControlEB;
        private System.Windows.Forms.TabPage tabPageEB1;
        private VDS.MyTableLayoutPanel myTableLayoutPanel13;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPageEB2;
        private System.Windows.Forms.Label lblEBTip1;
        private XmlDocument doc = null;
        private VDS.MyTableLayoutPanel myTableLayoutPanel14;
        private System.Windows.Forms.Label lblTip1;
        /// <summary>
        /// Model names kept as compile-time constants so the switch statements in GotoEOBFlow and
        /// ReplaceIPK can use them as case labels; IP24Name shares the IP21 branch in GotoEOBFlow
        /// and the IP21MCE branch in ReplaceIPK.
        /// </summary>
        private const string EP11Name = "EP11";
        private const string IP24Name = "IP24";//IP21合并流程
        private VDS.MyTableLayoutPanel myTableLayoutPanel26;
        private VDS.MyTableLayoutPanel myTableLayoutPanel27;
        private System.Windows.Forms.Label lblReason1;
        private System.Windows.Forms.Label lblTip2;
        private System.Windows.Forms.TabPage tabPageMain;
        private VDS.MyTableLayoutPanel myTableLayoutPanel7;
        private VDS.MyTableLayoutPanel myTableLayoutPanel8;
        public VDS.Ctrls.MyTable myTableECU;
        private VDS.Ctrls.MyTable myTable4;
        private System.Windows.Forms.Label label60;
        private VDS.MyTableLayoutPanel myTableLayoutPanel9;
        private VDS.Ctrls.VdsButton vdsButtonReplaceECU;
        private System.Windows.Forms.Label lblEBTitle;
        private int isSas = 0;
        private System.Windows.Forms.Label lblTitle;
        private VDS.MyTableLayoutPanel myTableLayoutPanel20;
        private VDS.MyTableLayoutPanel myTableLayoutPanel22;
        private VDS.Ctrls.VdsButton vdsButtonEorBNext;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private VDS.Ctrls.VdsButton vdsButtonEorBExit;
        private VDS.Ctrls.VdsButton vdsButtonSaveCodes;
        private VDS.Ctrls.VdsButton vdsButtonExportCodes;
        private VDS.MyTableLayoutPanel myTableLayoutPanel19;
        private VDS.MyTabControl myTabControlEorB;
        private System.Windows.Forms.TabPage tabPageEorB1;
        private VDS.MyTableLayoutPanel myTableLayoutPanel21;
        private System.Windows.Forms.Label lblEorBTip1;
        private System.Windows.Forms.TabPage tabPageEorB2;
        private VDS.MyTableLayoutPanel myTableLayoutPanel23;
        private System.Windows.Forms.Label lblEorBTip2;
        private System.Windows.Forms.Label lblEorBTipMain;
        private System.Windows.Forms.TabPage tabPageAuthorize;
        private VDS.MyTableLayoutPanel myTableLayoutPanel24;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtAuthorizeCodes;
        private System.Windows.Forms.Label lblVin;
        private System.Windows.Forms.TextBox txtApplyCodes;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TabPage tabPageEorB3;
        private VDS.MyTableLayoutPanel myTableLayoutPanel16;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RadioButton rbApplyAgain;
        private System.Windows.Forms.RadioButton rbAuthorizeAgain;
        private System.Windows.Forms.TabPage tabPageEorB4;
        private VDS.MyTableLayoutPanel myTableLayoutPanel17;
        private System.Windows.Forms.Label lblEorBTip4;
        private System.Windows.Forms.TabPage tabPageEorB5;
        private VDS.MyTableLayoutPanel myTableLayoutPanel18;
        private System.Windows.Forms.Label lblEorBTip5;
        private System.Windows.Forms.TabPage tabPageEorB6;
        private VDS.MyTableLayoutPanel myTableLayoutPanel25;
        private System.Windows.Forms.Label lblEorBTip6;
        private System.Windows.Forms.Label label4;

        //EMS & BCM 用来记录ECU分类结果
        private VDS.Units.ECUReplaceInfo ipkReplaceInfo = null;
        private bool NeedClearDtcForIP21MCE = false;
        private VDS.Units.ECUReplaceInfo hcuReplaceInfo = null;

        private VDS.Units.ECUReplaceInfo srsReplaceInfo = null;

        /// <summary>
        /// Replacement info per module; GotoEOBFlow reads emsInfo.ProcessFlow for the IP21 model
        /// group, so emsInfo must be set before those models are dispatched.
        /// </summary>
        private VDS.Units.ECUReplaceInfo emsInfo;
        private VDS.Units.ECUReplaceInfo bcmInfo;
        private VDS.Units.ECUReplaceInfo pepsInfo;
        private VDS.Units.ECUReplaceInfo gimInfo;
        private VDS.Units.ECUReplaceInfo TBOXReplaceInfo;
        private VDS.Units.ECUReplaceInfo GWReplaceInfo;

        /// <summary>
        /// New-or-old flags per module. The dispatchers test the EMS flag together with the BCM
        /// flag (or the GIM flag for the BP11 group) to pick a worker, and start nothing when both
        /// flags of the pair are false.
        /// </summary>
        private bool bcmNew = false;
        private bool emsNew = false;
        private bool gimNew = false;
        private bool pepsNew = false;
        private bool HasPeps = false;

        /// <summary>
        /// Families and ECUs for the modules; a dispatcher starts a worker only when the family and
        /// ECU fields of both modules it uses are non-null, and otherwise returns without any
        /// message.
        /// </summary>
        private VDS.Units.Family emsFamily = null;
        private VDS.Units.Family bcmFamily = null;
        private VDS.Units.Family gimFamily = null;
        private VDS.Units.Family pepsFamily = null;

        private VDS.Units.ECU pepsECU = null;
        private VDS.Units.ECU emsECU = null;
        private VDS.Units.ECU bcmECU = null;
        private VDS.Units.ECU gimECU = null;

        private ECUSAConf emsSAConf = null;
        private ECUSAConf bcmSAConf = null;
        private ECUSAConf pepsSAConf = null;
        private ECUSAConf gimSAConf = null;

        /// <summary>
        /// Signature used to re-post the bool setters below onto the UI thread through BeginInvoke.
        /// </summary>
        private delegate void ChangeControlTrueCallback(bool isTrue);
        /// <summary>
        /// Sets rbApplyAgain.Checked from any thread. Off the UI thread it queues a call to itself
        /// on the control's thread with BeginInvoke, then sleeps 10 ms and returns without waiting
        /// for that call to finish. On the UI thread it sets Checked directly.
        /// </summary>
        private void SetRBApplyAgainChecked(bool isTrue)
        {
            if (rbApplyAgain.InvokeRequired)
            {
                this.rbApplyAgain.BeginInvoke(new ChangeControlTrueCallback(SetRBApplyAgainChecked), new object[] { isTrue });
                System.Threading.Thread.Sleep(10);
            }
            else rbApplyAgain.Checked = isTrue;
        }
        /// <summary>
        /// Same marshalling as SetRBApplyAgainChecked, applied to rbAuthorizeAgain.
        /// </summary>
        private void SetRBAuthorizeAgainChecked(bool isTrue)
        {
            if (rbAuthorizeAgain.InvokeRequired)
            {
                this.rbAuthorizeAgain.BeginInvoke(new ChangeControlTrueCallback(SetRBAuthorizeAgainChecked), new object[] { isTrue });
                System.Threading.Thread.Sleep(10);
            }
            else rbAuthorizeAgain.Checked = isTrue;
        }

        /// <summary>
        /// Builds the designer controls, then assigns every caption from VdsString by numeric ID.
        /// The replace button starts disabled, so the page cannot start a replacement until
        /// something enables it.
        /// </summary>
        public ReplaceECU()
        {
            InitializeComponent();
            this.vdsButtonReplaceECU.Enabled = false;
            #region
            lblEBTitle.Text = VdsString.GetVdsString(1119);
            label4.Text = VdsString.GetVdsString(1119);
            vdsButtonEBExit.Text = VdsString.GetVdsString(43);
            vdsButtonEBNext.Text = VdsString.GetVdsString(268);
            vdsButtonEorBExit.Text = VdsString.GetVdsString(43);
            vdsButtonEorBNext.Text = VdsString.GetVdsString(268);
            vdsButtonExit.Text = VdsString.GetVdsString(43);
            vdsButtonExportCodes.Text = VdsString.GetVdsString(1121);
            vdsButtonNext.Text = VdsString.GetVdsString(268);
            vdsButtonReplaceECU.Text = VdsString.GetVdsString(24);
            vdsButtonSaveCodes.Text = VdsString.GetVdsString(1120);

            label60.Text = VdsString.GetVdsString(1214);

            // label1 holds two localized lines joined by AppendLine, passed through
            // UIChangeEMS2ECM before it is shown.
            StringBuilder Sb = new StringBuilder();
            Sb.AppendLine(VdsString.GetVdsString(1255));
            Sb.AppendLine(VdsString.GetVdsString(1256));
            this.label1.Text = UIChangeEMS2ECM(Sb.ToString());

            // label2 holds one heading line followed by three lines, each prefixed with four
            // spaces by Insert(0, ...) so they appear indented under the heading; the text also
            // goes through UIChangeEMS2ECM.
            Sb = new StringBuilder();
            Sb.AppendLine(VdsString.GetVdsString(1257));
            Sb.AppendLine(VdsString.GetVdsString(1258).Insert(0, "    "));
            Sb.AppendLine(VdsString.GetVdsString(1111).Insert(0, "    "));
            Sb.AppendLine(VdsString.GetVdsString(1260).Insert(0, "    "));
            this.label2.Text = UIChangeEMS2ECM(Sb.ToString());
            this.vdsButtonReplaceECU.Enabled = false;
            // Routes KeyDown on the main tab control through the shared CommonUIHelper handler for
            // direction keys.
            this.myTabControlMain.KeyDown += new KeyEventHandler(VDS.Utils.CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            label12.Text = VdsString.GetVdsString(1228);
            label13.Text = VdsString.GetVdsString(63);
            label15.Text = VdsString.GetVdsString(64);

            label3.Text = VdsString.GetVdsString(1231);
            rbApplyAgain.Text = VdsString.GetVdsString(1232);
            rbAuthorizeAgain.Text = VdsString.GetVdsString(1233);
            #endregion

        }
        String _featureKey = String.Empty;
        String _vin = String.Empty;
        String random = String.Empty;
        private Boolean TFlag = true;

        /// <summary>
        /// Picks the replacement flow from VDSCenter.Vehicle.InternalModel. Several models share
        /// one dispatcher; for example MG7L, BP11, MG709 and MG708 all go to GotoEOBFlow_BP11. A
        /// model that is not listed falls to default, and nothing starts.
        /// </summary>
        private void GotoEOBFlow()
        {
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                case "ZP11EU":
                case "ZP11MY13":
                    GotoEOBFlow_ZP11();
                    break;
                case "AP12":
                    GotoEOBFlow_AP12();
                    break;
                case "AP11":
                case "AP13_NSE":
                case "AP13_SGE":
                    GotoEOBFlow_AP11();
                    break;
                case "MG7L":
                case "BP11":
                case "MG709":
                case "MG708":
                    GotoEOBFlow_BP11();
                    break;
                case "BP12":
                    GotoEOBFlow_BP12();
                    break;
                case "BP13":
                    GotoEOBFlow_BP13();
                    break;
                case "IP2XMY13":
                case "IP21MCE":
                case "IP2X_TT":
                    GotoEOBFlow_IP21MCE();
                    break;
                case "IP22EU":
                    GotoEOBFlow_IP22EU();
                    break;
                case EP11Name:
                    GotoEOBFlow_EP11EU();
                    break;
                case "IP21":
                case "IP22":
                case IP24Name:
                case "IP2XM2":
                case "IS12_18T":
                case "IP22EUD":
                    // For this model group the flow depends on emsInfo.ProcessFlow. Only the exact
                    // string "FlowIP21" selects the IP21 workers. Any other value, including an
                    // empty string, uses the BP12 workers, so emsInfo must be non-null here.
                    if (emsInfo.ProcessFlow == "FlowIP21")
                    {
                        GotoEOBFlow_IP21();
                    }
                    else
                    {
                        GotoEOBFlow_BP12();
                    }
                    break;
                case "AS21":
                    GotoEOBFlow_AS21();
                    break;
                // MG3SW has an EMS-only flow with no BCM or GIM partner.
                case "MG3SW":
                    GotoEFlow_MG3SW();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Chooses one worker from the EMS/BCM new flags. The cases are tested in this order: both
        /// new, only EMS new, only BCM new. Both new therefore wins over the single cases, and when
        /// neither is new no thread starts.
        /// </summary>
        private void GotoEOBFlow_BP13()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForBP13));
                    // IsBackground false makes this a foreground thread, so the process keeps
                    // running until the worker ends. Adding it to VDSCore.ListThread keeps a
                    // reference in the shared thread list; every dispatcher below does the same.
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForBP13));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForBP13));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Starts the MG3SW EMS worker whenever the EMS family and ECU are set. Unlike the other
        /// dispatchers, it does not test emsNew.
        /// </summary>
        private void GotoEFlow_MG3SW()
        {
            if ((emsFamily != null) && (emsECU != null))
            {
                Thread emsNewForMG3SW = new Thread(new ThreadStart(EmsNewForMG3SW));
                emsNewForMG3SW.IsBackground = false;
                emsNewForMG3SW.Start();
                VDS.Utils.VDSCore.ListThread.Add(emsNewForMG3SW);
            }
        }

        /// <summary>
        /// Same selection as the BCM dispatchers, but pairs EMS with GIM. The explicit negations
        /// give the same order: both new, then GIM only, then EMS only.
        /// </summary>
        private void GotoEOBFlow_BP11()
        {
            if ((emsFamily != null) && (gimFamily != null) && (emsECU != null) && (gimECU != null))
            {
                if (emsNew && gimNew)
                {
                    Thread gimNewemsNew = new Thread(new ThreadStart(GimNewEmsNewForBP11));
                    gimNewemsNew.IsBackground = false;
                    gimNewemsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(gimNewemsNew);
                }
                else if (gimNew && !emsNew)
                {
                    Thread gimNewEmsOld = new Thread(new ThreadStart(GimNewEmsOldForBP11));
                    gimNewEmsOld.IsBackground = false;
                    gimNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(gimNewEmsOld);
                }
                else if (!gimNew && emsNew)
                {
                    Thread gimOldemsNew = new Thread(new ThreadStart(GimOldEmsNewForBP11));
                    gimOldemsNew.IsBackground = false;
                    gimOldemsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(gimOldemsNew);
                }
            }
        }

        /// <summary>
        /// Same three-way selection as GotoEOBFlow_BP13, using the BP12 workers. GotoEOBFlow also
        /// reaches this method for the IP21 group when ProcessFlow is not "FlowIP21".
        /// </summary>
        private void GotoEOBFlow_BP12()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForBP12));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForBP12));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForBP12));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Same three-way EMS/BCM selection using the ZP11 workers; serves ZP11, ZP11EU and
        /// ZP11MY13.
        /// </summary>
        private void GotoEOBFlow_ZP11()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForZP11));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForZP11));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForZP11));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Same three-way EMS/BCM selection using the IP21MCE workers; serves IP2XMY13, IP21MCE and
        /// IP2X_TT.
        /// </summary>
        private void GotoEOBFlow_IP21MCE()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForIP21MCE));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForIP21MCE));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForIP21MCE));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Same three-way EMS/BCM selection using the AP12 workers.
        /// </summary>
        private void GotoEOBFlow_AP12()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForAP12));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForAP12));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForAP12));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Same three-way EMS/BCM selection using the AP11 workers; serves AP11, AP13_NSE and
        /// AP13_SGE.
        /// </summary>
        private void GotoEOBFlow_AP11()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForAP11));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForAP11));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForAP11));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Same three-way EMS/BCM selection using the IP22EU workers.
        /// </summary>
        private void GotoEOBFlow_IP22EU()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForIP22EU));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForIP22EU));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForIP22EU));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Same three-way EMS/BCM selection using the EP11 workers, reached through the EP11Name
        /// case.
        /// </summary>
        private void GotoEOBFlow_EP11EU()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForEP11));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForEP11));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForEP11));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        /// <summary>
        /// Same three-way EMS/BCM selection using the IP21 workers; reached only when
        /// emsInfo.ProcessFlow is "FlowIP21".
        /// </summary>
        private void GotoEOBFlow_IP21()
        {
            if ((emsFamily != null) && (bcmFamily != null) && (emsECU != null) && (bcmECU != null))
            {
                if (emsNew && bcmNew)
                {
                    Thread bcmNewEmsNew = new Thread(new ThreadStart(BcmNewEmsNewForIP21));
                    bcmNewEmsNew.IsBackground = false;
                    bcmNewEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsNew);
                }
                else if (emsNew)
                {
                    Thread bcmOldEmsNew = new Thread(new ThreadStart(BcmOldEmsNewForIP21));
                    bcmOldEmsNew.IsBackground = false;
                    bcmOldEmsNew.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmOldEmsNew);
                }
                else if (bcmNew)
                {
                    Thread bcmNewEmsOld = new Thread(new ThreadStart(BcmNewEmsOldForIP21));
                    bcmNewEmsOld.IsBackground = false;
                    bcmNewEmsOld.Start();
                    VDS.Utils.VDSCore.ListThread.Add(bcmNewEmsOld);
                }
            }
        }

        #region 换件
        /// <summary>
        /// Opens the HDDetails dialog only when the family has no ActionEcu. The dialog gets one
        /// "name,hardware" string per hardware number of every ECU. For example, ECU EMS1 with
        /// hardware numbers H1 and H2 gives "EMS1,H1" and "EMS1,H2". The first ECU is passed too,
        /// so EcuList must not be empty. Callers read family.ActionEcu right after this call and
        /// return no replace info while it is null.
        /// </summary>
        public void GetCurrentECU(VDS.Units.Family family)
        {
            if (family.ActionEcu == null)
            {
                List<String> HdList = new List<String>();
                for (int i = 0; i < family.EcuList.Count; i++)
                {
                    foreach (String hd in family.EcuList[i].HardwareNumberList)
                    {
                        String name=family.EcuList[i].Name;
                        String Person = String.Format("{0}{1}{2}", name, ",", hd);
                        HdList.Add(Person);
                    }
                }
                // The using block disposes the dialog once showTransparentForm returns.
                using (VDS.Forms.HDDetails frm = new VDS.Forms.HDDetails("", HdList, family.Name, family.EcuList[0]))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
            }
        }

        /// <summary>
        /// IPK换件判断
        /// </summary>
        private void ReplaceIPK()
        {
            string NewHardwareNumber = "";
            VDS.Units.Family ipkFamily = null;
            ipkReplaceInfo = null;
            ipkFamily = VDSCenter.Vehicle["IPK"];

            // Resets to the initial page, disables the whole main form and shows a waiting tip
            // before the slow ECU read starts.
            GotoInitPage();
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm, false);
            VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(lblTip2, VDS.Dico.VdsString.GetVdsString(1031));
            int needToMainFrom = 1;//默认1，需要回到主页
            ipkReplaceInfo = GetReplaceInfo(ipkFamily, out NewHardwareNumber, out needToMainFrom);
            // The chosen ECU is logged to StrongLogManager whenever one is set, even if the read
            // that follows reports a failure.
            if (ipkFamily != null && ipkFamily.ActionEcu != null)
            {
                ECUInfo eCUInfo = new ECUInfo(ipkFamily.ActionEcu.Name, ipkFamily.Name);
                VDSCore.StrongLogManager.AppendData(eCUInfo);
            }
            // Any nonzero read status sends the user back to the main page before the replace info
            // is checked.
            if (needToMainFrom != 0)
            {
                GO27Fmain();
                return;
            }

            // At this point needToMainFrom is always 0, so a missing match shows the info box and
            // then the error page.
            if (ipkReplaceInfo == null)
            {
                if (needToMainFrom == 0)
                {
                    VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(1032));
                }
                GotoErrorInfo();
                return;
            }
            // Only the listed models have an IPK flow, and they split between two flows. Any other
            // model, including IP21 and IP22, gets a message box and nothing else.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                case "AP12":
                case "AP11":
                case "BP12":
                case "BP13":
                case "AP13_NSE":
                case "AP13_SGE":
                case "ZP11MY13":
                case "ZP11EU":
                case "MG709":
                    GotoReplaceIPK_BP13();
                    break;
                case "AS21":
                case IP24Name:
                case "IP2XMY13":
                case "IP2XM2":
                case "IP21MCE":
                case "IP2X_TT":
                    GotoReplaceIPK_IP21MCE();
                    break;
                default:
                    MessageBox.Show(VdsString.GetVdsString(714));
                    break;
            }
        }


        /// <summary>
        /// Works like GetReplaceInfo, but the hardware number comes from
        /// ReadHardwareNumWithValidate. That method wraps the read in a middleware transaction with
        /// a security validation step. Any failure there comes back as needToMainFrom 1 and a null
        /// result.
        /// </summary>
        private VDS.Units.ECUReplaceInfo GetReplaceInfoWithValidate(Family family, out String hardwareNumber, out int needToMainFrom)
        {
            needToMainFrom = 0;
            hardwareNumber = "";
            GetCurrentECU(family);
            VDS.Units.ECU currentECU = family.ActionEcu;
            String newHardwareNumber = String.Empty;
            VDS.Units.ECUReplaceInfo replaceInfo = null;

            if (currentECU != null)
            {
                hardwareNumber = newHardwareNumber = ReadHardwareNumWithValidate(family, currentECU, out needToMainFrom);
                if (needToMainFrom != 0)
                {
                    needToMainFrom = 1;
                    return replaceInfo;
                }

                // Replace info is looked up only when the number read equals the ECU's expected
                // HardwareNumber. A mismatch returns null with needToMainFrom still 0.
                if (newHardwareNumber.Equals(currentECU.HardwareNumber))
                {
                    foreach (VDS.Units.ECUReplaceInfo ecuReplaceInfo in family.ProgrammingInfo.ECUReplaceInfos)
                    {
                        // The first entry that fits wins. It must name this ECU, and it must
                        // either list no hardware numbers (it then applies to any number) or
                        // contain the number read. Example: for EMS1 read as H2, an entry {EMS1,
                        // []} matches, {EMS1, [H2]} matches, and {EMS1, [H1]} is skipped.
                        if (currentECU.Name == ecuReplaceInfo.ECUName && (ecuReplaceInfo.HardwareNumber.Count == 0 | ecuReplaceInfo.HardwareNumber.Contains(newHardwareNumber)))
                        {
                            replaceInfo = ecuReplaceInfo;
                            break;
                        }
                    }
                }
            }
            return replaceInfo;
        }

        /// <summary>
        /// Reads the current hardware number with ActionEcu.ReadCurrentHardware and matches it
        /// against the family's ECUReplaceInfos. hardwareNumber receives whatever was read, or
        /// stays empty when no ECU was chosen. needToMainFrom is 0 on success and forced to 1 for
        /// any nonzero read status, so callers only need to test for nonzero.
        /// </summary>
        private VDS.Units.ECUReplaceInfo GetReplaceInfo(Family family, out String hardwareNumber, out int needToMainFrom)
        {
            needToMainFrom = 0;
            hardwareNumber = "";
            GetCurrentECU(family);
            VDS.Units.ECU actionECU = family.ActionEcu;
            String readHardwareNumber = String.Empty;
            VDS.Units.ECUReplaceInfo matchedInfo = null;

            if (actionECU != null)
            {
                hardwareNumber = readHardwareNumber = actionECU.ReadCurrentHardware(out needToMainFrom);
                if (needToMainFrom != 0)
                {
                    needToMainFrom = 1;
                    return matchedInfo;
                }

                // If the number read differs from actionECU.HardwareNumber, the method returns
                // null with needToMainFrom 0. ReplaceIPK then shows the no-match message and the
                // error page. Example: read H3 against expected H2 gives null.
                if (readHardwareNumber.Equals(actionECU.HardwareNumber))
                {
                    foreach (VDS.Units.ECUReplaceInfo info in family.ProgrammingInfo.ECUReplaceInfos)
                    {
                        if (actionECU.Name == info.ECUName && (info.HardwareNumber.Count == 0 | info.HardwareNumber.Contains(readHardwareNumber)))
                        {
                            matchedInfo = info;
                            break;
                        }
                    }
                }
            }
            return matchedInfo;
        }



        /// <summary>
        /// Runs one middleware transaction in this order: begin, seed-key validation, parameter
        /// read, end. Each early return calls SAICECUEndTransaction first. needToMainFrom becomes 1
        /// when CheckResult rejects the begin result, when validation fails, or when the
        /// hardware-number check fails.
        /// </summary>
        private string ReadHardwareNumWithValidate(VDS.Units.Family family, VDS.Units.ECU ecu, out int needToMainFrom)
        {
            needToMainFrom = 0;
            String hardwareNumber = String.Empty;
            global::GALBERAResult mwRet = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name);
            if (!MiddleWareHelper.CheckResult(mwRet, ecu.Name))
            {
                needToMainFrom = 1;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                return hardwareNumber;
            }
            // When CheckResult accepts a nonzero begin status, the transaction is ended here and
            // execution continues to the validation step.
            if (mwRet.galberaResult != 0)
            {
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
            }


            #region 添加MG3SW的安全认证

            string msg;
            // Validation always uses the PowerTrain seed-key mode, whatever family is passed. A
            // nonzero result ends the transaction and asks for a return to the main page.
            int result = (int)MG3SWValidate.Validate(family.Name, ecu.Name, SeedKey.Mode.PowerTrain, out msg);
            if (result != 0)
            {
                needToMainFrom = 1;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                return hardwareNumber;
            }

            #endregion

            global::GALBERAReadParameterResult rhResult = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, ecu.Name, ecu.Parameter);
            // The number is the typeConvert of the first inner entry of the first parameter group.
            // It is taken only when the read status is 0 and each nested level is non-null;
            // otherwise it stays empty.
            if ((rhResult.galberaResult == 0) && (rhResult.vecArrayParamId != null)
                && (rhResult.vecArrayParamId[0] != null) && (rhResult.vecArrayParamId[0].vecArrayParamIdInner != null)
                && (rhResult.vecArrayParamId[0].vecArrayParamIdInner[0] != null))
            {
                hardwareNumber = rhResult.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
            }


            // The check runs even after a number was extracted. If it fails, that number is still
            // returned, but needToMainFrom is 1, so callers discard it.
            if (!MiddleWareHelper.CheckResultHardNUM(rhResult, ecu.Name))
            {
                needToMainFrom = 1;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                return hardwareNumber;
            }
            // Success path: the transaction is closed before the number read is returned, with
            // needToMainFrom 0.
            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
            return hardwareNumber;
        }
        #endregion

    }
}
