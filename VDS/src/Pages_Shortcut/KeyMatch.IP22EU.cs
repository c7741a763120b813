/*
 * Runs the EU key-management flows of the KeyMatch page against the ECU held in _bcmFamily: it
 * reads which of eight key slots are installed, deletes the keys the user did not keep, and adds a
 * key after a PIN authorization exchange. Each ECU step begins a middleware transaction, sets the
 * seed-and-key parameters, validates them, sends hex requests and ends the transaction on each
 * branch it handles. The add and disable flows run on foreground threads and move through tab
 * pages by the selected tab's name. Results pass between methods through shared fields such as
 * _oldKeysForIP22EU, toDeleteKeysForIP22EU, causeForIP22EU and the success codes, so a read must
 * fill the key list before a delete uses it.
 */
using GALBERA;
using VDS.Common.Constant;
using VDS.Common.Fault;
using VDS.Common.Files;
using VDS.Common.Tracks;
using VDS.Core.Impl.Service;
using VDS.Core.Impl.Service.ShellService;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Pages_Special;
using VDS.Utils;
using VDS.Utils.Config;
using System;
using VDS.Tips;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using System.Windows.Forms;
using System.Linq;
using VDS.Common.Forms;
using VDS.Utils.Log;
using GALBERA.DataTypes;
using SYMELOR.Support.Tools;
using VDS.Business.Active;
using VDS.Units;
using VDS.Forms;

namespace VDS.Pages_Shortcut
{
    /// <summary>
    /// ECU密钥匹配页面
    /// </summary>
    public partial class KeyMatch : BaseUserControl
    {
        #region EU KEY MANAGEMENT Method

        /// <summary>
        /// Set to true at the start of every getOldKeysForIP22EU call and cleared only after all
        /// eight slot bits are decoded. A begin failure, a validation failure, a failed read or a
        /// caught exception therefore all leave it true, and KeyDisableForIP22EUMain checks it
        /// before it builds any delete list.
        /// </summary>
        private bool _oldKeysReadFailedForIP22EU;

