/*
 * Runs a page-by-page wizard on myTabControl4 for the IP21 liquid and gas procedure. Each call to
 * Goto_IP21 reads the selected tab and either moves to the next page or runs a device step and
 * picks the next page from the result. The start step sets the shared family field that steps 1 to
 * 4 and the last step all read, so the start page must be passed first. A failed step puts its
 * message in lblABSError and shows the error page, and the error and success pages both lead back
 * to startup.
 */
using System;
using System.Text;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.RTDComponent;
using VDS.Shortcut;
using VDS.Utils;
using VDS.Units;

namespace VDS.Pages_Shortcut
{
    public partial class Others : BaseUserControl
    {

        #region Liquid and Gas

        #region IP21

        /// <summary>
        /// Each call moves at most one page. Pages ending in _2 have empty branches, so a call made
        /// while one of them is selected changes nothing.
        /// </summary>
        public void Goto_IP21()
        {
            // Called with false here and with true when myTabControl1 changes tab.
            TabLogicJumpHelper.UILogicOfShortcut(false);

            StringBuilder strBuilder = new StringBuilder();
            string secondMessage = string.Empty;
            try
            {
                if (this.myTabControl4.SelectedTab.Name == "tabPageABS1")
                {
                    this.myTabControl4.SelectTab("tabPageABS2");
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABS2")
                {
                    // Fills the family field that every later step reads. strBuilder collects the
                    // text that is shown on the error page when this call returns false.
                    if (m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_IP21_StepStart(out family, strBuilder, panelMeassage.SecurityData))
                    {
                        secondMessage = strBuilder.ToString();
                        myTabControl4.SelectTab("tabPageABS3");
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonABSNext, VdsString.GetVdsString(268));
                    }
                    else
                    {
                        // On failure the Next button gets string 268's counterpart, 24, before the
                        // error page is shown.
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonABSNext, VdsString.GetVdsString(24));

                        lblABSError.Text = strBuilder.ToString();
                        this.myTabControl4.SelectTab("tabPageABSError");
                    }
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABS3")
                {
                    this.myTabControl4.SelectTab("tabPageABSStep1_1");
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_1")
                {
                    // Disables the whole form while the device step runs. The finally block
                    // enables it again on every exit, including the early returns below.
                    VDSCenter.VDSForm.Enabled = false;

                    if (m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_IP21_Step1(family, out secondMessage))
                    {
                        // FireCycle runs only after a successful step. If DeviceStatus is then
                        // false, the method returns with this tab still selected, so the next call
                        // runs Step1 again.
                        FireCycle(25);
                        if (VDSCore.DeviceStatus)
                        {
                            // Goes straight to Step1_3, so the empty Step1_2 branch is never
                            // reached from here.
                            myTabControl4.SelectTab("tabPageABSStep1_3");
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        lblABSError.Text = secondMessage;
                        this.myTabControl4.SelectTab("tabPageABSError");
                    }
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_2")
                {

                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep1_3")
                {
                    this.myTabControl4.SelectTab("tabPageABSStep2_1");
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_1")
                {
                    VDSCenter.VDSForm.Enabled = false;

                    // Follows the same pattern as step 1: the step, then FireCycle, then the
                    // DeviceStatus check. Only the FireCycle argument differs between steps.
                    if (m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_IP21_Step2(family, out secondMessage))
                    {
                        FireCycle(25);

                        if (VDSCore.DeviceStatus)
                        {
                            this.myTabControl4.SelectTab("tabPageABSStep2_3");
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        lblABSError.Text = secondMessage;
                        this.myTabControl4.SelectTab("tabPageABSError");
                    }
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_2")
                {

                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep2_3")
                {
                    this.myTabControl4.SelectTab("tabPageABSStep3_1");
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_1")
                {
                    VDSCenter.VDSForm.Enabled = false;

                    if (m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_IP21_Step3(family, out secondMessage))
                    {
                        // Step 3 uses a different FireCycle argument from steps 1 and 2. Only the
                        // number passed changes; the flow is the same.
                        FireCycle(204);
                        if (VDSCore.DeviceStatus)
                        {
                            this.myTabControl4.SelectTab("tabPageABSStep3_3");
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        lblABSError.Text = secondMessage;
                        this.myTabControl4.SelectTab("tabPageABSError");
                    }
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_2")
                {

                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep3_3")
                {
                    this.myTabControl4.SelectTab("tabPageABSStep4_1");
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_1")
                {
                    VDSCenter.VDSForm.Enabled = false;
                    if (m_ShortcutElseLiquidAndGas_ZP11.LiquidAndGas_IP21_Step4(family, out secondMessage))
                    {
                        FireCycle(165);
                        if (VDSCore.DeviceStatus)
                        {
                            // A successful step 4 moves to Step4_4. No branch handles a Step4_3
                            // page.
                            this.myTabControl4.SelectTab("tabPageABSStep4_4");
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        lblABSError.Text = secondMessage;
                        this.myTabControl4.SelectTab("tabPageABSError");
                    }
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_2")
                {

                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSStep4_4")
                {
                    VDSCenter.VDSForm.Enabled = false;

                    // The last step is called on a different object from the earlier steps, but it
                    // takes the same family value.
                    if (m_ShortcutElseLiquidAndGas_BP12_BP13.LiquidAndGas_IP21_StepLast(family, out secondMessage))
                    {
                        this.myTabControl4.SelectTab("tabPageABSSuccess");
                    }
                    else
                    {
                        lblABSError.Text = secondMessage;
                        this.myTabControl4.SelectTab("tabPageABSError");
                    }
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSError")
                {
                    // The error page and the success page both reset the wizard. The early return
                    // skips nothing except the finally block, which still runs.
                    GotoABSStartup();
                    return;
                }
                else if (this.myTabControl4.SelectedTab.Name == "tabPageABSSuccess")
                {
                    GotoABSStartup();
                    return;
                }
            }
            catch (NegativeResponseException ex)
            {
                VDSCenter.ShowVDSInfoBox(ex.Message);
                GotoABSStartup();
                return;
            }
            finally
            {
                VDSCenter.VDSForm.Enabled = true;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// A tab change on myTabControl1 makes the call that pairs with the false call at the start
        /// of Goto_IP21.
        /// </summary>
        private void myTabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        private void vdsBtnOBDServiceConfirm_Click(object sender, EventArgs e)
        {
            // The confirm button returns myTabControl1 to its main page.
            this.myTabControl1.SelectTab("tabPageMain");
        }

        /// <summary>
        /// Disposes the designer's components container only on an explicit dispose, then lets the
        /// base control release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
