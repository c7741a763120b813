/*
 * Runs the multi-step shortcut procedures on the Others control: left and right actuator release,
 * TCU sensor test, brake lining inspection, a TCU test with a shifting or clutch choice, and
 * onboard and offboard charger circuit checks. Each Set method fills a procedure's labels and
 * buttons with localized strings, and its Next handler moves through an integer step field. At
 * step 1, Next shows a confirmation dialog and, if the user confirms, runs a routine that returns
 * success plus a result text, then shows a Success or Failure tab page. The next Next or Exit
 * click sets the step back to 1, selects the Start page and the main tab, and calls
 * TabLogicJumpHelper.UILogicOfShortcut(true). While a Next handler works, the main form is
 * disabled, and several handlers close the StrongLogManager log with the outcome.
 */
using Brinetra.Portal.ReportGenerator;
using System;
using System.ComponentModel.Design;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using VDS.AirBag;
using VDS.Common.Tools;
using VDS.Core.Files;
using VDS.Dico;
using VDS.DOM;
using VDS.DOM.OBD.V2.Data;
using VDS.DOM.Upload;
using VDS.DOM.Var;
using VDS.DOM.Var.Var;
using VDS.DOM.Web;
using VDS.Forms;
using VDS.Forms.ECU_Normal;
using VDS.Forms.FCW;
using VDS.Forms.FormPage;
using VDS.FuelTankDrainCal;
using VDS.InES;
using VDS.MainDataForm;
using VDS.MessageLogDisplay.ECU_File;
using VDS.MI;
using VDS.Models.Diag.Icm;
using VDS.Models.SOC;
using VDS.OBD;
using VDS.OBD.EP2;
using VDS.OBD.EP2NPN;
using VDS.OBD.ICom;
using VDS.OBD.NewSNOT;
using VDS.OBD.SN2;
using VDS.OBD.SOC;
using VDS.Operation;
using VDS.Operation.Norm;
using VDS.Pages_Base_Sentence.EP11;
using VDS.Pages.Emission;
using VDS.Pages_Base_Sentence.Engine_Norm;
using VDS.Print;
using VDS.Require;
using VDS.RTD.Data;
using VDS.Shortcut;
using VDS.SPStandardTime.PASS;
using VDS.Statistics;
using VDS.Utils;
using VDS.Utils.Generic;
using VDS.Utils.Shortcut;
using VDS.WindowsPartitioning;
using VDS.Dialog;
using VDSEmulator;
using VDSEmulator.Emu;
using VDSEmulator.MiDiag;
using VDSEmulator.OBD2;


