/*
 * Drives the Next and Exit buttons of several shortcut wizards on this control: T-Box battery
 * switch, EMS reset, TCU reset, mileage adjustment, ABS calibration and HCU reset. Most wizards
 * are tab controls whose selected page tells the Next handler which step it is on; the T-Box
 * wizard uses the tBoxSwitchBattery field instead. A first step usually asks for confirmation
 * through a MyMessageBox1 that writes the answer into a ValueBox. The main window is then disabled
 * while a Shortcut* object works on the vehicle, and the result picks a success or failure page. A
 * later Next, or an Exit, returns to the start page and tabPageMain, and most of these paths close
 * the strong log with StopLog, passing true only after a successful operation.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Shortcut;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Two-state handler keyed on tBoxSwitchBattery: with value 1 it confirms and runs the
        /// switch; with any other value (2 after a run) it resets to 1 and goes back to the main
        /// page. The window is disabled at entry and re-enabled at the end, so the dialog and the
        /// vehicle call run without other input.
        /// </summary>
        private void btnTboxSwitchBatteryNext_Click(object sender, EventArgs e)
        {
            string strLog = "";
            VDSCenter.VDSForm.Enabled = false;
            ValueBox valueBox = new ValueBox();
            // The prompt is built by inserting string 3256 into format string 1640 from VdsString.
            string message = string.Format(VdsString.GetVdsString(1640u), VdsString.GetVdsString(3256u));
            if (tBoxSwitchBattery == 1)
            {
                using (MyMessageBox1 myMessageBox = new MyMessageBox1(message, valueBox))
                {
                    MyFlatForm.showTransparentForm(myMessageBox);
                }
                // The dialog fills the ValueBox, so IsTrue is read only after the dialog has been
                // shown and disposed.
                if (valueBox.IsTrue)
                {
                    // The state moves to 2 before the call, whatever its outcome, so the next
                    // click on this button takes the rewind path below.
                    tBoxSwitchBattery = 2;
                    // strLog receives the text shown on either the success or the failure page.
                    if (new ShortcutElse().TboxSwitchBattery(out strLog))
                    {
                        tabControlTbox.SelectTab("tabPageSuccess");
                        // The button text changes here because the next click on it no longer runs
                        // the switch but leaves the wizard.
                        btnTboxSwitchBatteryNext.Text = VdsString.GetVdsString(836u);
                        lblTboxSwitchBatteryInfoSuccess.Text = strLog;
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblTboxSwitchBatteryInfoFailure.Text = strLog;
                        tabControlTbox.SelectTab("tabPageFailure");
                        btnTboxSwitchBatteryNext.Text = VdsString.GetVdsString(24u);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // The user declined: the state stays 1, the wizard rewinds to its start page
                    // and the log is closed as unsuccessful.
                    tBoxSwitchBattery = 1;
                    tabControlTbox.SelectTab("tabPageTboxStart");
                    myTabControl1.SelectTab("tabPageMain");
                    btnTboxSwitchBatteryNext.Text = VdsString.GetVdsString(268u);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // Second click after a run: rewind only, since the log was already stopped when
                // the result page was shown.
                tBoxSwitchBattery = 1;
                tabControlTbox.SelectTab("tabPageTboxStart");
                myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }
        /// <summary>
        /// Exit always rewinds the wizard to state 1 and closes the log as unsuccessful, whatever
        /// step it is on.
        /// </summary>
        private void btnTboxSwitchBatteryExit_Click(object sender, EventArgs e)
        {
            tBoxSwitchBattery = 1;
            tabControlTbox.SelectTab("tabPageTboxStart");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDSCore.StrongLogManager.StopLog(false);
        }
        /// <summary>
        /// On tabPageEMS1 this confirms and runs the EMS reset; on any other page, which means a
        /// result page, it returns to the start via GotoEMSStartupBP13.
        /// </summary>
        private void vdsButtonNextEMS_Click(object sender, EventArgs e)
        {
            try
            {
                // reason is filled by Reset_EMSVehicle and shown on the failure page.
                string reason = "";
                // Exit is shown while the user is at the prompt; both result pages hide it so only
                // Next leaves them.
                vdsButtonExitEMS.Visible = true;
                if (myTabControl2.SelectedTab.Name == "tabPageEMS1") //询问客户
                {
                    ValueBox valueBox = new ValueBox();
                    using (MyMessageBox1 myMessageBox = new MyMessageBox1(VdsString.GetVdsString(1182u), valueBox))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox);
                    }
                    // The decline path returns before the window is disabled, so it has nothing to
                    // re-enable.
                    if (!valueBox.IsTrue)
                    {
                        myTabControl2.SelectTab("tabPageEMS1");
                        myTabControl1.SelectTab("tabPageMain");
                        TabLogicJumpHelper.UILogicOfShortcut(true);
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }
                    VDSCenter.VDSForm.Enabled = false;
                    if (new ShortcutStudyReset_EMS().Reset_EMSVehicle(out reason, ""))
                    {
                        // Only for internal model ZP11EU does FireCycle(10, 10) run, and only
                        // after a successful reset.
                        if (VDSCenter.Vehicle.InternalModel == "ZP11EU")
                        {
                            this.FireCycle(10, 10);
                        }
                        myTabControl2.SelectTab("tabPageEMS2");
                        vdsButtonExitEMS.Visible = false;
                        vdsButtonNextEMS.Text = VdsString.GetVdsString(836u);
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblErrorEMS.Text = reason;
                        myTabControl2.SelectTab("tabPageEMS3");
                        vdsButtonExitEMS.Visible = false;
                        vdsButtonNextEMS.Text = VdsString.GetVdsString(836u);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                    VDSCenter.VDSForm.Enabled = true;
                }
                else
                {
                    this.GotoEMSStartupBP13();
                }
            }
            catch (Exception ex)
            {
                // Any exception is written to the console and VDSCore.Log, and the window is
                // re-enabled so the UI does not stay locked; the selected page stays where it was.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        private void vdsButtonExitEMS_Click(object sender, EventArgs e)
        {
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Same prompt-then-result flow as the EMS wizard. AP11 and AP12 use a routine chosen by
        /// the ECU of the selected family, and every other model uses the generic Reset_TCUVehicle.
        /// </summary>
        private void vdsButtonTCUNext_Click(object sender, EventArgs e)
        {
            try
            {
                string reason = "";
                vdsButtonTCUExit.Visible = true;
                if (myTabControlTCU.SelectedTab.Name == "tabPageTCU1") //询问客户
                {
                    ValueBox valueBox = new ValueBox();
                    using (MyMessageBox1 myMessageBox = new MyMessageBox1(VdsString.GetVdsString(1183u), valueBox))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox);
                    }
                    if (!valueBox.IsTrue) //客户不同意
                    {
                        // Declining returns the wizard to its start before the window is disabled.
                        GotoTCUStartupBP13();
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }
                    VDSCenter.VDSForm.Enabled = false;
                    if (VDSCenter.Vehicle.InternalModel == "AP11" || VDSCenter.Vehicle.InternalModel == "AP12")//AP11
                    {
                        // The selected button's Tag holds a PanelMessage whose FamilyName indexes
                        // VDSCenter.Vehicle.
                        var message = longButtonGroup1.SelectButton.Tag as PanelMessage;
                        Family family = VDSCenter.Vehicle[message.FamilyName];
                        // The ECU choice is stored on the family, so the user is asked only when
                        // none is set, and the choice is kept for later runs.
                        if (family.ActionEcu == null)
                        {
                            family.ActionEcu = family.SelectECUByUser();
                        }
                        // No ECU after asking, for example when the user made no choice: the
                        // failure page shows string 1605 and the window is re-enabled before the
                        // early return.
                        if (family.ActionEcu == null)
                        {
                            reason = VdsString.GetVdsString(1605u);
                            lblErrorTCU.Text = reason;
                            myTabControlTCU.SelectTab("tabPageTCU3");
                            vdsButtonTCUExit.Visible = false;
                            vdsButtonTCUNext.Text = VdsString.GetVdsString(24u);
                            VDSCore.StrongLogManager.StopLog(false);
                            VDSCenter.VDSForm.Enabled = true;
                            return;
                        }
                        bool resetDone = false;
                        // Dispatch by ECU name: AT_11001300 uses Reset_TCM_AP11, AT_11016100
                        // clears EEPROM data with fixed security settings, and any other name runs
                        // N-position self-learning.
                        if (family.ActionEcu.Name == "AT_11001300")
                        {
                            resetDone = m_ShortcutStudyReset_TCU.Reset_TCM_AP11(out reason);
                        }
                        else if (family.ActionEcu.Name == "AT_11016100")//6AT_1
                        {
                            // Fixed security-access settings: request-seed "2701", send-key
                            // "2702", a four-byte seed, algorithm number 16 and Logic set to true.
                            Units.SecurityProperty SequrityClear = new Units.SecurityProperty { Name = "TCU_StudyReset", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 16 };
                            resetDone = m_ShortcutStudyReset_TCU.Clear_EEPROM_data_6AT_1(out reason, SequrityClear);
                        }
                        else
                        {
                            // Starts from the same defaults but uses the panel message's
                            // SecurityData in their place when a message is present.
                            Units.SecurityProperty SequrityCala = new Units.SecurityProperty { Name = "TCU_StudyReset", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 16 };
                            if (message != null)
                            {
                                SequrityCala = message.SecurityData;
                            }
                            resetDone = m_ShortcutStudyReset_TCU.N_Position_Self_Learning_Tiptronic_6AT(SequrityCala, out reason);
                        }
                        // In this branch only the result page, the Exit visibility and the Next
                        // text are updated.
                        if (resetDone)
                        {
                            myTabControlTCU.SelectTab("tabPageTCU2");
                            vdsButtonTCUExit.Visible = false;
                            vdsButtonTCUNext.Text = VdsString.GetVdsString(836u);
                        }
                        else
                        {
                            lblErrorTCU.Text = reason;
                            myTabControlTCU.SelectTab("tabPageTCU3");
                            vdsButtonTCUExit.Visible = false;
                            vdsButtonTCUNext.Text = VdsString.GetVdsString(24u);
                        }
                    }
                    else //其他车型都往下执行
                    {
                        // The arguments are passed to the generic reset exactly as shown: empty
                        // strings and 1.
                        if (m_ShortcutStudyReset_TCU.Reset_TCUVehicle("", out reason, "", 1))
                        {
                            myTabControlTCU.SelectTab("tabPageTCU2");
                            vdsButtonTCUExit.Visible = false;
                            vdsButtonTCUNext.Text = VdsString.GetVdsString(836u);
                            VDSCore.StrongLogManager.StopLog(true);
                        }
                        else
                        {
                            lblErrorTCU.Text = reason;
                            myTabControlTCU.SelectTab("tabPageTCU3");
                            vdsButtonTCUExit.Visible = false;
                            vdsButtonTCUNext.Text = VdsString.GetVdsString(24u);
                            VDSCore.StrongLogManager.StopLog(false);
                        }
                    }
                    VDSCenter.VDSForm.Enabled = true;
                }
                else
                {
                    // Any page other than the prompt is a result page, so Next goes back to the
                    // start.
                    this.GotoTCUStartupBP13();
                }
            }
            catch (Exception ex)
            {
                // Logged like the EMS handler; the window is re-enabled and the page is left
                // unchanged.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// Exit returns to the TCU start and closes the log as unsuccessful.
        /// </summary>
        private void vdsButtonTCUExit_Click(object sender, EventArgs e)
        {
            GotoTCUStartupBP13();
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// The whole body is in try/finally, so every return, including the validation ones, clears
        /// and enables txtMileage and re-enables the window.
        /// </summary>
        private void vdsButtonMileageNext_Click(object sender, EventArgs e)
        {
            try
            {
                string reason = "";
                vdsButtonMileageExit.Visible = true;
                // Next gets text 546 on each click; the result branches then overwrite it.
                vdsButtonMileageNext.Text = VdsString.GetVdsString(546u);
                int plusnum = 0;
                if (myTabControl3.SelectedTab.Name == "tabPageMileage1") //询问客户
                {
                    //读取当前总里程，计算需要添加的里程值
                    int enteredMileage = 0;
                    try
                    {
                        // Text that is not a number or does not fit in an int throws; the error is
                        // logged and the handler returns, and the finally block then clears the
                        // box.
                        enteredMileage = Convert.ToInt32(txtMileage.Text);
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.ToString());
                        VDSCore.Log.Append(ex.ToString());
                        return;
                    }
                    // Accepted only when the entry lies in [total - 255, total] and is not
                    // negative, so the difference is 0 to 255. Example with total 1000: 900 passes
                    // and gives plusnum 100; 700 is below 745 and is rejected; 1001 is above total
                    // and is rejected.
                    if (enteredMileage > total || enteredMileage < total - 255 || enteredMileage < 0)
                    {
                        VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1184u));
                        return;
                    }
                    // plusnum is how far the entered value lies below total, and it is the amount
                    // passed to SetoverMileageVehicle.
                    plusnum = total - enteredMileage;
                    ValueBox valueBox = new ValueBox();
                    //再次确认客户是否同意
                    using (MyMessageBox1 myMessageBox = new MyMessageBox1(VdsString.GetVdsString(1177u), valueBox))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox);
                    }
                    if (!valueBox.IsTrue) //客户不同意
                    {
                        GotoMileageBP13();
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }
                    VDSCenter.VDSForm.Enabled = false;
                    if (new ShortcutStudySetoverMileage().SetoverMileageVehicle(plusnum, out reason))
                    {
                        // After a successful write, a new instance reads back the current mileage
                        // and step-over, and both are shown with a KM suffix.
                        ShortcutStudySetoverMileage shortcutStudySetoverMileage = new ShortcutStudySetoverMileage();
                        int currentMileage = 0;
                        int currentStepover = 0;
                        shortcutStudySetoverMileage.GetMileageValue(out currentMileage, out currentStepover);
                        lblValue1.Text = currentMileage.ToString() + "KM";
                        lblValue2.Text = currentStepover.ToString() + "KM";
                        myTabControl3.SelectTab("tabPageMileage2");
                        vdsButtonMileageNext.Text = VdsString.GetVdsString(836u);
                        vdsButtonMileageExit.Visible = false;
                        VDSCore.StrongLogManager.StopLog(true);
                        return;
                    }
                    else
                    {
                        lblErrorMileage.Text = reason;
                        myTabControl3.SelectTab("tabPageMileage3");
                        vdsButtonMileageNext.Text = VdsString.GetVdsString(24u);
                        vdsButtonMileageExit.Visible = false;
                        VDSCore.StrongLogManager.StopLog(false);
                        return;
                    }
                }
                else
                {
                    // Any page other than the prompt is a result page, so Next returns to the
                    // start.
                    this.GotoMileageBP13();
                }
            }
            finally
            {
                txtMileage.Text = "";
                txtMileage.Enabled = true;
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// Exit returns to the mileage start and closes the log as unsuccessful.
        /// </summary>
        private void vdsButtonMileageExit_Click(object sender, EventArgs e)
        {
            GotoMileageBP13();
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// ABS calibration moves between pages: the welcome page chooses a type, and the later
        /// pages run that type's step.
        /// </summary>
        private void vdsButtonABSNext_Click(object sender, EventArgs e)
        {
            // Called with false on every ABS Next click, while the start and exit paths of the
            // other wizards pass true.
            TabLogicJumpHelper.UILogicOfShortcut(false);
            // Exit is hidden by default; the branches that keep the user inside the wizard show it
            // again.
            vdsButtonABSExit.Visible = false;
            if (myTabControl5.SelectedTab.Name == "tabPageWelcome") //请选择ABS校准类型
            {
                vdsButtonABSExit.Visible = true;
                // The radio buttons are checked in order: sensor, ITPMS, actuator, dynamic. If
                // none is checked, message 1185 is shown and the welcome page stays.
                if (rbSensor.Checked)
                {
                    myTabControl5.SelectTab("tabPageABSSensor");
                }
                else if (rbITPMS.Checked)
                {
                    myTabControl5.SelectTab("tabPageABS1");
                }
                else if (rbActuator.Checked) //执行器id校准
                {
                    // AppendLine adds a line terminator after string 1171 before it goes into the
                    // tip label.
                    StringBuilder stringBuilder = new StringBuilder();
                    stringBuilder.AppendLine(VdsString.GetVdsString(1171u));
                    lblABSTip4.Text = stringBuilder.ToString();
                    myTabControl5.SelectTab("tabPageABS3");
                }
                else if (rbDynamic.Checked)
                {
                    lblABSTip5.Text = VdsString.GetVdsString(1165u);
                    myTabControl5.SelectTab("tabPageABS4");
                    GotoDynamic();
                }
                else
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1185u));
                }
            }
            else if (myTabControl5.SelectedTab.Name == "tabPageABS1") //ITPMS第一次询问客户
            {
                // Exit is shown while GotoITPMS runs and hidden once it returns, which leaves Next
                // as the only way forward.
                vdsButtonABSExit.Visible = true;
                myTabControl5.SelectTab("tabPageABS2");
                GotoITPMS();
                vdsButtonABSExit.Visible = false;
            }
            else if (myTabControl5.SelectedTab.Name == "tabPageABS3") //执行器ID校准询问客户执行的具体操作
            {
                // Actuator step: the page switches to ABS4 while GotoActuator1 runs. When it
                // returns true, the page goes back to ABS3 with text 1181, so the next click runs
                // another actuator step.
                myTabControl5.SelectTab("tabPageABS4");
                if (GotoActuator1())
                {
                    lblABSTip4.Text = VdsString.GetVdsString(1181u);
                    myTabControl5.SelectTab("tabPageABS3");
                }
            }
            else if (myTabControl5.SelectedTab.Name == "tabPageABSSensor")
            {
                // One of the two SAS options must be chosen before the sensor step runs.
                if (!rbSASOff.Checked && !rbSASOn.Checked)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1186u));
                    return;
                }
                this.GotoSensor();
            }
            else //其余
            {
                // Every other page, such as a result page, returns to the ABS start.
                GotoABSStartup();
            }
        }

        private void vdsButtonABSExit_Click(object sender, EventArgs e)
        {
            // Exit rewinds to the ABS start and closes the log as unsuccessful.
            GotoABSStartup();
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Page-driven flow: HCU1 goes to HCU2 (radioButton1, mode "01") or to HCU5 (mode "02").
        /// HCU2 and HCU5 run Reset_HCUVehicle with that mode and land on HCU3/HCU6 on success or
        /// HCU4/HCU7 on failure. Any result page returns to the start through HCUStartup.
        /// </summary>
        private void vdsButtonHCUNext_Click(object sender, EventArgs e)
        {
            TabLogicJumpHelper.UILogicOfShortcut(false);
            try
            {
                string reason = "";
                if (myTabControl4.SelectedTab.Name == "tabPageHCU1") //询问客户
                {
                    if (radioButton1.Checked) //拔枪传送模式
                    {
                        myTabControl4.SelectTab("tabPageHCU2");
                    }
                    else
                    {
                        myTabControl4.SelectTab("tabPageHCU5");
                    }
                }
                else if (myTabControl4.SelectedTab.Name == "tabPageHCU2") //拔枪传送
                {
                    // The window is disabled only around the vehicle call, and the finally block
                    // re-enables it on every path, including the branches that only change pages.
                    VDSCenter.VDSForm.Enabled = false;
                    if (m_ShortcutStudyReset_HCU.Reset_HCUVehicle("01", out reason))
                    {
                        myTabControl4.SelectTab("tabPageHCU3");
                        vdsButtonHCUExit.Visible = false;
                        vdsButtonHCUNext.Text = VdsString.GetVdsString(836u);
                    }
                    else
                    {
                        // reason from Reset_HCUVehicle is shown on the matching failure page.
                        lblErrorHCU1.Text = reason;
                        myTabControl4.SelectTab("tabPageHCU4");
                        vdsButtonHCUExit.Visible = false;
                        vdsButtonHCUNext.Text = VdsString.GetVdsString(24u);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else if (myTabControl4.SelectedTab.Name == "tabPageHCU3")
                {
                    // The four result pages are handled the same way: Next text 24, Exit shown,
                    // then a full reset to the start.
                    vdsButtonHCUNext.Text = VdsString.GetVdsString(24u);
                    vdsButtonHCUExit.Visible = true;
                    HCUStartup();
                }
                else if (myTabControl4.SelectedTab.Name == "tabPageHCU4")
                {
                    vdsButtonHCUNext.Text = VdsString.GetVdsString(24u);
                    vdsButtonHCUExit.Visible = true;
                    HCUStartup();
                }
                else if (myTabControl4.SelectedTab.Name == "tabPageHCU5") //双枪交替传送
                {
                    VDSCenter.VDSForm.Enabled = false;
                    if (m_ShortcutStudyReset_HCU.Reset_HCUVehicle("02", out reason))
                    {
                        myTabControl4.SelectTab("tabPageHCU6");
                        vdsButtonHCUExit.Visible = false;
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblErrorHCU2.Text = reason;
                        myTabControl4.SelectTab("tabPageHCU7");
                        vdsButtonHCUExit.Visible = false;
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else if (myTabControl4.SelectedTab.Name == "tabPageHCU6")
                {
                    vdsButtonHCUNext.Text = VdsString.GetVdsString(24u);
                    vdsButtonHCUExit.Visible = true;
                    HCUStartup();
                }
                else if (myTabControl4.SelectedTab.Name == "tabPageHCU7")
                {
                    vdsButtonHCUNext.Text = VdsString.GetVdsString(24u);
                    vdsButtonHCUExit.Visible = true;
                    HCUStartup();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged; the finally block still re-enables the window.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// Resets the HCU wizard to its start: restores the shortcut UI, clears the communication
        /// held by m_ShortcutStudyReset_HCU, selects tabPageMain and tabPageHCU1, and reinitialises
        /// the mode radio buttons. Both Exit and the result pages use it.
        /// </summary>
        private void HCUStartup()
        {
            TabLogicJumpHelper.UILogicOfShortcut(true);
            m_ShortcutStudyReset_HCU.ClearCommunication();
            myTabControl1.SelectTab("tabPageMain");
            myTabControl4.SelectTab("tabPageHCU1");
            this.InitRadioButton();
        }

        private void vdsButtonHCUExit_Click(object sender, EventArgs e)
        {
            HCUStartup();
            VDSCore.StrongLogManager.StopLog(false);
        }

        private void radioButton2_Click(object sender, EventArgs e)
        {
            // Choosing either transfer mode enables Next, so HCU1 can be left only after a mode is
            // picked.
            vdsButtonHCUNext.Enabled = true;
        }

        private void radioButton1_Click(object sender, EventArgs e)
        {
            vdsButtonHCUNext.Enabled = true;
        }
    }
}
