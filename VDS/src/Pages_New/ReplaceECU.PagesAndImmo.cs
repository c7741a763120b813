/*
 * Drives the replace-module screens and the immobilizer pairing that follows a module swap. The EB
 * "Next" handler chooses one worker routine from the vehicle's InternalModel, and for some models
 * from the family selected in myTableECU. It starts that routine on a foreground thread that is
 * recorded in VDSCore.ListThread. Text builders fill the authorization tips, and navigation
 * helpers reset tab pages and buttons through ThreadSafetyUIHelper, so worker threads can call
 * them. The VIN-write and status helpers open a middleware transaction, unlock with a seed-key
 * SecurityProperty, send hex requests and end the transaction in a finally block, while ImmoStep
 * hands a paired BCM/EMS config to ImmoManager.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using Immo;
using GALBERA;
using VDS.Business.Message;
using VDS.Business.Message.ECU;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;
using VirginECU;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        /// <summary>
        /// 更换ECM BCM，然后进行防盗编程。
        /// </summary>
        private void vdsButtonEBNext_Click(object sender, EventArgs e)
        {
            // Runs with false before any branch starts a worker. GotoBackAuthoInfo and
            // GotoErrorInfo call the same helper with no argument when the flow returns to the
            // main page.
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            // Only tabPageEB1 launches a worker. On tabPageEB2 the button returns to the main
            // page, and on any other tab it does nothing.
            if (myTabControlEB.SelectedTab.Name == "tabPageEB1")
            {
                // EP11 
                if (VDS.Utils.VDSCenter.Vehicle != null
                   && VDS.Utils.VDSCenter.Vehicle.InternalModel == EP11Name)
                {
                    // EP11 MCU BCM先后更换 防盗编程
                    var t = new Thread(ReplaceMCUAndBCMForEP11);
                    // The branches are tested in order and each returns after starting its thread,
                    // so the first matching model wins. A foreground thread keeps the process
                    // running until the routine ends.
                    t.IsBackground = false;
                    t.Start();
                    VDSCore.ListThread.Add(t);
                    return;
                }

                // *******************EMS换件
                if (VDS.Utils.VDSCenter.Vehicle != null)
                {
                    // For these models the selected Services row decides the family. For example,
                    // an IP21 with the TC row selected uses Vehicle["TC"] and skips
                    // ReplaceShowInfo. Any other row uses ECM, or EMS when the vehicle has no ECM
                    // family.
                    if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP22"
                        || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP2X_TT" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IS12_18T"
                        || VDS.Utils.VDSCenter.Vehicle.InternalModel == IP24Name
                        || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21MCE")
                    {
                        #region 查询车系平台信息
                        
                        // Needs a selected row whose RefObject is a Family. GotoStartup sets
                        // SelectedIndex to -1, so a row must be chosen again before this runs.
                        if ((myTableECU.getItem(myTableECU.SelectedIndex).RefObject as Family).Name == "TC")
                        {
                            //如果Services下选中的是TC
                            emsFamily = VDS.Utils.VDSCenter.Vehicle["TC"];
                        }
                        else
                        {
                            ReplaceShowInfo();
                            //如果Services下选中的是ECM
                            emsFamily = VDS.Utils.VDSCenter.Vehicle["ECM"];
                            // EMS
                            if (emsFamily == null)
                            {
                                // Falls back to the EMS family name when the vehicle defines no
                                // ECM family.
                                emsFamily = VDS.Utils.VDSCenter.Vehicle["EMS"];
                            }
                        }
                        // The text and integer outputs of GetReplaceInfo are not used after the
                        // call.
                        string result = "";
                        int result_int = 0;
                        // emsInfo is a shared field, and CheckStatusBP12 later reads
                        // emsInfo.SecurityProperty from it. It has to be assigned here, before the
                        // worker thread starts.
                        emsInfo = GetReplaceInfo(emsFamily, out result, out result_int);

                        #endregion

                        // && binds tighter than ||, so IP24Name always takes the IP21 routine,
                        // even when emsInfo is null. Other models take it only when emsInfo is
                        // non-null with ProcessFlow "FlowIP21", and otherwise use the BP13
                        // routine.
                        if (emsInfo != null&&emsInfo.ProcessFlow == "FlowIP21" || VDS.Utils.VDSCenter.Vehicle.InternalModel == IP24Name)
                        {
                            var t = new Thread(ReplaceMCUAndBCMForIP21);
                            t.IsBackground = false;
                            t.Start();
                            VDSCore.ListThread.Add(t);
                        }
                        else
                        {
                            //BP13
                            var t = new Thread(replaceEMSAndBCMForBP13);
                            t.IsBackground = false;
                            t.Start();
                            VDSCore.ListThread.Add(t);
                        }
                        // Returning here keeps these models out of the BCM branches below.
                        return;
                    }
                }

                // *******************BCM换件
                if (VDS.Utils.VDSCenter.Vehicle != null)
                {
                    // These same four models make ImmoStep use gimSAConf for the body side.
                    if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "BP11" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "MG7L" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "MG708" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "MG709" )
                    {
                        var t = new Thread(replaceGIMAndEMSForBP11);
                        t.IsBackground = false;
                        t.Start();
                        VDSCore.ListThread.Add(t);
                        return;
                    }
                }

                if (VDS.Utils.VDSCenter.Vehicle != null && VDS.Utils.VDSCenter.Vehicle.InternalModel == "AS21")
                {
                    var t = new Thread(ReplaceECUForAS21);
                    t.IsBackground = false;
                    t.Start();
                    VDSCore.ListThread.Add(t);
                    return;
                }

                if (VDS.Utils.VDSCenter.Vehicle != null && VDS.Utils.VDSCenter.Vehicle.InternalModel == "MG3SW")
                {
                    var t = new Thread(replaceEMSForMG3SW);
                    t.IsBackground = false;
                    t.Start();
                    VDSCore.ListThread.Add(t);
                    return;
                }

                // *******************EMS, BCM换件
                // BP13
                {
                    // Reached by every model not matched above, and also when Vehicle is null,
                    // because each earlier branch checks for null first.
                    var t = new Thread(replaceEMSAndBCMForBP13);
                    t.IsBackground = false;
                    t.Start();
                    VDSCore.ListThread.Add(t);
                }
            } else if (myTabControlEB.SelectedTab.Name == "tabPageEB2")
            {
                GotoBackAuthoInfo();
            }
        }

        private void vdsButtonEBExit_Click(object sender, EventArgs e)
        {
            GotoBackAuthoInfo();
        }

        /// <summary>
        /// The EorB Next button changes role with the page. On tabPageEorB3 it prepares a new
        /// authorization entry. On the error page (EorB5) and the result page (EorB6) it returns to
        /// the main page. On any other page it continues the flow through GotoEOBFlow.
        /// </summary>
        private void vdsButtonEorBNext_Click(object sender, EventArgs e)
        {
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            // 获解授权码界面UI的“下一步”
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB3")
            {
                // Clearing the text can raise TextChanged, which enables Next. GoInitAuthoPage
                // runs afterwards and disables Next again, so this order matters.
                txtAuthorizeCodes.Text = "";
                //重新申请的时候需要将流水号重新设置下，否则下发的授权码还是之前的授权码。
                if (rbAuthorizeAgain.Checked)
                {
                    // A reapply needs a fresh serial, or the same authorization code comes back.
                    // The serial is the current time as a 14-digit yyyyMMddHHmmss string.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The request code is rebuilt from _vin and the new serial only when
                    // rbAuthorizeAgain is checked. Otherwise txtApplyCodes keeps its earlier
                    // value.
                    txtApplyCodes.Text = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                }

                // Leaves Next disabled until the user types or pastes into txtAuthorizeCodes.
                GoInitAuthoPage();
                myTabControlEorB.SelectTab("tabPageAuthorize");
            }
            else if (myTabControlEorB.SelectedTab.Name == "tabPageEorB5")
            {
                GotoBackAuthoInfo();
            }
            else if (myTabControlEorB.SelectedTab.Name == "tabPageEorB6")
            {
                GotoBackAuthoInfo();
            }
            else
            {
                GotoEOBFlow();
            }
        }

        private void vdsButtonEorBExit_Click(object sender, EventArgs e)
        {
            GotoBackAuthoInfo();
        }

        private void txtAuthorizeCodes_TextChanged(object sender, EventArgs e)
        {
            // Any change, even deleting all text, enables Next. No format check happens here.
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
        }

        /// <summary>
        /// 设置联网换件文言信息
        /// </summary>
        private void SetENBNText()
        {
            // Builds a four-line tip and needs currentFamily to be set. For TC, string 2351
            // replaces the EMS/ECM line and "ECM" is replaced by "TC" in string 1103. Otherwise
            // string 1101 goes through UIChangeEMS2ECM.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));
            if (currentFamily.Name == "TC")
            {
                sb.AppendLine(VdsString.GetVdsString(2351)); //替换的固件和原厂的一样，做防盗匹配IMMO 只能换新模块
                sb.AppendLine(VdsString.GetVdsString(1102));
                sb.AppendLine(VdsString.GetVdsString(1103).Replace("ECM", "TC"));
            }
            else
            {
                sb.AppendLine(UIChangeEMS2ECM(VdsString.GetVdsString(1101)));
                sb.AppendLine(VdsString.GetVdsString(1102));
                sb.AppendLine(VdsString.GetVdsString(1103));
            }
            string msg = sb.ToString();
            if (VDS.Utils.VDSCenter.Vehicle != null)
            {
                // When a vehicle is loaded, the final text goes through the EP11 renaming helper
                // with the current InternalModel, so the ECU name can differ by model.
                msg = VDS.Utils.EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(VDS.Utils.VDSCenter.Vehicle.InternalModel, sb.ToString());
            }
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, msg);
        }

        /// <summary>
        /// 设置联网失败换件文言信息
        /// </summary>
        private void SetENBOText()
        {
            // Same layout as SetENBNText, but strings 1104 and 1105 take the place of 1102 and
            // 1103 for the failed-online case.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));
            if (currentFamily.Name == "TC")
            {
                sb.AppendLine(VdsString.GetVdsString(2351)); //替换的固件和原厂的一样，做防盗匹配IMMO 只能换新模块
                sb.AppendLine(VdsString.GetVdsString(1104));
                sb.AppendLine(VdsString.GetVdsString(1105).Replace("ECM", "TC"));
            }
            else
            {
                sb.AppendLine(UIChangeEMS2ECM(VdsString.GetVdsString(1101)));
                sb.AppendLine(VdsString.GetVdsString(1104));
                sb.AppendLine(VdsString.GetVdsString(1105));
            }
            string msg = sb.ToString();
            if (VDS.Utils.VDSCenter.Vehicle != null)
            {
                msg = VDS.Utils.EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(VDS.Utils.VDSCenter.Vehicle.InternalModel, sb.ToString());
            }
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, msg);
        }

        /// <summary>
        /// 设置联网失败以外换件文言信息
        /// </summary>
        private void SetEOBNText()
        {
            // Only the second line depends on the family, 2352 for TC and 1106 otherwise. Strings
            // 1102 and 1107 follow in both cases.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));
            if (currentFamily.Name == "TC")
            {
                sb.AppendLine(VdsString.GetVdsString(2352)); //替换的固件和原厂的一样，做防盗匹配IMMO 只能换新模块
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1106));
            }
            sb.AppendLine(VdsString.GetVdsString(1102));
            sb.AppendLine(VdsString.GetVdsString(1107));
            string msg = sb.ToString();
            if (VDS.Utils.VDSCenter.Vehicle != null)
            {
                msg = VDS.Utils.EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(VDS.Utils.VDSCenter.Vehicle.InternalModel, sb.ToString());
            }
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, msg);
        }

        /// <summary>
        /// 只换ECM的情况
        /// </summary>
        private void SetENText()
        {
            // Unlike the builders above, there is no TC branch and no EP11 renaming. lblEBTitle
            // and label4 are set directly rather than through ThreadSafetyUIHelper, so this must
            // run on the UI thread.
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));
            sb.AppendLine(VdsString.GetVdsString(1101));
            sb.AppendLine(VdsString.GetVdsString(3136));
            string msg = sb.ToString();
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, msg);
            lblEBTitle.Text = VdsString.GetVdsString(3127);
            label4.Text = VdsString.GetVdsString(3127);
        }

        private void SetGNENText()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));
            sb.AppendLine(VdsString.GetVdsString(1101));
            // A fixed string, not looked up through VdsString like the other lines.
            sb.AppendLine("GIM 模块为新模块");
            // The shared strings name BCM, so "BCM" is replaced by "GIM" for the GIM variants. The
            // titles below get the same replacement.
            sb.AppendLine(VdsString.GetVdsString(1103).Replace("BCM", "GIM"));
            string msg = sb.ToString();
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, msg);
            lblEBTitle.Text = VdsString.GetVdsString(1119).Replace("BCM", "GIM");
            label4.Text = VdsString.GetVdsString(1119).Replace("BCM", "GIM");
        }

        /// <summary>
        /// Same as SetGNENText, but with strings 1106 and 1107 in place of 1101 and 1103.
        /// </summary>
        private void SetGNEOText()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));
            sb.AppendLine(VdsString.GetVdsString(1106));
            sb.AppendLine("GIM 模块为新模块");
            sb.AppendLine(VdsString.GetVdsString(1107).Replace("BCM", "GIM"));
            string msg = sb.ToString();
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, msg);
            lblEBTitle.Text = VdsString.GetVdsString(1119).Replace("BCM", "GIM");
            label4.Text = VdsString.GetVdsString(1119).Replace("BCM", "GIM");
        }

        /// <summary>
        /// Uses string 2619 for the third line and adds string 1105 unchanged, with no BCM-to-GIM
        /// replacement in the tip body.
        /// </summary>
        private void SetGOENText()
        {
            var sb = new System.Text.StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));
            sb.AppendLine(VdsString.GetVdsString(1101));
            sb.AppendLine(VdsString.GetVdsString(2619));
            sb.AppendLine(VdsString.GetVdsString(1105));
            string msg = sb.ToString();
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, msg);
            lblEBTitle.Text = VdsString.GetVdsString(1119).Replace("BCM", "GIM");
            label4.Text = VdsString.GetVdsString(1119).Replace("BCM", "GIM");
        }

        /// <summary>
        /// Goto the start up.
        /// </summary>
        private void GotoStartup()
        {
            // Resets the whole control to its starting state. Several of these lines set
            // properties directly, so this must run on the UI thread.
            vdsButtonNext.Text = VdsString.GetVdsString(268);
            vdsButtonExit.Visible = true;
            myTabControlIPK.SelectTab("tabPage1");
            
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB1");
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEB, "tabPageEB1");
            
            GotoMainPageAndWriteRawData();
            myTabControlMain.SelectTab("tabPageMain");
            // Clears the ECU selection, so vdsButtonEBNext_Click cannot run its family lookup
            // until a row is chosen again.
            myTableECU.SelectedIndex = -1;
            
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonReplaceECU,false);
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonReplaceECU, VdsString.GetVdsString(24));
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBNext, true);
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBExit, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBExit, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEBExit, true);
        }

        /// <summary>
        /// Moves the IPK flow to tabPage2 with Next disabled and Exit hidden, so the user cannot
        /// leave while the step runs.
        /// </summary>
        private void GotoInitPage()
        {
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, false);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage2");
        }

        private void GoInitAuthoPage()
        {
            // 获解授权码界面UI
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
            // Makes the save and export buttons visible for the authorization page.
            // GotoBackAuthoInfo hides them again.
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, true);
            ThreadSafetyUIHelper.ChangeControlText(txtAuthorizeCodes, "");
            SetRBApplyAgainChecked(false);
            SetRBAuthorizeAgainChecked(false);
        }

        private void GotoAuthoErrorInfo(string message)
        {
            // Stops the strong log with false, as the other failure and back paths do. Only
            // GotoResultPage passes true.
            VDSCore.StrongLogManager.StopLog(false);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);

            // The first pair of text updates is overwritten by the second pair below. For EP11,
            // the second pair carries the text renamed by the EP11 helper, and for other models
            // both pairs are the same.
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonEorBNext, VdsString.GetVdsString(24));
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip5, message);
            var bnString = VdsString.GetVdsString(24);
            var lblstring = message;
            if (VDS.Utils.VDSCenter.Vehicle != null && VDS.Utils.VDSCenter.Vehicle.InternalModel == EP11Name)
            {
                bnString = VDS.Utils.EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, bnString);
                lblstring = VDS.Utils.EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, message);
            }
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonEorBNext, bnString);
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip5, lblstring);
            // tabPageEorB5 is the page on which vdsButtonEorBNext_Click sends the user back to the
            // main page.
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB5");
        }

        private void GotoBackAuthoInfo()
        {
            // Both step tab controls go back to their first pages, so the next replacement starts
            // from the beginning.
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB1");
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEB, "tabPageEB1");
            
            GotoMainPageAndWriteRawData();

            // The same helper runs again at the end, after the button states change.
            TabLogicJumpHelper.UILogicOfProgramAndCode();
            
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, "tabPageMain");
            
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonEorBNext, VdsString.GetVdsString(268));
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonEBNext, VdsString.GetVdsString(268));
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEBExit, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, true);
            // Hides the save and export buttons that GoInitAuthoPage showed.
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBNext, true);
            TabLogicJumpHelper.UILogicOfProgramAndCode();
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Error exit for the IPK flow. It also re-enables VDSCenter.VDSForm before the log is
        /// stopped.
        /// </summary>
        private void GotoErrorInfo()
        {
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonNext, VdsString.GetVdsString(24));
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonExit, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage1");
            
            GotoMainPageAndWriteRawData();

            TabLogicJumpHelper.UILogicOfProgramAndCode();
            
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, "tabPageMain");
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Shows the message on tabPage3 with Exit hidden, so only the Next button (text 24) leads
        /// on.
        /// </summary>
        private void GotoMessageInfo(string message)
        {
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonNext,VdsString.GetVdsString(24));
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonNext, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
            ThreadSafetyUIHelper.ChangeControlText(lblReason1, message);
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage3");
            VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// The only navigation helper that stops the log with true. It shows tabPageEorB6, where
        /// Next returns to the main page.
        /// </summary>
        private void GotoResultPage(string message)
        {
            VDSCore.StrongLogManager.StopLog(true);
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonEorBNext, VdsString.GetVdsString(24));
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, true);
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip6, message);

            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB6");
        }

        /// <summary>
        /// 写VIN到BCM
        /// </summary>
        /// <param name="emsFamily"></param>
        /// <param name="emsECU"></param>
        private bool WriteVINToECU_BP13(Family emsFamily, ECU emsECU,out int ShowMain)
        {
            // Steps in order: begin a transaction, send "1085", unlock with the 2705/2706 seed-key
            // pair using algorithm 3, write the VIN as hex with prefix "3B90", and then send
            // "1101". Any failed step returns false straight away, and the finally block still
            // ends the transaction.
            ShowMain = 0;
            
            try
            {
                var galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult, emsECU.Name))
                {
                    // ShowMain 1 means the middleware check itself failed. A readable result with
                    // a non-zero galberaResult leaves ShowMain at 0, so callers can tell the two
                    // apart.
                    ShowMain = 1;
                    return false;
                }
                if (galberaResult.galberaResult != 0)
                {
                    return false;
                }

                var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "1085", false);
                if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult, emsECU.Name))
                {
                    ShowMain = 1;
                    return false;
                }
                if (galberaHexaResult.galberaResult != 0)
                {
                    return false;
                }

                var sp = new SecurityProperty
                {
                    Name = "SeedKeyNewBCMCon",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2706",
                    ReqSeed = "2705",
                    AlgorithmNum = 3
                };
                // The property has to be set on ActionEcu before SetSeedKey runs with the same
                // object. A failed unlock sets ShowMain to 1.
                emsFamily.ActionEcu.SetSecurityProperty(sp);
                var result_SPCheck = emsFamily.ActionEcu.SetSeedKey(sp);
                if (!result_SPCheck)
                {
                    ShowMain = 1;
                    return false;
                }
                //写VIN
                var writeVinResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "3B90" + VDSCenter.HexASCIIStr2Sixteen(_vin), false);
                // The VIN payload is _vin converted by HexASCIIStr2Sixteen and appended to the
                // request prefix.
                if (!MiddleWareHelper.CheckHexaResult(writeVinResult, emsECU.Name))
                {
                    ShowMain = 1;
                    return false;
                }
                if (writeVinResult.galberaResult != 0)
                {
                    return false;
                }
                // The result of this last request is not examined. The method returns true once
                // the VIN write has passed.
                VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "1101", false);
            }
            finally
            {
                // Runs on every return path, including the early false returns. It ends the
                // transaction using emsFamily.ActionEcu.Name.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }

            return true;
        }

        private bool WriteVINToECU_ZP11(Family emsFamily, ECU emsECU, out int ShowMain)
        {
            // Differs from the BP13 variant: there is no "1085" step, the unlock uses the
            // 2701/2702 pair with algorithm 2, the VIN prefix is "2EF190", and success depends
            // only on CheckHexaResult passing.
            ShowMain = 0;

            try
            {
                var galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult, emsECU.Name))
                {
                    ShowMain = 1;
                    return false;
                }
                if (galberaResult.galberaResult != 0)
                {
                    return false;
                }

                var sp = new SecurityProperty
                {
                    Name = "SeedKeyNewBCMCon",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 2
                };
                emsFamily.ActionEcu.SetSecurityProperty(sp);
                var result_SPCheck = emsFamily.ActionEcu.SetSeedKey(sp);
                if (!result_SPCheck)
                {
                    ShowMain = 1;
                    // On a failed unlock this variant also sends the UI back to the main page
                    // itself before returning false.
                    GotoBackAuthoInfo();
                    return false;
                }

                //写VIN
                var writeVinResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "2EF190" + VDSCenter.HexASCIIStr2Sixteen(_vin), false);
                if (!MiddleWareHelper.CheckHexaResult(writeVinResult, emsECU.Name))
                {
                    ShowMain = 1;
                    return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsFamily.ActionEcu.Name);
            }

            return true;
        }


        /// <summary>
        /// 防盗编程.
        /// 读状态字判断是否已经是防盗状态，做防盗篇程。
        /// 此方法不用于BCM替换。
        /// </summary>
        private bool ImmoStep(Family emsFamily, Family bcmFamily, ECU emsECU, ECU bcmECU, string pin, ImmoType immoType,  out bool result_temp, out int needToMainFrom)
        {
            // Passes a null conf, so the EMS side falls back to the emsSAConf field.
            return ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, pin, immoType, null, out result_temp, out needToMainFrom);
        }

        /// <summary>
        /// 防盗编程.
        /// 读状态字判断是否已经是防盗状态，做防盗篇程
        /// </summary>
        private bool ImmoStep(Family emsFamily,
            Family bcmFamily,
            ECU emsECU,
            ECU bcmECU,
            string pin,
            ImmoType immoType,
            ECUSAConf conf,
            out bool result_temp, out int needToMainFrom)
        {
            // Needs VDSCenter.Vehicle to be set. The slice-log name comes from
            // DateTime.Now.ToString, using a format made of the model, the VIN and a
            // yyyyMMddHHmmss timestamp, and it lands under VDSCore.OverallDirectory.
            string strRawData_Filepath = VDSCore.OverallDirectory + $@"\{DateTime.Now.ToString(VDSCenter.Vehicle.InternalModel + "_" + VDSCenter.Vehicle.VIN + "_yyyyMMddHHmmss") + "_IMMO_Slice.log"}";
            needToMainFrom = 0;
            result_temp = false;
            var result = false;

            // Both sides get the same PIN, the same _vin and the vehicle FK. They differ only in
            // family, ECU name and security-access config.
            var SyncParam = new GALBERAImmoSyncConf();
            SyncParam.strRawdataFilePath = strRawData_Filepath;
            SyncParam.BCM = new GALBERAImmoECUConf();
            SyncParam.EMS = new GALBERAImmoECUConf();
            SyncParam.BCM.FamilyTar = bcmFamily.Name;
            SyncParam.BCM.NameTar = bcmECU.Name;
            SyncParam.BCM.PINTar = pin;
            SyncParam.BCM.VINTar = _vin;
            SyncParam.BCM.FKTar = VDSCenter.Vehicle.FK;
            // Matches the models that vdsButtonEBNext_Click sends to replaceGIMAndEMSForBP11.
            // Every other model uses bcmSAConf for the body side.
            if (VDSCenter.Vehicle.InternalModel == "BP11" || VDSCenter.Vehicle.InternalModel == "MG7L" ||
                VDSCenter.Vehicle.InternalModel == "MG708" || VDSCenter.Vehicle.InternalModel == "MG709")
            {
                SyncParam.BCM.SAConf = gimSAConf;
            }
            else
            {
                SyncParam.BCM.SAConf = bcmSAConf;
            }
            SyncParam.EMS.FamilyTar = emsFamily.Name;
            SyncParam.EMS.NameTar = emsECU.Name;
            SyncParam.EMS.PINTar = pin;
            SyncParam.EMS.VINTar = _vin;
            SyncParam.EMS.FKTar = VDSCenter.Vehicle.FK;
            // A config given by the caller overrides the emsSAConf field for this call only.
            if (conf == null)
            {
                SyncParam.EMS.SAConf = emsSAConf;
            }
            else 
            {
                SyncParam.EMS.SAConf = conf;
            }
            
            SyncParam.ImmoValue = immoType;
            // Records the slice-log path in the strong log before the pairing starts.
            VDSCore.StrongLogManager.AppendRawData("FFFFFFFF", "FFFFFFFF", new string[] { SyncParam.strRawdataFilePath });
            var Manager = new ImmoManager();
            // Initialize must run with the InternalModel before GALBERAImmoSync.
            Manager.Initialize(VDSCenter.Vehicle.InternalModel);
            var galberaResult = Manager.GALBERAImmoSync(SyncParam);
            // A failed middleware check sets result_temp, which tells the caller the pairing never
            // ran to an answer. A non-zero galberaResult that gets past the check only returns false
            // and leaves result_temp false.
            if (!MiddleWareHelper.CheckResultIMMO(galberaResult, SyncParam.BCM.NameTar + "|" + SyncParam.EMS.NameTar, out needToMainFrom))
            {
                result_temp = true;
                result = false;
                return result;
            }
            // Past the check, only a galberaResult of exactly 0 counts as success.
            if (galberaResult.galberaResult == 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// 判读读状态字判断是否已经是防盗状态。
        /// </summary>
        private bool CheckStatusBP13(Family emsFamily, ECU emsECU, out int needToMainFrom)
        {
            // Returns true only if every step passes and bit 0 of the status byte is clear.
            // needToMainFrom records the failed check: 1 for the transaction check, 2 for the
            // unlock, 3 for the read check. A non-zero result that passes its check, or a status
            // bit already set, leaves it at 0.
            needToMainFrom = 0;
            try
            {
                var galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult, emsECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }
                if (galberaResult.galberaResult != 0)
                {
                    return false;
                }

                var sp = new SecurityProperty
                {
                    Name = "SeedKeyNewBCMCon",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "270A",
                    ReqSeed = "2709",
                    AlgorithmNum = 4
                };
                emsFamily.ActionEcu.SetSecurityProperty(sp);
                var result_SPCheck = emsFamily.ActionEcu.SetSeedKey(sp);
                if (!result_SPCheck)
                {
                    needToMainFrom = 2;
                    return false;
                }

                var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "2155", false);
                if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult, emsECU.Name))
                {
                    needToMainFrom = 3;
                    return false;
                }
                if (galberaHexaResult.galberaResult != 0)
                {
                    return false;
                }
                // Takes hex characters 38–39, the twentieth byte, so the response needs at least
                // 40 characters. For example, "05" gives 5, which has bit 0 set, so the method
                // returns false; "04" gives 4, so it goes on to return true.
                var state = Convert.ToInt32(galberaHexaResult.hexaString.Substring(38, 2), 16);
                if ((state & 1) == 1)
                {
                    //已经设置多钥匙特征值
                    return false;
                }
            }
            finally
            {
                // Ends the transaction with emsECU.Name on every path. A parse exception from the
                // status read still passes through here.
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }

            return true;
        }

        /// <summary>
        /// 判读读状态字判断是否已经是防盗状态。
        /// </summary>
        private bool CheckStatusBP12(Family emsFamily, ECU emsECU, out int needToMainFrom)
        {
            // Same flow and needToMainFrom codes as CheckStatusBP13. The only difference is where
            // the unlock parameters come from.
            needToMainFrom = 0;
            try
            {
                var galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult, emsECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }
                if (galberaResult.galberaResult != 0)
                {
                    return false;
                }

                // Takes the seed-key parameters from emsInfo, which vdsButtonEBNext_Click fills
                // through GetReplaceInfo. emsInfo must therefore be non-null before this runs.
                var sp = emsInfo.SecurityProperty;
                emsFamily.ActionEcu.SetSecurityProperty(sp);
                var resultSpcheck = emsFamily.ActionEcu.SetSeedKey(sp);
                if (!resultSpcheck)
                {
                    needToMainFrom = 2;
                    return false;
                }

                var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, "2155", false);
                if (!MiddleWareHelper.CheckHexaResult(galberaHexaResult, emsECU.Name))
                {
                    needToMainFrom = 3;
                    return false;
                }
                if (galberaHexaResult.galberaResult != 0)
                {
                    return false;
                }
                // Same status byte and bit 0 test as the BP13 check. For example, "01" means the
                // value is already set and the method returns false.
                var state = Convert.ToInt32(galberaHexaResult.hexaString.Substring(38, 2), 16);
                if ((state & 1) == 1)
                {
                    //已经设置多钥匙特征值
                    return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
            }

            return true;
        }
    }
}
