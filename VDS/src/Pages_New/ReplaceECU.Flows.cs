using System;
using System.Threading;
using SYMELOR.Support.Tools;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Forms;
using VDS.ProgramAndCode;
using VDS.Tips;
using VDS.Units;
using VDS.Utils;
using MWStub.SecurityAccess;
using GALBERA.DataTypes;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        /// <summary>
        /// BP13 with a new engine controller and a new body module: the VIN is written to the
        /// engine controller, the configuration to both, then pairing, status check, key teaching
        /// and fault clearing, as the BP13 flows with one new unit do.
        /// </summary>
        private void BcmNewEmsNewForBP13()
        {
            this.SetENBNText();
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, VdsString.GetVdsString(1078U));
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1033U));
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB2");
                    if (!this.ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954U));
                        this.GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1079U));
                    int needToMainFrom;
                    if (!this.WriteVINToECU_BP13(this.emsFamily, this.emsECU, out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            this.GoToMainFrom();
                            return;
                        }
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1091U) + VdsString.GetVdsString(1092U));
                        return;
                    }
                    using (countDownForm = new MyMessageBox8(VdsString.GetVdsString(199U), new System.Windows.Forms.MethodInvoker(this.WaitCountDown)))
                        MyFlatForm.showTransparentForm(countDownForm);
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1081U));
                    bool emsWritten = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.emsFamily.Name, this._featureKey, this._vin, out this.doc);
                    bool bcmWritten = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.bcmFamily.Name, this._featureKey, this._vin, out this.doc);
                    if (!emsWritten || !bcmWritten)
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1080U) + VdsString.GetVdsString(1052U));
                        return;
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    this.GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(this.lblVin, this._vin);
                    this.random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string vdsString = Security.PINRequestEncode(this._vin, this.random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, vdsString);
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                if (this.myTabControlEorB.SelectedTab.Name != "tabPageAuthorize")
                    return;
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, false);
                    string protocol;
                    if (!this.Authorize(out protocol))
                        return;
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1082U));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB4");
                    bool needStop = false;
                    int errorCode = 0;
                    bool matched = this.ImmoStep(this.emsFamily, this.bcmFamily, this.emsECU, this.bcmECU, protocol, ImmoType.NewEmsNewBcm, out needStop, out errorCode);
                    if (needStop)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    if (!matched)
                    {
                        if (errorCode != 1)
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(errorCode.ToString()));
                        else
                            this.GoToMainFrom();
                        return;
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1094U));
                    int needToMainFrom;
                    if (!this.CheckStatusBP13(this.emsFamily, this.emsECU, out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            this.GotoBackAuthoInfo();
                            return;
                        }
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1086U));
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1087U));
                    if (!this.AddKeyLoop(this.bcmFamily, this.bcmECU, protocol, out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            this.GotoBackAuthoInfo();
                            return;
                        }
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1088U));
                        this.GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035U));
                    this.ResetAndClearDTC(out errorCode);
                    if (errorCode != 0)
                        this.GotoBackAuthoInfo();
                    else
                        this.GotoResultPage(VdsString.GetVdsString(1089U));
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>EP11: the engine unit is the MCU; which of MCU and BCM is new is read as for BP13.</summary>
        private void ReplaceMCUAndBCMForEP11()
        {
            ReplaceEMSAndBCM(VDSCenter.Vehicle[EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, "EMS")]);
        }

        /// <summary>IP21 flow: the engine unit is the TC or ECM family that the Services selection named.</summary>
        private void ReplaceMCUAndBCMForIP21()
        {
            ReplaceEMSAndBCM(emsFamily);
        }

        /// <summary>
        /// Reads the BCM's and the engine unit's state after security access, as the BP13 flow
        /// does, and shows the instructions for whichever unit is new.
        /// </summary>
        private void ReplaceEMSAndBCM(Family engineFamily)
        {
            try
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                string model = VDSCenter.Vehicle.InternalModel;
                Func<string, string> named = s => EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(model, UIChangeEMS2ECM(s));
                ThreadSafetyUIHelper.ChangeControlText(lblEBTip1, named(VdsString.GetVdsString(1074)));
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEBExit, false);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBNext, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEB, "tabPageEB2");
                while (this.TFlag == false)
                {
                    VDSCore.Log.Append("Wait the TSaveFile Thread...");
                    Thread.Sleep(1000);
                }
                emsFamily = engineFamily;
                bcmFamily = VDSCenter.Vehicle["BCM"];
                if (emsFamily == null || bcmFamily == null)
                {
                    VDSCenter.ShowVDSInfoBox(named(VdsString.GetVdsString(1075)));
                    GotoBackAuthoInfo();
                    return;
                }
                string hardwareNumber;
                int errorFlag;
                emsInfo = GetReplaceInfo(emsFamily, out hardwareNumber, out errorFlag);
                if (errorFlag == 0)
                {
                    bcmInfo = GetReplaceInfo(bcmFamily, out hardwareNumber, out errorFlag);
                }
                if (errorFlag != 0)
                {
                    GoToMainFrom();
                    return;
                }
                bcmECU = bcmFamily.ActionEcu;
                emsECU = emsFamily.ActionEcu;
                if (bcmECU == null || emsECU == null || emsInfo == null || bcmInfo == null)
                {
                    VDSCenter.ShowVDSInfoBox(named(VdsString.GetVdsString(1075)));
                    GotoBackAuthoInfo();
                    return;
                }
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
                VDS.Units.SecurityProperty bcmsp = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(bcmFamily.Name, bcmECU.Name);
                VDS.Units.SecurityProperty emssp = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(emsFamily.Name, emsECU.Name);
                if (bcmsp == null || emssp == null)
                {
                    GotoBackAuthoInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblEBTip1, named(VdsString.GetVdsString(1076)));
                int bcmret, emsret;
                if (!ReadStateByte(bcmFamily, bcmECU, bcmsp, bcmInfo, "BCM ", out bcmret)
                    || !ReadStateByte(emsFamily, emsECU, emssp, emsInfo, named("EMS "), out emsret))
                {
                    return;
                }
                bcmNew = !((bcmret & bcmInfo.ECUCheckState.Mask) == bcmInfo.ECUCheckState.Mask);
                emsNew = ((emsret & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask) != emsInfo.ECUCheckState.New;
                if (!bcmNew && !emsNew)
                {
                    VDSCenter.ShowVDSInfoBox(named(VdsString.GetVdsString(1077)));
                    GotoBackAuthoInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, "tabPageEBOne");
                if (emsNew && !bcmNew)
                {
                    SetENBOText();
                }
                else if (!emsNew && bcmNew)
                {
                    SetEOBNText();
                }
                else
                {
                    SetENBNText();
                }
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            }
        }

        /// <summary>
        /// Reads the unit's state byte (ECUCheckState) after security access. On failure the
        /// session is ended, the page left, and false returned.
        /// </summary>
        private bool ReadStateByte(Family family, ECU ecu, VDS.Units.SecurityProperty sp, VDS.Units.ECUReplaceInfo info, string unitName, out int state)
        {
            state = 0;
            if (!MiddleWareHelper.CheckResult(VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name), ecu.Name))
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                GoToMainFrom();
                return false;
            }
            try
            {
                if (!ecu.SetSeedKey(sp))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                GALBERAHexaResult ret = VDSCore.MiddleWare.GALBERAHexa(family.Name, ecu.Name, info.ECUCheckState.Req, false);
                if (!MiddleWareHelper.CheckHexaResult(ret, ecu.Name))
                {
                    GoToMainFrom();
                    return false;
                }
                if (ret.galberaResult != 0 || !ret.hexaString.StartsWith(info.ECUCheckState.Res))
                {
                    VDSCenter.ShowVDSInfoBox(unitName + VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342));
                    GotoBackAuthoInfo();
                    return false;
                }
                if (!string.IsNullOrEmpty(ret.hexaString))
                {
                    state = Convert.ToInt32(ret.hexaString.Substring(info.ECUCheckState.Index * 2, 2), 16);
                }
                return true;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
            }
        }
    }
}
