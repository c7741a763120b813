/*
 * Runs the EP11 key add, delete and read flows against the vehicle BCM, each driven by which tab
 * page is selected when the wizard advances. Every BCM exchange follows the same sequence:
 * SAICECUBeginTransaction, GALBERASetSKVConf, SAICSKValidate, one or more hex commands, then
 * SAICECUEndTransaction. The methods share state through class fields: causeForEP11 carries the
 * last failure text to the error pages, PINForEP11 carries the authorization PIN into the add
 * command, and the key-slot lists g_SaveListForEP11, _oldKeysForEP11 and toDeleteKeysForEP11 carry
 * slot numbers from the read steps into the delete step. Numeric result codes (0, 6, 7, 4 for
 * adding; 0 or -1 for deleting) tell the UI methods which page to show next.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using VDS.BaseConfigure;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.CustomControl;
using VDS.Dico;
using VDS.ECUReprogrammingSDK;
using VDS.Forms;
using VDS.LogComponent;
using VDS.Utils;
using DateTime = System.DateTime;
using SAICMWResult = global::GALBERAResult;

namespace VDS.Pages_Shortcut
{
    public partial class KeyMatch : BaseUserControl
    {
        #region EP11 --Add  keys
        /// <summary>
        /// Adds one key with the current PINForEP11 and reports the outcome as a code through the
        /// out argument: 0 done, 7 still authorizing or key validation failed, 6 failure with a
        /// cause, 4 unexpected exception. It returns false only when a _TransactionCommand call
        /// fails or a NegativeResponseException is caught; KeyAddForEP11 sends false straight to
        /// the error page and switches on the code otherwise.
        /// </summary>
        private bool _AddKeyForEP11(out int g_AddSuccessForEP11)
        {
            // The out parameter shares its name with the class field that KeyAddForEP11 passes in,
            // so these writes reach that field directly.
            g_AddSuccessForEP11 = 0;
            causeForEP11 = "";
            GALBERAHexaResult galberaHexaResult;
            // The finally block ends the BCM transaction on every exit from this try, including
            // each early return below, so no branch ends it itself.
            try
            {
                //进入编程模式//启动诊断仪与车辆BCM通讯并进入编程模式
                   SAICMWResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, false);
	            // A non-zero galberaResult from the begin call skips all commands and is reported
	            // as code 6 in the final else.
	            if (beginResult.galberaResult == 0)
	            {
	                SAICMWResult skvConfResult = VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
	                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
	                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
	                    0x2ECDB585u,
	                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
	                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
	                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
	                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

	                // The validation uses the same security property name that GALBERASetSKVConf
	                // just configured for this ECU, and it runs after that call.
	                SAICMWResult validateResult = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
	                                                                _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.
	                                                                    SecurityProperty.Name, true, false);
	                if (validateResult.galberaResult == 0)
	                {
	                    // Both commands below go through _TransactionCommand, which also
	                    // overwrites g_AddSuccessForEP11 and causeForEP11 through its out
	                    // arguments. The first command is the fixed prefix "3101700101" with the
	                    // PIN text appended.
	                    System.Threading.Thread.Sleep(100); //delay for sometimes
	                    //3.发 3101700101
	                    if (_TransactionCommand(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "3101700101" + PINForEP11,
	                        out g_AddSuccessForEP11, out causeForEP11, out galberaHexaResult))
	                    {
	                        // The calling thread is blocked for six seconds between the start
	                        // command and the result request.
	                        Thread.Sleep(6000);
	                        //4.发 31037001
	                        if (_TransactionCommand(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037001",
	                            out g_AddSuccessForEP11, out causeForEP11, out galberaHexaResult))
	                        {
	                            // Only the first ten characters of the reply, upper-cased, decide
	                            // the outcome. A reply shorter than ten characters makes Substring
	                            // throw, which lands in the general catch and yields code 4.
	                            string reStr = galberaHexaResult.hexaString.Substring(0, 10).ToUpper();
	                            if (string.Compare(reStr, "7103700104") == 0)
	                            {
	                                // Code 7 makes KeyAddForEP11 show tabPageAddKey7 with the Next
	                                // button visible and enabled.
	                                g_AddSuccessForEP11 = 7; //still authorizing
	                                return true;
	                            }
                                else if (string.Compare(reStr, "7103700100") == 0)
                                {
                                    // Code 0 makes KeyAddForEP11 ask whether another key should be
                                    // added, and it calls this method again if so.
                                    g_AddSuccessForEP11 = 0; //authorization success
                                    return true;
                                }
                                else if (string.Compare(reStr, "7103700107") == 0)
                                {
                                    // This reply is handled exactly like "7103700100": code 0 and
                                    // return true.
                                    g_AddSuccessForEP11 = 0;
                                    return true;
                                }
	                            else
	                            {
	                                // Any other reply gives code 6. Characters 8 and 9 of the
	                                // reply are looked up by GetErrorMsg; for a reply starting
	                                // "7103700123" the code passed is "23".
	                                g_AddSuccessForEP11 = 6;
	                                string errorcode = galberaHexaResult.hexaString.Substring(8, 2).ToUpper();
	                                causeForEP11 = GetErrorMsg(errorcode);
                                    // True is returned here so that the caller reaches its code
                                    // switch and shows causeForEP11 on the error page.
                                    return true;
                                }
	                        }
	                        else
	                        {
	                            return false;
	                        }
	                    }
	                    else //send 31017001 01 Failure
	                    {
	                        return false;
	                    }
	                }
	                else
	                {
	                    
	                    // A failed key validation is reported as code 7, not 6, so the caller
	                    // shows the retry page instead of the error page.
	                    causeForEP11 = VdsString.GetVdsString(455);//"Key Validate Fail!"
	                    g_AddSuccessForEP11 = 7;
	                    return true;
	                }

	            }
	            else
	            {
	                // A failed transaction start is reported as code 6 with a fixed cause text.
	                g_AddSuccessForEP11 = 6;
	                causeForEP11 = VdsString.GetVdsString(711);//"SAICECUBeginTransaction Fail!" 
	                return true;
	            }
            }
            catch (NegativeResponseException nrEx)
            {
                // The negative response is shown in a modal box before false is returned; the
                // caller then shows the same message again through GotoErrorAddPage.
                using (MyMessageBox2 messageBox = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(messageBox);
                }
                causeForEP11 = nrEx.Message;
                return false;
            }
            catch (System.Exception ex)
            {
                // Any other exception is written to the console and to VDSCore.Log. Code 4 has no
                // case in KeyAddForEP11's switch, so that loop simply ends.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                g_AddSuccessForEP11 = 4;
                return true;
            }
            finally
            {
                //结束与车辆BCM通讯
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }
        #endregion

        #region EP11 --Delete keys
        /// <summary>
        /// Runs the delete wizard step by step. Each pass first confirms the key in use, and the
        /// last pass deletes every other programmed key slot. The form is disabled for the whole
        /// run and is re-enabled in finally, on every return path.
        /// </summary>
        private void KeyDisableForEP11()
        {
            // Only the first delete page and the confirmation page start BCM work; any other page
            // just resets the common display.
            if (myTabControl2.SelectedTab.Name == "tabPageDelete1" || myTabControl2.SelectedTab.Name == "tabPageDelete3")
            {
                try
                {
                    #region go on4 and page3 run code
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    // If KeyStart fails, the method returns with no page change, and finally
                    // re-enables the form.
                    if (!KeyStart())//启动诊断仪与车辆BCM通讯并进入编程模式
                        return;

                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete2");
                    #endregion
                        // A true answer to Step1's prompt returns to tabPageDelete3. A later call
                        // made while tabPageDelete3 is selected runs this same path again, and
                        // only the final clear below empties g_SaveListForEP11, so several
                        // confirmed slots can build up in the save list before any deletion
                        // happens.
                        if (KeyDisableForEP11Step1())
                        {
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteExit, false);
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete3");
                            return;
                        }
                    // When the device reports it is not connected, the flow stops quietly here
                    // with the save list still filled.
                    if (VDSCore.DeviceStatus == false)
                    {
                        return;
                    }

                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDelete4");
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(837));//正在编程中，请等待……
                    // Reads the occupied slots into _oldKeysForEP11. On failure, causeForEP11
                    // already holds the reason.
                    if (getOldKeysForEP11() == false)
                    {
                        GotoErrorDeletePage(causeForEP11);
                        return;
                    }
                    _ShowKeyInfo();

                    // addToSaveListForEP11 adds an empty string when a key ID read fails. The
                    // delete is refused in that case, because the key in use would not be
                    // protected from deletion.
                    if (g_SaveListForEP11.Contains(""))
                    {
                        g_SaveListForEP11.Clear();
                        GotoErrorDeletePage(VdsString.GetVdsString(710));
                        return;
                    }

                    // The delete list is rebuilt from scratch on each run: occupied slots minus
                    // the saved ones. For example, occupied {"1","2","4"} and saved {"2"} give
                    // {"1","4"}.
                    toDeleteKeysForEP11.Clear();
                    for (int i = 0; i < _oldKeysForEP11.Count; i++)
                    {
                       
                        // Every key slot read from the BCM is deleted unless it is in
                        // g_SaveListForEP11. That list holds the slot of the key in use, added by
                        // addToSaveListForEP11. If that read failed, the flow has already stopped
                        // above.
                        if (!g_SaveListForEP11.Contains(_oldKeysForEP11.ToArray()[i]))
                        {
                            toDeleteKeysForEP11.Add(_oldKeysForEP11.ToArray()[i]);
                        } 
                    }//取得需要删除key
                    ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(838));//"正在删除key，请等待……"
                    // deleteKeysForEP11 writes the g_delSuccessForEP11 and idelSuccessForEP11
                    // fields checked below.
                    deleteKeysForEP11();
                    // The flag is true only if at least one slot was deleted, and
                    // idelSuccessForEP11 is -1 after any failure. If slot 1 is deleted and slot 4
                    // then fails, the flag is true and the code is -1, so the inner else shows the
                    // error page. With an empty delete list the flag stays false and the error
                    // page shows an empty cause.
                    if (!g_delSuccessForEP11)
                    {
                        GotoErrorDeletePage(causeForEP11);
                    }
                    else
                    {
                        if (idelSuccessForEP11 == 0)
                        {
                            ThreadSafetyUIHelper.ChangeControlText(vdsButtonDeleteNext, VdsString.GetVdsString(836));
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonDeleteNext, true);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl2, "tabPageDeleteSuccess");
                        }
                        else
                        {
                            GotoErrorDeletePage(causeForEP11);
                        }
                    }
                    // The save list and occupied-slot list are cleared on both outcomes, so the
                    // next delete run starts from an empty state.
                    g_SaveListForEP11.Clear();
                    _oldKeysForEP11.Clear();
                    return;
                }
                catch (NegativeResponseException)
                {
                    // _readKeyIDForEP11 rethrows negative responses, so a rejection during Step1
                    // ends up here and is handed to Go27Fmain.
                    Go27Fmain();
                    return;
                }
                catch (System.Exception)
                {
                    // Other exceptions end the flow with no message or page change; the finally
                    // block still re-enables the form.
                    return;
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                // On any other delete page, this method only resets the common info display.
                setCommonInfo();
            }
        }
        /// <summary>
        /// Passes the class fields as out arguments, so _deleteKeysForEP11's results land in
        /// g_delSuccessForEP11 and idelSuccessForEP11.
        /// </summary>
        private void deleteKeysForEP11()
        {
            _deleteKeysForEP11(out g_delSuccessForEP11, out idelSuccessForEP11);
        }
        /// <summary>
        /// Deletes each slot in toDeleteKeysForEP11 inside one BCM transaction and stops at the
        /// first failure. Both out parameters share their names with class fields, and through the
        /// wrapper they write those fields directly.
        /// </summary>
        private void _deleteKeysForEP11(out bool g_delSuccessForEP11, out int idelSuccessForEP11)
        {
            // All outputs start as "no deletion, no error". If toDeleteKeysForEP11 is empty, the
            // loop never runs and these values are kept.
            causeForEP11 = "";
            g_delSuccessForEP11 = false;
            idelSuccessForEP11 = 0;
            try
            {
                //进入编程模式//启动诊断仪与车辆BCM通讯并进入编程模式
                SAICMWResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true);
                // Unlike _AddKeyForEP11, this method has no finally block, so each exit path below
                // ends the transaction itself.
                if (beginResult.galberaResult == 0)
                {
                    SAICMWResult skvConfResult = VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        0x2ECDB585u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    SAICMWResult validateResult = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                                                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.
                                                                        SecurityProperty.Name, true, true);
                    if (validateResult.galberaResult == 0)
                            {
                        // For each slot, a start command is followed by a result request; the next
                        // slot is tried only after the previous one reported "00".
                        for (int i = 0; i < toDeleteKeysForEP11.Count; i++)
                        {
                            string sDelKeyID= toDeleteKeysForEP11[i];
                            // currentDelKeyID holds the slot being processed, so after a failure
                            // it names the slot that failed.
                            currentDelKeyID = sDelKeyID;
                            // Slot IDs are padded to two characters before being appended, so slot
                            // "3" produces the command "3101700203".
                            GALBERAHexaResult saicsOffResult = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,"31017002" + sDelKeyID.PadLeft(2, '0'), true, true);
                            // A failed start command stops the loop; g_delSuccessForEP11 keeps
                            // whatever an earlier slot set.
                            if (saicsOffResult.galberaResult != 0)
                            {
                                causeForEP11 = VdsString.GetVdsString(292) + "(31017002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForEP11 = -1;
                                return;
                            }
                            GALBERAHexaResult m_result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "31037002", false);
                            // A reply rejected by MiddleWareHelper.CheckHexaResult gets the same
                            // cause text as a failed start, with the result command named in place
                            // of the start command.
                            if (!MiddleWareHelper.CheckHexaResult(m_result))
                            {
                                causeForEP11 = VdsString.GetVdsString(292) + "(31037002)" + VdsString.GetVdsString(293);
                                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                idelSuccessForEP11 = -1;
                                return; ;
                            }
                            else
                            {
                                // Characters 8 and 9 of the reply become causeForEP11. Only "00"
                                // counts as deleted, and any other value stays in causeForEP11 as
                                // the text that the error page shows.
                                causeForEP11 = m_result.hexaString.Substring(8, 2);
                                if (causeForEP11 != "00")
                                {
                                    idelSuccessForEP11 = -1;
                                    g_delSuccessForEP11 = false;
                                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                                    return;
                                }
                                else 
                                {
                                    // Success is set per slot, so after the loop these values
                                    // describe the last slot, and every earlier slot also
                                    // succeeded.
                                    idelSuccessForEP11 = 0;
                                    g_delSuccessForEP11 = true;
                                }
                            }
                        }
                        // The transaction is ended once after all slots succeed, not once per
                        // slot.
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                    else
                    {
                        // A seed/key validation failure has its own cause prefix, which tells it
                        // apart from a transaction start failure.
                        causeForEP11 = "Seed2Key: " + VdsString.GetVdsString(295);
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        idelSuccessForEP11 = -1;
                        return;
                    }
                }
                else
                {
                    causeForEP11 = "SAICECUBeginTransaction: " + VdsString.GetVdsString(163);
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    idelSuccessForEP11 = -1;
                    return;
                }
            }
            catch (NegativeResponseException nrEx)
            {
                // The negative response is shown in a modal box, and its text is stored as the
                // cause for the delete error page.
                using (MyMessageBox2 messageBox = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(messageBox);

                }
                causeForEP11 = nrEx.Message;
                idelSuccessForEP11 = -1;
                return;
            }
            catch (System.Exception ex)
            {
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                // Unexpected exceptions are logged and end the transaction, and the delete is
                // marked as failed.
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                idelSuccessForEP11 = -1;
                return;
            }
            return;
        }

        #region Delete:Step1:Readkeys

        /// <summary>
        /// Reads the slot of the key in use, adds it to the save list, then asks the user. It
        /// returns the user's answer, which KeyDisableForEP11 uses to decide whether to wait for
        /// another pass or go ahead with deletion.
        /// </summary>
        private bool KeyDisableForEP11Step1()
        {
            // The lists are created on first use so the calls below and KeyDisableForEP11 can use
            // them without null checks.
            if (toDeleteKeysForEP11 == null)
            {
                toDeleteKeysForEP11 = new List<string>();
            }
            if(g_SaveListForEP11==null)
            {
                g_SaveListForEP11 = new List<string>();
            }
            bool ret = false;

            ret = false;

            // The read must come before the add, because addToSaveListForEP11 takes g_KeyIDForEP11
            // as set by the read.
            readKeyIDForEP11();            
            addToSaveListForEP11();

            string message = VdsString.GetVdsString(1851) + "\r\n" + VdsString.GetVdsString(282);

            // MyMessageBox6_1 puts the user's choice into answer.Value, which is cast to bool
            // below; the box's choice is the only thing that decides the result.
            ValueBox answer = new ValueBox();
            using (MyMessageBox6_1 messageBox = new MyMessageBox6_1(message, answer))
            {
                MyFlatForm.showTransparentForm(messageBox);
            }

            if ((bool)answer.Value)
            {
                ret = true;
            }
            else
            {
                ret = false;
            }
             
            return ret;
        }
        /// <summary>
        /// Passes the class fields as out arguments, so the read key ID and activation text land in
        /// g_KeyIDForEP11 and g_activeStateForEP11.
        /// </summary>
        private void readKeyIDForEP11()
        {
            _readKeyIDForEP11(out g_KeyIDForEP11, out g_activeStateForEP11);
        }
        /// <summary>
        /// Adds the last read key ID to the save list at most once, so re-confirming the same key
        /// adds nothing.
        /// </summary>
        private void addToSaveListForEP11() 
        {
            if (!g_SaveListForEP11.Contains(g_KeyIDForEP11))
            {
                g_SaveListForEP11.Add(g_KeyIDForEP11);
            }
            // The ID is reset after use, so a later pass whose read fails adds "" rather than a
            // stale slot.
            g_KeyIDForEP11 = "";
        }

        #endregion
        #endregion

        #region EP11: KeyRead
        /// <summary>
        /// Moves the add-key wizard forward based on the selected myTabControl3 page. Page 1 reads
        /// the VIN and builds a PIN request code; page 3 gets the PIN and adds keys in a loop; page
        /// 7 either goes back for a new request or restarts authorization. Pages 1 and 3 disable
        /// the form while they work and re-enable it in finally.
        /// </summary>
        private void KeyAddForEP11()
        {
            switch (myTabControl3.SelectedTab.Name)
            {
                case "tabPageAddKey1":
                    try
                    {
                        ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                        // If KeyStart fails, the page logic is reset and nothing else runs; the
                        // form is still re-enabled by finally.
                        if (!KeyStart())
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey2");

                        Dictionary<string, string> ECUDiagStatusDict = new Dictionary<string, string>();
                        Dictionary<string, string> ECUInfoDict = new Dictionary<string, string>();
                        XmlDocument errorXmlDoc = new XmlDocument();
                        string CmdMIBENIXStr, VINCode;

                        // Reads the vehicle configuration to get the VIN; a failed read resets the
                        // page logic and stops here.
                        if (!ConfigureVehicle.ReadConfigureInfoNew("", "", ECUDiagStatusDict, ECUInfoDict,
                                                            out CmdMIBENIXStr, out VINCode, false, 3))
                        {
                            setCommonInfoWithTabLogic();
                            return;
                        }

                        // The VIN is kept in _vin before setCodesInfo runs.
                        _vin = VINCode;
                        setCodesInfo();

                        ThreadSafetyUIHelper.ChangeControlText(lblVin, VINCode);
                        ThreadSafetyUIHelper.ChangeControlText(txtAuthorizeCodes, "");
                        // The request code is built from the VIN, this 14-digit timestamp and the
                        // fixed argument "2". The timestamp is kept in the random field and the
                        // code is shown in txtApplyCodes.
                        random = DateTime.Now.ToString("yyyyMMddHHmmss");
                        string pinRequestCode = SYMELOR.Support.Tools.Security.PINRequestEncode(VINCode, random, "2");

                        ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, pinRequestCode);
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

                        PINForEP11 = "";
                        // PINForEP11 is filled here and later appended to the add command inside
                        // _AddKeyForEP11.
                        if (Authorize1(out PINForEP11) == false)
                        {
                            ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231));
                            ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                            return;
                        }
                        string strTip = string.Empty;
                        // Only the tip text shown before programming depends on whether the
                        // vehicle's internal model is "EP11".
                        if (VDSCenter.Vehicle.InternalModel == "EP11")
                        {
                            strTip = VdsString.GetVdsString(2089);
                        }
                        else
                        {
                            strTip = VdsString.GetVdsString(1307);
                        }
                        using (MyMessageBox2 messageBox = new MyMessageBox2(strTip))
                        {
                            MyFlatForm.showTransparentForm(messageBox);
                        }
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey4");
                        // Each pass adds one key. The loop repeats only when a key was added (code
                        // 0) and the user chose to add another.
                        var addAnotherKey = false;
                        do
                        {
                            addAnotherKey = false;
                            // A false return means the command exchange failed, so the error page
                            // is shown with causeForEP11 as set by _AddKeyForEP11.
                            if (!_AddKeyForEP11(out g_AddSuccessForEP11))
                            {
                                GotoErrorAddPage(causeForEP11);
                                return;
                            }
                            else
                            {
                                // Codes without a case here, such as 4 from an unexpected
                                // exception, leave addAnotherKey false, so the loop ends.
                                switch (g_AddSuccessForEP11)
                                {
                                    case 0:
                                        ValueBox answer = new ValueBox();

                                        using (MyMessageBox1 messageBox = new MyMessageBox1(VdsString.GetVdsString(301), answer))
                                        {
                                            MyFlatForm.showTransparentForm(messageBox);
                                        }
                                        // A yes answer repeats the loop with the same PIN; a no
                                        // answer shows the success page tabPageAddKey5 and
                                        // returns.
                                        if (answer.IsTrue)
                                        {
                                            addAnotherKey = true;
                                        }
                                        else
                                        {
                                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyExit, false);
                                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                                            vdsButtonAddKeyNext.Text = VdsString.GetVdsString(836); //编程成功后的下一步按钮
                                            ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey5");
                                            return;
                                        }
                                        break;
                                    // This page is shown with Next disabled, so the user must
                                    // choose one of tabPageAddKey7's options.
                                    case 2//This ECU does not meet the authorization requirements
                                        :
                                        ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231));
                                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                                        return;
                                    case 6: //failure
                                        GotoErrorAddPage(causeForEP11);
                                        return;
                                    // Code 7 also arrives when key validation fails. Next stays
                                    // usable so the user can go on through the tabPageAddKey7
                                    // branch.
                                    case 7: //still surthorizing
                                        ThreadSafetyUIHelper.ChangeControlText(label3, VdsString.GetVdsString(1231));
                                        ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
                                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, true);
                                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey7");
                                        return;
                                }
                            }
                        } while (addAnotherKey);


                        if (g_AddSuccessForEP11 == 0)
                        {
                            ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(836));
                            ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonAddKeyNext, true);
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
                    // Apply again goes back to the code request page with an empty authorization
                    // field and Next disabled.
                    if (rbApplyAgain.Checked)
                    {
                        txtAuthorizeCodes.Text = "";
                        ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonAddKeyNext, false);
                        ThreadSafetyUIHelper.ChangeControlText(vdsButtonAddKeyNext, VdsString.GetVdsString(268));

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey3");
                    }
                    else if (rbAuthorizeAgain.Checked)
                    {
                        // Authorize again selects the first add page and calls the Next handler
                        // directly, so the page-1 steps run again with a new timestamp and request
                        // code.
                        txtAuthorizeCodes.Text = "";

                        ThreadSafetyUIHelper.SelectTabPageByName(myTabControl3, "tabPageAddKey1");
                        vdsButtonAddKeyNext_Click(null, null);
                    }
                    // Runs after either radio choice, including when neither is checked.
                    setCodesInfo();
                    break;
                // On any other page, this method only resets the common info display.
                default:
                    setCommonInfo();
                    break;
            }
        }

        /// <summary>
        /// Builds one status line for each of key slots 1 to 5 and passes them to FillReadResult.
        /// Only the slot of the key in use shows its activation state.
        /// </summary>
        private void KeyReadForEP11()
        {
            // The list is cleared first so lines from an earlier read are not repeated.
            stateListForEP11.Clear();
            // If the occupied-slot read fails, the delete error page is used to report it.
            if (getOldKeysForEP11() == false)
            {
                GotoErrorDeletePage(causeForEP11);
                return;
            }
            // A failed key ID read leaves g_KeyIDForEP11 empty, so no slot matches and every
            // occupied slot shows "--" for its state.
            _readKeyIDForEP11(out g_KeyIDForEP11, out g_activeStateForEP11);
            // Slots are numbered 1 to 5 as strings, matching the entries that getOldKeysForEP11
            // adds.
            for (int i = 1; i < 6; i++)
            {
                string keyStateStr = "#" + VdsString.GetVdsString(269);//序号为“#”       // Index Number is "#"
                // Occupied slot example: slot 3 that is not the current key gives "3#" plus text
                // 269, a comma, text 271, then "/--/--".
                if (_oldKeysForEP11.Contains(i.ToString()))
                {
                    keyStateStr = i.ToString() + keyStateStr + "," + VdsString.GetVdsString(271) + "/";//此次Key匹配的车辆VIN为：     // Has the VIN number been matched by the key: 
                    // Only the slot matching the read key ID gets text 272 and the activation text
                    // from _readKeyIDForEP11.
                    if (g_KeyIDForEP11 == i.ToString())
                    {
                        keyStateStr = keyStateStr + VdsString.GetVdsString(272) + "/" + g_activeStateForEP11;//Key激活状态为：            // The key activation status is: 
                    }
                    else
                    {
                        keyStateStr = keyStateStr + "--" + "/" + "--";
                    }

                }
                else
                {
                    // An empty slot shows three "--" fields after the slot number and label.
                    keyStateStr = i.ToString() + keyStateStr + "," + "--" + "/" + "--" + "/" + "--";
                }
                stateListForEP11.Add(keyStateStr);
            }
            FillReadResult(stateListForEP11);
        }

        /// <summary>
        /// Reads which slot holds the key in use and whether it is active, using "226202". On any
        /// failure both out values stay "", and a message box explains the reason. Both out
        /// parameters share their names with class fields and, as the callers pass those fields,
        /// write them directly.
        /// </summary>
        private void _readKeyIDForEP11(out string g_KeyIDForEP11, out string g_activeStateForEP11)
        {
            causeForEP11 = "";
            g_KeyIDForEP11 = "";
            g_activeStateForEP11 = "";

            try
            {
                //进入编程模式//启动诊断仪与车辆BCM通讯并进入编程模式
                SAICMWResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true);
                if (beginResult.galberaResult == 0)
                {
                    SAICMWResult skvConfResult = VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        0x2ECDB585u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    SAICMWResult validateResult = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                                                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.
                                                                        SecurityProperty.Name, true, true);
                    if (validateResult.galberaResult == 0)
                    {
                        GALBERAHexaResult m_result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "226202", true, true);
                        // A failed read shows text 710 and ends the transaction; the empty key ID
                        // it leaves makes KeyDisableForEP11 refuse the delete.
                        if (m_result.galberaResult!=0)
                        {
                            using (MyMessageBox2 messageBox = new MyMessageBox2(VdsString.GetVdsString(710)))
                            {
                                MyFlatForm.showTransparentForm(messageBox);

                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return;
                        }
                        else
                        {

                            // The slot number is the upper four bits of the byte at characters 6
                            // and 7; "3A" is 58, and 58 shifted right by 4 gives slot "3".
                            int vaule = System.Convert.ToInt32(m_result.hexaString.Substring(6, 2), 16);
                            vaule >>= 4;
                            g_KeyIDForEP11 = System.Convert.ToString(vaule);
                            vaule = System.Convert.ToInt32(m_result.hexaString.Substring(8, 2), 16);
                            // The key counts as active when bit 0x08 of the next byte is set; "0C"
                            // is 12, 12 AND 8 is 8, so it is active.
                            if ((vaule & 0x08) == 0x08)
                            {
                                g_activeStateForEP11 = VdsString.GetVdsString(294);
                            }
                            else
                            {
                                g_activeStateForEP11 = "--";
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        }
                    }
                    else
                    {
                        // A seed/key validation failure shows text 455 and leaves both values
                        // empty.
                        using (MyMessageBox2 messageBox = new MyMessageBox2(VdsString.GetVdsString(455)))
                        {
                            MyFlatForm.showTransparentForm(messageBox);

                        }
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                }
                else
                {
                    // A transaction start failure shows text 711 and leaves both values empty.
                    using (MyMessageBox2 messageBox = new MyMessageBox2(VdsString.GetVdsString(711)))
                    {
                        MyFlatForm.showTransparentForm(messageBox);

                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nrEx)
            {
                // The negative response is shown, then rethrown so that KeyDisableForEP11 can
                // catch it and call Go27Fmain.
                using (MyMessageBox2 messageBox = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(messageBox);

                }
                throw nrEx;
            }
            catch (System.Exception ex)
            {
                // Other exceptions are logged and the transaction is ended; the out values stay
                // empty and no message is shown.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
            }
        }


        /// <summary>
        /// Reads which of key slots 1 to 5 are programmed, using "22D122", and fills
        /// _oldKeysForEP11 with their numbers as strings. It returns true only when that read
        /// succeeds; otherwise causeForEP11 holds the reason.
        /// </summary>
        private bool getOldKeysForEP11()
        {
            bool result = false;
            // The list is cleared before the read, so on failure it is left empty, not holding
            // stale slots.
            _oldKeysForEP11.Clear();
            try
            {
                //进入编程模式//启动诊断仪与车辆BCM通讯并进入编程模式
                SAICMWResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, true, true);
                if (beginResult.galberaResult == 0)
                {
                    SAICMWResult skvConfResult = VDSCore.MiddleWare.GALBERASetSKVConf(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Logic,
                        0x2ECDB585u,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                        _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum);

                    SAICMWResult validateResult = VDSCore.MiddleWare.SAICSKValidate(_bcmFamily.Name, _bcmFamily.ActionEcu.Name,
                                                                    _bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.
                                                                        SecurityProperty.Name, true, true);
                    if (validateResult.galberaResult == 0)
                    {
                        GALBERAHexaResult m_result = VDSCore.MiddleWare.GALBERAHexa(_bcmFamily.Name, _bcmFamily.ActionEcu.Name, "22D122", true, true);
                        // A failed read sets text 712 as the cause and returns false after ending
                        // the transaction.
                        if (m_result.galberaResult != 0)
                        {
                            causeForEP11 = VdsString.GetVdsString(712) + "！";
                            VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                            return result;
                        }
                        // The byte at characters 6 and 7 is a bit mask with bit 0 for slot 1 up to
                        // bit 4 for slot 5; "13" is 0x13, which sets bits 0x01, 0x02 and 0x10 and
                        // gives slots "1", "2" and "5".
                        int buf = System.Convert.ToInt32(m_result.hexaString.Substring(6, 2), 16);
                        if ((buf & 0x01) == 0x01)
                            _oldKeysForEP11.Add("1");
                        if ((buf & 0x02) == 0x02)
                            _oldKeysForEP11.Add("2");
                        if ((buf & 0x04) == 0x04)
                            _oldKeysForEP11.Add("3");
                        if ((buf & 0x08) == 0x08)
                            _oldKeysForEP11.Add("4");
                        if ((buf & 0x10) == 0x10)
                            _oldKeysForEP11.Add("5");
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                        // True is set only after the mask is parsed and the transaction is ended.
                        result = true;
                    }
                    else
                    {
                        // A validation failure sets text 455 as the cause and returns false.
                        causeForEP11 = VdsString.GetVdsString(455) + "！";
                        VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                    }
                }
                else
                {
                    // A transaction start failure sets text 711 as the cause and returns false.
                    causeForEP11 = VdsString.GetVdsString(711) + "！";
                    VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                }
            }
            catch (NegativeResponseException nrEx)
            {
                // The negative response text is shown and kept as the cause; false is returned
                // without rethrowing.
                using (MyMessageBox2 messageBox = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(messageBox);

                }
                causeForEP11 = nrEx.Message;
                return result;
            }
            catch (System.Exception ex)
            {
                // Unexpected exceptions are logged, the transaction is ended, and false is
                // returned with causeForEP11 unchanged.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                VDSCore.MiddleWare.SAICECUEndTransaction(_bcmFamily.Name, _bcmFamily.ActionEcu.Name);
                return result;
            }
            return result;
        }
        #endregion
    }
}
