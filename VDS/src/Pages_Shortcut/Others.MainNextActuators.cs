/*
 * Takes the shortcut page from its main button list into the tab for the chosen function and runs
 * the step-by-step confirm flows of several of those tabs. vdsButtonNextMain_Click starts a log
 * entry, fills and selects the tab that matches the selected button, and for dynamically loaded
 * buttons passes the button's PanelMessage to CreatePanel, which reuses the
 * onboard-charger-circuit tab. Each flow keeps an integer step field. At step 1, Next asks for
 * confirmation, runs the operation, shows a success or failure sub-tab and moves to step 2. A
 * further Next, an Exit or a declined confirmation sets the step back to 1 and returns to
 * tabPageMain. The Set… helpers must run when a tab is entered, because they restore the captions
 * that a finished run leaves changed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.LogComponent;
using VDS.Shortcut;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
    public partial class Others : BaseUserControl
    {
        /// <summary>
        /// Dispatches on longButtonGroup1.SelectButton, comparing references in a fixed if/else
        /// chain, so only the first matching button's branch runs.
        /// </summary>
        private void vdsButtonNextMain_Click(object sender, EventArgs e)
        {
            // With nothing selected, the method shows message 304 and returns before any log is
            // started or any tab is changed.
            if (longButtonGroup1.SelectButton == null)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(304u));
                return;
            }
            // Opens the log entry that the Next and Exit handlers later close with StopLog(true)
            // or StopLog(false).
            VDSCore.StrongLogManager.StartLog(FunctionType.其他, vdsButtonNextMain.Text);
            // Resets the self-check radio captions to their defaults on every entry, so captions
            // set for one vehicle model do not carry over to another.
            radioButton2.Text = VdsString.GetVdsString(592u); radioButton3.Text = VdsString.GetVdsString(593u); radioButton4.Text = VdsString.GetVdsString(594u);
            radioButton5.Text = VdsString.GetVdsString(595u);radioButton6.Text = VdsString.GetVdsString(596u);radioButton7.Text = VdsString.GetVdsString(1330u);
            // radioButton7 is made visible here first, so only the model branches below that hide
            // it leave it hidden.
            this.radioButton7.Visible = true;

            // The self-check branch sets captions and visibility by InternalModel, rearranges the
            // option grid, and then enables Next only if some option is already checked.
            if (longButtonGroup1.SelectButton == btnSelfCheck)
            {
                // For ZP11, radioButton7 keeps the 1330 caption set above, and radioButton8 is
                // hidden even though it also receives that caption.
                if (VDSCenter.Vehicle.InternalModel == "ZP11")
                {
                    radioButton5.Text = VdsString.GetVdsString(1328u);
                    radioButton6.Text = VdsString.GetVdsString(1329u);
                    radioButton8.Text = VdsString.GetVdsString(1330u);
                    this.radioButton8.Visible = false;
                }
                else if ((VDSCenter.Vehicle.InternalModel == "AP12"))
                {
                    // For AP12, both radioButton7 and radioButton8 are hidden, which leaves five
                    // self-check options.
                    radioButton5.Text = VdsString.GetVdsString(595u);
                    radioButton6.Text = VdsString.GetVdsString(596u);
                    radioButton7.Text = VdsString.GetVdsString(597u);
                    this.radioButton7.Visible = false;
                    this.radioButton8.Visible = false;
                }
                else if ((VDSCenter.Vehicle.InternalModel == "AP11"))
                {
                    // AP11 is handled exactly like AP12.
                    radioButton5.Text = VdsString.GetVdsString(595u);
                    radioButton6.Text = VdsString.GetVdsString(596u);
                    radioButton7.Text = VdsString.GetVdsString(597u);
                    this.radioButton7.Visible = false;
                    this.radioButton8.Visible = false;
                }
                else if (VDSCenter.Vehicle.InternalModel == "IP21" || VDSCenter.Vehicle.InternalModel == "IP22" || VDSCenter.Vehicle.InternalModel == "IP22EU" || VDSCenter.Vehicle.InternalModel == "IP22EUD")
                {
                    // The IP21/IP22 family gets two extra captions on radioButton7 and
                    // radioButton8 and shows all eight options.
                    radioButton5.Text = VdsString.GetVdsString(595u);
                    radioButton6.Text = VdsString.GetVdsString(596u);
                    radioButton7.Text = VdsString.GetVdsString(2206u);
                    radioButton8.Text = VdsString.GetVdsString(2207u);
                    this.radioButton8.Visible = true;
                }
                else if (VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    // For ZP11EU and ZP11MY13, label3 gets a three-line start text, and the
                    // captions shift up by one: radioButton2 joins the first two default captions
                    // with a slash, and the following buttons take the next texts.
                    StringBuilder startMessage = new StringBuilder();
                    startMessage.AppendLine(VdsString.GetVdsString(2244u));
                    startMessage.AppendLine(VdsString.GetVdsString(2245u));
                    startMessage.AppendLine(VdsString.GetVdsString(2246u));
                    this.label3.Text = startMessage.ToString();
                    radioButton2.Text = VdsString.GetVdsString(592u) + "/" + VdsString.GetVdsString(593u); 
                    radioButton3.Text = VdsString.GetVdsString(594u);
                    radioButton4.Text = VdsString.GetVdsString(596u);
                    radioButton6.Text = VdsString.GetVdsString(2206u);
                    radioButton7.Text = VdsString.GetVdsString(2207u);
                    this.radioButton8.Visible = false;
                }
                else
                {
                    // Any other model keeps the default captions with radioButton8 visible.
                    radioButton5.Text = VdsString.GetVdsString(595u);
                    radioButton6.Text = VdsString.GetVdsString(596u);
                    radioButton7.Text = VdsString.GetVdsString(597u);
                    this.radioButton8.Visible = true;
                }

                // The two layout cases differ only in whether radioButton5 sits in the grid, which
                // moves radioButton6–8 up or down one row.
                if (VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    // The Contains check lets this run on repeated entries, whether or not an
                    // earlier pass already removed radioButton5.
                    if (this.myTableLayoutPanel39.Controls.Contains(this.radioButton5))
                    {
                        this.myTableLayoutPanel39.Controls.Remove(this.radioButton5);
                    }
                    // radioButton6–8 are removed and then added again, so each one ends up at the
                    // column 1 row given in the Add call, whatever cell it held before.
                    this.myTableLayoutPanel39.Controls.Remove(this.radioButton6);
                    this.myTableLayoutPanel39.Controls.Remove(this.radioButton7);
                    this.myTableLayoutPanel39.Controls.Remove(this.radioButton8);

                    // Without radioButton5, radioButton6, 7 and 8 fill rows 7, 8 and 9, so the
                    // grid has no empty row.
                    this.myTableLayoutPanel39.Controls.Add(this.radioButton6, 1, 7);
                    this.myTableLayoutPanel39.Controls.Add(this.radioButton7, 1, 8);
                    this.myTableLayoutPanel39.Controls.Add(this.radioButton8, 1, 9);
                }
                else
                {
                    // Puts radioButton5 back at row 7 if a ZP11EU/ZP11MY13 entry removed it
                    // earlier.
                    if (!this.myTableLayoutPanel39.Controls.Contains(this.radioButton5))
                    {
                        this.myTableLayoutPanel39.Controls.Add(this.radioButton5, 1, 7);
                    }

                    this.myTableLayoutPanel39.Controls.Remove(this.radioButton6);
                    this.myTableLayoutPanel39.Controls.Remove(this.radioButton7);
                    this.myTableLayoutPanel39.Controls.Remove(this.radioButton8);

                    // With radioButton5 at row 7, radioButton6–8 take rows 8, 9 and 10.
                    this.myTableLayoutPanel39.Controls.Add(this.radioButton6, 1, 8);
                    this.myTableLayoutPanel39.Controls.Add(this.radioButton7, 1, 9);
                    this.myTableLayoutPanel39.Controls.Add(this.radioButton8, 1, 10);
                }

                // SelfCheck is used here only to decide whether Next is enabled. It stays empty
                // when no radio button is checked.
                this.myTabControl1.SelectTab("tabPageSelfCheck");
                string SelfCheck = string.Empty;
                if (this.radioButton1.Checked)
                {
                    SelfCheck = "00";
                }
                else if (this.radioButton2.Checked)
                {
                    SelfCheck = "01";
                }
                else if (this.radioButton3.Checked)
                {
                    SelfCheck = "02";
                }
                else if (this.radioButton4.Checked)
                {
                    SelfCheck = "03";
                }
                else if (this.radioButton5.Checked)
                {
                    SelfCheck = "04";
                }
                else if (this.radioButton6.Checked)
                {
                    SelfCheck = "05";
                }
                else if (this.radioButton7.Checked)
                {
                    SelfCheck = "06";
                }
                else if (this.radioButton8.Checked)
                {
                    SelfCheck = "07";
                }

                // For ZP11EU/ZP11MY13, the codes are remapped to match the shifted captions. For
                // example, radioButton3 gives "03" instead of "02", because radioButton2 now
                // stands for the first two default options.
                if (VDSCenter.Vehicle.InternalModel == "ZP11EU" || VDSCenter.Vehicle.InternalModel == "ZP11MY13")
                {
                    if (this.radioButton1.Checked)
                    {
                        SelfCheck = "00";
                    }
                    else if (this.radioButton2.Checked)
                    {
                        SelfCheck = "01";
                    }
                    else if (this.radioButton3.Checked)
                    {
                        SelfCheck = "03";
                    }
                    else if (this.radioButton4.Checked)
                    {
                        SelfCheck = "04";
                    }
                    else if (this.radioButton5.Checked)
                    {
                        SelfCheck = "05";
                    }
                    else if (this.radioButton6.Checked)
                    {
                        SelfCheck = "06";
                    }
                    else if (this.radioButton7.Checked)
                    {
                        SelfCheck = "07";
                    }
                }

                // Next becomes enabled only when a checked option produced a code. Otherwise the
                // user must pick one first.
                if (SelfCheck != string.Empty)
                {
                    this.vdsButtonSelfCheckNext.Enabled = true;
                }
                else
                {
                    this.vdsButtonSelfCheckNext.Enabled = false;
                }
                VDSCore.StrongLogManager.AppendData("Name", btnSelfCheck.Text);
            }
            else if (longButtonGroup1.SelectButton == btnLiquidAndGas)
            {
                // Sets the Next caption through ThreadSafetyUIHelper, and the label helper then
                // fills the tab's texts.
                myTabControl1.SelectTab("tabPageABSRepair");
                ThreadSafetyUIHelper.ChangeControlText(vdsButtonABSNext, VdsString.GetVdsString(268u));
                SetLiquidLabelText();
                VDSCore.StrongLogManager.AppendData("Name", btnLiquidAndGas.Text);
            }
            else if (longButtonGroup1.SelectButton == btnEngineRunCon)
            {
                myTabControl1.SelectTab("tabPageEMS");
                SetEngineLabeltext();
                VDSCore.StrongLogManager.AppendData("Name", btnEngineRunCon.Text);
            }
            else if (longButtonGroup1.SelectButton == btnReleaseaAtuator)
            {
                myTabControl1.SelectTab("tabPageReleaseactuator");
                SetReleaseaAtuator();
                VDSCore.StrongLogManager.AppendData("Name", btnReleaseaAtuator.Text);
            }
            else if (longButtonGroup1.SelectButton == btnEnableRightActuator)
            {
                // btnEnableRightActuator opens tabPageEnableLeftActuator and calls
                // SetEnableLeftActuator, so these names are paired across sides.
                myTabControl1.SelectTab("tabPageEnableLeftActuator");
                SetEnableLeftActuator();
                VDSCore.StrongLogManager.AppendData("Name", btnEnableRightActuator.Text);
            }
            else if (longButtonGroup1.SelectButton == btnTCUTest)
            {
                myTabControl1.SelectTab("tabPageTCUTest");
                SetTCUTest();
                VDSCore.StrongLogManager.AppendData("Name", btnTCUTest.Text);
            }
            else if (longButtonGroup1.SelectButton == btnTCUSensorTest)
            {
                myTabControl1.SelectTab("tabPageTCUsensorTest");
                SetTCUSensorTest();
                VDSCore.StrongLogManager.AppendData("Name", btnTCUSensorTest.Text);
            }
            else if (longButtonGroup1.SelectButton == btnBrakeLiningInspection)
            {
                // This branch selects and fills the tab but appends no "Name" field to the log.
                myTabControl1.SelectTab("tabPageBrakeLiningInspection");
                SetBrakeLiningInspection();
            }
            else if (longButtonGroup1.SelectButton == btnEnableLeftActuator)
            {
                // btnEnableLeftActuator opens tabPageEnableRightActuator, which is handled by
                // SetEnableRigthActuator and vdsBtnEnableRightActuatorNext_Click below.
                myTabControl1.SelectTab("tabPageEnableRightActuator");
                SetEnableRigthActuator();
                VDSCore.StrongLogManager.AppendData("Name", btnEnableLeftActuator.Text);
            }
            else if (longButtonGroup1.SelectButton == btnEnableActuator)
            {
                myTabControl1.SelectTab("tabPageEnableActuator");
                SetEnableActuator();
                VDSCore.StrongLogManager.AppendData("Name", btnEnableActuator.Text);
            }
            else if (longButtonGroup1.SelectButton == btnReleaseaLeftAtuator)
            {
                myTabControl1.SelectTab("tabPageReleaseaLeftAtuator");
                SetReleaseaLeftAtuator();
                VDSCore.StrongLogManager.AppendData("Name", btnReleaseaLeftAtuator.Text);
            }
            else if (longButtonGroup1.SelectButton == btnReleaseaRightAtuator)
            {
                myTabControl1.SelectTab("tabPageReleaseaRightAtuator");
                SetReleaseaRightAtuator();
                VDSCore.StrongLogManager.AppendData("Name", btnReleaseaRightAtuator.Text);
            }
            else if (longButtonGroup1.SelectButton == btnEntertainmentTest)
            {
                myTabControl1.SelectTab("tabPageEntertainmentTest");
                SetEntertainmentTest();
                VDSCore.StrongLogManager.AppendData("Name", btnEntertainmentTest.Text);
            }
            else if (longButtonGroup1.SelectButton == btnReadSubRom)
            {
                // This branch passes the tab page object itself instead of its name.
                myTabControl1.SelectTab(tabPageReadSubRomData);
                InitSubRomDataPages();
                VDSCore.StrongLogManager.AppendData("Name", btnReadSubRom.Text);
            }
            else if (longButtonGroup1.SelectButton == btnMainCircuitCheck)
            {
                myTabControl1.SelectTab("tabPageMainCircuitCheck");
                // Setting the step counter to 1 and selecting the start sub-tab means each new
                // entry starts from the first step, whichever page an earlier run ended on.
                MainCircuitCheckStep = 1;
                myTCMainCircuitCheck.SelectTab("tabPageMainCircuitCheckStart");
                SetMainCircuitCheck();
            }
            else if (longButtonGroup1.SelectButton == btnOffboardChargerCircuit)
            {
                myTabControl1.SelectTab("tabPageOffboardChargerCircuit");
                OffboardChargerCircuitStep = 1;
                myTCOffboardChargerCircuit.SelectTab("tabPageOffboardChargerCircuitStart");
                SetOffboardChargerCircuit();
            }
            else if (longButtonGroup1.SelectButton == btnOnboardChargerCircuit)
            {
                myTabControl1.SelectTab("tabPageOnboardChargerCircuit");
                OnboardChargerCircuitStep = 1;
                myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitStart");
                SetOnboardChargerCircuit();
            }
            else if (longButtonGroup1.SelectButton == btnOBDService)
            {
                this.myTabControl1.SelectTab("tabPageOBDService");
                ThreadSafetyUIHelper.ChangeControlText(vdsBtnOBDServiceConfirm, VdsString.GetVdsString(24u));
                // Shows message 3202 in a MyMessageBox3 built with
                // OBDService9Page.readOBDServiceInfo as its MethodInvoker. The using block
                // disposes the box once showTransparentForm returns.
                using (MyMessageBox3 myMessageBox3 = new MyMessageBox3(VdsString.GetVdsString(3202), new MethodInvoker(OBDService9Page.readOBDServiceInfo)))
                {
                    MyFlatForm.showTransparentForm(myMessageBox3);
                }
                VDSCore.StrongLogManager.AppendData("Name", btnOBDService.Text);
            }
            else if (invoker.dButtonGroup != null)
            {
                //动态加载按钮
                foreach (KeyValuePair<int, LongButton> pair in invoker.dButtonGroup)
                {
                    // Dynamic buttons are matched to the selection by Name, not by reference. The
                    // loop stops at the first match, and if none matches, only the call at the end
                    // of the method takes effect.
                    if (longButtonGroup1.SelectButton.Name == pair.Value.Name)
                    {
                        // The matching button's Tag holds its PanelMessage. It is stored in the
                        // panelMeassage field because BtnNextClick reads it later.
                        panelMeassage = (PanelMessage)pair.Value.Tag;
                        CreatePanel(panelMeassage);
                        break;
                    }
                }
            }
            // Runs after every branch, including one where no dynamic button matched, with false,
            // while the return paths below call it with true.
            TabLogicJumpHelper.UILogicOfShortcut(false);
        }

        /// <summary>
        /// Fills the onboard-charger-circuit tab with a dynamic button's texts and resets that
        /// tab's step, so dynamic functions and btnOnboardChargerCircuit share one tab and one
        /// OnboardChargerCircuitStep counter.
        /// </summary>
        private void CreatePanel(PanelMessage panelMeassage)
        {
            // Writes the selected button's caption into the PanelMessage object itself, which is
            // the same object held in the button's Tag.
            panelMeassage.TitleMessage = longButtonGroup1.SelectButton.Text;
            this.lblOnboardChargerCircuitMain1.Text = panelMeassage.TitleMessage;
            this.lblOnboardChargerCircuitMain2.Text = panelMeassage.TitleMessage;
            this.lblOnboardChargerCircuitMain3.Text = panelMeassage.TitleMessage;
            this.vdsBtnOnboardChargerCircuitExit.Text = VdsString.GetVdsString(43u);
            this.vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(268u);
            this.lblOnboardChargerCircuitStart.Text = panelMeassage.StartMessage;
            // Selects the tab and resets the step to 1 and the sub-tab to its start page, the same
            // reset as in the btnOnboardChargerCircuit branch.
            this.myTabControl1.SelectTab("tabPageOnboardChargerCircuit");
            OnboardChargerCircuitStep = 1;
            this.myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitStart");
        }


        /// <summary>
        /// Runs the confirm-then-execute flow for a dynamic function. It depends on CreatePanel
        /// having stored panelMeassage first.
        /// </summary>
        private void BtnNextClick(object sender, EventArgs e)
        {
            StringBuilder sb = new StringBuilder();
            // Disables the main form while the modal box and the back process run. It is enabled
            // again at the end of every path through this method.
            VDSCenter.VDSForm.Enabled = false;
            // The confirmation box writes the user's answer into this ValueBox, which is read as
            // ret.IsTrue after the box closes.
            ValueBox ret = new ValueBox();
            string Message = panelMeassage.ConfirmMessage;
            if (OnboardChargerCircuitStep == 1)
            {
                using (MyMessageBox1 MyMessageBox5 = new MyMessageBox1(Message, ret))
                {
                    MyFlatForm.showTransparentForm(MyMessageBox5);
                }
                if (ret.IsTrue)
                {
                    // The step moves to 2 before the process runs, so the next click returns to
                    // the main panel whether the run succeeds or fails.
                    OnboardChargerCircuitStep = 2;
                    // RunBackProcess reports success as its bool result and appends its messages
                    // to sb, which becomes the text of the success or failure page.
                    if (invoker.RunBackProcess(panelMeassage, sb))
                    {
                        // FireCycle runs with Sec1 only after a successful run whose PanelMessage
                        // asks for it, before the success page is shown.
                        if (panelMeassage.HaveFireCycle)
                        {
                            FireCycle(panelMeassage.Sec1);
                        }

                        this.myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitSuccess");
                        // The Next caption becomes 836 after success and 24 after failure.
                        // GoToMainPanel later puts caption 268 back.
                        this.vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(836u);
                        this.lblOnboardChargerCircuitSuccess.Text = sb.ToString();
                    }
                    else
                    {
                        this.lblOnboardChargerCircuitFailure.Text = sb.ToString();
                        this.myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitFailure");
                        this.vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(24u);
                    }
                }
                else
                {
                    // Declining the confirmation leaves step 1 unchanged and goes straight back to
                    // the main panel.
                    GoToMainPanel();
                    this.vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(268u);
                }
            }
            else
            {
                // At step 2, Next returns to the main panel.
                GoToMainPanel();
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Puts the shared onboard-charger-circuit tab back to step 1, its start sub-tab and
        /// caption 268, and then shows tabPageMain with UILogicOfShortcut(true).
        /// </summary>
        private void GoToMainPanel()
        {
            OnboardChargerCircuitStep = 1;
            myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitStart");
            this.myTabControl1.SelectTab("tabPageMain");
            this.vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(268u);
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }


        /// <summary>
        /// Prepares the texts of the right-actuator tab that the btnEnableLeftActuator branch
        /// opens. The three title labels written here are the lblEnableLeftActuatorMain ones.
        /// </summary>
        private void SetEnableRigthActuator()
        {
            this.lblEnableLeftActuatorMain1.Text = VdsString.GetVdsString(1363);
            this.lblEnableLeftActuatorMain2.Text = VdsString.GetVdsString(1363);
            this.lblEnableLeftActuatorMain3.Text = VdsString.GetVdsString(1363);
            // The start message is three strings joined by AppendLine, so each appears on its own
            // line.
            StringBuilder sbStart = new StringBuilder();
            sbStart.AppendLine(VdsString.GetVdsString(1546));
            sbStart.AppendLine(VdsString.GetVdsString(1547));
            sbStart.AppendLine(VdsString.GetVdsString(1548));

            this.lblEnableRightActuatorMsgStart.Text = sbStart.ToString();
            this.vdsBtnEnableRightActuatorExit.Text = VdsString.GetVdsString(43u);
            // Putting caption 268 back here matters because a finished run leaves 836 or 24 on
            // this button, and the step-2 path in the click handler does not reset it.
            this.vdsBtnEnableRightActuatorNext.Text = VdsString.GetVdsString(268u);
        }
        /// <summary>
        /// Two-step handler on enableRightActuatorStep. Step 1 confirms and runs
        /// ShortcutElse.EnbleRightActuator. Step 2, reached after that run, only returns to the
        /// main tab.
        /// </summary>
        private void vdsBtnEnableRightActuatorNext_Click(object sender, EventArgs e)
        {
            string errMessage = "";
            VDSCenter.VDSForm.Enabled = false;
            // The confirmation box writes the user's answer into this ValueBox, which is read as
            // ret.IsTrue after the box closes.
            ValueBox ret = new ValueBox();
            string Message = VdsString.GetVdsString(1555u);
            if (enableRightActuatorStep == 1)
            {
                using (MyMessageBox1 MyMessageBox5 = new MyMessageBox1(Message, ret))
                {
                    MyFlatForm.showTransparentForm(MyMessageBox5);
                }
                if (ret.IsTrue)
                {
                    // The step moves to 2 before the call, so success and failure both lead the
                    // next click to the return path.
                    enableRightActuatorStep = 2;
                    //执行 使能左右单体阀动作
                    ShortcutElse shortcutElse = new ShortcutElse();
                    // The out string is shown on both outcomes: on the success page after true,
                    // and on the failure page after false.
                    if (shortcutElse.EnbleRightActuator(out errMessage))
                    {
                        this.myTCEnableRightActuator.SelectTab("tabPageEnableRightActuatorSuccess");
                        this.vdsBtnEnableRightActuatorNext.Text = VdsString.GetVdsString(836u);
                        this.lblEnableRightActuatorMsgSuccess.Text = errMessage;
                        // The log opened in vdsButtonNextMain_Click is closed with the result of
                        // the operation.
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        this.lblEnableRightActuatorMsgFailure.Text = errMessage;
                        this.myTCEnableRightActuator.SelectTab("tabPageEnableRightActuatorFailure");
                        this.vdsBtnEnableRightActuatorNext.Text = VdsString.GetVdsString(24u);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // A declined confirmation returns to the main tab and closes the log as
                    // unsuccessful without running anything.
                    enableRightActuatorStep = 1;
                    this.myTCEnableRightActuator.SelectTab("tabPageEnableRightActuatorStart");
                    this.myTabControl1.SelectTab("tabPageMain");
                    this.vdsBtnEnableRightActuatorNext.Text = VdsString.GetVdsString(268u);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // This return path closes no log, because the log was already stopped when the
                // step-1 run finished.
                enableRightActuatorStep = 1;
                this.myTCEnableRightActuator.SelectTab("tabPageEnableRightActuatorStart");
                this.myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Exit works at any step: it resets the step counter and sub-tab, returns to the main tab
        /// and closes the log as unsuccessful.
        /// </summary>
        private void vdsBtnEnableRightActuatorExit_Click(object sender, EventArgs e)
        {
            enableRightActuatorStep = 1;
            this.myTCEnableRightActuator.SelectTab("tabPageEnableRightActuatorStart");
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Fills the enable-actuator tab. The Next caption goes back to 268 on every entry, so a
        /// caption from an earlier run does not stay.
        /// </summary>
        private void SetEnableActuator()
        {
            this.lblEnableActuatorMain1.Text = VdsString.GetVdsString(1366);
            this.lblEnableActuatorMain2.Text = VdsString.GetVdsString(1366);
            this.lblEnableActuatorMain3.Text = VdsString.GetVdsString(1366);

            this.lblEnableActuatorStart.Text = VdsString.GetVdsString(1550);
            this.vdsBtnEnableActuatorExit.Text = VdsString.GetVdsString(43u);
            this.vdsBtnEnableActuatorNext.Text = VdsString.GetVdsString(268u);
        }
        /// <summary>
        /// Same two-step pattern as the right-actuator handler, using confirmation text 1556 and
        /// ShortcutElse.EnbleActuator.
        /// </summary>
        private void vdsBtnEnableActuatorNext_Click(object sender, EventArgs e)
        {
            string errMessage = "";
            VDSCenter.VDSForm.Enabled = false;
            ValueBox ret = new ValueBox();
            string Message = VdsString.GetVdsString(1556u);
            if (enableActuatorStep == 1)
            {
                using (MyMessageBox1 MyMessageBox5 = new MyMessageBox1(Message, ret))
                {
                    MyFlatForm.showTransparentForm(MyMessageBox5);
                }
                if (ret.IsTrue)
                {
                    enableActuatorStep = 2;
                    //执行 使能单体阀动作
                    ShortcutElse shortcutElse = new ShortcutElse();
                    // On true, the out message goes to the success label, and on false to the
                    // failure label. The log is stopped with the matching result.
                    if (shortcutElse.EnbleActuator(out errMessage))
                    {
                        this.myTCEnableActuator.SelectTab("tabPageEnableActuatorSuccess");
                        this.vdsBtnEnableActuatorNext.Text = VdsString.GetVdsString(836u);
                        this.lblEnableActuatorSuccess.Text = errMessage;
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        this.lblEnableActuatorFailure.Text = errMessage;
                        this.myTCEnableActuator.SelectTab("tabPageEnableActuatorFailure");
                        this.vdsBtnEnableActuatorNext.Text = VdsString.GetVdsString(24u);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // Declining resets this tab to its start sub-tab and caption 268 and closes
                    // the log as unsuccessful.
                    enableActuatorStep = 1;
                    this.myTCEnableActuator.SelectTab("tabPageEnableActuatorStart");
                    this.myTabControl1.SelectTab("tabPageMain");
                    this.vdsBtnEnableActuatorNext.Text = VdsString.GetVdsString(268u);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // The step-2 path returns without stopping the log again, since the step-1 run
                // already stopped it.
                this.myTCEnableActuator.SelectTab("tabPageEnableActuatorStart");
                enableActuatorStep = 1;
                this.myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Exit resets the step and sub-tab no matter how far the flow got, and closes the log as
        /// unsuccessful.
        /// </summary>
        private void vdsBtnEnableActuatorExit_Click(object sender, EventArgs e)
        {
            this.myTCEnableActuator.SelectTab("tabPageEnableActuatorStart");
            enableActuatorStep = 1;
            this.myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Sets the release-left-actuator tab's title labels, start message and Exit/Next captions
        /// when the btnReleaseaLeftAtuator branch opens that tab.
        /// </summary>
        private void SetReleaseaLeftAtuator()
        {
            this.lblReleaseaLeftAtuatorMain1.Text = VdsString.GetVdsString(1364);
            this.lblReleaseaLeftAtuatorMain2.Text = VdsString.GetVdsString(1364);
            this.lblReleaseaLeftAtuatorMain3.Text = VdsString.GetVdsString(1364);

            this.lblReleaseaLeftAtuatorMsgStart.Text = VdsString.GetVdsString(1551);
            this.vdsBtnReleaseaLeftAtuatorExit.Text = VdsString.GetVdsString(43u);
            this.vdsBtnReleaseaLeftAtuatorNext.Text = VdsString.GetVdsString(268u);
        }
    }
}
