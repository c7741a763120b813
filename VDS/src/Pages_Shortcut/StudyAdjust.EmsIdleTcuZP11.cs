/*
 * Runs several step-by-step wizards inside the StudyAdjust control: an EMS reset choice, an
 * over-idle speed flow that checks BCM status and then reads and writes the offset, and a ZP11 TCU
 * learning and erase flow. Each Next handler branches on the selected tab of its own tab control,
 * so one button moves to the next step, runs a vehicle operation, shows a result page and finally
 * returns to a startup page. Radio buttons are turned into two-character codes that are passed to
 * the ShortcutStudy* classes. The fields isRead, doworksuccess, maxCountDownNumber and
 * countDownForm carry state between clicks and into the countdown dialog. Most result paths close
 * the log through StrongLogManager.StopLog with their outcome.
 */
namespace VDS.Pages_Shortcut
{
    using System;
    using System.Drawing;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using VDS.Common;
    using VDS.Common.Dico;
    using VDS.Common.Forms;
    using VDS.Common.Perform;
    using VDS.Common.Tools;
    using VDS.Common.Units.Codings;
    using VDS.Config;
    using VDS.Config.Objects;
    using VDS.Conf.DataProcessor;
    using VDS.Ctrls;
    using VDS.Dico;
    using VDS.dll.Application.ForceRollCall;
    using VDS.Exceptions;
    using VDS.Forms;
    using VDS.Protocols;
    using VDS.RTD;
    using VDS.RTD.Components;
    using VDS.RTD.Components.Dico;
    using VDS.RTD.Messages;
    using VDS.RTD.Units.Codings;
    using VDS.Serial;
    using VDS.Shortcut;
    using VDS.Units;
    using VDS.Utils;
    using VDS.Utils.Tools;
    using VDS.ViewControl;

    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Next button of the EMS reset wizard. On tabPageEMSBP12_1 it turns the checked radio
        /// button into a reset code, asks for confirmation and then calls Reset_EMSVehicle. On any
        /// other tab it goes back to the EMS startup page.
        /// </summary>
        private void vdsButtonEMSNextBP12_Click(object sender, EventArgs e)
        {
            if (myTabControl7.SelectedTab.Name == "tabPageEMSBP12_1")
            {
                ValueBox valueBox = new ValueBox();
                // Holds the code passed to Reset_EMSVehicle; for example, rbIdle gives "03". The
                // mapping skips "05", so rbKnockIgn gives "06".
                string aviableType = "";
                // Text 794 starts every confirmation prompt. Only the reset branch puts a space
                // before the follow-up text.
                string vdsString = VdsString.GetVdsString(794);

                if (rbReset.Checked)
                {
                    // MyMessageBox1 writes the user's answer into valueBox. The dialog is shown
                    // modally, so IsTrue is read only after the user has answered.
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + " " + VdsString.GetVdsString(613) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "00";
                }
                else if (rbDynTrim.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(2280) + VdsString.GetVdsString(612) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "01";
                }
                else if (rbThrottle.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(2280) + VdsString.GetVdsString(605) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "02";
                }
                else if (rbIdle.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(606) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "03";
                }
                else if (rbKnockCon.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(607) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "04";
                }
                else if (rbKnockIgn.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(608) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "06";
                }
                else if (rbLambda.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(609) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "07";
                }
                else if (rbMap.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(610) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "08";
                }
                else if (rbmisFire.Checked)
                {
                    using (MyMessageBox1 msgBox = new MyMessageBox1(vdsString + VdsString.GetVdsString(611) + "?", valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    aviableType = "09";
                }
                else
                {
                    // No operation is checked: the user sees message 795 and the method returns
                    // before any dialog, vehicle call or log change.
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(795) + "!!!");
                    return;
                }

                // When the user declines, the flow goes back through GotoABSStartup and the log is
                // closed as failed.
                if (!valueBox.IsTrue)
                {
                    GotoABSStartup();
                    VDSCore.StrongLogManager.StopLog(false);
                    return;
                }

                // Disables the main form for the duration of the blocking reset call; it is
                // enabled again once the call has returned.
                VDSCenter.VDSForm.Enabled = false;
                string getexception = "";
                ShortcutStudyReset_EMS aj = new ShortcutStudyReset_EMS();
                // getexception is filled by the reset call and is only shown on the error page.
                if (aj.Reset_EMSVehicle(out getexception, aviableType))
                {
                    GotoEMSCorrectPageBP12();
                    VDSCore.StrongLogManager.StopLog(true);
                }
                else
                {
                    GotoEMSErrorPageBP12(getexception);
                    VDSCore.StrongLogManager.StopLog(false);
                }
                VDSCenter.VDSForm.Enabled = true;
            }
            else
                this.GotoEMSStartupBP12();
        }

        /// <summary>
        /// Leaves the EMS wizard without running anything and closes the log as failed.
        /// </summary>
        private void vdsButtonEMSExitBP12_Click(object sender, EventArgs e)
        {
            this.GotoABSStartup();
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Checks BCM status for the over-idle flow and returns a code. 1 means no BCM ECU was
        /// chosen. 2 means the transaction could not start, or a check failed. 3 means the tested
        /// status bit is set, and 4 means it is clear. 0 is returned for models not listed below,
        /// or when the status read returns a result other than OK. Every return except 1 ends the
        /// transaction that was opened.
        /// </summary>
        private int checkStatus()
        {
            Family BCM = VDSCenter.Vehicle["BCM"];
            // The user is asked to pick the ECU only when none is stored in ActionEcu yet. If the
            // user cancels and it stays null, the method returns 1.
            if (BCM.ActionEcu == null)
                BCM.ActionEcu = BCM.SelectECUByUser();

            GALBERAResult result;
            if (BCM.ActionEcu != null)
            {
                result = VDSCore.MiddleWare.SAICECUBeginTransaction(BCM.Name, BCM.ActionEcu.Name);

                // CommonCheckResult returns text when the check fails. That text is dropped here,
                // and the caller gets only code 2.
                string exception = MiddleWareHelper.CommonCheckResult(result, BCM.ActionEcu.Name);
                if (exception != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                    return 2;
                }

                if (result.galberaResult != (int)GALBERA_RESULT.GALBERA_RESULT_OK)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                    return 2;
                }
                else
                {
                    // ZP11 and ZP11MY13 read status with request "22D003". IP21MCE and IP2XMY13
                    // use "22D001". Any other model falls through to return 0.
                    if (VDSCenter.Vehicle.InternalModel.ToString() == "ZP11" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                    {
                        GALBERAHexaResult statusReply = VDSCore.MiddleWare.GALBERAHexa(BCM.Name, BCM.ActionEcu.Name, "22D003", false);
                        exception = MiddleWareHelper.CommonCheckHexaResult(statusReply, BCM.ActionEcu.Name);
                        if (exception != null)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                            return 2;
                        }

                        if (statusReply.galberaResult == (int)GALBERA_RESULT.GALBERA_RESULT_OK)
                        {
                            // Characters 6–7 of the hex reply are the fourth byte, and only its
                            // bit with value 8 is tested. For example, "0C" parses to 12, 12 & 8 =
                            // 8, so the method returns 3; "04" gives 4 & 8 = 0, so it returns 4.
                            if ((Convert.ToInt32(statusReply.hexaString.Substring(6, 2), 16) & 8) == 8)
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                                return 3;
                            }
                            else
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                                return 4;
                            }
                        }
                    }
                    else if (VDSCenter.Vehicle.InternalModel.ToString() == "IP21MCE" || VDSCenter.Vehicle.InternalModel.ToString() == "IP2XMY13")
                    {
                        GALBERAHexaResult statusReply = VDSCore.MiddleWare.GALBERAHexa(BCM.Name, BCM.ActionEcu.Name, "22D001", false);
                        exception = MiddleWareHelper.CommonCheckHexaResult(statusReply, BCM.ActionEcu.Name);
                        if (exception != null)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                            return 2;
                        }

                        if (statusReply.galberaResult == (int)GALBERA_RESULT.GALBERA_RESULT_OK)
                        {
                            int dataint = 0;
                            // A reply shorter than 8 hex characters leaves dataint at 0, so the
                            // result is 4.
                            if (statusReply.hexaString.Length >= 8)
                                dataint = Convert.ToInt32(statusReply.hexaString.Substring(6, 2), 16) & 8;
                            if (dataint == 8)
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                                return 3;
                            }
                            else
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                                return 4;
                            }
                        }
                    }
                    // Reached for unlisted models, or when the status read returns a result other
                    // than OK. The caller treats 0 like 3 and goes on.
                    VDSCore.MiddleWare.SAICECUEndTransaction(BCM.Name, BCM.ActionEcu.Name);
                    return 0;
                }
            }
            // No ECU was chosen, so no transaction was opened and none is ended.
            return 1;
        }

        /// <summary>
        /// Over-idle speed wizard. tabPageIdle1 checks BCM status, reads the current offset and
        /// moves to tabPageIdle2. tabPageIdle2 checks the typed setpoint, asks for confirmation,
        /// writes it and shows tabPageIdle3. On any other tab the click goes back to the idle
        /// startup page.
        /// </summary>
        private void vdsButtonIdleNext_Click(object sender, EventArgs e)
        {
            // The TCU Next handler makes the same call with false; GotoTCUStartup_ZP11 calls it
            // with true.
            TabLogicJumpHelper.UILogicOfShortcut(false);
            string msg = "";
            string overidlespeedSetPoint = "";
            string overidlespeedOffset = "";
            int iresult = 0;

            if (myTabControl8.SelectedTab.Name == "tabPageIdle1")
            {
                // Only codes 0 and 3 let the flow continue. Codes 1, 2 and 4 each show their own
                // failure text through GoToEMSIdleFailure.
                iresult = checkStatus();
                if (iresult == 1)
                {
                    GoToEMSIdleFailure(VdsString.GetVdsString(1025));
                    return;
                }
                else if (iresult == 2)
                {
                    GoToEMSIdleFailure(VdsString.GetVdsString(711));
                    return;
                }
                else if (iresult == 4)
                {
                    GoToEMSIdleFailure(VdsString.GetVdsString(1324));
                    return;
                }

                ShortcutStudySetoverIdleSpeed akks = new ShortcutStudySetoverIdleSpeed();
                // Mode 1 reads the value. The setpoint argument is empty, and the current offset
                // comes back in overidlespeedOffset.
                if (akks.SetoverIdleSpeedVehicle(out msg, out overidlespeedOffset, "", 1)) //读取OverIdle Speed偏移值
                {
                    lblCurrentOffset.Text = overidlespeedOffset;
                    // The Next text changes to 546 for the write step, and the input box is
                    // cleared so the user starts from a blank value.
                    vdsButtonIdleNext.Text = VdsString.GetVdsString(546);
                    this.txtNewsetPoint.Text = "";
                    this.myTabControl8.SelectTab("tabPageIdle2");
                }
                else
                {
                    StringBuilder getexception = new StringBuilder();
                    getexception.AppendLine(VdsString.GetVdsString(1131));
                    getexception.AppendLine(msg);
                    this.txtNewsetPoint.Text = "";
                    this.GotoIdleResultPage(getexception.ToString());
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else if (this.myTabControl8.SelectedTab.Name == "tabPageIdle2")
            {
                overidlespeedSetPoint = this.txtNewsetPoint.Text.Trim();
                int overidlespeedSetPointInt = 0;
                // Convert.ToInt32 throws FormatException for empty or non-numeric text and
                // OverflowException for numbers outside the int range. Each case shows its own
                // message and puts focus back on the input box.
                try
                {
                    overidlespeedSetPointInt = Convert.ToInt32(overidlespeedSetPoint);
                }
                catch (OverflowException)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1636));
                    txtNewsetPoint.Focus();
                    return;
                }
                catch (FormatException)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1637));
                    txtNewsetPoint.Focus();
                    return;
                }
                

                // The allowed range is inclusive and depends on the model: 500–1500 for ZP11EU and
                // 600–2500 for every other model. For example, 550 passes on ZP11EU but is
                // rejected elsewhere with message 1179.
                if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
                {
                    if (overidlespeedSetPoint == null || overidlespeedSetPoint == "" || overidlespeedSetPointInt < 500 || overidlespeedSetPointInt > 1500)
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1179));
                        return;
                    }
                }
                else
                {
                    if (overidlespeedSetPoint == null || overidlespeedSetPoint == "" || overidlespeedSetPointInt < 600 || overidlespeedSetPointInt > 2500)
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1179));
                        return;
                    }
                }
                
                // Nothing is written before this confirmation. If the user declines, the flow
                // returns to the idle startup page and the log is closed as failed.
                ValueBox valueBox = new ValueBox();
                using (MyMessageBox1 msgBox = new MyMessageBox1(VdsString.GetVdsString(1178), valueBox))
                    MyFlatForm.showTransparentForm(msgBox);
                if (!valueBox.IsTrue)
                {
                    GotoEMSIdleStartup();
                    VDSCore.StrongLogManager.StopLog(false);
                    return;
                }

                ShortcutStudySetoverIdleSpeed akks = new ShortcutStudySetoverIdleSpeed();
                // Mode 2 writes the trimmed text as typed, not the parsed number. For example,
                // "0800" parses to 800, passes the range check, and "0800" is what gets sent.
                if (akks.SetoverIdleSpeedVehicle(out msg, out overidlespeedOffset, overidlespeedSetPoint, 2)) //设置OverIdle Speed偏移值
                {
                    Family EMS = VDSCenter.Vehicle["EMS"];
                    // Because of short-circuit evaluation, EMS.ActionEcu is read only when the
                    // model is ZP11MY13.
                    if (VDSCenter.Vehicle.InternalModel == "ZP11EU" || (VDSCenter.Vehicle.InternalModel == "ZP11MY13" && EMS.ActionEcu.Name == "ECM_11015100"))
                    {
                        // Runs the two-dialog countdown with 5 seconds, then 10 seconds, before
                        // the success page appears.
                        FireCycle(5, 10);
                    }
                    GotoIdleResultPage(VdsString.GetVdsString(854));
                    VDSCore.StrongLogManager.StopLog(true);
                }
                else
                {
                    StringBuilder getexception = new StringBuilder();
                    getexception.AppendLine(VdsString.GetVdsString(1131));
                    getexception.AppendLine(msg);
                    GotoIdleResultPage(getexception.ToString());
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
                GotoEMSIdleStartup();
        }

        /// <summary>
        /// Shows a failure result made of header text 1131 and the given detail line, then closes
        /// the log as failed. The status-check branches of the idle flow use it.
        /// </summary>
        private void GoToEMSIdleFailure(string msg)
        {
            StringBuilder getexception = new StringBuilder();
            getexception.AppendLine(VdsString.GetVdsString(1131));
            getexception.AppendLine(msg);
            GotoIdleResultPage(getexception.ToString());
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Leaves the idle wizard through GotoEMSIdleStartup.
        /// </summary>
        private void vdsButtonIdleExit_Click(object sender, EventArgs e)
        {
            GotoEMSIdleStartup();
        }

        /// <summary>
        /// Every TCU operation radio button enables Next. myTabControl9_SelectedIndexChanged
        /// disables it again when tabPageTCU5_ZP11 opens with no erase option chosen.
        /// </summary>
        private void rbClutch_Click(object sender, EventArgs e)
        {
            this.vdsButtonTCUNext_ZP11.Enabled = true;
            return;
        }

        private void rbAccumulator_Click(object sender, EventArgs e)
        {
            this.vdsButtonTCUNext_ZP11.Enabled = true;
            return;
        }

        private void rbClutchKiss_Click(object sender, EventArgs e)
        {
            this.vdsButtonTCUNext_ZP11.Enabled = true;
            return;
        }

        private void rbGearbox_Click(object sender, EventArgs e)
        {
            this.vdsButtonTCUNext_ZP11.Enabled = true;
            return;
        }

        private void rbNewAct_Click(object sender, EventArgs e)
        {
            this.vdsButtonTCUNext_ZP11.Enabled = true;
            return;
        }

        private void rbErase_Click(object sender, EventArgs e)
        {
            this.vdsButtonTCUNext_ZP11.Enabled = true;
            return;
        }

        private void rbWriting_Click(object sender, EventArgs e)
        {
            this.vdsButtonTCUNext_ZP11.Enabled = true;
            return;
        }

        /// <summary>
        /// Asks the user to confirm the chosen TCU operation, with its radio text filled into
        /// format 1640. If the user declines, the flow goes back to the TCU startup page, closes
        /// the log as failed, and the method returns false so the caller stops.
        /// </summary>
        private bool IsGoOn()
        {
            bool isNext = true;
            string selecttext = string.Format(VdsString.GetVdsString(1640),GetRadioBtnText());
            ValueBox valueBox = new ValueBox();
            using (MyMessageBox1 msgBox = new MyMessageBox1(selecttext, valueBox))
                MyFlatForm.showTransparentForm(msgBox);

            if (!valueBox.IsTrue)
            {
                isNext = false;
                GotoTCUStartup_ZP11();
                VDSCore.StrongLogManager.StopLog(false);
            }

            return isNext;

        }
        /// <summary>
        /// Returns the text of the checked TCU operation, checked in the same order as
        /// GetRadioBtnValue; it returns an empty string when none is checked.
        /// </summary>
        private string GetRadioBtnText()
        {
            string msg = string.Empty;
            if (rbClutch.Checked)
            {
                msg = rbClutch.Text;
            }
            else if (rbAccumulator.Checked)
            {
                msg = rbAccumulator.Text;
            }
            else if (rbClutchKiss.Checked)
            {
                msg = rbClutchKiss.Text;
            }
            else if (rbGearbox.Checked)
            {
                msg = rbGearbox.Text;
            }
            else if (rbErase.Checked)
            {
                msg = rbErase.Text;
            }
            else if (rbWriting.Checked)
            {
                msg = rbWriting.Text;
            }
            else if (rbNewAct.Checked)
            {
                msg = rbNewAct.Text;
            }
            return msg;
        }
        /// <summary>
        /// TCU wizard driven by the current tab. Tab1 moves to tab5 for erase, otherwise to tab2.
        /// Tab2 asks for confirmation; for clutch and accumulator it also runs step isRead=1. Tab3
        /// runs step isRead=2 and shows tab4. Tab4 can run the fire cycle and then returns to
        /// startup. Tab5 requires an erase option and moves to tab6. Tab6 confirms and runs the
        /// erase.
        /// </summary>
        private void vdsButtonTCUNext_ZP11_Click(object sender, EventArgs e)
        {
            TabLogicJumpHelper.UILogicOfShortcut(false);
            string msg = "";
            // Both codes are read once, before branching, and used for the whole click.
            string earseValue = GetEarseValue();
            string btnRadioValue = GetRadioBtnValue();
            // The instruction text in lblIdleTip is rebuilt on every click from the operation that
            // is checked now.
            DoChooseThings();
            // The finally block enables the main form again on every exit, including early returns
            // and exceptions.
            try
            {
                if (myTabControl9.SelectedTab.Name == "tabPageTCU1_ZP11")
                {
                    if (btnRadioValue == "")
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1180));
                        return;
                    }
                    else if (this.rbErase.Checked)
                    {
                        myTabControl9.SelectTab("tabPageTCU5_ZP11");
                    }
                    else
                    {
                        myTabControl9.SelectTab("tabPageTCU2_ZP11");
                    }
                }
                else if (myTabControl9.SelectedTab.Name == "tabPageTCU2_ZP11")
                {
                    if (rbAccumulator.Checked || rbClutch.Checked)
                    {
                        if (!IsGoOn()) return;
                        VDSCenter.VDSForm.Enabled = false;
                        // isRead is a field, so a later click on tab4 can see which step ran last
                        // and decide on the fire cycle.
                        isRead = 1;
                        if (m_ShortcutStudyReset_TCU.Reset_TCUVehicle(btnRadioValue, out msg, "", isRead))
                        {
                            this.vdsButtonTCUExit_ZP11.Visible = false;
                            this.myTabControl9.SelectTab("tabPageTCU3_ZP11");
                        }
                        else
                        {
                            // On failure the flow goes to tab4 with Next text 24. isRead stays 1,
                            // so tab4 skips the fire cycle.
                            GotoTCUPage_ZP11(msg, VdsString.GetVdsString(24));
                            VDSCore.StrongLogManager.StopLog(false);
                        }
                    }
                    else
                    {
                        if (!IsGoOn()) return;
                        this.vdsButtonTCUExit_ZP11.Visible = false;
                        this.myTabControl9.SelectTab("tabPageTCU3_ZP11");
                    }
                }
                else if (myTabControl9.SelectedTab.Name == "tabPageTCU3_ZP11")
                {
                    VDSCenter.VDSForm.Enabled = false;
                    isRead = 2;
                    // The result is ignored, and msg is shown either way. The log is closed later
                    // by GotoTCUStartup_ZP11 using doworksuccess.
                    m_ShortcutStudyReset_TCU.Reset_TCUVehicle(btnRadioValue, out msg, "", isRead);
                    if (rbClutch.Checked || rbAccumulator.Checked)
                    {
                        GotoTCUPage_ZP11(msg, VdsString.GetVdsString(268));
                    }
                    else
                    {
                        GotoTCUPage_ZP11(msg, VdsString.GetVdsString(836));
                    }
                }
                else if (myTabControl9.SelectedTab.Name == "tabPageTCU4_ZP11")
                {
                    // The fire cycle runs only after an isRead=2 step, and GotoFireCycle limits it
                    // to clutch and accumulator. If the device drops during the countdown, the
                    // wizard stays on tab4.
                    if (isRead == 2)
                    {
                        GotoFireCycle();
                        if (!VDSCore.DeviceStatus)
                            return;
                    }
                    // Set before GotoTCUStartup_ZP11, which passes it to StopLog as the outcome.
                    doworksuccess = true;
                    this.GotoTCUStartup_ZP11();
                }
                else if (myTabControl9.SelectedTab.Name == "tabPageTCU5_ZP11")
                {
                    // With no erase option chosen, Next is disabled, message 1180 is shown and the
                    // page stays on tab5.
                    if (myTabControl9.SelectedTab.Name == "tabPageTCU5_ZP11" && string.IsNullOrEmpty(GetEarseValue()))
                    {
                        vdsButtonTCUNext_ZP11.Enabled = false;
                    }
                    if (string.IsNullOrEmpty(GetEarseValue()))
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1180));
                        return;
                    }
                    myTabControl9.SelectTab("tabPageTCU6_ZP11");
                }
                else if (myTabControl9.SelectedTab.Name == "tabPageTCU6_ZP11")
                {
                    VDSCenter.VDSForm.Enabled = false;
                    isRead = 1;
                    string selectradio = "";
                    // Turns the erase code back into its radio text for the prompt. A code with no
                    // matching case leaves the text empty.
                    switch (earseValue)
                    {
                        case "00":
                            selectradio = rb00.Text;
                            break;
                        case "01":
                            selectradio = rb01.Text;
                            break;
                        case "02":
                            selectradio = rb02.Text;
                            break;
                        case "03":
                            selectradio = rb03.Text;
                            break;
                        case "04":
                            selectradio = rb04.Text;
                            break;
                        case "05":
                            selectradio = rb05.Text;
                            break;
                        case "06":
                            selectradio = rb06.Text;
                            break;
                        case "07":
                            selectradio = rb07.Text;
                            break;
                        case "08":
                            selectradio = rb08.Text;
                            break;
                        case "09":
                            selectradio = rb09.Text;
                            break;
                        case "0A":
                            selectradio = rb0A.Text;
                            break;
                    }

                    ValueBox valueBox = new ValueBox();
                    using (MyMessageBox1 msgBox = new MyMessageBox1(string.Format(VdsString.GetVdsString(1640), selectradio), valueBox))
                        MyFlatForm.showTransparentForm(msgBox);
                    if (valueBox.IsTrue)
                    {
                        // Erase runs with operation code "05" as the first argument and the erase
                        // code as the third.
                        if (m_ShortcutStudyReset_TCU.Reset_TCUVehicle(btnRadioValue, out msg, earseValue, isRead))
                        {
                            GotoTCUPage_ZP11(msg, VdsString.GetVdsString(836));
                            VDSCore.StrongLogManager.StopLog(true);
                        }
                        else
                        {
                            GotoTCUPage_ZP11(msg, VdsString.GetVdsString(24));
                            VDSCore.StrongLogManager.StopLog(false);
                        }
                    }
                    else
                    {
                        // The user declined, so nothing is sent. The finally block still enables
                        // the main form again.
                        GotoTCUStartup_ZP11();
                        return;
                    }
                }
            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        private void vdsButtonTCUExit_ZP11_Click(object sender, EventArgs e)
        {
            GotoTCUStartup_ZP11();
            VDSCore.StrongLogManager.StopLog(false);
            return;
        }

        /// <summary>
        /// Shows a TCU result on tabPageTCU4_ZP11. The Exit button is hidden, so the user can only
        /// go on through Next, whose text becomes btnName.
        /// </summary>
        private void GotoTCUPage_ZP11(string msg, string btnName)
        {
            lblTCUMsg_ZP11.Text = msg;
            this.vdsButtonTCUExit_ZP11.Visible = false;
            this.vdsButtonTCUNext_ZP11.Text = btnName;
            this.myTabControl9.SelectTab("tabPageTCU4_ZP11");
            return;
        }

        /// <summary>
        /// Shows an idle result on tabPageIdle3 and hides Exit. The next Next click there falls
        /// through to GotoEMSIdleStartup.
        /// </summary>
        private void GotoIdleResultPage(string msg)
        {
            lblIdleMsg.Text = msg;
            this.vdsButtonIdleExit.Visible = false;
            this.vdsButtonIdleNext.Text = VdsString.GetVdsString(836);
            this.myTabControl8.SelectTab("tabPageIdle3");
            return;
        }

        /// <summary>
        /// Turns the checked TCU operation into codes "01" to "07", which are passed to
        /// Reset_TCUVehicle. It returns "" when nothing is checked, and tab1 rejects that.
        /// </summary>
        private string GetRadioBtnValue()
        {
            string selectradello = "";
            if (rbClutch.Checked)
            {
                selectradello = "01";
            }
            else if (rbAccumulator.Checked)
            {
                selectradello = "02";
            }
            else if (rbClutchKiss.Checked)
            {
                selectradello = "03";
            }
            else if (rbGearbox.Checked)
            {
                selectradello = "04";
            }
            else if (rbErase.Checked)
            {
                selectradello = "05";
            }
            else if (rbWriting.Checked)
            {
                selectradello = "06";
            }
            else if (rbNewAct.Checked)
            {
                selectradello = "07";
            }
            return selectradello;
        }

        /// <summary>
        /// Turns the checked erase option into codes "00" to "09" or "0A". The first checked button
        /// in this order wins, and it returns "" when none is checked.
        /// </summary>
        private string GetEarseValue()
        {
            string selectradello = "";
            if (rb00.Checked)
            {
                selectradello = "00";
            }
            else if (rb01.Checked)
            {
                selectradello = "01";
            }
            else if (rb02.Checked)
            {
                selectradello = "02";
            }
            else if (rb03.Checked)
            {
                selectradello = "03";
            }
            else if (rb04.Checked)
            {
                selectradello = "04";
            }
            else if (rb05.Checked)
            {
                selectradello = "05";
            }
            else if (rb06.Checked)
            {
                selectradello = "06";
            }
            else if (rb07.Checked)
            {
                selectradello = "07";
            }
            else if (rb08.Checked)
            {
                selectradello = "08";
            }
            else if (rb09.Checked)
            {
                selectradello = "09";
            }
            else if (rb0A.Checked)
            {
                selectradello = "0A";
            }
            return selectradello;
        }

        /// <summary>
        /// Fills lblIdleTip with a numbered list of instructions for the checked operation. Clutch
        /// and accumulator share one list. Erase leaves the label as it was.
        /// </summary>
        private void DoChooseThings()
        {
            if (this.rbClutch.Checked || this.rbAccumulator.Checked)
            {
                StringBuilder select = new StringBuilder();
                select.AppendLine(VdsString.GetVdsString(1172));
                select.AppendLine("1." + VdsString.GetVdsString(1173));
                select.AppendLine("2. " + VdsString.GetVdsString(1174));
                select.AppendLine("3. " + VdsString.GetVdsString(1175)); ;
                select.AppendLine("4. " + VdsString.GetVdsString(1176));
                lblIdleTip.Text = select.ToString();
            }
            else if (this.rbClutchKiss.Checked)
            {
                StringBuilder select = new StringBuilder();
                select.AppendLine(VdsString.GetVdsString(1172));
                select.AppendLine("1." + VdsString.GetVdsString(1173));
                select.AppendLine("2. " + VdsString.GetVdsString(1174));
                select.AppendLine("3. " + VdsString.GetVdsString(1187));
                select.AppendLine("4. " + VdsString.GetVdsString(1188));
                select.AppendLine("5. " + VdsString.GetVdsString(1643));
                select.AppendLine("6. " + VdsString.GetVdsString(1190));
                lblIdleTip.Text = select.ToString();
            }
            else if (this.rbGearbox.Checked)
            {
                StringBuilder select = new StringBuilder();
                select.AppendLine(VdsString.GetVdsString(1172));
                select.AppendLine("1." + VdsString.GetVdsString(1173));
                select.AppendLine("2. " + VdsString.GetVdsString(1643));
                select.AppendLine("3. " + VdsString.GetVdsString(1192));
                select.AppendLine("4. " + VdsString.GetVdsString(1193));
                select.AppendLine("5. " + VdsString.GetVdsString(1194));
                lblIdleTip.Text = select.ToString();
            }
            else if (this.rbErase.Checked)
            {

            }
            else if (this.rbWriting.Checked)
            {
                StringBuilder select = new StringBuilder();
                select.AppendLine(VdsString.GetVdsString(1172));
                select.AppendLine("1." + VdsString.GetVdsString(1195));
                select.AppendLine("2." + VdsString.GetVdsString(1196));
                lblIdleTip.Text = select.ToString();
            }
            else if (this.rbNewAct.Checked)
            {
                StringBuilder select = new StringBuilder();
                select.AppendLine(VdsString.GetVdsString(1172));
                select.AppendLine("1." + VdsString.GetVdsString(1196));
                select.AppendLine("2." + VdsString.GetVdsString(1195));
                lblIdleTip.Text = select.ToString();
            }
        }

        /// <summary>
        /// Resets the TCU wizard. It closes the log with doworksuccess, clears communication and
        /// goes back to tab1. It then shows Exit again, sets the Next text back to 268 and switches
        /// the outer control to tabPageMain.
        /// </summary>
        private void GotoTCUStartup_ZP11()
        {
            VDSCore.StrongLogManager.StopLog(doworksuccess);
            TabLogicJumpHelper.UILogicOfShortcut(true);
            m_ShortcutStudyReset_TCU.ClearCommunication();
            this.myTabControl9.SelectTab("tabPageTCU1_ZP11");
            this.vdsButtonTCUExit_ZP11.Visible = true;
            this.vdsButtonTCUNext_ZP11.Text = VdsString.GetVdsString(268);
            this.myTabControl1.SelectTab("tabPageMain");
        }

        /// <summary>
        /// Sets every tab header to 0 by 1 pixels so the tabs show no visible headers. Pages are
        /// changed only through the SelectTab calls in the handlers.
        /// </summary>
        private void GotoInvisibleTab()
        {
            Size hideSize = new Size(0, 1);
            myTabControl1.ItemSize = hideSize;
            myTabControl2.ItemSize = hideSize;
            myTabControl3.ItemSize = hideSize;
            myTabControl4.ItemSize = hideSize;
            myTabControl5.ItemSize = hideSize;
            myTabControl6.ItemSize = hideSize;
            myTabControl7.ItemSize = hideSize;
            myTabControl8.ItemSize = hideSize;
            myTabControl9.ItemSize = hideSize;
            myTabControlTCU.ItemSize = hideSize;
            myTabControl12.ItemSize = hideSize;
        }
        /// <summary>
        /// Runs the 15-second and 10-second countdowns, but only for the clutch and accumulator
        /// operations.
        /// </summary>
        private void GotoFireCycle()
        {
            if (rbClutch.Checked || rbAccumulator.Checked)
            {
                FireCycle(15, 10);
            }
        }
        /// <summary>
        /// Four modal steps in order: instruction 833, a countdown of firstCountDown seconds,
        /// instruction 834, a countdown of secondCountDown seconds. countDownForm is set before
        /// each dialog opens because FireCountDown works on it.
        /// </summary>
        private void FireCycle(int firstCountDown, int secondCountDown)
        {
            using (MyMessageBox8 msgBox = new MyMessageBox8(VdsString.GetVdsString(833)))
                MyFlatForm.showTransparentForm(msgBox);
            // FireCountDown reads maxCountDownNumber, so it must be set before each countdown
            // dialog opens.
            maxCountDownNumber = firstCountDown;
            using (MyMessageBox8 countDownMsgBox = countDownForm = new MyMessageBox8(VdsString.GetVdsString(199), FireCountDown))
                MyFlatForm.showTransparentForm(countDownMsgBox);
            using (MyMessageBox8 msgBox = new MyMessageBox8(VdsString.GetVdsString(834)))
                MyFlatForm.showTransparentForm(msgBox);
            maxCountDownNumber = secondCountDown;
            using (MyMessageBox8 countDownMsgBox = countDownForm = new MyMessageBox8(VdsString.GetVdsString(199), FireCountDown))
                MyFlatForm.showTransparentForm(countDownMsgBox);
        }

        /// <summary>
        /// Counts down on the countdown dialog and then makes its confirm button available. Its UI
        /// updates go through ThreadSafetyUIHelper, and it waits with Thread.Sleep between steps.
        /// </summary>
        private void FireCountDown()
        {
            // The loop is inclusive. With maxCountDownNumber 15 it shows 15 down to 0, which is 16
            // values and about 16 seconds. It stops early if the device status becomes false.
            for (int i = maxCountDownNumber; i >= 0; i--)
            {
                if (!VDSCore.DeviceStatus)
                    break;
                ThreadSafetyUIHelper.ChangeControlText(countDownForm.lblTime, i.ToString());
                Thread.Sleep(1000);
            }
            // The confirm button is enabled and the form hidden both after a full count and after
            // an early stop.
            ThreadSafetyUIHelper.ChangeControlEnable(countDownForm.btnConfirm, true);
            ThreadSafetyUIHelper.ChangeControlVisible(countDownForm, false);
        }
        private void label70_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Clears the selection on the button group and on all six shortcut buttons, then disables
        /// the main Next button until a shortcut is picked again.
        /// </summary>
        public void Cleanup()
        {
            longButtonGroup1.SelectButton = null;
            this.buttonStudyResetEMS.Selected = false;
            this.buttonStudyResetHCU.Selected = false;
            this.buttonStepoverMileage.Selected = false;
            this.buttonStudyResetTCU.Selected = false;
            this.buttonStudyAdjustABS.Selected = false;
            this.buttonStepOverIdleSpeed.Selected = false;
            this.vdsButtonNextMain.Enabled = false;
            return;
        }
        /// <summary>
        /// Picking the EMS shortcut enables the main Next button that Cleanup disabled.
        /// </summary>
        private void buttonStudyResetEMS_Click(object sender, EventArgs e)
        {
            this.vdsButtonNextMain.Enabled = true;
        }

        /// <summary>
        /// Opening the erase page with no erase option chosen disables Next, so the user cannot go
        /// on without a choice.
        /// </summary>
        private void myTabControl9_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myTabControl9.SelectedTab.Name == "tabPageTCU5_ZP11" && string.IsNullOrEmpty(GetEarseValue()))
            {
                vdsButtonTCUNext_ZP11.Enabled = false;
            }
        }
    }
}
