/*
 * Runs the key-matching steps for the AP12 and AP11 paths: reading which key numbers are in use,
 * deleting keys, and adding a key after an authorization step. Every ECU exchange on the
 * _bcmFamily action ECU follows the same sequence: begin a transaction, set the security-access
 * configuration, validate security access, send hex request strings through VDSCore.MiddleWare,
 * read fixed character positions of the hex reply, then end the transaction. Results pass between
 * methods through shared fields such as causeForAP12, g_AddSuccessForAP12, idelSuccessForAP12,
 * g_SaveListForAP11 and toDeleteKeysForAP11, so the order of calls matters. The long flows are
 * started on their own threads and move between tab pages, mostly through ThreadSafetyUIHelper, to
 * show progress, success or errors.
 */
using System;
using VDS.Tips;
using System.Collections.Generic;
using System.Windows.Forms;
using VDS.Utils;
using VDS.Dico;
using SYMELOR.Application.IO;
using VDS.Editors;
using System.Threading;
using VDS.Common.CommData;
using System.Xml;
using VDS.Ctrls;
using VDS.Common.Tools;
using VDS.Forms;
using VDS.Core.Dables;
using VDS.Pages_Shortcut.SpecialFunc;
using VDS.Utils.A5;
using VDS.Common.Forms;
using VDS.Common;
using VDS.Dialog;
using SYMELOR.Support.Tools;
using GALBERA.VDS.Web;
using GALBERA.VDS.Bussiness.OBD.LogInfo;
using GALBERA.VDS.Bussiness.OBD;

namespace VDS.Pages_Shortcut
{
    public partial class KeyMatch : BaseUserControl
    {
        /// <summary>
        /// 需要删除的按键
        /// </summary>

        /// <summary>
        /// 删除按键标记
        /// </summary>


        /// <summary>
        /// 写入按键状态标记
        /// </summary>


        /// <summary>
        /// 需要删除的按键
        /// </summary>

        /// <summary>
        /// 要保存按键的列表
        /// </summary>

        /// <summary>
        /// 删除按键标记
        /// </summary>


        #region 控件

        #endregion


        /// <summary>
        /// 当前已与车辆匹配的按键列表 
        /// </summary>

        #region AP12函数
        private bool _oldKeysReadFailedForAP12;

