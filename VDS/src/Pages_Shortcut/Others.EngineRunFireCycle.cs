/*
 * Drives two step-by-step wizards on the Others page and the countdown dialogs used around them.
 * Each click reads the name of the currently selected tab page, runs the vehicle call tied to that
 * page, and then moves to either the next page or an error page, so the tab control itself holds
 * the wizard's position. Calls that start a sequence write the shared family field through an out
 * parameter, and later steps read it, so steps must run in page order. EngineRunControlStartup
 * returns the engine wizard to its first page. FireCycle sets maxCountDownNumber and countDownForm
 * before showing a dialog whose callback, FireCountDown, reads both.
 */
using System;
using VDS.Business;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Common.WinformUI.Controls;
using VDS.Dico;
using VDS.Forms;
using VDS.Shortcut;
using VDS.Units;
using VDS.Utils;
using VDS.Utils.Extensions;

namespace VDS.Pages_Shortcut
{
    using static VDS.Utils.VDSCore;
    public partial class Others : BaseUserControl
    {
        #region Shortcut3814 - AP11CarModel.(Ignition 'ON', engine 'ON' -> engine 'OFF') Control DTC
        /// <summary>
        /// Advances the engine wizard on myTabControl3 by one page per click. Pages 1, 3, 6 and 9
        /// only move forward. Pages 2, 5, 8 and 11 run engine steps one to four. Pages 4, 7, 10 and
        /// 13 are failure pages and 12 is the success page; a click on any of these returns the
        /// wizard to page 1. A page name matching no branch leaves the wizard where it is.
        /// </summary>
        private void vdsButton3_Click(object sender, EventArgs e)
        {
            // Runs on every click. The matching call with true happens in EngineRunControlStartup,
            // which the failure and success pages reach.
            TabLogicJumpHelper.UILogicOfShortcut(false);
            // The finally block re-enables the main form on every exit, including the early
            // returns after a successful step, so the Enabled = false set before each vehicle call
            // does not outlast the click.
            try
            {
                string strMessage = "";
                if (myTabControl3.SelectedTab.Name == "tabPageEMSStop1")
                {
                    myTabControl3.SelectTab("tabPageEMSStop2");
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop2")
                {
                    VDSCenter.VDSForm.Enabled = false;
                    // EngineRunControl fills family, which EngineStep2 to EngineStep4 receive on
                    // later pages. strMessage carries the failure text shown below.
                    if (m_ShortcutEngineRunControl.EngineRunControl(out family, out strMessage))
                    {
                        myTabControl3.SelectTab("tabPageEMSStop3");
                        return;
                    }
                    // The failure text has three lines: a step-specific heading (970 here, 971 to
                    // 973 for the later steps), then two indented lines, the second ending with
                    // strMessage.
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.AppendLine(VdsString.GetVdsString(970));
                    builder.AppendLine("    " + VdsString.GetVdsString(985));
                    builder.AppendLine("    " + VdsString.GetVdsString(986) + strMessage);
                    this.label22.Text = builder.ToString();
                    myTabControl3.SelectTab("tabPageEMSStop4");
                    // Failure pages show button text 24; the reset branch for pages 4, 7 and 10
                    // puts back text 268.
                    this.vdsButton3.Text = VdsString.GetVdsString(24);
                    // Every failure ends logging with false; only a successful step four passes
                    // true.
                    StrongLogManager.StopLog(false);
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop3")
                {
                    myTabControl3.SelectTab("tabPageEMSStop5");
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop4")
                {
                    // A click on a failure page sends the wizard back to page 1 and sets the
                    // first-page button text.
                    this.EngineRunControlStartup();
                    this.vdsButton3.Text = VdsString.GetVdsString(268);
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop5")
                {
                    VDSCenter.VDSForm.Enabled = false;
                    // Uses the family stored by EngineRunControl on page 2, so this step depends
                    // on that call having run first.
                    if (m_ShortcutEngineRunControl.EngineStep2(family, out strMessage))
                    {
                        myTabControl3.SelectTab("tabPageEMSStop6");
                        return;
                    }
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.AppendLine(VdsString.GetVdsString(971));
                    builder.AppendLine("    " + VdsString.GetVdsString(985));
                    builder.AppendLine("    " + VdsString.GetVdsString(986) + strMessage);
                    this.label32.Text = builder.ToString();
                    myTabControl3.SelectTab("tabPageEMSStop7");
                    this.vdsButton3.Text = VdsString.GetVdsString(24);
                    StrongLogManager.StopLog(false);
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop6")
                {
                    myTabControl3.SelectTab("tabPageEMSStop8");
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop7")
                {
                    this.EngineRunControlStartup();
                    this.vdsButton3.Text = VdsString.GetVdsString(268);
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop8")
                {
                    VDSCenter.VDSForm.Enabled = false;
                    if (m_ShortcutEngineRunControl.EngineStep3(family, out strMessage))
                    {
                        myTabControl3.SelectTab("tabPageEMSStop9");
                        return;
                    }
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.AppendLine(VdsString.GetVdsString(972));
                    builder.AppendLine("    " + VdsString.GetVdsString(985));
                    builder.AppendLine("    " + VdsString.GetVdsString(986) + strMessage);
                    this.label28.Text = builder.ToString();
                    myTabControl3.SelectTab("tabPageEMSStop10");
                    this.vdsButton3.Text = VdsString.GetVdsString(24);
                    StrongLogManager.StopLog(false);
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop9")
                {
                    myTabControl3.SelectTab("tabPageEMSStop11");
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop10")
                {
                    this.EngineRunControlStartup();
                    this.vdsButton3.Text = VdsString.GetVdsString(268);
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop11")
                {
                    VDSCenter.VDSForm.Enabled = false;
                    // Last engine step. Both outcomes set button text 836. Success also writes
                    // label30 and closes the log with true; failure goes to page 13 with the log
                    // closed as false.
                    if (m_ShortcutEngineRunControl.EngineStep4(family, out strMessage))
                    {
                        this.label30.Text = VdsString.GetVdsString(989);
                        myTabControl3.SelectTab("tabPageEMSStop12");
                        this.vdsButton3.Text = VdsString.GetVdsString(836);
                        StrongLogManager.StopLog(true);
                        return;
                    }
                    System.Text.StringBuilder builder = new System.Text.StringBuilder();
                    builder.AppendLine(VdsString.GetVdsString(973));
                    builder.AppendLine("    " + VdsString.GetVdsString(985));
                    builder.AppendLine("    " + VdsString.GetVdsString(986) + strMessage);
                    this.label33.Text = builder.ToString();
                    myTabControl3.SelectTab("tabPageEMSStop13");
                    this.vdsButton3.Text = VdsString.GetVdsString(836);
                    StrongLogManager.StopLog(false);
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop12")
                {
                    // The success page resets to page 1 and sets button text 268. The failure page
                    // 13 below leaves it at 24 instead.
                    this.vdsButton3.Text = VdsString.GetVdsString(268);
                    this.EngineRunControlStartup();
                }
                else if (myTabControl3.SelectedTab.Name == "tabPageEMSStop13")
                {
                    this.EngineRunControlStartup();
                    this.vdsButton3.Text = VdsString.GetVdsString(24);
                }
            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }

        /// <summary>
        /// Returns the engine wizard to its start. It re-enables the shortcut UI logic, clears the
        /// engine control's communication, shows the main tab and selects page 1, so the next
        /// vdsButton3 click begins at the first instruction page. It does not set vdsButton3's
        /// text; each caller does that.
        /// </summary>
        private void EngineRunControlStartup()
        {
            TabLogicJumpHelper.UILogicOfShortcut(true);
            this.m_ShortcutEngineRunControl.ClearCommunication();
            this.myTabControl1.SelectTab("tabPageMain");
            this.myTabControl3.SelectTab("tabPageEMSStop1");
        }
        #endregion

        #region Shortcut2474&2298&2187&2143&2160&2056   Key Start(Key on '0'->'1'->'0') - Control DTC
        /// <summary>
        /// Abandons the engine wizard from any page and ends logging with a false result.
        /// </summary>
        private void vdsButton4_Click(object sender, EventArgs e)
        {
            EngineRunControlStartup();
            StrongLogManager.StopLog(false);
        }
        #endregion

        #region Shortcut3622 AP12CarModel - Liquid & Gas - ABS Diagnosis (Specifc)
        /// <summary>
        /// Clears the communication of the liquid and gas helper that matches the internal model,
        /// ends logging with false, then goes to the ABS start page. A model not listed skips the
        /// clear but still reaches the last two calls.
        /// </summary>
        private void vdsButton8_Click(object sender, EventArgs e)
        {
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                    this.m_ShortcutElseLiquidAndGas_ZP11.ClearCommunication();
                    break;
                case "BP12":
                case "BP13":
                case "IP21MCE":
                case "IP2XMY13":
                    this.m_ShortcutElseLiquidAndGas_BP12_BP13.ClearCommunication();
                    break;
            }
            StrongLogManager.StopLog(false);
            this.GotoABSStartup();
        }

        /// <summary>
        /// Picks the liquid and gas flow by internal model. A model not listed matches no case, so
        /// the click does nothing.
        /// </summary>
        private void vdsButtonABSNext_Click(object sender, EventArgs e)
        {
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                case "EP11":
                case "ZP11EU":
                case "ZP11MY13":
                    this.GotoLiquid_ZP11();
                    break;

                case "AP12":
                    // AP12 runs the AP11 flow when the action ECU is named ABS_11016200, and its
                    // own flow for any other ECU.
                    if(VDSCenter.Vehicle.OperationFamily.ActionEcu.Name== "ABS_11016200")
                    {
                        GotoLiquid_AP11();
                    }
                    else
                    {
                        GotoLiquid_AP12();
                    }
                    break;
                case "AP11":
                    this.GotoLiquid_AP11();
                    break;

                case "BP12":
                case "BP13":
                case "IP21MCE":
                case "IP2XMY13":
                    this.GotoLiquid_BP13();
                    break;

                case "IP21":
                case "IP22":
                case "IP22EU":
                case "IP22EUD":
                    this.GotoLiquid_IP21();
                    break;
            }
        }

        /// <summary>
        /// Reads the PanelMessage held in the Tag of the selected long button and keeps it in
        /// panelMeassage. When its BackProcessName is LiquidAndGas_ZP11_StepStart, the ZP11
        /// overload runs with the panel's SecurityData; any other name goes to the IP21 flow. A
        /// null Tag does nothing, and a Tag of another type makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public void GotoLiquid_IP21()
        { 
            if (this.longButtonGroup1.SelectButton.Tag != null)
            {
                panelMeassage = (PanelMessage)this.longButtonGroup1.SelectButton.Tag;
                if (panelMeassage.BackProcessName == "LiquidAndGas_ZP11_StepStart")
                {
                    GotoLiquid_ZP11(panelMeassage.SecurityData);
                }
                else
                {
                        Goto_IP21();
                }
            }
        }
        #region Timer
        private void ShowTimeForm(System.Windows.Forms.Label label, int time)
        {
        }
        #endregion
        /// <summary>
        /// Advances the BP12/BP13 ABS wizard on myTabControl4 by one page per call, keyed on the
        /// current page name. ABS2 and the StepN_1 pages (N from 1 to 4) call the helper's start
        /// method and its four step methods in turn. Success moves on; failure puts strMessage in
        /// lblABSError and shows the error page. Both the error page and the success page return to
        /// ABS1 and bring myTabControl1 back to its main page.
        /// </summary>
        private void GotoABSNext()
        {
            string strMessage = "";
            ShortcutElseLiquidAndGas shortcutElseLiquidAndGas = new VDS.Shortcut.ShortcutElseLiquidAndGas();

            if (this.myTabControl4.SelectedTab.Name == "tabPageABS1")
            {
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, this.tabPageABS2);
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABS2")
            {
                // StepStart writes the shared family field, the same field the engine wizard's
                // EngineRunControl writes, so steps 1 to 4 here use whatever the most recent start
                // call stored.
                if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_StepStart(out family, out strMessage))
                {
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, this.tabPageABS3);
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblABSError, strMessage);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, this.tabPageABSError);
                }
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABS3")
            {
                this.myTabControl4.SelectTab("tabPageABSStep1_1");
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_1")
            {
                // Each step passes on the family from the start call; a false result stops the
                // wizard on the error page until the next call resets it.
                if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step1(family, out strMessage))
                {
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep1_3");
                    this.ShowTimeForm(lblTime1, 25);
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblABSError, strMessage);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, this.tabPageABSError);
                }
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_2")
            {
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_3")
            {
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep2_1");
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_1")
            {
                if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step2(family, out strMessage))
                {
                    // The two selections run back to back, so the page left showing is Step2_3,
                    // whose next call moves to Step3_1.
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep2_2");
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep2_3");
                    this.ShowTimeForm(lblTime2, 25);
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblABSError, strMessage);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, this.tabPageABSError);
                }
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_2")
            {
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_3")
            {
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep3_1");
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_1")
            {
                if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step3(family, out strMessage))
                {
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep3_2");
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep3_3");
                    this.ShowTimeForm(lblTime3, 204);
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblABSError, strMessage);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, this.tabPageABSError);
                }
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_2")
            {
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_3")
            {
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep4_1");
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_1")
            {
                if (this.m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_BP13_Step4(family, out strMessage))
                {
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep4_2");
                    // Step 4 success lands on Step4_4, and the following call moves to the success
                    // page.
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSStep4_4");
                    this.ShowTimeForm(lblTime4, 165);
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblABSError, strMessage);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, this.tabPageABSError);
                }
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_2")
            {
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_4")
            {
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABSSuccess");
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSError")
            {
                // Leaving the error page resets this wizard to ABS1 before switching the outer
                // control, so a later visit starts from the first page.
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABS1");
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl1, "tabPageMain");
            }
            else if (this.myTabControl4.SelectedTab.Name == "tabPageABSSuccess")
            {
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl4, "tabPageABS1");
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl1, "tabPageMain");
            }
        }
        #endregion
        /// <summary>
        /// Counts down from maxCountDownNumber to 0 inclusive, writing each value to
        /// countDownForm.lblTime and sleeping one second after each. For example, a start of 25
        /// shows 25 down to 0: 26 values over about 26 seconds. A negative start skips the loop.
        /// </summary>
        private void FireCountDown()
        {
                int n = maxCountDownNumber;
                for (int i = n; i >= 0; i--)
                {
                    // Stops the count early once VDSCore.DeviceStatus reads false.
                    if (VDSCore.DeviceStatus == false)
                    { break; };
                    ThreadSafetyUIHelper.ChangeControlText(countDownForm.lblTime, i.ToString());
                    System.Threading.Thread.Sleep(1000);
                }
                // Reached after both a full countdown and an early stop, so the confirm button is
                // enabled and the form hidden in either case.
                ThreadSafetyUIHelper.ChangeControlEnable(countDownForm.btnConfirm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(countDownForm, false);
            
        }

        

        /// <summary>
        /// Shows three dialogs in order: a prompt before, a countdown of firstCountDown seconds,
        /// and a prompt after. secondCountDown is not read here.
        /// </summary>
        private void FireCycle(int firstCountDown, int secondCountDown)
        {
            // Each using block disposes its dialog once showTransparentForm returns, so the three
            // dialogs appear strictly one after another.
            using (var noticeForm = new MyMessageBox8(VdsString.GetVdsString(833u)))
            {
                MyFlatForm.showTransparentForm(noticeForm);
            }

            // Set before the dialog is created because FireCountDown reads this field as its start
            // value.
            maxCountDownNumber = firstCountDown;
            // The chained assignment stores the new dialog in countDownForm, the field through
            // which FireCountDown writes the label, enables the confirm button and hides the form.
            // The using still disposes the dialog at the end of the block.
            using (var CountForm = countDownForm = new MyMessageBox8(VdsString.GetVdsString(199u), FireCountDown))
            {
                MyFlatForm.showTransparentForm(CountForm);
            }

            using (var noticeForm = new MyMessageBox8(VdsString.GetVdsString(834u)))
            {
                MyFlatForm.showTransparentForm(noticeForm);
            }
        }

        /// <summary>
        /// Shows only the countdown dialog for countDownNumber seconds, without the prompts that
        /// the two-argument overload shows before and after it.
        /// </summary>
        private void FireCycle(int countDownNumber)
        {
            maxCountDownNumber = countDownNumber;
            using (var CountForm = countDownForm = new MyMessageBox8(VdsString.GetVdsString(199u), FireCountDown))
            {
                MyFlatForm.showTransparentForm(CountForm);
            }
        }
    }
}
