/*
 * Runs the AS21 gateway replacement and key-learning steps of the ECU replacement page through the
 * diagnostic middleware. Each ECU operation opens a middleware transaction on a family/ECU pair,
 * sends requests, checks both the helper verdict and the numeric result, and closes the
 * transaction on every exit path, either before each return or in a finally block. A failed helper
 * check and a nonzero ECU result lead to different navigation targets. The methods read or write
 * page state shared with the rest of the class, such as GWReplaceInfo, _featureKey, _vin, doc and
 * pepsSAConf.
 */
using System;
using System.Collections.Generic;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : VDS.Common.Forms.BaseUserControl
    {
        /// <summary>
        /// Replaces the gateway. It needs GWReplaceInfo and a readable configuration, runs a fire
        /// cycle, and then clears DTCs inside one gateway transaction. Each failure shows a message
        /// or navigates away and returns early, but the finally block re-enables the form, the Next
        /// button and the Exit button on every path.
        /// </summary>
        private void replaceGW_AS21()
        {
            try
            {
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm, false);
                VDS.Units.Family gwFamily = VDS.Utils.VDSCenter.Vehicle["GW"];
                // The gateway replacement data must already be loaded, because nothing below can
                // run without it.
                if (GWReplaceInfo == null)
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(3144));
                    GotoErrorInfo();
                    return;
                }
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(lblTip2, VDS.Dico.VdsString.GetVdsString(1033));
                if (!ReadConfiguration())
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(lblTip2, VDS.Dico.VdsString.GetVdsString(3145));
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
                // Fills doc from the feature key and VIN held in the page fields, using the
                // vehicle model and the "GW" family.
                VDS.ProgramAndCode.ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDS.Utils.VDSCenter.Vehicle.DisplayModel, "GW", _featureKey, _vin, out doc);
                VDS.Tips.FireCycle.DoFireCycle();
                // If the device dropped out during the fire cycle, no transaction is open yet, so
                // the method leaves without ending one.
                if (!VDS.Utils.VDSCore.DeviceStatus)
                {
                    GO27Fmain();
                    return;
                }
                GALBERAResult result = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(gwFamily.Name, gwFamily.ActionEcu.Name);
                // A failed helper check goes to GO27Fmain, while a nonzero galberaResult below
                // goes to a message page instead. Both paths end the transaction first.
                if (!VDS.Utils.MiddleWareHelper.CheckResult(result, gwFamily.ActionEcu.Name))
                {
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(gwFamily.Name, gwFamily.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                if (result.galberaResult != 0)
                {
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(gwFamily.Name, gwFamily.ActionEcu.Name);
                    GotoMessageInfo(VDS.Dico.VdsString.GetVdsString(711));
                    return;
                }
                else
                {
                    VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(lblTip2, VDS.Dico.VdsString.GetVdsString(1035));
                    GALBERAResult GALBERAClearDTCResult = VDS.Utils.VDSCore.MiddleWare.GALBERAClearDTC(gwFamily.Name, gwFamily.ActionEcu.Name, "dtc");
                    if (!VDS.Utils.MiddleWareHelper.CheckResultCTC(GALBERAClearDTCResult, gwFamily.ActionEcu.Name))
                    {
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(gwFamily.Name, gwFamily.ActionEcu.Name);
                        GO27Fmain();
                        return;
                    }
                    if (GALBERAClearDTCResult.galberaResult != 0)
                    {
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(gwFamily.Name, gwFamily.ActionEcu.Name);
                        GotoMessageInfo(VDS.Dico.VdsString.GetVdsString(778));
                        return;
                    }
                }
                // Reached only when DTC clearing returned zero. The transaction is closed before
                // the UI is updated and logging stops.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(gwFamily.Name, gwFamily.ActionEcu.Name);
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(lblTip2, VDS.Dico.VdsString.GetVdsString(3146));
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlText(vdsButtonNext, VDS.Dico.VdsString.GetVdsString(836));
                VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
            }
            finally
            {
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(VDS.Utils.VDSCenter.VDSForm, true);
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
                VDS.Utils.ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
            }
        }
        private bool checkPEPS()
        {
            VDS.Utils.FeatureKeyParser fp = new VDS.Utils.FeatureKeyParser(VDS.Utils.VDSCenter.Vehicle.FK, VDS.Utils.VDSCenter.Vehicle.DisplayModel);
            if (fp.FeatureDictionary != null)
            {
                bool SmartKey = fp.FeatureDictionary.ContainsKey("S30P");
                return true;
            }
            return true;
        }
        /// <summary>
        /// Wraps ImmoStep and turns its outcome into navigation. A cancel, or a failure with
        /// immoInfo 1, returns to the main form. Any other failure shows string 1083 followed by
        /// the string keyed by immoInfo's decimal text; for example, immoInfo 5 looks up "5".
        /// </summary>
        private bool ImmoStepForAS21(VDS.Units.Family emsFamily, VDS.Units.Family bcmFamily, VDS.Units.ECU emsECU, VDS.Units.ECU bcmECU, string pin, ImmoType immoType, ECUSAConf conf = null)
        {
            bool hasCancelled;
            int immoInfo;
            bool result = ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, pin, immoType, conf, out hasCancelled, out immoInfo);
            if (hasCancelled)
            {
                GoToMainFrom();
                return false;
            }
            if (!result)
            {
                if (immoInfo != 1)
                {
                    GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1083) + VDS.Dico.VdsString.GetVdsString(immoInfo.ToString()));
                    return false;
                }
                else
                {
                    GoToMainFrom();
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Adds a key in the BCM. needToMainFrom tells the caller why it failed: 0 for a nonzero
        /// result or an unexpected reply prefix, 1 if the transaction could not start, 2 if
        /// seed/key access failed, and 3 if a hexa helper check failed or the reply reported an
        /// error. The finally block ends the BCM transaction on every return.
        /// </summary>
        private bool AddKeyInBCMForAS21(VDS.Units.Family bcmFamily, VDS.Units.ECU bcmECU, string pin, out int needToMainFrom)
        {
            needToMainFrom = 0;
            try
            {
                GALBERAResult SAICECUBeginTransactionResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                if (!VDS.Utils.MiddleWareHelper.CheckResult(SAICECUBeginTransactionResult, bcmECU.Name))
                {
                    needToMainFrom = 1;
                    return false;
                }
                VDS.Units.SecurityProperty secPty = null;
                // Copies the key-match security settings but forces Logic to true, then applies
                // them to the action ECU before seed/key access.
                secPty = new VDS.Units.SecurityProperty
                {
                    Name = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.Name,
                    Logic = true,
                    SeedLength = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SeedLength,
                    SendKey = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.SendKey,
                    ReqSeed = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.ReqSeed,
                    AlgorithmNum = bcmFamily.ProgrammingInfo.ECUKeyMatchInfo.SecurityProperty.AlgorithmNum
                };
                bcmFamily.ActionEcu.SetSecurityProperty(secPty);
                if (!bcmFamily.ActionEcu.SetSeedKey(secPty))
                {
                    needToMainFrom = 2;
                    return false;
                }
                GALBERAHexaResult result;
                VDS.Utils.ValueBox vbox;
                // Each pass sends the add request with the PIN appended, waits 3 seconds, and
                // reads the routine result. The loop repeats for another key for as long as the
                // user answers yes in the message box.
                do
                {
                    //Add Key
                    result = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, "31017001" + pin, false);
                    if (!VDS.Utils.MiddleWareHelper.CheckHexaResult(result, bcmECU.Name))
                    {
                        needToMainFrom = 3;
                        return false;
                    }
                    // Both the result code and the reply prefix must match; otherwise it returns
                    // false with needToMainFrom left at 0.
                    if (result.galberaResult != 0 || !result.hexaString.StartsWith("71017001"))
                    {
                        return false;
                    }
                    System.Threading.Thread.Sleep(3000);
                    result = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, "31037001", false);
                    if (!VDS.Utils.MiddleWareHelper.CheckHexaResult(result, bcmECU.Name))
                    {
                        needToMainFrom = 3;
                        return false;
                    }
                    if (result.galberaResult != 0 || !result.hexaString.StartsWith("7103700100"))
                    {
                        return false;
                    }
                    string info = result.hexaString.Substring(8, 2);
                    if (info != "00")
                    {
                        VDS.Utils.VDSCore.ShowVDSMessageBox(GetErrorMsg(info));
                        needToMainFrom = 3;
                        return false;
                    }
                    string errorMsg = VDS.Dico.VdsString.GetVdsString(301);
                    vbox = new VDS.Utils.ValueBox();
                    using (VDS.Forms.MyMessageBox1 msg = new VDS.Forms.MyMessageBox1(errorMsg, vbox))
                    {
                        MyFlatForm.showTransparentForm(msg);
                    }
                }
                while (vbox.IsTrue);
                return true;
            }
            finally
            {
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
            }
        }
        /// <summary>
        /// Adds a key in the PEPS in two phases. The first, inside a PEPS transaction, validates
        /// security access, reads the learned-key status and deletes every learned slot. The second
        /// runs the immobiliser add-key step against the BCM with pepsSAConf after that transaction
        /// has been closed.
        /// </summary>
        private bool AddKeyInPEPSForAS21(VDS.Units.Family bcmFamily, VDS.Units.ECU bcmECU, VDS.Units.Family pepsFamily, VDS.Units.ECU pepsECU, string pin)
        {
            try
            {
                // The begin-transaction result is not checked here; a failure shows up through the
                // validation result below.
                VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(pepsFamily.Name, pepsECU.Name, true, true);
                VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(pepsFamily.Name, pepsFamily.ActionEcu.Name, pepsFamily.ProgrammingInfo.ECUKeyMatchInfoForPEPS.SecurityProperty.Name, pepsFamily.ProgrammingInfo.ECUKeyMatchInfoForPEPS.SecurityProperty.Logic, 785233285u, pepsFamily.ProgrammingInfo.ECUKeyMatchInfoForPEPS.SecurityProperty.SeedLength, pepsFamily.ProgrammingInfo.ECUKeyMatchInfoForPEPS.SecurityProperty.ReqSeed, pepsFamily.ProgrammingInfo.ECUKeyMatchInfoForPEPS.SecurityProperty.SendKey, pepsFamily.ProgrammingInfo.ECUKeyMatchInfoForPEPS.SecurityProperty.AlgorithmNum);
                GALBERAResult SAICSKValidateResult = VDS.Utils.VDSCore.MiddleWare.SAICSKValidate(pepsFamily.Name, pepsECU.Name, pepsFamily.ProgrammingInfo.ECUKeyMatchInfoForPEPS.SecurityProperty.Name,true,true);
                // A nonzero validation result, or a status reply without the expected prefix or
                // shorter than 8 characters, returns false; the finally block still ends the
                // transaction.
                if (SAICSKValidateResult.galberaResult == 0)
                {
                    // 判断学习的钥匙数
                    GALBERAHexaResult ReadResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(pepsFamily.Name, pepsECU.Name, "22B019", true, true);
                    if (ReadResult.hexaString.StartsWith("62B019") && ReadResult.hexaString.Length >= 8)
                    {
                        // The hex digit after the 6-character prefix is a bit mask of learned
                        // slots: 8, 4, 2 and 1 map to slots "01" to "04". For example, "A" (10 =
                        // 8|2) deletes slots "01" and "03".
                        if (!ReadResult.hexaString.Substring(6, 1).Equals("0"))
                        {
                            List<string> DelList = new List<string>();
                            int value = Convert.ToInt32(ReadResult.hexaString.Substring(6, 1), 16);
                            if ((value & 8) == 8)
                            {
                                DelList.Add("01");
                            }
                            if ((value & 4) == 4)
                            {
                                DelList.Add("02");
                            }
                            if ((value & 2) == 2)
                            {
                                DelList.Add("03");
                            }
                            if ((value & 1) == 1)
                            {
                                DelList.Add("04");
                            }
                            foreach (string item in DelList)
                            {
                                // Each slot is deleted by a start request, a 1-second wait and a
                                // result request. The replies are not checked.
                                VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(pepsFamily.Name, pepsECU.Name, "31017002" + item, true, true);
                                System.Threading.Thread.Sleep(1000);
                                VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(pepsFamily.Name, pepsECU.Name, "31037002", true, true);
                            }
                        }
                        ReadResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(pepsFamily.Name, pepsECU.Name, "22B019", true, true);
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (VDS.Ctrls.NegativeResponseException)
            {
            }
            finally
            {
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(pepsFamily.Name, pepsECU.Name);
            }
            try
            {
                // A false result from ImmoStepForAS21 has already navigated away, so the method
                // only passes false up to its caller.
                if (!this.ImmoStepForAS21(pepsFamily, bcmFamily, pepsECU, bcmECU, pin, ImmoType.AddKey, pepsSAConf))
                {
                    return false;
                }
            }
            catch (VDS.Ctrls.NegativeResponseException)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Disposes the designer components only on an explicit dispose, then hands off to the base
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
