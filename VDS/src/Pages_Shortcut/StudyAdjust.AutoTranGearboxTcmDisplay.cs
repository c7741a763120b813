/*
 * Runs two learning procedures on the controller found under the name "TCM", reads single
 * controller parameters, builds the table of learning-result display entries, and handles the page
 * controls for deleting controller data. Both learning methods follow one path: look up and check
 * the controller, open a session, check a set of DTCs, read 221C06 and take its last byte as the
 * clutch temperature, pass security access, start a routine with a 3101 request, then poll the
 * matching 3103 request until an exact status reply arrives. Once the try block is entered, a
 * finally block ends the middleware transaction on every exit. The radio-button handler writes
 * strExcuteCode, and the DelTCMData next button reads it to set iAtStdyDelTCMData before switching
 * to the welcome tab.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : BaseUserControl
    {
        /// <summary>
        /// Runs self-learning routine 0204 and accepts it only when the 221C06 clutch temperature
        /// is within 36 to 46 inclusive. Failures go to MyTBAtStdyExcuteFailed, except the
        /// temperature prompts, which only show a message box.
        /// </summary>
        private void AtStdyDrllrGearBoxSelfExcute()
        {
            string failureMessage = string.Empty;
            string strValue = string.Empty;

            // The controller check below sits before the try block, so returning there skips the
            // finally block that reads family.Name and family.ActionEcu.Name to end the
            // transaction.
            VDS.Units.Family family = QueryFamilyByName("TCM");

            #region 控制器是否存在
            // failureMessage is still empty here, so on a missing controller the failure page gets an
            // empty text.
            if (CheckFamilyIsNotNull(family, failureMessage).Equals(false)) //要打开的模块
            {
                MyTBAtStdyExcuteFailed(failureMessage);
                return;
            }
            #endregion

            try
            {
                #region 打开会话等其它准备操作
                // Connect overwrites failureMessage, so from here on a failure reports whatever
                // text the last call produced.
                if (Connect(family, out failureMessage).Equals(false))   //用于打开诊断会话
                {
                    MyTBAtStdyExcuteFailed(failureMessage);
                    return;
                }
                #endregion

                #region 0000 - 定义数据
                // CheckDTC is given these nine codes; any code it reports back in noPassDTCList
                // blocks the learning.
                List<string> checkDTCList = new List<string> { "P1743", "P1741", "P1742", "P1750", "P290E", "P1757", "P1756","P0560","P0561" };  //学习调整(驱动桥中双电机变速箱)前置条件所需要检测的DTC
                List<string> noPassDTCList = new List<string>();   //不满足学习调整(驱动桥中双电机变速箱)前置条件的DTC
                #endregion

                #region 1000 - 进行DTC检测，确保所有DTC状态为00
                // noPassDTCList is passed by ref and is expected to hold the failing codes when
                // CheckDTC returns false.
                if (CheckDTC(family, checkDTCList, ref noPassDTCList, out failureMessage).Equals(false))  //DTC检测
                {
                    // Only when CheckDTC gave no text is a message built: string 2702 on one line,
                    // then the failing codes joined by commas, for example "P1743,P0560".
                    if (string.IsNullOrEmpty(failureMessage))
                        failureMessage = new StringBuilder().AppendLine(VdsString.GetVdsString(2702))
                                                      .AppendLine(string.Join(",", noPassDTCList.ToArray()))
                                                      .ToString();  //不满足学习调整(驱动桥中双电机变速箱)前置条件的要打开的模块
                    MyTBAtStdyExcuteFailed(failureMessage);
                    return;
                }
                #endregion

                #region 1001 - 发送：221C06    返回：621C06 AA BB CC   检查当前功能模式是否为常规行车模式
                // The reply must start with "621C06" and be exactly 8 characters, meaning the
                // prefix plus one hex byte. A failed send or any other length shows a prompt whose
                // confirm button is labelled with string 268, then returns without calling
                // MyTBAtStdyExcuteFailed. The finally block still ends the transaction.
                if (SendHexaBase(family, "221C06", "621C06", CompareStringStartsWith, false, out failureMessage, ref strValue).Equals(false) || strValue.Length.Equals(8).Equals(false))
                {
                    using (MyMessageBox2 mmb = new MyMessageBox2(new StringBuilder(VdsString.GetVdsString(2703)).AppendLine(VdsString.GetVdsString(2704)).ToString()))   //请将离合器模式开关变为常规模式。/确认将离合器模式开关变为常规模式。
                    {
                        mmb.buttonConfirm.Text = VdsString.GetVdsString(268);  //重试
                        MyFlatForm.showTransparentForm(mmb);
                    }

                    return;
                }

                // Characters 6 and 7 hold the temperature byte. For example, reply "621C062A"
                // gives "2A", which HexStr2Dec turns into 42.
                int iClutch_Temperature = VDSCenter.HexStr2Dec(strValue.Substring(6, 2));   //ack返回（离合器温度） 0x621C06 AA BB CC（离合器温度）

                // Values above 46 are rejected. 46 itself passes, and 47 shows message 2705 and
                // leaves the page through btnAtStdyExit_Click.
                if (iClutch_Temperature > 46)   //需要大于46
                {
                    using (MyMessageBox2 mmb = new MyMessageBox2(VdsString.GetVdsString(2705)))  //检测失败：离合器温度大于46，请冷却后重试。
                    {
                        mmb.buttonConfirm.Text = VdsString.GetVdsString(43);  //确定
                        MyFlatForm.showTransparentForm(mmb);

                        // The exit handler is called directly with null sender and args after the
                        // box has been closed.
                        btnAtStdyExit_Click(null, null);
                    }

                    return;
                }

                // Values below 36 are rejected. With the check above, 36 through 46 go on to
                // security access, and 35 shows message 2706 and exits.
                if (iClutch_Temperature < 36)   //需要小于36
                {
                    using (MyMessageBox2 mmb = new MyMessageBox2(VdsString.GetVdsString(2706)))  //检测失败：离合器温度小于36,请预热后重试
                    {
                        mmb.buttonConfirm.Text = VdsString.GetVdsString(43);  //确定
                        MyFlatForm.showTransparentForm(mmb);

                        btnAtStdyExit_Click(null, null);
                    }

                    return;
                }
                #endregion

                #region 1002 - 执行Security Access - 等待响应
                // Security access has to pass before the routine start request is sent.
                if (SecurityAccess(family, out failureMessage).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(failureMessage);
                    return;
                }
                #endregion

                #region 1003 - 发送：31010204    返回：71010204     执行自学习
                // Starts routine 0204. This overload has no boolean argument. An empty failure
                // text falls back to string 2707.
                if (SendHexaBase(family, "31010204", "71010204", CompareStringStartsWith, out failureMessage, ref strValue).Equals(false))
                {
                    if (string.IsNullOrEmpty(failureMessage))
                    {
                        failureMessage = VdsString.GetVdsString(2707);  //学习失败
                    }

                    MyTBAtStdyExcuteFailed(failureMessage);

                    return;
                }
                #endregion

                #region 1004 - 发送：31030204    返回：710302040F     获取自学习状态
                // The count is stored in the field before the form is built. The form's text
                // formats string 2701 with it, and the form receives FireCountDown as its
                // callback.
                maxCountDownNumber = 120; //方便窗体中进行调用
                using (countDownForm = new MyMessageBox8(string.Format(VdsString.GetVdsString(2701), maxCountDownNumber), FireCountDown))
                    MyFlatForm.showTransparentForm(countDownForm);

                // strValue is cleared so the polling loop does not start from the 221C06 reply
                // still held in it.
                strValue = string.Empty; //用于接受诊断执行结果
                // Despite its name, this flag becomes true when the expected status arrives, so a
                // false value after the loop means the status never matched.
                bool blnIsTimeOut = false; //设置是否超时,在设定时间内，接收不到设定的数据，认为命令超时

                //循环发送诊断命令，直到返回710302040F 时停止发送，否则认为学习调整失败。
                for (int iLoopTick = 0; iLoopTick < 5000; iLoopTick++) //防止无限循环，假设命令每50mS执行一次，可能要执行4分钟，设置5000次的循环，假设50mS执行一次，允许250秒的时间
                {
                    // Each pass sends 31030204 with no expected prefix and no comparer, so any
                    // reply lands in strValue. A failed send ends the procedure at once with that
                    // send's failure text.
                    if (SendHexaBase(family, "31030204", null, null, out failureMessage, ref strValue).Equals(false))
                    {
                        MyTBAtStdyExcuteFailed(failureMessage);

                        return;
                    }

                    // Only an exact match with "710302040F" stops polling. Any other status reply
                    // keeps the loop going.
                    if (CompareStringEquals(strValue, "710302040F"))
                    {
                        blnIsTimeOut = true;

                        break;
                    }

                    // With 5000 passes and 50 ms sleeps, the loop waits at least 250 seconds plus
                    // request time before giving up.
                    Thread.Sleep(50);
                }

                // Reaching this point with the flag still false means all 5000 passes went by
                // without the status, which is reported as learning failure 2707.
                if (blnIsTimeOut.Equals(false))
                {
                    MyTBAtStdyExcuteFailed(VdsString.GetVdsString(2707));  //学习失败

                    return;
                }

                FireCycle(15, 5);

                // Only after the status matched: shows message 2708, then, once it closes, sets
                // the column widths, sets iAtStdyDrllr to 3, fills the welcome text and switches
                // to the welcome tab.
                using (MyMessageBox2 mmb = new MyMessageBox2(VdsString.GetVdsString(2708)))   //学习需要时间较长(约120秒)，请耐心等待。
                {
                    mmb.buttonConfirm.Text = VdsString.GetVdsString(24);  //继续
                    MyFlatForm.showTransparentForm(mmb);

                    SetTableLayoutPanelWidth(30, 40, 30);

                    iAtStdyDrllr = 3;

                    // The five strings are joined with Append, not AppendLine, so they run
                    // together with no line breaks between them.
                    lblAtStdyWelcomeContent.Text = new StringBuilder().Append(VdsString.GetVdsString(2789)).Append(VdsString.GetVdsString(2790)).Append(VdsString.GetVdsString(2791)).Append(VdsString.GetVdsString(2792)).Append(VdsString.GetVdsString(2709)).ToString();

                    myTCAutoTranResetStudyVal.SelectTab("tpAtStdyWelcome");
                }
                #endregion
            }
            catch (NegativeResponseException exp)   //判断是不是NEG响应
            {
                // A negative response is shown in a message box and then also passed to
                // MyTBAtStdyExcuteFailed. Other exception types are not caught here and leave the
                // method after the finally block runs.
                using (MyMessageBox2 mmb = new MyMessageBox2(exp.Message))
                {
                    MyFlatForm.showTransparentForm(mmb);

                    MyTBAtStdyExcuteFailed(exp.Message);
                }

                return;
            }
            finally
            {
                // Runs on every return inside the try block, including the temperature and mode
                // prompts that skip MyTBAtStdyExcuteFailed.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);  //结束Flash和结束通讯
            }
        }
        #region 学习调整项目
        /// <summary>
        /// 点击下一步--经过了车辆功能模式和温度的确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAtStdyAcmltorNext_Click(object sender, EventArgs e)
        {
            // Runs learning routine 0202 after the user confirms the clutch temperature read from
            // 221C06, then reads 221C06 again and shows the final value. failureMessage starts as
            // string 2710 here, so a missing controller reports that text rather than an empty
            // one.
            string failureMessage = VdsString.GetVdsString(2710);

            string strValue = string.Empty;

            // As in the method above, the existence check stays outside the try block so the
            // finally block only runs for a controller that passed it.
            VDS.Units.Family family = QueryFamilyByName("TCM");

            #region 控制器是否存在
            if (CheckFamilyIsNotNull(family, failureMessage).Equals(false)) //要打开的模块
            {
                MyTBAtStdyExcuteFailed(failureMessage);

                return;
            }
            #endregion

            try
            {
                #region 打开会话等其它准备操作
                if (Connect(family, out failureMessage).Equals(false))   //用于打开诊断会话
                {
                    MyTBAtStdyExcuteFailed(failureMessage);
                    return;
                }
                #endregion

                #region 0000 - 定义数据
                // Only these two DTCs are checked before routine 0202.
                List<string> checkDTCList = new List<string> { "P1758", "P1743" };  //学习调整(驱动桥中双电机变速箱)前置条件所需要检测的DTC
                List<string> noPassDTCList = new List<string>();   //不满足学习调整(驱动桥中双电机变速箱)前置条件的DTC
                #endregion

                #region 1000 - 进行DTC检测，确保所有DTC状态为00
                if (CheckDTC(family, checkDTCList, ref noPassDTCList, out failureMessage).Equals(false))  //DTC检测
                {
                    if (string.IsNullOrEmpty(failureMessage))
                    {
                        // Unlike the 0204 procedure, each failing code gets its own line formatted
                        // with string 2712, under the header string 2711. For example, two failing
                        // codes give three lines.
                        StringBuilder sb = new StringBuilder().AppendLine(VdsString.GetVdsString(2711));  //不满足学习调整(驱动桥中双电机变速箱)前置条件的要打开的模块

                        foreach (string dtc in noPassDTCList)
                            sb.AppendLine(string.Format(VdsString.GetVdsString(2712), dtc));

                        failureMessage = sb.ToString();
                    }

                    MyTBAtStdyExcuteFailed(failureMessage);

                    return;
                }
                #endregion

                #region 1001 - 发送：221C06    返回：621C06 AA BB CC   检查当前功能模式是否为常规行车模式
                // Same 8-character rule for the 221C06 reply as above. A failure here also only
                // shows a prompt and returns.
                if (SendHexaBase(family, "221C06", "621C06", CompareStringStartsWith, false, out failureMessage, ref strValue).Equals(false) || strValue.Length.Equals(8).Equals(false))
                {
                    using (MyMessageBox2 mmb = new MyMessageBox2(new StringBuilder(VdsString.GetVdsString(2703)).AppendLine(VdsString.GetVdsString(2704)).ToString()))   //请将离合器模式开关变为常规模式。/确认将离合器模式开关变为常规模式。
                    {
                        mmb.buttonConfirm.Text = VdsString.GetVdsString(268);  //重试
                        MyFlatForm.showTransparentForm(mmb);
                    }

                    return;
                }

                // No range check is applied in this procedure. The value is shown to the user, who
                // decides whether to go on.
                int iClutch_Temperature = VDSCenter.HexStr2Dec(strValue.Substring(6, 2));   //ack返回（离合器温度） 0x621C06 AA BB CC（离合器温度）

                // ValueBox carries the user's choice out of MyMessageBox1. IsTrue is read only
                // after the box has closed.
                ValueBox valueBox = new ValueBox();  //值传递

                using (MyMessageBox1 mb = new MyMessageBox1(string.Format(VdsString.GetVdsString(2713), iClutch_Temperature), valueBox))  //离合器温度=xxxx，如实填写离合器温度信息,并确认。
                {
                    mb.buttonCancel.Text = VdsString.GetVdsString(110);  //取消
                    mb.buttonConfirm.Text = VdsString.GetVdsString(109);  //确认
                    MyFlatForm.showTransparentForm(mb);
                }

                // If the user does not confirm, the page is left through the exit handler, and the
                // finally block still ends the transaction.
                if (valueBox.IsTrue.Equals(false))
                {
                    btnAtStdyExit_Click(null, null);

                    return;
                }
                #endregion

                #region 1002 - 执行Security Access - 等待响应
                if (SecurityAccess(family, out failureMessage).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(failureMessage);
                    return;
                }
                #endregion

                #region 1003 - 发送：31010202    返回：71010202     执行自学习
                // Starts routine 0202. An empty failure text falls back to string 2710.
                if (SendHexaBase(family, "31010202", "71010202", CompareStringStartsWith, out failureMessage, ref strValue).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(string.IsNullOrEmpty(failureMessage) ? VdsString.GetVdsString(2710) : failureMessage);

                    return;
                }
                #endregion

                #region 1004 - 发送：31030202    返回：7103020200     获取自学习状态
                // Sixty seconds here. The text is string 2738, a full-width comma, and string 2701
                // formatted with the count.
                maxCountDownNumber = 60; //方便窗体中进行调用
                using (countDownForm = new MyMessageBox8(VdsString.GetVdsString(2738) + "，" + string.Format(VdsString.GetVdsString(2701), maxCountDownNumber), FireCountDown))
                    MyFlatForm.showTransparentForm(countDownForm);


                // Clears the 221C06 reply held in strValue before polling.
                strValue = string.Empty; //用于接受诊断执行结果
                bool blnIsTimeOut = false; //设置是否超时,在设定时间内，接收不到设定的数据，认为命令超时

                //循环发送诊断命令，直到返回7103020200 时停止发送，否则认为学习调整失败。
                for (int iLoopTick = 0; iLoopTick < 5000; iLoopTick++) //防止无限循环，假设命令每50mS执行一次，可能要执行4分钟，设置5000次的循环，假设50mS执行一次，允许250秒的时间
                {
                    // Polls 31030202 with no expected prefix or comparer. A failed send ends the
                    // procedure with its own failure text.
                    if (SendHexaBase(family, "31030202", null, null, out failureMessage, ref strValue).Equals(false))
                    {
                        MyTBAtStdyExcuteFailed(failureMessage);

                        return;
                    }

                    // Only the exact reply "7103020200" counts as finished. The same limit of 5000
                    // passes with 50 ms sleeps applies.
                    if (CompareStringEquals(strValue, "7103020200"))
                    {
                        blnIsTimeOut = true;

                        break;
                    }

                    Thread.Sleep(50);
                }

                if (blnIsTimeOut.Equals(false))
                {
                    MyTBAtStdyExcuteFailed(VdsString.GetVdsString(2710));  //学习失败

                    return;
                }
                #endregion

                #region 1005 - 发送：221C06    返回：621C06        读取控制器温度
                // Reads the temperature again, this time passing true as the boolean argument. A
                // failed read or a length other than 8 reports the send's text, or string 2714
                // when that text is empty.
                if (SendHexaBase(family, "221C06", "621C06", CompareStringStartsWith, true, out failureMessage, ref strValue).Equals(false) || strValue.Length.Equals(8).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(string.IsNullOrEmpty(failureMessage) ? VdsString.GetVdsString(2714) : failureMessage);  //学习失败，变速箱控制器温度参数读取失败。请尝试进行TCM参数复位后，重新进行学习。

                    return;
                }

                #endregion

                #region 1006 - 显示学习调整结果
                SetTableLayoutPanelWidth(30, 40, 30);

                // Shows the result through MyTBAtStdyExcuteFailed with false as the second
                // argument, formatting string 2715 with the new temperature. For example, reply
                // "621C0628" shows 40.
                MyTBAtStdyExcuteFailed(string.Format(VdsString.GetVdsString(2715), VDSCenter.HexStr2Dec(strValue.Substring(6, 2))), false);

                #endregion
            }
            #region 异常处理
            catch (NegativeResponseException exp)   //判断是不是NEG响应
            {
                // Same handling as the other procedure: the negative-response text is shown in a
                // box and then passed to MyTBAtStdyExcuteFailed.
                using (MyMessageBox2 mmb = new MyMessageBox2(exp.Message))
                {
                    MyFlatForm.showTransparentForm(mmb);

                    MyTBAtStdyExcuteFailed(exp.Message);
                }

                return;
            }
            #endregion
            #region 异常处理

            finally
            {
                // Ends the transaction on every exit from the try block, including a cancelled
                // temperature confirmation.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);  //结束Flash和结束通讯
            }
            #endregion
        }
        #endregion
        #region 读取参数
        /// <summary>
        /// 读取控制器参数
        /// </summary>
        /// <param name="pFamily">控制器</param>
        /// <param name="paraCode">参数Code</param>
        /// <returns>结果</returns>
        private GALBERAReadParameterResult GALBERAReadParameterFun(VDS.Units.Family pFamily, string paraCode)
        {
            // A null controller returns a result with galberaResult set to 118 and no middleware
            // call. Otherwise the controller name, its ActionEcu name and paraCode go to
            // GALBERAReadParameter.
            if (pFamily == null) 
                return new GALBERAReadParameterResult() { galberaResult = 118 };

            return VDS.Utils.VDSCore.MiddleWare.GALBERAReadParameter(pFamily.Name, pFamily.ActionEcu.Name, paraCode);
        }
        #endregion
        #region Model和界面的映射
        /// <summary>
        /// 初始化模型数据
        /// </summary>
        /// <returns></returns>
        public List<TCMDisplay> InitTCMDisplayModel()
        {
            // Builds a new list on each call, in a fixed order. Each entry takes a group value, an
            // item value and a name, plus in some entries a fourth int or bool argument. The same
            // item value appears in several groups, for example 0xA7EF in 1C98, 1C99 and 1C9D, so
            // entries differ by group and item value together.
            List<StudyAdjust.TCMDisplay> tcmDisplayList = new List<TCMDisplay>();

            #region 学习结果 - Result_1C97
            // DIDIndex is reassigned before each block, and every Add uses the value current at
            // that moment, so a block must set it before its entries.
            int DIDIndex = 0xA7F4; //RDBI_1C97

            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7F1, "RDBI_1C97_Kisspoint", 0x7AD));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7F2, "RDBI_1C97_Clutchclosedposition", 0x7AD));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A21, "RDBI_1C97_Clutch_wi_value"));
            // 10286 is written in decimal. It equals 0x282E, next to the hex item values around
            // it.
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 10286, "RDBI_1C97_Clutchoverheatingtime", 0x33B));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7F0, "RDBI_1C97_Kp", true));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AA4, "RDBI_1C97_Wi", true));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7F3, "RDBI_1C97_Counter_owifs_learning"));
            #endregion
            #region 学习结果 - Result_1C98
            // Group 1C98 holds the largest block. Many of its item values and fourth arguments
            // repeat in the 1C99 and 1C9D blocks below.
            DIDIndex = 0xA7F5; //RDBI_1C98
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7EF, "RDBI_1C98_Total_G_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AAA, "RDBI_1C98_Pump_O_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283E, "RDBI_1C98_Pump_E_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283D, "RDBI_1C98_Low_PE_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2842, "RDBI_1C98_NWGD_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A8A, "RDBI_1C98_Cuwccdgs"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2835, "RDBI_1C98_Error_E_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2836, "RDBI_1C98_Selection_E_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2837, "RDBI_1C98_Selection_LE_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2830, "RDBI_1C98_Failed_D_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A85, "RDBI_1C98_Clutch_EO_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2843, "RDBI_1C98_High_LV_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A44, "RDBI_1C98_Engage_COG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A45, "RDBI_1C98_Engage_COG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A46, "RDBI_1C98_Engage_COG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A47, "RDBI_1C98_Engage_COG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A48, "RDBI_1C98_Engage_COG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A49, "RDBI_1C98_Engage_COG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4A, "RDBI_1C98_Engage_COG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4B, "RDBI_1C98_Distance_RIG_N", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4C, "RDBI_1C98_Distance_RIG_1", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4D, "RDBI_1C98_Distance_RIG_2", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4E, "RDBI_1C98_Distance_RIG_3", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4F, "RDBI_1C98_Distance_RIG_4", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A50, "RDBI_1C98_Distance_RIG_5", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A51, "RDBI_1C98_Distance_RIG_R", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AAB, "RDBI_1C98_Pump_O_time", 0x2860));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A88, "RDBI_1C98_Clutch_OS_counter"));
            // 10287 is decimal for 0x282F. The same value is used again in the 1C99 block.
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 10287, "RDBI_1C98_Wrong_GE_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A89, "RDBI_1C98_Clutch_UWCCD_pickup"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A52, "RDBI_1C98_Engage_RCOG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A53, "RDBI_1C98_Engage_RCOG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A54, "RDBI_1C98_Engage_RCOG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A55, "RDBI_1C98_Engage_RCOG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A56, "RDBI_1C98_Engage_RCOG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A57, "RDBI_1C98_Engage_RCOG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A58, "RDBI_1C98_Engage_RCOG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A60, "RDBI_1C98_Selection_LRCIG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A61, "RDBI_1C98_Selection_LRCIG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A62, "RDBI_1C98_Selection_LRCIG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A63, "RDBI_1C98_Selection_LRCIG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A64, "RDBI_1C98_Selection_LRCIG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A65, "RDBI_1C98_Selection_LRCIG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A66, "RDBI_1C98_Selection_LRCIG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A59, "RDBI_1C98_Selection_ERCIG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5A, "RDBI_1C98_Selection_ERCIG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5B, "RDBI_1C98_Selection_ERCIG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5C, "RDBI_1C98_Selection_ERCIG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5D, "RDBI_1C98_Selection_ERCIG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5E, "RDBI_1C98_Selection_ERCIG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5F, "RDBI_1C98_Selection_ERCIG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283F, "RDBI_1C98_Pump_OH_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2840, "RDBI_1C98_Misuse_E_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A8F, "RDBI_1C98_Grid_effectued", true));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A87, "RDBI_1C98_Success_gt_counter"));
            #endregion
            #region 学习结果 - Result_1C99
            // The 1C99 block reuses most 1C98 item values but has no pump or overheating entries.
            DIDIndex = 0xA7F6; //RDBI_1C99
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7EF, "RDBI_1C99_Total_G_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2842, "RDBI_1C99_NWGD_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2835, "RDBI_1C99_Error_E_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2836, "RDBI_1C99_Selection_E_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2837, "RDBI_1C99_Selection_LE_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2830, "RDBI_1C99_Failed_D_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A44, "RDBI_1C99_Engage_COG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A45, "RDBI_1C99_Engage_COG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A46, "RDBI_1C99_Engage_COG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A47, "RDBI_1C99_Engage_COG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A48, "RDBI_1C99_Engage_COG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A49, "RDBI_1C99_Engage_COG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4A, "RDBI_1C99_Engage_COG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4B, "RDBI_1C99_Distance_RIG_N", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4C, "RDBI_1C99_Distance_RIG_1", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4D, "RDBI_1C99_Distance_RIG_2", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4E, "RDBI_1C99_Distance_RIG_3", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4F, "RDBI_1C99_Distance_RIG_4", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A50, "RDBI_1C99_Distance_RIG_5", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A51, "RDBI_1C99_Distance_RIG_R", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A88, "RDBI_1C99_Clutch_OS_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 10287, "RDBI_1C99_Wrong_GE_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A52, "RDBI_1C99_Engage_RCOG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A53, "RDBI_1C99_Engage_RCOG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A54, "RDBI_1C99_Engage_RCOG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A55, "RDBI_1C99_Engage_RCOG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A56, "RDBI_1C99_Engage_RCOG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A57, "RDBI_1C99_Engage_RCOG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A58, "RDBI_1C99_Engage_RCOG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A60, "RDBI_1C99_Selection_LRCIG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A61, "RDBI_1C99_Selection_LRCIG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A62, "RDBI_1C99_Selection_LRCIG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A63, "RDBI_1C99_Selection_LRCIG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A64, "RDBI_1C99_Selection_LRCIG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A65, "RDBI_1C99_Selection_LRCIG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A66, "RDBI_1C99_Selection_LRCIG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A59, "RDBI_1C99_Selection_ERCIG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5A, "RDBI_1C99_Selection_ERCIG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5B, "RDBI_1C99_Selection_ERCIG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5C, "RDBI_1C99_Selection_ERCIG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5D, "RDBI_1C99_Selection_ERCIG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5E, "RDBI_1C99_Selection_ERCIG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A5F, "RDBI_1C99_Selection_ERCIG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A8F, "RDBI_1C99_Grid_effectued", true));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A87, "RDBI_1C99_Success_gt_counter"));
            #endregion
            #region 学习结果 - Result_1C9A
            // Only three entries share this group.
            DIDIndex = 0xA7F7; //RDBI_1C9A
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AA9, "RDBI_1C9A_Gearshift_LS_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A22, "RDBI_1C9A_Auto_SS_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AA5, "RDBI_1C9A_Mode_SS_counter"));
            #endregion
            #region 学习结果 - Result_1C9C
            // The pump-related item values from 1C98 are listed again under this group.
            DIDIndex = 0xA7E4; //RDBI_1C9C
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AAA, "RDBI_1C9C_Pump_O_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283E, "RDBI_1C9C_Pump_E_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283D, "RDBI_1C9C_Low_PE_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AAB, "RDBI_1C9C_Pump_O_time", 0x2860));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283F, "RDBI_1C9C_Pump_OH_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x2840, "RDBI_1C9C_Misuse_E_counter"));
            #endregion

            #region 学习结果 - Result_1C9D
            // Both time entries in this block pass 0x2860 as the fourth argument, and 0xA7EE
            // appears only here.
            DIDIndex = 0xA7E5; //RDBI_1C9D
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7EF, "RDBI_1C9D_Total_G_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AAA, "RDBI_1C9D_Pump_O_counter"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A44, "RDBI_1C9D_Engage_COG_N"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A45, "RDBI_1C9D_Engage_COG_1"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A46, "RDBI_1C9D_Engage_COG_2"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A47, "RDBI_1C9D_Engage_COG_3"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A48, "RDBI_1C9D_Engage_COG_4"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A49, "RDBI_1C9D_Engage_COG_5"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4A, "RDBI_1C9D_Engage_COG_R"));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4B, "RDBI_1C9D_Distance_RIG_N", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4C, "RDBI_1C9D_Distance_RIG_1", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4D, "RDBI_1C9D_Distance_RIG_2", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4E, "RDBI_1C9D_Distance_RIG_3", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A4F, "RDBI_1C9D_Distance_RIG_4", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A50, "RDBI_1C9D_Distance_RIG_5", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A51, "RDBI_1C9D_Distance_RIG_R", 0x33F));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AAB, "RDBI_1C9D_Pump_O_time", 0x2860));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0xA7EE, "RDBI_1C9D_System_O_time", 0x2860));
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A87, "RDBI_1C9D_Success_GT_counter"));
            #endregion

            #region  润滑泵
            // The last four groups each hold a single entry, and their names have no RDBI prefix.
            DIDIndex = 0xA7E6;
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283C, "Pump_RS_counter"));
            #endregion
            #region 换挡旋钮
            DIDIndex = 0xA7E7;
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9A22, "Auto_SS_counter"));

            DIDIndex = 0xA7E8;
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x283D, "Low_PE_counter"));

            DIDIndex = 0xA7E9;
            tcmDisplayList.Add(new TCMDisplay(DIDIndex, 0x9AA5, "Sport_SS_counter"));
            #endregion
            // Callers get a fresh list, so changing it does not affect later calls.
            return tcmDisplayList;
        }
        #endregion
        #region RadioButton的事件
        /// <summary>
        /// rdoAtStdyDelTcmData 删除控制器数据控件点击事件触发，并赋值相关参数给 strExcuteCode
        /// </summary>
        /// <param name="sender">控件对象</param>
        /// <param name="e"></param>
        void RdoAtStdyDelTcmData_CheckedChange(object sender, System.EventArgs e)
        {
            // strExcuteCode is cleared on every change, so it stays empty when the sender is not a
            // RadioButton or when rdoDelAllCount is checked.
            strExcuteCode = string.Empty;

            if (sender is RadioButton)
            {
                RadioButton rdo = (RadioButton)sender;

                if (rdo == null) return;
               
                    // Takes the last two characters of the sender's control name. For example, a
                    // control named "rdoDel01" gives "01".
                    if (rdoDelAllCount.Checked.Equals(false))
                        strExcuteCode = rdo.Name.Substring(rdo.Name.Length - 2, 2);
            }
        }
        #endregion

        #region 按键的事件
        /// <summary>
        /// DelTCMData下一步 点击事件 
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// </summary>
        private void btnAtStdyDelTCMDataNext_Click(object sender, EventArgs e)
        {
            // Sets the column widths, fills the welcome text with three lines of instructions, and
            // chooses iAtStdyDelTCMData from strExcuteCode before switching to the welcome tab.
            SetTableLayoutPanelWidth(40, 40, 20);

            lblAtStdyWelcomeContent.Text = new StringBuilder().AppendLine(VdsString.GetVdsString(2677))   //请向客户询问 1.请问车辆是否进行过刷写程序？2.请问车辆是否进行过“发动机重建学习”、“软件配置”？
                                                              .AppendLine(VdsString.GetVdsString(2716))  //如果控制器是非法参数，请进行“变速箱参数复位”、“恢复出厂设置”、“软件配置”、“发动机重建学习”后，再重复删除TCMData的操作。
                                                              .AppendLine(VdsString.GetVdsString(2682))  //在进行删除操作前，请先进行“变速箱参数复位”，避免删除过程中不必要的学习数据生成
                                                              .ToString();

            // An empty strExcuteCode, left when rdoDelAllCount is checked or no radio button set
            // it, gives state 3. Any two-character code gives state 1.
            if (string.IsNullOrEmpty(strExcuteCode))
                iAtStdyDelTCMData = 3;
            else
                iAtStdyDelTCMData = 1;
            // The tab switch comes last, after the text and state are set.
            myTCAutoTranResetStudyVal.SelectTab("tpAtStdyWelcome");
        }
        #endregion
    }
}
