/*
 * Reads and deletes registered key slots on the BCM ECU through VDSCore.MiddleWare, and drives the
 * delete pages of myTabControl2. Each ECU access opens a transaction, sets up and validates
 * security access, sends hex requests, and ends the transaction on every exit path it takes.
 * getOldKeysForZP11 fills _oldKeysForZP11 from a slot bitmask, and _readKeyIDForZP11 reads the
 * present key's slot and active flag; KeyReadForZP11 joins both into five display lines.
 * KeyDisableForZP11 collects kept keys in g_SaveListForZP11 over one or more passes, then deletes
 * every registered slot not kept. Errors travel back through the needToMainFrom out value and the
 * shared causeForZP11 field.
 */
using System;
using VDS.Tips;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_Shortcut
{
    public partial class KeyMatch : VDS.Common.Forms.BaseUserControl
    {
        #region Common UI
        /// <summary>
        /// Shows the same five-line slot summary as KeyReadForZP11, built from the EP11 fields
        /// instead, in a modal message box. The box is disposed as soon as showTransparentForm
        /// returns.
        /// </summary>
        void _ShowKeyInfo()
        {
            List<string> states = new List<string>();
            // Only slots 1 to 5 are listed. A registered slot that holds the present key gives
            // "3#<269>,<271>/<272>/<state>". A registered slot without it gives
            // "3#<269>,<271>/--/--", and an unregistered slot gives "3#<269>,--/--/--".
            for (int i = 1; i < 6; i++)
            {
                string param = "#" + VdsString.GetVdsString(269);
                if (_oldKeysForEP11.Contains(i.ToString()))
                {
                    param = i.ToString() + param + "," + VdsString.GetVdsString(271) + "/";
                    if (this.g_KeyIDForEP11 == i.ToString())
                    {
                        param = param + VdsString.GetVdsString(272) + "/" + this.g_activeStateForEP11;
                    }
                    else
                    {
                        param = param + "--/--";
                    }
                }
                else
                {
                    param = i.ToString() + param + ",--/--/--";
                }
                states.Add(param);
            }
            string strResult = string.Empty;
            // Every line, the last one included, ends in "\r\n", so the text always ends with a
            // line break.
            for (int i = 0; i < states.Count; i++)
            {
                strResult = strResult + states[i] + "\r\n";
            }
            using (MyMessageBox2 myMessageBox = new MyMessageBox2(strResult))
            {
                MyFlatForm.showTransparentForm(myMessageBox);
            }
        }
        #endregion

        #region Read
        /// <summary>
        /// Refreshes the read result by reading the registered slots first and then the present
        /// key. Either step failing goes to the main page and leaves stateListForZP11 empty,
        /// because the list is cleared before the first ECU access.
        /// </summary>
        private void KeyReadForZP11()
        {
            int needToMainFrom = 0;
            stateListForZP11.Clear();

            //获取激活钥匙
            getOldKeysForZP11(out needToMainFrom);
            // getOldKeysForZP11 only ever sets 0 or 1, so checking for 1 catches all of its
            // failures.
            if (needToMainFrom == 1)//发生错误
            {
                Go27Fmain();
                return;
            }

            //获取配置信息
            readKeyIDForZP11(out needToMainFrom);
            // The check is != 0 because _readKeyIDForZP11 also returns -1, after it has already
            // shown its own message box for a rejected key ID. If the ECU refuses the read itself,
            // the value stays 0 and the display carries on with no present key, so every
            // registered slot shows "--/--".
            if (needToMainFrom != 0)//发生错误
            {
                Go27Fmain();
                return;
            }

            // Key IDs 6 to 8 pass the range check in _readKeyIDForZP11 but have no line here, so
            // no slot is marked as holding the present key.
            for (int i = 1; i < 6; i++)
            {
                string param = "#" + VdsString.GetVdsString(269);
                if (_oldKeysForZP11.Contains(i.ToString()))
                {
                    param = i.ToString() + param + "," + VdsString.GetVdsString(271) + "/";
                    if (this.g_KeyIDForZP11 == i.ToString())
                    {
                        param = param + VdsString.GetVdsString(272) + "/" + this.g_activeStateForZP11;
                    }
                    else
                    {
                        param = param + "--/--";
                    }
                }
                else
                {
                    param = i.ToString() + param + ",--/--/--";
                }
                stateListForZP11.Add(param);
            }
            FillReadResult(stateListForZP11);
        }
        #endregion


        /// <summary>
        /// Returns true either on an error (needToMainFrom non-zero) or when the user confirms
        /// message 282. It returns false only when the present key was read and the user declines.
        /// Before asking, it has already added the present key to g_SaveListForZP11.
        /// </summary>
        private bool KeyDisableForZP11Step1(out int needToMainFrom)
        {
            needToMainFrom = 0;
            // The lists are created on first use, so the first pass works without any setup.
            if (toDeleteKeysForZP11 == null)
            {
                toDeleteKeysForZP11 = new List<string>();
            }
            if (g_SaveListForZP11 == null)
            {
                g_SaveListForZP11 = new List<string>();
            }
            bool res = false;
            res = false;
            readKeyIDForZP11(out needToMainFrom);
            // A read that reports no error but produced no key ID, for example after the ECU
            // refused the read and message 710 was shown, is still treated as a failure. The
            // caller then goes to the main page.
            if (needToMainFrom == 0 && string.IsNullOrEmpty(g_KeyIDForZP11))
            {
                needToMainFrom = 1;
            }
            if (needToMainFrom != 0)
            {
                return true;
            }
            // addToSaveListForZP11 also clears g_KeyIDForZP11, so the key ID is no longer
            // available after this call.
            addToSaveListForZP11();
            string strMsg = VdsString.GetVdsString(282);
            ValueBox confirm = new ValueBox();
            using (MyMessageBox6 myMessageBox = new MyMessageBox6(strMsg, confirm))
            {
                MyFlatForm.showTransparentForm(myMessageBox);
            }
            if (confirm.IsTrue)
            {
                res = true;
            }
            return res;
        }

        /// <summary>
        /// Runs the key deletion pages. This method only acts while tabPageDelete1 or
        /// tabPageDelete3 is selected. A confirmed Step1 returns to tabPageDelete3 so another key
        /// can be added to the keep list on the next press. A declined Step1 rereads the slots and
        /// deletes all registered ones that are not kept, then shows the success page or the error
        /// page.
        /// </summary>
        private void KeyDisableForZP11()
        {
            int needToMainFrom = 0;
            TabLogicJumpHelper.UILogicOfProgramAndCode(false);
            if (myTabControl2.SelectedTab.Name == "tabPageDelete1"
                || myTabControl2.SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    // The whole form is disabled while the ECU work runs. The finally block turns
                    // it back on, even when an exception escapes, and any such exception is
                    // swallowed by the empty catch.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    {
                        // If KeyStart returns false, nothing is read and only
                        // setCommonInfoWithTabLogic runs.
                        if (KeyStart())
                        {
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");
                            // Both buttons are hidden and tabPageDelete2 is shown while Step1
                            // reads the present key.
                            if (KeyDisableForZP11Step1(out needToMainFrom))
                            {
                                if (needToMainFrom != 0)
                                {
                                    Go27Fmain();
                                }
                                else
                                {
                                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                                    // With no error, the confirmed pass ends here on
                                    // tabPageDelete3 with Next visible. The keys saved so far
                                    // remain in g_SaveListForZP11 for the next pass.
                                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");
                                }
                            }
                            else
                            {
                                // The user declined, so deletion starts. If VDSCore.DeviceStatus
                                // is false after DoFireCycle, only setCommonInfo runs and no slot
                                // is read or deleted.
                                FireCycle.DoFireCycle();
                                if (!VDSCore.DeviceStatus)
                                {
                                    setCommonInfo();
                                }
                                else
                                {
                                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(837));
                                    needToMainFrom = 0;
                                    //重新获取配置钥匙的情况
                                    getOldKeysForZP11(out needToMainFrom);
                                    if (needToMainFrom == 1)//发生错误
                                    {
                                        Go27Fmain();
                                    }
                                    else
                                    {
                                        //更新临时清除队列
                                        toDeleteKeysForZP11.Clear();
                                        // Builds the delete list as the registered slots minus the
                                        // kept ones. For example, with old keys {1,2,4} and kept
                                        // keys {2}, slots 1 and 4 are deleted. If the list is
                                        // empty, _deleteKeysForZP11 runs no deletion and reports
                                        // success.
                                        for (int i = 0; i < _oldKeysForZP11.Count; i++)
                                        {
                                            if (!g_SaveListForZP11.Contains(_oldKeysForZP11.ToArray()[i]))//当不是要保留的钥匙时
                                            {
                                                toDeleteKeysForZP11.Add(_oldKeysForZP11.ToArray()[i]);//将需要删除的钥匙添加进去
                                            }
                                        }
                                        ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(838));
                                        // deleteKeysForZP11 writes g_delSuccessForZP11,
                                        // idelSuccessForZP11, needToMainFrom and causeForZP11, and
                                        // all four decide the branch below.
                                        deleteKeysForZP11(out needToMainFrom);
                                        // Only both flags at success (true and 0) lead to the
                                        // success page and a fresh KeyRead. Some failures leave
                                        // g_delSuccessForZP11 true but set idelSuccessForZP11 to
                                        // -1, and those go to the error page.
                                        if (g_delSuccessForZP11)
                                        {
                                            if (idelSuccessForZP11 == 0)
                                            {
                                                ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(836));
                                                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                                                KeyRead();
                                            }
                                            else
                                            {
                                                // causeForZP11 here is one of the text causes, so
                                                // GotoErrorDeletePage falls to its default line,
                                                // string 1624.
                                                GotoErrorDeletePage(causeForZP11);
                                            }
                                        }
                                        else
                                        {
                                            // A result of 1 goes to the main page. Otherwise
                                            // causeForZP11 may hold a routine status code such as
                                            // "0A", which GotoErrorDeletePage maps to its own
                                            // text.
                                            if (needToMainFrom == 1)
                                            {
                                                Go27Fmain();
                                            }
                                            else
                                            {
                                                GotoErrorDeletePage(causeForZP11);
                                            }
                                        }
                                        // Both lists are emptied after every deletion attempt,
                                        // whatever its outcome, so the next run starts collecting
                                        // kept keys from nothing.
                                        g_SaveListForZP11.Clear();
                                        _oldKeysForZP11.Clear();
                                    }
                                }
                            }
                        }
                        else
                        {
                            setCommonInfoWithTabLogic();
                        }
                    }
                }
                catch (Exception)
                {
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                // When this method is called from any other tab page, it only resets the common
                // info and turns the program and code tab logic back on.
                setCommonInfo();
                TabLogicJumpHelper.UILogicOfProgramAndCode(true);
            }
        }

        #region VDS.Utils.CheckResult代替FlatForm.CheckHonywellResult;
        /// <summary>
        /// Shows the delete error page with the failing key's header line and then Msg itself. If
        /// Msg is null or made only of spaces, string 1624 is shown instead.
        /// </summary>
        private void GotoErrorDeletePageBP11(string Msg)
        {
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(24));
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
            StringBuilder sb = new StringBuilder();
            // The header uses currentDelKeyID as it stands, for example "4#<269> <839>". The value
            // is cleared right afterwards, so a second call without a new deletion shows "#<269>
            // <839>".
            sb.AppendLine(string.Format("{0}#", currentDelKeyID) + VdsString.GetVdsString(269) + " " + VdsString.GetVdsString(839));
            currentDelKeyID = string.Empty;
            if (Msg == null)
            {
                sb.AppendLine(VdsString.GetVdsString(1624));
            }
            else
            {
                // Only space characters are removed here, so a Msg made of tabs or line breaks is
                // still shown as it is.
                if (Msg.Replace(" ", "") == "")
                {
                    sb.AppendLine(VdsString.GetVdsString(1624));
                }
                else
                {
                    sb.AppendLine(Msg);
                }
            }
            ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteError");
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
        }
        #endregion
        #region Utils.checkresulT代替CababLE
        /// <summary>
        /// Shows the delete error page, but turns Msg into text through a fixed table instead of
        /// showing it directly. Like GotoErrorDeletePageBP11, it clears currentDelKeyID and calls
        /// StopLog(false).
        /// </summary>
        private void GotoErrorDeletePage(string Msg)
        {
            ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(24));
            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(string.Format("{0}#", currentDelKeyID) + VdsString.GetVdsString(269) + " " + VdsString.GetVdsString(839));
            currentDelKeyID = string.Empty;
            // Only the six two-character status codes listed map to strings 1287 to 1292. Any
            // other value, including text causes and the empty string, gives string 1624.
            switch (Msg)
            {
                case "09":
                    sb.AppendLine(VdsString.GetVdsString(1287));
                    break;
                case "0A":
                    sb.AppendLine(VdsString.GetVdsString(1288));
                    break;
                case "0B":
                    sb.AppendLine(VdsString.GetVdsString(1289));
                    break;
                case "0C":
                    sb.AppendLine(VdsString.GetVdsString(1290));
                    break;
                case "16":
                    sb.AppendLine(VdsString.GetVdsString(1291));
                    break;
                case "17":
                    sb.AppendLine(VdsString.GetVdsString(1292));
                    break;
                default:
                    sb.AppendLine(VdsString.GetVdsString(1624));
                    break;
            }
            ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteError");
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
        }
        #endregion
        #region VDS.Utils.CheckResult代替CheckHonywellResult;
        /// <summary>
        /// Passes the fields g_KeyIDForZP11 and g_activeStateForZP11 as out arguments, so every
        /// assignment inside _readKeyIDForZP11 writes straight into those fields.
        /// </summary>
        private void readKeyIDForZP11(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _readKeyIDForZP11(out g_KeyIDForZP11, out g_activeStateForZP11, out needToMainFrom);
        }
        /// <summary>
        /// Reads the slot of the present key and its active flag with request "226202". Both
        /// outputs and causeForZP11 are reset first. needToMainFrom ends as 1 on a communication or
        /// security failure, -1 on a rejected key ID, and stays 0 on an ECU refusal or an
        /// exception.
        /// </summary>
        private void _readKeyIDForZP11(out string g_KeyIDForZP11,out string g_activeStateForZP11,out int needToMainFrom)
        {
            needToMainFrom = 0;
            causeForZP11 = "";
            g_KeyIDForZP11 = "";
            g_activeStateForZP11 = "";
            try
            {
                // The transaction opened here is ended on every path below, including the catch
                // block.
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult, _bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;
                    return;
                }
                if (galberaResult.galberaResult == 0)
                {
                    // Security access is set up from the family's SecurityProperty before every
                    // request. SAICSKValidate must return 0 before any data is read.
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", false);
                        // A reply that lacks the "626202" echo is only rejected when
                        // CheckHexaResult also fails. Otherwise the galberaResult check below
                        // decides.
                        if (!galbeRaHexaResult.hexaString.StartsWith("626202"))
                        {
                            if (!MiddleWareHelper.CheckHexaResult(galbeRaHexaResult, _bcmFamily.ActionEcu.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom = 1;
                                return;
                            }
                        }
                        if (galbeRaHexaResult.galberaResult == 0)
                        {
                            // The key ID is the high nibble of the first data byte after the
                            // three-byte echo. For example, "6262023A08" gives 0x3A = 58, and 58
                            // >> 4 = 3, so the key ID is "3". A reply shorter than these offsets
                            // makes Substring throw, and the catch handles it.
                            int replyByte = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(6, 2), 16);
                            replyByte >>= 4;
                            g_KeyIDForZP11 = Convert.ToString(replyByte);
                            // A high nibble of 0xF gives "15". That case shows message 2181 and
                            // returns -1, leaving "15" in the key ID field.
                            if (g_KeyIDForZP11 == "15")
                            {
                                using (MyMessageBox2 myMessageBox = new MyMessageBox2(VdsString.GetVdsString(2181)))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox);
                                }
                                needToMainFrom = -1;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            // Any other ID outside 1 to 8, which here can only be 0 or 9 to 14,
                            // shows message 2182 and returns -1.
                            if (Convert.ToInt32(g_KeyIDForZP11) < 1 || Convert.ToInt32(g_KeyIDForZP11) > 8)
                            {
                                using (MyMessageBox2 myMessageBox2 = new MyMessageBox2(VdsString.GetVdsString(2182)))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox2);
                                }
                                needToMainFrom = -1;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            replyByte = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(8, 2), 16);
                            // Bit 3 of the next byte sets the active state. With "6262023A08",
                            // 0x08 & 8 = 8, so the state is string 294; with 0x07 it is "--".
                            if ((replyByte & 8) == 8)
                            {
                                g_activeStateForZP11 = VdsString.GetVdsString(294);
                            }
                            else
                            {
                                g_activeStateForZP11 = "--";
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                        else
                        {
                            // The ECU refused the read. The message box is shown, but
                            // needToMainFrom stays 0 and the key ID stays empty.
                            using (MyMessageBox2 myMessageBox4 = new MyMessageBox2(VdsString.GetVdsString(710)))
                            {
                                MyFlatForm.showTransparentForm(myMessageBox4);
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                    }
                    else
                    {
                        // Security validation failed, so ShowMes runs after the transaction has
                        // ended, and the caller is sent to the main page.
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    // Opening the transaction returned a non-zero result, so message 711 is shown
                    // and needToMainFrom stays 0.
                    using (MyMessageBox2 myMessageBox3 = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(myMessageBox3);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the transaction ended. needToMainFrom keeps the 0
                // set at the start, so callers do not go to the main page on this path.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }

        }

        /// <summary>
        /// Keeps the present key for the deletion step. A key scanned twice is stored once, so the
        /// list never holds duplicates.
        /// </summary>
        private void addToSaveListForZP11()
        {
            //加入保存队列
            if (!g_SaveListForZP11.Contains(g_KeyIDForZP11))//当列表中不包含时
            {
                //添加
                g_SaveListForZP11.Add(g_KeyIDForZP11);
            }
            //清空
            g_KeyIDForZP11 = "";
        }

        /// <summary>
        /// Reads the registered slots with request "22D122" and stores them as "1" to "5" in
        /// _oldKeysForZP11, which is cleared first. On a failed opening of the transaction, only
        /// causeForZP11 is set to 711; needToMainFrom stays 0 and the list stays empty.
        /// </summary>
        private void getOldKeysForZP11(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _oldKeysForZP11.Clear();
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult,_bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    needToMainFrom = 1;
                    return;
                }
                if (galberaResult.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "22D122", false);
                        // The reply is rejected only when it both lacks the "62D122" echo and
                        // fails CheckHexaResult. A reply that passes either test goes on to the
                        // galberaResult check below.
                        if (!galbeRaHexaResult.hexaString.StartsWith("62D122") && !MiddleWareHelper.CheckHexaResult(galbeRaHexaResult, _bcmFamily.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            needToMainFrom = 1;
                            return;
                        }
                        // A communication failure here returns with needToMainFrom set to 1 and
                        // _oldKeysForZP11 left empty, so the caller goes to the main page.
                        if (galbeRaHexaResult.galberaResult != 0)
                        {
                            causeForZP11 = VdsString.GetVdsString(712) + "！";
                            needToMainFrom = 1;
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        // The first data byte is a bitmask with one bit per slot. For example,
                        // 0x13 = 0b10011 gives slots "1", "2" and "5". Bits above 0x10 are
                        // ignored.
                        int slotMask = Convert.ToInt32(galbeRaHexaResult.hexaString.Substring(6, 2), 16);
                        if ((slotMask & 1) == 1)
                        {
                            _oldKeysForZP11.Add("1");
                        }
                        if ((slotMask & 2) == 2)
                        {
                            _oldKeysForZP11.Add("2");
                        }
                        if ((slotMask & 4) == 4)
                        {
                            _oldKeysForZP11.Add("3");
                        }
                        if ((slotMask & 8) == 8)
                        {
                            _oldKeysForZP11.Add("4");
                        }
                        if ((slotMask & 0x10) == 16)
                        {
                            _oldKeysForZP11.Add("5");
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        // Security validation failed: the cause is set to 455 and ShowMes runs
                        // after the transaction has ended.
                        causeForZP11 = VdsString.GetVdsString(455) + "！";
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    causeForZP11 = VdsString.GetVdsString(711) + "！";
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and the transaction ended, with needToMainFrom left at
                // 0.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Passes the fields g_delSuccessForZP11 and idelSuccessForZP11 as out arguments, so
        /// _deleteKeysForZP11 writes its results straight into them.
        /// </summary>
        private void deleteKeysForZP11(out int needToMainFrom)
        {
            needToMainFrom = 0;
            _deleteKeysForZP11(out g_delSuccessForZP11,out idelSuccessForZP11,out needToMainFrom);
        }
        /// <summary>
        /// Deletes each slot in toDeleteKeysForZP11, in order, inside one transaction. For each key
        /// it starts routine 7002 with the key ID and then requests the routine result. It stops at
        /// the first key that fails, and keys deleted before that stay deleted.
        /// </summary>
        private void _deleteKeysForZP11(out bool g_delSuccessForZP11,out int idelSuccessForZP11,out int needToMainFrom)
        {
            needToMainFrom = 0;
            causeForZP11 = "";
            // The flags start at success, so an empty delete list, which skips the loop, ends with
            // g_delSuccessForZP11 true and idelSuccessForZP11 0.
            g_delSuccessForZP11 = true;
            idelSuccessForZP11 = 0;
            try
            {
                GALBERAResult galberaResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(galberaResult,_bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    g_delSuccessForZP11 = false;
                    needToMainFrom = 1;
                    return;
                }
                if (galberaResult.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == 0)
                    {
                        for (int i = 0; i < toDeleteKeysForZP11.Count; i++)
                        {
                            string keyID = toDeleteKeysForZP11[i];
                            // The key is recorded before it is sent, so that the error pages can
                            // name the slot that failed.
                            currentDelKeyID = keyID;
                            // The key ID is padded to two digits, so key "3" sends "3101700203".
                            GALBERAHexaResult galbeRaHexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31017002" + keyID.PadLeft(2,'0'), false);
                            // Any needToMainFrom value that Checkkey_Del writes is overwritten
                            // with 1 when the check fails.
                            if (!MiddleWareHelper.Checkkey_Del(galbeRaHexaResult, _bcmFamily.ActionEcu.Name,out needToMainFrom, "71017002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForZP11 = -1;
                                g_delSuccessForZP11 = false;
                                needToMainFrom = 1;
                                return;
                            }
                            // This path sets idelSuccessForZP11 to -1 but leaves
                            // g_delSuccessForZP11 true, so the caller shows the error page with
                            // the text cause.
                            if (galbeRaHexaResult.galberaResult != 0)
                            {
                                VDSCore.StrongLogManager.StopLog(false);
                                causeForZP11 = VdsString.GetVdsString(292) + "(31017002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForZP11 = -1;
                                return;
                            }
                            // The result request carries no key ID; it applies to the routine just
                            // started for currentDelKeyID.
                            GALBERAHexaResult routineResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037002", false);
                            if (!MiddleWareHelper.CheckKey_del(routineResult, _bcmFamily.ActionEcu.Name,out needToMainFrom, "71037002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForZP11 = -1;
                                g_delSuccessForZP11 = false;
                                needToMainFrom = 1;
                                return;
                            }
                            // The routine status is the byte after the four-byte echo.
                            // "7103700200" gives "00", which means success. "710370020A" leaves
                            // "0A" in causeForZP11 with needToMainFrom 0, and GotoErrorDeletePage
                            // then shows string 1288.
                            causeForZP11 = routineResult.hexaString.Substring(8, 2);
                            if (causeForZP11 != "00")
                            {
                                idelSuccessForZP11 = -1;
                                g_delSuccessForZP11 = false;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            // The flags are set back to success after each key, so only a failure
                            // on a later key can change the result.
                            idelSuccessForZP11 = 0;
                            g_delSuccessForZP11 = true;
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        // Security validation failed: the log is stopped, a text cause is set, and
                        // the caller is sent to the main page.
                        VDSCore.StrongLogManager.StopLog(false);
                        causeForZP11 = "Seed2Key: " + VdsString.GetVdsString(295);
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        idelSuccessForZP11 = -1;
                        g_delSuccessForZP11 = false;
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return;
                    }
                }
                else
                {
                    // Opening the transaction returned a non-zero result. g_delSuccessForZP11
                    // stays true, so the caller shows the error page with string 1624.
                    VDSCore.StrongLogManager.StopLog(false);
                    causeForZP11 = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    idelSuccessForZP11 = -1;
                }
            }
            catch (Exception ex)
            {
                // After an exception, g_delSuccessForZP11 keeps its last value. When it is still
                // true, the caller shows the error page and not the main page.
                VDSCore.StrongLogManager.StopLog(false);
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                idelSuccessForZP11 = -1;
            }
        }
        #endregion


        private void KeyActivateForZP11()
        {
        }
    }
}
