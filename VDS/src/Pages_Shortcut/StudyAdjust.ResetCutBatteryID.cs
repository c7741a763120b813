/*
 * Drives the step-by-step shortcut pages of the StudyAdjust control: acceleration sensor
 * calibration, pressure monitoring reset, TCU learning reset, EPB force, EPS angle, battery ID,
 * the self-study selection pages and the TBOX battery page. Each page has a Set method that fills
 * its labels and buttons with localized strings, a Next handler and usually an Exit handler. Each
 * procedure keeps a step field that is 1 before a run and 2 after one. At step 1, Next asks for
 * confirmation in a modal box and then runs the matching ShortcutElse operation, which reports
 * success or failure and a message through an out string. Any Next press at step 2, a declined
 * prompt, or Exit puts the step back to 1, shows the procedure's start tab and returns the outer
 * myTabControl1 to "tabPageMain".
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VDS.A5.OBD2;
using VDS.Common.Utils;
using VDS.Dico;
using VDS.DiyComponent.UIResources.ODBDataSteamSource;
using VDS.Shortcut;
using VDS.Utils;
using VDS.Utils.BussinessOBD;

namespace VDS.Pages_Shortcut
{
    using static VDS.Utils.VDSCore;
    public partial class StudyAdjust : Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Two-state handler for the calibration page. At step 1 it confirms and runs the
        /// calibration. At step 2 the button reads OK or Close, and pressing it only resets the
        /// page. Example: press Next, confirm, calibration succeeds, so step becomes 2 and the
        /// success tab shows with "ok". The next press finds step 2, takes the outer else branch
        /// and calls GoToAXSensorCalibrationStart, which sets step back to 1.
        /// </summary>
        private void vdsBtnAXSensorCalibrationNext_Click(object sender, EventArgs e)
        {
            var strInfo = "";
            // Disables the whole main form while the prompt and the calibration run, so no other
            // page or button can start something in parallel. The form is enabled again at the end
            // of the method.
            VDSCenter.VDSForm.Enabled = false;

            //询问
            var valueBox = new ValueBox();

            var prompt = VdsString.GetVdsString(1503);//You have confirmed the vehicle condition, Is START Now?
            if (aXSensorCalibrationStep == 1)
            {
                // The box is disposed when this block ends, but the user's answer survives because
                // it is written to valueBox, which is created outside the block and read just
                // after it.
                using (var msgBox = new Forms.MyMessageBox1(prompt, valueBox))
                {
                    MyFlatForm.showTransparentForm(msgBox);
                }

                // IsTrue is the confirmation result. A declined prompt falls to the else branch,
                // which returns to the start page without running anything.
                if (valueBox.IsTrue)
                {
                    // The step is set to 2 before the operation runs, so after either outcome the
                    // next press of this button goes to the reset branch instead of running the
                    // calibration again.
                    aXSensorCalibrationStep = 2;
                    var shortcutElse = new ShortcutElse();
                    // strInfo is filled by the operation and shown on whichever result label
                    // matches the returned bool.
                    if (shortcutElse.AXSensorCalibration(out strInfo))
                    {
                        //判定正常
                        myTCAXSensorCalibration.SelectTab("tabPageAXSensorCalibrationSuccess");
                        vdsBtnAXSensorCalibrationNext.Text = VdsString.GetVdsString(836); //ok
                        lblAXSensorCalibrationMsgSuccess.Text = strInfo;
                        // The log is stopped with true only when the operation succeeds. Every
                        // other path in this handler stops it with false.
                        StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        //判定异常
                        lblAXSensorCalibrationMsgFailure.Text = strInfo;
                        myTCAXSensorCalibration.SelectTab("tabPageAXSensorCalibrationFailure");
                        vdsBtnAXSensorCalibrationNext.Text = VdsString.GetVdsString(24); //close
                        StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    //回到开始页面
                    GoToAXSensorCalibrationStart();
                

                    // The helper does not touch the button text, so "next" is restored here for a
                    // declined prompt.
                    vdsBtnAXSensorCalibrationNext.Text = VdsString.GetVdsString(268); //next
                    StrongLogManager.StopLog(false);
                }
            }
            else
            {
                //回到开始页面
                GoToAXSensorCalibrationStart();
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Abandons the calibration from any tab. It returns to the start tab and main page and
        /// stops the log with false.
        /// </summary>
        private void vdsBtnAXSensorCalibrationExit_Click(object sender, EventArgs e)
        {
            //回到开始页面
            GoToAXSensorCalibrationStart();
            StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Shared reset for the calibration page, used by both Next and Exit. It sets the step to
        /// 1, selects the inner start tab, switches the outer tab control to the main page and then
        /// calls UILogicOfShortcut(true).
        /// </summary>
        private void GoToAXSensorCalibrationStart()
        {
            aXSensorCalibrationStep = 1;
            myTCAXSensorCalibration.SelectTab("tabPageAXSensorCalibrationStart");
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// Fills the pressure monitoring reset start page. The same instruction string goes to all
        /// three main labels.
        /// </summary>
        private void SetPressureMonitoringReset()
        {
            lblPressureMonitoringResetMain1.Text = VdsString.GetVdsString(1504);//Starting from step 1 ~
            lblPressureMonitoringResetMain2.Text = VdsString.GetVdsString(1504);//Starting from step 1 ~
            lblPressureMonitoringResetMain3.Text = VdsString.GetVdsString(1504);//Starting from step 1 ~

            // Each AppendLine adds a line break, so the start label shows the two strings on
            // separate lines.
            var messageInfo = new System.Text.StringBuilder();

            messageInfo.AppendLine(VdsString.GetVdsString(1505));//Please ~ reset procedure.
            messageInfo.AppendLine(VdsString.GetVdsString(463));//need to do after reset!

            lblPressureMonitoringResetMsgStart.Text = messageInfo.ToString();//Start

            vdsBtnPressureMonitoringResetNext.Text = VdsString.GetVdsString(268);//next
            vdsBtnPressureMonitoringResetExit.Text = VdsString.GetVdsString(43);//exit
        }

        /// <summary>
        /// Same two-state pattern as the calibration handler, with the pressure monitoring reset
        /// operation and the reset steps written inline rather than through a helper.
        /// </summary>
        private void vdsBtnPressureMonitoringResetNext_Click(object sender, EventArgs e)
        {
            var strInfo = "";
            VDSCenter.VDSForm.Enabled = false;

            //询问
            var valueBox = new ValueBox();

            var prompt = VdsString.GetVdsString(1507);//{ 确认仓库中是否有夹具， ]|[ Comfirm ? }
            if (pressureMonitoringResetStep == 1)
            {
                using (var msgBox = new Forms.MyMessageBox1(prompt, valueBox))
                {
                    MyFlatForm.showTransparentForm(msgBox);
                }

                if (valueBox.IsTrue)
                {
                    // Marked as run before the operation is called, so a second press after either
                    // result resets the page instead of repeating the reset.
                    pressureMonitoringResetStep = 2;
                    var shortcutElse = new ShortcutElse();
                    if (shortcutElse.PressureMonitoringResetStep(out strInfo))
                    {
                        //判定正常
                        myTCPressureMonitoringReset.SelectTab("tabPagePressureMonitoringResetSuccess");
                        vdsBtnPressureMonitoringResetNext.Text = VdsString.GetVdsString(836); //ok
                        lblPressureMonitoringResetSuccess.Text = strInfo;
                        // On success the log is stopped with true. The failure and decline
                        // branches pass false.
                        StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        //判定异常
                        lblPressureMonitoringResetFailure.Text = strInfo;
                        myTCPressureMonitoringReset.SelectTab("tabPagePressureMonitoringResetFailure");
                        vdsBtnPressureMonitoringResetNext.Text = VdsString.GetVdsString(24); //close
                        StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    //回到开始页面
                  

                    pressureMonitoringResetStep = 1;
                    // The outer tab moves to the main page and the inner tab goes back to its
                    // start page, so the next time this page is opened it begins at step 1.
                    this.myTabControl1.SelectTab("tabPageMain");
                    myTCPressureMonitoringReset.SelectTab("tabPagePressureMonitoringResetStart");
                    vdsBtnPressureMonitoringResetNext.Text = VdsString.GetVdsString(268); //next
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    StrongLogManager.StopLog(false);
                }
            }
            else
            {
                //回到开始页面
                pressureMonitoringResetStep = 1;
                myTCPressureMonitoringReset.SelectTab("tabPagePressureMonitoringResetStart");
                this.myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Exit resets the same state as a declined prompt: step 1, start tab, main page, the
        /// shortcut UI call and a false log stop.
        /// </summary>
        private void vdsBtnPressureMonitoringResetExit_Click(object sender, EventArgs e)
        {
            //回到开始页面
            pressureMonitoringResetStep = 1;
            myTCPressureMonitoringReset.SelectTab("tabPagePressureMonitoringResetStart");
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Fills the TCU learning reset start page. The same instruction string goes to all three
        /// main labels.
        /// </summary>
        private void SetResetTCULearning()
        {
            lblResetTCULearningMain1.Text = VdsString.GetVdsString(1508);//Starting from step 1 ~
            lblResetTCULearningMain2.Text = VdsString.GetVdsString(1508);//Starting from step 1 ~
            lblResetTCULearningMain3.Text = VdsString.GetVdsString(1508);//Starting from step 1 ~

            // The twelve entries are joined with "\n" and the last has no separator, so the label
            // ends on its final item without a trailing blank line.
            var messageInfo =
                VdsString.GetVdsString(1887) + "\n" +//1. Set box is GEAR SELECTED N.
                VdsString.GetVdsString(1888) + "\n" +//2. Clutch cluster
                VdsString.GetVdsString(1889) + "\n" +//3. Clutch atd kiss
                VdsString.GetVdsString(3626) + "\n" +//4. Oil pressure EPC Fluctuation
                VdsString.GetVdsString(3627) + "\n" +//5. Lubricating oil CTRL PR
                VdsString.GetVdsString(3628) + "\n" +//6. Hyd Uprs Oil PR
                VdsString.GetVdsString(3629) + "\n" +//7. EPC pressure
                VdsString.GetVdsString(1695) + "\n" +//8. Stable switch
                VdsString.GetVdsString(1696) + "\n" +//9. Shift step
                VdsString.GetVdsString(1697) + "\n" +//10. Gear shift
                VdsString.GetVdsString(2731) + "\n" +//11. Pressure monitoring reset
                VdsString.GetVdsString(3713);        //12. TCU learn reset

            lblResetTCULearningMsgStart.Text = messageInfo;

            vdsBtnResetTCULearningNext.Text = VdsString.GetVdsString(268);//next
            vdsBtnResetTCULearningExit.Text = VdsString.GetVdsString(43);//exit
        }


        /// <summary>
        /// Same two-state pattern for the TCU learning reset: step 1 confirms and runs
        /// ResetTCULearning, and step 2 or a declined prompt returns to the start page.
        /// </summary>
        private void vdsBtnResetTCULearningNext_Click(object sender, EventArgs e)
        {
            var strInfo = "";
            VDSCenter.VDSForm.Enabled = false;

            //询问
            var valueBox = new ValueBox();

            var prompt = VdsString.GetVdsString(1183);//Please confirm!
            if (resetTCULearningStep == 1)
            {
                using (var msgBox = new Forms.MyMessageBox1(prompt, valueBox))
                {
                    MyFlatForm.showTransparentForm(msgBox);
                }

                if (valueBox.IsTrue)
                {
                    // The step is set before the operation is called, so both the success and
                    // failure outcomes leave the page at step 2.
                    resetTCULearningStep = 2;
                    var shortcutElse = new ShortcutElse();
                    if (shortcutElse.ResetTCULearning(out strInfo))
                    {
                        //判定正常
                        myTCResetTCULearning.SelectTab("tabPageResetTCULearningSuccess");
                        vdsBtnResetTCULearningNext.Text = VdsString.GetVdsString(836); //ok
                        lblResetTCULearningMsgSuccess.Text = strInfo;
                        // The log result is true only on success. The failure, decline and Exit
                        // paths all pass false.
                        StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        //判定异常
                        lblResetTCULearningMsgFailure.Text = strInfo;
                        myTCResetTCULearning.SelectTab("tabPageResetTCULearningFailure");
                        vdsBtnResetTCULearningNext.Text = VdsString.GetVdsString(24); //close
                        StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    //回到开始页面
                    resetTCULearningStep = 1;
                    this.myTabControl1.SelectTab("tabPageMain");
                    myTCResetTCULearning.SelectTab("tabPageResetTCULearningStart");
                    vdsBtnResetTCULearningNext.Text = VdsString.GetVdsString(268); //next
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    StrongLogManager.StopLog(false);
                }
            }
            else
            {
                resetTCULearningStep = 1;
                myTCResetTCULearning.SelectTab("tabPageResetTCULearningStart");
                this.myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Exit puts the TCU learning page back in its initial state from any tab and stops the log
        /// with false.
        /// </summary>
        private void vdsBtnResetTCULearningExit_Click(object sender, EventArgs e)
        {
            //回到开始页面
            resetTCULearningStep = 1;
            myTCResetTCULearning.SelectTab("tabPageResetTCULearningStart");
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Initializes texts for the self-study pages. Eight title labels, including label106,
        /// share one title string. Every Exit and Next button on these pages gets the same exit and
        /// next strings.
        /// </summary>
        private void SetAtStdyResetInit()
        {
            lblAtStdySelectContent.Text = VdsString.GetVdsString(2723);//Select the self-study project to execute
            lblAtStdySelectTitle.Text = VdsString.GetVdsString(2722);//Self-study item selection
            lblAtStdyClutchTitle.Text = VdsString.GetVdsString(2722);//Self-study item selection
            lblAtStdyWelcomeTitle.Text = VdsString.GetVdsString(2722);//Self-study item selection
            lblAtStdyAcmltorTitle.Text = VdsString.GetVdsString(2722);//Self-study item selection
            lblAtStdyDelTCMDataTitle.Text = VdsString.GetVdsString(2722);//Self-study item selection
            lblAtStdyPromptTitle.Text = VdsString.GetVdsString(2722);//Self-study item selection
            lblAtStdyTCMDisplayTitle.Text = VdsString.GetVdsString(2722);//Self-study item selection
            label106.Text = VdsString.GetVdsString(2722);//Self-study item selection

            btnAtStdyWelcomeExit.Text = VdsString.GetVdsString(43);//exit
            btnAtStdyWelcomeNext.Text = VdsString.GetVdsString(268);//next
            btnAtStdySelectExit.Text = VdsString.GetVdsString(43);//exit
            btnAtStdySelectNext.Text = VdsString.GetVdsString(268);//next
            btnAtStdyClutchExit.Text = VdsString.GetVdsString(43);//exit
            btnAtStdyClutchNext.Text = VdsString.GetVdsString(268);//next
            btnAtStdyAcmltorExit.Text = VdsString.GetVdsString(43);//exit
            btnAtStdyAcmltorNext.Text = VdsString.GetVdsString(268);//next
            btnAtStdyDelTCMDataExit.Text = VdsString.GetVdsString(43);//exit
            btnAtStdyDelTCMDataNext.Text = VdsString.GetVdsString(268);//next
            btnAtStdyPromptExit.Text = VdsString.GetVdsString(43);//exit
            btnAtStdyPromptOk.Text = VdsString.GetVdsString(24);//ok
            btnAtStdyTCMDisplayOk.Text = VdsString.GetVdsString(24);//ok
            vdsButton20.Text = VdsString.GetVdsString(24);//ok

            // 显示Head信息
            this.lblHead1.Text = VdsString.GetVdsString(2726);//~ confirm in progress
            this.lblHead1.Visible = true;

            this.lblHead2.Text = VdsString.GetVdsString(2727);//The engine is normal
            this.lblHead2.Visible = true;

            // lblHead3 and lblHead4 each get two lines. Their second line is the same string,
            // 2730, and only their first line differs.
            this.lblHead3.Text = new System.Text.StringBuilder().AppendLine(VdsString.GetVdsString(2728)).AppendLine(VdsString.GetVdsString(2730)).ToString();
            this.lblHead3.Visible = true;

            this.lblHead4.Text = new System.Text.StringBuilder().AppendLine(VdsString.GetVdsString(2729)).AppendLine(VdsString.GetVdsString(2730)).ToString();
            this.lblHead4.Visible = true;

            // 显示结果
            this.lblHead5.Text = VdsString.GetVdsString(92);
            this.lblHead5.Visible = true;

            // 清除转速学习
            this.rdoDelAllCount.Text = VdsString.GetVdsString(2721);//Estimated time (Minutes)

            //刷新堵转信息
            this.rdoTCMClearClutch00.Text = VdsString.GetVdsString(2690);//06/27 Clutch speed learning
            this.rdoTCMClearELectronCtrlHydraulicPrsrUnit01.Text = VdsString.GetVdsString(2691);//06/25 Oil pres. control solenoid value learning adjust solenoid value learning
            this.rdoTCMClearDerailleur02.Text = VdsString.GetVdsString(2692);//06/26 Shift valve learning
            this.rdoTCMClearTransformSpeedPole03.Text = VdsString.GetVdsString(2693);//06/27 Shift learning
            this.rdoTCMClearOilPump05.Text = VdsString.GetVdsString(2694);//06/68 Lubricating oil pump learning
            this.rdoTCMClearAccumulator06.Text = VdsString.GetVdsString(2695);//注入回转速学习CLR
            this.rdoTCMClearOilPumpRelay07.Text = VdsString.GetVdsString(2696);//07/68 Lubricating oil continuation relay acting and rotation speed learning CLR
            this.rdoTCMClearRecloser08.Text = VdsString.GetVdsString(2697);//换档器学习CLR
            this.rdoTCMClearModeSwitch09.Text = VdsString.GetVdsString(2698);//06/27 Vehicle speed learning
            this.rdoTCMClearRstStatisticalData0A.Text = VdsString.GetVdsString(588);//Execute

            // 请打开自学项目(3/4)
            this.rdoAtStdyClutch.Text = VdsString.GetVdsString(2724);//Reset Clutch Initial Dat
            // 请打开自学项目(4/4)
            this.rdoAccumulatorStaleness.Text = VdsString.GetVdsString(615);//Excute
            // 选择换档时间学习
            this.rdoDerailleurStudyBySelf.Text = VdsString.GetVdsString(2725);//Study & clear time-lag
            // 选择删除TCM数据
            this.rdoDeleteTCMData.Text = VdsString.GetVdsString(619);//Delete

            // 禁用按钮
            this.btnAtStdySelectNext.Enabled = false;

            this.tpAtStdyPageName = System.String.Empty;
        }

        /// <summary>
        /// Fills the EPB force start page. The two-line instruction text is built first, then the
        /// label is passed to EP11ECUNameChangeHelper.lblReSet.
        /// </summary>
        private void SetCutEPBForce()
        {
            lb1ForceSenorMain1.Text = VdsString.GetVdsString(1875);//请按照以下提示进行操作
            lb1ForceSenorMain2.Text = VdsString.GetVdsString(1875);//请按照以下提示进行操作
            lb1ForceSenorMain3.Text = VdsString.GetVdsString(1875);//请按照以下提示进行操作
            var messageInfo = new System.Text.StringBuilder();
            messageInfo.AppendLine(VdsString.GetVdsString(1307)); // 车辆已在平坦良好的场地上熄火且车辆处于P档
            messageInfo.AppendLine(VdsString.GetVdsString(1736));//让车头朝上，前后方各用一个角木塞住车轮，方向盘解锁

            labCutEPBForceStart.Text = messageInfo.ToString();

            
                // Called after the label's text is assigned, so any change the helper makes to the
                // label is not overwritten by this method.
                VDS.Utils.EP11ECUNameChangeHelper.lblReSet(labCutEPBForceStart);

      
           
            vdsBtnCutEPBForceNext.Text = VdsString.GetVdsString(268);//Next
            vdsBtnCutEPBForceExit.Text = VdsString.GetVdsString(43);//Exit
        }

        /// <summary>
        /// Same two-state confirm-and-run pattern for the EPB force operation. Unlike the
        /// calibration, pressure, TCU and battery handlers, it makes no StrongLogManager or
        /// TabLogicJumpHelper calls. Both reset branches restore the "next" text.
        /// </summary>
        private void vdsBtnCutEPBForceNext_Click_1(object sender, EventArgs e)
        {
            var strInfo = "";
            VDSCenter.VDSForm.Enabled = false;

            //询问
            var valueBox = new ValueBox();




            var prompt = VdsString.GetVdsString(1748);// 请确认是否继续执行

            if (CutEPBForceStep == 1)
            {
                using (var msgBox = new Forms.MyMessageBox1(prompt, valueBox))
                {
                    MyFlatForm.showTransparentForm(msgBox);
                }

                if (valueBox.IsTrue)
                {
                    // Step 2 is recorded before CutEPBForce runs, so the next press of this button
                    // goes to the reset branch.
                    CutEPBForceStep = 2;
                    var shortcutElse = new ShortcutElse();

                    if (shortcutElse.CutEPBForce(out strInfo))
                    {
                        //判定正常
                        myCutEPBForce.SelectTab("tabPageCutEPBForceSuccess");
                        vdsBtnCutEPBForceNext.Text = VdsString.GetVdsString(836); //OK
                        labCutEPBForceSuccess.Text = strInfo;
                    }
                    else
                    {
                        //判定异常
                        labCutEPBForceFailure.Text = strInfo;
                        myCutEPBForce.SelectTab("tabPageCutEPBForceFailure");
                        vdsBtnCutEPBForceNext.Text = VdsString.GetVdsString(24); //Close
                    }
                }
                else
                {
                    //回到开始页面
                    CutEPBForceStep = 1;
                    this.myTabControl1.SelectTab("tabPageMain");
                    myCutEPBForce.SelectTab("tabPageCutEPBForceStart");
                    vdsBtnCutEPBForceNext.Text = VdsString.GetVdsString(268); //next
                }
            }
            else
            {
                //回到开始页面
                CutEPBForceStep = 1;
                myCutEPBForce.SelectTab("tabPageCutEPBForceStart");
                this.myTabControl1.SelectTab("tabPageMain");
                vdsBtnCutEPBForceNext.Text = VdsString.GetVdsString(268); //next
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Exit only resets the step and the tabs. Selecting the start tab can raise
        /// SelectedIndexChanged, which also restores the button text and clears the result labels.
        /// </summary>
        private void vdsBtnCutEPBForceExit_Click(object sender, EventArgs e)
        {
            //回到开始页面
            CutEPBForceStep = 1;
            myCutEPBForce.SelectTab("tabPageCutEPBForceStart");
            this.myTabControl1.SelectTab("tabPageMain");
        }

        /// <summary>
        /// Runs whenever the EPB tab control changes to another tab, including changes made by the
        /// SelectTab calls above. Landing on the start tab resets the step and the button text and
        /// clears both result labels, so a later run never shows a stale message. Selecting a tab
        /// that is already selected does not raise this event.
        /// </summary>
        private void myCutEPBForce_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myCutEPBForce.SelectedTab.Name == "tabPageCutEPBForceStart")
            {
                CutEPBForceStep = 1;
                vdsBtnCutEPBForceNext.Text = VdsString.GetVdsString(268); //next
                labCutEPBForceSuccess.Text = String.Empty; 
                labCutEPBForceFailure.Text = String.Empty;
            }
        }


        /// <summary>
        /// Builds the EPS angle start text by vehicle model. When InternalModel is "EP11", the text
        /// is a heading line plus one numbered item, indented with full-width spaces. Other models
        /// get three numbered steps, "1)" to "3)", where two of those string IDs are the same ones
        /// the EPB force page uses.
        /// </summary>
        private void CutEPSAngle()
        {
            lbCutEPSAngleMain1.Text = VdsString.GetVdsString(1874);// 请按照以下提示进行操作
            lbCutEPSAngleMain2.Text = VdsString.GetVdsString(1874);// 请按照以下提示进行操作
            lbCutEPSAngleMain3.Text = VdsString.GetVdsString(1874);// 请按照以下提示进行操作
            var messageInfo = new System.Text.StringBuilder();
            if (VDSCenter.Vehicle.InternalModel == "EP11")
            {
                messageInfo.AppendLine("　　　　　　　　　　" + VdsString.GetVdsString(2088));//10道工序至此结束。
                // AppendLine ends lines with Environment.NewLine, while these AppendFormat calls
                // end with "\n", so the text mixes both line endings.
                messageInfo.AppendFormat("　　　　　　　　　　1. {0} \n", VdsString.GetVdsString(1944));
            }
            else
            {
                messageInfo.AppendFormat("1) {0} \n", VdsString.GetVdsString(1307));
                messageInfo.AppendFormat("2) {0} \n", VdsString.GetVdsString(1736));
                messageInfo.AppendFormat("3) {0} \n", VdsString.GetVdsString(1944));
            }

            lbCutEPSAngleStart.Text = messageInfo.ToString();
            // Left alignment keeps the numbered lines lined up at the left edge.
            lbCutEPSAngleStart.TextAlign = ContentAlignment.MiddleLeft;
            vdsBtnCutEPSAngleNext.Text = VdsString.GetVdsString(268);//Next
            vdsBtnCutEPSAngleExit.Text = VdsString.GetVdsString(43);//Exit
        }
        /// <summary>
        /// Same two-state pattern for the EPS angle operation. Like the EPB handler, it makes no
        /// log or shortcut UI calls.
        /// </summary>
        private void vdsBtnCutEPSAngleNext_Click(object sender, EventArgs e)
        {
            var strInfo = "";
            VDSCenter.VDSForm.Enabled = false;

            //询问
            var valueBox = new ValueBox();
            var prompt = VdsString.GetVdsString(1752); //Please confirm if you need to continue executing this procedure!

            if (CutEPSAngleStep == 1)
            {
                using (var msgBox = new Forms.MyMessageBox1(prompt, valueBox))
                {
                    MyFlatForm.showTransparentForm(msgBox);
                }

                if (valueBox.IsTrue)
                {
                    CutEPSAngleStep = 2;
                    var shortcutElse = new ShortcutElse();

                    // The out message is shown on the success or failure label according to the
                    // returned bool.
                    if (shortcutElse.CutEPSAngle(out strInfo))
                    {
                        //判定正常
                        FireCycle(10, 0);

                        myTCCutEPSAngle.SelectTab("tabPageCutEPSAngleSuccess");
                        vdsBtnCutEPSAngleNext.Text = VdsString.GetVdsString(836); //OK
                        labCutEPSAngleSuccess.Text = strInfo;
                    }
                    else
                    {
                        //判定异常
                        lbCutEPSAngleFailure.Text = strInfo;
                        myTCCutEPSAngle.SelectTab("tabPageCutEPSAngleFailure");
                        vdsBtnCutEPSAngleNext.Text = VdsString.GetVdsString(24); //Close
                    }
                }
                else
                {
                    //回到开始页面
                    CutEPSAngleStep = 1;
                    this.myTabControl1.SelectTab("tabPageMain");
                    myTCCutEPSAngle.SelectTab("tabPageCutEPSAngleStart");
                    vdsBtnCutEPSAngleNext.Text = VdsString.GetVdsString(268); //next
                }
            }
            else
            {
                //回到开始页面
                CutEPSAngleStep = 1;
                myTCCutEPSAngle.SelectTab("tabPageCutEPSAngleStart");
                this.myTabControl1.SelectTab("tabPageMain");
                vdsBtnCutEPSAngleNext.Text = VdsString.GetVdsString(268); //next
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Resets the EPS angle page and also restores "next" directly, so the text is right even
        /// if the start tab was already selected and no tab change event fires.
        /// </summary>
        private void vdsBtnCutEPSAngleExit_Click(object sender, EventArgs e)
        {
            //回到开始页面
            CutEPSAngleStep = 1;
            myTCCutEPSAngle.SelectTab("tabPageCutEPSAngleStart");
            this.myTabControl1.SelectTab("tabPageMain");
            vdsBtnCutEPSAngleNext.Text = VdsString.GetVdsString(268); //next
        }

        /// <summary>
        /// Mirrors the EPB handler: whenever the EPS angle tabs switch to the start tab, it resets
        /// the step and the button text and clears both result labels.
        /// </summary>
        private void myTCCutEPSAngle_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myTCCutEPSAngle.SelectedTab.Name == "tabPageCutEPSAngleStart")
            {
                CutEPSAngleStep = 1;
                vdsBtnCutEPSAngleNext.Text = VdsString.GetVdsString(268); //next
                labCutEPSAngleSuccess.Text = String.Empty;
                lbCutEPSAngleFailure.Text = String.Empty;
            }
        }

        /// <summary>
        /// Fills the battery ID start page. The same instruction string goes to all three main
        /// labels, and a two-line message goes to the start label.
        /// </summary>
        private void SetBatteryID()
        {
            lblBatteryIDMain1.Text = VdsString.GetVdsString(1512);//Starting from step 1 ~
            lblBatteryIDMain2.Text = VdsString.GetVdsString(1512);//Starting from step 1 ~
            lblBatteryIDMain3.Text = VdsString.GetVdsString(1512);//Starting from step 1 ~

            var messageInfo = new System.Text.StringBuilder();

            messageInfo.AppendLine(VdsString.GetVdsString(1513));//Please ~ write it down!
            messageInfo.AppendLine(VdsString.GetVdsString(1514));//Only in e step ~ suitable for this item!

            lblBatteryIDMsgStart.Text = messageInfo.ToString();

            vdsBtnBatteryIDNext.Text = VdsString.GetVdsString(268);//next
            vdsBtnBatteryIDExit.Text = VdsString.GetVdsString(43);//exit
        }

        /// <summary>
        /// Same two-state pattern for the battery ID operation, with the log stopped with true only
        /// on success.
        /// </summary>
        private void vdsBtnBatteryIDNext_Click(object sender, EventArgs e)
        {
            var strInfo = "";
            VDSCenter.VDSForm.Enabled = false;

            //询问
            var valueBox = new ValueBox();

            var prompt = VdsString.GetVdsString(1515);//WARNING
            if (batteryIDStep == 1)
            {
                using (var msgBox = new Forms.MyMessageBox1(prompt, valueBox))
                {
                    MyFlatForm.showTransparentForm(msgBox);
                }

                if (valueBox.IsTrue)
                {
                    // Step 2 is set before BatteryID runs, so after either result the next press
                    // only returns to the start page.
                    batteryIDStep = 2;
                    var shortcutElse = new ShortcutElse();
                    if (shortcutElse.BatteryID(out strInfo))
                    {
                        //判定正常
                        myTCBatteryID.SelectTab("tabPageBatteryIDSuccess");
                        vdsBtnBatteryIDNext.Text = VdsString.GetVdsString(836); //ok
                        lblBatteryIDMsgSuccess.Text = strInfo;
                        StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        //判定异常
                        lblBatteryIDMsgFailure.Text = strInfo;
                        myTCBatteryID.SelectTab("tabPageBatteryIDFailure");
                        vdsBtnBatteryIDNext.Text = VdsString.GetVdsString(24); //close
                        StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    //回到开始页面
                    batteryIDStep = 1;
                    this.myTabControl1.SelectTab("tabPageMain");
                    myTCBatteryID.SelectTab("tabPageBatteryIDStart");
                    vdsBtnBatteryIDNext.Text = VdsString.GetVdsString(268); //next
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    StrongLogManager.StopLog(false);
                }
            }
            else
            {
                //回到开始页面
                batteryIDStep = 1;
                myTCBatteryID.SelectTab("tabPageBatteryIDStart");
                this.myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Exit resets the battery ID page from any tab and stops the log with false.
        /// </summary>
        private void vdsBtnBatteryIDExit_Click(object sender, EventArgs e)
        {
            //回到开始页面
            batteryIDStep = 1;
            myTCBatteryID.SelectTab("tabPageBatteryIDStart");
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Fills the TBOX battery page. The same confirmation string goes on the start, success and
        /// failure labels. The three-line info text on the start page is built with AppendLine.
        /// </summary>
        private void SetTBOXSwitchBattery()
        {
            lblTboxSwitchBatteryStart.Text = VdsString.GetVdsString(3256);//Please confirm! 
            lblTboxSwitchBatterySuccess.Text = VdsString.GetVdsString(3256); //Please confirm! 
            lblTboxSwitchBatteryFailure.Text = VdsString.GetVdsString(3256); //Please confirm! 

            btnTboxSwitchBatteryExit.Text = VdsString.GetVdsString(43);//Exit
            btnTboxSwitchBatteryNext.Text = VdsString.GetVdsString(268);//Next

            // 说明界面.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(3257));//操作车辆时，请将钥匙放在车外、充电、未通电状态!!!
            sb.AppendLine(VdsString.GetVdsString(1616));//Starting from step 1 ~
            sb.AppendLine(VdsString.GetVdsString(1617));//Please fix TBOX!
            lblTboxSwitchBatteryInfoStart.Text = sb.ToString();
        }
    }
}
