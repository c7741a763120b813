/*
 * Runs a wizard-style PDI page in which the user picks a function on the startup tab and then
 * steps through hidden sub-tabs for maintenance, power mode, DTC, mileage or a shortcut panel
 * supplied by ShortCutInvoker. btnMaintain_Click records the chosen function in m_iMode and
 * enables Next. btnNext_Click passes only the listed vehicle models on to GotoPDI_BP13.
 * GotoPDI_BP13 starts a StrongLogManager log and opens the matching page, and GotoStartup later
 * stops that log and returns to the start. Step counters such as m_iMaintainStep and
 * m_iPowerModeStep are shared between the page builders and the button handlers, and they decide
 * what the next click does. For the shortcut-panel flow, the maintain Next button's click handler
 * is temporarily swapped to BtnNextClick and restored afterwards.
 */
using CabLib.model.CommunicationBetweenModule;
using Honeywell;
using TELDAREL;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Forms.WebCenter;
using VDS.LogComponent;
using VDS.LogComponent.Model;
using VDS.OBDUnit;
using VDS.RTD;
using VDS.Shortcut;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages.PDI
{
    public partial class PDI : VDS.Common.Forms.BaseUserControl
    {
        private int total;
        private ShortCutInvoker invoker = new ShortCutInvoker();
        private PanelMessage panelMeassage = new PanelMessage();
        /// <summary>
        /// Maintain wizard position: 1 on the first page (the only step where BtnNextClick asks for
        /// confirmation), 2 after success, 3 once GotoMaintain3 shows an error.
        /// </summary>
        private int m_iMaintainStep = 1;
        private int m_PDIMaintainStep = 1;
        private string resultMess = "";
        /// <summary>
        /// Set by btnMaintain_Click and read by GotoPDI_BP13 to decide which sub-page Next opens;
        /// it keeps its old value when a click matches none of the branches there.
        /// </summary>
        private Function m_iMode;
        private int m_iPowerModeStep = 1;
        private int m_iDTCStep = 1;
        private bool resultStatus;
        private int m_iRemoveDTC;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageListButton;
        private System.Windows.Forms.Label label8;
        private MyTableLayoutPanel myTableLayoutPanel7;
        private MyTableLayoutPanel myTableLayoutPanel8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private LongButtonGroup longButtonGroup1;
        private MyTableLayoutPanel myTableLayoutPanel4;
        private System.Windows.Forms.Label labelMaintainTitle2;
        private System.Windows.Forms.Label label2;
        private VdsButton vdsButton1;
        private VdsButton vdsButton2;
        private System.Windows.Forms.TabPage tabPageDTC;
        private MyTableLayoutPanel tableLayoutPanel6;
        private MyTableLayoutPanel myTableLayoutPanel25;
        private VdsButton btnDTCExit;
        private VdsButton btnDTCNext;
        private MyTabControl tabControlDTC;
        private System.Windows.Forms.TabPage tabPageDTC1;
        private MyTableLayoutPanel myTableLayoutPanel15;
        private MyTableLayoutPanel myTableLayoutPanel16;
        private System.Windows.Forms.Label labelDTC1;
        private System.Windows.Forms.TabPage tabPageDTC2;
        private MyTableLayoutPanel myTableLayoutPanel17;
        private MyTableLayoutPanel myTableLayoutPanel18;
        private MyTableLayoutPanel tableLayoutPanel10;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label labelDTCCount;
        private System.Windows.Forms.TabPage tabPageDTC3;
        private MyTableLayoutPanel myTableLayoutPanel19;
        private MyTableLayoutPanel myTableLayoutPanel20;
        private System.Windows.Forms.Label labelDTCFailed;
        private System.Windows.Forms.TabPage tabPagePower;
        private MyTableLayoutPanel tableLayoutPanel5;
        private MyTableLayoutPanel myTableLayoutPanel24;
        private VdsButton btnPowerExit;
        private VdsButton btnPowerNext;
        private MyTabControl tabControlPower;
        private System.Windows.Forms.TabPage tabPagePower1;
        private MyTableLayoutPanel myTableLayoutPanel13;
        private MyTableLayoutPanel tableLayoutPanel11;
        private System.Windows.Forms.Label labelPower1_1;
        private System.Windows.Forms.Label labelPower1_2;
        private MyTableLayoutPanel tableLayoutPanel12;
        private System.Windows.Forms.Label labelCurrentMode;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private MyTableLayoutPanel myTableLayoutPanel14;
        private System.Windows.Forms.TabPage tabPagePower2;
        private MyTableLayoutPanel myTableLayoutPanel9;
        private MyTableLayoutPanel myTableLayoutPanel10;
        private System.Windows.Forms.Label labelPowerSuccessful;
        private System.Windows.Forms.TabPage tabPagePower3;
        private MyTableLayoutPanel myTableLayoutPanel11;
        private MyTableLayoutPanel myTableLayoutPanel12;
        private System.Windows.Forms.Label labelPowerFailed;
        private System.Windows.Forms.TabPage tabPageMaintain;
        private MyTableLayoutPanel tableLayoutPanel4;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private VdsButton btnMaintainExit;
        private VdsButton btnMaintainNext;
        private MyTabControl tabControlMaintain;
        private System.Windows.Forms.TabPage tabPageMaintain1;
        private MyTableLayoutPanel myTableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private System.Windows.Forms.Label labelMaintain1;
        private System.Windows.Forms.TabPage tabPageMaintain2;
        private MyTableLayoutPanel myTableLayoutPanel22;
        private MyTableLayoutPanel myTableLayoutPanel23;
        private System.Windows.Forms.Label labelMaintain2;
        private System.Windows.Forms.TabPage tabPageMaintain3;
        private MyTableLayoutPanel myTableLayoutPanel5;
        private MyTableLayoutPanel myTableLayoutPanel6;
        private System.Windows.Forms.Label labelMaintain3;
        private System.Windows.Forms.TabPage tabPageStartup;
        private MyTableLayoutPanel tableLayoutPanel1;
        private MyTableLayoutPanel myTableLayoutPanel21;
        private VdsButton btnNext;
        private MyTableLayoutPanel tableLayoutPanel2;
        private LongButton btnPowerMode;
        private LongButton btnDTC;
        private MyTabControl tabControlPDI;
        private MyTable myTableTable;
        private MyTableLayoutPanel myTableLayoutPanel26;
        private MyTable myTable1;
        private MyTable myTableLayoutPanelDTC;
        private System.Windows.Forms.TabPage tabPageIPKSM;
        private MyTableLayoutPanel myTableLayoutPanel32;
        private VdsButton vdsButtonMileageNext;
        private VdsButton vdsButtonMileageExit;
        private MyTableLayoutPanel myTableLayoutPanel34;
        private MyTabControl myTabControl3;
        private System.Windows.Forms.TabPage tabPageMileage1;
        private MyTableLayoutPanel myTableLayoutPanel27;
        private System.Windows.Forms.Label label20;
        public MyTableLayoutPanel myTableLayoutPanel28;
        private System.Windows.Forms.Label lblMielage4;
        private System.Windows.Forms.Label lblMileage3;
        private System.Windows.Forms.Label lblMileage2;
        private MyTableLayoutPanel myTableLayoutPanel29;
        private System.Windows.Forms.Label lblMileage5;
        private System.Windows.Forms.TextBox txtMileage;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.TabPage tabPageMileage2;
        private MyTableLayoutPanel myTableLayoutPanel30;
        private System.Windows.Forms.Label label26;
        private MyTableLayoutPanel myTableLayoutPanel50;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label lblValue2;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label lblValue1;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.TabPage tabPageMileage3;
        private MyTableLayoutPanel myTableLayoutPanel31;
        private MyTableLayoutPanel myTableLayoutPanel46;
        private System.Windows.Forms.Label lblErrorMileage;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label30;
        private MyTableLayoutPanel myTableLayoutPanel33;
        private VdsButton vdsButtonMileage;
        private VdsButton vdsButtonExit;
        private System.Windows.Forms.Label labelMaintainTitle3;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label25;
        private LongButton btnMaintain;
        private System.Windows.Forms.Label label4;
        private LongButton btnIPKStepoverMileage;
        private System.Windows.Forms.RadioButton radioButton3;

        /// <summary>
        /// 构造函数
        /// </summary>
        public PDI()
        {
            this.InitializeComponent();
            this.BackColor = Color.FromArgb(240, 240, 212);
            // A 0×1 item size hides the tab strips, so the pages of these tab controls change only
            // through SelectTab calls in this code.
            tabControlPDI.ItemSize = new Size(0, 1);
            tabControlMaintain.ItemSize = new Size(0, 1);
            tabControlPower.ItemSize = new Size(0, 1);
            tabControlDTC.ItemSize = new Size(0, 1);
            myTabControl3.ItemSize = new Size(0, 1);
            this.SetLabelText();

            // The same CommonUIHelper KeyDown handler is attached to the PDI, maintain, power and
            // DTC tab controls.
            tabControlPDI.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            tabControlMaintain.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            tabControlPower.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;
            tabControlDTC.KeyDown += CommonUIHelper.Control_Forbidden_Directionkey_KeyDown;

            this.InitLogManager();
        }

        /// <summary>
        /// 设置界面文字
        /// </summary>
        private void SetLabelText()
        {
            label4.Text = VdsString.GetVdsString(813);

            // Button and title texts come from VdsString by id, and ids are shared on purpose. For
            // example, 826 is used both for btnPowerMode and for the power page titles label10,
            // label12 and label15, and 827 for btnDTC and the DTC titles, so each sub-page heading
            // matches the button that opened it.
            this.btnMaintain.Text = VdsString.GetVdsString(819);
            this.btnPowerMode.Text = VdsString.GetVdsString(826);
            this.btnDTC.Text = VdsString.GetVdsString(827);
            this.btnIPKStepoverMileage.Text = VdsString.GetVdsString(1351); //滤芯使用时间重置
            this.btnNext.Text = VdsString.GetVdsString(268);

            this.label10.Text = VdsString.GetVdsString(826);
            this.label12.Text = VdsString.GetVdsString(826);
            this.label15.Text = VdsString.GetVdsString(826);
            this.label29.Text = VdsString.GetVdsString(119);
            this.label19.Text = VdsString.GetVdsString(827);
            this.label22.Text = VdsString.GetVdsString(827);
            this.label25.Text = VdsString.GetVdsString(827);
            this.btnDTCNext.Text = VdsString.GetVdsString(268);

            this.labelPowerSuccessful.Text = VdsString.GetVdsString(1638);
        }

        /// <summary>
        /// 按钮事件：下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, EventArgs e)
        {
            // Both case groups do exactly the same thing. For an internal model not listed here,
            // Next does nothing and the startup tab stays shown.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                case "AP12":
                case "AP11":
                case "BP12":
                case "BP13":
                case "EP11":
                case "ZP11MY13":
                case "IS12_18T":
                case "IP2XMY13":
                case "IP21MCE":
                case "ZP11EU":
                    GotoPDI_BP13();
                    // Sub-pages are entered with disableAllButtons false. GotoStartup later calls
                    // the same helper with true when returning to the start page.
                    TabLogicJumpHelper.UILogicOfShortcut(disableAllButtons: false);
                    break;
                case "IP21":
                case "IP22":
                case "IP22EUD":
                case "IP22EU":
                    GotoPDI_BP13();
                    TabLogicJumpHelper.UILogicOfShortcut(disableAllButtons: false);
                    break;
                default:
                    break;
            }

        }

        public void GotoPDI_BP13()
        {

            // A log is started on every entry. The selected function's button text is appended
            // under "Name" for maintain, power and DTC, while the mileage and shortcut-panel paths
            // append no name. GotoStartup closes the log with StopLog(false).
            VDSCore.StrongLogManager.StartLog(FunctionType.PrintPDI, btnNext.Text);


            switch (m_iMode)
            {
                case Function.Maintain:
                    GotoMaintain();
                    VDSCore.StrongLogManager.AppendData("Name", this.btnMaintain.Text);
                    break;
                case Function.Power:
                    VDSCore.StrongLogManager.AppendData("Name", this.btnPowerMode.Text);
                    GotoPowerMode();
                    break;
                case Function.DTC:
                    GotoDTC();
                    VDSCore.StrongLogManager.AppendData("Name", this.btnDTC.Text);
                    break;
                case Function.IPKStepoverMileage:
                    SetMileageOffset();
                    break;
                case Function.PrintPdi:
                    // Rewires the shared maintain Next button from the standard maintain handler
                    // to BtnNextClick for the panel flow. BtnNextClick's finally block swaps the
                    // handlers back.
                    btnMaintainNext.Click -= this.btnMaintainNext_Click;
                    btnMaintainNext.Click += this.BtnNextClick;
                    if (invoker.dButtonGroup != null)
                    {
                        // Looks for the selected button by Name in the invoker's button group. The
                        // first match takes its Tag as the PanelMessage, shows the panel and
                        // returns at once. If nothing matches, no panel is shown.
                        for (int i = 0; i < invoker.dButtonGroup.Count(); i++)
                        {
                            if (longButtonGroup1.SelectButton.Name == invoker.dButtonGroup[i].Name)
                            {
                                panelMeassage = longButtonGroup1.SelectButton.Tag as PanelMessage;
                                CreatePanel(panelMeassage);
                                return;
                            }

                        }
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 选择按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void btnMaintain_Click(object sender, EventArgs e)
        {

            // The sender is compared by reference with each known button. Any other sender counts
            // as a shortcut button, but only when the invoker has a button group.
            if (sender == btnMaintain)
            {
                m_iMode = Function.Maintain;
            }
            else if (sender == btnPowerMode)
            {
                m_iMode = Function.Power;
            }
            else if (sender == btnDTC)
            {
                m_iMode = Function.DTC;
            }
            else if (sender == btnIPKStepoverMileage)   //滤芯使用时间按钮
            {
                m_iMode = Function.IPKStepoverMileage;
            }
            else if (invoker.dButtonGroup != null)
            {
                m_iMode = Function.PrintPdi;
            }

            // Next stays disabled until the first selection is made; after that, further
            // selections only change m_iMode.
            if (!btnNext.Enabled)
            {
                btnNext.Enabled = true;
            }
        }

        /// <summary>
        /// 显示启功界面
        /// </summary>
        private void GotoStartup()
        {

            // Closes the log opened in GotoPDI_BP13, then resets the page to startup and the
            // mileage wizard to its first page, and restores the DTC Next button's text.
            VDSCore.StrongLogManager.StopLog(false);

            this.tabControlPDI.SelectTab("tabPageStartup");
            this.myTabControl3.SelectTab("tabPageMileage1");
            btnDTCNext.Text = VdsString.GetVdsString(268);
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// 显示维修界面
        /// </summary>
        private void CreatePanel(PanelMessage panelMeassage)
        {
            // The selected button's text becomes the panel title and is copied to all three
            // maintain page headings, so every step shows the same heading. The step is reset to 1
            // so that the next click shows the confirmation box.
            panelMeassage.TitleMessage = longButtonGroup1.SelectButton.Text;
            label13.Text = panelMeassage.TitleMessage;
            label17.Text = panelMeassage.TitleMessage;
            labelMaintainTitle3.Text = panelMeassage.TitleMessage;
            btnMaintainExit.Text = VdsString.GetVdsString(43);
            btnMaintainNext.Text = VdsString.GetVdsString(268);
            btnMaintainExit.Enabled = true;
            btnMaintainExit.Visible = true;
            this.tabControlPDI.SelectTab("tabPageMaintain");
            this.m_iMaintainStep = 1;
            labelMaintain1.Text = panelMeassage.StartMessage;
            this.tabControlMaintain.SelectTab("tabPageMaintain1");
        }

        /// <summary>
        /// 下一步按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNextClick(object sender, EventArgs e)
        {
            try
            {
                StringBuilder pdilog = new StringBuilder();
                // The main form is disabled while the confirmation box and back process run; the
                // finally block re-enables it on every exit and restores the click handlers.
                VDSCenter.VDSForm.Enabled = false;
                // The ValueBox is handed to the message box and read only after the dialog closes.
                // IsTrue reports whether the user confirmed panelMeassage.ConfirmMessage.
                ValueBox isConfirmed = new ValueBox();
                string strMess = panelMeassage.ConfirmMessage;
                if (this.m_iMaintainStep == 1)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(strMess, isConfirmed))
                    {
                        MyFlatForm.showTransparentForm(msgBox);
                    }

                    if (isConfirmed.IsTrue)
                    {
                        // On confirmation the step moves to 2 before RunBackProcess runs with the
                        // pdilog builder. Whatever the outcome, the following click takes the else
                        // branch below and returns to startup.
                        this.m_iMaintainStep = 2;
                        if (invoker.RunBackProcess(panelMeassage, pdilog))
                        {
                            // For the print button, the outer PDI tab goes back to startup first.
                            // The result page below is then selected only inside
                            // tabControlMaintain, which is no longer visible.
                            if (longButtonGroup1.SelectButton.Name == "btnPDIprint")
                            {
                                GotoStartup();
                            }

                            this.m_iMaintainStep = 2;
                            labelMaintain2.Text = "成功";
                            this.btnMaintainExit.Enabled = false;
                            this.btnMaintainExit.Visible = false;
                            btnMaintainNext.Text = VdsString.GetVdsString(836);
                            this.tabControlMaintain.SelectTab("tabPageMaintain2");
                            this.tabControlPDI.Invalidate();
                        }
                        else
                        {
                            if (longButtonGroup1.SelectButton.Name == "btnPDIprint")
                            {
                                GotoStartup();
                            }

                            labelMaintain3.Text = "失败";
                            this.btnMaintainExit.Enabled = false;
                            this.btnMaintainExit.Visible = false;
                            btnMaintainNext.Text = VdsString.GetVdsString(24);
                            this.tabControlMaintain.SelectTab("tabPageMaintain3");
                        }


                    }
                    else
                    {
                        // If the user declines, the wizard returns to startup without running the
                        // back process, and the startup Next text is reset.
                        GotoStartup();
                        this.btnNext.Text = VdsString.GetVdsString(268);
                    }
                }
                else
                {
                    // A step other than 1 means a result page is showing, so this click acts as
                    // "finish" and returns to startup.
                    GotoStartup();
                }
                VDSCenter.VDSForm.Enabled = true;
            }
            finally
            {
                // Runs on every exit from the try block, including exceptions from the dialog or
                // RunBackProcess. It restores the standard maintain handler and re-enables the
                // main form.
                btnMaintainNext.Click -= this.BtnNextClick;
                btnMaintainNext.Click += this.btnMaintainNext_Click;
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// 进入大众维修界面
        /// </summary>
        public void GotoMaintain()
        {
            // SelectButton is checked for null before its Name is read. The title depends on the
            // model: ZP11EU and ZP11MY13 use string 2253 and all other models use 372. When the
            // selected button is not btnMaintain, the three titles keep whatever text they already
            // had.
            if (longButtonGroup1.SelectButton != null && longButtonGroup1.SelectButton.Name == "btnMaintain")
            {
                if (VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    label13.Text = VdsString.GetVdsString(2253);
                    labelMaintainTitle3.Text = VdsString.GetVdsString(2253);
                    label17.Text = VdsString.GetVdsString(2253);
                }
                else
                {
                    label13.Text = VdsString.GetVdsString(372);
                    labelMaintainTitle3.Text = VdsString.GetVdsString(372);
                    label17.Text = VdsString.GetVdsString(372);
                }

            }

            this.btnMaintainExit.Text = VdsString.GetVdsString(43);
            this.btnMaintainNext.Text = VdsString.GetVdsString(268);
            this.btnMaintainExit.Enabled = true;
            this.btnMaintainExit.Visible = true;
            this.tabControlPDI.SelectTab("tabPageMaintain");
            // Resetting the step to 1 makes the first-page handling apply to the next Next click.
            this.m_iMaintainStep = 1;

            // The first-page text is two VdsString entries separated by a blank line.
            // EP11ECUNameChangeHelper.lblReSet is then applied to the finished label.
            StringBuilder PDI01 = new StringBuilder();
            PDI01.AppendLine(VdsString.GetVdsString(1016));
            PDI01.AppendLine();
            PDI01.AppendLine(VdsString.GetVdsString(368));
            labelMaintain1.Text = PDI01.ToString();

            EP11ECUNameChangeHelper.lblReSet(labelMaintain1);

            this.tabControlMaintain.SelectTab("tabPageMaintain1");

        }

        private void GotoMaintain2()
        {
            // Success page: Exit is hidden and disabled so that only Next, with new text, leaves
            // this page. Invalidate makes the outer tab control repaint.
            this.m_iMaintainStep = 2;
            labelMaintain2.Text = VdsString.GetVdsString(964);
            this.btnMaintainExit.Enabled = false;
            this.btnMaintainExit.Visible = false;
            btnMaintainNext.Text = VdsString.GetVdsString(836);
            this.tabControlMaintain.SelectTab("tabPageMaintain2");
            this.tabControlPDI.Invalidate();
        }

        private void GotoMaintain3(int iErrorCode)
        {
            this.m_iMaintainStep = 3;

            string strContent = null;
            // Codes 433 and 438 are looked up directly as string ids through their decimal text.
            // Any other code indexes the table below, where index 0 is an empty entry and indexes
            // 1 to 11 map to messages. For example, code 3 selects GetVdsString(392).
            if (433 == iErrorCode || 438 == iErrorCode)
            {
                strContent = VdsString.GetVdsString(iErrorCode.ToString());
            }
            else
            {
                // The table has 12 entries, so this branch expects codes from 0 to 11.
                string[] strArrayContent = { "", VdsString.GetVdsString(1018),
                    VdsString.GetVdsString(711),
                    VdsString.GetVdsString(392),
                    VdsString.GetVdsString(1019),
                    VdsString.GetVdsString(1020),
                    VdsString.GetVdsString(1352),
                    VdsString.GetVdsString(1353),
                    VdsString.GetVdsString(1354),
                    VdsString.GetVdsString(1355),
                    VdsString.GetVdsString(1356),
                    VdsString.GetVdsString(1563)};
                strContent = strArrayContent[iErrorCode];
            }
            StringBuilder strBuild = new StringBuilder();
            strBuild.AppendLine(VdsString.GetVdsString(1021));
            // A single error is shown, so the numbered line always starts with "1.".
            strBuild.AppendLine("    1. " + strContent);
            this.labelMaintain3.Text = strBuild.ToString();
            this.btnMaintainExit.Enabled = false;
            this.btnMaintainExit.Visible = false;
            btnMaintainNext.Text = VdsString.GetVdsString(24);
            this.tabControlMaintain.SelectTab("tabPageMaintain3");
            this.tabControlPDI.Invalidate();
        }

        /// <summary>
        /// 进入电源模式管理界面
        /// </summary>
        private void GotoPowerMode()
        {
            this.btnPowerExit.Text = VdsString.GetVdsString(43);
            this.btnPowerNext.Text = VdsString.GetVdsString(546);
            this.btnPowerExit.Enabled = true;
            this.btnPowerExit.Visible = true;
            // Next starts disabled on the power page, and in this method it is enabled again only
            // when the current mode reads "2".
            this.btnPowerNext.Enabled = false;
            this.tabControlPDI.SelectTab("tabPagePower");
            this.m_iPowerModeStep = 1;

            // Both explanation labels depend on the model: ZP11EU has its own texts for both
            // lines, EP11 has its own text for the second line only, and all other models use the
            // default ids.
            if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
            {
                labelPower1_1.Text = VdsString.GetVdsString(2242);
            }
            else
            {
                labelPower1_1.Text = VdsString.GetVdsString(1022);
            }


            if (VDSCenter.Vehicle.InternalModel == "EP11")
            {
                labelPower1_2.Text = VdsString.GetVdsString(2089);
            }
            else if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
            {
                labelPower1_2.Text = VdsString.GetVdsString(2251);
            }
            else
            {
                labelPower1_2.Text = VdsString.GetVdsString(368);
            }


            // By default there are three mode codes and two radio buttons. Six models get a fourth
            // code "00" and radioButton3, so that there is always one radio fewer than the number
            // of codes, leaving one code for the current-mode label. These are the same six models
            // that GoToPoweModelWelcome checks.
            string[] modes = new string[] { "01", "10", "11" };
            List<RadioButton> radios = new List<RadioButton>();
            radios.Add(radioButton1);
            radios.Add(radioButton2);
            if (VDSCenter.Vehicle.InternalModel == "ZP11MY13" || VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13" || VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "ZP11EU"
                || VDSCenter.Vehicle.InternalModel == "IP22EUD")
            {
                modes = new string[] { "01", "10", "11", "00" };
                radios.Add(radioButton3);
            }
            // An empty result leads to the failure page with two concatenated messages and the
            // first two radios disabled. "2" goes to GotoPowerMode3(2) with Next enabled. Any
            // other value builds the mode-selection page.
            string strCurrentMode = this.GetCurrentMode();
            if (strCurrentMode != "")
            {
                if (strCurrentMode == "2")
                {
                    GotoPowerMode3(2);
                    this.btnPowerNext.Enabled = true;
                }
                else
                {
                    GoToPoweModelWelcome(modes, strCurrentMode, radios);
                }
            }
            else
            {
                radioButton1.Enabled = false;
                radioButton2.Enabled = false;
                labelPowerFailed.Text = VdsString.GetVdsString(1023) + VdsString.GetVdsString(1024);
                this.tabControlPower.SelectTab("tabPagePower3");
            }
            this.tabControlPDI.Invalidate();

        }

        /// <summary>
        /// Puts the current mode in the label and spreads the remaining codes over the radios in
        /// order. For example, with modes {"01","10","11"} and current "10": radio 1 gets
        /// Mode_Hex2Str("01") with tag "01", the label gets Mode_Hex2Str("10"), and radio 2 gets
        /// "11". Each radio's Tag holds the raw code.
        /// </summary>
        private void GoToPoweModelWelcome(string[] modes, string modeCurrent, List<RadioButton> radios)
        {
            this.labelCurrentMode.Text = VdsString.GetVdsString(118) + ": ";
            int radioIndex = 0;
            // The four-mode models start the label with a default suffix (string 113), which stays
            // in place if the current mode matches no code.
            if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "IP2XMY13" || VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "IP22EUD" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
            {
                this.labelCurrentMode.Text = VdsString.GetVdsString(118) + ": " + VdsString.GetVdsString(113);
                radioButton1.Enabled = true;
                radioButton2.Enabled = true;
                radioButton3.Enabled = true;

                // radioButton3 is shown only when the current mode is "00". In every other case
                // the third radio receives "00" as the last leftover code and stays hidden, so it
                // cannot be chosen.
                if (modeCurrent == "00")
                {
                    radioButton3.Visible = true;
                }
                else
                {
                    radioButton3.Visible = false;
                }
                for (int i = 0; i < modes.Length; i++)
                {
                    string modeContent = Mode_Hex2Str(modes[i]);
                    if (modeCurrent == modes[i])
                    {
                        // Keeps the label text up to and including the first colon and drops the
                        // space and whatever followed. For example, "Mode: X" becomes "Mode:" plus
                        // the mode text.
                        string labelPreContent = labelCurrentMode.Text.Substring(0, labelCurrentMode.Text.IndexOf(": ") + 1);
                        labelCurrentMode.Text = labelPreContent + modeContent;
                        labelCurrentMode.Tag = modes[i];
                    }
                    else if (radioIndex < radios.Count)
                    {
                        radios[radioIndex].Checked = false;
                        radios[radioIndex].Text = modeContent;
                        radios[radioIndex].Tag = modes[i];
                        radioIndex++;
                    }
                }
                this.btnPowerNext.Enabled = false;
                this.tabControlPower.SelectTab("tabPagePower1");
                return;
            }
            radioButton1.Enabled = true;
            radioButton2.Enabled = true;
            radioButton3.Visible = false;
            for (int i = 0; i < modes.Length; i++)
            {
                string modeContent = Mode_Hex2Str(modes[i]);
                if (modeCurrent == modes[i])
                {
                    string labelPreContent = labelCurrentMode.Text.Substring(0, labelCurrentMode.Text.IndexOf(": ") + 1);
                    labelCurrentMode.Text = labelPreContent + modeContent;
                    labelCurrentMode.Tag = modes[i];
                }
                else if (radioIndex < radios.Count)
                {
                    radios[radioIndex].Checked = false;
                    radios[radioIndex].Text = modeContent;
                    radios[radioIndex].Tag = modes[i];
                    radioIndex++;
                }
            }
            this.btnPowerNext.Enabled = false;
            this.tabControlPower.SelectTab("tabPagePower1");
        }

        private void GotoPowerMode2(string strCurrentMode)
        {
            // Power-mode success page: the fixed success text and strCurrentMode are joined with
            // no separator. Exit is hidden so that only Next, with new text, leaves this page.
            this.m_iPowerModeStep = 2;
            StringBuilder strBuild = new StringBuilder();
            strBuild.Append(VdsString.GetVdsString(1638));
            strBuild.Append(strCurrentMode);
            labelPowerSuccessful.Text = strBuild.ToString();
            this.btnPowerExit.Enabled = false;
            this.btnPowerExit.Visible = false;
            btnPowerNext.Text = VdsString.GetVdsString(836);
            this.tabControlPower.SelectTab("tabPagePower2");
            this.tabControlPDI.Invalidate();
        }
    }
}