        /// <summary>
        /// 获取旧的Key的列表
        /// </summary>
        void getOldKeysForAP12()
        {
            // The list is cleared first so a failed read leaves no stale key numbers. The flag
            // starts as true and becomes false only after the reply has been parsed, so every
            // early return and the general exception path report a failed read.
            _oldKeysForAP12.Clear();
            _oldKeysReadFailedForAP12 = true;
            try
            {
                // A non-zero galberaResult means the call failed; the begin, validate and request
                // steps in this file all use this convention.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == 0)
                {
                    // The configuration comes from the BCM's key-match SecurityProperty plus a
                    // fixed numeric constant. In every method of this file, this same call with
                    // the same arguments comes right before SAICSKValidate.
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                        _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        785233285u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    // Security validation must pass before the key-status request is sent; a
                    // failure goes to the else branch below.
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, true, true).galberaResult == 0)
                    {
                        // If the read fails, the transaction is ended here, because the return
                        // skips the end call after parsing.
                        GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "22D122", true, true);
                        if (result.galberaResult != 0)
                        {
                            causeForAP12 = VdsString.GetVdsString(712) +"！";

                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        // Characters 6 and 7 of the reply hold one hex byte whose low five bits
                        // map to key numbers 1 to 5. For example, "0B" (11) has bits 1, 2 and 8
                        // set, so keys "1", "2" and "4" are added. Bits above 16 are ignored.
                        int nowKeyStates = Convert.ToInt32(result.hexaString.Substring(6, 2), 16);
                        if ((nowKeyStates & 1) == 1)
                        {
                            _oldKeysForAP12.Add("1");
                        }
                        if ((nowKeyStates & 2) == 2)
                        {
                            _oldKeysForAP12.Add("2");
                        }
                        if ((nowKeyStates & 4) == 4)
                        {
                            _oldKeysForAP12.Add("3");
                        }
                        if ((nowKeyStates & 8) == 8)
                        {
                            _oldKeysForAP12.Add("4");
                        }
                        if ((nowKeyStates & 16) == 16)
                        {
                            _oldKeysForAP12.Add("5");
                        }
                        // This is reached only after all five bits were tested, so the key list is
                        // complete when the flag clears.
                        _oldKeysReadFailedForAP12 = false;
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        // Security validation failed: string 455 becomes the cause, and the
                        // transaction is ended before returning.
                        causeForAP12 = VdsString.GetVdsString(455) + "！";
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        return ;
                    }
                }
                else
                {
                    causeForAP12 = VdsString.GetVdsString(711) +"！";
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    return;
                }
            }
            catch (NegativeResponseException nex)
            {
                // A negative response is shown in a dialog, stored as the cause and then thrown
                // again, so the caller receives it. _oldKeysReadFailedForAP12 stays true.
                using (MyMessageBox2 frm = new MyMessageBox2(nex.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                causeForAP12 = nex.Message;
                throw nex;
            }
            catch (System.Exception ex)
            {
                // Any other error is logged to the console and the VDS log and not passed on. The
                // transaction is ended, the failed-read flag stays true, and causeForAP12 is not
                // updated on this path.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                return;
            }
        }

        /// <summary>
        /// 删除按键
        /// </summary>
        void deleteKeysForAP12()
        {
            // The shared fields g_delSuccessForAP12 and idelSuccessForAP12 are passed as out
            // arguments, so the private method's results land directly in those fields.
            _deleteKeysForAP12(out g_delSuccessForAP12, out idelSuccessForAP12);
        }

        /// <summary>
        /// 删除按键
        /// </summary>
        void _deleteKeysForAP12(out bool g_delSuccessForAP12, out int idelSuccessForAP12)
        {
            // Both outputs start at success (true and 0) and are overwritten on failure. With an
            // empty toDeleteKeysForAP12, the loop does nothing, and the method ends the
            // transaction and returns success.
            causeForAP12 = "";
            g_delSuccessForAP12 = true;
            idelSuccessForAP12 = 0;
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == 0)
                {

                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                        _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        785233285u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, true, true).galberaResult == 0)
                    {
                        // Keys are deleted one at a time, and each delete is followed by a result
                        // query. The first failure ends the transaction and returns, leaving the
                        // later keys in the list untouched.
                        foreach (string item in toDeleteKeysForAP12)
                        {
                            // The key is kept in a field so that after a failure it still names
                            // the key that was being deleted.
                            currentDelKeyID = item;
                            //发送删除指令
                            if (VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                "31017002"+item.PadLeft(2, '0'), true, true).galberaResult != 0)
                            {
                                // The delete request is the fixed prefix plus the key number
                                // left-padded to two characters; for example, key "3" sends
                                // "3101700203". A send failure sets idelSuccessForAP12 to -1 but
                                // leaves g_delSuccessForAP12 true.
                                causeForAP12 = VdsString.GetVdsString(292) + "(31017002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                                idelSuccessForAP12 = -1;
                                return;
                            }

                            //发送查询指令
                            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
               "31037002", true, true);
                            // A reply that fails CheckHexaResult is handled like a send failure:
                            // the result is -1 and the flag stays true.
                            if (!MiddleWareHelper.CheckHexaResult(result))
                            {
                                causeForAP12 = VdsString.GetVdsString(292) + "(31037002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                                idelSuccessForAP12 = -1;
                                return;
                            }

                            //返回结果
                            causeForAP12 = result.hexaString.Substring(8, 2);
                            // Characters 8 and 9 of the reply are the result code, already stored
                            // in causeForAP12. Any value other than "00" is the only case here
                            // that sets g_delSuccessForAP12 to false. On "00", causeForAP12 keeps
                            // the value "00".
                            if (causeForAP12 != "00")
                            {
                                idelSuccessForAP12 = -1;
                                g_delSuccessForAP12 = false;
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                                return;
                            }

