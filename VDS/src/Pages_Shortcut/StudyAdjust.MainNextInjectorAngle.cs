/*
 * Routes the function chosen in a button group on a shortcut page to its setup routine and tab
 * page. Several functions run as multi-step wizards whose state is held in step counters. The
 * generic panel flow runs in two stages: CreatePanel fills a shared tab from the selected button's
 * PanelMessage and sets eMSBPPZeroLearnStep to 1, 5 or 7, and BtnNextClick then advances on that
 * counter. Its stages are confirmation, a back process, time input, injector code read/load/write,
 * or DTC clearing. Steering angle calibration keeps its own counter, eMSAngleCaliStep, which
 * returns to 1 whenever the wizard restarts. Handlers disable the main form while they work and
 * enable it again at their end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VDS.Common;
using VDS.Dico;
using VDS.DataSync.Common;
using VDS.Ctrls;
using VDS.Common.Tools;
using VDS.Shortcut;
using VDS.LogComponent;
using System.Linq.Expressions;
using System.Drawing;
using VDS.Common.Forms;
using Microsoft.Win32.SafeHandles;
using Honeywell;
using TELDAREL.Utils;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using VDS.Shortcut.TCULearning;
using VDS.Units.EXVMX;
using VDS.Units.EXVMX.VmxEVBus;
using VDS.Shortcut.Tbox;
using VDS.Utils;
using VDS.Forms;
using VDS.Units;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Dispatches on longButtonGroup1.SelectButton through an else-if chain, so the first
        /// matching button wins. Each branch selects a tab, runs that function's setup and adds the
        /// button text to the log opened by StartLog. Buttons not named in the chain are looked up
        /// by Name in invoker.dButtonGroup and shown through the generic panel.
        /// </summary>
        private void vdsButtonNextMain_Click(object sender, EventArgs e)
        {
            // With nothing selected the handler returns before the form is disabled and before
            // StartLog, so no log entry is begun.
            if (longButtonGroup1.SelectButton == null)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(304));
                return;
            }
            // The form stays disabled until the end of the chain, which blocks further clicks
            // while setup routines talk to the vehicle.
            VDSCenter.VDSForm.Enabled = false;
            //埋点记录
            VDSCore.StrongLogManager.StartLog(FunctionType.ShortCut, vdsButtonNextMain.Text);
            // The model string and the active ECU name choose between two EMS reset screens. For
            // example, InternalModel "ZP11EU" with ECU "EMS_11029500" fails the second clause, so
            // unless the model is BP12 the BP13 setup and tabPageEmsStudy are used.
            if (longButtonGroup1.SelectButton == this.buttonStudyResetEMS)
            {
                //点击发动机控制单元学习功能复位按钮
                Units.Family ECM = VDSCenter.Vehicle["EMS"];
                //如果是BP12车型||或者车型为ZP11EU 单元不为EMS_11029500||或者车型为ZP11MY13 单元名称为ECM_11015100  走BP12的界面
                if (VDSCenter.Vehicle.InternalModel == "BP12"
                    || (VDSCenter.Vehicle.InternalModel == "ZP11EU" && ECM.ActionEcu.Name != "EMS_11029500")
                    || (VDSCenter.Vehicle.InternalModel == "ZP11MY13" && ECM.ActionEcu.Name == "ECM_11015100"))
                {
                    // Setup runs before the tab is shown, so the page's labels are filled when it
                    // appears.
                    SetEMSReset_BP12();
                    myTabControl1.SelectTab(tabPageEMSBP12.Name);
                }
                else
                {
                    SetEMSReset_BP13();
                    myTabControl1.SelectTab(tabPageEmsStudy.Name);
                }

                // Adds the function name to the log entry started before the chain.
                VDSCore.StrongLogManager.AppendData("Name", buttonStudyResetEMS.Text);
            }
            else if (longButtonGroup1.SelectButton == this.buttonStudyResetTCU)
            {
                // ZP11 and ZP11MY13 get their own TCU page. AP12 and AP11 get specific setup but
                // share tabPageStudyTCU. Every other model falls to the BP13 adjust setup on that
                // same tab.
                if (VDSCenter.Vehicle.InternalModel == "ZP11" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    //点击自动变速器控制单元学习功能复位按钮
                    SetTCUReset_ZP11();
                    myTabControl1.SelectTab(tabPageTCU_ZP11.Name);
                    // When GetRadioBtnValue returns an empty string, no option value is set, so
                    // the ZP11 Next button is disabled.
                    if (GetRadioBtnValue() == "")
                    {
                        vdsButtonTCUNext_ZP11.Enabled = false;
                    }
                }
                else
                {
                    if (VDSCenter.Vehicle.InternalModel == "AP12")
                    {
                        //点击变速器控制单元学习功能
                        SetTCUReset_AP12();
                        myTabControl1.SelectTab(tabPageStudyTCU.Name);
                    }
                    else if (VDSCenter.Vehicle.InternalModel == "AP11")
                    {
                        //点击变速器控制单元学习功能
                        SetTCUReset_AP11();
                        myTabControl1.SelectTab(tabPageStudyTCU.Name);
                    }
                    else
                    {
                        SetTCUAdjust_BP13();
                        myTabControl1.SelectTab(tabPageStudyTCU.Name);
                    }
                }
                VDSCore.StrongLogManager.AppendData("Name", buttonStudyResetTCU.Text);
            }
            else if (longButtonGroup1.SelectButton == this.buttonStepoverMileage)
            {
                //点击更改行驶里程
                SetMileageOffset();
                // This branch selects no tab here; the page change, if any, is left to
                // SetMileageOffset.
                VDSCore.StrongLogManager.AppendData("Name", buttonStepoverMileage.Text);
            }
            else if (longButtonGroup1.SelectButton == this.buttonStudyAdjustABS)
            {
                //点击ABS单元学习功能复位
                SetABSStudy();
                myTabControl1.SelectTab(tabPageStudyABS.Name);
                VDSCore.StrongLogManager.AppendData("Name", buttonStudyAdjustABS.Text);
            }
            else if (longButtonGroup1.SelectButton == this.buttonStudyResetHCU)
            {
                //=============点击混合动力控制单元学习功能复位按钮
                SetHCUReset();
                myTabControl1.SelectTab(tabPageResetHCU.Name);
                VDSCore.StrongLogManager.AppendData("Name", buttonStudyResetHCU.Text);
            }
            else if (longButtonGroup1.SelectButton == this.buttonStepOverIdleSpeed)
            {
                //=============点击怠速转速基本调整
                SetEMSIdle();
                myTabControl1.SelectTab(tabPageIdle.Name);
                VDSCore.StrongLogManager.AppendData("Name", buttonStepOverIdleSpeed.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnBrakeLiningReplacement)
            {
                myTabControl1.SelectTab(tabPageBrakeLiningReplacement.Name);
                SetBrakeLiningReplacementSelectPage();
                VDSCore.StrongLogManager.AppendData("Name", btnBrakeLiningReplacement.Text);

            }
            else if (longButtonGroup1.SelectButton == this.btnSensorPower)
            {
                myTabControl1.SelectTab(tabPageSensorPower.Name);
                SetSensorPower();
                VDSCore.StrongLogManager.AppendData("Name", btnSensorPower.Text);

            }
            //弯道灯测试
            else if (longButtonGroup1.SelectButton == this.btn_BendingLightTest)
            {
                // Bending light test reuses tabPageSensorPower and fills it with its own setup
                // routine.
                myTabControl1.SelectTab(tabPageSensorPower.Name);
                SetBendinglighttest();
                VDSCore.StrongLogManager.AppendData("Name", btn_BendingLightTest.Text);

            }
            //跳转自动变速器匹配复位
            else if (longButtonGroup1.SelectButton == this.btnAutoTransmissionResetStudyValue)
            {
                myTabControl1.SelectTab(tabPageAutoTransmissionResetStudyValue.Name);
                //配置TCU显示的值
                SetAtStdyResetInit();
                // SelectButton is btnAutoTransmissionResetStudyValue in this branch, so this logs
                // that button's text.
                VDSCore.StrongLogManager.AppendData("Name", longButtonGroup1.SelectButton.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnAccelerationSensorCalibration)
            {
                myTabControl1.SelectTab(tabPageAccelerationSensorCalibration.Name);
                SetAccelerationSensorCalibration();
                VDSCore.StrongLogManager.AppendData("Name", btnAccelerationSensorCalibration.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnAXSensorCalibration)
            {
                myTabControl1.SelectTab(tabPageAXSensorCalibration.Name);
                SetAXSensorCalibration();
                VDSCore.StrongLogManager.AppendData("Name", btnAXSensorCalibration.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnPressureMonitoringReset)
            {
                //点击ABS压力监测系统复位功能

                myTabControl1.SelectTab(tabPagePressureMonitoringReset.Name);
                SetPressureMonitoringReset();
                VDSCore.StrongLogManager.AppendData("Name", btnPressureMonitoringReset.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnResetTCULearning)
            {
                myTabControl1.SelectTab(tabPageResetTCULearning.Name);
                SetResetTCULearning();
                VDSCore.StrongLogManager.AppendData("Name", btnResetTCULearning.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnBatteryID)
            {
                //点击电池注册按钮
                Units.Family ECM = VDSCenter.Vehicle["ECM"];
                // For IP21MCE with ECM unit "EMS_11018100", battery registration goes through the
                // generic panel. The null checks let a vehicle without an ECM family or active ECU
                // fall through to the dedicated tab instead of throwing.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" && ECM != null && ECM.ActionEcu != null && ECM.ActionEcu.Name == "EMS_11018100")
                {
                    // The button's Tag must hold a PanelMessage; the cast throws for any other
                    // object.
                    panelMeassage = (PanelMessage)longButtonGroup1.SelectButton.Tag;
                    CreatePanel(panelMeassage);
                }
                else
                {
                    myTabControl1.SelectTab(tabPagebtnBatteryID.Name);
                    SetBatteryID();
                }
                VDSCore.StrongLogManager.AppendData("Name", btnBatteryID.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnEMSResetLearning)
            {
                //点击发动机控制单元学习功能复位按钮
                Units.Family ECM = VDSCenter.Vehicle["ECM"];
                // EMS reset learning has four routes, all keyed on model and ECM unit name.
                // IS12_18T with "ECM_11015900" reuses the BP12 screen. IS12_18T with
                // "EMS_10002000", and IP21MCE with "EMS_11018100", use the generic panel. Anything
                // else goes to the adaptive reset tab.
                if (VDSCenter.Vehicle.InternalModel == "IS12_18T" && ECM != null && ECM.ActionEcu != null && ECM.ActionEcu.Name == "ECM_11015900")
                {
                    SetEMSReset_BP12();
                    myTabControl1.SelectTab(tabPageEMSBP12.Name);
                }
                else if (VDSCenter.Vehicle.InternalModel == "IS12_18T" && ECM != null && ECM.ActionEcu != null && ECM.ActionEcu.Name == "EMS_10002000")
                {
                    panelMeassage = (PanelMessage)longButtonGroup1.SelectButton.Tag;
                    CreatePanel(panelMeassage);
                }
                else if (VDSCenter.Vehicle.InternalModel == "IP21MCE" && ECM != null && ECM.ActionEcu != null && ECM.ActionEcu.Name == "EMS_11018100")
                {
                    panelMeassage = (PanelMessage)longButtonGroup1.SelectButton.Tag;
                    CreatePanel(panelMeassage);
                }
                else
                {
                    myTabControl1.SelectTab(tabPageEMSResetLearning.Name);
                    //自适应复位
                    SetEMSResetLearning();
                }
                VDSCore.StrongLogManager.AppendData("Name", btnEMSResetLearning.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnTboxSwitchBattery)
            {
                myTabControl1.SelectTab(tabPageTboxSwitchBattery.Name);
                SetTBOXSwitchBattery();
                VDSCore.StrongLogManager.AppendData("Name", btnTboxSwitchBattery.Text);
            }
            else if (longButtonGroup1.SelectButton == this.btnAngleCalibration)
            {
                #region 转向角传感器零位标定
                // Setting the counter to 1 and the inner tab to its start page makes the wizard
                // begin fresh, whatever step an earlier run reached.
                myTabControl1.SelectTab(tabPageEPSAngleCalibration.Name);
                eMSAngleCaliStep = 1;
                myTCAngleCalibration.SelectTab(tpAngleCaliStart.Name);
                SetAngleCalibration();
                #endregion
            }
            else if (longButtonGroup1.SelectButton == this.btnAPP)
            {
                // The APP and BPP zero-learn branches follow the same pattern: outer tab, counter
                // reset to 1, inner start page, then setup.
                myTabControl1.SelectTab(tabPageAPPZeroLearn.Name);
                eMSAPPZeroLearnStep = 1;
                myTCAPPZeroLearn.SelectTab(tabPageAPPZeroLearnStart.Name);
                SetAPPZeroLearn();
            }
            else if (longButtonGroup1.SelectButton == this.btnBPP)
            {
                myTabControl1.SelectTab(tabPageBPPZeroLearn.Name);
                eMSBPPZeroLearnStep = 1;
                myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnStart.Name);
                SetBPPZeroLearn();
            }
            #region 切断电子驻车力传感器零位标定
            else if (longButtonGroup1.SelectButton == btnTboxSenorCalibrationRoutine)
            {
                // Both cut routines follow the same pattern, each with its own step counter and
                // inner tab control.
                myTabControl1.SelectTab(tabPageSenorCalibrationRoutine.Name);
                CutEPBForceStep = 1;
                myCutEPBForce.SelectTab(tabPageCutEPBForceStart.Name);
                SetCutEPBForce();
            }
            #endregion
            #region 切断转向力矩标定
            else if (longButtonGroup1.SelectButton == this.btnTboxAngleCalibrationRoutine)
            {
                myTabControl1.SelectTab(tabPageAngleCalibrationRoutine.Name);
                CutEPSAngleStep = 1;
                myTCCutEPSAngle.SelectTab(tabPageCutEPSAngleStart.Name);
                CutEPSAngle();
            }
            #endregion
            else if (longButtonGroup1.SelectButton == this.btnTCUTest)
            {
                myTabControl1.SelectTab(tabPageTCUTest.Name);
                SetTCUTest();
                VDSCore.StrongLogManager.AppendData("Name", btnTCUTest.Text);
            }
            #region 原始单元
            else if (invoker.dButtonGroup != null)
            {
                // The fallback compares button names, not references, against invoker.dButtonGroup
                // and stops at the first match. If no name matches, nothing is shown and the form
                // is simply enabled again.
                for (int i = 0; i < invoker.dButtonGroup.Count(); i++)
                {
                    if (longButtonGroup1.SelectButton.Name == invoker.dButtonGroup[i].Name)
                    {
                        #region 通用面板显示
                        panelMeassage = (PanelMessage)longButtonGroup1.SelectButton.Tag;
                        CreatePanel(panelMeassage);
                        #endregion
                        break;
                    }
                }
            }
            #endregion
            // Re-enabling here covers every branch that returns normally, including the fallback
            // with no match.
            VDSCenter.VDSForm.Enabled = true;
            //刷新维修单为接车前状态用的
            TabLogicJumpHelper.UILogicOfShortcut(false);
        }
        #region 创建面板
        /// <summary>
        /// 创建面板
        /// </summary>
        /// <param name="panelMeassage"></param>
        private void CreatePanel(PanelMessage panelMeassage)
        {
            #region 通用面板显示
            // The title is taken from the selected button's text, so a panel shared by several
            // buttons shows whichever one was clicked.
            panelMeassage.TitleMessage = longButtonGroup1.SelectButton.Text;
            lbBPPZeroLearnMain1.Text = panelMeassage.TitleMessage;
            lbBPPZeroLearnMain2.Text = panelMeassage.TitleMessage;
            lbBPPZeroLearnMain3.Text = panelMeassage.TitleMessage;
            btnBPPZeroLearnExit.Text = VdsString.GetVdsString(43);
            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(268);
            lbBPPZeroLearnStart.Text = panelMeassage.StartMessage;
            // When the PanelMessage has no start text, the helper fills the start label instead.
            if (string.IsNullOrEmpty(lbBPPZeroLearnStart.Text))
            {
                EP11ECUNameChangeHelper.lblReSet(lbBPPZeroLearnStart);
            }
            // Selecting the start page and setting the counter to 1 makes the next BtnNextClick
            // run the confirm-and-execute path by default.
            myTabControl1.SelectTab(tabPageBPPZeroLearn.Name);
            eMSBPPZeroLearnStep = 1;
            myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnStart.Name);
            // Two back processes override the default step. "ssboForIP22EUD" sets step 5, which
            // leads to the time input page. "InjectorCoding" sets step 7, which leads to reading
            // the injector codes. The SelectedTab check holds right after the start page was
            // selected above.
            if (panelMeassage.BackProcessName == "ssboForIP22EUD" && myTCBPPZeroLearn.SelectedTab.Name == "tabPageBPPZeroLearnStart")
            {
                lbBPPZeroLearnMain4.Text = panelMeassage.TitleMessage;
                lblTimeDescription.Text = VdsString.GetVdsString(2212);
                lblTimeMaxDes.Text = VdsString.GetVdsString(2213);
                eMSBPPZeroLearnStep = 5;
            }
            else if (panelMeassage.BackProcessName == "InjectorCoding" && myTCBPPZeroLearn.SelectedTab.Name == "tabPageBPPZeroLearnStart")
            {
                lbBPPZeroLearnMain5.Text = panelMeassage.TitleMessage;
                eMSBPPZeroLearnStep = 7;
            }
            #endregion
        } 
        #endregion
        /// <summary>
        /// 下一步
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BtnNextClick(object sender, EventArgs e)
        {
            // Collects the text that RunBackProcess reports, which is shown on the success or
            // failure page.
            StringBuilder ResultString = new StringBuilder();
            VDSCenter.VDSForm.Enabled = false;
            // MyMessageBox1 writes the user's answer into valueBox; IsTrue is read after the
            // dialog closes.
            VDS.Utils.ValueBox valueBox = new VDS.Utils.ValueBox();
            // Relies on panelMeassage having been set by CreatePanel, which also sets the step
            // this handler branches on.
            string strConfirmMessage = panelMeassage.ConfirmMessage;
            // Step 1 asks for confirmation, moves to step 2, then runs the back process. Step 2
            // has no branch of its own, so after a success or failure page the next click lands in
            // the final else and returns to the start.
            if (eMSBPPZeroLearnStep == 1)
            {
                using (MyMessageBox1 mymsg = new MyMessageBox1(strConfirmMessage, valueBox))
                {
                    MyFlatForm.showTransparentForm(mymsg);
                }
                if (valueBox.IsTrue == true)
                {
                    eMSBPPZeroLearnStep = 2;
                    if (invoker.RunBackProcess(panelMeassage,ResultString))
                    {
                        // The fire cycle runs only after a successful back process, using the two
                        // timings held in the PanelMessage.
                        if (panelMeassage.HaveFireCycle)
                        {
                            FireCycle(panelMeassage.Sec1, panelMeassage.Sec2);
                        }
                        // With ClearDTC set, step 10 makes the next click clear all DTCs instead
                        // of returning to the start.
                        if (panelMeassage.ClearDTC)
                        {
                            eMSBPPZeroLearnStep = 10;
                            myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnSuccess.Name);
                            lbBPPZeroLearnSuccess.Text = ResultString.ToString();
                        }
                        else
                        {
                            myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnSuccess.Name);
                            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(836);
                            lbBPPZeroLearnSuccess.Text = ResultString.ToString();
                        }
                    }
                    else
                    {
                        lbBPPZeroLearnFailure.Text = ResultString.ToString();
                        myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnFailure.Name);
                        btnBPPZeroLearnNext.Text = VdsString.GetVdsString(24);
                    }
                }
                else
                {
                    // A declined confirmation returns to the start page and restores the Next
                    // label, leaving the step at 1.
                    GoToBPPZeroLearnStart();
                    btnBPPZeroLearnNext.Text = VdsString.GetVdsString(268);
                }
            }
            else if (eMSBPPZeroLearnStep == 5)
            {
                // Step 5 shows the input page with a two-character limit and moves to step 6,
                // where the entry is checked.
                myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnInput.Name);
                txtTimeInput.MaxLength = 2;
                eMSBPPZeroLearnStep = 6;
            }
            else if (eMSBPPZeroLearnStep == 6)
            {
                // Step 6 checks the entry before asking for confirmation. It must parse as an int
                // strictly between 0 and 30 and be shorter than three characters. For example,
                // "15" passes and "30" fails. The raw text, not the parsed number, is handed to
                // ssboForIP22EUD.
                string message = "";
                string tiem = txtTimeInput.Text.ToString();
                int i;
                if (int.TryParse(tiem, out i)
                    && 0 < i && i < 30
                    && tiem.Length < 3
                    && !string.IsNullOrEmpty(tiem))
                {
                    using (MyMessageBox1 mymsg = new MyMessageBox1(strConfirmMessage, valueBox))
                    {
                        MyFlatForm.showTransparentForm(mymsg);
                    }
                    if (valueBox.IsTrue == true)
                    {
                        // Step 2 sends the next click to the final else, so after success or
                        // failure the wizard returns to the start.
                        eMSBPPZeroLearnStep = 2;
                        if (m_ShortcutTCUTest_IP21MCE.ssboForIP22EUD(out message, tiem))
                        {
                            myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnSuccess.Name);
                            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(836);
                            lbBPPZeroLearnSuccess.Text = message.ToString();
                        }
                        else
                        {
                            myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnFailure.Name);
                            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(24);
                            lbBPPZeroLearnFailure.Text = message.ToString();
                        }
                    }
                    else
                    {
                        // Declining keeps step 6 and the input page, so the user can enter a new
                        // value.
                        eMSBPPZeroLearnStep = 6;
                        myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnInput.Name);
                    }
                    
                }
                else
                {
                    // Invalid input shows a message and stays on step 6 for another attempt.
                    eMSBPPZeroLearnStep = 6;
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(2210));
                    myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnInput.Name);
                }
            }
            else if (eMSBPPZeroLearnStep == 7)
            {
                // Steps 7, 8 and 9 form the injector coding sequence: read the current codes, load
                // the editable page, then write.
                GoTotabPageInjectorCoding();
            }
            else if (eMSBPPZeroLearnStep == 8)
            {
                tabPageInjectorCodingWriteLoad();
            }
            else if (eMSBPPZeroLearnStep == 9)
            {
                GoTotabPageInjectorCodingWrite();
            }
            else if(eMSBPPZeroLearnStep == 10)
            {
                // Step 10 shows a status text, and DoEvents lets it paint before the blocking
                // clear call. The step then becomes 2, so the following click returns to the
                // start.
                lbBPPZeroLearnSuccess.Text = VdsString.GetVdsString(1035);
                System.Windows.Forms.Application.DoEvents();
                VDSCore.MiddleWare.GALBERAClearALLDTC();
                lbBPPZeroLearnSuccess.Text = VdsString.GetVdsString(239);
                btnBPPZeroLearnNext.Text = VdsString.GetVdsString(836);
                eMSBPPZeroLearnStep = 2;
            }
            else
            {
                GoToBPPZeroLearnStart();
            }
            VDSCenter.VDSForm.Enabled = true;
            // The time box is cleared after every click, so a rejected entry must be typed again.
            txtTimeInput.Text = "";
        }
        /// <summary>
        /// 喷油嘴编码-进入主页面
        /// </summary>
        private void GoTotabPageInjectorCoding()
        {
            // These six locals receive CheckReadSuccess's results: a message, the ECM family and
            // four code values.
            string HashCodeMessage = "";
            Units.Family family = null;
            string VATFirst = "";
            string VAR = "";
            string VATSecond = "";
            string VATThird = "";
            // On a failed read, the failure page is shown and the ECU transaction is ended. Step 0
            // then sends the next click to the start page.
            if (!m_ShortcutEngineRunControl.CheckReadSuccess(out HashCodeMessage,out family, out VATFirst, out VAR, out VATSecond, out VATThird))
            {
                myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnFailure.Name);
                btnBPPZeroLearnNext.Text = VdsString.GetVdsString(24);
                lbBPPZeroLearnFailure.Text = HashCodeMessage.ToString();
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                eMSBPPZeroLearnStep = 0;
                return;
            }
            // The four read values go into the boxes in this order. CheckWriteSuccess later joins
            // the boxes as First, Third, Fourth, Second.
            txtVatFirst.Text = VATFirst;
            txtVatThird.Text = VAR;
            txtVatFourth.Text = VATSecond;
            txtVatSecond.Text = VATThird;
            myTCBPPZeroLearn.SelectTab(tabPageInjectorCoding.Name);
            lblICdec.Text = VdsString.GetVdsString(2214);
            lblVatFirst.Text = VdsString.GetVdsString(2215);
            lblVarSecond.Text = VdsString.GetVdsString(2216);
            lblVatThird.Text = VdsString.GetVdsString(2217);
            lblVatFourth.Text = VdsString.GetVdsString(2218);
            // The read values are display-only on this page; tabPageInjectorCodingWriteLoad
            // unlocks the boxes for entry.
            txtVatFirst.ReadOnly = true;
            txtVatThird.ReadOnly = true;
            txtVatFourth.ReadOnly = true;
            txtVatSecond.ReadOnly = true;
            lblIsWrite.Text = VdsString.GetVdsString(2219);
            lblIsWrite.Visible = true;
            // Step 8 makes the next click load the editable write page.
            eMSBPPZeroLearnStep = 8;

        }
        /// <summary>
        /// 喷油嘴编码-写入
        /// </summary>
        private void GoTotabPageInjectorCodingWrite()
        {
            string HashCodeMessage = "";
            Units.Family family = null;
            // Writes the four entered codes through CheckWriteSuccess; on failure the ECU
            // transaction is ended and step 0 returns the next click to the start.
            if (!CheckWriteSuccess(out HashCodeMessage,out family))
            {
                myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnFailure.Name);
                btnBPPZeroLearnNext.Text = VdsString.GetVdsString(24);
                lbBPPZeroLearnFailure.Text = HashCodeMessage.ToString();
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                eMSBPPZeroLearnStep = 0;
                return;
            }
            myTCBPPZeroLearn.SelectTab(tabPageBPPZeroLearnSuccess.Name);
            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(836);
            lbBPPZeroLearnSuccess.Text = HashCodeMessage.ToString();
            // Step 0 matches no branch, so the next click after success also goes back to the
            // start page.
            eMSBPPZeroLearnStep = 0;

        }

        /// <summary>
        /// 检查写入compleated状态
        /// </summary>
        /// <returns></returns>
        private bool CheckWriteSuccess(out string resultMsg,out Units.Family family)
        {
            // Returns false with a message unless all four codes pass checkInjectorNo and the ECU
            // reply starts with "6E". A caught NegativeResponseException also returns false, after
            // its text is shown in a dialog.
            family = VDSCenter.Vehicle["ECM"];
            resultMsg = "";
            // All four boxes are validated before anything is sent. If one fails, a message is
            // shown and nothing reaches the ECU.
            if (checkInjectorNo(txtVatFirst.Text) && checkInjectorNo(txtVatThird.Text) && checkInjectorNo(txtVatFourth.Text)
            && checkInjectorNo(txtVatSecond.Text))
            {
                try
                {
                    // The codes are joined with commas in the box order First, Third, Fourth,
                    // Second. InjectorNoToHex converts that list into the hex payload.
                    string injectorCodes = txtVatFirst.Text + "," + txtVatThird.Text
                    + "," + txtVatFourth.Text + "," + txtVatSecond.Text;
                    string injectData = InjectorNoToHex(injectorCodes);
                    // The fixed hex prefix is followed by the converted codes to form the request
                    // sent to the ECM's active ECU.
                    string hex = "2EF1F7FF" + injectData;
                    var reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, hex, true, false).hexaString;
                    // Success is judged by the reply's first two characters alone; any other reply
                    // yields string 711 and false.
                    if (reply.StartsWith("6E"))
                    {
                        resultMsg = VdsString.GetVdsString(2224);
                        return true;
                    }
                    else
                    {
                        resultMsg = VdsString.GetVdsString(711);
                        return false;
                    }
                }
                catch (NegativeResponseException ex)
                {
                    resultMsg = ex.Message;
                    using (MyMessageBox2 mymsg = new MyMessageBox2(ex.Message))
                    {
                        MyFlatForm.showTransparentForm(mymsg);
                    }
                    return false;
                }
                finally
                {
                    // The transaction is ended after success, a rejected reply or a caught
                    // negative response alike.
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                }

            }
            else
            {
                resultMsg = VdsString.GetVdsString(2210);
                VDSCore.ShowVDSMessageBox(resultMsg);
                return false;
            }

        }
        /// <summary>
        /// 加载写入页面
        /// </summary>
        private void tabPageInjectorCodingWriteLoad()
        {
            // Both tab controls are reselected, so the injector page shows even if another tab was
            // active.
            this.myTabControl1.SelectTab(tabPageBPPZeroLearn.Name);
            this.myTCBPPZeroLearn.SelectTab(tabPageInjectorCoding.Name);
            StringBuilder hashcodedes = new StringBuilder();
            hashcodedes.Append(VdsString.GetVdsString(2220));
            hashcodedes.Append(VdsString.GetVdsString(2221));
            lblICdec.Text = hashcodedes.ToString();
            lblVatFirst.Text = VdsString.GetVdsString(2215);
            lblVarSecond.Text = VdsString.GetVdsString(2217);
            lblVatThird.Text = VdsString.GetVdsString(2218);
            lblVatFourth.Text = VdsString.GetVdsString(2216);
            // The boxes are unlocked and emptied for manual entry. Each is capped at seven
            // characters, so codes longer than that cannot be typed.
            txtVatFirst.ReadOnly = false;
            txtVatThird.ReadOnly = false;
            txtVatFourth.ReadOnly = false;
            txtVatSecond.ReadOnly = false;
            txtVatFirst.Text = "";
            txtVatFirst.MaxLength = 7;
            txtVatThird.Text = "";
            txtVatThird.MaxLength = 7;
            txtVatFourth.Text = "";
            txtVatFourth.MaxLength = 7;
            txtVatSecond.Text = "";
            txtVatSecond.MaxLength = 7;
            // Hiding this label removes the read-page notice from the write page.
            lblIsWrite.Visible = false;
            // Step 9 makes the next click perform the write.
            eMSBPPZeroLearnStep = 9;
        }

        #region 转向角传感器零位标定
        /// <summary>
        /// 转向角传感器零位标定
        /// </summary>
        private void SetAngleCalibration()
        {
            // Fills the start, success and fail titles and the button captions, then builds the
            // start page's two instruction labels.
            lbAngleCaliStartTitle.Text = VdsString.GetVdsString(1878);
            lbAngleCaliSuccessTitle.Text = VdsString.GetVdsString(1878);
            lbAngleCaliFailTitle.Text = VdsString.GetVdsString(1878);
            vdsbtnAngleCaliExit.Text = VdsString.GetVdsString(43);
            vdsbtnAngleCaliNext.Text = VdsString.GetVdsString(268);
            /////////////////////操作步骤1/发动机状态
            StringBuilder sb_system = new StringBuilder();
            sb_system.AppendLine(VdsString.GetVdsString(1854));
            lbAngleCaliStart1.Text = sb_system.ToString();

            /////////////////////
            sb_system.Remove(0, sb_system.Length);
            // EP11 gets four instruction lines, and the label is made 122 pixels tall so they fit.
            // Other models get one line at the existing size.
            if (VDSCenter.Vehicle.InternalModel == "EP11")
            {
                sb_system.AppendLine(VdsString.GetVdsString(2088));
                sb_system.AppendLine(VdsString.GetVdsString(2084));
                sb_system.AppendLine(VdsString.GetVdsString(2085));
                sb_system.AppendLine(VdsString.GetVdsString(2086));
                this.lbAngleCaliStart2.Size = new System.Drawing.Size(this.lbAngleCaliStart2.Width, 122);
            }
            else
            {
                sb_system.AppendLine(VdsString.GetVdsString(1855));
            }
            this.lbAngleCaliStart2.Text = sb_system.ToString();
        }
        /// <summary>
        /// 转向角传感器零位标定:执行零电流学习命令
        /// </summary>
        private void btnAngleCaliNext_Click(object sender, EventArgs e)
        {
            string strResultMessage = "";
            VDSCenter.VDSForm.Enabled = false;
            VDS.Utils.ValueBox valueBox = new VDS.Utils.ValueBox();
            string str_msg = VdsString.GetVdsString(1856);
            string str_feedmsg = VdsString.GetVdsString(1858);


            // Step 1 asks for confirmation through a CheckInputBox that carries both a message and
            // a feedback string. Confirming moves to step 2 and runs AngleLearn. Any click at a
            // later step returns to the calibration start.
            if (eMSAngleCaliStep == 1)
            {
                #region 执行执行零电流学习命令
                // The start labels are replaced with a status text while the dialog and learn
                // command run.
                this.lbAngleCaliStart1.Text = VdsString.GetVdsString(199);
                this.lbAngleCaliStart2.Text = "";
                using (CheckInputBox mymsg = new CheckInputBox(str_msg.ToString(), str_feedmsg, valueBox))
                {
                    MyFlatForm.showTransparentForm(mymsg);
                }
                if (valueBox.IsTrue == true)
                {
                    // Moving to step 2 before the learn call means the next click, after success
                    // or failure, takes the else branch back to the start.
                    eMSAngleCaliStep = 2;
                    if (new VDS.Shortcut.ShortcutElse().AngleLearn(out strResultMessage))
                    {
                        #region 执行Fire Cycle
                        // After a successful learn, a fire cycle runs with timings 20 and 0 before
                        // the success page is shown.
                        this.FireCycle(20, 0);
                        #endregion
                        this.myTCAngleCalibration.SelectTab(tpAngleCaliSuccess.Name);
                        this.vdsbtnAngleCaliNext.Text = VdsString.GetVdsString(836);
                        this.lbAngleCaliSuccess.Text = strResultMessage;
                    }
                    else
                    {
                        this.lbAngleCaliFail.Text = strResultMessage;
                        this.myTCAngleCalibration.SelectTab(tpAngleCaliFail.Name);
                        this.vdsbtnAngleCaliNext.Text = VdsString.GetVdsString(24);
                    }
                }
                else
                {
                    this.GoToAngleCalibrationStart();
                    this.vdsBtnEMSResetLearningNext.Text = VdsString.GetVdsString(268);
                }
                #endregion
            }
            else
            {
                this.GoToAngleCalibrationStart();
            }
            VDSCenter.VDSForm.Enabled = true;
        }
        /// <summary>
        /// 转向角传感器零位标定:退出按钮
        /// </summary>
        private void btnAngleCaliExit_Click(object sender, EventArgs e)
        {
            // Exiting resets the counter and leaves the wizard through the same routine that the
            // Next button uses.
            this.GoToAngleCalibrationStart();
        }
        /// <summary>
        /// 转向角传感器零位标定：返回转向角标定页面
        /// </summary>
        private void GoToAngleCalibrationStart()
        {
            // Resets the counter to 1, selects the inner start page and returns the outer control
            // to the main tab, so reopening the function starts from the beginning.
            this.eMSAngleCaliStep = 1;
            this.myTCAngleCalibration.SelectTab(tpAngleCaliStart.Name);
            this.myTabControl1.SelectTab(tabPageMain.Name);
        }
        #endregion
    }
}
