/*
 * Runs the key-matching wizard steps for two ECU variants, IP21MCE and AP12. For IP21MCE, keys are
 * added and deleted by sending diagnostic requests through VDSCore.MiddleWare. Each run opens an
 * ECU transaction, sets and validates the security configuration, sends a start request and then a
 * result request, and ends the transaction on every exit. For AP12, key slots are read into status
 * lines and keys are deleted through helper methods that leave their outcome in fields. The wizard
 * tab selected when a handler runs decides which step executes. Fields shared across calls carry
 * state between steps, including the PIN, the failure cause, the save and delete lists and the
 * success flags.
 */
using System;
using VDS.Tips;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GALBERA.VDS.PDU;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Utils;
using VDS.VDSDeal;
using VDS.RTDComponent.Protocol;
using GALBERA.DataTypes;
using System.Xml;

namespace VDS.Pages_Shortcut
{
    /// <summary>
    /// 密钥匹配模块
    /// </summary>
    public partial class KeyMatch
    {
        /// <summary>
        /// Deletes every key ID in toDeleteKeysForIP21MCE, in list order, inside one ECU
        /// transaction, and reports the outcome through three out values. g_delSuccessForIP21MCE
        /// false means a check or an ECU result failed. idelSuccessForIP21MCE is 0 only when every
        /// key finished with result "00". needToMainFrom 1 asks the caller to leave for the main
        /// frame. causeForIP21MCE carries the text for the error page.
        /// </summary>
        private void _deleteKeysForIP21MCE(out bool g_delSuccessForIP21MCE, out int idelSuccessForIP21MCE, out int needToMainFrom)
        {
            // All outputs start at their success values and the cause is cleared. A path that
            // never sets them therefore reports success with an empty cause.
            needToMainFrom = 0;
            causeForIP21MCE = "";
            g_delSuccessForIP21MCE = true;
            idelSuccessForIP21MCE = 0;
            try
            {
                // Every return path below, including the catch block, calls SAICECUEndTransaction
                // after this begin.
                GALBERAResult beginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(beginTransaction, _bcmFamily.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    // A rejected begin counts as a hard failure: not deleted, and the caller is
                    // sent back to the main frame.
                    g_delSuccessForIP21MCE = false; needToMainFrom = 1;
                    return;
                }

                // CheckResult can accept a non-zero galberaResult. That case falls through to the
                // info box below instead of returning to the main frame.
                if (beginTransaction.galberaResult == 0)
                {
                    // The security configuration must be registered before SAICSKValidate, which
                    // validates against the same SecurityProperty.Name. No key request is sent
                    // unless validation returns 0.
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    GALBERAResult skv = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name);
                    if (skv.galberaResult == 0)
                    {
                        // When the list is empty the loop body never runs, so the method ends the
                        // transaction and reports success (true, 0).
                        for (int i = 0; i < toDeleteKeysForIP21MCE.Count; i++)
                        {
                            string keyID = toDeleteKeysForIP21MCE[i];
                            // Stays set to the last key attempted, because a failing iteration
                            // returns without clearing it.
                            this.currentDelKeyID = keyID;
                            // The key ID is appended to the fixed request text, left-padded with
                            // '0' to at least two characters. Key "3" gives "3101700203". "12"
                            // stays "12", and a longer ID is not cut.
                            GALBERAHexaResult hexa = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31017002" + keyID.PadLeft(2, '0'), false);
                            // Checkkey_Del also sets needToMainFrom. The failure branch overrides
                            // it with 1, so the caller always leaves for the main frame here.
                            if (!MiddleWareHelper.Checkkey_Del(hexa, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71017002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom = 1; g_delSuccessForIP21MCE = false; idelSuccessForIP21MCE = -1; return;
                            }
                            // Checkkey_Del can pass a response whose galberaResult is non-zero. That
                            // case is reported as a failed request, but g_delSuccessForIP21MCE
                            // stays true. The caller then tells it apart through
                            // idelSuccessForIP21MCE == -1.
                            if (hexa.galberaResult != 0)
                            {
                                // Because needToMainFrom is not forced to 1 on this path, the
                                // caller shows the delete error page with this cause instead of
                                // going to the main frame.
                                causeForIP21MCE = VdsString.GetVdsString(292) + "(31017002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);  
                                idelSuccessForIP21MCE = -1; 
                                return;
                            }
                            // Blocks the calling thread for 5 seconds per key before the result
                            // request. Three keys spend at least 15 seconds sleeping.
                            Thread.Sleep(5000);
                            // The result request carries no key ID. It reads the outcome of the
                            // request just sent for the current key.
                            GALBERAHexaResult routineResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037002", false);
                            if (!MiddleWareHelper.CheckKey_del(routineResult, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71037002"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                needToMainFrom =1;g_delSuccessForIP21MCE = false; idelSuccessForIP21MCE = -1; return; 
                            }
                            // Takes the two characters right after the eight-character prefix the
                            // response is checked against. A response shorter than ten characters
                            // throws and ends in the catch block with idelSuccessForIP21MCE = -1.
                            causeForIP21MCE = routineResult.hexaString.Substring(8, 2);
                            // Any value other than "00" stops the loop, so keys after this one are
                            // not sent. The two characters stay in causeForIP21MCE for the error
                            // page.
                            if (causeForIP21MCE != "00")
                            {
                                idelSuccessForIP21MCE = -1;
                                g_delSuccessForIP21MCE = false;//删除失败
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name); 
                                return;
                            }
                            // Each key that passes resets the flags, so after the loop they
                            // reflect only the last key's result.
                            idelSuccessForIP21MCE = 0;
                            g_delSuccessForIP21MCE = true;//删除成功   
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        // Failed security validation: the transaction is ended first, and then
                        // ShowMes runs before the caller is sent to the main frame.
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        g_delSuccessForIP21MCE = false; idelSuccessForIP21MCE = -1; needToMainFrom = 1; return;
                    }

                }
                else
                {
                    // A begin result that passed CheckResult but is non-zero shows message 711. It
                    // leaves g_delSuccessForIP21MCE true with an empty cause, so the caller
                    // reaches its final error-page branch.
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(711));
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    idelSuccessForIP21MCE = -1;
                }
            }
            catch (Exception error)
            {
                // The exception is printed and logged, and the transaction is ended. Only
                // idelSuccessForIP21MCE is changed, so g_delSuccessForIP21MCE keeps whatever value
                // it last had.
                Console.WriteLine(error.ToString());
                VDSCore.Log.Append(error.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                idelSuccessForIP21MCE = -1;
            }
        }

        /// <summary>
        /// Advances the add-key wizard according to the tab selected in myTabControl3. Page 1 reads
        /// the VIN and shows an apply code. Page 3 turns the entered authorization into a PIN and
        /// adds the key. Page 7 lets the user either re-enter the authorization or restart from
        /// page 1.
        /// </summary>
        private void KeyAddForIP21MCE()
        {
            switch (myTabControl3.SelectedTab.Name)
            {                
                case "tabPageAddKey1":
                    try
                    {
                        // The whole form is disabled while this step runs. The finally block
                        // re-enables it even on the early returns.
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                        // When KeyStart fails, setCommonInfoWithTabLogic runs and the wizard stays
                        // on its current page.
                        if (KeyStart() == false)
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        // Page 2 is shown while the vehicle configuration is read. Navigation
                        // buttons are hidden so the user cannot advance meanwhile.
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");
                        Dictionary<string, string> paraDic = new Dictionary<string, string>();
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        XmlDocument configDoc = new XmlDocument();
                        String date;
                        String vin;
                        // Only the VIN is kept from this call. A false return stops the step
                        // through setCommonInfoWithTabLogic before any code is generated.
                        if (ConfigureVehicle.ReadConfigureInfoNew("", "", paraDic, dic, out date, out vin, false, 3) == false)
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }
                        _vin = vin;
                        setCodesInfo();
                        ThreadSafetyUIHelper.ChangeControlText(lblVin, vin);
                        ThreadSafetyUIHelper.ChangeControlText(txtAuthorizeCodes, "");
                        // The timestamp is stored in the random field, 14 digits from year to
                        // second. The same value that goes into the apply code stays available
                        // afterwards.
                        random = DateTime.Now.ToString("yyyyMMddHHmmss");
                        // The apply code is derived from the VIN, the timestamp and the fixed
                        // argument "2". It is shown in txtApplyCodes for the user to submit, and
                        // the wizard moves to page 3.
                        string code = SYMELOR.Support.Tools.Security.PINRequestEncode(vin, random, "2");
                        ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, code);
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

                        int result = 0;
                        // Authorize1 writes PINForIP21MCE. _AddKeyForIP21MCE appends that field to
                        // its request, so this call has to come before the add.
                        PINForIP21MCE = "";
                        // A rejected authorization shows message 1231 on page 7 with Next
                        // disabled, and no ECU request is sent.
                        if (!Authorize1(out PINForIP21MCE))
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


                        // The add may run several times. After each success the user is asked
                        // (message 301) whether to repeat, and the same PIN is reused.
                        bool bRetry = false; 
                        do
                        {
                            bRetry = false; 
                            // A false return only happens with result 1, so this branch leaves for
                            // the main frame. A true return carries its outcome in
                            // g_AddSuccessForIP21MCE.
                            if (!AddKeyForIP21MCE(out result) && result != 0)
                            {
                                Go27Fmain();
                                return;
                            }
                            // Any non-zero code (3, 4 or 6 from _AddKeyForIP21MCE) opens the add
                            // error page with causeForIP21MCE. The loop then ends because bRetry
                            // stays false.
                            if (g_AddSuccessForIP21MCE != 0)//授权失败
                            {
                                GotoErrorAddPage(causeForIP21MCE);
                            }
                            else if (g_AddSuccessForIP21MCE == 0)//授权成功
                            {
                                string prompt = VdsString.GetVdsString(301);
                                ValueBox answer = new ValueBox();
                                using (MyMessageBox1 myMessageBox1 = new MyMessageBox1(prompt, answer))
                                {
                                    MyFlatForm.showTransparentForm(myMessageBox1);
                                }
                                if (answer.IsTrue)
                                {
                                    bRetry = true;  
                                }
                            }
                        } while (bRetry);

                        // The success page and KeyRead are shown only when the last add succeeded
                        // and result is not 1, 2 or 3.
                        if (result != 1 && result != 2 && result != 3)
                        {
                            if (g_AddSuccessForIP21MCE == 0)//成功
                            {
                                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                                KeyRead();
                            }
                        }
                    }
                    finally
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    }
                    break;
          
