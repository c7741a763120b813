/*
 * Drives several wizard-style shortcut pages of the Others control: off-board charger circuit,
 * main power circuit, entertainment test, releasing and enabling actuators, SubRom data reading
 * and self-check. The confirmation-based flows each keep an integer step field where 1 means the
 * start page. At step 1 their Next handler shows a modal MyMessageBox1 prompt and, on
 * confirmation, runs a ShortcutElse (or m_ShortcutTCUTest_IP21MCE) operation whose out string
 * fills the result label, then switches the flow's inner tab control to a success or failure page.
 * A later click, an Exit click or a declined prompt returns the flow to its start page and
 * myTabControl1 to tabPageMain; the self-check flow branches on the selected tab name instead of a
 * step field. Most flows also close the strong log with StopLog(true) on success and
 * StopLog(false) otherwise.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LibUsbDotNet;
using VDS.Utils;
using VDS.Units;
using VDS.Shortcut;
using VDS.J2534;
using VDS.Forms;
using GALBERA.VDS.Businuss.UDS.Module;
using VDS.UDS.NovaUDS500.UDSService;
using PrisaTia;
using PrisaTia.Units;
using VDS.DataManager.Mode1_9;
using VDS.Common.Mode1to9;
using VDS.Dico;
using NLog;
using VDS.CAN;
using VDS.EcuParameter;
using VDS.Services.Models;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using HttpSend;
using VDS.FramMessageStore;
using VDS.Common.Forms;

namespace VDS.Pages_Shortcut
{
    public partial class Others : BaseUserControl
    {
        /// <summary>
        /// Next button of the off-board charger circuit flow. At step 1 it prompts and, if the user
        /// confirms, runs FireCycle(10, 0) and then the ShortcutElse check. At any other step,
        /// which is reached only after a success or failure page was shown, it resets the flow to
        /// its start page.
        /// </summary>
        private void vdsBtnOffboardChargerCircuitNext_Click(object sender, EventArgs e)
        {
            // Filled through the check's out parameter; it is only shown when the check returns
            // false.
            string sErrorCode = "";
            // The main form stays disabled through the modal prompt and the check, and is enabled
            // again on the last line of the handler.
            VDSCenter.VDSForm.Enabled = false;

            // ValueBox carries the prompt's answer back to this handler; IsTrue is read only after
            // the dialog has closed.
            ValueBox vBox = new ValueBox();
            string strMsg = VdsString.GetVdsString(1740);
            // 1 is the start state. The step becomes 2 as soon as the user confirms, so the next
            // click takes the reset branch below.
            if (OffboardChargerCircuitStep == 1)
            {
                //提示引导信息
                using (MyMessageBox1 f = new MyMessageBox1(strMsg, vBox))
                {
                    // Blocks until the prompt closes, so vBox.IsTrue is settled before it is
                    // tested.
                    MyFlatForm.showTransparentForm(f);
                }
                if (vBox.IsTrue)
                {
                    FireCycle(10, 0);
                    // Advanced before the check runs, so whether the check passes or fails, the
                    // following click resets the flow.
                    OffboardChargerCircuitStep = 2;
                    // True shows the success page with a fixed text; false shows the failure page
                    // with the returned error text.
                    if (new ShortcutElse().OffboardChargerCircuit(out sErrorCode))
                    {
                        myTCOffboardChargerCircuit.SelectTab("tabPageOffboardChargerCircuitSuccess");
                        // The Next caption changes with the result page; pressing the same button
                        // again then leads through the reset branch.
                        vdsBtnOffboardChargerCircuitNext.Text = VdsString.GetVdsString(836);
                        lblOffboardChargerCircuitSuccess.Text = VdsString.GetVdsString(1743);
                    }
                    else
                    {
                        lblOffboardChargerCircuitFailure.Text = sErrorCode;
                        myTCOffboardChargerCircuit.SelectTab("tabPageOffboardChargerCircuitFailure");
                        vdsBtnOffboardChargerCircuitNext.Text = VdsString.GetVdsString(24);
                    }
                }
                else
                {
                    // Declined prompt: step stays at 1, the flow returns to its start page and the
                    // shortcut main tab, and the start caption is restored.
                    OffboardChargerCircuitStep = 1;
                    myTCOffboardChargerCircuit.SelectTab("tabPageOffboardChargerCircuitStart");
                    myTabControl1.SelectTab("tabPageMain");
                    vdsBtnOffboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
                }
            }
            else
            {
                // Reset from a success or failure page, so the next visit to this flow starts at
                // step 1 with the start caption.
                OffboardChargerCircuitStep = 1;
                myTCOffboardChargerCircuit.SelectTab("tabPageOffboardChargerCircuitStart");
                myTabControl1.SelectTab("tabPageMain");
                vdsBtnOffboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// 切换页面触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myTCOffboardChargerCircuit_SelectedIndexChanged(object sender, EventArgs e)
        {
            //如果当前选中起始页则下一步为开始，用于前往页面下一步再返回起始页时按钮显示还为下一步问题
            if (myTCOffboardChargerCircuit.SelectedTab.Name == "tabPageOffboardChargerCircuitStart")
            {
                // Runs whenever the start page becomes selected, including through the SelectTab
                // calls in the Next handler, so step, caption and result label are reset together.
                OffboardChargerCircuitStep = 1;
                vdsBtnOffboardChargerCircuitNext.Text = VdsString.GetVdsString(268);
                lblOffboardChargerCircuitSuccess.Text = string.Empty;
                lblOnboardChargerCircuitFailure.Text = string.Empty;
            }
        }

        /// <summary>
        /// 主电源电路检查
        /// </summary>
        private void SetMainCircuitCheck()
        {
            //常电线路检查
            lblMainCircuitCheckMain1.Text = VdsString.GetVdsString(1879);
            lblMainCircuitCheckMain2.Text = VdsString.GetVdsString(1879);
            lblMainCircuitCheckMain3.Text = VdsString.GetVdsString(1879);
            // AppendLine ends each resource with a line break, so the start label shows two lines
            // followed by a trailing newline.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1307));
            sb.AppendLine(VdsString.GetVdsString(1736));
            lblMainCircuitCheckStart.Text = sb.ToString();
            // Called only after the start text is assigned, so lblReSet works on the label's final
            // content.
            EP11ECUNameChangeHelper.lblReSet(lblMainCircuitCheckStart);
            // Exit uses caption 43 and Next uses caption 268, the same resources the other flows
            // use for these two buttons.
            vdsBtnMainCircuitCheckExit.Text = VdsString.GetVdsString(43);
            vdsBtnMainCircuitCheckNext.Text = VdsString.GetVdsString(268);
        }

        /// <summary>
        /// 主电源电路检查  点击下一步按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vdsBtnMainCircuitCheckNext_Click(object sender, EventArgs e)
        {
            // Same two-state flow as the off-board charger, driven by MainCircuitCheckStep and
            // myTCMainCircuitCheck.
            string sErrorCode = "";
            VDSCenter.VDSForm.Enabled = false;

            ValueBox vBox = new ValueBox();
            string strMsg = VdsString.GetVdsString(1737);
            // Step 1 prompts and runs the check; any other value falls to the reset branch.
            if (MainCircuitCheckStep == 1)
            {
                //提示引导信息
                using (MyMessageBox1 f = new MyMessageBox1(strMsg, vBox))
                {
                    MyFlatForm.showTransparentForm(f);
                }
                if (vBox.IsTrue)
                {
                    FireCycle(10, 0);
                    // Advanced before MainCircuitCheck runs, so a failing check still lets the
                    // next click reset the flow.
                    MainCircuitCheckStep = 2;
                    // On false the out string becomes the failure page text and the Next caption
                    // switches to resource 24.
                    if (new ShortcutElse().MainCircuitCheck(out sErrorCode))
                    {
                        myTCMainCircuitCheck.SelectTab("tabPageMainCircuitCheckSuccess");
                        vdsBtnMainCircuitCheckNext.Text = VdsString.GetVdsString(836);
                        lblMainCircuitCheckSuccess.Text = VdsString.GetVdsString(1739);
                    }
                    else
                    {
                        lblMainCircuitCheckFailure.Text = sErrorCode;
                        myTCMainCircuitCheck.SelectTab("tabPageMainCircuitCheckFailure");
                        vdsBtnMainCircuitCheckNext.Text = VdsString.GetVdsString(24);
                    }
                }
                else
                {
                    // Declined prompt: back to the start page and the shortcut main tab with the
                    // start caption.
                    MainCircuitCheckStep = 1;
                    myTCMainCircuitCheck.SelectTab("tabPageMainCircuitCheckStart");
                    myTabControl1.SelectTab("tabPageMain");
                    vdsBtnMainCircuitCheckNext.Text = VdsString.GetVdsString(268);
                }
            }
            else
            {
                // Any step other than 1 means a result page is showing, so the flow is reset.
                MainCircuitCheckStep = 1;
                myTCMainCircuitCheck.SelectTab("tabPageMainCircuitCheckStart");
                myTabControl1.SelectTab("tabPageMain");
                vdsBtnEntertainmentTestNext.Text = VdsString.GetVdsString(268);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// 主电源线路检查点击退出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vdsBtnMainCircuitCheckExit_Click(object sender, EventArgs e)
        {
            // Exit resets the step and both tab controls but does not set the Next caption;
            // selecting the start tab raises SelectedIndexChanged when the selection actually
            // changes, and that handler restores the caption.
            MainCircuitCheckStep = 1;
            myTCMainCircuitCheck.SelectTab("tabPageMainCircuitCheckStart");
            myTabControl1.SelectTab("tabPageMain");
        }



        /// <summary>
        /// 主电源线路检查  切换组件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void myTCMainCircuitCheck_SelectedIndexChanged(object sender, EventArgs e)
        {
            //如果当前选中起始页则下一步为开始，用于前往页面下一步再返回起始页时按钮显示还为下一步问题
            if (myTCMainCircuitCheck.SelectedTab.Name == "tabPageMainCircuitCheckStart")
            {
                // Same reset as the off-board charger handler: step back to 1, start caption
                // restored and the success text cleared.
                MainCircuitCheckStep = 1;
                vdsBtnMainCircuitCheckNext.Text = VdsString.GetVdsString(268);
                lblMainCircuitCheckSuccess.Text = string.Empty;
                lblOffboardChargerCircuitFailure.Text = string.Empty;
            }
        }



        /// <summary>
        /// 娱乐系统测试
        /// </summary>
        private void SetEntertainmentTest()
        {
            //测试前准备
            lblEntertainmentTestMain1.Text = VdsString.GetVdsString(1357);
            lblEntertainmentTestMain2.Text = VdsString.GetVdsString(1357);
            lblEntertainmentTestMain3.Text = VdsString.GetVdsString(1357);
            // Two resources, each ending with its own line break.
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1467));
            sb.AppendLine(VdsString.GetVdsString(1468));            
            lblEntertainmentTestMsgStart.Text = sb.ToString();
            vdsBtnEntertainmentTestExit.Text = VdsString.GetVdsString(43);
            vdsBtnEntertainmentTestNext.Text = VdsString.GetVdsString(268);
        }

        /// <summary>
        /// 娱乐系统测试  点击下一步按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vdsBtnEntertainmentTestNext_Click(object sender, EventArgs e)
        {
            // Driven by btnEntertainmentTestStep; unlike the two circuit checks, no FireCycle call
            // comes before the test.
            string sErrorCode = "";
            VDSCenter.VDSForm.Enabled = false;

            ValueBox vBox = new ValueBox();
            string strMsg = VdsString.GetVdsString(1469);
            // Only step 1 prompts and runs the test; every other value resets.
            if (btnEntertainmentTestStep == 1)
            {
                //提示引导信息
                using (MyMessageBox1 f = new MyMessageBox1(strMsg, vBox))
                {
                    MyFlatForm.showTransparentForm(f);
                }
                if (vBox.IsTrue)
                {
                    // Advanced before EntertainmentTest runs, so the next click resets whatever
                    // the result.
                    btnEntertainmentTestStep = 2;
                    if (new ShortcutElse().EntertainmentTest(out sErrorCode))
                    {
                        myTCEntertainmentTest.SelectTab("tabPageEntertainmentTestSuccess");
                        vdsBtnEntertainmentTestNext.Text = VdsString.GetVdsString(836);
                        lblEntertainmentTestMsgSuccess.Text = VdsString.GetVdsString(2026);
                        // The log is closed with true on success here, and with false on failure,
                        // on a declined prompt and on Exit.
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblEntertainmentTestMsgFailure.Text = sErrorCode;
                        myTCEntertainmentTest.SelectTab("tabPageEntertainmentTestFailure");
                        vdsBtnEntertainmentTestNext.Text = VdsString.GetVdsString(24);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    btnEntertainmentTestStep = 1;
                    myTCEntertainmentTest.SelectTab("tabPageEntertainmentTestStart");
                    myTabControl1.SelectTab("tabPageMain");
                    vdsBtnEntertainmentTestNext.Text = VdsString.GetVdsString(268);
                    // Restores the shortcut UI logic when leaving the flow for the main tab.
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // Reset after a result page; StopLog is not called here because it already ran
                // when that result page was shown.
                myTCEntertainmentTest.SelectTab("tabPageEntertainmentTestStart");
                btnEntertainmentTestStep = 1;
                myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// 娱乐系统测试点击退出按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vdsBtnEntertainmentTestExit_Click(object sender, EventArgs e)
        {
            // Exit resets step and pages, restores the shortcut UI logic and closes the log with
            // false.
            myTCEntertainmentTest.SelectTab("tabPageEntertainmentTestStart");
            btnEntertainmentTestStep = 1;
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDSCore.StrongLogManager.StopLog(false);
        }

        #region 0xBC28
        /// <summary>
        /// 释放执行器
        /// </summary>
        private void SetReleaseaAtuator()
        {
            lblReleaseActuatorMain1.Text = VdsString.GetVdsString(1361);
            lblReleaseActuatorMain2.Text = VdsString.GetVdsString(1361);
            lblReleaseActuatorMain3.Text = VdsString.GetVdsString(1361);

            // label72 holds the start-page text of the release-actuator flow.
            label72.Text = VdsString.GetVdsString(1377);

            btnReleaseActuatorExit.Text = VdsString.GetVdsString(43);
            btnReleaseActuatorNext.Text = VdsString.GetVdsString(268);
        }

        /// <summary>
        /// Next handler for releasing the actuator; its state lives in the field named step and its
        /// pages in myTabControl6.
        /// </summary>
        private void btnReleaseActuatorNext_Click(object sender, EventArgs e)
        {

            string sErrorCode = "";
            VDSCenter.VDSForm.Enabled = false;

            ValueBox vBox = new ValueBox();
            string strMsg = VdsString.GetVdsString(1367);// 按OK键进入菜单
            // Same two-state rule as the other flows: 1 prompts and runs, anything else resets.
            if (step == 1)
            {
                //提示引导信息
                using (MyMessageBox1 f = new MyMessageBox1(strMsg, vBox))
                {
                    MyFlatForm.showTransparentForm(f);
                }
                if (vBox.IsTrue)
                {
                    // Set before ReleaseActuator runs, so the next click resets regardless of the
                    // result.
                    step = 2;
                    if (new ShortcutElse().ReleaseActuator(out sErrorCode))
                    {
                        // The result pages of myTabControl6 are addressed by the names
                        // tabPageSuccess and tabPageFailure.
                        myTabControl6.SelectTab("tabPageSuccess");
                        btnReleaseActuatorNext.Text = VdsString.GetVdsString(836);
                        lblReleaseActuatorSuccess.Text = VdsString.GetVdsString(2027);
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblReleaseActuatorFailure.Text = sErrorCode;
                        myTabControl6.SelectTab("tabPageFailure");
                        btnReleaseActuatorNext.Text = VdsString.GetVdsString(24);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // Declined prompt: reset to step 1, return to the main tab and the start page,
                    // restore the caption and UI logic, and close the log with false.
                    step = 1;
                    myTabControl1.SelectTab("tabPageMain");
                    myTabControl6.SelectTab("tabPageStart");
                    btnReleaseActuatorNext.Text = VdsString.GetVdsString(268);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // Reset after a result page; the log was already closed when that page was shown.
                step = 1;
                myTabControl1.SelectTab("tabPageMain");
                myTabControl6.SelectTab("tabPageStart");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        private void btnReleaseActuatorExit_Click(object sender, EventArgs e)
        {
            // Exit resets the step and pages, restores the shortcut UI logic and closes the log
            // with false; the Next caption is not set here.
            step = 1;
            myTabControl6.SelectTab("tabPageStart");
            myTabControl1.SelectTab("tabPageMain");
            TabLogicJumpHelper.UILogicOfShortcut(true);
            VDSCore.StrongLogManager.StopLog(false);
        }
        #endregion

        #region 0xBC39
        /// <summary>
        /// 使能左执行器
        /// </summary>
        private void SetEnableLeftActuator()
        {
            lblEnbleLeftActuatorMain1.Text = VdsString.GetVdsString(1362);
            lblEnbleLeftActuatorMain2.Text = VdsString.GetVdsString(1362);
            lblEnbleLeftActuatorMain3.Text = VdsString.GetVdsString(1362);

            // Start-page text of the enable-left-actuator flow.
            lblStart.Text = VdsString.GetVdsString(2030);

            btnEnbleLeftActuatorExit.Text = VdsString.GetVdsString(43);
            btnEnbleLeftActuatorNext.Text = VdsString.GetVdsString(268);
        }

        /// <summary>
        /// Next handler for enabling the left actuator, tracked by enableLeftActuatorStep with its
        /// pages in myTabControl7.
        /// </summary>
        private void btnEnbleLeftActuatorNext_Click(object sender, EventArgs e)
        {

            string sErrorCode = "";
            VDSCenter.VDSForm.Enabled = false;

            ValueBox vBox = new ValueBox();
            string strMsg = VdsString.GetVdsString(1378);// 启动发动机,按OK键进入菜单
            if (enableLeftActuatorStep == 1)
            {
                //提示引导信息
                using (MyMessageBox1 f = new MyMessageBox1(strMsg, vBox))
                {
                    MyFlatForm.showTransparentForm(f);
                }
                if (vBox.IsTrue)
                {
                    // Advanced before EnbleLeftActuator runs, so the next click takes the reset
                    // branch.
                    enableLeftActuatorStep = 2;
                    if (new ShortcutElse().EnbleLeftActuator(out sErrorCode))
                    {
                        myTabControl7.SelectTab("tabPageEnableLeftActuatorSuccess");
                        // On success the fixed text 1379 is shown; on failure the out string from
                        // EnbleLeftActuator is shown instead.
                        lblSuccess.Text = VdsString.GetVdsString(1379);
                        btnEnbleLeftActuatorNext.Text = VdsString.GetVdsString(836);
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblFailure.Text = sErrorCode;
                        myTabControl7.SelectTab("tabPageEnableLeftActuatorFailure");
                        btnEnbleLeftActuatorNext.Text = VdsString.GetVdsString(24);
                        VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // Declined prompt: reset, restore the caption and UI logic, and close the log
                    // with false.
                    enableLeftActuatorStep = 1;
                    myTabControl7.SelectTab("tabPageEnableLeftActuatorStart");
                    myTabControl1.SelectTab("tabPageMain");
                    btnEnbleLeftActuatorNext.Text = VdsString.GetVdsString(268);
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // Reset after a result page; the log was already closed when that page was shown.
                enableLeftActuatorStep = 1;
                myTabControl7.SelectTab("tabPageEnableLeftActuatorStart");
                myTabControl1.SelectTab("tabPageMain");
                TabLogicJumpHelper.UILogicOfShortcut(true);
            }
            VDSCenter.VDSForm.Enabled = true;
        }

        private void btnEnbleLeftActuatorExit_Click(object sender, EventArgs e)
        {
            // Exit returns to the start page and the main tab and closes the log with false.
            enableLeftActuatorStep = 1;
            myTabControl7.SelectTab("tabPageEnableLeftActuatorStart");
            myTabControl1.SelectTab("tabPageMain");
            VDSCore.StrongLogManager.StopLog(false);
        }
        #endregion

        /// <summary>
        /// 获取SubRom数据
        /// </summary>
        private void InitSubRomDataPages()
        {
            // The same title is shown on all three pages of the SubRom flow.
            lblSubRomDataMain1.Text      = VdsString.GetVdsString(1688);
            lblSubRomDataMain2.Text      = VdsString.GetVdsString(1688);
            lblSubRomDataMain3.Text      = VdsString.GetVdsString(1688);
            vdsBtnSubRomDataExit.Text    = VdsString.GetVdsString(43);
            vdsBtnSubRomDataNext.Text    = VdsString.GetVdsString(268);
            StringBuilder sb             = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(3449));
            // Append, not AppendLine, so resource 1691 and the next resource 3490 share one line:
            // texts "X" and "Y" give "XY" followed by a single line break.
            sb.Append(VdsString.GetVdsString(1691));          
            sb.AppendLine(VdsString.GetVdsString(3490));
            sb.AppendLine(VdsString.GetVdsString(3627));
            sb.AppendLine(VdsString.GetVdsString(3628));
            sb.AppendLine(VdsString.GetVdsString(3629));
            sb.AppendLine(VdsString.GetVdsString(1695));
            sb.AppendLine(VdsString.GetVdsString(1696));
            sb.AppendLine(VdsString.GetVdsString(1697));
            sb.AppendLine(VdsString.GetVdsString(3494));
            // Ten resources produce nine lines because of the Append above.
            lblSubRomDataStartup.Text    = sb.ToString();
        }

        /// <summary>
        /// Next handler of the SubRom read. Unlike the other flows it does not disable the main
        /// form, and it reads through the m_ShortcutTCUTest_IP21MCE field rather than a new
        /// ShortcutElse.
        /// </summary>
        private void vdsBtnSubRomDataNext_Click(object sender, EventArgs e)
        {
            if (m_subRomDataStep == 1)
            {
                //提示引导信息
                ValueBox vBox = new ValueBox();
                using (MyMessageBox1 f = new MyMessageBox1(VdsString.GetVdsString(1698), vBox))
                {
                    MyFlatForm.showTransparentForm(f);
                }
                if (vBox.IsTrue)
                {
                    string sErrorCode = "";
                    // The out string fills the success label when the read returns true and the
                    // failure label when it returns false, so it carries result text in both
                    // cases.
                    if (m_ShortcutTCUTest_IP21MCE.ReadSubRomData(out sErrorCode))
                    {
                        lblSubRomDataSuccess.Text                   = sErrorCode;
                        myTCSubRomData.SelectTab(tabPageSubRomDataSuccess);
                        // Exit is hidden on both result pages, leaving Next as the only way back;
                        // GoToSubRomDataStartup makes it visible again.
                        vdsBtnSubRomDataExit.Visible                = false;
                        vdsBtnSubRomDataNext.Text                   = VdsString.GetVdsString(836);
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblSubRomDataFailure.Text                   = sErrorCode;
                        myTCSubRomData.SelectTab(tabPageSubRomDataFailure);
                        vdsBtnSubRomDataExit.Visible                = false;
                        vdsBtnSubRomDataNext.Text                   = VdsString.GetVdsString(24);
                        VDSCore.StrongLogManager.StopLog(false);
                    }

                    // Set after the read in both outcomes; an exception from ReadSubRomData would
                    // leave the step at 1.
                    m_subRomDataStep                                = 2;
                }
                else
                {      
                    // Declined prompt: shared reset, then the log is closed with false.
                    GoToSubRomDataStartup();
                    VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {               
                // Reset after a result page; the log was already closed when that page was shown.
                GoToSubRomDataStartup();
            }
        }

        private void vdsBtnSubRomDataExit_Click(object sender, EventArgs e)
        {
            // Exit returns to the startup page through the shared reset and closes the log with
            // false.
            GoToSubRomDataStartup();
            VDSCore.StrongLogManager.StopLog(false);
        }
        /// <summary>
        /// Shared reset for the SubRom flow: step 1, the startup page, the main tab, the start
        /// caption, Exit visible again and the shortcut UI logic restored. Closing the log is left
        /// to the callers.
        /// </summary>
        private void GoToSubRomDataStartup()
        {
            m_subRomDataStep                                      = 1;
            myTCSubRomData.SelectTab(tabPageSubRomDataStartup);
            myTabControl1.SelectTab("tabPageMain");
            vdsBtnSubRomDataNext.Text                             = VdsString.GetVdsString(268);
            // Visible is only set when the button is hidden, which after this method returns
            // always leaves it visible.
            if (!vdsBtnSubRomDataExit.Visible)
            {
                vdsBtnSubRomDataExit.Visible                      = true;
            }
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        #region 智能诊断
        /// <summary>
        /// Self-check Next handler. It branches on the selected page of myTabControl2 rather than
        /// on a step field: page 1 runs the check, and pages 2 and 3, the success and failure
        /// pages, return to page 1 and the main tab. If any other page is selected, nothing
        /// happens.
        /// </summary>
        private void vdsButtonSelfCheckNext_Click(object sender, EventArgs e)
        {
            try
            {
                if (myTabControl2.SelectedTab.Name == "tabPageSelfCheck1")
                {
                    string selfCheckCode = string.Empty;

                    // The first checked radio button picks a two-digit code, e.g. radioButton1
                    // gives "00", radioButton5 gives "04" and radioButton8 gives "07". With none
                    // checked the code stays empty and is still passed to SelfCheckVehicle.
                    if (radioButton1.Checked) selfCheckCode = "00";
                    else if (radioButton2.Checked) selfCheckCode = "01";
                    else if (radioButton3.Checked) selfCheckCode = "02";
                    else if (radioButton4.Checked) selfCheckCode = "03";
                    else if (radioButton5.Checked) selfCheckCode = "04";
                    else if (radioButton6.Checked) selfCheckCode = "05";
                    else if (radioButton7.Checked) selfCheckCode = "06";
                    else if (radioButton8.Checked) selfCheckCode = "07";

                    if (selfCheckCode != string.Empty)
                    {
                        vdsButtonSelfCheckNext.Enabled = true;
                    }

                    string sErrorCode = "";
                    // The main form is disabled only on this page-1 path and enabled again at its
                    // end.
                    VDSCenter.VDSForm.Enabled = false;

                    // The selected long button's Tag decides the logging: a PanelMessage whose
                    // BackProcessName is "SelfCheck_1" runs the check without stopping the log,
                    // while any other process name, or no tag at all, closes the log with the
                    // result.
                    if (longButtonGroup1.SelectButton.Tag != null)
                    {
                        // The Tag is cast to PanelMessage and kept in the panelMeassage field.
                        panelMeassage = (PanelMessage)longButtonGroup1.SelectButton.Tag;
                        if (panelMeassage.BackProcessName == "SelfCheck_1")
                        {
                            // Same success and failure pages as the other branches, but StopLog is
                            // not called on this path.
                            if (new ShortcutElse().SelfCheckVehicle(selfCheckCode, out sErrorCode))
                            {
                                myTabControl2.SelectTab("tabPageSelfCheck2");
                                vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(836);
                            }
                            else
                            {
                                lblSelfCheckMessage.Text = sErrorCode;
                                myTabControl2.SelectTab("tabPageSelfCheck3");
                                vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(24);
                            }
                        }
                        else
                        {
                            // Any other process name: the same check, with the log closed as true
                            // on success and false on failure.
                            if (new ShortcutElse().SelfCheckVehicle(selfCheckCode, out sErrorCode))
                            {
                                myTabControl2.SelectTab("tabPageSelfCheck2");
                                vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(836);
                                VDSCore.StrongLogManager.StopLog(true);
                            }
                            else
                            {
                                lblSelfCheckMessage.Text = sErrorCode;
                                myTabControl2.SelectTab("tabPageSelfCheck3");
                                vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(24);
                                VDSCore.StrongLogManager.StopLog(false);
                            }
                        }
                    }
                    else
                    {
                        // No tag on the selected button: the same check, with the log closed
                        // according to the result.
                        if (new ShortcutElse().SelfCheckVehicle(selfCheckCode, out sErrorCode))
                        {
                            myTabControl2.SelectTab("tabPageSelfCheck2");
                            vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(836);
                            VDSCore.StrongLogManager.StopLog(true);
                        }
                        else
                        {
                            lblSelfCheckMessage.Text = sErrorCode;
                            myTabControl2.SelectTab("tabPageSelfCheck3");
                            vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(24);
                            VDSCore.StrongLogManager.StopLog(false);
                        }
                    }

                    // Re-enables the main form only in this branch, because only this branch
                    // disabled it.
                    VDSCenter.VDSForm.Enabled = true;
                }
                else if (myTabControl2.SelectedTab.Name == "tabPageSelfCheck2")
                {
                    // From the success page: restore the start caption, go back to page 1 and the
                    // main tab, and restore the shortcut UI logic.
                    vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(268);
                    myTabControl2.SelectTab("tabPageSelfCheck1");
                    myTabControl1.SelectTab("tabPageMain");
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                }
                else if (myTabControl2.SelectedTab.Name == "tabPageSelfCheck3")
                {
                    // From the failure page the return path is the same as from the success page.
                    vdsButtonSelfCheckNext.Text = VdsString.GetVdsString(268);
                    myTabControl2.SelectTab("tabPageSelfCheck1");
                    myTabControl1.SelectTab("tabPageMain");
                    TabLogicJumpHelper.UILogicOfShortcut(true);
                }
            }
            finally
            {
                // The finally block re-enables the Next button even if the check or a page switch
                // throws.
                vdsButtonSelfCheckNext.Enabled = true;
            }
            
            vdsButtonSelfCheckNext.Enabled = true;
        }
        #endregion

    }
}
