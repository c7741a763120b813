/*
 * Runs the replacement steps for the instrument cluster (IPK), the HCU and the SRS module on the
 * ReplaceECU page, sending raw diagnostic hex requests to each module through the middleware. The
 * GotoReplace... methods choose a worker by the replace info's ProcessFlow string. They start it
 * on a background, below-normal-priority thread that is registered in VDSCore.ListThread. The
 * workers update labels through ThreadSafetyUIHelper and re-enable the form in their finally
 * blocks. Exchanges run between SAICECUBeginTransaction and SAICECUEndTransaction: a failed
 * middleware check leads to GO27Fmain, and a nonzero galberaResult leads to GotoMessageInfo. The
 * workers share the fields ipkReplaceInfo, hcuReplaceInfo, srsReplaceInfo, _featureKey, _vin, doc
 * and NeedClearDtcForIP21MCE.
 */
using VDS.Tips;
using System;
using System.Threading;
using System.Windows.Forms;
using VDS.ActionCtrl;
using VDS.Aspects;
using VDS.Common.Forms;
using VDS.Config;
using VDS.Ctrls;
using VDS.Dico;
using VDS.LogComponent;
using VDS.ProgramAndCode;
using VDS.Units;
using VDS.Updater;
using VDS.Utils;
using VDS.VDSEmulatorService;
using ECUInfo = VDS.LogComponent.ECUInfo;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        /// <summary>
        /// Reads a two-byte value from the BCM with request 22F136 and a three-byte value from the
        /// given ECU with 22FD09, then writes their difference back to that ECU with 2EFD02.
        /// Returns 1 when a transaction could not be opened; by then the user has already been
        /// routed to GO27Fmain or a message page. Returns 2 when the write's galberaResult is
        /// nonzero, and 0 otherwise. On 0 or 2 the transaction on strFamilyName/strECUName is still
        /// open, and the caller goes on using it and ends it.
        /// </summary>
        int RefreshOdometer(string strFamilyName, string strECUName)
        {
            int nRet = 0;
            // Default used when the BCM family is absent or its read fails, so the BCM value then
            // counts as 0.
            string strOdometer = "0000";
            string command;
            Family bcuFly = null;
            bcuFly = VDSCenter.Vehicle["BCM"];
            command = String.Format("22F136");
            // The BCM read is skipped entirely when the vehicle has no BCM family or that family
            // has no ActionEcu.
            if (bcuFly != null && bcuFly.ActionEcu != null)
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(bcuFly.Name, bcuFly.ActionEcu.Name);
                // The same two-stage check appears throughout: CheckResult false means a
                // middleware failure that goes to GO27Fmain, while CheckResult true with a nonzero
                // galberaResult shows message 711. Each path ends the transaction first.
                if (!MiddleWareHelper.CheckResult(beginResult, bcuFly.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcuFly.Name, bcuFly.ActionEcu.Name);
                    GO27Fmain();
                    nRet = 1;
                    return nRet; ;
                }
                else
                {
                    if (beginResult.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcuFly.Name, bcuFly.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(711));
                        nRet = 1;
                        return nRet;
                    }
                }


                GALBERAHexaResult hexaCAN = VDSCore.MiddleWare.GALBERAHexa(bcuFly.Name, bcuFly.ActionEcu.Name, command);
                if (hexaCAN.galberaResult == 0)
                {
                    // A positive reply to a 22 read is 62 followed by the identifier, so the data
                    // begins at index 6; for "62F1360102" the four characters taken are "0102".
                    if (hexaCAN.hexaString.StartsWith("62F136"))
                    {
                        strOdometer = hexaCAN.hexaString.Substring(6, 4).ToString();
                    }
                }

                // The BCM transaction is closed before the target ECU's transaction is opened
                // below.
                VDSCore.MiddleWare.SAICECUEndTransaction(bcuFly.Name, bcuFly.ActionEcu.Name);                
            }




            // Unlike the BCM transaction, this one stays open on the success and write-failure
            // returns.
            GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(strFamilyName, strECUName);
            if (!MiddleWareHelper.CheckResult(result, strECUName))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(strFamilyName, strECUName);
                GO27Fmain();
                nRet = 1;
                return nRet; ;
            }
            else
            {
                if (result.galberaResult != 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(strFamilyName, strECUName);
                    GotoMessageInfo(VdsString.GetVdsString(711));
                    nRet = 1;
                    return nRet;
                }
            }

            int[] iHex = new int[2];
            iHex[0] = Convert.ToInt32(strOdometer.Substring(0, 2), 16);
            iHex[1] = Convert.ToInt32(strOdometer.Substring(2, 2), 16);
            // The two bytes read from the body module are combined as high byte times 256 plus low
            // byte. For "0102" that gives 1*256 + 2 = 258.
            int iOdometer = iHex[0] * 256 + iHex[1];

            iOdometer = iOdometer / 65535 + (iOdometer % 65535) / 256 + (iOdometer % 65535) % 256;


            string strIPKOdometer = "000000";
            command = String.Format("22FD09");
            GALBERAHexaResult hexa = VDSCore.MiddleWare.GALBERAHexa(strFamilyName, strECUName, command);

            if (hexa.galberaResult == 0)
            {
                if (hexa.hexaString.StartsWith("62FD09"))
                {
                    // Six hex characters are three bytes; for "62FD090000FF" this gives "0000FF",
                    // and the default "000000" gives 0.
                    strIPKOdometer = hexa.hexaString.Substring(6, 6);
                }
            }

            // Parses as base 16, so "0000FF" becomes 255.
            int strIPKOde = System.Convert.ToInt32(strIPKOdometer, 16);

            // The difference is clamped at 0, so a larger ECU value never produces a negative
            // write; 300 minus 255 gives 45.
            int iDiffMileage = iOdometer - strIPKOde;
            if (iDiffMileage < 0)
            {
                iDiffMileage = 0;
            }
            // Convert.ToString with base 16 gives lower-case hex without padding, so 45 becomes
            // "2d". PadLeft turns it into "00002d", and the command is "2EFD0200002dFF".
            string diffMileage = System.Convert.ToString(iDiffMileage, 16);
            command = String.Format("2EFD02{0}FF", diffMileage.PadLeft(6, '0'));

            GALBERAHexaResult writeResult = VDSCore.MiddleWare.GALBERAHexa(strFamilyName, strECUName, command);

            
            // Only the middleware result code decides the return; the reply bytes of the write are
            // not inspected.
            if (writeResult.galberaResult != 0)
            {
                nRet = 2;
            }
            else
            {
                nRet = 0;
            }

            return nRet;
        }

        /// <summary>
        /// Worker for the IPK flow started by GotoReplaceIPK_BP13. It checks the replace info,
        /// reads configuration, fetches the feature key and VIN into doc, and runs the fire cycle.
        /// It then opens an IPK transaction, refreshes the odometer for MG709, clears DTCs and
        /// stops the log. The finally block re-enables the form and Next and shows Exit again on
        /// every return path, including the early ones.
        /// </summary>
        private void replaceIPK_BP13()
        {
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                Family family = VDSCenter.Vehicle["IPK"];
                // ipkReplaceInfo is filled by the caller before the thread starts; when it is null
                // the flow stops with message 1032 and the error page.
                if (ipkReplaceInfo == null)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1032));
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1033));
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1034));

                // Exit stays hidden while the ECU is being worked on; the finally block restores
                // it.
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, false);

                // The out parameter writes the shared doc field; the return value of this call is
                // not used by this flow.
                ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, "IPK",
                    _featureKey, _vin, out doc);

                FireCycle.DoFireCycle();

                // When VDSCore.DeviceStatus is false after the fire cycle, the flow stops through
                // GO27Fmain before any transaction is opened.
                if (!VDSCore.DeviceStatus)
                {
                    GO27Fmain();
                    return;
                }
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(result, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                else
                {
                    if (result.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(711));
                        return;
                    }
                }

                // Only for MG709, the transaction just opened is ended, because RefreshOdometer
                // opens its own BCM and IPK transactions. It then leaves the IPK one open for the
                // DTC clear below. A return of 1 stops the flow, while a failed write (2) does
                // not.
                if (VDSCenter.Vehicle.InternalModel == "MG709")
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);

                    int nRet = RefreshOdometer(family.Name, family.ActionEcu.Name);
                    if (nRet == 1)
                    {
                        return;
                    }
                }

                ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1035));


                
                // DTC clearing uses CheckResultCTC rather than CheckResult, and a nonzero result
                // shows message 778.
                GALBERAResult clearDtcResult = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "dtc");
                if (!MiddleWareHelper.CheckResultCTC(clearDtcResult, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                else
                {
                    if (clearDtcResult.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(778));
                        return;
                    }
                }


                // Success path: the transaction is closed, the labels show completion, and the
                // strong log is stopped with true.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1036));
                ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonNext, VdsString.GetVdsString(836));

                VDSCore.StrongLogManager.StopLog(true);
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonNext, true);
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, true);
            }
        }

        /// <summary>
        /// Starts replaceIPK_BP13 on a background thread only when ProcessFlow is one of the listed
        /// values; any other value starts nothing and returns silently. ipkReplaceInfo must be
        /// non-null here because it is dereferenced directly.
        /// </summary>
        private void GotoReplaceIPK_BP13()
        {
            Thread thread = null;
            switch (ipkReplaceInfo.ProcessFlow)
            {
                case "ZP11":
                case "AP12":
                case "AP11":
                case "BP12":
                case "BP13":
                case "AP13_NSE":
                case "AP13_SGE":
                case "ZP11MY13":
                case "ZP11EU":
                case "MG709":
                case "":
                    {
                        thread = new Thread(new ThreadStart(replaceIPK_BP13));
                        break;
                    }
            }
            if (thread != null)
            {
                // As a background thread it does not keep the process alive on shutdown, and
                // adding it to VDSCore.ListThread keeps a reference for the rest of the program.
                thread.IsBackground = true;
                thread.Priority = ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
        }




        /// <summary>
        /// Worker for the IP21MCE-style IPK flow. It runs the same preparation as replaceIPK_BP13
        /// but uses ConfigurationManage and checks its result. It stops after opening the IPK
        /// transaction and deliberately leaves that transaction open. Setting
        /// NeedClearDtcForIP21MCE marks that ClearDtcafterSuccessForIP21MCE still has to clear DTCs
        /// and close the transaction.
        /// </summary>
        private void replaceIPK_IP21MCE()
        {
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                Family family = VDSCenter.Vehicle["IPK"];
                if (ipkReplaceInfo == null)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1032));
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1033));

                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1034));
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, false);
                // A false result stops the flow with message 1368 before the fire cycle or any
                // transaction.
                bool ret = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, "IPK",
                 _featureKey, _vin, out doc);
                if (ret==false)
                {
                    GotoMessageInfo(VdsString.GetVdsString(1368));
                    return;
                }               

                FireCycle.DoFireCycle();

                if (!VDSCore.DeviceStatus)
                {
                    GO27Fmain();
                    return;
                }
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(result, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                else
                {
                    if (result.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(711));
                        return;
                    }
                }

                // No End call follows on this path; the transaction opened above stays open for
                // ClearDtcafterSuccessForIP21MCE.
                ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, family.Name + "  " + VdsString.GetVdsString(1063));
                NeedClearDtcForIP21MCE = true;  
                
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonNext, true);
                // Unlike the other workers, this finally block keeps Exit hidden;
                // ClearDtcafterSuccessForIP21MCE makes it visible again in its own finally block.
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, false);
            }
        }

        /// <summary>
        /// Second half of the IP21MCE flow. It expects the IPK transaction left open by
        /// replaceIPK_IP21MCE, clears DTCs in it, and resets NeedClearDtcForIP21MCE on each
        /// non-exception path. On success it shows messages 358 and 338, ends the transaction, sets
        /// Next to text 24 and stops the log. Any exception goes to GO27Fmain, and finally
        /// re-enables the form and shows Exit.
        /// </summary>
        private void ClearDtcafterSuccessForIP21MCE()
        {
            try
            {
                Family family = VDSCenter.Vehicle["IPK"];
                GALBERAResult clearDtcResult = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "dtc");
                // On a middleware failure the transaction is ended before message 778 is shown.
                if (!MiddleWareHelper.CheckResultCTC(clearDtcResult, family.ActionEcu.Name))
                {
                    NeedClearDtcForIP21MCE = false;
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(778));
                    return;
                }
                else
                {
                    // When galberaResult is nonzero, message 778 is shown directly, without an End
                    // call in this branch.
                    if (clearDtcResult.galberaResult != 0)
                    {
                        NeedClearDtcForIP21MCE = false;
                        GotoMessageInfo(VdsString.GetVdsString(778));
                        return;
                    }
                    else
                    {
                        NeedClearDtcForIP21MCE = false;
                        ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(358) + "," + VdsString.GetVdsString(338));
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonNext, VdsString.GetVdsString(24));
                        VDSCore.StrongLogManager.StopLog(true);
                    }
                }
            }
            catch (Exception ex)
            {
                GO27Fmain();
                return;
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonNext, true);
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, true);
            }
        }

        /// <summary>
        /// Starts replaceIPK_IP21MCE for the listed ProcessFlow values, one of which is the
        /// IP24Name constant; other values start no thread.
        /// </summary>
        private void GotoReplaceIPK_IP21MCE()
        {
            Thread thread = null;
            switch (ipkReplaceInfo.ProcessFlow)
            {

                case "":
                case "IP21MCE":
                case "IP2XMY13":
                case IP24Name:
                case "IP2X_TT":
                case "IP2XM2":
                    {
                        thread = new Thread(new ThreadStart(replaceIPK_IP21MCE));
                        break;
                    }
            }
            if (thread != null)
            {
                thread.IsBackground = true;
                thread.Priority = ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
        }

        /// <summary>
        /// Entry for HCU replacement. It clears hcuReplaceInfo, shows the initial page, disables
        /// the form, and logs the HCU identity when the family and its ActionEcu exist. It then
        /// asks GetReplaceInfo for the replace data. A nonzero nRet goes to GO27Fmain. A null
        /// result with nRet 0 shows message 1038 before the error page.
        /// </summary>
        private void ReplaceHCU()
        {
            string strInfo = "";
            Family family = null;
            hcuReplaceInfo = null;
            family = VDSCenter.Vehicle["HCU"];
            GotoInitPage();
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
            ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1037));
            int nRet = 0;
            if (family != null && family.ActionEcu != null)
            {
                ECUInfo ecuInfo = new ECUInfo(family.ActionEcu.Name, family.Name);
                VDSCore.StrongLogManager.AppendData(ecuInfo);
            }
            hcuReplaceInfo = GetReplaceInfo(family, out strInfo, out nRet);
            if (nRet != 0)
            {
                GO27Fmain();
                return;
            }
            if (hcuReplaceInfo == null)
            {
                if (nRet == 0)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1038));
                }
                GotoErrorInfo();
                return;
            }

            // Only BP13 starts the HCU worker; ZP11 and AP12 fall through with no action, and any
            // other model shows message 714.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                case "AP12":
                    break;
                case "BP13":
                    GotoReplaceHCU_BP13();
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show(VdsString.GetVdsString(714));
                    break;
            }
        }

        /// <summary>
        /// Worker for the BP13 HCU flow. It unlocks the HCU with seed/key security access and makes
        /// sure its stored VIN (identifier F190) matches _vin. It then runs routines E002 and E003,
        /// polling each until its state byte reads FF. After E003 it ends the session, runs a fire
        /// cycle, reopens and unlocks the ECU, clears DTCs and shows the result page. The finally
        /// block re-enables the form and Next and shows Exit.
        /// </summary>
        private void replaceHCU_BP13()
        {
            try
            {
                Family family = VDSCenter.Vehicle["HCU"];
                if (hcuReplaceInfo == null)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1038));
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1039));
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                if (!MiddleWareHelper.CheckResult(result, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                else
                {
                    if (result.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                        return;
                    }
                }
                // Request 2701 asks for a 4-byte seed and 2702 sends the key, computed with
                // algorithm number 29 by the ECU object.
                SecurityProperty _property = new SecurityProperty
                {
                    Name = "SeedKeytohcu",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 29
                };
                family.ActionEcu.SetSecurityProperty(_property);
                // When SetSeedKey returns false, the transaction is ended and the flow goes to
                // GO27Fmain.
                if (!family.ActionEcu.SetSeedKey(_property))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                GALBERAHexaResult _hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name,
                    family.ActionEcu.Name, "22F190");
                if (!MiddleWareHelper.CheckHexaResult(_hexaResult, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                // A VID reply needs 40 characters: the six-character header "62F190" plus 34 hex
                // characters, which are the 17 bytes of a VIN.
                if (_hexaResult.galberaResult != 0 || _hexaResult.hexaString.Length < 40)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1369));
                    return;
                }
                // The 17 bytes are turned into ASCII and compared with _vin; the VIN is written
                // only when they differ.
                if (VDSCenter.HexSext2ASCII(_hexaResult.hexaString.Substring(6, 34)) != _vin)
                {
                    GALBERAHexaResult _hexaResult1 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name,
                        "2EF190" + VDSCenter.HexASCIIStr2Sixteen(_vin));
                    if (!MiddleWareHelper.CheckHexaResult(_hexaResult1, family.ActionEcu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GO27Fmain();
                        return;
                    }
                    // The write counts as accepted only when galberaResult is 0 and the reply
                    // begins with the positive header 6EF190, compared case-insensitively through
                    // ToUpper.
                    if (_hexaResult1.galberaResult != 0 || _hexaResult1.hexaString.Length < 6
                        || _hexaResult1.hexaString.Substring(0, 6).ToUpper().CompareTo("6EF190") != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(1041));
                        return;
                    }
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1042));
                // 3101 starts routine E002; a nonzero result shows messages 1043 and 1044.
                GALBERAHexaResult _hexaResult11 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name,
                    "3101E002");
                if (!MiddleWareHelper.CheckHexaResult(_hexaResult11, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                if (_hexaResult11.galberaResult != 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1043) + VdsString.GetVdsString(1044));
                    return;
                }

                // Holds the routine state byte read from each poll reply and drives both polling
                // loops below.
                string strState = "";

                do
                {
                    // 3103 requests the results of routine E002 and is repeated until the state
                    // changes.
                    GALBERAHexaResult pollResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name,
                        "3103E002");
                    if (!MiddleWareHelper.CheckHexaResult(pollResult, family.ActionEcu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GO27Fmain();
                        return;
                    }
                    // The state byte sits after the eight-character header "7103E002", so a reply
                    // needs at least 10 characters; "7103E002FF" gives "FF".
                    if (pollResult.hexaString.Length < 10)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1045) + VdsString.GetVdsString(784));
                        return;
                    }
                    strState = pollResult.hexaString.Substring(8, 2);
                    if (strState == "FF")
                    {
                        break;
                    }
                    else if (strState == "00")
                    {
                        // continue in a do-while jumps to the condition, which is true for "00",
                        // so the poll is sent again right away.
                        continue;
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(784));
                        return;
                    }
                }
                while (strState == "00");

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1046));
                // Starts routine E003, which is polled in the same way; a nonzero start result
                // shows messages 1047 and 783.
                GALBERAHexaResult routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name,
                    "3101E003");
                if (!MiddleWareHelper.CheckHexaResult(routineResult, family.ActionEcu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }
                if (routineResult.galberaResult != 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1047) + VdsString.GetVdsString(783));
                    return;
                }

                do
                {
                    routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name,
                        family.ActionEcu.Name, "3103E003");
                    if (!MiddleWareHelper.CheckHexaResult(routineResult, family.ActionEcu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GO27Fmain();
                        return;
                    }
                    // This loop checks galberaResult on each poll, where the E002 loop checked the
                    // reply length.
                    if (routineResult.galberaResult != 0)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1047) + VdsString.GetVdsString(784));
                        return;
                    }

                    strState = routineResult.hexaString.Substring(8, 2);
                    // State FF finishes E003. The session is ended and a fire cycle runs, then a
                    // new transaction is opened on the same ECU before DTCs are cleared.
                    if (strState == "FF")
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        FireCycle.DoFireCycle();
                        if (!VDSCore.DeviceStatus)
                        {
                            GO27Fmain();
                            return;
                        }
                        GALBERAResult resultsysclearafterhcu = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                        if (!MiddleWareHelper.CheckResult(resultsysclearafterhcu, family.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GO27Fmain();
                            return;
                        }
                        else
                        {
                            if (resultsysclearafterhcu.galberaResult != 0)
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                                return;
                            }
                        }
                        // The reopened transaction is unlocked again with the same security
                        // property before the DTC clear.
                        family.ActionEcu.SetSecurityProperty(_property);
                        if (!family.ActionEcu.SetSeedKey(_property))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GO27Fmain();
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1035));
                        GALBERAResult clearDtcResult = VDSCore.MiddleWare.GALBERAClearDTC(family.Name, family.ActionEcu.Name, "dtc");
                        if (!MiddleWareHelper.CheckResultCTC(clearDtcResult, family.ActionEcu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GO27Fmain();
                            return;
                        }
                        else
                        {
                            // A nonzero clear result shows message 1030; a zero result ends the
                            // transaction, shows text 1048 on tab page 4 and stops the log.
                            if (clearDtcResult.galberaResult != 0)
                            {
                                GotoMessageInfo(VdsString.GetVdsString(1030));
                                return;
                            }
                            else
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(1048));
                                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage4");
                                ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonNext, VdsString.GetVdsString(836));
                                VDSCore.StrongLogManager.StopLog(true);
                            }
                        }
                        // Leaves the worker after the FF branch, so the loop condition is never
                        // reached once E003 has completed.
                        return;
                    }
                    else if (strState == "00")
                    {
                        continue;
                    }
                    else
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(784));
                        return;
                    }
                }
                while (strState == "00");
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonNext, true);
                ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExit, true);
            }
        }
        /// <summary>
        /// Starts replaceHCU_BP13 only for the listed ProcessFlow values; hcuReplaceInfo must
        /// already be set by ReplaceHCU.
        /// </summary>
        private void GotoReplaceHCU_BP13()
        {
            Thread thread = null;
            switch (hcuReplaceInfo.ProcessFlow)
            {
                case "":
                case "BP13":
                    {
                        thread = new Thread(new ThreadStart(replaceHCU_BP13));
                        break;
                    }
            }
            if (thread != null)
            {
                thread.IsBackground = true;
                thread.Priority = ThreadPriority.BelowNormal;
                thread.Start();
                VDSCore.ListThread.Add(thread);
            }
        }        
        /// <summary>
        /// Shows text 1063 on tab page 4 and sets Next to text 836. The strong log is stopped
        /// unless InternalModel is "IP21MCE", in which case it keeps running.
        /// </summary>
        private void GotoSRSCorrectPageForBP11()
        {
            ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(1063));
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage4");
            ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonNext, VdsString.GetVdsString(836));
            if (VDSCenter.Vehicle.InternalModel != "IP21MCE")
            {
                VDSCore.StrongLogManager.StopLog(true);
            }
        }
        /// <summary>
        /// Same as GotoSRSCorrectPageForBP11 but shows text 1286; the log is again left running
        /// only for InternalModel "IP21MCE".
        /// </summary>
        private void GotoSRSCorrectPage()
        {
            ThreadSafetyUIHelper.ChangeControlText(lblTip4, VdsString.GetVdsString(1286));
            ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage4");
            ThreadSafetyUIHelper.ChangeControlText(this.vdsButtonNext, VdsString.GetVdsString(836)); 
            if (VDSCenter.Vehicle.InternalModel != "IP21MCE")
            {
                VDSCore.StrongLogManager.StopLog(true);
            }           
        }
        /// <summary>
        /// Entry for SRS replacement. It follows the same pattern as ReplaceHCU, but the family is
        /// looked up by currentFamily.Name rather than a fixed name. It then dispatches on
        /// InternalModel to a per-platform starter.
        /// </summary>
        private void ReplaceSRS()
        {
            string strInfo = "";
            Family family = null;
            srsReplaceInfo = null;
            // currentFamily must be non-null here because its Name is read directly.
            family = VDSCenter.Vehicle[currentFamily.Name];
            GotoInitPage();
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
            ThreadSafetyUIHelper.ChangeControlText(this.lblTip2, VdsString.GetVdsString(1049));
            int nRet = 0;
            if (family != null && family.ActionEcu != null)
            {
                ECUInfo ecuInfo = new ECUInfo(family.ActionEcu.Name, family.Name);
                VDSCore.StrongLogManager.AppendData(ecuInfo);
            }
            srsReplaceInfo = GetReplaceInfo(family, out strInfo, out nRet);
            // A nonzero nRet goes to GO27Fmain even when srsReplaceInfo was returned, so the null
            // check below only sees nRet equal to 0.
            if (nRet != 0)
            {
                GO27Fmain();
                return;
            }
            if (srsReplaceInfo == null)
            {
                if (nRet == 0)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1050));
                }
                GotoErrorInfo();
                return;
            }

            // Models without their own case reach the default, which chooses the generic
            // GotoReplaceSRSFlow when ProcessFlow contains "Flow" and otherwise shows message 714.
            switch (VDSCenter.Vehicle.InternalModel)
            {                
                case "ZP11":
                case "ZP11EU":
                case "ZP11MY13":
                    GotoReplaceSRS_ZP11();
                    break;
                case "IP2XM2":
                case "IP2XMY13":              
                case "IP21MCE":
                case "IP2X_TT":
                case "AS21":
                case "IP24":
                    GotoReplaceSRS_IP21MCE();
                    break;
                case "AP12":
                    GotoReplaceSRS_AP12();
                    break;
                case "AP11":
                case "AP13_NSE":
                case "AP13_SGE":
                    GotoReplaceSRS_AP11();
                    break;
                case "BP11":
                case "MG708":
                case "MG709":
                case "MG7L":
                    GotoReplaceSRS_BP11();
                    break;
                case "BP12":
                case "BP13":
                    GotoReplaceSRS_BP13();
                    break;
                case "EP11":
                    GotoReplaceSRS_EP11();
                    break;
                default:
                    if (srsReplaceInfo.ProcessFlow.Contains("Flow"))
                    {
                        GotoReplaceSRSFlow();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(VdsString.GetVdsString(714));
                    }
                    break;
            }
        }
    }
}
