/*
 * Part of a Windows Forms user control that runs guided vehicle service procedures (ABS
 * adjustment, EMS and TCU learning resets, HCU, Tbox and mileage step-over) as wizard pages inside
 * several tab controls. The constructor sets localized texts, shrinks the tab headers, wires a
 * shared KeyDown handler and creates the shortcut helper objects the procedures use. Each ABS
 * routine asks for confirmation through a MyMessageBox1 that writes into a ValueBox. On
 * confirmation it disables the main form, calls ShortcutStudyAdjust_ABS.StudyAdjust_ABSVehicle
 * with a target code, then opens the success or error page and stops the log with the result. The
 * Goto*Startup methods reset a procedure to its first page and bring the main tab back to
 * tabPageMain.
 */
using VDS.Utils;
namespace VDS.Pages_Shortcut
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;
    using VDS;
    using VDS.Common.Forms;
    using VDS.Ctrls;
    using VDS.Dico;
    using VDS.Forms;
    using VDS.Pages_ECUInfo;
    using VDS.RDS;
    using VDS.RDS.ECUInfo;
    using VDS.Shortcut;
    using VDS.Units;
    using static VDS.Utils.VDSCore;
    using VDS.VehicleComm;
    using VDS.VehicleComm.Lib;

    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Holds the model name; its initial value is empty.
        /// </summary>
        private string Model_Name = string.Empty;
        private ShortCutInvoker invoker = new ShortCutInvoker();
        private PanelMessage panelMeassage = new PanelMessage();
        /// <summary>
        /// Step counters for the individual procedures, each starting at 1 so the first step of a
        /// procedure is its first page.
        /// </summary>
        private int eMSAngleCaliStep = 1;
        private int eMSAPPZeroLearnStep = 1;
        private int eMSBPPZeroLearnStep = 1;
        private int eMSResetLearningStep = 1;
        private int brakeLiningReplacementStep = 1;
        private int accelerationSensorCalibrationStep = 1;
        private int aXSensorCalibrationStep = 1;
        private int pressureMonitoringResetStep = 1;
        private int resetTCULearningStep = 1;
        private int CutEPBForceStep = 1;
        private int CutEPSAngleStep = 1;
        private int batteryIDStep = 1;
        private int tBoxSwitchBattery = 1;
        /// <summary>
        /// Upper bound of the countdown used by the procedures; 10 here.
        /// </summary>
        private int maxCountDownNumber = 10;
        private int tcuTestStep = 1;
        /// <summary>
        /// Holds a page name; its initial value is empty.
        /// </summary>
        private string tpAtStdyPageName = string.Empty;
        private List<TCMDisplay> tcmDisplay = new List<TCMDisplay>();
        /// <summary>
        /// Flag whose initial value is true.
        /// </summary>
        private bool BeforeOrAfter = true;
        private string strExcuteCode = string.Empty;

        /// <summary>
        /// The order here matters: InitializeComponent must run first because every later statement
        /// touches designer-created controls.
        /// </summary>
        public StudyAdjust()
        {
            this.InitializeComponent();
            // total is set again by InitControlsStatus, which adds the current mileage to the
            // step-over mileage.
            this.total = 0;
            this.InitRadioButton();
            this.InitLableText();
            // The main Next button starts disabled.
            this.vdsButtonNextMain.Enabled = false;
            
            // The same shared KeyDown handler is attached to every wizard tab control, including
            // the per-procedure ones below, so key handling is identical across all of them.
            this.myTabControl1.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl2.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControlTCU.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl3.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl4.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl5.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl7.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl8.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl9.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTabControl12.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCBrakeLiningReplacement.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCAccelerationSensorCalibration.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCAXSensorCalibration.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCPressureMonitoringReset.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCResetTCULearning.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCBatteryID.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCEMSResetLearning.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCAngleCalibration.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCAPPZeroLearn.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.myTCBPPZeroLearn.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);

            // Setting ItemSize to 0 by 1 collapses the header strip of these tab controls, so
            // pages change only through SelectTab calls in code, like wizard steps.
            this.myTCCutEPSAngle.ItemSize = new System.Drawing.Size(0, 1);
            this.myCutEPBForce.ItemSize = new System.Drawing.Size(0, 1);
            this.myTCAngleCalibration.ItemSize = new System.Drawing.Size(0, 1);
            this.myTCAPPZeroLearn.ItemSize = new System.Drawing.Size(0, 1);
            this.myTCBPPZeroLearn.ItemSize = new System.Drawing.Size(0, 1);
            this.myTCAutoTranResetStudyVal.ItemSize = new System.Drawing.Size(0, 1);

            // The Tbox tab control gets both treatments: the shared key handler and the collapsed
            // header.
            this.tabControlTbox.KeyDown += new KeyEventHandler(CommonUIHelper.Control_Forbidden_Directionkey_KeyDown);
            this.tabControlTbox.ItemSize = new System.Drawing.Size(0, 1);
            // The helper objects are created here, before any button handler can use them.
            this.m_ShortcutTCUTest_IP21MCE = new ShortcutTCUTest();
            this.m_ShortcutEngineRunControl = new ShortcutEngineRunControl();
            this.m_ShortcutStudyReset_TCU = new VDS.Shortcut.ShortcutStudyReset_TCU();
            this.m_ShortcutStudyReset_HCU = new VDS.Shortcut.ShortcutStudyReset_HCU();
            // The main tab control reports page changes to myTabControl1_SelectedIndexChanged.
            this.myTabControl1.SelectedIndexChanged += new EventHandler(myTabControl1_SelectedIndexChanged);
            setButtonFontColor();
        }



        /// <summary>
        /// Sets a black foreground on the Exit and Next buttons of eight procedures, so their text
        /// colour does not depend on the designer defaults.
        /// </summary>
        private void setButtonFontColor()
        {
            this.vdsBtnBrakeLiningReplacementExit.ForeColor = Color.Black;
            this.vdsBtnBrakeLiningReplacementNext.ForeColor = Color.Black;
            this.vdsBtnAccelerationSensorCalibrationExit.ForeColor = Color.Black;
            this.vdsBtnAccelerationSensorCalibrationNext.ForeColor = Color.Black;
            this.vdsBtnAXSensorCalibrationExit.ForeColor = Color.Black;
            this.vdsBtnAXSensorCalibrationNext.ForeColor = Color.Black;
            this.vdsBtnPressureMonitoringResetExit.ForeColor =Color.Black;
            this.vdsBtnPressureMonitoringResetNext.ForeColor =Color.Black;
            this.vdsBtnResetTCULearningExit.ForeColor =Color.Black;
            this.vdsBtnResetTCULearningNext.ForeColor = Color.Black;
            this.vdsBtnBatteryIDExit.ForeColor = Color.Black;
            this.vdsBtnBatteryIDNext.ForeColor = Color.Black;
            this.vdsBtnEMSResetLearningExit.ForeColor = Color.Black;
            this.vdsBtnEMSResetLearningNext.ForeColor = Color.Black;
            this.btnTboxSwitchBatteryExit.ForeColor = Color.Black;
            this.btnTboxSwitchBatteryNext.ForeColor = Color.Black;
        }
        #region Init
        /// <summary>
        /// Fills control captions from VdsString resource ids. Several controls, such as the
        /// idle-speed button and three labels, share id 0x490.
        /// </summary>
        private void InitLableText()
        {
            this.label1.Text = VdsString.GetVdsString(0x32d);
            this.buttonStepoverMileage.Text = VdsString.GetVdsString(0x172);
            this.buttonStepOverIdleSpeed.Text = VdsString.GetVdsString(0x490);
            this.buttonStudyAdjustABS.Text = VdsString.GetVdsString(0x331);
            this.buttonStudyResetEMS.Text = VdsString.GetVdsString(0x32e);
            this.buttonStudyResetHCU.Text = VdsString.GetVdsString(0x32f);
            this.buttonStudyResetTCU.Text = VdsString.GetVdsString(0x330);
            this.btnTboxAngleCalibrationRoutine.Text = VdsString.GetVdsString(0x752);
            this.btnTboxSenorCalibrationRoutine.Text = VdsString.GetVdsString(0x753);
            this.btnAPP.Text = VdsString.GetVdsString(0x754);
            this.btnBPP.Text = VdsString.GetVdsString(0x755);
            this.btnAngleCalibration.Text = VdsString.GetVdsString(0x756);
            this.vdsButtonNextMain.Text = VdsString.GetVdsString(0x10c);
            this.label50.Text = VdsString.GetVdsString(0x490);
            this.label58.Text = VdsString.GetVdsString(0x490);
            this.label61.Text = VdsString.GetVdsString(0x490);
            // label55 combines three resources with AppendLine, so each text sits on its own line
            // and the label text ends with a line break.
            StringBuilder builder = new StringBuilder();
            builder.AppendLine(VdsString.GetVdsString(0x491));
            builder.AppendLine(VdsString.GetVdsString(280));
            builder.AppendLine(VdsString.GetVdsString(0x4de));
            this.label55.Text = builder.ToString();
            // Both EMS reset-learning buttons get a fixed size of 124 by 38.
            this.vdsBtnEMSResetLearningExit.Size = new System.Drawing.Size(124, 38);
            this.vdsBtnEMSResetLearningNext.Size = new System.Drawing.Size(124, 38);
            this.lblSelectDescription.Text = VdsString.GetVdsString(0xd65);
            this.rbShifting.Text = VdsString.GetVdsString(0x680);
            this.radioButton4.Text = VdsString.GetVdsString(0x681);
            this.radioButton10.Text = VdsString.GetVdsString(0xe5f);
            this.btnAutoTransmissionResetStudyValue.Text = VdsString.GetVdsString(0xaa2);
           
        }
        /// <summary>
        /// Reads the current and step-over mileage and shows both values plus a range on three
        /// labels. Each label is first reset to its base resource text before the value is
        /// appended, so calling this again does not stack suffixes.
        /// </summary>
        private void InitControlsStatus()
        {
            ShortcutStudySetoverMileage mileage = new ShortcutStudySetoverMileage();
            int curMileage = 0;
            int overMileage = 0;
            mileage.GetMileageValue(out curMileage, out overMileage);
            this.lblMileage2.Text = VdsString.GetVdsString(0x473);
            this.lblMileage3.Text = VdsString.GetVdsString(0x474);
            this.lblMielage4.Text = VdsString.GetVdsString(0x475);
            this.lblMileage2.Text = this.lblMileage2.Text + curMileage.ToString() + "KM";
            this.lblMileage3.Text = this.lblMileage3.Text + overMileage.ToString() + "KM";
            // Example: current 1000 and step-over 200 give total 1200, and the range label shows
            // 945KM—1200KM (1200 minus 255). Math.Max keeps the lower bound at zero: a total of
            // 100 shows 0KM—100KM.
            this.total = overMileage + curMileage;
            this.lblMielage4.Text = this.lblMielage4.Text + Math.Max(0, this.total - 0xff).ToString() + "KM—" + this.total.ToString() + "KM";
        }

        /// <summary>
        /// Clears both HCU radio buttons and disables the HCU Next button, then sets their texts.
        /// The tip label joins two resource strings.
        /// </summary>
        private void InitRadioButton()
        {
            this.radioButton1.Checked = false;
            this.radioButton2.Checked = false;
            this.vdsButtonHCUNext.Enabled = false;
            radioButton1.Text = VdsString.GetVdsString(0x2ec);
            radioButton2.Text = VdsString.GetVdsString(0x2ed);
            this.lblHCUTip1.Text = VdsString.GetVdsString(0x32b) + VdsString.GetVdsString(0xb6);
        }
        #endregion

        #region ABS
        /// <summary>
        /// Unchecks all six ABS option radio buttons so the next run starts with no selection.
        /// </summary>
        private void GotoInitABSRadioBtn()
        {
            this.rbSASOff.Checked = false;
            this.rbSASOn.Checked = false;
            this.rbITPMS.Checked = false;
            this.rbSensor.Checked = false;
            this.rbActuator.Checked = false;
            this.rbDynamic.Checked = false;
        }

        /// <summary>
        /// Returns the ABS procedure to its welcome page and the main tab, shows Exit again and
        /// restores the Next caption used on the welcome page.
        /// </summary>
        private void GotoABSStartup()
        {
            TabLogicJumpHelper.UILogicOfShortcut(true);
            this.GotoInitABSRadioBtn();
            this.myTabControl5.SelectTab("tabPageWelcome");
            this.myTabControl1.SelectTab("tabPageMain");
            this.vdsButtonABSExit.Visible = true;
            this.vdsButtonABSNext.Text = VdsString.GetVdsString(0x10c);
        }

        /// <summary>
        /// Shows the success page with msg, hides Exit and recaptions Next. The radio buttons are
        /// cleared after the page switch.
        /// </summary>
        private void GotoABSCorrectPage(string msg)
        {
            this.lblABSTip6.Text = msg;
            this.vdsButtonABSExit.Visible = false;
            this.vdsButtonABSNext.Text = VdsString.GetVdsString(0x344);
            this.myTabControl5.SelectTab("tabPageABS5");
            this.GotoInitABSRadioBtn();
        }

        /// <summary>
        /// Shows the error page with msg as its label text, hides Exit and gives Next the error
        /// caption.
        /// </summary>
        private void GotoABSErrorPage(string msg)
        {
            this.lblErrorABS.Text = msg;
            this.vdsButtonABSExit.Visible = false;
            this.vdsButtonABSNext.Text = VdsString.GetVdsString(0x18);
            this.myTabControl5.SelectTab("tabPageABS6");
            this.GotoInitABSRadioBtn();
        }

        /// <summary>
        /// Maps the checked option to a target code: SAS on gives 01, SAS off gives 02, ITPMS gives
        /// 03. Each branch first shows its own confirmation prompt. If none of the three is
        /// checked, no prompt appears, the code stays empty, and the outcome depends only on the
        /// ValueBox's initial IsTrue.
        /// </summary>
        private void GotoITPMS()
        {
            ValueBox valueBox = new ValueBox();
            string mTestTARGET = "";
            if (this.rbSASOn.Checked)
            {
                using (MyMessageBox1 box = new MyMessageBox1(VdsString.GetVdsString(0x353), valueBox))
                {
                    MyFlatForm.showTransparentForm(box);
                }
                mTestTARGET = "01";
            }
            else if (this.rbSASOff.Checked)
            {
                using (MyMessageBox1 box = new MyMessageBox1(VdsString.GetVdsString(0x354), valueBox))
                {
                    MyFlatForm.showTransparentForm(box);
                }
                mTestTARGET = "02";
            }
            else if (this.rbITPMS.Checked)
            {
                using (MyMessageBox1 box = new MyMessageBox1(VdsString.GetVdsString(0x355), valueBox))
                {
                    MyFlatForm.showTransparentForm(box);
                }
                mTestTARGET = "03";
            }
            // A declined prompt returns to the ABS welcome page and stops the log with a failure
            // result.
            if (!valueBox.IsTrue)
            {
                this.GotoABSStartup();
                StrongLogManager.StopLog(false);
            }
            else
            {
                // The main form stays disabled for the whole vehicle call, so the user cannot
                // start another action. The 1 passed as the last argument is the step number, as
                // in the other ABS routines.
                VDSCenter.VDSForm.Enabled = false;
                ShortcutStudyAdjust_ABS mShortcutStudyAdjust_ABS = new ShortcutStudyAdjust_ABS();
                if (mShortcutStudyAdjust_ABS.StudyAdjust_ABSVehicle(mTestTARGET, valueBox, 1))
                {
                    this.GotoABSCorrectPage(VdsString.GetVdsString(0x356));
                   StrongLogManager.StopLog(true);
                }
                else
                {
                    // On failure, valueBox.Value becomes the error page text, so the ABS call is
                    // expected to leave its message there.
                    this.GotoABSErrorPage(valueBox.Value.ToString());
                    StrongLogManager.StopLog(false);
                }
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// Runs the same flow as GotoITPMS. That flow picks the target code from the SAS on, SAS
        /// off and ITPMS radio buttons.
        /// </summary>
        private void GotoSensor()
        {
            this.GotoITPMS();
        }

        /// <summary>
        /// Runs the same confirm, call and report flow as GotoITPMS, but with the fixed target code
        /// 05. The prompt appears only when rbDynamic is checked.
        /// </summary>
        private void GotoDynamic()
        {
            ValueBox valueBox = new ValueBox();
            if (this.rbDynamic.Checked)
            {
                using (MyMessageBox1 box = new MyMessageBox1(VdsString.GetVdsString(0x528), valueBox))
                {
                    MyFlatForm.showTransparentForm(box);
                }
            }
            if (!valueBox.IsTrue)
            {
                this.GotoABSStartup();
                StrongLogManager.StopLog(false);
            }
            else
            {
                VDSCenter.VDSForm.Enabled = false;
                if (new ShortcutStudyAdjust_ABS().StudyAdjust_ABSVehicle("05", valueBox, 1))
                {
                    this.GotoABSCorrectPage(VdsString.GetVdsString(0x529));
                    StrongLogManager.StopLog(true);
                }
                else
                {
                    this.GotoABSErrorPage(valueBox.Value.ToString());
                    StrongLogManager.StopLog(false);
                }
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// First phase of the actuator routine, target 04 with step 1. On success it stops the log
        /// and returns true without changing page, so the caller chooses the next step. On failure
        /// it opens the error page and returns false.
        /// </summary>
        private bool GotoActuator1()
        {
            try
            {
                ValueBox valueBox = new ValueBox();
                if (this.rbActuator.Checked)
                {
                    using (MyMessageBox1 box = new MyMessageBox1(VdsString.GetVdsString(0x31a) + "actuator test？", valueBox))
                    {
                        MyFlatForm.showTransparentForm(box);
                    }
                }
                // The declined path returns before the form is disabled. The finally block still
                // runs and sets Enabled to true, which has no effect there.
                if (!valueBox.IsTrue)
                {
                    this.GotoABSStartup();
                    StrongLogManager.StopLog(false);
                    return false;
                }
                VDSCenter.VDSForm.Enabled = false;
                if (new ShortcutStudyAdjust_ABS().StudyAdjust_ABSVehicle("04", valueBox, 1))
                {
                    StrongLogManager.StopLog(true);
                    return true;
                }
                this.GotoABSErrorPage(valueBox.Value.ToString());
                StrongLogManager.StopLog(false);
                return false;
            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }
        #endregion

        /// <summary>
        /// Second phase of the actuator routine: target 04 with step 2, without a prompt. It reuses
        /// the success text of the dynamic routine (0x529). Unlike the other ABS routines, it does
        /// not call StrongLogManager.StopLog.
        /// </summary>
        private void GotoActuator2()
        {
            ValueBox valueBox = new ValueBox();
            VDSCenter.VDSForm.Enabled = false;
            if (new ShortcutStudyAdjust_ABS().StudyAdjust_ABSVehicle("04", valueBox, 2))
            {
                this.GotoABSCorrectPage(VdsString.GetVdsString(0x529));
            }
            else
            {
                this.GotoABSErrorPage(valueBox.Value.ToString());
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        #region EMS BP12
        /// <summary>
        /// Unchecks all eight EMS BP12 option radio buttons.
        /// </summary>
        private void GotoEMSRadioBtnBP12()
        {
            this.rbDynTrim.Checked = false;
            this.rbIdle.Checked = false;
            this.rbKnockCon.Checked = false;
            this.rbKnockIgn.Checked = false;
            this.rbLambda.Checked = false;
            this.rbMap.Checked = false;
            this.rbmisFire.Checked = false;
            this.rbReset.Checked = false;
        }

        /// <summary>
        /// For internal models ZP11EU and ZP11MY13 only, FireCycle(10, 10) runs before the success
        /// page is shown. Exit is hidden and Next gets the finishing caption.
        /// </summary>
        private void GotoEMSCorrectPageBP12()
        {
            if ((VDSCenter.Vehicle.InternalModel == "ZP11EU") || (VDSCenter.Vehicle.InternalModel == "ZP11MY13"))
            {

                FireCycle(10, 10);
            }
            this.vdsButtonEMSExitBP12.Visible = false;
            this.vdsButtonEMSNextBP12.Text = VdsString.GetVdsString(0x344);
            this.myTabControl7.SelectTab("tabPageEMSBP12_2");
        }

        /// <summary>
        /// Puts msg on the BP12 error label, hides Exit and switches to the third BP12 page.
        /// </summary>
        private void GotoEMSErrorPageBP12(string msg)
        {
            this.lblEMSErrorBP12.Text = msg;
            this.vdsButtonEMSExitBP12.Visible = false;
            this.vdsButtonEMSNextBP12.Text = VdsString.GetVdsString(0x18);
            this.myTabControl7.SelectTab("tabPageEMSBP12_3");
        }

        /// <summary>
        /// Clears the options, then restores the Exit button and the Next caption before selecting
        /// the first BP12 page and the main tab.
        /// </summary>
        private void GotoEMSStartupBP12()
        {
            this.GotoEMSRadioBtnBP12();
            this.vdsButtonEMSExitBP12.Visible = true;
            this.vdsButtonEMSNextBP12.Text = VdsString.GetVdsString(0x10c);
            this.myTabControl7.SelectTab("tabPageEMSBP12_1");
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }
        #endregion


        #region EMS BP13
        /// <summary>
        /// Resets the BP13 EMS procedure to its first page, restores Exit and the Next caption, and
        /// returns to the main tab.
        /// </summary>
        private void GotoEMSStartupBP13()
        {
            this.myTabControl2.SelectTab("tabPageEMS1");
            this.vdsButtonExitEMS.Visible = true;
            this.vdsButtonNextEMS.Text = VdsString.GetVdsString(0x10c);
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// Same reset for the idle procedure, except that the shortcut UI call runs before the
        /// pages are switched.
        /// </summary>
        private void GotoEMSIdleStartup()
        {
            TabLogicJumpHelper.UILogicOfShortcut(true);
            this.myTabControl8.SelectTab("tabPageIdle1");
            this.vdsButtonIdleExit.Visible = true;
            this.vdsButtonIdleNext.Text = VdsString.GetVdsString(0x10c);
            this.myTabControl1.SelectTab("tabPageMain");
        }
        #endregion

        #region TCU


        /// <summary>
        /// Returns the TCU procedure to tabPageTCU1 with Exit visible and the default Next caption,
        /// then selects the main tab.
        /// </summary>
        private void GotoTCUStartupBP13()
        {
            this.myTabControlTCU.SelectTab("tabPageTCU1");
            this.vdsButtonTCUExit.Visible = true;
            this.vdsButtonTCUNext.Text = VdsString.GetVdsString(0x10c);
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }
        #endregion


        /// <summary>
        /// Resets the mileage step-over procedure to its first page. Its Next button uses a
        /// different caption (0x222) from the other procedures.
        /// </summary>
        private void GotoMileageBP13()
        {
            this.myTabControl3.SelectTab("tabPageMileage1");
            this.vdsButtonMileageExit.Visible = true;
            this.vdsButtonMileageNext.Text = VdsString.GetVdsString(0x222);
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

    }
}
