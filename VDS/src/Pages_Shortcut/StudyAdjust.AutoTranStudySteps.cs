/*
 * Runs a multi-page wizard that walks the user through transmission control module procedures
 * (clutch, accumulator, derailleur self-learning and deleting stored TCM data) and runs the
 * diagnostic sequences behind them. The selected procedure is held in tpAtStdyPageName, and the
 * counters iAtStdyDrllr and iAtStdyDelTCMData record which step of a multi-click procedure comes
 * next, so each Next click both changes the text and advances or runs a step. Every execution
 * method looks up the "TCM" family, calls Connect and usually SecurityAccess, sends a start
 * request ("3101…") and then a result request ("3103…"), and shows modal prompts and countdowns in
 * between. Each one ends the ECU transaction in its finally block. Before/after values are read
 * through a dialog callback that shares state with its caller through the fields pFamily2,
 * tcmDisplay2 and BeforeOrAfter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VDS.ComFunctions;
using VDS.Common.Forms;
using VDS.Common.Tools;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.FuncComponent;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Builds the welcome-page text for the procedure chosen on the selection page, then shows
        /// the welcome tab. The derailleur and delete-TCM branches reset their step counters to 0,
        /// so each new visit restarts their Next sequence from the first step.
        /// </summary>
        private void btnAtStdySelectNext_Click(object sender, EventArgs e)
        {
            //把表格设置会默认值
            SetTableLayoutPanelWidth(30, 40, 30);
            // If the page name matches none of the four branches, this stays empty and the welcome
            // label is cleared.
            string strText = string.Empty;
            if (tpAtStdyPageName.Equals("tpAtStdyClutch"))
            {
                // The clutch branch formats the same template as the accumulator branch, with "15"
                // here and "35" there.
                strText = new StringBuilder()
                   .Append(string.Format(VdsString.GetVdsString(2785), "15"))
                   .Append(VdsString.GetVdsString(2786))
                   .Append(VdsString.GetVdsString(2671))
                   .ToString();
            }
            else if (tpAtStdyPageName.Equals("tpAtStdyAcmltor"))
            {
                strText = new StringBuilder()
                    .Append(string.Format(VdsString.GetVdsString(2785), "35"))
                    .Append(VdsString.GetVdsString(2787))
                    .Append(VdsString.GetVdsString(2672))
                    .ToString();
            }
            else if (tpAtStdyPageName.Equals("tpAtStdyDrllr"))
            {
                // Only the derailleur welcome page overrides the default 30/40/30 column split set
                // at the top of the method.
                SetTableLayoutPanelWidth(40, 40, 20);
                strText = new StringBuilder()
                    .AppendLine(VdsString.GetVdsString(2673))
                    .AppendLine()
                    .AppendLine(VdsString.GetVdsString(2674))
                    .AppendLine(VdsString.GetVdsString(616))
                    .ToString();
                // btnAtStdyWelcomeNext_Click reads this counter; 0 means its first click only
                // swaps the welcome text.
                iAtStdyDrllr = 0;
            }
            else if (tpAtStdyPageName.Equals("tpAtStdyDelTCMData"))
            {
                strText = new StringBuilder()
                    .AppendLine(VdsString.GetVdsString(2675))
                    .AppendLine(VdsString.GetVdsString(2676))
                    .ToString();
                // Step 0 of the delete-TCM sequence in btnAtStdyWelcomeNext_Click shows the item
                // selection content.
                iAtStdyDelTCMData = 0;
            }
            lblAtStdyWelcomeContent.Text = strText;
            // This runs for every branch, including the one with empty text.
            myTCAutoTranResetStudyVal.SelectTab("tpAtStdyWelcome");
        }

        /// <summary>
        /// Leaves the procedure and returns the UI to its starting state.
        /// AtStdyDrllrjoggleSelfExcute also calls it with null arguments after a successful run.
        /// </summary>
        private void btnAtStdyExit_Click(object sender, EventArgs e)
        {
            // Switches tabs before clearing the radio buttons, so the selection page is already
            // showing when they are unchecked.
            GotoAutoTranResetStudyValExitZP11();
            rdoAtStdyClutch.Checked = false;
            rdoAccumulatorStaleness.Checked = false;
            rdoDerailleurStudyBySelf.Checked = false;
            rdoReadNewClutchParam.Checked = false;
            // All five procedure radio buttons are cleared, so no procedure stays preselected on
            // the next visit.
            rdoDeleteTCMData.Checked = false;
            // 停止Log记录
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
            // The prompt exit button is made visible again after logging has been stopped.
            btnAtStdyPromptExit.Visible = true;
        }

        /// <summary>
        /// 不做任何通信 挨个删除任何设置
        /// ZP11自动变速器总线标定更新退出
        /// </summary>
        private void GotoAutoTranResetStudyValExitZP11()
        {
            // The outer tab is changed first, then the inner wizard is reset to its selection
            // page, so the next entry starts from the beginning.
            myTabControl1.SelectTab("tabPageMain");
            myTCAutoTranResetStudyVal.SelectTab("tpAtStdySelect");
            TabLogicJumpHelper.UILogicOfShortcut(true);
        }

        /// <summary>
        /// 设置表格宽度
        /// </summary>
        private void SetTableLayoutPanelWidth(float columnFirst, float columnSecond, float columnThird)
        {
            // The panel must already have at least three column styles, because existing entries
            // are replaced by index. Callers pass percentages that add up to 100 (30+40+30 or
            // 40+40+20).
            tableLayoutPanel15.ColumnStyles[0] = new System.Windows.Forms.ColumnStyle(SizeType.Percent, columnFirst);
            tableLayoutPanel15.ColumnStyles[1] = new System.Windows.Forms.ColumnStyle(SizeType.Percent, columnSecond);
            tableLayoutPanel15.ColumnStyles[2] = new System.Windows.Forms.ColumnStyle(SizeType.Percent, columnThird);
        }

        /// <summary>
        /// Handles each Next click on the welcome page. Clutch and accumulator fill their content
        /// label and fall through to the final SelectTab. The derailleur and delete-TCM branches
        /// act as small state machines keyed by their counters.
        /// </summary>
        private void btnAtStdyWelcomeNext_Click(object sender, EventArgs e)
        {
            // Every welcome-page step uses the 40/40/20 split, whichever procedure is active.
            SetTableLayoutPanelWidth(40, 40, 20);
            if (tpAtStdyPageName.Equals("tpAtStdyClutch"))
            {
                lblAtStdyClutchExcContent.Text = new StringBuilder()
                    .AppendLine(VdsString.GetVdsString(2677))
                    .AppendLine(VdsString.GetVdsString(2678))
                    .AppendLine(VdsString.GetVdsString(2679))
                    .AppendLine(VdsString.GetVdsString(2680))
                    .AppendLine(VdsString.GetVdsString(2681))
                    .AppendLine(VdsString.GetVdsString(2682))
                    .ToString();
            }
            else if (tpAtStdyPageName.Equals("tpAtStdyAcmltor"))
            {
                // The accumulator page receives exactly the same six lines as the clutch page;
                // only the target label differs.
                lblAtStdyAcmltorContent.Text = new StringBuilder()
                    .AppendLine(VdsString.GetVdsString(2677))
                    .AppendLine(VdsString.GetVdsString(2678))
                    .AppendLine(VdsString.GetVdsString(2679))
                    .AppendLine(VdsString.GetVdsString(2680))
                    .AppendLine(VdsString.GetVdsString(2681))
                    .AppendLine(VdsString.GetVdsString(2682))
                    .ToString();
            }
            else if (tpAtStdyPageName.Equals("tpAtStdyDrllr"))
            {
                // 页面跳转“离合器学习下一步1”
                if (iAtStdyDrllr.Equals(0))
                {
                    // Derailleur trace: with the counter at 0, the first click replaces the
                    // welcome text and sets 1, and the second click shows the next text and sets
                    // 2. The third click runs the gear-box routine.
                    lblAtStdyWelcomeContent.Text = new StringBuilder()
                        .Append(VdsString.GetVdsString(2788))
                        .Append(VdsString.GetVdsString(2683))
                        .ToString();
                    iAtStdyDrllr = 1;
                    // Every derailleur branch returns, so this procedure never reaches the
                    // SelectTab at the end of the method.
                    return;
                }
                // 页面跳转“自学习2”
                if (iAtStdyDrllr.Equals(1))
                {
                    lblAtStdyWelcomeContent.Text = new StringBuilder()
                        .AppendLine(VdsString.GetVdsString(2684))
                        .AppendLine(VdsString.GetVdsString(2677))
                        .AppendLine(VdsString.GetVdsString(691))
                        .AppendLine(VdsString.GetVdsString(2680))
                        .AppendLine(VdsString.GetVdsString(2682))
                        .AppendLine(VdsString.GetVdsString(2685))
                        .AppendLine(VdsString.GetVdsString(2686))
                        .ToString();
                    iAtStdyDrllr = 2;
                    return;
                }
                // 执行'自学习执行进度'
                if (iAtStdyDrllr.Equals(2))
                {
                    // Step 2 runs the gear-box routine and does not change the counter here. The
                    // method itself never moves the counter from 2 to 3.
                    AtStdyDrllrGearBoxSelfExcute();
                    return;
                }
                // 页面跳转'离合器学习1'
                if (iAtStdyDrllr.Equals(3))
                {
                    lblAtStdyWelcomeContent.Text = new StringBuilder()
                        .AppendLine(VdsString.GetVdsString(2677))
                        .AppendLine(VdsString.GetVdsString(2688) + "，" + VdsString.GetVdsString(691))
                        .AppendLine(VdsString.GetVdsString(2678))
                        .AppendLine(VdsString.GetVdsString(2679))
                        .AppendLine(VdsString.GetVdsString(2687))
                        .ToString();
                    iAtStdyDrllr = 4;
                    return;
                }
                // 执行'离合器学习执行进度'
                if (iAtStdyDrllr.Equals(4))
                {
                    // Step 4 runs the clutch learning sequence. Any counter value above 4 falls
                    // through to the bare return and the click does nothing.
                    AtStdyDrllrjoggleSelfExcute();
                    return;
                }
                return;
            }
            else if (tpAtStdyPageName.Equals("tpAtStdyDelTCMData"))
            {
                // 页面跳转“提示1”
                if (iAtStdyDelTCMData.Equals(0))
                {
                    // Step 0 does not return: after preselecting "delete all" and running its
                    // change handler with null arguments, control reaches the final SelectTab,
                    // which opens the tpAtStdyDelTCMData page.
                    lblAtStdyDelTCMDataSelectContent.Text = VdsString.GetVdsString(2689);
                    rdoDelAllCount.Checked = true;
                    RdoAtStdyDelTcmData_CheckedChange(null, null);
                }
                // 执行'离合器适应值强制归零'
                else if (iAtStdyDelTCMData.Equals(1))
                {
                    // Step 1 runs a single routine, using the code held in strExcuteCode.
                    AtStdyDelTcmItem(strExcuteCode);
                    return;
                }
                // 页面跳转计量参数展示。
                else if (iAtStdyDelTCMData.Equals(2))
                {
                    // Step 2 only displays the values already held in tcmDisplay; it does not talk
                    // to the ECU.
                    ShowTCMDataInfo(tcmDisplay);
                    myTCAutoTranResetStudyVal.SelectTab("tpAtStdyTCMDisplay");
                    btnAtStdyWelcomeExit.Visible = true;
                    return;
                }
                // 执行'删除TCM所有值'
                else if (iAtStdyDelTCMData.Equals(3))
                {
                    // Both buttons are disabled before the long run. AtStdyDelTcmAllData
                    // re-enables them on its early family check and in its finally block.
                    btnAtStdyWelcomeExit.Enabled = btnAtStdyWelcomeNext.Enabled = false;
                    AtStdyDelTcmAllData();
                    return;
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }
            // Reached only by the clutch, accumulator and delete-TCM step 0 paths.
            myTCAutoTranResetStudyVal.SelectTab(tpAtStdyPageName);
        }

        /// <summary>
        /// 删除TCM所有值
        /// </summary>
        private void AtStdyDelTcmAllData()
        {
            // Runs the delete routine for every item code in turn, each in its own session, then
            // shows a before/after table of the TCM values.
            string strError = string.Empty;
            string strResult = string.Empty;
            Family pFamily = QueryFamilyByName("TCM");
            if (CheckFamilyIsNotNull(pFamily, strError).Equals(false))
            {
                MyTBAtStdyExcuteFailed(strError);
                // This early return happens before the try block, so the finally block would not
                // re-enable the buttons; it is done here instead.
                btnAtStdyWelcomeExit.Enabled = btnAtStdyWelcomeNext.Enabled = true;
                return;
            }
            // Uses the full display model; AtStdyDelTcmItem filters it down to one execution code.
            tcmDisplay = InitTCMDisplayModel();
            try
            {
                // Returns inside this try block still pass through finally, which ends the
                // transaction and re-enables the buttons.
                if (Connect(pFamily, out strError).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                if (SecurityAccess(pFamily, out strError).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                // true stores the readings as the before-deletion values.
                tcmDisplay = QueryExcuteValue(pFamily, tcmDisplay, true);
                //等待对话框关闭
                using (MyMessageBox8 msgWait = new MyMessageBox8(VdsString.GetVdsString(3153)))
                {
                    MyFlatForm.showTransparentForm(msgWait);
                }
                // Each two-character code is appended to "31010210" for the start request and to
                // "31030210" for the result request. For example, "0A" produces "310102100A" and
                // "310302100A".
                List<DelTCMChildren> lstrResult = new List<DelTCMChildren>
                {
                    new DelTCMChildren{DicXXCode = "00", DicName = VdsString.GetVdsString(2690)},
                    new DelTCMChildren{DicXXCode = "01", DicName = VdsString.GetVdsString(2691)},
                    new DelTCMChildren{DicXXCode = "02", DicName = VdsString.GetVdsString(2692)},
                    new DelTCMChildren{DicXXCode = "03", DicName = VdsString.GetVdsString(2693)},
                    new DelTCMChildren{DicXXCode = "05", DicName = VdsString.GetVdsString(2694)},
                    new DelTCMChildren{DicXXCode = "06", DicName = VdsString.GetVdsString(2695)},
                    new DelTCMChildren{DicXXCode = "07", DicName = VdsString.GetVdsString(2696)},
                    new DelTCMChildren{DicXXCode = "08", DicName = VdsString.GetVdsString(2697)},
                    new DelTCMChildren{DicXXCode = "09", DicName = VdsString.GetVdsString(2698)},
                    new DelTCMChildren{DicXXCode = "0A", DicName = VdsString.GetVdsString(588)}};
                // A failure of one item does not stop the loop. Only a failed reconnect or
                // security access aborts the remaining items and the summary.
                foreach (DelTCMChildren lst in lstrResult)
                {
                    try
                    {
                        // The start reply only has to begin with "71010210". A negative response
                        // here is only shown to the user, and the countdown and result request
                        // still follow.
                        SendHexaBase(pFamily, String.Format("31010210{0}", lst.DicXXCode), "71010210", CompareStringStartsWith, out strError, ref strResult);
                    }
                    catch (NegativeResponseException ex)
                    {
                        using (MyMessageBox2 msgYN2 = new MyMessageBox2(ex.Message))
                        {
                            msgYN2.buttonConfirm.Text = VdsString.GetVdsString(24);
                            MyFlatForm.showTransparentForm(msgYN2);
                        }
                    }
                    // The same count is formatted into the countdown prompt that is passed
                    // FireCountDown.
                    maxCountDownNumber = 10;
                    using (countDownForm = new MyMessageBox8(String.Format(VdsString.GetVdsString(2700), lst.DicName) + "，" + String.Format(VdsString.GetVdsString(2701), maxCountDownNumber), FireCountDown))
                    {
                        MyFlatForm.showTransparentForm(countDownForm);
                    }
                    // Cleared so the "FF" check below sees only the reply to this result request,
                    // not the earlier start reply.
                    strResult = string.Empty;
                    try
                    {
                        Thread.Sleep(50);
                        // Success needs the exact reply "7103021000". An exact "71030210FF"
                        // records a failure message naming the item.
                        if (SendHexaBase(pFamily, String.Format("31030210{0}", lst.DicXXCode), "7103021000", CompareStringEquals, out strError, ref strResult).Equals(true))
                        {
                            lst.ExcuteResult = true;
                        }
                        else if (strResult.Equals("71030210FF"))
                        {
                            lst.Message = String.Format(VdsString.GetVdsString(2699), lst.DicName);
                            lst.ExcuteResult = false;
                        }
                    }
                    catch (NegativeResponseException ex)
                    {
                        lst.ExcuteResult = false;
                        lst.Message = ex.Message;
                    }
                    // Each item ends its transaction and is then reconnected and granted security
                    // access again, so the next code starts in a fresh session.
                    VDSCore.MiddleWare.SAICECUEndTransaction(pFamily.Name, pFamily.ActionEcu.Name);
                    FireCycle(10, 10);
                    if (Connect(pFamily, out strError).Equals(false))
                    {
                        MyTBAtStdyExcuteFailed(strError);
                        return;
                    }
                    if (SecurityAccess(pFamily, out strError).Equals(false))
                    {
                        MyTBAtStdyExcuteFailed(strError);
                        return;
                    }
                }
                //失败
                if (lstrResult.Any(p => p.ExcuteResult.Equals(false)))
                {
                    StringBuilder msgsRes = new StringBuilder();
                    foreach (string msg in lstrResult.Where(p => p.ExcuteResult.Equals(false)).Select(p => p.Message).ToArray())
                    {
                        msgsRes.AppendLine(msg);
                    }
                    using (MyMessageBox8 msgYN = new MyMessageBox8(msgsRes.ToString()))
                    {
                        MyFlatForm.showTransparentForm(msgYN);
                    }
                }
                // false writes the readings into the after-deletion values, so the table can show
                // both columns side by side.
                tcmDisplay = QueryExcuteValue(pFamily, tcmDisplay, false);
                ShowTCMDataInfo(tcmDisplay);
                myTCAutoTranResetStudyVal.SelectTab("tpAtStdyTCMDisplay");
            }
            catch (NegativeResponseException ex)
            {
                using (MyMessageBox2 msgYN2 = new MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(msgYN2);
                    MyTBAtStdyExcuteFailed(ex.Message);
                }
            }
            finally
            {
                // Runs on every exit from the try block, including the early returns after a
                // failed connect or security access.
                VDSCore.MiddleWare.SAICECUEndTransaction(pFamily.Name, pFamily.ActionEcu.Name);
                btnAtStdyWelcomeExit.Enabled = btnAtStdyWelcomeNext.Enabled = true;
            }
        }

        /// <summary>
        /// 显示内容
        /// </summary>
        /// <param name="tcmDisplay">对象集合</param>
        public void ShowTCMDataInfo(List<TCMDisplay> tcmDisplay)
        {
            // Builds one five-column row per entry: group, counter name, formatted before value,
            // formatted after value and unit.
            List<TableItem> itemList = new List<TableItem>();
            for (int i = 0; i < tcmDisplay.Count; ++i)
            {
                TCMDisplay data = tcmDisplay[i];

                if (tcmDisplay != null)
                {
                    TableItem item = new TableItem(5);
                    item.setText(0, data.GroupName);
                    item.setText(1, data.CounterName);
                    item.setText(2, data.OutBfExcuteValue);
                    item.setText(3, data.OutAftExcuteValue);
                    item.setText(4, data.Unit);
                    itemList.Add(item);
                }
            }
            // The rows are handed to the table in the list's order, and horizontal scrolling is
            // enabled afterwards.
            myTableTable.setItems(itemList);
            myTableTable.setHScroll(true);
        }

        /// <summary>
        /// 读取删除执行前后值
        /// </summary>
        /// <param name="pFamily">TCM</param>
        /// <param name="tcmDisplay">读取前后的数据集</param>
        /// <param name="beforeOrAfter">是否是删除前</param>
        /// <returns></returns>
        private List<TCMDisplay> QueryExcuteValue(Family pFamily, List<TCMDisplay> tcmDisplay, bool beforeOrAfter)
        {
            // The dialog callback takes no parameters, so the arguments are stored in fields for
            // the parameterless overload that the dialog is given.
            pFamily2 = pFamily;
            tcmDisplay2 = tcmDisplay;
            BeforeOrAfter = beforeOrAfter;
            using (proComfirm = new MyMessageBox3(VdsString.GetVdsString(190), QueryExcuteValue))
            {
                MyFlatForm.showTransparentForm(proComfirm);
            }
            // Returns the same list reference; its items are updated in place by the callback.
            return tcmDisplay;
        }

        /// <summary>
        /// 读取保存至集合
        /// </summary>
        private void QueryExcuteValue()
        {
            // Reads each entry by its ShortName and writes the result into the before or after
            // slot chosen by BeforeOrAfter. Nothing is read if either stored argument is null.
            if (tcmDisplay2 != null && pFamily2 != null)
            {
                foreach (TCMDisplay tCMD in tcmDisplay2)
                {
                    GALBERAReadParameterResult result = this.GALBERAReadParameterFun(pFamily2, tCMD.ShortName);
                    tCMD.Message = result.message;
                    // The flag is reset for every item regardless of what the read returned.
                    tCMD.IsThrowException = false;
                    if (BeforeOrAfter)
                    {
                        tCMD.BfExcuteValue = result.galberaResult.ToString();
                    }
                    else
                    {
                        tCMD.AftExcuteValue = result.galberaResult.ToString();
                    }
                }
            }
            // The dialog is hidden even when nothing was read, so the waiting prompt still closes.
            if (proComfirm != null)
            {
                ThreadSafetyUIHelper.ChangeControlVisible(proComfirm, false);
            }
            // Clearing the shared fields means a later callback without fresh arguments reads
            // nothing.
            tcmDisplay2 = null;
            pFamily2 = null;
        }

        /// <summary>
        /// Runs one routine, selected by pExcuteCode, with a before/after read around it. Only the
        /// display entries whose ExcuteCode matches are kept, and the list is empty if none match.
        /// </summary>
        private void AtStdyDelTcmItem(string pExcuteCode)
        {
            string strError = string.Empty;
            string strResult = string.Empty;
            // 应为TCM
            Family pFamily = QueryFamilyByName("TCM");
            if (CheckFamilyIsNotNull(pFamily, strError).Equals(false))
            {
                MyTBAtStdyExcuteFailed(strError);
                return;
            }
            // 从TCMDisplay中检索出对应值
            tcmDisplay = InitTCMDisplayModel().Where(p => p.ExcuteCode == pExcuteCode).ToList();
            try
            {
                if (Connect(pFamily, out strError).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                // 获取在TCM中能够查看到的的相关属性值
                tcmDisplay = QueryExcuteValue(pFamily, tcmDisplay, true);
                // SA
                if (SecurityAccess(pFamily, out strError).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                // 启动
                if (SendHexaBase(pFamily, "31010210" + pExcuteCode, "71010210", CompareStringStartsWith, out strError, ref strResult).Equals(false))
                {
                    if (string.IsNullOrEmpty(strError))
                    {
                        strError = String.Format(VdsString.GetVdsString(2699), string.Empty);
                    }
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                maxCountDownNumber = 10;
                using (countDownForm = new MyMessageBox8(String.Format(VdsString.GetVdsString(2701), maxCountDownNumber), FireCountDown))
                {
                    MyFlatForm.showTransparentForm(countDownForm);
                }
                try
                {
                    // Only an exact "71030210FF" reply aborts. Any other mismatch, or a negative
                    // response caught below, still continues to the after-read.
                    if (SendHexaBase(pFamily, String.Format("31030210{0}", pExcuteCode), "7103021000", CompareStringEquals, out strError, ref strResult).Equals(false))
                    {
                        if (string.IsNullOrEmpty(strResult).Equals(false))
                        {
                            if (strResult.Equals("71030210FF"))
                            {
                                MyTBAtStdyExcuteFailed(String.Format(VdsString.GetVdsString(2699), string.Empty));
                                return;
                            }

                        }
                    }
                }
                catch (NegativeResponseException ex)
                {
                    using (MyMessageBox2 msgYN = new MyMessageBox2(ex.Message))
                    {
                        msgYN.buttonConfirm.Text = VdsString.GetVdsString(24);
                        MyFlatForm.showTransparentForm(msgYN);
                    }
                }
                // The transaction is ended and the session reconnected without a new security
                // access before the after values are read.
                FireCycle(15, 5);
                VDSCore.MiddleWare.SAICECUEndTransaction(pFamily.Name, pFamily.ActionEcu.Name);
                if (Connect(pFamily, out strError).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                //执行结束后，再读取执行后数据
                tcmDisplay = QueryExcuteValue(pFamily, tcmDisplay, false);
                ShowTCMDataInfo(tcmDisplay);
                myTCAutoTranResetStudyVal.SelectTab("tpAtStdyTCMDisplay");
            }
            catch (NegativeResponseException ex)
            {
                using (MyMessageBox2 msgYN = new MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(msgYN);
                    MyTBAtStdyExcuteFailed(ex.Message);
                }
            }
            finally
            {
                // On the success path the transaction is ended here a second time, after the
                // earlier end before reconnecting.
                VDSCore.MiddleWare.SAICECUEndTransaction(pFamily.Name, pFamily.ActionEcu.Name);//清除诊断仪安通（添加公匹诊断权限的一个diagsession）
            }
        }

        //离合器学习ECO
        private void AtStdyDrllrjoggleSelfExcute()
        {
            // Clutch learning: connect, refuse to start while any of the listed trouble codes is
            // reported, unlock, start the routine, then poll its result until success or the retry
            // limit.
            string strError = string.Empty;
            string strResult = string.Empty;
            Family pFamily = QueryFamilyByName("TCM");
            if (CheckFamilyIsNotNull(pFamily, strError).Equals(false))
            {
                MyTBAtStdyExcuteFailed(strError);
                return;
            }
            try
            {
                if (Connect(pFamily, out strError).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                List<string> lsDTC = new List<string> { "P1743", "P1757", "P1756", "P1741" };
                List<string> failedDTCList = new List<string> { };
                // If CheckDTC gives no error text, the message is built from a header line plus
                // one fixed line for each entry in failedDTCList.
                if (CheckDTC(pFamily, lsDTC, ref failedDTCList, out strError).Equals(false))
                {
                    if (string.IsNullOrEmpty(strError))
                    {
                        StringBuilder strMsg = new StringBuilder().AppendLine(VdsString.GetVdsString(2711));
                        foreach (var dtc in failedDTCList)
                        {
                            strMsg.AppendLine(VdsString.GetVdsString(2712));
                        }
                        strError = strMsg.ToString();
                    }
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                if (SecurityAccess(pFamily, out strError).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                //等待对话框关闭 读取SA时候会有弹窗
                using (MyMessageBox2 msgOK = new MyMessageBox2(VdsString.GetVdsString(727)))
                {
                    msgOK.buttonConfirm.Text = VdsString.GetVdsString(268);
                    MyFlatForm.showTransparentForm(msgOK);
                }
                // The start reply only has to begin with "71010203"; a mismatch aborts.
                if (SendHexaBase(pFamily, "31010203", "71010203", CompareStringStartsWith, out strError, ref strResult).Equals(false))
                {
                    if (string.IsNullOrEmpty(strError))
                    {
                        strError = "";
                    }
                    MyTBAtStdyExcuteFailed(strError);
                    return;
                }
                // The countdown here is 60, compared with 10 for the TCM delete routines.
                maxCountDownNumber = 60;
                using (countDownForm = new MyMessageBox8(String.Format(VdsString.GetVdsString(2701), maxCountDownNumber), FireCountDown))
                {
                    MyFlatForm.showTransparentForm(countDownForm);
                }
                strResult = string.Empty;
                bool gotSuccessCode = false;
                int totalTimes = 5000, currentTimes = 0;
                // Polls up to 5000 times with a 50 ms pause after each reply that is not a
                // success, which comes to at most about 250 s of sleeping plus send time. Null
                // compare arguments are passed, and the reply is checked here instead.
                while (currentTimes++ < totalTimes)
                {
                    // A send failure during polling aborts immediately, without further retries.
                    if (SendHexaBase(pFamily, "31030203", null, null, out strError, ref strResult).Equals(false))//若继续发
                    {
                        MyTBAtStdyExcuteFailed(strError);
                        return;
                    }
                    if (CompareStringEquals(strResult, "7103020300"))
                    {
                        gotSuccessCode = true;
                        break;
                    }
                    Thread.Sleep(50);
                }
                // This is true whenever no exact "7103020300" reply arrived, whether the last
                // reply was "71030203FF" or anything else.
                if (gotSuccessCode.Equals(false) && CompareStringEquals(strResult, "71030203FF") || gotSuccessCode.Equals(false))
                {
                    MyTBAtStdyExcuteFailed(VdsString.GetVdsString(2737));
                    return;
                }
                // On success, a completion dialog is shown and the exit handler then returns the
                // UI to the selection page and stops logging.
                FireCycle(15, 5);
                using (MyMessageBox2 msgOK = new MyMessageBox2(VdsString.GetVdsString(1687)))
                {
                    msgOK.buttonConfirm.Text = VdsString.GetVdsString(24);
                    MyFlatForm.showTransparentForm(msgOK);
                    btnAtStdyExit_Click(null, null);
                }
            }
            catch (NegativeResponseException ex)
            {
                using (MyMessageBox2 msgYN = new MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(msgYN);
                    MyTBAtStdyExcuteFailed(ex.Message);
                }
            }
            finally
            {
                // Runs after every path through the try block, including the early returns and the
                // call to the exit handler.
                VDSCore.MiddleWare.SAICECUEndTransaction(pFamily.Name, pFamily.ActionEcu.Name);
            }
        }
    }
}