namespace VDS.Pages_Shortcut
{
    public partial class Others : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Works in two states through releaseaLeftAtuatorStep. At 1 it asks for confirmation and
        /// runs the release; at any other value it only returns the page to its start state. Trace:
        /// the first click is confirmed and the release succeeds, so the step becomes 2, the
        /// Success page shows and the button reads string 836; the second click takes the else
        /// branch, sets the step to 1 and returns to the Start page and the main tab.
        /// </summary>
        private void vdsBtnReleaseaLeftAtuatorNext_Click(object sender, EventArgs e)
        {
            string resultText = "";
            // Disables the main form while the dialog and the release routine run inside this
            // handler. Every branch below falls through to the final line, which enables it again.
            VDSCenter.VDSForm.Enabled = false;
            // The dialog writes the user's answer into this ValueBox, and IsTrue is read once the
            // using block has disposed the dialog.
            ValueBox messageBox = new ValueBox();
            var message = VdsString.GetVdsString(1557);

            if (this.releaseaLeftAtuatorStep == 1)
            {
                using (MyMessageBox1 dlg = new MyMessageBox1(message, messageBox))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                if (messageBox.IsTrue)
                {
                    // The step moves to 2 before the routine runs, so success and failure both
                    // leave the page finished, and the next click resets it.
                    this.releaseaLeftAtuatorStep = 2;
                    // ReleaseLeftActuator reports success as its return value and fills
                    // resultText. On success this page shows fixed string 2029 instead of that
                    // text; only the failure branch displays it.
                    if (new ShortcutElse().ReleaseLeftActuator(out resultText))
                    {
                        myTCReleaseaLeftAtuator.SelectTab("tabPageReleaseaLeftAtuatorSuccess");
                        vdsBtnReleaseaLeftAtuatorNext.Text = VdsString.GetVdsString(836);
                        this.lblReleaseaLeftAtuatorMsgSuccess.Text = VdsString.GetVdsString(2029);
                        // Closes the log with true on success. The failure and decline branches
                        // pass false.
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        this.lblReleaseaLeftAtuatorMsgFailure.Text = resultText;
                        myTCReleaseaLeftAtuator.SelectTab("tabPageReleaseaLeftAtuatorFailure");
                        this.vdsBtnReleaseaLeftAtuatorNext.Text = VdsString.GetVdsString(24);
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // Declining the confirmation leaves the procedure the same way Exit does. It
                    // also restores the Next text to string 268 and closes the log as not
                    // successful.
                    this.releaseaLeftAtuatorStep = 1;
                    myTCReleaseaLeftAtuator.SelectTab("tabPageReleaseaLeftAtuatorStart");
                    myTabControl1.SelectTab("tabPageMain");
                    vdsBtnReleaseaLeftAtuatorNext.Text = VdsString.GetVdsString(268);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // Reached after a finished run. The log was already stopped in that run, so this
                // branch does not stop it again.
                this.releaseaLeftAtuatorStep = 1;
                myTCReleaseaLeftAtuator.SelectTab("tabPageReleaseaLeftAtuatorStart");
                myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Resets to the Start page and the main tab whatever the current step is, and closes the
        /// log with false. After a finished run, this means StopLog is called a second time.
        /// </summary>
        private void vdsBtnReleaseaLeftAtuatorExit_Click(object sender, EventArgs e)
        {
            this.releaseaLeftAtuatorStep = 1;
            myTCReleaseaLeftAtuator.SelectTab("tabPageReleaseaLeftAtuatorStart");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Fills the right-actuator page: the three title labels share string 1365, the start text
        /// is string 1553, and the buttons get strings 43 and 268.
        /// </summary>
        private void SetReleaseaRightAtuator()
        {
            this.lblReleaseaRightAtuatorMain1.Text = VdsString.GetVdsString(1365);
            this.lblReleaseaRightAtuatorMain2.Text = VdsString.GetVdsString(1365);
            this.lblReleaseaRightAtuatorMain3.Text = VdsString.GetVdsString(1365);
            this.lblReleaseaRightAtuatorMsgStart.Text = VdsString.GetVdsString(1553);
            this.vdsBtnReleaseaRightAtuatorExit.Text = VdsString.GetVdsString(43);
            this.vdsBtnReleaseaRightAtuatorNext.Text = VdsString.GetVdsString(268);
        }


        /// <summary>
        /// Same two-state flow as the left-actuator handler, driven by releaseaRightAtuatorStep,
        /// with confirmation string 1579 and ReleaseRightActuator. Here the success label shows the
        /// routine's own resultText.
        /// </summary>
        private void vdsBtnReleaseaRightAtuatorNext_Click(object sender, EventArgs e)
        {
            string resultText = "";
            VDSCenter.VDSForm.Enabled = false;
            ValueBox messageBox = new ValueBox();
            var message = VdsString.GetVdsString(1579);

            if (this.releaseaRightAtuatorStep == 1)
            {
                using (MyMessageBox1 dlg = new MyMessageBox1(message, messageBox))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                if (messageBox.IsTrue)
                {
                    this.releaseaRightAtuatorStep = 2;
                    if (new ShortcutElse().ReleaseRightActuator(out resultText))
                    {
                        myTCReleaseaRightAtuator.SelectTab("tabPageReleaseaRightAtuatorSuccess");
                        vdsBtnReleaseaRightAtuatorNext.Text = VdsString.GetVdsString(836);
                        this.lblReleaseaRightAtuatorMsgSuccess.Text = resultText;
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        this.lblReleaseaRightAtuatorMsgFailure.Text = resultText;
                        myTCReleaseaRightAtuator.SelectTab("tabPageReleaseaRightAtuatorFailure");
                        vdsBtnReleaseaRightAtuatorNext.Text = VdsString.GetVdsString(24);
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // Selects the main tab before the nested Start page, the reverse of the
                    // left-side handler. Both orders end in the same state.
                    this.releaseaRightAtuatorStep = 1;
                    myTabControl1.SelectTab("tabPageMain");
                    myTCReleaseaRightAtuator.SelectTab("tabPageReleaseaRightAtuatorStart");
                    vdsBtnReleaseaRightAtuatorNext.Text = VdsString.GetVdsString(268);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                this.releaseaRightAtuatorStep = 1;
                myTCReleaseaRightAtuator.SelectTab("tabPageReleaseaRightAtuatorStart");
                myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        private void vdsBtnReleaseaRightAtuatorExit_Click(object sender, EventArgs e)
        {
            this.releaseaRightAtuatorStep = 1;
            myTCReleaseaRightAtuator.SelectTab("tabPageReleaseaRightAtuatorStart");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
        }


        /// <summary>
        /// Builds the start instructions for the sensor test. Five base lines are appended first.
        /// For InternalModel "IP21MCE" or "IP2XMY13" they are thrown away and a nine-line set is
        /// used; for any other model two more lines are added to the base five.
        /// </summary>
        private void SetTCUSensorTest()
        {
            lblTCUSensorTestMain1.Text = VdsString.GetVdsString(1359);
            lblTCUSensorTestMain2.Text = VdsString.GetVdsString(1359);
            lblTCUSensorTestMain3.Text = VdsString.GetVdsString(1359);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1892));
            stringBuilder.AppendLine(VdsString.GetVdsString(1893));
            stringBuilder.AppendLine(VdsString.GetVdsString(1894));
            stringBuilder.AppendLine(VdsString.GetVdsString(1695));
            stringBuilder.AppendLine(VdsString.GetVdsString(1696));
            if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                // A new builder discards the five lines appended above. These models therefore see
                // only this block, which repeats strings 1695 and 1696 in fourth and fifth place.
                stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(VdsString.GetVdsString(3631));
                stringBuilder.AppendLine(VdsString.GetVdsString(3632));
                stringBuilder.AppendLine(VdsString.GetVdsString(3633));
                stringBuilder.AppendLine(VdsString.GetVdsString(1695));
                stringBuilder.AppendLine(VdsString.GetVdsString(1696));
                stringBuilder.AppendLine(VdsString.GetVdsString(3634));
                stringBuilder.AppendLine(VdsString.GetVdsString(3635));
                stringBuilder.AppendLine(VdsString.GetVdsString(3636));
                stringBuilder.AppendLine(VdsString.GetVdsString(3637));
            }
            else
            {
                stringBuilder.AppendLine(VdsString.GetVdsString(1895));
                // Keeps string 1672 from its second character onward and puts "3" in front; for
                // example, "Xabc" becomes "3abc". Substring(1) throws if the string is empty.
                stringBuilder.AppendLine("3" + VdsString.GetVdsString(1672).Substring(1));
            }
            // AppendLine ends every entry with a line break, so the label text ends with a
            // trailing newline.
            lblTCUSensorTestStart.Text = stringBuilder.ToString();
            vdsBtnTCUSensorTestExit.Text = VdsString.GetVdsString(43);
            vdsBtnTCUSensorTestNext.Text = VdsString.GetVdsString(268);
        }


        /// <summary>
        /// Same two-state flow as the actuator handlers, driven by tcuTestSensorStep, with
        /// confirmation string 1456 and ShortcutElse.TCUSensorTest. The success label shows the
        /// routine's resultText.
        /// </summary>
        private void vdsBtnTCUSensorTestNext_Click(object sender, EventArgs e)
        {
            string resultText = "";
            VDSCenter.VDSForm.Enabled = false;
            ValueBox messageBox = new ValueBox();
            var message = VdsString.GetVdsString(1456);
            if (tcuTestSensorStep == 1)
            {
                using (MyMessageBox1 dlg = new MyMessageBox1(message, messageBox))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                if (messageBox.IsTrue)
                {
                    tcuTestSensorStep = 2;
                    if (new ShortcutElse().TCUSensorTest(out resultText))
                    {
                        myTCTCUSensorTest.SelectTab("tabPageTCUSensorTestSuccess");
                        vdsBtnTCUSensorTestNext.Text = VdsString.GetVdsString(836);
                        lblTCUSensorTestSuccess.Text = resultText;
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblTCUSensorTestFailure.Text = resultText;
                        myTCTCUSensorTest.SelectTab("tabPageTCUSensorTestFailure");
                        vdsBtnTCUSensorTestNext.Text = VdsString.GetVdsString(24);
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // The nested page is reset before the step and the main tab. The result
                    // matches the other reset paths.
                    myTCTCUSensorTest.SelectTab("tabPageTCUSensorTestStart");
                    tcuTestSensorStep = 1;
                    myTabControl1.SelectTab("tabPageMain");
                    vdsBtnTCUSensorTestNext.Text = VdsString.GetVdsString(268);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                myTCTCUSensorTest.SelectTab("tabPageTCUSensorTestStart");
                tcuTestSensorStep = 1;
                myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Resets the sensor test to its Start page and step 1, returns to the main tab and closes
        /// the log with false.
        /// </summary>
        private void vdsBtnTCUSensorTestExit_Click(object sender, EventArgs e)
        {
            myTCTCUSensorTest.SelectTab("tabPageTCUSensorTestStart");
            tcuTestSensorStep = 1;
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);

        }


        /// <summary>
        /// The three title labels share string 1360; the start text is strings 1459 and 1460, one
        /// per line.
        /// </summary>
        private void SetBrakeLiningInspection()
        {
            lblBrakeLiningInspectionMain1.Text = VdsString.GetVdsString(1360);
            lblBrakeLiningInspectionMain2.Text = VdsString.GetVdsString(1360);
            lblBrakeLiningInspectionMain3.Text = VdsString.GetVdsString(1360);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1459));
            stringBuilder.AppendLine(VdsString.GetVdsString(1460));
            lblBrakeLiningInspectionStart.Text = stringBuilder.ToString();
            vdsBtnBrakeLiningInspectionExit.Text = VdsString.GetVdsString(43);
            vdsBtnBrakeLiningInspectionNext.Text = VdsString.GetVdsString(268);
        }


        /// <summary>
        /// Same two-state flow, driven by brakeLiningInspectionStep, with confirmation string 1461
        /// and ShortcutElse.BrakeLiningInspection. No branch of this handler calls StopLog.
        /// </summary>
        private void vdsBtnBrakeLiningInspectionNext_Click(object sender, EventArgs e)
        {
            string resultText = "";
            VDSCenter.VDSForm.Enabled = false;
            ValueBox messageBox = new ValueBox();
            var message = VdsString.GetVdsString(1461);

            if (brakeLiningInspectionStep == 1)
            {
                using (MyMessageBox1 dlg = new MyMessageBox1(message, messageBox))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                if (messageBox.IsTrue)
                {
                    // Set before the routine, so either outcome leaves the page at step 2, and the
                    // next click resets it.
                    brakeLiningInspectionStep = 2;
                    if (new ShortcutElse().BrakeLiningInspection(out resultText))
                    {
                        myTCBtnBrakeLiningInspection.SelectTab("tabPageBrakeLiningInspectionSuccess");
                        vdsBtnBrakeLiningInspectionNext.Text = VdsString.GetVdsString(836);
                        lblBrakeLiningInspectionSuccess.Text = resultText;
                    }
                    else
                    {
                        lblBrakeLiningInspectionFailure.Text = resultText;
                        myTCBtnBrakeLiningInspection.SelectTab("tabPageBrakeLiningInspectionFailure");
                        vdsBtnBrakeLiningInspectionNext.Text = VdsString.GetVdsString(24);
                    }
                }
                else
                {
                    brakeLiningInspectionStep = 1;
                    myTCBtnBrakeLiningInspection.SelectTab("tabPageBrakeLiningInspectionStart");
                    myTabControl1.SelectTab("tabPageMain");
                    vdsBtnBrakeLiningInspectionNext.Text = VdsString.GetVdsString(268);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                }
            }
            else
            {
                brakeLiningInspectionStep = 1;
                myTCBtnBrakeLiningInspection.SelectTab("tabPageBrakeLiningInspectionStart");
                myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Resets the inspection to step 1 and its Start page and returns to the main tab, with no
        /// log call.
        /// </summary>
        private void vdsBtnBrakeLiningInspectionExit_Click(object sender, EventArgs e)
        {
            brakeLiningInspectionStep = 1;
            myTCBtnBrakeLiningInspection.SelectTab("tabPageBrakeLiningInspectionStart");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// Writes one fixed literal into every title and instruction label; only the two buttons
        /// get localized strings 43 and 268.
        /// </summary>
        private void SetTCUTest2()
        {
            lblTCUTestMain1.Text = "需要字符串申请";
            lblTCUTestMain2.Text = "需要字符串申请";
            lblTCUTestMain3.Text = "需要字符串申请";
            lblTCUTestSelect.Text = "需要字符串申请";
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("需要字符串申请");
            stringBuilder.AppendLine("需要字符串申请");
            stringBuilder.AppendLine("需要字符串申请");
            lblTCUTestMesStart.Text = stringBuilder.ToString();
            vdsBtnTCUTestExit.Text = VdsString.GetVdsString(43);
            vdsBtnTCUTestNext.Text = VdsString.GetVdsString(268);
        }

        /// <summary>
        /// Titles and the select caption share string 1358. The start text (strings 1429–1431) is
        /// replaced by GoToCheckedProcess when the first Next click runs.
        /// </summary>
        private void SetTCUTest()
        {
            lblTCUTestMain1.Text = VdsString.GetVdsString(1358);
            lblTCUTestMain2.Text = VdsString.GetVdsString(1358);
            lblTCUTestMain3.Text = VdsString.GetVdsString(1358);
            lblTCUTestSelect.Text = VdsString.GetVdsString(1358);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1429));
            stringBuilder.AppendLine(VdsString.GetVdsString(1430));
            stringBuilder.AppendLine(VdsString.GetVdsString(1431));
            lblTCUTestMesStart.Text = stringBuilder.ToString();
            vdsBtnTCUTestExit.Text = VdsString.GetVdsString(43);
            vdsBtnTCUTestNext.Text = VdsString.GetVdsString(268);
        }


        /// <summary>
        /// Works in three states through tcuTestStep. At 1 it loads instructions for the selected
        /// option and shows the Start page (step 2). At 2 it confirms, runs the IP21MCE TCU test
        /// with the option's sub-function code and shows the result (step 3). At any other value it
        /// returns to startup.
        /// </summary>
        private void vdsBtnTCUTestNext_Click(object sender, EventArgs e)
        {
            VDSCenter.VDSForm.Enabled = false;
            if (tcuTestStep == 1)
            {
                // Must run before the tab switch so the Start page already holds the text for the
                // chosen option. Next stays disabled until a radio button is checked, so this step
                // normally has a selection.
                GoToCheckedProcess();
                myTCTCUTest.SelectTab(tabPageTCUTestStart);
                tcuTestStep = 2;
            }
            else if (tcuTestStep == 2)
            {
                ValueBox messageBox = new ValueBox();
                // The confirmation prompt is the checked option's caption. With nothing checked,
                // the prompt is an empty string.
                using (MyMessageBox1 dlg = new MyMessageBox1(GetRadioButtonName(), messageBox))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                if (messageBox.IsTrue)
                {
                    string resultText = "";
                    // Shifting maps to "01" and clutch to "02"; that code is passed to TCUTest
                    // together with the out parameter for the result text.
                    var subFunctionCode = GetRadioButtonCmd();
                    if (m_ShortcutTCUTest_IP21MCE.TCUTest(out resultText, subFunctionCode))
                    {
                        lblTCUTestMesSuccess.Text = resultText;
                        // Both outcomes set the Next text to string 24, because the next click
                        // only resets the procedure.
                        vdsBtnTCUTestNext.Text = VdsString.GetVdsString(24);
                        myTCTCUTest.SelectTab(tabPageTCUTestSuccess);
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblTCUTestMesFailure.Text = resultText;
                        vdsBtnTCUTestNext.Text = VdsString.GetVdsString(24);
                        myTCTCUTest.SelectTab(tabPageTCUTestFailure);
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                    }
                    // Step 3 is reached whether the test passed or failed, so the next Next click
                    // goes to the final else.
                    tcuTestStep = 3;
                }
                else
                {
                    // Declining at step 2 abandons the chosen option; GoToTCUTestStartup clears
                    // the selection, and the log closes as not successful.
                    GoToTCUTestStartup();
                    VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                GoToTCUTestStartup();
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Returns to the selection page with a cleared choice from any step, and closes the log
        /// with false.
        /// </summary>
        private void vdsBtnTCUTestExit_Click(object sender, EventArgs e)
        {
            GoToTCUTestStartup();
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Returns the caption of the checked option. Both checks run, so if both were checked the
        /// clutch caption would win; with neither checked the result is "".
        /// </summary>
        private string GetRadioButtonName()
        {
            string buttonName = "";
            if (rbShifting.Checked)
            {
                buttonName = rbShifting.Text;
            }

            if (rbClutch.Checked)
            {
                buttonName = rbClutch.Text;
            }

            return buttonName;
        }

        /// <summary>
        /// Uses the same rule as GetRadioButtonName: "01" for shifting, "02" for clutch (which wins
        /// if both are checked), and "" when nothing is checked.
        /// </summary>
        private string GetRadioButtonCmd()
        {
            string command = "";
            if (rbShifting.Checked)
            {
                command = "01";
            }

            if (rbClutch.Checked)
            {
                command = "02";
            }

            return command;
        }

        /// <summary>
        /// Returns to step 1 on the selection page rather than the Start page, and selects the main
        /// tab. InitRadioButton runs after the Next text is restored and leaves Next disabled until
        /// a new choice is made.
        /// </summary>
        private void GoToTCUTestStartup()
        {
            tcuTestStep = 1;
            myTCTCUTest.SelectTab(tabPageTCUTestSelect);
            myTabControl1.SelectTab("tabPageMain");
            vdsBtnTCUTestNext.Text = VdsString.GetVdsString(268);
            InitRadioButton();
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// Reloads the option captions, clears both options and disables Next, so no step 1 click
        /// can run without a fresh selection.
        /// </summary>
        private void InitRadioButton()
        {
            lblSelectDescription.Text = VdsString.GetVdsString(1358);
            rbShifting.Text = VdsString.GetVdsString(1664);
            rbClutch.Text = VdsString.GetVdsString(1665);
            // rbShifting_CheckedChanged acts only when its sender becomes checked, so clearing the
            // options here does not enable Next again.
            rbShifting.Checked = false;
            rbClutch.Checked = false;
            vdsBtnTCUTestNext.Enabled = false;
        }


        /// <summary>
        /// Casts the sender instead of using rbShifting, so it works for whichever RadioButton
        /// raises it. It only ever enables Next and never disables it.
        /// </summary>
        private void rbShifting_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                vdsBtnTCUTestNext.Enabled = true;
            }
        }


        /// <summary>
        /// Replaces the start instructions with a list for the checked option. Both lists include
        /// strings 1671–1673. If neither option is checked, the label keeps its earlier text.
        /// </summary>
        private void GoToCheckedProcess()
        {
            if (rbShifting.Checked)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(VdsString.GetVdsString(1666));
                stringBuilder.AppendLine(VdsString.GetVdsString(1667));
                stringBuilder.AppendLine(VdsString.GetVdsString(1884));
                stringBuilder.AppendLine(VdsString.GetVdsString(1669));
                stringBuilder.AppendLine(VdsString.GetVdsString(1670));
                stringBuilder.AppendLine(VdsString.GetVdsString(1671));
                stringBuilder.AppendLine(VdsString.GetVdsString(1672));
                stringBuilder.AppendLine(VdsString.GetVdsString(1673));
                stringBuilder.AppendLine(VdsString.GetVdsString(1885));
                lblTCUTestMesStart.Text = stringBuilder.ToString();
            }

            if (rbClutch.Checked)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(VdsString.GetVdsString(1675));
                stringBuilder.AppendLine(VdsString.GetVdsString(1886));
                stringBuilder.AppendLine(VdsString.GetVdsString(1677));
                stringBuilder.AppendLine(VdsString.GetVdsString(1678));
                stringBuilder.AppendLine(VdsString.GetVdsString(1671));
                stringBuilder.AppendLine(VdsString.GetVdsString(1672));
                stringBuilder.AppendLine(VdsString.GetVdsString(1673));
                stringBuilder.AppendLine(VdsString.GetVdsString(1674));
                lblTCUTestMesStart.Text = stringBuilder.ToString();
            }
        }


        /// <summary>
        /// The three titles share string 1745, and the start text is strings 1307 and 1736.
        /// </summary>
        private void SetOnboardChargerCircuit()
        {
            lblOnboardChargerCircuitMain1.Text = VdsString.GetVdsString(1745);
            lblOnboardChargerCircuitMain2.Text = VdsString.GetVdsString(1745);
            lblOnboardChargerCircuitMain3.Text = VdsString.GetVdsString(1745);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1307));
            stringBuilder.AppendLine(VdsString.GetVdsString(1736));
            lblOnboardChargerCircuitStart.Text = stringBuilder.ToString();
            // Called after the text is assigned, so it acts on the finished label rather than on
            // an empty one.
            EP11ECUNameChangeHelper.lblReSet(lblOnboardChargerCircuitStart);
            vdsBtnOnboardChargerCircuitExit.Text = VdsString.GetVdsString(43);
            vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
        }

        /// <summary>
        /// Unlike the other exit handlers, this one does not stop the log.
        /// </summary>
        private void vdsBtnOnboardChargerCircuitExit_Click(object sender, EventArgs e)
        {
            OnboardChargerCircuitStep = 1;
            myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitStart");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// When invoker.dButtonGroup has entries, the click goes to BtnNextClick and returns before
        /// the form is disabled or any step changes. Otherwise the usual two-state flow runs,
        /// driven by OnboardChargerCircuitStep, and no branch calls StopLog.
        /// </summary>
        private void vdsBtnOnboardChargerCircuitNext_Click(object sender, EventArgs e)
        {
            if (invoker.dButtonGroup.Count != 0)
            {
                BtnNextClick(sender, e);
                return;
            }
            string resultText = "";
            VDSCenter.VDSForm.Enabled = false;
            ValueBox messageBox = new ValueBox();
            var message = VdsString.GetVdsString(1744);
            if (OnboardChargerCircuitStep == 1)
            {
                using (MyMessageBox1 dlg = new MyMessageBox1(message, messageBox))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                if (messageBox.IsTrue)
                {
                    FireCycle(10, 0);
                    lblOnboardChargerCircuitFailure.Text = resultText;
                    myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitFailure");
                    vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(24);

                    // Set before OnboardChargerCircuit runs, so either outcome leaves the page
                    // finished, and the next click resets it.
                    OnboardChargerCircuitStep = 2;
                    if (new ShortcutElse().OnboardChargerCircuit(out resultText))
                    {
                        myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitSuccess");
                        vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(836);
                        // On success the label shows fixed string 1747, not the routine's
                        // resultText; the failure branch shows resultText.
                        lblOnboardChargerCircuitSuccess.Text = VdsString.GetVdsString(1747);
                    }
                    else
                    {
                        lblOnboardChargerCircuitFailure.Text = resultText;
                        myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitFailure");
                        vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(24);
                    }
                }
                else
                {
                    OnboardChargerCircuitStep = 1;
                    myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitStart");
                    myTabControl1.SelectTab("tabPageMain");
                    vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                }
            }
            else
            {
                // Unlike the other finished-state resets in this file, this one also restores the
                // Next text to string 268.
                OnboardChargerCircuitStep = 1;
                myTCOnboardChargerCircuit.SelectTab("tabPageOnboardChargerCircuitStart");
                myTabControl1.SelectTab("tabPageMain");
                vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Whenever the Start page becomes the selected page, this resets the step to 1, restores
        /// the Next text and clears both result labels. Every handler that selects the Start page
        /// therefore also gets this reset.
        /// </summary>
        private void myTCOnboardChargerCircuit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myTCOnboardChargerCircuit.SelectedTab.Name == "tabPageOnboardChargerCircuitStart")
            {
                OnboardChargerCircuitStep = 1;
                vdsBtnOnboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
                lblOnboardChargerCircuitSuccess.Text = string.Empty;
                lblOnboardChargerCircuitFailure.Text = string.Empty;
            }
        }

        /// <summary>
        /// Uses the same start lines as the onboard charger page (strings 1307 and 1736) under
        /// title string 1880, then applies the same label helper.
        /// </summary>
        private void SetOffboardChargerCircuit()
        {
            lblOffboardChargerCircuitMain1.Text = VdsString.GetVdsString(1880);
            lblOffboardChargerCircuitMain2.Text = VdsString.GetVdsString(1880);
            lblOffboardChargerCircuitMain3.Text = VdsString.GetVdsString(1880);
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1307));
            stringBuilder.AppendLine(VdsString.GetVdsString(1736)); 
            lblOffboardChargerCircuitStart.Text = stringBuilder.ToString();
            EP11ECUNameChangeHelper.lblReSet(lblOffboardChargerCircuitStart);
            vdsBtnOffboardChargerCircuitExit.Text = VdsString.GetVdsString(43);
            vdsBtnOffboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
        }

        /// <summary>
        /// Resets OffboardChargerCircuitStep to 1 and shows the Start page and the main tab.
        /// </summary>
        private void vdsBtnOffboardChargerCircuitExit_Click(object sender, EventArgs e)
        {
            OffboardChargerCircuitStep = 1;
            myTCOffboardChargerCircuit.SelectTab("tabPageOffboardChargerCircuitStart");
            myTabControl1.SelectTab("tabPageMain");
            vdsBtnMainCircuitCheckExit.Text = VdsString.GetVdsString(268);
        }
    }
}
