/*
 * Runs a tabbed wizard that reads, adds, activates, disables and tests remote entries in the five
 * slots queried by _rdRmtMdlCmdAry. Its read, add, activate, disable and test entry buttons act
 * only when the vehicle's InternalModel is BP11. Every step that reads the module follows the same
 * order: look up the BCM family, Connect, SecurityAccess with SecurityProperty_BP11, ReadAllRemote
 * into _rdRmtMdlDic, then Disconnect. A NegativeResponseException becomes a message box and
 * usually a prompt page. ReadAllRemote sends each query through QueryRmtExcute and stores each
 * parsed RemoteModel under its slot number; later steps pick slots from that dictionary to build
 * "09" write commands for AddDisableActive. The fields _rdRmtMdlDic, _disSlotIndexLst and
 * _rdOrWrtSlotIndex carry state between the clicks of one wizard, so a later step depends on the
 * read done by an earlier one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using NLog;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;
using VDS.Common.Forms;
using VDS.dbcHandler.Dbc;
using VDS.RTDComponent;

namespace VDS.Pages
{
    // 遥控器匹配页面
    public partial class RemoteMatchPage : BaseUserControl
    {
        int _rdOrWrtSlotIndex = 0;              // 读取或写入的索引号
        /// <summary>
        /// Expression-bodied, so each use builds a new SecurityProperty; every SecurityAccess call
        /// on this page passes it with true as the third argument, so changing these values changes
        /// the access step of every flow.
        /// </summary>
        private SecurityProperty SecurityProperty_BP11 => new SecurityProperty { AlgorithmNum = 0, Logic = true, Name = string.Empty, ReqSeed = "0E", SeedLength = 2, SendKey = "64" };
        // 遥控器读取命令数组（0x22）
        string[] _rdRmtMdlCmdAry = new string[] { "0800", "0801", "0802", "0803", "0804" };
        // 存储读取出来的遥控器序号+有效状态+按键状态+密钥+窗口识别码+基本识别码（4字节十六进制转换为8字节Ascii）+改窗期状态
        Dictionary<int, RemoteModel> _rdRmtMdlDic = new Dictionary<int, RemoteModel>();
        /// <summary>
        /// Set to false when a test starts, then to the Enable flag of the key the timer finds;
        /// btnRmtTestExcuteNext_Click picks its result text from it.
        /// </summary>
        bool _checkSuccess = true;                                      // 检测是否通过
        /// <summary>
        /// Slot numbers (QueryCode values) to write as disabled; btnDisExistRmtNext_Click stores
        /// the one identified slot, while on the selection page btnRmtDisExstExcuteNext_Click
        /// rebuilds the list from the ticked check boxes.
        /// </summary>
        List<int> _disSlotIndexLst = new List<int>();
        /// <summary>
        /// Counts timer ticks in the current test run and is reset to 0 when a test starts.
        /// </summary>
        int _maybeMatchCount = 0;
        /// <summary>
        /// Number of ticks a test run may last before it stops without a match.
        /// </summary>
        int _MaxTestTime = 10;
        /// <summary>
        /// The BCM family that stays connected for a whole test run, because the timer ticks query
        /// it after btnRmtTestWelcomeNext_Click has returned.
        /// </summary>
        Family pFamilyTestExcute = null;
        /// <summary>
        /// Stays true until a tick finds a known key; it decides whether the end-of-run label shows
        /// the not-found text or the found base code.
        /// </summary>
        bool CheckTimeOut = true;
        /// <summary>
        /// Base code returned by the latest tick, or empty when nothing answered; it is also
        /// formatted into the found message.
        /// </summary>
        string identifyNow = string.Empty;

        #region 构造函数
        /// <summary>
        /// Sets every caption from VdsString by ID, so the wording comes from the string table;
        /// buttons that recur on several tab pages (Next, Exit, Complete) each reuse one ID.
        /// </summary>
        public RemoteMatchPage()
        {
            // The captions below assume the controls already exist, so they are set only after
            // InitializeComponent.
            InitializeComponent();
            myTCRemote.ItemSize = new Size(0, 1);
            // 操作TabPage选项卡上的Button控件文本赋值
            btnRemoteAdd.Text = VdsString.GetVdsString(SC.ID566); // 添加 
            btnRemoteActive.Text = VdsString.GetVdsString(SC.ID36); // 激活 
            btnRemoteDisable.Text = VdsString.GetVdsString(SC.ID567); // 作废 
            btnRemoteTest.Text = VdsString.GetVdsString(SC.ID568); // 测试 
            btnRemoteRead.Text = VdsString.GetVdsString(SC.ID548); // 读取
            // 列名变更
            lblHead1.Text = VdsString.GetVdsString(SC.ID334); // 联动功能
            lblHead1.Visible = true;
            lblHead2.Text = VdsString.GetVdsString(SC.ID2577); // 有效状态
            lblHead2.Visible = true;
            lblHead3.Text = VdsString.GetVdsString(SC.ID2578); // 串口识别码
            lblHead3.Visible = true;
            lblHead4.Text = VdsString.GetVdsString(SC.ID2579); // 基本识别码
            lblHead4.Visible = true;
            lblHead5.Text = VdsString.GetVdsString(SC.ID1210); // 改窗状态
            lblHead5.Visible = true;
            // 操作每个操作TabPage选项卡翻页下一页按钮
            btnNextAddBarCode.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextAddStart.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextDisExistRmt.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextDisRmt.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextRmtActiveSelect.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextRmtActiveWelcome.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextRmtDisExstExcute.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextRmtTestExcute.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            btnNextRmtTestWelcome.Text = VdsString.GetVdsString(SC.ID268); // 下一页
            // 操作每个选项卡退出按钮
            btnExit_06.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_02.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_03.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_07.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_08.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_10.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_11.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_13.Text = VdsString.GetVdsString(SC.ID43); // 退出
            btnExit_14.Text = VdsString.GetVdsString(SC.ID43); // 退出
            // 操作完成按钮
            btnComplete_04.Text = VdsString.GetVdsString(SC.ID836); // 完成
            btnComplete_05.Text = VdsString.GetVdsString(SC.ID836); // 完成
            btnComplete_09.Text = VdsString.GetVdsString(SC.ID836); // 完成
            btnComplete_12.Text = VdsString.GetVdsString(SC.ID836); // 完成
            btnComplete_15.Text = VdsString.GetVdsString(SC.ID836); // 完成
            // 操作选项卡继续
            btnContinueActive_15.Text = VdsString.GetVdsString(SC.ID2573); // 继续激活
            btnContinueAdd_05.Text = VdsString.GetVdsString(SC.ID2574); // 继续添加
            btnContinueDisable_09.Text = VdsString.GetVdsString(SC.ID2575); // 继续作废
            btnContinueTest_12.Text = VdsString.GetVdsString(SC.ID2576); // 继续测试
        }
        #endregion

        #region 读操作
        // 2 遥控器操作
        public List<TableItem> ReadRemote_BP11()
        {

            // Builds the rows for the main read table: one TableItem per slot that ReadAllRemote
            // parsed, or an empty list when any slot fails or the module answers negatively.
            string pMessage = string.Empty;
            List<TableItem> pListTableItem = new List<TableItem>();
            Family pFamily = null;
            try
            {
                // Connect and SecurityAccess must come before the reads; the finally block calls
                // Disconnect on every exit path, including the early return below.
                pFamily = GetFamilyByECUName("BCM");
                Connect(pFamily);
                SecurityAccess(pFamily, SecurityProperty_BP11, true);
                //2 解析遥控器
                //解析
                if (!ReadAllRemote(pFamily, ref pMessage, out _rdRmtMdlDic))
                {
                    // ReadAllRemote returns false if any of the five queries fails, so the table
                    // shows nothing rather than a partial set, even when the dictionary holds the
                    // slots that did parse.
                    return new List<TableItem>();
                }
                foreach (KeyValuePair<int, RemoteModel> kv in _rdRmtMdlDic)
                {

                    TableItem pItem = InitTableItem(kv.Value);
                    pListTableItem.Add(pItem);
                }
            }
            catch (NegativeResponseException ex)
            {
                // Only NegativeResponseException is caught; any other exception leaves the method
                // after finally has run.
                VDS.Utils.VDSCenter.ShowVDSInfoBox(ex.Message);
                pListTableItem = new List<TableItem>();
            }
            finally
            {
                Disconnect(pFamily);
            }
            return pListTableItem;
        }

        #region 执行查询命令
        /// <summary>
        /// 执行查询命令（成功执行后并且命令返回结构的长度满足命令要求）,out返回对应执行成功后给出的返回命令
        /// </summary>
        private bool QueryRmtExcute(Family pFamily, string pStrCmd, out string pResHexaString)
        {
            pResHexaString = string.Empty;
            // Sends the query through the middleware and rejects it when CheckHexaResult fails;
            // only after that check is the reply text inspected.
            GALBERAHexaResult pXXResult = VDSCore.MiddleWare.GALBERAHexa(pFamily.Name, pFamily.ActionEcu.Name, pStrCmd, true, false);
            if (!MiddleWareHelper.CheckHexaResult(pXXResult))
            { return false; }
            string strHead = string.Empty;
            //A0 D5985256D4D50F0190120520
            strHead = "A0";
            // A reply counts only when it starts with A0 and exactly 30 characters follow. The
            // prefix is stripped, so A0 followed by 30 characters gives pResHexaString those 30
            // characters; a shorter or longer reply returns false and leaves the string empty.
            if (pXXResult.hexaString.StartsWith(strHead))
            {
                if (pXXResult.hexaString.Remove(0, strHead.Length).Length.Equals(30))
                {
                    pResHexaString = pXXResult.hexaString.Remove(0, strHead.Length);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region 读取所有的遥控器
        /// <summary>
        /// 读取所有遥控器
        /// </summary>
        bool ReadAllRemote(Family pFamily, ref string pMessage, out Dictionary<int, RemoteModel> pDicRemoteModel)
        {
            // Sends every command in _rdRmtMdlCmdAry even after one fails, so the out dictionary
            // may hold some slots while the method returns false.
            pDicRemoteModel = new Dictionary<int, RemoteModel>();
            Dictionary<int, bool> pDicExcute = new Dictionary<int, bool>();
            for (int i = 0; i < _rdRmtMdlCmdAry.Length; i++)
            {
                string pStrRes = string.Empty;
                RemoteModel rdRmtModel = null;
                if (QueryRmtExcute(pFamily, _rdRmtMdlCmdAry[i], out pStrRes))
                {
                    if (RemoteModel.GetInstance(pStrRes, out pMessage, out rdRmtModel))
                    {
                        // pDicExcute holds one flag per command, keyed by array position; it is
                        // used only to compute the return value.
                        pDicExcute.Add(i, true);

                        int index = i;
                        // The slot number is the last character of the command. "0803" gives 3, so
                        // the model's name ends in 4 (one-based) and the model is stored under key
                        // and QueryCode 3. If that character did not parse, TryParse would leave
                        // index at 0.
                        int.TryParse(_rdRmtMdlCmdAry[i].Substring(_rdRmtMdlCmdAry[i].Length - 1, 1), out index);
                        rdRmtModel.Name = VdsString.GetVdsString(334) + (index + 1).ToString(); // 联动功能
                        rdRmtModel.QueryCode = index;
                        // The commands end in distinct digits 0 to 4, so Add never meets a
                        // duplicate key; a list with repeated last digits would make
                        // Dictionary.Add throw.
                        pDicRemoteModel.Add(index, rdRmtModel);
                    }
                    else
                        pDicExcute.Add(i, false);
                }
                else
                {
                    pDicExcute.Add(i, false);
                }
            }
            // True only when all five queries answered and parsed.
            return pDicExcute.Values.All(p => p.Equals(true));
        }
        /// <summary>
        /// 读取所有遥控器
        /// </summary>
        bool ReadAllRemote(Family pFamily, out Dictionary<int, RemoteModel> pDicRemoteModel, out string pMessage)
        {
            // Overload that returns both results through out parameters; pMessage starts empty and
            // afterwards holds whatever RemoteModel.GetInstance last wrote to it, or stays empty
            // when no query reached parsing.
            pMessage = string.Empty;
            return ReadAllRemote(pFamily, ref pMessage, out pDicRemoteModel);
        }
        #endregion
        #endregion

        #region 测试入口
        private void btnRemoteTest_Click(object sender, EventArgs e)
        {          
            // Like the add, activate, disable and read buttons, this does nothing unless
            // InternalModel is BP11.
            if (VDS.Utils.VDSCenter.Vehicle.InternalModel.Equals("BP11"))
            {
                // The false passed here is undone by UILogicOfDisabled(true) in
                // btnRemoteExit_Click, where the wizard returns to the reader tab.
                UILogicOfDisabled(false);
                lblRmtTestWelcomeTitle.Text = VdsString.GetVdsString(SC.ID2585); // 遥控器测试
                lblRmtTestWelcomeContent.Text = VdsString.GetVdsString(SC.ID2589); // 本功能将帮助您测试遥控器的按键功能。你可以使用遥控器来锁定、解锁和打开尾门
                myTCRemote.SelectTab(RemoteTabPages.tpRmtTestWelcome.ToString());
            }
            
        }
        private void btnRemoteDisable_Click(object sender, EventArgs e)
        {
            if (VDS.Utils.VDSCenter.Vehicle.InternalModel.Equals("BP11"))
            {
                UILogicOfDisabled(false);
                // Both choices are cleared and Next is disabled so each run starts with no option;
                // rdoDisExistingRc_CheckedChanged enables Next again once either choice is
                // checked.
                rdoDisExistingRc.Checked = false;
                rdoDisLostRc.Checked = false;
                btnNextDisRmt.Enabled = false;
                #region 初始化文本
                StringBuilder sb = new StringBuilder();
                sb.AppendLine($"{VdsString.GetVdsString(SC.ID2593)}" + "：" + $"{VdsString.GetVdsString(SC.ID2590)}"); // 你希望怎样作废遥控器现有状态             
                sb.AppendLine($"1.{VdsString.GetVdsString(SC.ID2594)}"); // 现有遥控器用作替换。如果你有一个备用的遥控器，请选择此选项
                sb.AppendLine($"2.{VdsString.GetVdsString(SC.ID2595)}"); // 新的遥控器：后续可添加。该选项要求你拥有一个现有的遥控器。如果系统不能发现一个有效的遥控器
                lblDisRcContent.Text = sb.ToString();
                rdoDisExistingRc.Text = $"{VdsString.GetVdsString(SC.ID2590)}";
                rdoDisLostRc.Text = $"{VdsString.GetVdsString(SC.ID2591)}";
                lblDisRcStartTitle.Text = VdsString.GetVdsString(SC.ID2582); // 开始
                #endregion
                TransferOtherTab(RemoteTabPages.tpRemoteDisRc);
            }

        }
        private void btnRemoteActive_Click(object sender, EventArgs e)
        {
            if (VDS.Utils.VDSCenter.Vehicle.InternalModel.Equals("BP11"))
            {
                UILogicOfDisabled(false);
                lblRmtActiveWelcomeTitle.Text = VdsString.GetVdsString(SC.ID2584); // 激活遥控器
                lblRmtActiveWelcomeContent.Text = VdsString.GetVdsString(SC.ID2592); // 本功能允许你重新激活你作废了的遥控器
                TransferOtherTab(RemoteTabPages.tpRmtActiveWelcome);
            }
        }
        private void btnRemoteAdd_Click(object sender, EventArgs e)
        {
            if (VDS.Utils.VDSCenter.Vehicle.InternalModel.Equals("BP11"))
            {
                UILogicOfDisabled(false);
                myTCRemote.SelectTab(RemoteTabPages.tpRemoteAddStart.ToString());
            }
        }
        private void btnRemoteExit_Click(object sender, EventArgs e)
        {
            // Returns to the reader tab and calls UILogicOfDisabled(true), undoing the false
            // passed when a flow began.
            TransferOtherTab(RemoteTabPages.tpRemoteReader);
            UILogicOfDisabled(true);
        }

        private void myTCRemote_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The add-start text is rebuilt each time that tab becomes selected; the tab is
            // matched by comparing its Name with the RemoteTabPages value.
            if (myTCRemote.SelectedTab.Name.Equals(RemoteTabPages.tpRemoteAddStart.ToString()))
            {
                lblRemoteAddStartTitle.Text = $"{VdsString.GetVdsString(SC.ID2593)}";
                StringBuilder stb = new StringBuilder();
                stb.AppendLine($"{VdsString.GetVdsString(SC.ID2593)}" + "：" + $"{VdsString.GetVdsString(SC.ID2593)}"); // 你希望怎样添加遥控器
                stb.AppendLine($"1.{VdsString.GetVdsString(SC.ID2594)}"); // 现有遥控器，用作替换。如果你有一个备用的遥控器，请选择此选项
                stb.AppendLine($"2.{VdsString.GetVdsString(SC.ID2595)}"); // 新的遥控器：后续可添加。该选项要求你拥有一个现有的遥控器。如果系统不能发现一个有效的遥控器，并且作废的遥控器没有用以替换
                lblRemoteAddStartContent.Text = stb.ToString();
            }
        }

        private void btnRemoteRead_Click(object sender, EventArgs e)
        {
            if (VDS.Utils.VDSCenter.Vehicle.InternalModel.Equals("BP11"))
            {
                // Replaces the table contents with freshly read rows; a failed read leaves an
                // empty table.
                myTableTable.setItems(ReadRemote_BP11());
            }

        }

        private void btnRmtActiveWelcomeNext_Click(object sender, EventArgs e) // 激活，下一步
        {
            // First activation step: reads all slots and lists, as radio buttons, the slots whose
            // Enable and IsNotUsed are both false.
            string pTitle = VdsString.GetVdsString(SC.ID2584); // 激活遥控器
            string pMessage = string.Empty;
            #region 连接ECU
            Family pFamily = null;
            try
            {
                pFamily = GetFamilyByECUName("BCM");
                Connect(pFamily);
                SecurityAccess(pFamily, SecurityProperty_BP11, true);
                // 读取遥控器
                if (!ReadAllRemote(pFamily, out _rdRmtMdlDic, out pMessage))
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                    return;
                }
                // Next on the select page starts disabled, and this method does not enable it
                // again.
                btnNextRmtActiveSelect.Enabled = false;
                // Clearing the panel removes radio buttons left from an earlier run before the new
                // ones are added.
                tableLayoutPanel8.Controls.Clear();
                // 筛选出==> 无效的遥控器（可供选择的遥控器）。Enable(有效)==false && IsNotUsed(改窗)==false
                List<RemoteModel> rdRmtMdl = _rdRmtMdlDic.Values.Where(p => p.Enable.Equals(false) && p.IsNotUsed.Equals(false)).ToList();
                if (rdRmtMdl.Count > 0)
                {
                    for (int i = 0; i < rdRmtMdl.Count; i++)
                    {
                        if (rdRmtMdl[i] != null)
                        {
                            string text = $"{VdsString.GetVdsString(SC.ID334)} [{VdsString.GetVdsString(SC.ID2579)}：{rdRmtMdl[i].BaseCode}]"; // 联动功能 // 基本识别码
                            // The slot's QueryCode is kept in the control name (rdoActive_2 for
                            // slot 2), and each button goes into column 1, row i of the panel.
                            RadioButton rdBtn = new RadioButton() { Name = "rdoActive_" + rdRmtMdl[i].QueryCode.ToString(), Text = text, Anchor = AnchorStyles.Left, AutoSize = true, TabStop = true };
                            rdBtn.CheckedChanged += new EventHandler(rdoBtn_CheckedChanged);
                            tableLayoutPanel8.Controls.Add(rdBtn, 1, i);
                        }
                    }
                    lblRmtActiveSelectContent.Text = string.Format(VdsString.GetVdsString(SC.ID2596), VdsString.GetVdsString(SC.ID36));
                    lblRmtActiveSelectTitle.Text = pTitle;
                    TransferOtherTab(RemoteTabPages.tpRmtActiveSelect);
                }
                else
                {
                    // When no slot passes the filter, the flow ends on the prompt page instead of
                    // the select page.
                    TransferPrompt(pTitle, VdsString.GetVdsString(SC.ID2597)); // 没有找到非改窗状态、且作废了的遥控器。
                }
            }
            catch (NegativeResponseException ex)
            {
                VDS.Utils.VDSCenter.ShowVDSInfoBox(ex.Message);
                TransferPrompt(pTitle, pMessage);
            }
            finally
            {
                Disconnect(pFamily);
            }
            #endregion
        }
        #endregion

        #region 激活
        private void btnRmtActiveSelectNext_Click(object sender, EventArgs e) // 激活，下一步
        {
            string pTitle = VdsString.GetVdsString(SC.ID2584); // 激活遥控器
            string pMessage = string.Empty;
            // Uses the dictionary read in the previous step and does not read the module again;
            // _rdOrWrtSlotIndex must equal the QueryCode of a listed slot, or the null branch ends
            // the flow.
            RemoteModel wrtRmt = _rdRmtMdlDic.Values.FirstOrDefault(p => p.QueryCode.Equals(_rdOrWrtSlotIndex));
            if (wrtRmt == null)
            {
                string strMsg = VdsString.GetVdsString(SC.ID2598); // 未找到有效的遥控器进行激活
                VDS.Utils.VDSCenter.ShowVDSInfoBox(strMsg);
                TransferPrompt(pTitle, strMsg);
                return;
            }
            //（把原来的插槽号修改为01有效——>写入）
            /*
             09 00 01（序列号）  865B EB35 (密钥)  161415 91 (位置码)  9E3ABF（窗口识别码）  05E31D（基本识别码)   00（状态）
                有效状态1   按键状态 0    改窗期状态0 
             */
            string strCmd = "09" + string.Format("{0:X2}", (wrtRmt.QueryCode)) +
                                            wrtRmt.ClipherKey +
                                            wrtRmt.WindowsCode +
                                            wrtRmt.BaseCode +
                                            "01";// 只需要修改有效状态
            // strCmd is 09, the slot as two uppercase hex digits, the stored key, window code and
            // base code, then 01 as the new state; slot 3 gives 0903, those three codes, then 01,
            // and slot 10 would give 090A.
            WrtRmtTran wrtRmtDisType = WrtRmtTran.Success; // 添加类型
            // AddDisableActive reports success by its return value and sets wrtRmtDisType to the
            // kind of failure; the branches below turn each kind into its own message and page.
            if (AddDisableActive(strCmd, ref wrtRmtDisType, ref pMessage))
            {// 激活成功
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(string.Format(VdsString.GetVdsString(SC.ID2599), _rdOrWrtSlotIndex, VdsString.GetVdsString(SC.ID36)));
                sb.AppendLine(string.Format(VdsString.GetVdsString(SC.ID2600), VdsString.GetVdsString(SC.ID36)));
                lblRmtActiveContinueContent.Text = sb.ToString();
                TransferOtherTab(RemoteTabPages.tpRmtActiveContinue);
            }
            else
            {
                // If the type is still Success after a failed write, no specific step was
                // reported, so a generic failure text replaces pMessage.
                if (wrtRmtDisType.Equals(WrtRmtTran.Success))
                {
                    pMessage = VdsString.GetVdsString(SC.ID2584) + VdsString.GetVdsString(SC.ID2601); // 激活遥控器功能 激活遥控器失败，请重新匹配
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                }
                else if (wrtRmtDisType.Equals(WrtRmtTran.RdAllRmt))
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                }
                else if (wrtRmtDisType.Equals(WrtRmtTran.RdLastCmd))
                {
                    // Unlike the other failures, this one goes to the continue page and shows the
                    // re-read text there.
                    pMessage = VdsString.GetVdsString(SC.ID2584) + VdsString.GetVdsString(SC.ID2602); // 激活遥控器功能 激活遥控器失败，请重新读取
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    lblRmtActiveContinueTitle.Text = pTitle;
                    lblRmtActiveContinueContent.Text = pMessage;
                    TransferOtherTab(RemoteTabPages.tpRmtActiveContinue);
                }
                else if (wrtRmtDisType.Equals(WrtRmtTran.Error7F))
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                }

            }
        }
        #endregion

        #region 添加
        private void btnAddStartNext_Click(object sender, EventArgs e) // 添加，下一步
        {
            lblAddBarCodeTitle.Text = VdsString.GetVdsString(2583); // 添加遥控器
            lblAddBarCodeContent.Text = VdsString.GetVdsString(2609);
            lblBarCodeFirst.Text = VdsString.GetVdsString(2606);
            lblBarCodeSecond.Text = VdsString.GetVdsString(2607);
            // Both barcode boxes are cleared so each new add starts with empty input.
            txtBarCodeFirst.Text = string.Empty;
            txtBarCodeSecond.Text = string.Empty;
            TransferOtherTab(RemoteTabPages.tpRemoteAddBarCode);
        }

        private void btnAddBarCodeNext_Click(object sender, EventArgs e) // 添加，扫码后写入
        {
            string pTitle = VdsString.GetVdsString(2583); // 添加遥控器
            string pMessage = string.Empty;
            RemoteModel newRmt = null;
            // The two scanned codes are parsed into newRmt before any connection is made, so
            // invalid input returns with a message and never reaches the module.
            if (!RemoteModel.GetInstance(txtBarCodeFirst.Text.Trim(), txtBarCodeSecond.Text.Trim(), true, out pMessage, out newRmt))
            {
                VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                return;
            }
            RemoteModel freeRmt = null;
            Family pFamily = null;
            // The read session is closed in finally before anything is written; the write below
            // passes only the command string to AddDisableActive.
            try
            {
                pFamily = GetFamilyByECUName("BCM");
                Connect(pFamily);
                SecurityAccess(pFamily, SecurityProperty_BP11, true);
                if (!ReadAllRemote(pFamily, out _rdRmtMdlDic, out pMessage))
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                    return;
                }
            }
            catch (NegativeResponseException ex)
            {
                VDS.Utils.VDSCenter.ShowVDSInfoBox(ex.Message);
                TransferPrompt(pTitle, ex.Message);
                return;
            }
            finally
            {
                Disconnect(pFamily);
            }
            // 已经匹配过的遥控器不再写入
            if (_rdRmtMdlDic.Values.Any(p => p.Equals(txtBarCodeFirst.Text.Trim(), txtBarCodeSecond.Text.Trim())))
            {
                lblRmtAddCntnTitle.Text = pTitle;
                lblRmtAddCntnContent.Text = VdsString.GetVdsString(2610);
                TransferOtherTab(RemoteTabPages.tpRemoteAddContinue);
                return;
            }
            // 第一个未使用的插槽
            freeRmt = _rdRmtMdlDic.Values.OrderBy(p => p.QueryCode).FirstOrDefault(p => p.IsNotUsed);
            if (freeRmt == null)
            {
                // If there is no unused slot, the flow ends on the prompt page.
                TransferPrompt(pTitle, VdsString.GetVdsString(3355));
                return;
            }
            // The write command is 09, the free slot as two hex digits, then the new model's
            // Commandtxt.
            string strCmd = "09" + string.Format("{0:X2}", freeRmt.QueryCode) + newRmt.Commandtxt;
            WrtRmtTran wrtRmtAddType = WrtRmtTran.Success;
            if (AddDisableActive(strCmd, ref wrtRmtAddType, ref pMessage))
            {
                lblRmtAddCntnTitle.Text = pTitle;
                lblRmtAddCntnContent.Text = VdsString.GetVdsString(2610);
                TransferOtherTab(RemoteTabPages.tpRemoteAddContinue);
            }
            else
            {
                // Success or Wrt09End gets the generic failure text; any other kind keeps the
                // message that AddDisableActive put in pMessage.
                if (wrtRmtAddType.Equals(WrtRmtTran.Success) || wrtRmtAddType.Equals(WrtRmtTran.Wrt09End))
                {
                    pMessage = pTitle + VdsString.GetVdsString(SC.ID2601); // 添加遥控器失败，请重新匹配
                }
                VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                TransferPrompt(pTitle, pMessage);
            }
        }
        #endregion

        #region 作废
        private void rdoDisExistingRc_CheckedChanged(object sender, EventArgs e)
        {
            // Computed from both radio buttons, so the result is the same whichever button raised
            // the event.
            btnNextDisRmt.Enabled = rdoDisExistingRc.Checked || rdoDisLostRc.Checked;
        }

        private void btnDisRmtNext_Click(object sender, EventArgs e) // 作废，下一步
        {
            string pTitle = VdsString.GetVdsString(SC.ID567); // 作废
            string pMessage = string.Empty;
            // Cleared at the start so a slot chosen in an earlier run is never disabled by this
            // one.
            _disSlotIndexLst.Clear();
            // The existing-key choice needs no read yet; it only moves to the identify page, and
            // the module is read in btnDisExistRmtNext_Click.
            if (rdoDisExistingRc.Checked)
            {
                // 现有遥控器：请把要作废的遥控器放到识别位置
                lblRmtDisExstIdntfyTitle.Text = pTitle;
                lblRmtDisExstIdntfyContent.Text = rdoDisExistingRc.Text;
                TransferOtherTab(RemoteTabPages.tpRmtDisExstIdntfy);
                return;
            }
            // 丢失的遥控器：列出有效的遥控器供选择
            Family pFamily = null;
            try
            {
                pFamily = GetFamilyByECUName("BCM");
                Connect(pFamily);
                SecurityAccess(pFamily, SecurityProperty_BP11, true);
                if (!ReadAllRemote(pFamily, out _rdRmtMdlDic, out pMessage))
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                    return;
                }
            }
            catch (NegativeResponseException ex)
            {
                VDS.Utils.VDSCenter.ShowVDSInfoBox(ex.Message);
                TransferPrompt(pTitle, ex.Message);
                return;
            }
            finally
            {
                Disconnect(pFamily);
            }
            // For a lost key, only slots that are enabled and not marked IsNotUsed are offered for
            // disabling.
            List<RemoteModel> rdRmtMdl = _rdRmtMdlDic.Values.Where(p => p.Enable && !p.IsNotUsed).ToList();
            if (rdRmtMdl.Count == 0)
            {
                // With no such slot, the flow ends on the prompt page and shows the same text as
                // when no key is identified.
                TransferPrompt(pTitle, VdsString.GetVdsString(2586));
                return;
            }
            tableLayoutPanel10.Controls.Clear();
            for (int i = 0; i < rdRmtMdl.Count; i++)
            {
                string text = $"{rdRmtMdl[i].Name} [{VdsString.GetVdsString(SC.ID2579)}：{rdRmtMdl[i].BaseCode}]"; // 基本识别码
                // Each check box carries its slot in its name (chkDisable_4), which
                // btnRmtDisExstExcuteNext_Click parses back into a slot number.
                CheckBox chkBtn = new CheckBox() { Name = "chkDisable_" + rdRmtMdl[i].QueryCode.ToString(), Text = text, Anchor = AnchorStyles.Left, AutoSize = true, TabStop = true };
                tableLayoutPanel10.Controls.Add(chkBtn, 1, i);
            }
            lbltpDisRmtSelectTitle.Text = pTitle;
            lbltpDisRmtSelectContent.Text = string.Format(VdsString.GetVdsString(SC.ID2596), pTitle);
            TransferOtherTab(RemoteTabPages.tpDisRmtSelect);
        }

        private void btnDisExistRmtNext_Click(object sender, EventArgs e) // 作废现有遥控器：识别
        {
            string pTitle = VdsString.GetVdsString(SC.ID567); // 作废
            string pMessage = string.Empty;
            Family pFamily = null;
            try
            {
                pFamily = GetFamilyByECUName("BCM");
                Connect(pFamily);
                SecurityAccess(pFamily, SecurityProperty_BP11, true);
                if (!ReadAllRemote(pFamily, out _rdRmtMdlDic, out pMessage))
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                    return;
                }
                // The identify query runs in the same session as the read, so the returned base
                // code is compared with slots that were just read.
                string baseCode = IdentifyRemote(pFamily);
                RemoteModel disRmt = _rdRmtMdlDic.Values.FirstOrDefault(p => p.BaseCode.Equals(baseCode));
                // An empty base code, or one that matches no slot, stops the flow; otherwise only
                // the first matching slot is stored for disabling.
                if (string.IsNullOrEmpty(baseCode) || disRmt == null)
                {
                    TransferPrompt(pTitle, VdsString.GetVdsString(2586)); // 没有识别到遥控器
                    return;
                }
                _disSlotIndexLst.Clear();
                _disSlotIndexLst.Add(disRmt.QueryCode);
                lblRmtDisExExcTitle.Text = pTitle;
                lblRmtDisExExcContent.Text = $"{disRmt.Name} [{VdsString.GetVdsString(SC.ID2579)}：{disRmt.BaseCode}]";
                TransferOtherTab(RemoteTabPages.tpRmtDisExstExcute);
            }
            catch (NegativeResponseException ex)
            {
                VDS.Utils.VDSCenter.ShowVDSInfoBox(ex.Message);
                TransferPrompt(pTitle, ex.Message);
            }
            finally
            {
                Disconnect(pFamily);
            }
        }

        private void btnRmtDisExstExcuteNext_Click(object sender, EventArgs e) // 作废，写入
        {
            string pTitle = VdsString.GetVdsString(SC.ID567); // 作废
            string pMessage = string.Empty;
            // When the select page is showing, the slots come from the ticked boxes: chkDisable_3
            // gives 3, the text after the last underscore. On the identify path, the list set by
            // btnDisExistRmtNext_Click is used as it is.
            if (myTCRemote.SelectedTab.Name.Equals(RemoteTabPages.tpDisRmtSelect.ToString()))
            {
                _disSlotIndexLst = tableLayoutPanel10.Controls.OfType<CheckBox>().Where(p => p.Checked)
                    .Select(p => Convert.ToInt32(p.Name.Substring(p.Name.LastIndexOf('_') + 1))).ToList();
            }
            // If nothing is selected, a message is shown and the page stays without writing.
            if (_disSlotIndexLst.Count == 0)
            {
                VDS.Utils.VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(SC.ID2598));
                return;
            }
            // 把选中插槽的有效状态改为00——>写入
            List<string> strCmdLst = new List<string>();
            foreach (int slotIndex in _disSlotIndexLst)
            {
                // A slot that is not in the dictionary adds no command.
                RemoteModel disRmt = _rdRmtMdlDic.Values.FirstOrDefault(p => p.QueryCode.Equals(slotIndex));
                if (disRmt != null)
                {
                    // Same layout as the activation command but ending in 00, so the key and codes
                    // are written back as read and only the state differs.
                    strCmdLst.Add("09" + string.Format("{0:X2}", disRmt.QueryCode) + disRmt.ClipherKey + disRmt.WindowsCode + disRmt.BaseCode + "00");
                }
            }
            WrtRmtTran wrtRmtDisType = WrtRmtTran.Success;
            // All commands are sent to the list overload of AddDisableActive in one call.
            if (AddDisableActive(strCmdLst, ref wrtRmtDisType, ref pMessage))
            {
                StringBuilder sb = new StringBuilder();
                // The slot numbers are joined with commas (for example 1,3) into the result text.
                sb.AppendLine(string.Format(VdsString.GetVdsString(SC.ID2599), string.Join(",", _disSlotIndexLst), pTitle));
                sb.AppendLine(string.Format(VdsString.GetVdsString(SC.ID2600), pTitle));
                lblRmtDisCntnTitle.Text = pTitle;
                lblRmtDisCntnContent.Text = sb.ToString();
                TransferOtherTab(RemoteTabPages.tpRmtDisContinue);
            }
            else
            {
                if (wrtRmtDisType.Equals(WrtRmtTran.Success) || wrtRmtDisType.Equals(WrtRmtTran.Wrt09End))
                {
                    pMessage = pTitle + VdsString.GetVdsString(SC.ID2601); // 作废失败，请重新匹配
                }
                VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                TransferPrompt(pTitle, pMessage);
            }
        }

        /// <summary>Asks the body module for the key it sees now (6969): D3 and, from the seventh character, the key's six-character base code; empty when none answers.</summary>
        private string IdentifyRemote(Family pFamily)
        {
            GALBERAHexaResult pXXResult = VDSCore.MiddleWare.GALBERAHexa(pFamily.Name, pFamily.ActionEcu.Name, "6969", false);
            // Every check runs before Substring. A null or empty reply, a reply that does not
            // start with D3, a reply shorter than 12 characters, or D3 followed only by F
            // characters all count as no key; D3FFFFFFFFFF becomes D3 once each F is removed.
            if (pXXResult == null || string.IsNullOrEmpty(pXXResult.hexaString) || !pXXResult.hexaString.StartsWith("D3")
                || pXXResult.hexaString.Length < 12 || pXXResult.hexaString.Replace("F", string.Empty) == "D3")
            {
                return string.Empty;
            }
            return pXXResult.hexaString.Substring(6, 6);
        }
        #endregion

        #region 测试
        private void btnRmtTestWelcomeNext_Click(object sender, EventArgs e) // 测试，下一步：开始倒计时识别
        {
            string pTitle = VdsString.GetVdsString(SC.ID2585); // 遥控器测试
            string pMessage = string.Empty;
            try
            {
                // There is no finally here, so each failure path calls Disconnect itself; on
                // success the family must stay connected in pFamilyTestExcute.
                pFamilyTestExcute = GetFamilyByECUName("BCM");
                Connect(pFamilyTestExcute);
                SecurityAccess(pFamilyTestExcute, SecurityProperty_BP11, true);
                if (!ReadAllRemote(pFamilyTestExcute, out _rdRmtMdlDic, out pMessage))
                {
                    Disconnect(pFamilyTestExcute);
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(pMessage);
                    TransferPrompt(pTitle, pMessage);
                    return;
                }
            }
            catch (NegativeResponseException ex)
            {
                Disconnect(pFamilyTestExcute);
                VDS.Utils.VDSCenter.ShowVDSInfoBox(ex.Message);
                TransferPrompt(pTitle, ex.Message);
                return;
            }
            // The session stays open while the timer asks for the key; Next or the end of the
            // countdown closes it.
            _maybeMatchCount = 0;
            // Resets the run state so a repeated test does not inherit the previous count, result
            // or found code.
            _checkSuccess = false;
            identifyNow = string.Empty;
            CheckTimeOut = true;
            // Next stays disabled until the tick that ends the run.
            btnNextRmtTestExcute.Enabled = false;
            lblRmtTestExcuteTitle.Text = pTitle;
            lblRmtTestExcuteContent.Text = VdsString.GetVdsString(SC.ID2589) + Environment.NewLine + _MaxTestTime.ToString();
            TransferOtherTab(RemoteTabPages.tpRmtTestExcute);
            // The countdown starts only after the page switch, and each tick then polls the module
            // once.
            timeTestDown.Start();
        }

        private void timeTestDown_Tick(object sender, EventArgs e)
        {
            // The tick is counted before polling, so the tenth tick ends the run even when it
            // finds nothing.
            _maybeMatchCount++;
            try
            {
                identifyNow = IdentifyRemote(pFamilyTestExcute);
            }
            catch (NegativeResponseException)
            {
                // A negative response on one poll counts as no key, and the countdown goes on.
                identifyNow = string.Empty;
            }
            // Only a base code equal to a slot just read counts; a code from an unknown key is
            // treated as no answer.
            RemoteModel testRmt = string.IsNullOrEmpty(identifyNow) ? null : _rdRmtMdlDic.Values.FirstOrDefault(p => p.BaseCode.Equals(identifyNow));
            if (testRmt != null)
            {
                // 识别到有效的遥控器
                CheckTimeOut = false;
                // A key that is found but disabled still ends the run as identified, but the
                // result stays false.
                _checkSuccess = testRmt.Enable;
            }
            // The run stops on the first match or when the count reaches _MaxTestTime; the timer
            // is stopped before the session is closed, so no later tick polls it.
            if (testRmt != null || _maybeMatchCount >= _MaxTestTime)
            {
                timeTestDown.Stop();
                Disconnect(pFamilyTestExcute);
                // CheckTimeOut picks the label: the not-found text after a timeout, otherwise the
                // found message with the base code.
                lblRmtTestExcuteContent.Text = CheckTimeOut ? VdsString.GetVdsString(2586) : string.Format(VdsString.GetVdsString(2587), identifyNow);
                btnNextRmtTestExcute.Enabled = true;
            }
            else
            {
                // Otherwise the label shows the ticks left: 10 - 4 = 6 after the fourth tick.
                lblRmtTestExcuteContent.Text = VdsString.GetVdsString(SC.ID2589) + Environment.NewLine + (_MaxTestTime - _maybeMatchCount).ToString();
            }
        }

        private void btnRmtTestExcuteNext_Click(object sender, EventArgs e) // 测试，结果
        {
            string pTitle = VdsString.GetVdsString(SC.ID2585); // 遥控器测试
            lblRmtTestContinueTitle.Text = pTitle;
            // The success text appears only when the found key was enabled; a timeout and a
            // disabled key both show the not-found text.
            lblRmtTestContinueContent.Text = _checkSuccess ? string.Format(VdsString.GetVdsString(SC.ID2600), VdsString.GetVdsString(2604)) : VdsString.GetVdsString(2586);
            TransferOtherTab(RemoteTabPages.tpRmtTestContinue);
        }
        #endregion

        #region 控件
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The wizard moves between tab pages by name, so each TabPage's Name must equal its
        /// RemoteTabPages value for SelectTab and the SelectedTab checks to work.
        /// </summary>
        public MyTabControl myTCRemote;
        private TabPage tpRemoteReader;
        private MyTableLayoutPanel myTableLayoutPanel1;
        /// <summary>
        /// Receives the rows from ReadRemote_BP11 through setItems.
        /// </summary>
        private MyTable myTableTable;
        private MyTable myTableHeader;
        public Label lblHead2;
        public Label lblHead1;
        private Label lblHead3;
        private FlowLayoutPanel flowLayoutPanel25;
        private VdsButton btnRemoteAdd;
        private VdsButton btnRemoteActive;
        private VdsButton btnRemoteDisable;
        private VdsButton btnRemoteTest;
        private VdsButton btnRemoteRead;
        private ImageList imageListButton;
        public Label lblHead4;
        public Label lblHead5;
        private MyTableLayoutPanel myTableLayoutPanel207;
        private VdsButton btnBPPZeroLearnExit;
        private VdsButton btnBPPZeroLearnNext;
        private TabPage tpRemoteAddStart;
        private MyTableLayoutPanel myTableLayoutPanel2;
        private MyTableLayoutPanel myTableLayoutPanel4;
        private VdsButton btnExit_02;
        private VdsButton btnNextAddStart;
        private MyTableLayoutPanel myTableLayoutPanel5;
        private Label lblRemoteAddStartTitle;
        private Label lblRemoteAddStartContent;
        private TabPage tpRemotePrompt;
        private MyTableLayoutPanel myTableLayoutPanel204;
        private MyTableLayoutPanel myTableLayoutPanel3;
        private VdsButton btnComplete_04;
        private MyTableLayoutPanel myTableLayoutPanel205;
        private Label lblRemotePromptTitle;
        private Label lblRemotePromptContent;
        private TabPage tpRemoteAddBarCode;
        private MyTableLayoutPanel myTableLayoutPanel6;
        private MyTableLayoutPanel myTableLayoutPanel7;
        private VdsButton btnExit_03;
        private VdsButton btnNextAddBarCode;
        private MyTableLayoutPanel myTableLayoutPanel8;
        private Label lblAddBarCodeTitle;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Label lblAddBarCodeContent;
        /// <summary>
        /// Hold the two scanned codes; both are trimmed before parsing and again when compared with
        /// the read slots.
        /// </summary>
        private TextBox txtBarCodeFirst;
        private TextBox txtBarCodeSecond;
        private Label lblBarCodeFirst;
        private Label lblBarCodeSecond;
        private TabPage tpRemoteAddContinue;
        private MyTableLayoutPanel myTableLayoutPanel19;
        private MyTableLayoutPanel myTableLayoutPanel20;
        private VdsButton btnComplete_05;
        private MyTableLayoutPanel myTableLayoutPanel21;
        private Label lblRmtAddCntnTitle;
        private Label lblRmtAddCntnContent;
        private TabPage tabPage1;
        private MyTableLayoutPanel myTableLayoutPanel9;
        private FlowLayoutPanel flowLayoutPanel1;
        private VdsButton vdsButton1;
        private VdsButton vdsButton2;
        private VdsButton vdsButton3;
        private VdsButton vdsButton4;
        private VdsButton vdsButton5;
        private MyTable myTable1;
        private MyTable myTable2;
        public Label label1;
        public Label label2;
        private Label label3;
        public Label label4;
        public Label label5;
        private TabPage tabPage2;
        private MyTableLayoutPanel myTableLayoutPanel10;
        private MyTableLayoutPanel myTableLayoutPanel11;
        private VdsButton vdsButton6;
        private VdsButton vdsButton7;
        private MyTableLayoutPanel myTableLayoutPanel12;
        private Label label6;
        private Label label7;
        private TabPage tabPage3;
        private MyTableLayoutPanel myTableLayoutPanel13;
        private MyTableLayoutPanel myTableLayoutPanel14;
        private VdsButton vdsButton8;
        private VdsButton vdsButton9;
        private MyTableLayoutPanel myTableLayoutPanel15;
        private Label label8;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel4;
        private TextBox textBox1;
        private TextBox textBox2;
        private Label label9;
        private Label label10;
        private Label label11;
        private TabPage tabPage4;
        private MyTableLayoutPanel myTableLayoutPanel16;
        private MyTableLayoutPanel myTableLayoutPanel17;
        private VdsButton vdsButton10;
        private MyTableLayoutPanel myTableLayoutPanel18;
        private Label label12;
        private Label label13;
        private VdsButton btnContinueAdd_05;
        private TabPage tpRemoteDisRc;
        private MyTableLayoutPanel myTableLayoutPanel22;
        private MyTableLayoutPanel myTableLayoutPanel23;
        private VdsButton btnExit_06;
        private VdsButton btnNextDisRmt;
        private MyTableLayoutPanel myTableLayoutPanel24;
        private Label lblDisRcStartTitle;
        private TableLayoutPanel tableLayoutPanel5;
        private TableLayoutPanel tableLayoutPanel6;
        private Label lblDisRcContent;
        /// <summary>
        /// The two disable choices; in btnDisRmtNext_Click, the checked one decides whether a key
        /// is identified or picked from a list.
        /// </summary>
        private RadioButton rdoDisExistingRc;
        private RadioButton rdoDisLostRc;
        private TabPage tpRmtDisExstIdntfy;
        private MyTableLayoutPanel myTableLayoutPanel25;
        private MyTableLayoutPanel myTableLayoutPanel26;
        private VdsButton btnExit_07;
        private VdsButton btnNextDisExistRmt;
        private MyTableLayoutPanel myTableLayoutPanel27;
        private Label lblRmtDisExstIdntfyTitle;
        private Label lblRmtDisExstIdntfyContent;
        private TabPage tpRmtDisExstExcute;
        private MyTableLayoutPanel myTableLayoutPanel28;
        private MyTableLayoutPanel myTableLayoutPanel29;
        private VdsButton btnExit_08;
        private VdsButton btnNextRmtDisExstExcute;
        private MyTableLayoutPanel myTableLayoutPanel30;
        private Label lblRmtDisExExcTitle;
        private Label lblRmtDisExExcContent;
        private TabPage tpRmtDisContinue;
        private MyTableLayoutPanel myTableLayoutPanel31;
        private MyTableLayoutPanel myTableLayoutPanel32;
        private VdsButton btnContinueDisable_09;
        private VdsButton btnComplete_09;
        private MyTableLayoutPanel myTableLayoutPanel33;
        private Label lblRmtDisCntnTitle;
        private Label lblRmtDisCntnContent;
        private TabPage tpRmtTestWelcome;
        private MyTableLayoutPanel myTableLayoutPanel34;
        private MyTableLayoutPanel myTableLayoutPanel35;
        private VdsButton btnExit_10;
        private VdsButton btnNextRmtTestWelcome;
        private MyTableLayoutPanel myTableLayoutPanel36;
        private Label lblRmtTestWelcomeTitle;
        private Label lblRmtTestWelcomeContent;
        private TabPage tpRmtTestContinue;
        private MyTableLayoutPanel myTableLayoutPanel37;
        private MyTableLayoutPanel myTableLayoutPanel38;
        private VdsButton btnContinueTest_12;
        private VdsButton btnComplete_12;
        private MyTableLayoutPanel myTableLayoutPanel39;
        private Label lblRmtTestContinueTitle;
        private Label lblRmtTestContinueContent;
        private TabPage tpRmtTestExcute;
        private MyTableLayoutPanel myTableLayoutPanel40;
        private MyTableLayoutPanel myTableLayoutPanel41;
        private VdsButton btnExit_11;
        private VdsButton btnNextRmtTestExcute;
        private MyTableLayoutPanel myTableLayoutPanel42;
        private Label lblRmtTestExcuteTitle;
        /// <summary>
        /// Shows the test prompt and the number of ticks left, and then the final result of the
        /// run.
        /// </summary>
        private Label lblRmtTestExcuteContent;
        private TabPage tpRmtActiveWelcome;
        private MyTableLayoutPanel myTableLayoutPanel43;
        private MyTableLayoutPanel myTableLayoutPanel44;
        private VdsButton btnExit_13;
        private VdsButton btnNextRmtActiveWelcome;
        private MyTableLayoutPanel myTableLayoutPanel45;
        private Label lblRmtActiveWelcomeTitle;
        private Label lblRmtActiveWelcomeContent;
        private TabPage tpRmtActiveSelect;
        private MyTableLayoutPanel myTableLayoutPanel46;
        private MyTableLayoutPanel myTableLayoutPanel47;
        private VdsButton btnExit_14;
        private VdsButton btnNextRmtActiveSelect;
        private MyTableLayoutPanel myTableLayoutPanel48;
        private Label lblRmtActiveSelectTitle;
        private TableLayoutPanel tableLayoutPanel7;
        /// <summary>
        /// Filled at run time with one radio button for each slot that can be activated.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel8;
        private Label lblRmtActiveSelectContent;
        private TabPage tpRmtActiveContinue;
        private MyTableLayoutPanel myTableLayoutPanel49;
        private MyTableLayoutPanel myTableLayoutPanel50;
        private VdsButton btnContinueActive_15;
        private VdsButton btnComplete_15;
        private MyTableLayoutPanel myTableLayoutPanel51;
        private Label lblRmtActiveContinueTitle;
        private Label lblRmtActiveContinueContent;
        private TabPage tpDisRmtSelect;
        private MyTableLayoutPanel myTableLayoutPanel52;
        private MyTableLayoutPanel myTableLayoutPanel53;
        private VdsButton btntpDisRmtSelectExit;
        private VdsButton btntpDisRmtSelectNext;
        private MyTableLayoutPanel myTableLayoutPanel54;
        private Label lbltpDisRmtSelectTitle;
        private TableLayoutPanel tableLayoutPanel9;
        /// <summary>
        /// Filled at run time with one check box for each enabled slot; the ticked boxes become the
        /// slots to disable.
        /// </summary>
        private TableLayoutPanel tableLayoutPanel10;
        private Label lbltpDisRmtSelectContent;
        /// <summary>
        /// Started in btnRmtTestWelcomeNext_Click and stopped in timeTestDown_Tick when a run ends.
        /// </summary>
        private System.Windows.Forms.Timer timeTestDown;
        #endregion
    }
}
