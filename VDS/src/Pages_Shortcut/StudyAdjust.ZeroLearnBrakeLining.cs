/*
 * Runs several wizard-style service procedures, each on its own tab control inside the outer
 * myTabControl1: APP zero learn, BPP zero learn, EMS reset learning and brake lining replacement,
 * plus reset helpers for the angle calibration and TCU test pages. Each procedure keeps an integer
 * step field that the Next handler branches on. In the confirm-and-run procedures, step 1 shows a
 * confirmation dialog, runs the operation through ShortcutElse or a local routine, then shows a
 * success or failure tab with the returned message. The main VDS form is disabled while a Next
 * handler works and re-enabled before it returns. The GoTo...Start methods and the
 * SelectedIndexChanged handlers put the step back to 1, so every path returns to a state where
 * Next starts over.
 */
using A5.HMI.MyCollection;
using SYMELOR.Support.UtilityClass;
using NLog;
using GALBERA.DataTypes;
using GALBERA.DataTypes.Interfaces;
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using VDS.Dico;
using VDS.Common.Forms;
using VDS.Common.Services;
using VDS.Core.Databind;
using VDS.Core.Utils;
using VDS.Ctrls;
using VDS.Forms;
using VDS.Prototype;
using VDS.Pages_EPS;
using VDS.Shortcut;
using VDS.Utils;
using VDS.Common;
using Honeywell;
using VDS.Utils.AxTransparentForm;
using VDS.Pages_EPS.Calibrate;
using VDS.Pages_Shortcut.Controls;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Resets the angle calibration wizard whenever its start tab becomes selected, whether by
        /// a user tab switch or by code calling SelectTab. It sets the step back to 1, restores the
        /// Next button text and blanks the success and failure labels so an earlier result is not
        /// shown again.
        /// </summary>
        private void myTCAngleCalibration_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myTCAngleCalibration.SelectedTab.Name == "tpAngleCaliStart")
            {
                eMSAngleCaliStep = 1;
                vdsbtnAngleCaliNext.Text = VdsString.GetVdsString(268);
                lbAngleCaliSuccess.Text = string.Empty;
                lbAngleCaliFail.Text = string.Empty;
            }
        }
        /// <summary>
        /// Fills the static texts of the APP zero learn pages. The three main labels share one
        /// string id, and the start message is built from two lines.
        /// </summary>
        private void SetAPPZeroLearn()
        {
            lbAPPZeroLearnMain1.Text = VdsString.GetVdsString(1876);
            lbAPPZeroLearnMain2.Text = VdsString.GetVdsString(1876);
            lbAPPZeroLearnMain3.Text = VdsString.GetVdsString(1876);
            // AppendLine puts a line break after each part, so the start label shows the two texts
            // on separate lines and ends with a trailing newline.
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1307));
            stringBuilder.AppendLine(VdsString.GetVdsString(1736));
            lbAPPZeroLearnStart.Text = stringBuilder.ToString();
            // Runs on the start label only after its text has been assigned, so it works on the
            // finished text.
            EP11ECUNameChangeHelper.lblReSet(lbAPPZeroLearnStart);
            btnAPPZeroLearnNext.Text = VdsString.GetVdsString(268);
            btnAPPZeroLearnExit.Text = VdsString.GetVdsString(43);
        }
        /// <summary>
        /// Handles Next for APP zero learn. The click's effect depends on eMSAPPZeroLearnStep. At
        /// step 1 the user is asked to confirm and the learn runs. At any other step, such as after
        /// a result has been shown, the click only returns to the start page.
        /// </summary>
        private void btnAPPZeroLearnNext_Click(object sender, EventArgs e)
        {
            string returnMess = "";
            // Disables the whole main form so no other action can start while the dialog is open
            // or the learn call runs; the last line of the handler enables it again.
            VDSCenter.VDSForm.Enabled = false;
            ValueBox valueBox = new ValueBox();
            string content = VdsString.GetVdsString(1763);
            // Trace: on the start page the step is 1, so the dialog opens. If the user confirms
            // and the learn succeeds, the success tab appears and the step becomes 2. A second
            // click then takes the else branch and goes back to start.
            if (eMSAPPZeroLearnStep == 1)
            {
                // The dialog writes the user's answer into valueBox, which is read once the using
                // block has disposed the dialog.
                using (MyMessageBox1 myMessageBox = new MyMessageBox1(content, valueBox))
                {
                    MyFlatForm.showTransparentForm(myMessageBox);
                }
                if (valueBox.IsTrue)
                {
                    // The step is set to 2 before the learn call, so whatever the outcome, the
                    // next Next click is treated as "leave the result page".
                    eMSAPPZeroLearnStep = 2;
                    // A fresh ShortcutElse runs the learn; the bool picks the success or failure
                    // tab, and returnMess supplies the message shown on that tab in both cases.
                    if (new ShortcutElse().APPZeroLearn(out returnMess))
                    {
                        myTCAPPZeroLearn.SelectTab("tabPageAPPZeroLearnSuccess");
                        btnAPPZeroLearnNext.Text = VdsString.GetVdsString(836);
                        lbAPPZeroLearnSuccess.Text = returnMess;
                    }
                    else
                    {
                        lbAPPZeroLearnFailure.Text = returnMess;
                        myTCAPPZeroLearn.SelectTab("tabPageAPPZeroLearnFailure");
                        btnAPPZeroLearnNext.Text = VdsString.GetVdsString(24);
                    }
                }
                else
                {
                    // On cancel the wizard returns to its start state. The button text is set here
                    // as well, because selecting a tab that is already shown raises no
                    // SelectedIndexChanged event.
                    this.GoToAPPZeroLearnStart();
                    btnAPPZeroLearnNext.Text = VdsString.GetVdsString(268);
                }
            }
            else
            {
                // Reached after a success or failure page; resets the step and shows the start tab
                // again.
                this.GoToAPPZeroLearnStart();
            }
            VDSCenter.VDSForm.Enabled = true;
        }
        /// <summary>
        /// Exit leaves the procedure and returns to the main page, resetting the step through
        /// GoToAPPZeroLearnStart.
        /// </summary>
        private void btnAPPZeroLearnExit_Click(object sender, EventArgs e)
        {
            this.GoToAPPZeroLearnStart();
        }
        /// <summary>
        /// Restores the APP wizard to step 1 on its start tab and switches the outer tab control
        /// back to tabPageMain.
        /// </summary>
        private void GoToAPPZeroLearnStart()
        {
            eMSAPPZeroLearnStep = 1;
            myTCAPPZeroLearn.SelectTab("tabPageAPPZeroLearnStart");
            myTabControl1.SelectTab("tabPageMain");
        }
        /// <summary>
        /// Clears the result labels and restores step and button text whenever the APP start tab
        /// becomes selected, including when GoToAPPZeroLearnStart selects it.
        /// </summary>
        private void myTCAPPZeroLearn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myTCAPPZeroLearn.SelectedTab.Name == "tabPageAPPZeroLearnStart")
            {
                eMSAPPZeroLearnStep = 1;
                btnAPPZeroLearnNext.Text = VdsString.GetVdsString(268);
                lbAPPZeroLearnSuccess.Text = string.Empty;
                lbAPPZeroLearnFailure.Text = string.Empty;
            }
        }
        /// <summary>
        /// BPP counterpart of SetAPPZeroLearn. The start message uses the same two text ids as APP;
        /// only the main label text differs.
        /// </summary>
        private void SetBPPZeroLearn()
        {
            lbBPPZeroLearnMain1.Text = VdsString.GetVdsString(1877);
            lbBPPZeroLearnMain2.Text = VdsString.GetVdsString(1877);
            lbBPPZeroLearnMain3.Text = VdsString.GetVdsString(1877);
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1307));
            stringBuilder.AppendLine(VdsString.GetVdsString(1736));
            lbBPPZeroLearnStart.Text = stringBuilder.ToString();
            EP11ECUNameChangeHelper.lblReSet(lbBPPZeroLearnStart);
            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(268);
            btnBPPZeroLearnExit.Text = VdsString.GetVdsString(43);
        }
        /// <summary>
        /// Runs the BPP wizard only when the invoker's button group is empty or btnBPP is the
        /// selected long button. Otherwise the click is passed on unchanged to the shared
        /// BtnNextClick handler.
        /// </summary>
        private void btnBPPZeroLearnNext_Click(object sender, EventArgs e)
        {
            // An empty dButtonGroup takes this path whatever longButtonGroup1 has selected.
            if (this.invoker.dButtonGroup.Count == 0 || longButtonGroup1.SelectButton == btnBPP)
            {
                string returnMess = "";
                VDSCenter.VDSForm.Enabled = false;
                ValueBox valueBox = new ValueBox();
                string content = VdsString.GetVdsString(1771);
                // Same step logic as the APP handler: step 1 confirms and runs the learn, and any
                // other step returns to start.
                if (eMSBPPZeroLearnStep == 1)
                {
                    using (MyMessageBox1 myMessageBox = new MyMessageBox1(content, valueBox))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox);
                    }
                    if (valueBox.IsTrue)
                    {
                        eMSBPPZeroLearnStep = 2;
                        // The step is already 2 here, so the next Next click after a success or
                        // failure shows the start page again.
                        if (new ShortcutElse().BPPZeroLearn(out returnMess))
                        {
                            myTCBPPZeroLearn.SelectTab("tabPageBPPZeroLearnSuccess");
                            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(836);
                            lbBPPZeroLearnSuccess.Text = returnMess;
                        }
                        else
                        {
                            lbBPPZeroLearnFailure.Text = returnMess;
                            myTCBPPZeroLearn.SelectTab("tabPageBPPZeroLearnFailure");
                            btnBPPZeroLearnNext.Text = VdsString.GetVdsString(24);
                        }
                    }
                    else
                    {
                        this.GoToBPPZeroLearnStart();
                        btnBPPZeroLearnNext.Text = VdsString.GetVdsString(268);
                    }
                }
                else
                {
                    // Leaves the success or failure page; the outer return stops the click from
                    // reaching BtnNextClick as well.
                    this.GoToBPPZeroLearnStart();
                }
                VDSCenter.VDSForm.Enabled = true;
                return;
            }
            // Reached only when the button group is not empty and a button other than btnBPP is
            // selected.
            this.BtnNextClick(sender, e);
        }
        /// <summary>
        /// Besides resetting the wizard, Exit calls ClearCommunication on the shortcut engine
        /// control first; the APP Exit handler does not make this call.
        /// </summary>
        private void btnBPPZeroLearnExit_Click(object sender, EventArgs e)
        {
            this.m_ShortcutEngineRunControl.ClearCommunication();
            this.GoToBPPZeroLearnStart();
        }
        /// <summary>
        /// Restores the BPP wizard to step 1 on its start tab and shows tabPageMain on the outer
        /// control.
        /// </summary>
        private void GoToBPPZeroLearnStart()
        {
            eMSBPPZeroLearnStep = 1;
            myTCBPPZeroLearn.SelectTab("tabPageBPPZeroLearnStart");
            myTabControl1.SelectTab("tabPageMain");
        }
        /// <summary>
        /// Sets the TCU test selection texts and unchecks both radio buttons, so nothing is
        /// preselected when the page is shown again.
        /// </summary>
        private void InitRadioButtonTCUTest()
        {
            this.lblSelectDescription.Text = VdsString.GetVdsString(1358);
            this.rbShifting.Text = VdsString.GetVdsString(1664);
            this.radioButton4.Text = VdsString.GetVdsString(1665);
            this.rbShifting.Checked = false;
            this.radioButton4.Checked = false;
        }
        /// <summary>
        /// Resets the TCU test to step 1 on its selection tab. Unlike the others it selects the tab
        /// by object instead of by name, and it sets the Next text and radio buttons directly.
        /// </summary>
        private void GoToTCUTestStart()
        {
            tcuTestStep = 1;
            myTCTCUTest.SelectTab(tabPageTCUTestSelect);
            myTabControl1.SelectTab("tabPageMain");
            vdsBtnTCUTestNext.Text = VdsString.GetVdsString(268);
            InitRadioButtonTCUTest();
            // Called with true by the TCU, EMS and brake lining start methods but not by the APP
            // or BPP ones.
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }
        /// <summary>
        /// Clears the BPP result labels and restores step 1 whenever the BPP start tab becomes
        /// selected.
        /// </summary>
        private void myTCBPPZeroLearn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (myTCBPPZeroLearn.SelectedTab.Name == "tabPageBPPZeroLearnStart")
            {
                eMSBPPZeroLearnStep = 1;
                btnBPPZeroLearnNext.Text = VdsString.GetVdsString(268);
                lbBPPZeroLearnSuccess.Text = string.Empty;
                lbBPPZeroLearnFailure.Text = string.Empty;
            }
        }
        /// <summary>
        /// Fills the EMS reset learning texts. The start message is nine lines, from ids 1567 to
        /// 1575, joined by AppendLine.
        /// </summary>
        private void SetEMSResetLearning()
        {
            lblEMSResetLearningMain1.Text = VdsString.GetVdsString(1566);
            lblEMSResetLearningMain2.Text = VdsString.GetVdsString(1566);
            lblEMSResetLearningMain3.Text = VdsString.GetVdsString(1566);
            vdsBtnEMSResetLearningExit.Text = VdsString.GetVdsString(43);
            vdsBtnEMSResetLearningNext.Text = VdsString.GetVdsString(268);
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1567));
            stringBuilder.AppendLine(VdsString.GetVdsString(1568));
            stringBuilder.AppendLine(VdsString.GetVdsString(1569));
            stringBuilder.AppendLine(VdsString.GetVdsString(1570));
            stringBuilder.AppendLine(VdsString.GetVdsString(1571));
            stringBuilder.AppendLine(VdsString.GetVdsString(1572));
            stringBuilder.AppendLine(VdsString.GetVdsString(1573));
            stringBuilder.AppendLine(VdsString.GetVdsString(1574));
            stringBuilder.AppendLine(VdsString.GetVdsString(1575));
            // Left alignment is set for this multi-line message before its text is assigned.
            lblEMSResetLearningMsgStart.TextAlign = ContentAlignment.MiddleLeft;
            lblEMSResetLearningMsgStart.Text = stringBuilder.ToString();
        }
        /// <summary>
        /// Next handler for EMS reset learning. It follows the same step scheme as APP zero learn,
        /// and also ends the strong log with a flag that reflects the outcome.
        /// </summary>
        private void vdsBtnEMSResetLearningNext_Click(object sender, EventArgs e)
        {
            string returnMess = "";
            VDSCenter.VDSForm.Enabled = false;
            ValueBox valueBox = new ValueBox();
            string content = VdsString.GetVdsString(1576);
            // At step 1 the user must confirm before ShortcutElse.EMSResetLearning runs; at any
            // other step the click only returns to start.
            if (eMSResetLearningStep == 1)
            {
                using (MyMessageBox1 myMessageBox = new MyMessageBox1(content, valueBox))
                {
                    MyFlatForm.showTransparentForm(myMessageBox);
                }
                if (valueBox.IsTrue)
                {
                    eMSResetLearningStep = 2;
                    if (new ShortcutElse().EMSResetLearning(out returnMess))
                    {
                        myTCEMSResetLearning.SelectTab("tabPageEMSResetLearningSuccess");
                        vdsBtnEMSResetLearningNext.Text = VdsString.GetVdsString(836);
                        lbEMSResetLearningMsgSuccess.Text = returnMess;
                        // StopLog receives true only here, after a successful reset; the failure,
                        // cancel and Exit paths pass false.
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblEMSResetLearningMsgFailure.Text = returnMess;
                        myTCEMSResetLearning.SelectTab("tabPageEMSResetLearningFailure");
                        vdsBtnEMSResetLearningNext.Text = VdsString.GetVdsString(24);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    this.GoToEMSResetLearningStart();
                    vdsBtnEMSResetLearningNext.Text = VdsString.GetVdsString(268);
                    // Cancelling the confirmation also ends the log, with false.
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                this.GoToEMSResetLearningStart();
            }
            VDSCenter.VDSForm.Enabled = true;
        }
        /// <summary>
        /// Exit resets the wizard and ends the log with false, whatever step it was on.
        /// </summary>
        private void vdsEMSResetLearningExit_Click(object sender, EventArgs e)
        {
            this.GoToEMSResetLearningStart();
            VDSCore.StrongLogManager.StopLog(false);
        }
        /// <summary>
        /// Restores EMS reset learning to step 1 and its start tab, shows the main page and calls
        /// the shortcut UI helper with true.
        /// </summary>
        private void GoToEMSResetLearningStart()
        {
            eMSResetLearningStep = 1;
            myTCEMSResetLearning.SelectTab("tabPageEMSResetLearningStart");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }
        /// <summary>
        /// Sets the texts for the brake lining selection page: the labels of the three EPB options,
        /// four main labels sharing one id, and the Exit and Next buttons.
        /// </summary>
        private void SetBrakeLiningReplacementSelectPage()
        {
            rbReplaceEPB.Text = VdsString.GetVdsString(1965);
            rbTightenUpEPB.Text = VdsString.GetVdsString(1966);
            rbAdjustmentEPB.Text = VdsString.GetVdsString(1967);
            lblBrakeLiningReplacementMain1.Text = VdsString.GetVdsString(1487);
            lblBrakeLiningReplacementMain2.Text = VdsString.GetVdsString(1487);
            lblBrakeLiningReplacementMain3.Text = VdsString.GetVdsString(1487);
            lblBrakeLiningReplacementMain4.Text = VdsString.GetVdsString(1487);
            vdsBtnBrakeLiningReplacementExit.Text = VdsString.GetVdsString(43);
            vdsBtnBrakeLiningReplacementNext.Text = VdsString.GetVdsString(268);
        }
        /// <summary>
        /// The three message builders write the same label and share the last three lines (1489 to
        /// 1491); only the first line differs for each option.
        /// </summary>
        private void SetReplaceEPB()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1488));
            stringBuilder.AppendLine(VdsString.GetVdsString(1489));
            stringBuilder.AppendLine(VdsString.GetVdsString(1490));
            stringBuilder.AppendLine(VdsString.GetVdsString(1491));
            lblBrakeLiningReplacementMsgStart.Text = stringBuilder.ToString();
        }
        private void SetTightenUpEPB()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1968));
            stringBuilder.AppendLine(VdsString.GetVdsString(1489));
            stringBuilder.AppendLine(VdsString.GetVdsString(1490));
            stringBuilder.AppendLine(VdsString.GetVdsString(1491));
            lblBrakeLiningReplacementMsgStart.Text = stringBuilder.ToString();
        }
        private void SetAdjustmentEPB()
        {
            var stringBuilder = new StringBuilder();
            stringBuilder.AppendLine(VdsString.GetVdsString(1969));
            stringBuilder.AppendLine(VdsString.GetVdsString(1489));
            stringBuilder.AppendLine(VdsString.GetVdsString(1490));
            stringBuilder.AppendLine(VdsString.GetVdsString(1491));
            lblBrakeLiningReplacementMsgStart.Text = stringBuilder.ToString();
        }
        /// <summary>
        /// Returns the text of the checked EPB option, or null if none is checked. As a side effect
        /// it writes the start-page message for that option. The checks run in order, so if several
        /// buttons were checked the last one wins, both for the message and the returned text.
        /// </summary>
        private string getMsgInfo()
        {
            string result = null;
            if (rbReplaceEPB.Checked)
            {
                this.SetReplaceEPB();
                result = rbReplaceEPB.Text;
            }
            if (rbTightenUpEPB.Checked)
            {
                this.SetTightenUpEPB();
                result = rbTightenUpEPB.Text;
            }
            if (rbAdjustmentEPB.Checked)
            {
                this.SetAdjustmentEPB();
                result = rbAdjustmentEPB.Text;
            }
            return result;
        }
        /// <summary>
        /// Brake lining Next handler with three step values. Step 1 is the selection page, step 2
        /// runs the chosen operation, and step 0 means a result page is shown. Any other value
        /// returns to selection.
        /// </summary>
        private void vdsBtnBrakeLiningReplacementNext_Click(object sender, EventArgs e)
        {
            VDSCenter.VDSForm.Enabled = false;
            string returnMess = "";
            // Trace: the user checks Tighten up and clicks Next. getMsgInfo writes that option's
            // message and returns its text, and the start tab is shown with step 2. The next click
            // runs TightenUpEPB; a result with a message sets step 0, and a third click resets to
            // selection.
            if (brakeLiningReplacementStep == 1)
            {
                string msgInfo = getMsgInfo();
                // With no option chosen, a message box is shown and the form is re-enabled before
                // the early return, since the final re-enable line is skipped.
                if (msgInfo == null)
                {
                    VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(795));
                    VDSCenter.VDSForm.Enabled = true;
                    return;
                }
                // The message for this tab was already written by the getMsgInfo call above.
                myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementStart");
                brakeLiningReplacementStep = 2;
            }
            else if (brakeLiningReplacementStep == 2)
            {
                // Only the Replace option asks for confirmation and stops the log; Tighten up and
                // Adjustment run as soon as Next is clicked.
                if (rbReplaceEPB.Checked)
                {
                    string content = VdsString.GetVdsString(1492);
                    ValueBox valueBox = new ValueBox();
                    using (MyMessageBox1 myMessageBox = new MyMessageBox1(content, valueBox))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox);
                    }
                    if (valueBox.IsTrue)
                    {
                        // The bool and the message together choose the outcome: true shows
                        // success, false with a message shows failure, and false with an empty
                        // message returns to selection without showing any result.
                        if (BrakeLiningReplacement(out returnMess))
                        {
                            myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementSuccess");
                            vdsBtnBrakeLiningReplacementNext.Text = VdsString.GetVdsString(836);
                            lblBrakeLiningReplacementSuccess.Text = returnMess;
                            // Step 0 marks the result page, so the next Next click falls into the
                            // final else and returns to selection.
                            brakeLiningReplacementStep = 0;
                            VDSCore.StrongLogManager.StopLog(true);
                        }
                        else if (returnMess != "")
                        {
                            // Failure also sets step 0, so the next click returns to selection in
                            // the same way as after success.
                            lblBrakeLiningReplacementFailure.Text = returnMess;
                            myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementFailure");
                            vdsBtnBrakeLiningReplacementNext.Text = VdsString.GetVdsString(24);
                            brakeLiningReplacementStep = 0;
                            VDSCore.StrongLogManager.StopLog(false);
                        }
                        else
                        {
                            // An empty message on failure is treated as nothing to report, and the
                            // wizard goes back to the selection page.
                            GoToBrakeLiningReplacementStart();
                        }
                    }
                    else
                    {
                        // Declining the confirmation returns to selection and ends the log with
                        // false.
                        GoToBrakeLiningReplacementStart();
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else if (rbTightenUpEPB.Checked)
                {
                    // Same outcome rules as the Replace branch, but with no confirmation dialog.
                    if (TightenUpEPB(out returnMess))
                    {
                        myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementSuccess");
                        vdsBtnBrakeLiningReplacementNext.Text = VdsString.GetVdsString(836);
                        lblBrakeLiningReplacementSuccess.Text = returnMess;
                        brakeLiningReplacementStep = 0;
                    }
                    else if (returnMess != "")
                    {
                        lblBrakeLiningReplacementFailure.Text = returnMess;
                        myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementFailure");
                        vdsBtnBrakeLiningReplacementNext.Text = VdsString.GetVdsString(24);
                        brakeLiningReplacementStep = 0;
                    }
                    else
                    {
                        // A failure with an empty message returns to selection instead of showing
                        // the failure tab.
                        GoToBrakeLiningReplacementStart();
                    }
                }
                else if (rbAdjustmentEPB.Checked)
                {
                    // The Adjustment branch applies the same three outcome rules to AdjustmentEPB.
                    if (AdjustmentEPB(out returnMess))
                    {
                        myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementSuccess");
                        vdsBtnBrakeLiningReplacementNext.Text = VdsString.GetVdsString(836);
                        lblBrakeLiningReplacementSuccess.Text = returnMess;
                        brakeLiningReplacementStep = 0;
                    }
                    else if (returnMess != "")
                    {
                        lblBrakeLiningReplacementFailure.Text = returnMess;
                        myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementFailure");
                        vdsBtnBrakeLiningReplacementNext.Text = VdsString.GetVdsString(24);
                        brakeLiningReplacementStep = 0;
                    }
                    else
                    {
                        GoToBrakeLiningReplacementStart();
                    }
                }
            }
            else
            {
                // Covers step 0 after a result page, and any other value that is neither 1 nor 2.
                this.GoToBrakeLiningReplacementStart();
            }
            // Reached on every path except the no-selection early return, which re-enables the
            // form itself.
            VDSCenter.VDSForm.Enabled = true;
        }
        /// <summary>
        /// Exit resets the brake lining wizard to selection and ends the log with false.
        /// </summary>
        private void vdsBtnBrakeLiningReplacementExit_Click(object sender, EventArgs e)
        {
            this.GoToBrakeLiningReplacementStart();
            VDSCore.StrongLogManager.StopLog(false);
        }
        /// <summary>
        /// Restores step 1, clears all three options so step 1 requires a fresh choice, shows the
        /// selection tab and the main page, and calls the shortcut UI helper with true.
        /// </summary>
        private void GoToBrakeLiningReplacementStart()
        {
            brakeLiningReplacementStep = 1;
            // Clearing the options makes getMsgInfo return null until the user picks one again.
            rbReplaceEPB.Checked = false;
            rbTightenUpEPB.Checked = false;
            rbAdjustmentEPB.Checked = false;
            myTCBrakeLiningReplacement.SelectTab("tabPageBrakeLiningReplacementSelect");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }
    }
}