                // This case is not wrapped in the form disable/enable block, unlike pages 1 and 3.
                case "tabPageAddKey7":
                    // "Apply again" clears the entered authorization code and returns to page 3,
                    // where the Next button has text 268 and is disabled.
                    if (rbApplyAgain.Checked)
                    {
                        
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else if (rbAuthorizeAgain.Checked)
                    {
                        txtAuthorizeCodes.Text = "";
                        // Page 1 is selected before the Next click handler is invoked, so that
                        // handler runs with page 1 as the selected tab.
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                        vdsButtonAddKeyNext_Click(null,null);
                    }
                    // setCodesInfo runs for both radio choices and also when neither is checked.
                    setCodesInfo();
                    break;
                default:
                    // Any other selected tab only resets the common info.
                    setCommonInfo();
                    break;
            }
        }
        /// <summary>
        /// Stores the result code directly in the g_AddSuccessForIP21MCE field through the out
        /// argument. Inside _AddKeyForIP21MCE the parameter of the same name hides that field.
        /// </summary>
        private bool AddKeyForIP21MCE(out int needToMainFrom)
        {
            needToMainFrom = 0;
            return _AddKeyForIP21MCE(out g_AddSuccessForIP21MCE, out needToMainFrom);
        }
      
        /// <summary>
        /// Adds one key using PINForIP21MCE inside an ECU transaction. The out code means: 0
        /// success, 1 start request rejected, 8 result request rejected, 3 ECU result not "00", 6
        /// begin returned non-zero, 4 exception. It returns false only with needToMainFrom = 1,
        /// when the begin check, security validation or either request check fails.
        /// </summary>
        private bool _AddKeyForIP21MCE(out int g_AddSuccessForIP21MCE, out int needToMainFrom)
        {
            needToMainFrom = 0;
            g_AddSuccessForIP21MCE = 0;
            causeForIP21MCE = "";
            try
            {
                GALBERAResult beginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                if(!MiddleWareHelper.CheckResult(beginTransaction, _bcmFamily.ActionEcu.Name))
                {
                    needToMainFrom = 1;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    return false ;
                }
                // As in the delete routine, a begin that passes CheckResult but is non-zero gets
                // its own branch, which returns code 6.
                if (beginTransaction.galberaResult == 0)
                {
                    VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic, 0x2ECDB585, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);
                    GALBERAResult skv = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name);
                    if (skv.galberaResult == 0)
                    {
                        // The PIN is appended unchanged to the fixed request prefix. An empty PIN
                        // sends the prefix alone.
                        GALBERAHexaResult hexa = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "3101700101" + PINForIP21MCE, false);
                        if (!MiddleWareHelper.Checkkey(hexa, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71017001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForIP21MCE = 1;
                            needToMainFrom = 1;
                            return false;
                        }
                        // Blocks the thread for 10 seconds before the result request, twice the
                        // delay used per key when deleting.
                        Thread.Sleep(10000);
                        GALBERAHexaResult routineResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037001", false);
                        if (!MiddleWareHelper.Checkkey_add(routineResult, _bcmFamily.ActionEcu.Name, out needToMainFrom, "71037001"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            g_AddSuccessForIP21MCE = 8;
                            needToMainFrom = 1;
                            return false;
                        }
                        // Reads the two characters following the eight-character response prefix.
                        // Too short a response throws and lands in the catch block with code 4.
                        causeForIP21MCE = routineResult.hexaString.Substring(8, 2);
                        if (causeForIP21MCE != "00")
                        {
                            // A non-"00" result still returns true, so the caller shows the error
                            // page instead of returning to the main frame.
                            g_AddSuccessForIP21MCE = 3;
                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        MiddleWareHelper.ShowMes();
                        needToMainFrom = 1;
                        return false;
                    }
                }
                else
                {
                    // Code 6 comes with a cause made of the call name and message 163, ready for
                    // the error page.
                    g_AddSuccessForIP21MCE = 6;
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    causeForIP21MCE = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                }
            }
            catch (Exception error)
            {
                Console.WriteLine(error.ToString());
                VDSCore.Log.Append(error.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                // An exception is reported as code 4 with return value true. needToMainFrom keeps
                // the value it had when the exception was thrown.
                g_AddSuccessForIP21MCE = 4;
            }
            // Every path that did not return false ends here, with the outcome carried only in
            // g_AddSuccessForIP21MCE.
            return true;
        }

        /// <summary>
        /// Runs the IP21MCE key deletion wizard from page 1 or 3 of myTabControl2. It keeps every
        /// key in g_SaveListForIP21MCE and deletes all other keys the ECU reports.
        /// </summary>
        private void KeyDisableForIP21MCEMain()
        {
            int needToMainFrom = 0;
            if (myTabControl2.SelectedTab.Name == "tabPageDelete1" || myTabControl2.SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    if (KeyStart() == false)
                    {
                        setCommonInfoWithTabLogic();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");
                    // When Step1 returns true, the flow stops at page 3 with Next visible, or goes
                    // to the main frame if needToMainFrom was set. The deletion below runs only
                    // when Step1 returns false.
                    if (KeyDisableForIP21MCEStep1(out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            Go27Fmain();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");
                        return;

                    }
                    // The fire cycle runs before the ECU is read again. A lost device connection
                    // ends the step through setCommonInfo.
                    FireCycle.DoFireCycle();
                    if(!VDSCore.DeviceStatus)
                    {
                        setCommonInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(837));
                    // getOldKeysForIP21MCE fills _oldKeysForIP21MCE with the keys currently
                    // present, which the delete list is computed from.
                    getOldKeysForIP21MCE(out needToMainFrom);
                    if (needToMainFrom == 1)
                    {
                        Go27Fmain();
                        return;
                    }

                    // The delete list is rebuilt from scratch: every key read from the ECU that is
                    // not in the save list. With old keys {"1","2","3"} and save list {"2"}, keys
                    // "1" and "3" are deleted.
                    toDeleteKeysForIP21MCE.Clear();
                    for (int i = 0; i < _oldKeysForIP21MCE.Count; i++)
                    {
                        if (!g_SaveListForIP21MCE.Contains(_oldKeysForIP21MCE.ToArray()[i]))
                        {
                            toDeleteKeysForIP21MCE.Add(_oldKeysForIP21MCE.ToArray()[i]);
                        }
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(838));
                    deleteKeysForIP21MCE(out needToMainFrom);
                    if (needToMainFrom == 1)
                    {
                        Go27Fmain();
                        return;
                    }
                    // g_delSuccessForIP21MCE false means the error page. True with
                    // idelSuccessForIP21MCE 0 means the success page and KeyRead. True with any
                    // other value, such as a rejected key request or a non-zero begin, also leads
                    // to the error page.
                    if (!g_delSuccessForIP21MCE)
                    {
                        GotoErrorDeletePage(causeForIP21MCE);
                    }
                    else if (idelSuccessForIP21MCE == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(836));
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                        KeyRead();
                    }
                    else
                    {
                        GotoErrorDeletePage(causeForIP21MCE);
                    }
                    // Both lists are cleared after any of the three outcomes. The Go27Fmain
                    // returns above skip this and leave the lists as they are.
                    g_SaveListForIP21MCE.Clear();
                    _oldKeysForIP21MCE.Clear();
                    return;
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
        /// Builds five status lines, one per key slot "1" to "5", and passes them to
        /// FillReadResult. getOldKeysForAP12 and readKeyIDForAP12 run first because the loop reads
        /// _oldKeysForAP12 and g_KeyIDForAP12.
        /// </summary>
        private void KeyReadForAP12()
        {
            stateListForAP12.Clear();
            getOldKeysForAP12();
            readKeyIDForAP12();
            for (int i = 1; i < 6; i++)
            {
                string stateLine = ("#" + VdsString.GetVdsString(269));
                // Slots are matched by exact string, so only the IDs "1" through "5" produce a
                // present-slot line.
                if (_oldKeysForAP12.Contains(i.ToString()))
                {
                    // With the texts of strings 269, 271 and 272 written as A, B and C, slot 2
                    // gives "2#A,B/C/" plus g_activeStateForAP12 when it is the slot in
                    // g_KeyIDForAP12. Otherwise it gives "2#A,B/--/--". An absent slot gives
                    // "2#A,--/--/--".
                    stateLine = i + stateLine + "," + VdsString.GetVdsString(271) + "/";
                    if (g_KeyIDForAP12 == i.ToString())
                    {
                        stateLine = stateLine + VdsString.GetVdsString(272) + "/" + g_activeStateForAP12;
                    }
                    else
                    {
                        stateLine += "--/--";
                    }
                }
                else
                {
                    stateLine = i + stateLine + ",--/--/--";
                }
                stateListForAP12.Add(stateLine);
            }
            FillReadResult(stateListForAP12);
        }

        /// <summary>
        /// Prepares an AP12 deletion: new save and delete lists replace the old ones, the current
        /// key ID is read and the save list is filled. It then asks for confirmation with message
        /// 282. It returns true only when the user answers yes.
        /// </summary>
        private bool KeyDisableForAP12Step1()
        {
            toDeleteKeysForAP12 = new List<string>();
            g_SaveListForAP12 = new List<string>();
            bool confirmed = false;

            readKeyIDForAP12();
            addToSaveListForAP12();
            string prompt = VdsString.GetVdsString(282);
            ValueBox answer = new ValueBox();
            using (MyMessageBox6 myMessageBox6 = new MyMessageBox6(prompt, answer))
            {
                MyFlatForm.showTransparentForm(myMessageBox6);
            }
            if (answer.IsTrue)
            {
                confirmed = true;
            }
            return confirmed;
        }

        /// <summary>
        /// Runs the AP12 key deletion wizard from page 1 or 3 of myTabControl2. It deletes every
        /// key read from the ECU that is not in g_SaveListForAP12. Unlike the IP21MCE flow, its
        /// outcome comes entirely from fields set by getOldKeysForAP12 and deleteKeysForAP12.
        /// </summary>
        private void KeyDisableForAP12()
        {
            
            if (myTabControl2.SelectedTab.Name == "tabPageDelete1" || myTabControl2.SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    // When KeyStart fails, the method returns without updating the page. The
                    // finally block still re-enables the form.
                    if (KeyStart() == false)
                    {
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");
                    // When Step1 returns true, the flow stops at page 3 with Next visible. The
                    // deletion below runs only when Step1 returns false.
                    if (KeyDisableForAP12Step1())
                    {
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");
                        return;
                    }
                    FireCycle.DoFireCycle();
                    // A lost device connection returns here without a message and leaves the
                    // current page shown.
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }


                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(837));
                    getOldKeysForAP12();
                    // A failed read stops before any deletion and shows causeForAP12.
                    if (_oldKeysReadFailedForAP12)
                    {
                        GotoErrorDeletePage(causeForAP12);
                        return;
                    }
                    // An empty entry in the save list blocks deletion with message 710 before the
                    // delete list is built.
                    if (g_SaveListForAP12.Contains(""))
                    {
                        GotoErrorDeletePage(VdsString.GetVdsString(710));
                        return;
                    }
                    // The delete list holds every old key missing from the save list. For example,
                    // old {"1","4"} with save list {"4"} deletes only "1".
                    toDeleteKeysForAP12.Clear();
                    for (int i = 0; i < _oldKeysForAP12.Count; i++)
                    {
                        if (!g_SaveListForAP12.Contains(_oldKeysForAP12.ToArray()[i]))
                        {
                            toDeleteKeysForAP12.Add(_oldKeysForAP12.ToArray()[i]);
                        }
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(838));
                    deleteKeysForAP12();

                    // Same outcome mapping as the IP21MCE flow. The flag false means the error
                    // page, 0 means the success page and KeyRead, and any other value means the
                    // error page with causeForAP12.
                    if (!g_delSuccessForAP12)
                    {
                        GotoErrorDeletePage(causeForAP12);
                    }
                    else if (idelSuccessForAP12 == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(836));
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                        KeyRead();
                    }
                    else
                    {
                        GotoErrorDeletePage(causeForAP12);
                    }
                    return;
                }
                catch (NegativeResponseException)
                {
                    Go27Fmain();
                    return;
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
    }
}