                            // A failure never reaches this point because it returns, so each
                            // successful key restates the initial success values.
                            idelSuccessForAP12 = 0;
                            g_delSuccessForAP12 = true;
                        }

                        // This runs after every key in the list succeeded, and the outputs stay at
                        // success.
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        return;
                    }
                    else
                    {
                        // Security validation failed: a cause prefixed with the step name is
                        // stored and -1 is reported.
                        causeForAP12 = "Seed2Key: " + VdsString.GetVdsString(295);
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        idelSuccessForAP12 = -1;
                        return;
                    }
                }
                else
                {
                    causeForAP12 = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                    idelSuccessForAP12 = -1;
                    return;
                }
            }
            catch (NegativeResponseException nex)
            {
                // The negative-response message is shown and stored as the cause.
                // idelSuccessForAP12 becomes -1, while g_delSuccessForAP12 keeps its current
                // value.
                using (MyMessageBox2 frm = new MyMessageBox2(nex.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                causeForAP12 = nex.Message;
                idelSuccessForAP12 = -1;
            }
            catch (System.Exception ex)
            {
                // An unexpected error is logged, the transaction is ended, and the error is
                // reported only through idelSuccessForAP12 = -1. causeForAP12 keeps whatever it
                // held before.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);

                idelSuccessForAP12 = -1;
            }
        }

        /// <summary>
        /// 按键激活
        /// </summary>
        void KeyActivateForAP12()
        {
        }

        /// <summary>
        /// 新增按键
        /// </summary>
        void KeyAddForAP12()
        {
            // This runs on the thread started by GotoKeyAddForAP12. The selected tab page decides
            // which step of the add-key flow runs, and each step ends by selecting another page,
            // so a later call enters a different case.
            switch (myTabControl3.SelectedTab.Name)
            {
                // Step one reads the VIN and produces the request code shown in txtApplyCodes.
                case "tabPageAddKey1":
                    try
                    {
                        // The whole main form is disabled while ECU work runs. The finally block
                        // re-enables it on every exit, including the early returns.
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        // If KeyStart fails, the page is restored through
                        // setCommonInfoWithTabLogic and the flow stays on this step.
                        if (!KeyStart())
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }
                        // The navigation and code buttons are hidden while tabPageAddKey2 is shown
                        // during the vehicle read.
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");

                        #region

                        //获取Vin码
                        Dictionary<string, string> DTCInfo_new = new Dictionary<string, string>();
                        Dictionary<string, string> DIDInfo_new = new Dictionary<string, string>();
                        XmlDocument doc = new XmlDocument();

                        string configureID_new;
                        string newVin_new;

                        // This fills the two dictionaries and returns the configuration ID and VIN
                        // through out values. On failure, the page is restored and the flow stops
                        // before any request code is made.
                        if (!ConfigureVehicle.ReadConfigureInfoNew("", "", DTCInfo_new, DIDInfo_new, out configureID_new, out newVin_new, false, 3))
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }
                        // The VIN read from the vehicle replaces _vin before setCodesInfo runs.
                        _vin = newVin_new;
                        setCodesInfo();

                        ThreadSafetyUIHelper.ChangeControlText(lblVin, newVin_new);
                        ThreadSafetyUIHelper.ChangeControlText(txtAuthorizeCodes, "");

                        // The request code combines the VIN with a 14-digit local timestamp. The
                        // timestamp is kept in the random field, so it is still available after
                        // this method returns.
                        random = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                        string n = SYMELOR.Support.Tools.Security.PINRequestEncode(newVin_new, random, "2"); //2是通用授权，1是次一代授权
                        ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, n);

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");

                        #endregion
                    }
                    finally
                    {
                        // The form is re-enabled whether step one finished or returned early.
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }

                    break;

                // Step three gets the PIN through Authorize1, writes it to the BCM, and can repeat
                // the write.
                case "tabPageAddKey3":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        PINForAP12 = "";
                        //授权
                        if (!Authorize1(out PINForAP12))
                        {
                            // On an authorization failure, the flow goes to tabPageAddKey7 with
                            // Next disabled, where a radio button chooses how to retry.
                            ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231)); //通用错误提示
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                            return;
                        }

                        // The buttons are hidden again while the write runs on tabPageAddKey4.
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey4");

                        // The loop repeats only when the write succeeded (g_AddSuccessForAP12 ==
                        // 0) and the prompt is confirmed. Because _isRetry is cleared at the start
                        // of each pass, any failure shows the error page and ends the loop.
                        bool _isRetry = false;

                        do
                        {
                            _isRetry = false;

                            //写入密钥
                            if (!AddKeyForAP12())
                            {                            
                                // AddKeyForAP12 returns false only when the write request or its
                                // result query fails. Other failures return true with a non-zero
                                // g_AddSuccessForAP12, which the next branch handles.
                                GotoErrorAddPage(causeForAP12);
                                break;
                            }

                            else if (g_AddSuccessForAP12 != 0)
                            {
                                GotoErrorAddPage(causeForAP12);
                            }
                            else if (g_AddSuccessForAP12 == 0)
                            {
                                // After a successful write, message 301 asks whether to write
                                // again. A yes answer repeats the write with the same PINForAP12.
                                string msg = VdsString.GetVdsString(301);
                                ValueBox value = new ValueBox();
                                using (MyMessageBox1 frm = new MyMessageBox1(msg, value))
                                {
                                    MyFlatForm.showTransparentForm(frm);
                                }

                                if (value.IsTrue)
                                {
                                    _isRetry = true;
                                }
                            }

                        } while (_isRetry);

                        // The success page and KeyRead are reached only when the last pass
                        // succeeded. After a failure, the error page chosen inside the loop stays
                        // on screen.
                        if (g_AddSuccessForAP12 == 0)
                        {
                            ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                            KeyRead(); 
                        }
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;

                // This retry page is reached after an authorization failure. The checked radio
                // button decides which earlier step runs again.
                case "tabPageAddKey7":
                    // rbApplyAgain returns to tabPageAddKey3 with Next disabled and its text reset
                    // to string 268.
                    if (rbApplyAgain.Checked)
                    {
                        //重新授权
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else if (rbAuthorizeAgain.Checked)
                    {
                        //重新申请                        
                        txtAuthorizeCodes.Text = "";
                        // rbAuthorizeAgain selects tabPageAddKey1 and then calls the Next click
                        // handler directly, with null sender and null arguments.
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                        vdsButtonAddKeyNext_Click(null, null);
                    }
                    // This runs after either choice, and also when neither button is checked.
                    setCodesInfo();
                    break;

                // Any other page only refreshes the common page info.
                default:
                    setCommonInfo();
                    break;
            }
        }

        /// <summary>
        /// 写入按键
        /// </summary>
        bool AddKeyForAP12()
        {
            // Like the delete wrapper, this passes the shared field g_AddSuccessForAP12 as the out
            // argument, so the status code is stored there.
            return _AddKeyForAP12(out g_AddSuccessForAP12);
        }

        /// <summary>
        /// Writes the PIN and reports the outcome as a numeric code: 0 success, 1 write request
        /// failed, 8 result query failed, 3 result code not "00", 7 security validation failed, 6
        /// begin transaction failed, 4 exception. Only codes 1 and 8 return false; every other code
        /// returns true, so callers must check the code as well as the return value.
        /// </summary>
        bool _AddKeyForAP12(out int g_AddSuccessForAP12)
        {
            g_AddSuccessForAP12 = 0;
            causeForAP12 = "";
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                        _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        785233285u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, true, true).galberaResult == 0)
                    {
                        //发送数据
                        if (VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                            "3101700101" + PINForAP12, true, true).galberaResult != 0)
                        {
                            // The write request is the fixed prefix followed by PINForAP12 as set
                            // by Authorize1, so an empty PIN sends the prefix alone.
                            causeForAP12 = VdsString.GetVdsString(292) + "(3101700101)" + VdsString.GetVdsString(293);
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForAP12 = 1;//发送数据失败1                            
                            return false;
                        }
                        //等待6S
                        Thread.Sleep(6000);
                        //发送查询结果数据
                        GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                    "31037001", true, true);
                        // The result query is sent six seconds after the write request; the wait
                        // blocks the worker thread, not the UI. A reply that fails CheckHexaResult
                        // gives code 8.
                        if (!MiddleWareHelper.CheckHexaResult(result))
                        {
                            causeForAP12 = VdsString.GetVdsString(292) + "(31037001)" + VdsString.GetVdsString(293);
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForAP12 = 8;
                            return false;
                        }
                        //返回结果
                        causeForAP12 = result.hexaString.Substring(8, 2);
                        // Characters 8 and 9 of the reply are kept in causeForAP12. Any value
                        // other than "00" gives code 3, and the transaction is ended in both
                        // cases.
                        if (causeForAP12 != "00")
                        {
                            g_AddSuccessForAP12 = 3;//远程失败                            
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        // Validation failure gives code 7, and string 455 becomes the cause.
                        causeForAP12 = VdsString.GetVdsString(455);
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        g_AddSuccessForAP12 = 7;//S2k失败
                    }

                }
                else
                {
                    // Code 6 is set when the transaction cannot be started; the end call is still
                    // issued.
                    g_AddSuccessForAP12 = 6; //SAICECUBeginTransaction失败
                    causeForAP12 = VdsString.GetVdsString(711);
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nex)
            {
                // A negative response is shown in a dialog and gives code 4, with its message as
                // the cause.
                using (MyMessageBox2 frm = new MyMessageBox2(nex.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                causeForAP12 = nex.Message;
                g_AddSuccessForAP12 = 4;
            }
            catch (System.Exception ex)
            {
                // An unexpected exception also gives code 4 after logging, but causeForAP12 keeps
                // whatever value it had when the error occurred.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                g_AddSuccessForAP12 = 4;
            }
            // This is reached on every path except the two early false returns, including the
            // failure codes 3, 4, 6 and 7.
            return true;
        }

        /// <summary>
        /// Starts KeyDisableForAP12 on a new foreground thread, which keeps the process alive until
        /// the thread finishes, and registers the thread in VDSCore.ListThread. The caller returns
        /// immediately.
        /// </summary>
        void GotoKeyDisableForAP12()
        {
            Thread thID = new Thread(new ThreadStart(KeyDisableForAP12));
            thID.IsBackground = false;
            thID.Start();

            VDSCore.ListThread.Add(thID);
        }

        /// <summary>
        /// Uses the same foreground-thread pattern to run KeyDisableForAS21 and registers the
        /// thread in VDSCore.ListThread.
        /// </summary>
        void GotoKeyDisableForAS21()
        {
            Thread thID = new Thread(new ThreadStart(KeyDisableForAS21));
            thID.IsBackground = false;
            thID.Start();

            VDSCore.ListThread.Add(thID);
        }


        /// <summary>
        /// Uses the same pattern for KeyAddForAP12, so the add-key flow, including its six-second
        /// wait, runs off the calling thread.
        /// </summary>
        void GotoKeyAddForAP12()
        {
            Thread thID = new Thread(new ThreadStart(KeyAddForAP12));
            thID.IsBackground = false;
            thID.Start();

            VDSCore.ListThread.Add(thID);
        }
        #endregion
         /// <summary>
         /// The list is static, so one list is shared by every KeyMatch instance. It starts with
         /// five placeholder entries of the form "n#&lt;string 269&gt;,--/--/--", one for each key
         /// number from 1 to 5, and KeyReadForAP11 clears and rebuilds it.
         /// </summary>
         static List<string> stateListForAP11 = new List<string> { "1#" + VdsString.GetVdsString(269) + ",--/--/--",
                    "2#" + VdsString.GetVdsString(269) + ",--/--/--",
                    "3#" + VdsString.GetVdsString(269) + ",--/--/--",
                    "4#" + VdsString.GetVdsString(269) + ",--/--/--",
                    "5#" + VdsString.GetVdsString(269) + ",--/--/--"
                };
        /// <summary>
        /// 当前已与车辆匹配的按键列表 
        /// </summary>

        /// <summary>
        /// AP11密钥读取
        /// </summary>
        void KeyReadForAP11()
        {
            // The list is cleared before the reads, so if either read throws, the list stays
            // empty.
            stateListForAP11.Clear();

            // Both reads run before the loop, which then uses _oldKeysForAP11 and the
            // g_KeyIDForAP11 and g_activeStateForAP11 values left behind.
            getOldKeysForAP11();
            readKeyIDForAP11();
            // Builds one entry per key number 1 to 5. For example, with keys "1" and "3" matched,
            // g_KeyIDForAP11 "3" and state S, entry 3 is "3#<269>,<271>/<272>/S", entry 1 is
            // "1#<269>,<271>/--/--", and entry 2 is "2#<269>,--/--/--".
            for (int i = 1; i < 6; i++)//01-05
            {
                string m = "#" + VdsString.GetVdsString(269);
                if (_oldKeysForAP11.Contains(i.ToString()))
                {
                    m = i.ToString() + m + "," + VdsString.GetVdsString(271) + "/";
                    if (g_KeyIDForAP11 == i.ToString())
                    {
                        m = m + VdsString.GetVdsString(272) + "/" + g_activeStateForAP11;
                    }
                    else
                    {
                        m += "--/--";
                    }
                }
                else
                {
                    m = i.ToString() + m + ",--/--/--";
                }
                stateListForAP11.Add(m);
            }
            
            // The rebuilt five-entry list is handed to FillReadResult.
            FillReadResult(stateListForAP11);
        }

        #region AP11函数

        /// <summary>
        /// 校验按键，校验bcm里面的按键数量是否与要保存的按键数量一致
        /// </summary>
        /// <returns></returns>
        bool checkKeysForAP11()
        {
            // Compares the key count reported by the BCM with g_SaveListForAP11.Count after
            // deletion. It returns false only after it has shown the error page itself, so the
            // caller just returns; every other outcome returns true.
            try
            {
                // If the transaction or validation step fails, nothing is compared and the method
                // falls through to return true.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                        _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        785233285u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name, true, true).galberaResult == 0)
                    {
                        //查询密钥
                        GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", true, true);
                        // A failed read shows message 710 both in a dialog and on
                        // tabPageDeleteError, with Next relabelled to string 24.
                        if (result.galberaResult != 0)
                        {
                            using (MyMessageBox2 frm = new MyMessageBox2(VdsString.GetVdsString(710)))
                            {
                                MyFlatForm.showTransparentForm(frm);
                            }
                            ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(24));
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                            ThreadSafetyUIHelper.ChangeControlText(lblTip6, VdsString.GetVdsString(710));
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteError");
                            return false;
                        }
                        else
                        {
                            // Only the single hex character at position 7 is read, so counts from
                            // 0 to 15 are possible. For example, "3" gives 3, which must equal the
                            // number of entries in the save list.
                            int numBefore = Convert.ToInt32(result.hexaString.Substring(7, 1), 16);
                            // On a mismatch, both numbers are shown through format string 2283 on
                            // tabPageDeleteError.
                            if (numBefore != g_SaveListForAP11.Count) //信息不一致，让客户再删除一次执行检查逻辑
                            {
                                ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(24));
                                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);

                                ThreadSafetyUIHelper.ChangeControlText(lblTip6, string.Format(VdsString.GetVdsString(2283), numBefore, g_SaveListForAP11.Count));

                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteError");
                                return false;
                            }
                        }
                    }
                }
            }
            catch (NegativeResponseException nex)
            {
                using (MyMessageBox2 frm = new MyMessageBox2(nex.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(24));
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                ThreadSafetyUIHelper.ChangeControlText(lblTip6, nex.Message);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteError");
                return false;
            }
            catch (System.Exception ex)
            {
                // An unexpected exception returns true but sets idelSuccessForAP11 to -1, so the
                // caller's later checks still end on the error page.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                idelSuccessForAP11 = -1;
                return true;
            }
            finally
            {
                // This runs on every exit, including the false returns and the case where
                // beginning the transaction failed.
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
            // This is reached when the counts match, or when the transaction or validation did not
            // succeed.
            return true;

        }


        /// <summary>
        /// Creates fresh delete and save lists, reads the current key ID, fills the save list
        /// through addToSaveListForAP11, then asks the question in message 282. A true answer sends
        /// the caller back to tabPageDelete3 without deleting; false lets the deletion go on.
        /// </summary>
        bool KeyDisableForAP11Step1() //只准备需要保存的key到泛型中去不真正删除，后面步骤真正开始删除
        {
            // New list instances replace the old ones, so each run starts from empty lists.
            toDeleteKeysForAP11 = new System.Collections.Generic.List<string>();
            g_SaveListForAP11 = new System.Collections.Generic.List<string>();

            bool _SecondWrite = false;

            _SecondWrite = false;
            readKeyIDForAP11();
            addToSaveListForAP11();
            string msg = VdsString.GetVdsString(282);
            ValueBox value = new ValueBox();
            using (MyMessageBox6 frm = new MyMessageBox6(msg, value))
            {
                MyFlatForm.showTransparentForm(frm);
            }

            // _SecondWrite becomes true only when the dialog sets value.IsTrue.
            if (value.IsTrue)
            {
                _SecondWrite = true;
            }

            return _SecondWrite;
        }
        #endregion

        /// <summary>
        /// AP11密钥匹配 核心过程
        /// </summary>
        void KeyDisableForAP11()
        {
            // This runs on a worker thread. Only tabPageDelete1 and tabPageDelete3 start the
            // deletion, and any other page just refreshes the common info. tabPageDelete3 is the
            // page selected when Step1 returns true, so the next run starts over from KeyStart.
            if (myTabControl2.SelectedTab.Name == "tabPageDelete1" || myTabControl2.SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    // The main form stays disabled for the whole run, and the finally block
                    // re-enables it on every return.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    // Unlike the add flow, a failed KeyStart returns without restoring the page
                    // info.
                    if (!KeyStart())
                    {
                        return;
                    }

                    // Next and Exit are hidden until the deletion has finished or stopped.
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);//删除进行中完成之前不可点击，防止其他线程使用ECU中点“下一步”删除爆出刷写中提示
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");
                    // A true answer stops here with Next visible on tabPageDelete3, so nothing is
                    // deleted in this run.
                    if (KeyDisableForAP11Step1())//只准备需要保存的key到泛型中去不真正删除，后面步骤真正开始删除
                    {
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true); //重试前给予重试按钮可用
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");
                        return;
                    }

                    // FireCycle.DoFireCycle runs once before the deletion and once after it. A
                    // false VDSCore.DeviceStatus after the first call stops the run before any
                    // delete.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }                                        
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(837));
                    // An empty entry in the save list is treated as a read failure and reported
                    // with message 710 before any key is deleted.
                    if (g_SaveListForAP11.Contains(""))
                    {
                        GotoErrorDeletePage(VdsString.GetVdsString(710));
                        return;
                    }

                    // The candidate set is fixed to all five key numbers rather than the keys read
                    // from the BCM, so every number not in the save list goes to the delete list.
                    _oldKeysForAP11.Clear();
                    _oldKeysForAP11.Add("1");
                    _oldKeysForAP11.Add("2");
                    _oldKeysForAP11.Add("3");
                    _oldKeysForAP11.Add("4");
                    _oldKeysForAP11.Add("5");

                    toDeleteKeysForAP11.Clear();
                    // Key numbers missing from the save list form the delete list, in order from 1
                    // to 5. For example, a save list of "1" and "2" gives "3", "4" and "5".
                    for (int i = 0; i < _oldKeysForAP11.Count; i++)
                    {
                        if (!g_SaveListForAP11.Contains(_oldKeysForAP11.ToArray()[i]))
                        {
                            toDeleteKeysForAP11.Add(_oldKeysForAP11.ToArray()[i]);
                        }
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(838));
                    // The g_delSuccessForAP11, idelSuccessForAP11 and causeForAP11 values examined
                    // below are read only after this call, the second fire cycle and the count
                    // check.
                    deleteKeysForAP11();

                    FireCycle.DoFireCycle();//下线

                    // A false result means checkKeysForAP11 has already shown the error page.
                    if (!checkKeysForAP11())
                    {
                        return;
                    }

                    // Success needs g_delSuccessForAP11 to be true and idelSuccessForAP11 to equal
                    // 0. Every other combination shows causeForAP11 on the error page.
                    if (!g_delSuccessForAP11)
                    {
                        GotoErrorDeletePage(causeForAP11);
                    }
                    else if (idelSuccessForAP11 == 0)
                    {
                        // On success, Next is relabelled to string 836, tabPageDeleteSuccess is
                        // shown, and KeyRead runs.
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(836));
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                        KeyRead(); 
                    }
                    else
                    {
                        GotoErrorDeletePage(causeForAP11);
                    }
                    
                }
                catch (NegativeResponseException)//本例外基本不可能发生
                {
                    // A negative response leads to Go27Fmain instead of an error page; the form is
                    // still re-enabled by the finally block.
                    Go27Fmain();
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                setCommonInfo();
            }
        }

        /// <summary>
        /// Stores the key ID and activation state from _readKeyIDForAP11 in the shared fields that
        /// KeyReadForAP11 uses to mark the active key's entry.
        /// </summary>
        void readKeyIDForAP11()
        {
            _readKeyIDForAP11(out g_KeyIDForAP11, out g_activeStateForAP11);
        }
    }
}
