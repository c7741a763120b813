/*
 * Decides, for three vehicle setups, whether the control units in a replacement are new: EMS with
 * BCM, GIM with EMS, or EMS alone. The two paired methods follow one shape. They lock the main
 * form, wait on TFlag, resolve each family and its ActionEcu, and fetch replace info. Then, for
 * each unit in turn, they open a middleware transaction, unlock it with seed and key, send the
 * ECUCheckState request, read one status byte and close the transaction. Masking that byte sets
 * shared fields such as emsNew, bcmNew and gimNew, and one of three text setters is picked for the
 * new/old combination.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Honeywell;
using LibUsbDotNet;
using VDS;
using VDS.Common;
using VDS.Dico;
using VDS.Bussiness;
using VDS.Utils;
using VDS.Dialogs;
using VDS.Ctrls;
using VDS.Pages;
using VDS.Properties;
using VDS.Enums;
using VDS.Units;
using NewWebLog;
using VDS.LogComponent;
using HexaChanges;
using RandomKeyHelper;
using VDSWebService;
using VDS.Common.CommonClass;
using VDS.Service_Model;
using VDS.Common.Forms;
using VDS.SerialInterface;
using VDS.Bussiness.OBD.OBD_Operation.NewReplaceECU;
using VDS.Bussiness.OBD.OBD_Operation.NewReplaceECU.UI;
using UIResources;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using VDS.Common.CommonControl;
using BaseConfig;
using GALBERA.VDS.Common;
using VDS.Utils.Enum.PublicEnum;
using VDS.Bussiness.OBD;
using ProtocolClient.ProtocolMode.HeartbeatMonitorModule;
using VDS.Utils.Enum;
using APP.JaltaLor.VDS.Bussiness.ME7.Common;
using VDS.Bussiness.ME7.ECUCheck;
using ECUInfo = VDS.LogComponent.ECUInfo;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        /// <summary>
        /// Runs the EMS and BCM check. Each early exit goes either to the main form through
        /// GoToMainFrom or back through GotoBackAuthoInfo, and the finally block re-enables the
        /// main form however the method ends.
        /// </summary>
        private void replaceEMSAndBCMForBP13()
        {
            try
            {
                // Disables the whole main form so no other action can start while the units are
                // queried.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                string var_cmm_FamilyName = this.currentFamily.Name;
                //"控制单元替换"
                ThreadSafetyUIHelper.ChangeControlText(lblEBTip1, IP21MCEECUNameChangeHelper.ChangingReplaceECUNameEMS2ECM(VDSCenter.Vehicle.InternalModel, VdsString.GetVdsString(1074)));
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEBExit, false);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBNext, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEB, "tabPageEB2");
                string titelnum = "";
                string TitForMessag = "";
                // Blocks this thread until TFlag turns true, polling once a second and logging
                // each pass; if it never turns true, the method never continues.
                while (this.TFlag == false)
                {
                    VDSCore.Log.Append("Wait the TSaveFile Thread...");
                    Thread.Sleep(1000);
                }

                // The EMS family key is passed through UIChangeEMS2ECM, so the lookup name can
                // differ by vehicle, while BCM is always looked up under its fixed name.
                emsFamily = VDSCenter.Vehicle[UIChangeEMS2ECM("EMS")];
                bcmFamily = VDSCenter.Vehicle["BCM"];

                // Each family is logged only when it exists and has an ActionEcu; a missing one is
                // dealt with by the checks further down.
                if (emsFamily != null && emsFamily.ActionEcu != null)
                {
                    VDSCore.StrongLogManager.AppendData(new ECUInfo(emsFamily.ActionEcu.Name, emsFamily.Name));
                }

                if (bcmFamily != null && bcmFamily.ActionEcu != null)
                {
                    VDSCore.StrongLogManager.AppendData(new ECUInfo(bcmFamily.ActionEcu.Name, bcmFamily.Name));
                }
                int IErrorFlag = 0;
                // GetReplaceInfo reports failure through IErrorFlag. Any nonzero value ends the
                // method at once, before the BCM info is requested, and the same flag is reused
                // for the BCM call.
                emsInfo = GetReplaceInfo(emsFamily, out TitForMessag, out IErrorFlag);
                if (IErrorFlag != 0)
                {
                    GoToMainFrom();
                    return;
                }
                bcmInfo = GetReplaceInfo(bcmFamily, out titelnum, out IErrorFlag);
                if (IErrorFlag != 0)
                {
                    GoToMainFrom();
                    return;
                }

                bcmECU = bcmFamily.ActionEcu;
                emsECU = emsFamily.ActionEcu;

                //check the ECU.
                bool bsucflag = emsInfo != null;

                bool bsucflagbcm = bcmInfo != null;


                // Missing ECUs and missing replace info are tested separately but end the same
                // way: the middleware message if IErrorFlag is set, otherwise text 1075, then
                // GotoBackAuthoInfo.
                if (bcmECU == null || emsECU == null)
                {
                    if (IErrorFlag != 0)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                    }
                    else
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1075));
                    }
                    GotoBackAuthoInfo();

                    return;
                }


                if (!bsucflagbcm || !bsucflag)
                {
                    if (IErrorFlag != 0)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                    }
                    else
                    {
                        VDSCenter.ShowVDSInfoBox(UIChangeEMS2ECM(VdsString.GetVdsString(1075)));
                    }
                    GotoBackAuthoInfo();
                    return;
                }

                // Seed command, key command, seed length and algorithm number are copied from each
                // unit's replace info into new ECUSAConf fields, with length and algorithm number
                // converted to unsigned 32-bit values.
                bcmSAConf = new ECUSAConf();
                bcmSAConf.strSeedCommand = bcmInfo.SecurityProperty.ReqSeed;
                bcmSAConf.strKeyCommand = bcmInfo.SecurityProperty.SendKey;
                bcmSAConf.iSeedLength = System.Convert.ToUInt32(bcmInfo.SecurityProperty.SeedLength);
                bcmSAConf.iAlgrithmNumber = System.Convert.ToUInt32(bcmInfo.SecurityProperty.AlgorithmNum);

                emsSAConf = new ECUSAConf();
                emsSAConf.strSeedCommand = emsInfo.SecurityProperty.ReqSeed;
                emsSAConf.strKeyCommand = emsInfo.SecurityProperty.SendKey;
                emsSAConf.iSeedLength = System.Convert.ToUInt32(emsInfo.SecurityProperty.SeedLength);
                emsSAConf.iAlgrithmNumber = System.Convert.ToUInt32(emsInfo.SecurityProperty.AlgorithmNum);

                // A second security property is looked up by family and ECU name. If either lookup
                // returns null, the method goes back before any transaction is opened.
                VDS.Units.SecurityProperty bcmsp = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(bcmFamily.Name, bcmECU.Name);
                VDS.Units.SecurityProperty emssp = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(emsFamily.Name, emsECU.Name);

                if (bcmsp == null || emssp == null)
                {
                    GotoBackAuthoInfo();
                    return;
                }

                // The BCM is queried first in its own transaction. Even a failed begin is followed
                // by SAICECUEndTransaction before returning to the main form, and every later exit
                // in this section ends the transaction the same way.
                this.lblEBTip1.Text = UIChangeEMS2ECM(VdsString.GetVdsString(1076));

                //Get the BCM state
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name), bcmECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    GoToMainFrom();

                    return;
                }
                // For BP12 the looked-up BCM property is replaced by a fixed one with seed length
                // 4 and algorithm 19. The lookup still had to return non-null at the check above,
                // even though its result is discarded here.
                if (VDSCenter.Vehicle.InternalModel.Equals("BP12"))
                {


                    bcmsp = new VDS.Units.SecurityProperty()
                    {
                        ReqSeed = "2701",
                        SendKey = "2702",
                        Logic = true,
                        SeedLength = 4,
                        Name = "CheckStatus",
                        AlgorithmNum = 19,
                    };
                }
                // Unlocking must succeed before the state request is sent. On failure the
                // transaction is ended and the method goes back through GotoBackAuthoInfo rather
                // than to the main form.
                if (!bcmECU.SetSeedKey(bcmsp))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    GotoBackAuthoInfo();
                    return;
                }

                // Sends the ECUCheckState request. CheckHexaResult screens the call itself, and
                // the next test also requires a zero galberaResult and a reply starting with the
                // expected Res prefix.
                GALBERAHexaResult ret = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, bcmInfo.ECUCheckState.Req, false);

                if (!MiddleWareHelper.CheckHexaResult(ret, bcmECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    GoToMainFrom();

                    return;
                }

                if (ret.galberaResult != 0 || !ret.hexaString.StartsWith(bcmInfo.ECUCheckState.Res))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    // The message is "BCM " followed by texts 344 and 342 joined by a full-width
                    // stop; the EMS failure below builds the same message with its own prefix.
                    VDSCenter.ShowVDSInfoBox("BCM " + VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342));

                    GoToMainFrom();

                    return;
                }

                int bcmret = 0;

                if (ret.hexaString != null && ret.hexaString != "")
                {
                    // The reply is a hex string with two characters per byte, so Index picks a
                    // byte. With Index 3 and reply "62F1AA05", Substring(6, 2) gives "05", which
                    // parses as 5. An empty reply leaves the status at 0.
                    bcmret = Convert.ToInt32(ret.hexaString.Substring(bcmInfo.ECUCheckState.Index * 2, 2), 16);
                }

                // The BCM transaction is closed before the EMS one opens, so the two units are
                // never in a transaction at the same time within this method.
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);



                //Get the EMS state
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name), emsECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    GoToMainFrom();

                    return;
                }

                // For BP13, IP22EUD or the ECU named ECM_11009300, the EMS unlock uses the
                // security property from the replace info instead of the matched lookup.
                if (VDSCenter.Vehicle.InternalModel.Equals("BP13") || VDSCenter.Vehicle.InternalModel.Equals("IP22EUD") || emsECU.Name == "ECM_11009300")
                {
                    emssp = emsInfo.SecurityProperty;
                }
                // The EMS unlock is skipped for BP12 and for the ECU named EMS_11014600, and the
                // state request is then sent without it.
                if (VDSCenter.Vehicle.InternalModel != "BP12" && emsECU.Name != "EMS_11014600")
                {
                    if (!emsECU.SetSeedKey(emssp))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                        GotoBackAuthoInfo();
                        return;
                    }
                }
                ret = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, false);

                // Unlike the BCM step, a failed EMS request goes back through GotoBackAuthoInfo
                // instead of to the main form.
                if (!MiddleWareHelper.CheckHexaResult(ret, emsECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    GotoBackAuthoInfo();
                    return;
                }

                if (ret.galberaResult != 0 || !ret.hexaString.StartsWith(emsInfo.ECUCheckState.Res))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    // The prefix goes through UIChangeEMS2ECM so the unit name matches the one
                    // used elsewhere for this vehicle.
                    string ecm_model = UIChangeEMS2ECM("EMS ");
                    VDSCenter.ShowVDSInfoBox(ecm_model + VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342));
                    
                    GotoBackAuthoInfo();

                    return;
                }

                int emsret = 0;

                if (ret.hexaString != null && ret.hexaString != "")
                {
                    emsret = Convert.ToInt32(ret.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16);
                }

                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);


                //Check the new, old ECU
                bcmNew = !((bcmret & bcmInfo.ECUCheckState.Mask) == bcmInfo.ECUCheckState.Mask);
                // The BCM counts as new when not all mask bits are set. With Mask 0x04 and status
                // 0x05, 0x05 & 0x04 equals the mask, so the BCM is old. The EMS uses the same rule
                // only when ECUCheckState.New is true; otherwise the test is inverted, and all
                // mask bits set means new.
                if (emsInfo.ECUCheckState.New)
                {
                    emsNew = !((emsret & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask);
                }
                else
                {
                    emsNew = ((emsret & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask);
                }


                // If neither unit reads as new, text 1077 is shown and the method goes back
                // without switching pages.
                if (!bcmNew && !emsNew)
                {
                    VDSCenter.ShowVDSInfoBox(UIChangeEMS2ECM(VdsString.GetVdsString(1077)));
                    GotoBackAuthoInfo();
                    return;
                }

                // Hides the save and export buttons and switches to tabPageEBOne before filling in
                // the text for the detected combination.
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, "tabPageEBOne");

                // The both-old case has already returned, so these three branches cover every
                // remaining case, each with its own setter.
                if (emsNew && !bcmNew)
                {
                    SetENBOText();
                }
                else if (!emsNew && bcmNew)
                {
                    SetEOBNText();
                }
                else if (bcmNew && emsNew)
                {
                    SetENBNText();
                }
            }
            finally
            {
                // Runs on every exit, including each early return and any exception, so the form
                // is re-enabled.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            }
        }

        /// <summary>
        /// Same flow as the EMS and BCM check with GIM in place of BCM. User texts reuse the BCM
        /// strings with "BCM" replaced by "GIM".
        /// </summary>
        private void replaceGIMAndEMSForBP11()
        {
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                string var_cmm_FamilyName = this.currentFamily.Name;
                //"控制单元替换"
                ThreadSafetyUIHelper.ChangeControlText(lblEBTip1, VdsString.GetVdsString(1074).Replace("BCM", "GIM"));
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEBExit, false);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBNext, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEB, "tabPageEB2");
                string titelnum = "";
                string TitForMessag = "";
                while (this.TFlag == false)
                {
                    VDSCore.Log.Append("Wait the TSaveFile Thread...");
                    Thread.Sleep(1000);
                }

                // Both families are looked up under fixed names, with no UIChangeEMS2ECM mapping
                // of the EMS key.
                emsFamily = VDSCenter.Vehicle["EMS"];
                gimFamily = VDSCenter.Vehicle["GIM"];

                if (emsFamily != null && emsFamily.ActionEcu != null)
                {
                    VDSCore.StrongLogManager.AppendData(new ECUInfo(emsFamily.ActionEcu.Name, emsFamily.Name));
                }

                if (gimFamily != null && gimFamily.ActionEcu != null)
                {
                    VDSCore.StrongLogManager.AppendData(new ECUInfo(gimFamily.ActionEcu.Name, gimFamily.Name));
                }
                int IErrorFlag = 0;
                emsInfo = GetReplaceInfo(emsFamily, out TitForMessag, out IErrorFlag);
                if (IErrorFlag != 0)
                {
                    GoToMainFrom();
                    return;
                }

                gimInfo = GetReplaceInfo(gimFamily, out titelnum, out IErrorFlag);
                if (IErrorFlag != 0)
                {
                    GoToMainFrom();
                    return;
                }

                gimECU = gimFamily.ActionEcu;
                emsECU = emsFamily.ActionEcu;

                //check the ECU.
                bool bsucflag = emsInfo != null;

                bool bsucflaggim = gimInfo != null;


                if (gimECU == null || emsECU == null)
                {
                    if (IErrorFlag != 0)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                    }
                    else
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1075).Replace("BCM", "GIM"));
                    }

                    GotoBackAuthoInfo();

                    return;
                }


                if (!bsucflaggim || !bsucflag)
                {
                    if (IErrorFlag != 0)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                    }
                    else
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1075).Replace("BCM", "GIM"));
                    }
                    GotoBackAuthoInfo();

                    return;
                }

                gimSAConf = new ECUSAConf();
                gimSAConf.strSeedCommand = gimInfo.SecurityProperty.ReqSeed;
                gimSAConf.strKeyCommand = gimInfo.SecurityProperty.SendKey;
                gimSAConf.iSeedLength = System.Convert.ToUInt32(gimInfo.SecurityProperty.SeedLength);
                gimSAConf.iAlgrithmNumber = System.Convert.ToUInt32(gimInfo.SecurityProperty.AlgorithmNum);

                emsSAConf = new ECUSAConf();
                emsSAConf.strSeedCommand = emsInfo.SecurityProperty.ReqSeed;
                emsSAConf.strKeyCommand = emsInfo.SecurityProperty.SendKey;
                emsSAConf.iSeedLength = System.Convert.ToUInt32(emsInfo.SecurityProperty.SeedLength);
                emsSAConf.iAlgrithmNumber = System.Convert.ToUInt32(emsInfo.SecurityProperty.AlgorithmNum);

                // The GIM's matched property is held in bcmsp. It must be non-null for the method
                // to continue, but it is overwritten before the unlock.
                VDS.Units.SecurityProperty bcmsp = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(gimFamily.Name, gimECU.Name);
                VDS.Units.SecurityProperty emssp = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(emsFamily.Name, emsECU.Name);

                if (bcmsp == null || emssp == null)
                {
                    GotoBackAuthoInfo();
                    return;
                }

                this.lblEBTip1.Text = VdsString.GetVdsString(1076).Replace("BCM", "GIM");

                //Get the GIM state
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(gimFamily.Name, gimECU.Name), gimECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);

                    GoToMainFrom();

                    return;
                }

                // Both units unlock with the security property from their replace info. There is
                // no model- or ECU-specific override or skip as in the EMS and BCM check.
                bcmsp = gimInfo.SecurityProperty;
                if (!gimECU.SetSeedKey(bcmsp))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);

                    GotoBackAuthoInfo();
                    return;
                }

                GALBERAHexaResult ret = VDSCore.MiddleWare.GALBERAHexa(gimFamily.Name, gimECU.Name, gimInfo.ECUCheckState.Req, false);

                if (!MiddleWareHelper.CheckHexaResult(ret, gimECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);

                    GoToMainFrom();

                    return;
                }

                if (ret.galberaResult != 0 || !ret.hexaString.StartsWith(gimInfo.ECUCheckState.Res))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);

                    // A bad GIM reply returns to the main form, while a bad EMS reply below goes
                    // back through GotoBackAuthoInfo.
                    VDSCenter.ShowVDSInfoBox("GIM " + VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342));

                    GoToMainFrom();

                    return;
                }

                int bcmret = 0;

                if (ret.hexaString != null && ret.hexaString != "")
                {
                    // The same byte pick as for the BCM: Index times two is the character offset
                    // of the status byte in the hex reply.
                    bcmret = Convert.ToInt32(ret.hexaString.Substring(gimInfo.ECUCheckState.Index * 2, 2), 16);
                }

                VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);



                //Get the EMS state
                if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name), emsECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    GoToMainFrom();

                    return;
                }

                emssp = emsInfo.SecurityProperty;
                if (!emsECU.SetSeedKey(emssp))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    GotoBackAuthoInfo();
                    return;
                }


                ret = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, false);

                if (!MiddleWareHelper.CheckHexaResult(ret, emsECU.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    GotoBackAuthoInfo();
                    return;
                }

                if (ret.galberaResult != 0 || !ret.hexaString.StartsWith(emsInfo.ECUCheckState.Res))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    string ecm_model = UIChangeEMS2ECM("EMS ");
                    VDSCenter.ShowVDSInfoBox(ecm_model + VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342));

                    GotoBackAuthoInfo();

                    return;
                }

                int emsret = 0;

                if (ret.hexaString != null && ret.hexaString != "")
                {
                    emsret = Convert.ToInt32(ret.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16);
                }

                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);


                //Check the new, old ECU
                gimNew = !((bcmret & gimInfo.ECUCheckState.Mask) == gimInfo.ECUCheckState.Mask);
                // The GIM is new when not all mask bits are set. The EMS always uses the inverted
                // rule here, without reading ECUCheckState.New, so all mask bits set means new.
                emsNew = ((emsret & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask);


                // With both units old, text 1077 with GIM in place of BCM is shown and the method
                // goes back.
                if (!gimNew && !emsNew)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1077).Replace("BCM", "GIM"));
                    GotoBackAuthoInfo();
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, "tabPageEBOne");

                // The same three-way choice as the BCM path, using the GIM-specific setters.
                if (emsNew && !gimNew)
                {
                    SetGOENText();
                }
                else if (!emsNew && gimNew)
                {
                    SetGNEOText();
                }
                else if (gimNew && emsNew)
                {
                    SetGNENText();
                }
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            }

        }

        /// <summary>
        /// Handles a replacement with only the EMS. No transaction or state read happens here; once
        /// the ECU and validated replace info are present, it goes straight to SetENText.
        /// </summary>
        private void replaceEMSForMG3SW()
        {
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                //"控制单元替换"
                ThreadSafetyUIHelper.ChangeControlText(lblEBTip1, VdsString.GetVdsString(3132));
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEBExit, false);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBNext, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEB, "tabPageEB2");
                string TitForMessag = "";
                while (this.TFlag == false)
                {
                    VDSCore.Log.Append("Wait the TSaveFile Thread...");
                    Thread.Sleep(1000);
                }

                emsFamily = VDSCenter.Vehicle["EMS"];
                // A missing EMS family leaves emsECU and emsInfo null, which is reported below.
                emsECU = emsFamily != null ? emsFamily.ActionEcu : null;
                if (emsFamily != null && emsECU != null)
                {
                    VDSCore.StrongLogManager.AppendData(new ECUInfo(emsECU.Name, emsFamily.Name));
                }
                int IErrorFlag = 0;
                // GetReplaceInfoWithValidate is called only when the family exists. With no
                // family, emsInfo stays null and IErrorFlag stays 0, so the flag check passes and
                // the missing-ECU branch reports text 3133.
                emsInfo = emsFamily != null ? GetReplaceInfoWithValidate(emsFamily, out TitForMessag, out IErrorFlag) : null;
                if (IErrorFlag != 0)
                {
                    GoToMainFrom();
                    return;
                }

                //check the ECU.
                bool bsucflag = emsInfo != null;

                // A missing ECU is checked before missing info. Both show text 3133 unless
                // IErrorFlag is set, and both go back through GotoBackAuthoInfo.
                if (emsECU == null)
                {
                    if (IErrorFlag != 0)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                    }
                    else
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(3133));
                    }

                    GotoBackAuthoInfo();

                    return;
                }

                else if (!bsucflag)
                {
                    if (IErrorFlag != 0)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                    }
                    else
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(3133));
                    }

                    GotoBackAuthoInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, "tabPageEBOne");

                SetENText();
            }

            finally
            {
                // Re-enables the main form whichever path was taken, as in the two paired methods.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            }
        }
    }
}