        /// <summary>
        /// EU Key Management-读取已安装的密钥
        /// </summary>
        private void getOldKeysForIP22EU()
        {
            // The list is cleared first, so a failed read leaves it empty and never leaves keys
            // from an earlier pass.
            _oldKeysForIP22EU.Clear();
            _oldKeysReadFailedForIP22EU = true;
            try
            {
                // Each branch below pairs this begin with its own SAICECUEndTransaction call,
                // including the generic catch.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == (int)EMiddlewareReturn.GALBERA_RETURN_VALUE_SUCCESS)
                {
                    // The seed-and-key parameters come from the family's SecurityProperty, and
                    // they must be set before SAICSKValidate runs. The add flow passes fixed
                    // request, send and algorithm values in place of ReqSeed, SendKey and
                    // AlgorithmNum.
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                                _bcmFamily.ActionEcu.Name,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                                785233285u,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    // The key slots are read only after validation succeeds. Otherwise message 455
                    // is shown, the transaction is ended and the failed flag stays set.
                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == (int)EMiddlewareReturn.GALBERA_RETURN_VALUE_SUCCESS)
                    {

                        {//IG ON:读取已安装的密钥

                            // A non-zero galberaResult means the read failed. The user sees
                            // message 712, the transaction is ended, and the list stays empty.
                            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "22D122");
                            if (hexaResult.galberaResult != 0)
                            {
                                using (MyMessageBox2 messageBox = new MyMessageBox2(VdsString.GetVdsString(712)))
                                {
                                    MyFlatForm.showTransparentForm(messageBox);
                                }
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                return;
                            }
                            // Hex characters 6–7 of the reply, which form its fourth byte, are
                            // parsed as a bitmask of installed slots. For example, "05" parses to
                            // 5 (binary 101), which gives keys "1" and "3". A reply shorter than
                            // eight characters makes Substring throw, and the generic catch below
                            // handles that.
                            int installedKeyNum = System.Convert.ToInt32(hexaResult.hexaString.Substring(6, 2), 16);

                            // Bit n, counted from 0, becomes key id n+1 as a string, so the list
                            // is built in ascending order. A mask of 0xFF yields all eight ids "1"
                            // to "8".
                            if ((installedKeyNum & 1) == 1)
                            {
                                _oldKeysForIP22EU.Add("1");
                            }
                            if ((installedKeyNum & 0x02) == 0x02)
                            {
                                _oldKeysForIP22EU.Add("2");
                            }

                            if ((installedKeyNum & 0x04) == 0x04)
                            {
                                _oldKeysForIP22EU.Add("3");
                            }

                            if ((installedKeyNum & 0x08) == 0x08)
                            {
                                _oldKeysForIP22EU.Add("4");
                            }

                            if ((installedKeyNum & 0x10) == 0x10)
                            {
                                _oldKeysForIP22EU.Add("5");
                            }

                            if ((installedKeyNum & 0x20) == 0x20)
                            {
                                _oldKeysForIP22EU.Add("6");
                            }

                            if ((installedKeyNum & 0x40) == 0x40)
                            {
                                _oldKeysForIP22EU.Add("7");

                            }

                            if ((installedKeyNum & 0x80) == 0x80)
                            {
                                _oldKeysForIP22EU.Add("8");
                            }
                            // The flag is cleared only here, after every bit has been checked. The
                            // transaction is then ended.
                            _oldKeysReadFailedForIP22EU = false;
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                    }
                    else
                    {
                        // Validation failed: the user sees message 455 and the list stays empty.
                        using (MyMessageBox2 messageBox = new MyMessageBox2(VdsString.GetVdsString(455)))
                        {
                            MyFlatForm.showTransparentForm(messageBox);
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                }
                else
                {
                    // The transaction did not begin: message 711 is shown, and the end call is
                    // still made.
                    using (MyMessageBox2 messageBox = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(messageBox);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nre)
            {
                // The negative-response text is shown and the exception is rethrown, so
                // KeyDisableForIP22EUMain's catch sends the user back to the startup page.
                using (MyMessageBox2 messageBox = new MyMessageBox2(nre.Message))
                {
                    MyFlatForm.showTransparentForm(messageBox);
                }
                throw nre;
            }
            catch (Exception ex)
            {
                // Any other exception is shown, printed, logged and swallowed after the
                // transaction is ended. The failed flag stays true, so the caller shows its error
                // page.
                VDSCore.ShowVDSMessageBox(ex.ToString());
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }

        /// <summary>
        /// The fields are passed as out arguments, which are passed by reference. Every assignment
        /// inside _deleteKeysForIP22EU therefore lands in g_delSuccessForIP22EU and
        /// idelSuccessForIP22EU as it happens, because the parameters share the fields' names.
        /// </summary>
        private void deleteKeysForIP22EU()
        {
            _deleteKeysForIP22EU(out g_delSuccessForIP22EU, out idelSuccessForIP22EU);
        }

        /// <summary>
        /// EU Key Management-删除
        /// </summary>
        private void _deleteKeysForIP22EU(out bool g_delSuccessForIP22EU, out int idelSuccessForIP22EU)
        {
            // The cause is reset so that a message from an earlier run is not shown after a clean
            // delete.
            causeForIP22EU = "";
            // Both results start out as success. If toDeleteKeysForIP22EU is empty, the loop never
            // runs, the transaction is ended, and the call counts as a success.
            g_delSuccessForIP22EU = true;
            idelSuccessForIP22EU = 0;
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == (int)EMiddlewareReturn.GALBERA_RETURN_VALUE_SUCCESS)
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

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == (int)EMiddlewareReturn.GALBERA_RETURN_VALUE_SUCCESS)
                    {

                        {


                            // Keys are deleted one at a time in list order, and the first failure
                            // returns at once. Keys deleted earlier in the same pass stay deleted.
                            for (int i = 0; i < toDeleteKeysForIP22EU.Count; i++)
                            {
                                string key = toDeleteKeysForIP22EU[i];
                                currentDelKeyID = key;
                                // The key id is padded to two characters and appended to the
                                // request. For example, key "3" produces "3101700203".
                                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31017002" + key.PadLeft(2, '0'));
                                // The reply must have a zero result and start with "71017002". On
                                // a mismatch, g_delSuccessForIP22EU stays true and only
                                // idelSuccessForIP22EU becomes -1. The caller therefore reaches
                                // its error page through the idel check.
                                if (hexaResult.galberaResult != 0 || !hexaResult.hexaString.StartsWith("71017002"))
                                {
                                    causeForIP22EU = VdsString.GetVdsString(292) + "(31017002)" + VdsString.GetVdsString(293);
                                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                    idelSuccessForIP22EU = -1;
                                    return;
                                }
                                // A fixed 5-second pause comes before the result is requested.
                                // This blocks the worker thread that KeyDisableForIP22EUMain runs
                                // on.
                                Thread.Sleep(5000);
                                // The result request is judged by
                                // MiddleWareHelper.CheckHexaResult. If that check fails, the cause
                                // names the result request prefix.
                                GALBERAHexaResult routineResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037002");
                                if (!MiddleWareHelper.CheckHexaResult(routineResult))
                                {
                                    causeForIP22EU = VdsString.GetVdsString(292) + "(31037002)" + VdsString.GetVdsString(293);
                                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                    idelSuccessForIP22EU = -1;
                                    return;
                                }
                                else
                                {
                                    // Hex characters 8–9, the fifth byte of the result reply, hold
                                    // the status. "00" means the key was deleted. Any other value,
                                    // such as "01", is kept as the raw two-character cause, and
                                    // both outputs are set to failure.
                                    causeForIP22EU = routineResult.hexaString.Substring(8, 2);
                                    if (causeForIP22EU != "00")
                                    {
                                        idelSuccessForIP22EU = -1;
                                        g_delSuccessForIP22EU = false;
                                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                        return;
                                    }
                                    else
                                    {
                                        // On success the outputs are set back to success before
                                        // the next key, so after the loop they describe the last
                                        // key deleted.
                                        idelSuccessForIP22EU = 0;
                                        g_delSuccessForIP22EU = true;
                                    }
                                }

                            }

                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                    }
                    else
                    {

                        // Validation failed: an info box with message 455 is shown and the result
                        // becomes -1, while g_delSuccessForIP22EU stays true.
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(455));
                        idelSuccessForIP22EU = -1;
                    }
                }
                else
                {
                    // The transaction did not begin: message 711 is shown, the end call is still
                    // made, and the result is -1.
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(711));
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    idelSuccessForIP22EU = -1;
                }

            }
            catch (NegativeResponseException)
            {
                // The failure is recorded, and the bare throw rethrows the exception with its
                // stack intact to the caller's NegativeResponseException handler.
                idelSuccessForIP22EU = -1;
                throw;
            }
            catch (Exception ex)
            {
                // Other exceptions are printed, logged and swallowed once the transaction is
                // ended. Only idelSuccessForIP22EU signals the failure.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                idelSuccessForIP22EU = -1;
            }
        }

