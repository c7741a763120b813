/*
 * Runs a transmission learned-value reset on the ECU of the "TCM" family from a button handler. It
 * opens a middleware transaction, reads DTCs and stops if a listed code is present, unlocks
 * security, starts the reset routine, shows a 60-second countdown, then polls the routine status
 * until it reports completion or the poll limit runs out. The helpers wrap middleware calls and
 * return a bool plus a message out parameter. Each failure puts its message on the prompt tab
 * through MyTBAtStdyExcuteFailed. The finally block ends the transaction on every exit from the
 * try block.
 */
using AxAcroPDFLib;
using Honeywell.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VDS.Common.Collection;
using VDS.Common.Constants;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// 变速箱学习值复位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAtStdyClutchNext_Click(object sender, EventArgs e)
        {
            // This text is the fallback message: CheckFamilyIsNotNull shows it in a message box
            // when no family is found, and it is then also put on the prompt tab.
            string strMessage = VdsString.GetVdsString(2717);


            var tcmFamily = QueryFamilyByName("TCM");
            // A null family returns before the try block, so tcmFamily is never null when the
            // finally block uses it.
            if (CheckFamilyIsNotNull(tcmFamily, strMessage).Equals(false))
            {
                MyTBAtStdyExcuteFailed(strMessage);
                return;
            }
            try
            {
                if (Connect(tcmFamily, out strMessage).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strMessage);
                    return;
                }

                // 按照服务要求：先读取进行前置条件检测，如果故障码正确则执行学习值贮存，禁+报0CDD 否则退出服务
                List<string> lstCheckContainsDtc = new List<string> { "P1758", "P1743", "17582A" };
                var lstContainsDtc = new List<string>();
                // CheckDTC returns false in two cases: the DTC read failed, which sets a message,
                // or a listed code was found, which leaves the message empty and fills
                // lstContainsDtc.
                if (CheckDTC(tcmFamily, lstCheckContainsDtc, ref lstContainsDtc, out strMessage).Equals(false))
                {
                    // An empty message means listed DTCs were found, so a header line plus one
                    // formatted line per code is built, e.g. two lines for P1758 and P1743.
                    if (string.IsNullOrEmpty(strMessage))
                    {
                        var builder = new System.Text.StringBuilder().AppendLine(Dico.VdsString.GetVdsString(2711));
                        foreach (var dtc in lstContainsDtc)
                        {
                            builder.AppendLine(string.Format(Dico.VdsString.GetVdsString(2712), dtc));
                        }
                        strMessage = builder.ToString();
                    }
                    MyTBAtStdyExcuteFailed(strMessage);
                    return;
                }
                // 主机厂解安全锁
                if (SecurityAccess(tcmFamily, out strMessage).Equals(false))
                {
                    MyTBAtStdyExcuteFailed(strMessage);
                    return;
                }
                string strHexaCode = string.Empty;
                //服务：启动TCU学习值复位例程  TCM不支持临时存储，所以不用先关TM DiskProxy
                if (SendHexaBase(tcmFamily, "31010201", "7101", CompareStringStartsWith, out strMessage, ref strHexaCode).Equals(false))
                {
                    // A response that does not start with "7101" leaves the message empty, because
                    // SendHexaBase clears it before comparing, so the generic routine-start
                    // failure text is used.
                    if (string.IsNullOrEmpty(strMessage))
                    {
                        strMessage = VdsString.GetVdsString(2718);//例程启动失败
                    }
                    MyTBAtStdyExcuteFailed(strMessage);
                    return;
                }
                //60秒倒计时
                maxCountDownNumber = 60;
                // The using block disposes the countdown form once showTransparentForm returns;
                // FireCountDown is handed to the form as its callback.
                using (countDownForm = new MyMessageBox8(Dico.VdsString.GetVdsString(2738) + "，" + string.Format(VdsString.GetVdsString(2701), maxCountDownNumber), FireCountDown))
                {
                    MyFlatForm.showTransparentForm(countDownForm);
                }
                #region 检测复位完成与否  服务：发送TCU例程状态请求,请求 60个字节
                //此服务成功返回状态信息"07010000000000000000000000000000000000000000000000000000"，
                //开始显示倒计时60秒，循环启动复位完成指令

                //服务：发送TCU例程状态请求/请求第0－4字节  返回 0103 02 01（00 完成、01 未完成 ）00 30秒以内（返回正响应说明OK）
                //{3103011000102100000000000000000000000000000000}
                //{3103020100000000000000000000000000000000000000}
                strHexaCode = string.Empty;
                bool isComplete = false;

                // The loop polls up to 5000 times with 50 ms pauses, so the sleeps alone add up to
                // at most 250 seconds before giving up.
                for (int i = 0;
                     i < 5000;
                     i++)
                {
                    // No comparer is passed, so this call fails only when the response check
                    // reports an error; any other reply is returned in strHexaCode.
                    if (SendHexaBase(tcmFamily, "31030201", null, null, out strMessage, ref strHexaCode).Equals(false))
                    {
                        MyTBAtStdyExcuteFailed(strMessage);
                        return;
                    }
                    // Only this exact reply counts as done; per the comment above, the status byte
                    // after 0201 is 00 when the reset is complete.
                    if (CompareStringEquals(strHexaCode, "7103020100"))
                    {
                        isComplete = true;
                        break;
                    }
                    Thread.Sleep(50);
                }
                if (isComplete.Equals(false))
                {
                    MyTBAtStdyExcuteFailed(Dico.VdsString.GetVdsString(2718));
                    return;
                }
                #endregion 检测复位完成与否
               
                // 提示复位完成
                FireCycle(15, 5);
                
                // The completion text goes through the same prompt tab as the errors, with the
                // exit button visible.
                MyTBAtStdyExcuteFailed(Dico.VdsString.GetVdsString(2719));
            }
            catch (VDS.Ctrls.NegativeResponseException ng)
            {
                // A negative response shows its message, then runs the exit handler; the finally
                // block still ends the transaction after this return.
                using (MyMessageBox2 mb = new MyMessageBox2(ng.Message)) { MyFlatForm.showTransparentForm(mb); btnAtStdyExit_Click(null, null); }
                return;

            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(tcmFamily.Name, tcmFamily.ActionEcu.Name);
            }
        }



        /// <summary>
        /// 显示确定画面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAtStdyTCMDisplayOk_Click(object sender, EventArgs e)
        {
            // The confirmation label joins two localized strings before the OK/exit tab is
            // selected.
            label107.Text = VdsString.GetVdsString(619) + VdsString.GetVdsString(646);
            myTCAutoTranResetStudyVal.SelectTab("tpOKAndExit");
        }
        private void vdsButton20_Click(object sender, EventArgs e)
        {
            // Delegates to the exit handler with null arguments.
            btnAtStdyExit_Click(null, null);

        }

        /// <summary>
        /// The one-argument form always shows the exit button on the prompt tab.
        /// </summary>
        private void MyTBAtStdyExcuteFailed(string pMessage)
        {
            MyTBAtStdyExcuteFailed(pMessage, true);
        }
        private void MyTBAtStdyExcuteFailed(string pMessage, bool isVisibleExit)
        {
            // The prompt label, the exit-button visibility and the tab switch together form the
            // shared result screen for this procedure.
            lblAtStdyPromptContent.Text = pMessage;
            btnAtStdyPromptExit.Visible = isVisibleExit;
            myTCAutoTranResetStudyVal.SelectTab("tpAtStdyPrompt");
        }

        /// <summary>
        /// Returns false and shows pMessage in a message box only when pFamily is null.
        /// </summary>
        private bool CheckFamilyIsNotNull(Family pFamily, string pMessage)
        {
            if (pFamily == null)
            {
                //[提示] 失败
                VDSCore.ShowVDSMessageBox(pMessage);
                return false;
            }
            return true;
        }
        private Family QueryFamilyByName(string pFamilyName)
        {
            // If no ECU is set on the family yet, the user is asked to pick one; a null pick makes
            // the method return null.
            Family family = VDSCenter.Vehicle[pFamilyName];

            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null) //ECU链接出错
            {
                return null;
            }
            return family;
        }
        /// <summary>
        /// 安全解锁
        /// </summary>
        private bool SecurityAccess(Family pFamily, out string pMessage)
        {
            pMessage = string.Empty;
            // Seed request 2701 and key send 2702 are the UDS SecurityAccess request-seed and
            // send-key messages, with a 4-byte seed.
            SecurityProperty sp = new SecurityProperty
            {
                Name = "",
                SeedLength = 4,
                Logic = true,
                SendKey = "2702",
                ReqSeed = "2701",
                AlgorithmNum = 5
            };
            pFamily.ActionEcu.SetSecurityProperty(sp);

            // The same property object is set on the ECU and then used for the seed/key exchange;
            // a false result gives message 233.
            if (!pFamily.ActionEcu.SetSeedKey(sp))
            {
                pMessage = VdsString.GetVdsString(233);
                return false;
            }
            return true;

        }

        /// <summary>
        /// 发送获取Hexa
        /// </summary>
        /// <param name="pFamily"></param>
        /// <param name="pCommand">服务命令</param>
        /// <param name="pExpect">预期值</param>
        /// <param name="pFunCompare">比较函数</param>
        /// <param name="pCheckResult7F">是否检测7F</param>
        /// <param name="pMessage">提示消息</param>
        /// <param name="pHexaCode">hexa字符串结果</param>
        /// <returns></returns>
        private bool SendHexaBase(Family pFamily, string pCommand, string pExpect, CompareString pFunCompare, bool pCheckResult7F, out string pMessage, ref string pHexaCode)
        {
            pMessage = string.Empty;
            pHexaCode = string.Empty;

            // pCheckResult7F is passed to the middleware and also decides whether CheckHexaResult
            // validates the result and fills pMessage.
            var result = VDSCore.MiddleWare.GALBERAHexa(pFamily.Name, pFamily.ActionEcu.Name, pCommand, pCheckResult7F, false);
            if (pCheckResult7F)
            {

                if (MiddleWareHelper.CheckHexaResult(result, pFamily.ActionEcu.Name, ref pMessage).Equals(false))
                {
                    return false;
                }
            }
            // The message is cleared after the check, so a comparer mismatch returns false with an
            // empty message and callers supply their own text.
            pMessage = string.Empty;
            // The response is stored before the comparison, so the caller sees the raw reply even
            // when the comparison fails.
            pHexaCode = result.hexaString;
            if (pFunCompare != null)
            {
                if (pFunCompare(result.hexaString, pExpect).Equals(false))
                {
                    return false;
                }
            }
            return true;


        }

        private bool SendHexaBase(Family pFamily, string pCommand, string pExpect, CompareString pFunCompare, out string pMessage, ref string pHexaCode)
        {
            // This overload always turns on the 7F response check.
            return SendHexaBase(pFamily, pCommand, pExpect, pFunCompare, true, out pMessage, ref pHexaCode);
        }
        private bool CompareStringEquals(string pBaseString, string pCompareString)
        {
            // Exact, case-sensitive match; pBaseString must not be null.
            return pBaseString.Equals(pCompareString);
        }
        private bool CompareStringStartsWith(string pBaseString, string pCompareString)
        {
            return pBaseString.StartsWith(pCompareString);
        }
        /// <summary>
        /// 检查Dtc是否包含在指定项
        /// </summary>
        /// <param name="pFamily"></param>
        /// <param name="pCheckContainsDtc"></param>
        /// <param name="pMessage"></param>
        /// <returns></returns>
        private bool CheckDTC(Family pFamily, List<string> pCheckContainsDtc, ref List<string> pContainsDtc, out string pMessage)
        {
            pMessage = string.Empty;
            // The DTC read goes through CheckResddtcResult, which sets pMessage only for a failed
            // read.
            var result = VDSCore.MiddleWare.GALBERAReadDTC(pFamily.Name, pFamily.ActionEcu.Name, true, false);
            if (MiddleWareHelper.CheckResddtcResult(result, pFamily.ActionEcu.Name, out pMessage).Equals(false))
            {
                return false;
            }
            // A null or empty DTC array counts as passing.
            if (result.vecArrayDTCInfo != null && result.vecArrayDTCInfo.Length > 0)
            {
                // Example: read codes P1743 and U0100 give pContainsDtc = ["P1743"] and a false
                // result with an empty message.
                if (result.vecArrayDTCInfo.Any(p => pCheckContainsDtc.Contains(p.dtcCode.code)))
                {
                    pContainsDtc = result.vecArrayDTCInfo.Where(p => pCheckContainsDtc.Contains(p.dtcCode.code)).Select(p => p.dtcCode.code).ToList();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 通信连接
        /// </summary>
        /// <param name="pFamily"></param>
        /// <param name="pMessage"></param>
        /// <returns></returns>
        private bool Connect(Family pFamily, out string pMessage)
        {
            // The result is discarded; this overload only needs the bool and the message.
            GALBERAResult result = new GALBERAResult();
            return Connect(pFamily, true, out pMessage, ref result);
        }

        private bool Connect(Family pFamily, bool checkThrow7F, out string pMessage, ref GALBERAResult pGALBERAResult)
        {
            pMessage = string.Empty;
            // Opens the ECU transaction that the caller ends with SAICECUEndTransaction.
            pGALBERAResult = VDSCore.MiddleWare.SAICECUBeginTransaction(pFamily.Name, pFamily.ActionEcu.Name, checkThrow7F, false);
            if (checkThrow7F.Equals(true))
            {
                // With checkThrow7F false the result is not checked and the method returns true.
                if (MiddleWareHelper.CheckResult(pGALBERAResult, pFamily.ActionEcu.Name, pFamily.Name,
                            out pMessage).Equals(false))
                {
                    return false;
                }
            }
            return true;
        }

        private void SetTextBoxAndLabelText(Control textBoxAndLabel, string text)
        {
            try
            {
                if (this.InvokeRequired)
                {
                }
                else
                {
                    textBoxAndLabel.Text = text;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Standard dispose pattern: designer components are disposed only when called with
            // disposing true, then the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

    }
}