        /// <summary>
        /// EU Key Management-增加
        /// </summary>
        private void KeyAddForIP22EU()
        {
            // Advances the add-key wizard by one step, chosen by the name of the current tab page.
            // It runs on the thread started by GotoKeyAddForIP22EU, so UI changes go through
            // ThreadSafetyUIHelper.
            switch (myTabControl3.SelectedTab.Name)
            {
                case "tabPageAddKey1":
                    try
                    {
                        // The whole main form is disabled for the step, and the finally block
                        // re-enables it on every exit, including the early returns.
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                        // If KeyStart returns false, the tab state is reset and nothing further is
                        // done for this step.
                        if (KeyStart() == false)
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }

                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);

                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                        // tabPageAddKey2 is shown while the vehicle configuration is read.
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");

                        Dictionary<string, string> configinfo1 = new Dictionary<string, string>();
                        Dictionary<string, string> configinfo2 = new Dictionary<string, string>();
                        XmlDocument doc = new XmlDocument();
                        string factoryenable;
                        string vin;

                        // The VIN returned here becomes _vin. Authorize1, the save-codes and
                        // export-codes handlers all compare against it or name files by it.
                        if (ConfigureVehicle.ReadConfigureInfoNew("", "", configinfo1, configinfo2, out factoryenable, out vin, true, 3) == false)
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }
                        _vin = vin;
                        setCodesInfo();

                        ThreadSafetyUIHelper.ChangeControlText(lblVin, vin);


                        ThreadSafetyUIHelper.ChangeControlText(txtAuthorizeCodes, "");

                        ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, "");

                        // A 14-digit timestamp is built in the format yyyyMMddHHmmss and stored in
                        // random. Authorize1 later requires the licence's fourth field to equal
                        // this exact string, which ties a licence to the request made here.
                        random = DateTime.Now.ToString("yyyyMMddHHmmss");

                        // The request code is built from the VIN, the timestamp and the literal
                        // "2". Authorize1 requires the same "2" as the licence version field.
                        var rePIN = SYMELOR.Support.Tools.Security.PINRequestEncode(vin, random, "2");

                        ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, rePIN);

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
                case "tabPageAddKey3":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                        // The PIN comes from the authorization code that the user pasted into
                        // txtAuthorizeCodes.
                        PINForIP22EU = "";
                        // If authorization fails, message 1231 is shown and Next is disabled on
                        // tabPageAddKey7. Next stays disabled until one of the two radio buttons
                        // is clicked.
                        if (!Authorize1(out PINForIP22EU))
                        {
                            ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                            return;
                        }

                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);

                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey4");
                        // After each successful add, prompt 301 lets the user repeat the add with
                        // the same PIN. The loop runs again only when the user confirms that
                        // prompt.
                        bool againSure = false;
                        do
                        {
                            againSure = false;

                            // AddKeyForIP22EU returns false only when the start or result request
                            // fails (codes 1 and 8). Its other failures return true with a
                            // non-zero code.
                            if (!AddKeyForIP22EU())
                            {

                                GotoErrorAddPage(causeForIP22EU);
                                break;
                            }
                            else
                            {
                                // A non-zero code shows the error page. againSure stays false, so
                                // the loop ends.
                                if (g_AddSuccessForIP22EU != 0)
                                {

                                    GotoErrorAddPage(causeForIP22EU);
                                }
                                else
                                {
                                    if (g_AddSuccessForIP22EU == 0)
                                    {
                                        #region
                                        {
                                            string prompt = VdsString.GetVdsString(301);
                                            ValueBox vBox = new ValueBox();
                                            using (MyMessageBox1 messageBox = new MyMessageBox1(prompt, vBox))
                                            {
                                                MyFlatForm.showTransparentForm(messageBox);
                                            }

                                            if (vBox.IsTrue)
                                            {
                                                againSure = true;
                                            }
                                        }
                                        #endregion
                                    }
                                }
                            }
                        } while (againSure);
                        // Only a final success code moves the wizard to tabPageAddKey5 and reads
                        // the keys again.
                        if (g_AddSuccessForIP22EU == 0)
                        {
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                            ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                            KeyRead();
                        }
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
                case "tabPageAddKey7":
                    // Apply-again returns to code entry. The text is cleared before Next is
                    // disabled, so any enabling done by txtAuthorizeCodes_TextChanged for that
                    // clear does not remain.
                    if (rbApplyAgain.Checked)
                    {
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else
                    {
                        // Authorize-again restarts from tabPageAddKey1 through the Next handler,
                        // which builds a fresh request code and a new timestamp.
                        if (rbAuthorizeAgain.Checked)
                        {
                            txtAuthorizeCodes.Text = "";
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                            vdsButtonAddKeyNext_Click(null, null);


                        }
                    }

                    setCodesInfo();

                    break;


                // Tabs that have no add step only reset the common display.
                default:
                    setCommonInfo();
                    break;
            }

        }

        /// <summary>
        /// The success code is passed as an out argument by reference, so the field
        /// g_AddSuccessForIP22EU holds each value as soon as _AddKeyForIP22EU assigns it.
        /// </summary>
        private bool AddKeyForIP22EU()
        {
            return _AddKeyForIP22EU(out g_AddSuccessForIP22EU);
        }

        /// <summary>
        /// EU Key Management-增加
        /// </summary>
        private bool _AddKeyForIP22EU(out int g_AddSuccessForIP22EU)
        {
            // The result codes used here are: 0 for success, 1 when the start request is rejected,
            // 8 when the result request is invalid, 3 for a non-"00" status, 7 when validation
            // fails, 6 when the transaction does not begin, and 4 for an exception. Only codes 1
            // and 8 make the method return false.
            g_AddSuccessForIP22EU = 0;
            causeForIP22EU = "";

            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true).galberaResult == (int)EMiddlewareReturn.GALBERA_RETURN_VALUE_SUCCESS)
                {
                    // Unlike the read and delete flows, this call fixes the request and send
                    // values and the algorithm number, and does not take them from
                    // SecurityProperty.
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name,
                                _bcmFamily.ActionEcu.Name,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                                785233285u,
                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                                "2709",
                                "270A",
                                21);

                    if (VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name).galberaResult == (int)EMiddlewareReturn.GALBERA_RETURN_VALUE_SUCCESS)
                    {
                        {
                            // The PIN from Authorize1 is appended to the start request. The reply
                            // must equal "71017001" exactly, which is stricter than the StartsWith
                            // check used by the delete flow.
                            GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "3101700101" + PINForIP22EU);
                            if (hexaResult.galberaResult != 0 || hexaResult.hexaString != "71017001")
                            {
                                causeForIP22EU = VdsString.GetVdsString(292) + "(3101700101)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                g_AddSuccessForIP22EU = 1;
                                return false;
                            }

                            // A fixed 10-second pause comes before the result is requested, and it
                            // blocks the wizard thread.
                            Thread.Sleep(10000);

                            GALBERAHexaResult routineResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037001");
                            if (!MiddleWareHelper.CheckHexaResult(routineResult))
                            {
                                causeForIP22EU = VdsString.GetVdsString(292) + "(31037001)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                g_AddSuccessForIP22EU = 8;
                                return false;
                            }
                            else
                            {
                                // The status byte is read the same way as in the delete flow. A
                                // non-"00" value becomes code 3 with the raw hex as the cause, the
                                // transaction is still ended below, and the method returns true.
                                causeForIP22EU = routineResult.hexaString.Substring(8, 2);
                                if (causeForIP22EU != "00")
                                {
                                    g_AddSuccessForIP22EU = 3;
                                }
                            }


                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        // Validation failed: the cause is prefixed with "Seed2Key: " and the code
                        // is 7.
                        causeForIP22EU = "Seed2Key: " + VdsString.GetVdsString(295);
                        g_AddSuccessForIP22EU = 7;
                    }
                }
                else
                {
                    // The transaction did not begin: the end call is still made, and the cause is
                    // prefixed with "SAICECUBeginTransaction: ".
                    g_AddSuccessForIP22EU = 6;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    causeForIP22EU = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                }
            }
            catch (NegativeResponseException nre)
            {
                // A negative response is shown to the user and recorded as code 4 with its message
                // as the cause. It is not rethrown, so the wizard goes to its error page and does
                // not return to startup.
                using (MyMessageBox2 messageBox = new MyMessageBox2(nre.Message))
                {
                    MyFlatForm.showTransparentForm(messageBox);
                }
                causeForIP22EU = nre.Message;
                g_AddSuccessForIP22EU = 4;
            }
            catch (Exception ex)
            {
                // Other exceptions are logged with code 4 and no cause text, after the transaction
                // is ended.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                g_AddSuccessForIP22EU = 4;
            }
            // Success and codes 3, 4, 6 and 7 reach this point, so the caller must also check
            // g_AddSuccessForIP22EU.
            return true;
        }

        /// <summary>
        /// IP22EU密钥禁止
        /// </summary>
        private void GotoKeyDisableForIP22EU()
        {
            // IsBackground is false, which makes this a foreground thread: the process keeps
            // running until the disable flow returns. The thread is also added to
            // VDSCore.ListThread.
            Thread myDBThread = new Thread(new ThreadStart(KeyDisableForIP22EUMain));
            myDBThread.IsBackground = false;
            myDBThread.Start();
            VDSCore.ListThread.Add(myDBThread);
        }

        /// <summary>
        /// IP22EU密钥
        /// </summary>
        private void GotoKeyAddForIP22EU()
        {
            // The add wizard step runs on its own foreground thread, which is added to
            // VDSCore.ListThread, so its long waits do not block the UI thread.
            Thread myDBThread = new Thread(new ThreadStart(KeyAddForIP22EU));
            myDBThread.IsBackground = false;
            myDBThread.Start();
            VDSCore.ListThread.Add(myDBThread);
        }

        /// <summary>
        /// IP22EU密钥禁止-主入口
        /// </summary>
        private void KeyDisableForIP22EUMain()
        {
            // The disable flow runs only from tabPageDelete1 or tabPageDelete3. Any other tab only
            // resets the common display.
            if (myTabControl2.SelectedTab.Name == "tabPageDelete1" || myTabControl2.SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                    // If KeyStart fails, the method returns, and the finally block re-enables the
                    // form.
                    if (KeyStart() == false)
                    {
                        return;
                    } 

                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);

                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");

                    // When KeyDisableForIP22EUStep1 returns true, the flow stops on tabPageDelete3
                    // with Next visible. The read and delete steps below run only when it returns
                    // false.
                    if (KeyDisableForIP22EUStep1())
                    {
                        //成功
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");

                        return;
                    }

                    // After the fire cycle, a false device status ends the flow without any
                    // message.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(837));
                    // The read must run before the delete list is built, because the list is
                    // derived from _oldKeysForIP22EU.
                    getOldKeysForIP22EU();               
                    if (_oldKeysReadFailedForIP22EU)
                    {
                        GotoErrorDeletePage(VdsString.GetVdsString(712));
                        return;
                    }
                    // An empty string in the save list counts as invalid input. The list is
                    // cleared and error 710 is shown before anything is deleted.
                    if (g_SaveListForIP22EU.Contains(""))
                    {
                        g_SaveListForIP22EU.Clear();
                        GotoErrorDeletePage(VdsString.GetVdsString(710));
                        return;
                    }
                    toDeleteKeysForIP22EU.Clear();
                    // Every installed key that the user did not choose to keep in
                    // g_SaveListForIP22EU is queued for deletion. If the read failed, the error
                    // page is shown and nothing is deleted.
                    for (int i = 0; i < _oldKeysForIP22EU.Count; i++)
                    {
                        // Ids are compared as strings. For example, installed {"1","2","3"} with
                        // saved {"2"} queues {"1","3"} for deletion.
                        if (!g_SaveListForIP22EU.Contains(_oldKeysForIP22EU.ToArray()[i]))
                            toDeleteKeysForIP22EU.Add(_oldKeysForIP22EU.ToArray()[i]);
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(838));
                    // If every installed key was kept, nothing is sent and the flow still reaches
                    // the success page.
                    deleteKeysForIP22EU();                                     
                    // g_delSuccessForIP22EU is false only when a status byte is not "00". Request
                    // failures, validation failures and exceptions arrive with it true and
                    // idelSuccessForIP22EU at -1, and the else branch routes those to the error
                    // page.
                    if (!g_delSuccessForIP22EU)
                    {
                        GotoErrorDeletePage(causeForIP22EU);
                    }
                    else
                    {                      
                        if (idelSuccessForIP22EU == 0)
                        {                          
                            ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(836));
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                            KeyRead();
                        }
                        else
                        {
                            GotoErrorDeletePage(causeForIP22EU);
                        }
                    }

                    // Both lists are cleared after the success or error page is shown. The early
                    // returns above leave them as they are.
                    g_SaveListForIP22EU.Clear();
                    _oldKeysForIP22EU.Clear();
                }
                catch (NegativeResponseException nre)
                {
                    // A negative response rethrown by the read or delete step is shown here, and
                    // the user is sent back to the startup page.
                    VDSCenter.ShowVDSInfoBox(nre.Message);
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
        #endregion EU KEY MANAGEMENT Method


        #region EU vdsButton Click
        private void vdsButtonDeleteNext_Click(object sender, EventArgs e)
        {
            KeyDisable();
        }

        /// <summary>
        /// Exiting stops the log, returns to the startup page and restores the program-and-code tab
        /// logic. Go27Fmain and the add-key exit button run the same three steps.
        /// </summary>
        private void vdsButtonDeleteExit_Click(object sender, EventArgs e)
        {
            VDSCore.StrongLogManager.StopLog(false);
            GotoStartup();
            TabLogicJumpHelper.UILogicOfProgramAndCode(true);
        }
        private void Go27Fmain()
        {
            VDSCore.StrongLogManager.StopLog(false);
            GotoStartup();
            TabLogicJumpHelper.UILogicOfProgramAndCode(true);
        }

        private void vdsButtonAddKeyExit_Click(object sender, EventArgs e)
        {
            VDSCore.StrongLogManager.StopLog(false);
            GotoStartup();
            TabLogicJumpHelper.UILogicOfProgramAndCode(true);
        }

        private void vdsButtonAddKeyNext_Click(object sender, EventArgs e)
        {
            KeyAdd();
        }

        /// <summary>
        /// Despite its name, this handler loads a saved request code back into the page. It finds
        /// SaveCodes\&lt;vin&gt;.aeq, decodes it, checks that it belongs to the current VIN and
        /// restores its timestamp.
        /// </summary>
        private void vdsButtonExportCodes_Click(object sender, EventArgs e)
        {
            ValueBox vBox = new ValueBox();

            using (MyMessageBox1 messageBox = new MyMessageBox1(VdsString.GetVdsString(830), vBox))
            {
                MyFlatForm.showTransparentForm(messageBox);
            }
            if (!vBox.IsTrue)
            {
                return;
            }
            string file1 = "";
            DirectoryInfo dir = new DirectoryInfo(VDSCore.VdsExeDirectory + "SaveCodes");
            // A file matches when its name without the extension equals _vin. If no file matches,
            // file1 becomes only the directory path plus a backslash, File.Exists returns false,
            // and the handler returns without a message.
            foreach (FileInfo f in dir.GetFiles("*.aeq"))
            {
                if (f.Name.Remove(f.Name.LastIndexOf(".")) == _vin)
                {
                    file1 = f.Name;
                }
            }
            file1 = dir + "\\" + file1;
            if (!File.Exists(file1))
            {
                return;
            }
            string str = File.ReadAllText(file1);
            string pin = SYMELOR.Support.Tools.Security.PINRequestDecode(str);
            // The decoded request is split on spaces. When it has three fields, the third replaces
            // random, so a licence issued for the saved request still passes Authorize1's
            // timestamp check.
            string[] split = pin.Split(' ');

            if (split.Length == 3)
            {
                random = split[2];
            }

            // The first 17 characters of the decoded text are taken as the VIN. Shorter text shows
            // message 841.
            if (pin.Length >= 17)
            {
                pin = pin.Substring(0, 17).ToString();
            }
            else
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(841));
                return;
            }

            if (pin != _vin)
            {
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(842));
                return;
            }

            // The encoded text from the file, not the decoded text, is what goes into
            // txtApplyCodes.
            txtApplyCodes.Text = str;

            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(843));
        }
        private void vdsButtonSaveCodes_Click(object sender, EventArgs e)
        {
            ValueBox vBox = new ValueBox();

            using (MyMessageBox1 messageBox = new MyMessageBox1(VdsString.GetVdsString(831) + "?", vBox))
            {
                MyFlatForm.showTransparentForm(messageBox);
            }
            if (!vBox.IsTrue)
            {
                return;
            }

            string path = VDSCore.VdsExeDirectory + "SaveCodes\\";
            // File.Exists returns false for a directory path, so this branch runs every time.
            // Directory.CreateDirectory does nothing when the directory already exists.
            if (!File.Exists(path))
            {
                Directory.CreateDirectory(path);
            }

            // Saving overwrites any earlier request for the same VIN, because the file is named
            // only by _vin.
            string savePath = VDSCore.VdsExeDirectory + "SaveCodes\\" + _vin + ".aeq";
            File.WriteAllText(savePath, txtApplyCodes.Text.Trim());

            VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(832));

            // Export is enabled only after a save, because export reads the file written here.
            vdsButtonExportCodes.Enabled = true;
        }
        #endregion EU vdsButton Click


        #region EU TextBox TextChanged
        /// <summary>
        /// Any edit to the authorization code enables Next, including the edit made when the code
        /// box is cleared.
        /// </summary>
        private void txtAuthorizeCodes_TextChanged(object sender, EventArgs e)
        {
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
        }
        #endregion EU TextBox TextChanged


        #region EU Authorize Method
        /// <summary>
        /// The code is decrypted with CRSAEncrypt and must be at least 22 characters long.
        /// Characters 5–21 must equal _vin, and the first 4 characters become the PIN. On every
        /// failure, messages 844 and 845 are shown in lblTip6.
        /// </summary>
        private bool Authorize(out string pin)
        {
            pin = "";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(844));
            sb.AppendLine(VdsString.GetVdsString(845));
            string CRSAcodesDe = CRSAEncrypt.DecryptText(txtAuthorizeCodes.Text.Trim());

            string codeVIN = "";

            if (CRSAcodesDe.Length >= 22)
            {
                codeVIN = CRSAcodesDe.Substring(5, 17);
            }
            else
            {
                ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
                setCommonInfo2();

                return false;
            }

            if (codeVIN != _vin)
            {
                ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
                setCommonInfo2();

                return false;
            }

            if (CRSAcodesDe.Length >= 4)
            {
                pin = CRSAcodesDe.Substring(0, 4);
            }
            else
            {
                ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
                setCommonInfo2();

                return false;
            }

            return true;
        }


        private bool Authorize1(out string pin)
        {
            pin = "";
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(844));
            sb.AppendLine(VdsString.GetVdsString(845));
            // The trimmed authorization code must be exactly 40 characters long before it is
            // decoded.
            if (txtAuthorizeCodes.Text.Trim().Length != 40)
            {
                ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
                setCommonInfo2();

                return false;
            }

            // The decoded licence is split on spaces into PIN, VIN, version and timestamp. If it
            // does not have exactly four fields, all four stay empty, ver cannot equal "2", and
            // the check below fails.
            string[] pin_vin_ver_type = SYMELOR.Support.Tools.Security.PINLicenceDecode(txtAuthorizeCodes.Text.Trim()).Split(' ');
            string vin = "";
            string ver = "";
            string type = "";

            if (pin_vin_ver_type.Length == 4)
            {
                pin = pin_vin_ver_type[0];
                vin = pin_vin_ver_type[1];
                ver = pin_vin_ver_type[2];
                type = pin_vin_ver_type[3];
            }

            // All four conditions must hold: a strict VIN check, a valid PIN, version "2", and a
            // timestamp equal to random, the value set when the request code was generated or
            // restored.
            bool isTrue = Vehicle.checkVINStrict(vin) && Vehicle.VerifyPIN(pin) && ver == "2" && random.Equals(type);

            if (!isTrue)
            {
                ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
                setCommonInfo2();

                return false;
            }
            // A licence whose VIN differs from the one read from the vehicle is rejected, even if
            // it is otherwise valid.
            if (vin != _vin)
            {
                ThreadSafetyUIHelper.ChangeControlText(lblTip6, sb.ToString());
                setCommonInfo2();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Choosing either retry option on tabPageAddKey7 enables Next, and the next
        /// KeyAddForIP22EU pass reads which option was chosen.
        /// </summary>
        private void rbApplyAgain_Click(object sender, EventArgs e)
        {
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
        }

        private void rbAuthorizeAgain_Click(object sender, EventArgs e)
        {
            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
        }
        #endregion EU Authorize Method

    }
}
