using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using VDS.Dico;
using VDS.RDL;
using VDS.RDL.JobProcess;
using VDS.Units;
using VDS.Utils;
using SYMELOR.Support.Dto.Result;
using VDS.Diagnose;
using VDS.ProgramAndCode;
using SYMELOR.Support.Tools;
using SYMELOR.Support.Dto;
using VDS.Business;
using VDS.Ctrls;
using A5.Apps.Bean;
using VDSCenter = VDS.Utils.VDSCenter;
using VDS.Carly.Business;
using VDS.Common;
using VDS.Common.Caches;
using VDS.Common.Consts;
using VDS.Common.Forms;
using VDS.Common.Interfaces.Bean;
using VDS.Common.Interfaces.Forms;
using VDS.Common.IO.Const;
using VDS.Common.Tools;
using VDS.Components;
using VDS.Core;
using VDS.Core.Diagnostic;
using VDS.Core.IO.Diagnostic;
using VDS.Core.Jobs;
using VDS.Dico;
using VDS.Diagnose.Units.RenewConfig;
using VDS.Ext;
using VDS.MessageManagement;
using VDS.RDL;
using VDS.RDL.JobProcess;
using VDS.RTD.ProgramAndCode;
using VDS.SCP;
using VDS.SCP.PassThrough.J2534;
using VDS.SCP.VCI;
using VDS.Sdk.Client;
using VDSInterface;
using VDSInterface.Control;
using VDS.Utils;
using VDS.Localization;

namespace VDS.Pages_New
{
    partial class ReplaceECU
    {
        private void ReplaceECUForAS21()
        {
            try
            {
                HasPeps = checkPEPS();
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                var strfamilyName = this.currentFamily.Name;
                if (HasPeps)
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblEBTip1, VdsString.GetVdsString(3181));//您选择了更换带PEPS的车辆EMS和BCM中的一个或多个，请阅读下列介绍并选择相应步骤进行操作：
                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlText(lblEBTip1, ChangeECUName(VdsString.GetVdsString(1074), "EMS"));//您选择了更换车辆EMS和BCM中的一个或多个，请阅读下列介绍并选择相应步骤进行操作：
                }
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEBExit, false);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEBNext, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEB, "tabPageEB2");
                string messageBCM = "";
                string messageEMS = "";
                string messagePEPS = "";
                emsFamily = VDSCenter.Vehicle["ECM"];
                if (emsFamily == null)
                {
                    emsFamily = VDSCenter.Vehicle["EMS"];
                }
                bcmFamily = VDSCenter.Vehicle["BCM"];
                if (HasPeps)
                {
                    pepsFamily = VDSCenter.Vehicle["PEPS"];
                }
                int interruptTimes = 0;
                emsInfo = GetReplaceInfo(emsFamily, out messageEMS, out interruptTimes);
                if (interruptTimes != 0)
                {
                    GotoBackAuthoInfo();
                    return;
                }
                bcmInfo = GetReplaceInfo(bcmFamily, out messageBCM, out interruptTimes);
                if (interruptTimes != 0)
                {
                    GotoBackAuthoInfo();
                    return;
                }
                bcmECU = bcmFamily.ActionEcu;
                emsECU = emsFamily.ActionEcu;
                bool hasEMSInfo = emsInfo != null;
                bool hasBCMInfo = bcmInfo != null;

                if (bcmECU == null || emsECU == null)
                {
                    if (interruptTimes != 0)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                    }
                    else
                    {
                        VDSCenter.ShowVDSInfoBox(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1075)));//ECU识别失败，流程无法继续，请退出流程并重新开始。
                    }
                    GotoBackAuthoInfo();
                    return;
                }
                if (!hasBCMInfo || !hasEMSInfo)
                {
                    MiddleWareHelper.ShowMesforbegin();
                    GotoBackAuthoInfo();
                    return;
                }

                bcmSAConf = new ECUSAConf();
                bcmSAConf.strSeedCommand = bcmInfo.SecurityProperty.ReqSeed;
                bcmSAConf.strKeyCommand = bcmInfo.SecurityProperty.SendKey;
                bcmSAConf.iSeedLength = Convert.ToUInt32(bcmInfo.SecurityProperty.SeedLength);
                bcmSAConf.iAlgrithmNumber = Convert.ToUInt32(bcmInfo.SecurityProperty.AlgorithmNum);

                emsSAConf = new ECUSAConf();
                emsSAConf.strSeedCommand = emsInfo.SecurityProperty.ReqSeed;
                emsSAConf.strKeyCommand = emsInfo.SecurityProperty.SendKey;
                emsSAConf.iSeedLength = Convert.ToUInt32(emsInfo.SecurityProperty.SeedLength);
                emsSAConf.iAlgrithmNumber = Convert.ToUInt32(emsInfo.SecurityProperty.AlgorithmNum);

                SecurityProperty bcmSecurity = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(bcmFamily.Name, bcmECU.Name);
                SecurityProperty emsSecurity = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(emsFamily.Name, emsECU.Name);

                if (bcmSecurity == null || emsSecurity == null)
                {
                    GotoBackAuthoInfo();
                    return;
                }
                if (HasPeps)
                {
                    lblEBTip1.Text = ChangeECUName(VdsString.GetVdsString(1076), "EMS");
                }
                else
                {
                    lblEBTip1.Text = VdsString.GetVdsString(3183);
                }

                //设置期望计数值
                VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, true);
                bcmECU.SetSecurityProperty(bcmSecurity);
                bcmSecurity = bcmInfo.SecurityProperty;
                if (!bcmECU.SetSeedKey(bcmSecurity))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    GotoBackAuthoInfo();
                    return;
                }

                //检查变更前BCM是不是已替换之后的状态
                GALBERAHexaResult bcmNewRsp = VDSCore.MiddleWare.GALBERAHexa(bcmFamily.Name, bcmECU.Name, bcmInfo.ECUCheckState.Req, true, true);
                if (bcmNewRsp.galberaResult != 0 || !bcmNewRsp.hexaString.StartsWith(bcmInfo.ECUCheckState.Res))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    VDSCenter.ShowVDSInfoBox("BCM " + VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342));
                    GotoBackAuthoInfo();
                    return;
                }
                int iBcmBeforeNewFlag = 0;
                if (bcmNewRsp.hexaString != null && bcmNewRsp.hexaString != "")
                {
                    iBcmBeforeNewFlag = Convert.ToInt32(bcmNewRsp.hexaString.Substring(bcmInfo.ECUCheckState.Index * 2, 2), 16);
                }
                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, true);
                emsSecurity = emsInfo.SecurityProperty;
                if (!emsECU.SetSeedKey(emsSecurity))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    GotoBackAuthoInfo();
                    return;
                }
                //检查变更前EMS是不是已替换之后的状态
                GALBERAHexaResult emsNewRsp = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, emsInfo.ECUCheckState.Req, true, true);
                if (emsNewRsp.galberaResult != 0 || !emsNewRsp.hexaString.StartsWith(emsInfo.ECUCheckState.Res))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    VDSCenter.ShowVDSInfoBox("EMS" + ChangeECUName(VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342), "EMS"));
                    GotoBackAuthoInfo();
                    return;
                }
                int iEmsBeforeNewFlag = 0;
                if (emsNewRsp.hexaString != null && emsNewRsp.hexaString != "")
                {
                    iEmsBeforeNewFlag = Convert.ToInt32(emsNewRsp.hexaString.Substring(emsInfo.ECUCheckState.Index * 2, 2), 16);
                }
                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                bcmNew = (iBcmBeforeNewFlag & bcmInfo.ECUCheckState.Mask) == bcmInfo.ECUCheckState.Mask ? false : true;
                emsNew = (iEmsBeforeNewFlag & emsInfo.ECUCheckState.Mask) == emsInfo.ECUCheckState.Mask ? true : false;
                if (HasPeps)
                {
                    pepsInfo = GetReplaceInfo(pepsFamily, out messagePEPS, out interruptTimes);
                    if (interruptTimes != 0)
                    {
                        GotoBackAuthoInfo();
                        return;
                    }
                    pepsECU = pepsFamily.ActionEcu;
                    bool hasPEPSInfo = pepsInfo != null;
                    if (pepsECU == null)
                    {
                        if (interruptTimes != 0)
                        {
                            MiddleWareHelper.ShowMesforbegin();
                        }
                        else
                        {
                            VDSCenter.ShowVDSInfoBox(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1075)));//ECU识别失败，流程无法继续，请退出流程并重新开始。
                        }
                        GotoBackAuthoInfo();
                        return;
                    }
                    if (!hasPEPSInfo)
                    {
                        MiddleWareHelper.ShowMesforbegin();
                        GotoBackAuthoInfo();
                        return;
                    }
                    pepsSAConf = new ECUSAConf();
                    pepsSAConf.strSeedCommand = pepsInfo.SecurityProperty.ReqSeed;
                    pepsSAConf.strKeyCommand = pepsInfo.SecurityProperty.SendKey;
                    pepsSAConf.iSeedLength = Convert.ToUInt32(pepsInfo.SecurityProperty.SeedLength);
                    pepsSAConf.iAlgrithmNumber = Convert.ToUInt32(pepsInfo.SecurityProperty.AlgorithmNum);

                    SecurityProperty pepsSecurity = ReprogrammingInfoHelpler.GetMatchInfoSecurityAccess(pepsFamily.Name, pepsECU.Name);
                    if (pepsSecurity == null)
                    {
                        GotoBackAuthoInfo();
                        return;
                    }

                    //设置期望计数值
                    VDSCore.MiddleWare.SAICECUBeginTransaction(pepsFamily.Name, pepsECU.Name, true, true);
                    pepsSecurity = pepsInfo.SecurityProperty;
                    if (!pepsECU.SetSeedKey(pepsSecurity))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(pepsFamily.Name, pepsECU.Name);
                        GotoBackAuthoInfo();
                        return;
                    }

                    //检查变更前PEPS是不是已替换之后的状态
                    GALBERAHexaResult pepsNewRsp = VDSCore.MiddleWare.GALBERAHexa(pepsFamily.Name, pepsECU.Name, pepsInfo.ECUCheckState.Req, true, true);
                    if (pepsNewRsp.galberaResult != 0 || !pepsNewRsp.hexaString.StartsWith(pepsInfo.ECUCheckState.Res))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(pepsFamily.Name, pepsECU.Name);
                        VDSCenter.ShowVDSInfoBox("PEPS" + ChangeECUName(VdsString.GetVdsString(344) + "。" + VdsString.GetVdsString(342), "EMS"));
                        GotoBackAuthoInfo();
                        return;
                    }
                    int iPepsBeforeNewFlag = 0;
                    if (pepsNewRsp.hexaString != null && pepsNewRsp.hexaString != "")
                    {
                        iPepsBeforeNewFlag = Convert.ToInt32(pepsNewRsp.hexaString.Substring(pepsInfo.ECUCheckState.Index * 2, 2), 16);
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(pepsFamily.Name, pepsECU.Name);

                    pepsNew = (iPepsBeforeNewFlag & pepsInfo.ECUCheckState.Mask) == pepsInfo.ECUCheckState.Mask ? true : false;

                    if (!bcmNew && !emsNew && !pepsNew)
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(3182));//BCM和EMS都已替换过，流程无法继续，请退出流程并重新开始。
                        GotoBackAuthoInfo();
                        return;
                    }
                }
                else
                {
                    if (!bcmNew && !emsNew)
                    {
                        VDSCenter.ShowVDSInfoBox(ChangeECUName(VdsString.GetVdsString(1077), "ECM"));//BCM和EMS都已替换过，流程无法继续，请退出流程并重新开始。
                        GotoBackAuthoInfo();
                        return;
                    }
                }

                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlMain, "tabPageEBOne");
                SetTextForAS21();


            }
            catch (Ctrls.NegativeResponseException mibenix)
            {
                VDSCenter.ShowVDSInfoBox(mibenix.Message);
                GotoBackAuthoInfo();
                return;
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
            }
        }
        private void SetTextForAS21()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(VdsString.GetVdsString(1100));//1.检查主机和备份主机的网络链接状态是否正常
            if (bcmNew)
            {
                sb.AppendLine(VdsString.GetVdsString(1102));//2.BCM为已替换之后的状态
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1104));//2.BCM为未替换之后的状态                             
            }
            if (emsNew)
            {
                sb.AppendLine(VdsString.GetVdsString(1101));//3.EMS为已替换之后的状态                
            }
            else
            {
                sb.AppendLine(VdsString.GetVdsString(1106));//3.EMS为未替换之后的状态
            }
            if (HasPeps)
            {
                if (pepsNew)
                {
                    sb.AppendLine(VdsString.GetVdsString(3184));//4.PEPS为已替换之后的状态
                }
                else
                {
                    sb.AppendLine(VdsString.GetVdsString(3185));//4.PEPS为未替换之后的状态
                }
            }
            sb.AppendLine(VdsString.GetVdsString(3186));//5.（可选）录制欧配刷写视频

            string labMessage = sb.ToString();
            ThreadSafetyUIHelper.ChangeControlText(lblEorBTip1, labMessage);
        }
        /// <summary>
        /// BCM核对结束，进行EMS核对
        /// </summary>
        private void GotoEOBFlow_AS21()
        {

            BcmNewEmsNewForAS21();

        }
        private void BcmNewEmsNewForAS21()
        {
            SetTextForAS21();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    if (HasPeps)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(3187));//车辆已选择替换PEPS和/或EMS和/或BCM，请注意留意以下信息：
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1078));//车辆已选择替换EMS和/或BCM，请注意留意以下信息：
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033));//=》OK Baby开始向主机发送EMS和/或BCM数据
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));//请检查网络配置是否正确！
                        GotoBackAuthoInfo();
                        return;
                    }
                    if (HasPeps)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(3188));//=》OK Baby开始向主机发送EMS、BCM和(或)PEPS数据
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1081));//=》OK Baby开始向主机发送EMS和/或BCM数据
                    }
                    bool bEmsFlag = ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out this.doc);
                    bool bBCmFlag = ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out this.doc);
                    if (!bEmsFlag || !bBCmFlag)
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1080) + VdsString.GetVdsString(1052));//数据获取失败！=》OK Baby退出
                        return;
                    }
                    if (HasPeps)
                    {
                        if (!ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, pepsFamily.Name, _featureKey, _vin, out this.doc))
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(3189) + VdsString.GetVdsString(1052));//PEPS数据获取失败！=》OK Baby退出
                            return;
                        }
                    }

                    //开始授权/写码
                    Tips.FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string applyCodes = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, applyCodes);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                    string accessCode = "";
                    if (!Authorize(out accessCode))
                    {
                        return;
                    }
                    Utils.ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082));//6.使用OK Baby刷写重写写码
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    if (HasPeps)
                    {
                        if (emsNew && pepsNew)
                        {
                            if (bcmNew)
                            {
                                if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.xbind))
                                {
                                    return;
                                }
                            }
                            if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.ems))
                            {
                                return;

                            }
                            if (!ImmoStepForAS21(pepsFamily, bcmFamily, pepsECU, bcmECU, accessCode, ImmoType.ems, pepsSAConf))
                            {
                                return;
                            }
                        }
                        else if (bcmNew)
                        {
                            if (emsNew)
                            {
                                if (!ImmoStepForAS21(pepsFamily, bcmFamily, pepsECU, bcmECU, accessCode, ImmoType.bcm, pepsSAConf))
                                {
                                    return;
                                }
                                if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.ems))
                                {
                                    return;

                                }

                            }
                            else if (pepsNew)
                            {
                                if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.bcm))
                                {
                                    return;
                                }
                                if (!ImmoStepForAS21(pepsFamily, bcmFamily, pepsECU, bcmECU, accessCode, ImmoType.ems, pepsSAConf))
                                {
                                    return;
                                }
                            }
                            else
                            {
                                if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.bcm))
                                {
                                    return;
                                }
                            }
                        }
                        else if (emsNew)
                        {
                            if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.ems))
                            {
                                return;

                            }
                        }
                        else if (pepsNew)
                        {
                            if (!ImmoStepForAS21(pepsFamily, bcmFamily, pepsECU, bcmECU, accessCode, ImmoType.ems, pepsSAConf))
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        if (emsNew)
                        {
                            if (bcmNew)
                            {
                                if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.xbind))
                                {
                                    return;
                                }
                            }
                            if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.ems))
                            {
                                return;

                            }
                        }
                        else if (bcmNew)
                        {
                            if (!ImmoStepForAS21(emsFamily, bcmFamily, emsECU, bcmECU, accessCode, ImmoType.bcm))
                            {
                                return;
                            }
                        }
                    }
                    Tips.FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    Thread.Sleep(5 * 1000);


                    if (HasPeps)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(3190));//7.ECU数据关键字核对/写码已完成=》OK Baby退出
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1085));//7.ECU数据关键字核对/写码已完成=》OK Baby退出
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1087));//8.ECU当前不支持清除故障码
                    if (bcmNew)
                    {
                        int iBeginInfo = 0;
                        if (!AddKeyInBCMForAS21(bcmFamily, bcmECU, accessCode, out iBeginInfo))
                        {
                            if (iBeginInfo != 0)
                            {
                                GotoBackAuthoInfo();
                                return;
                            }
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1088));//addkey 操作失败！原因为：{0}=》OK Baby退出
                            GotoBackAuthoInfo();
                            return;
                        }
                    }
                    if (HasPeps)
                    {
                        if (bcmNew || pepsNew)
                        {
                            if (!AddKeyInPEPSForAS21(bcmFamily, bcmECU, pepsFamily, pepsECU, accessCode))
                            {
                                GotoAuthoErrorInfo(VdsString.GetVdsString(1088));//addkey 操作失败！原因为：{0}=》OK Baby退出
                                GotoBackAuthoInfo();
                                return;
                            }
                        }
                    }
                    //成功后开始清除故障码
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035));//清除故障码

                    GALBERAResult bcmResult = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                    if (!MiddleWareHelper.CheckResult(bcmResult, bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (bcmResult.galberaResult == 0)
                    {
                        if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test"), bcmECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    GALBERAResult emsResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsResult, emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (emsResult.galberaResult == 0)
                    {
                        if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test"), emsECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    if (HasPeps)
                    {
                        if (emsNew && bcmNew)
                        {
                            GotoResultPage(VdsString.GetVdsString(3194));//数据关键字匹配完成！=》请重启车辆验证车辆连接EMS和BCM以及PEPS功能是否正常，OK Baby会在后台等待#重启点火开关>10s > <50s，60s后OK Baby会自动退出
                            return;
                        }
                        else if (emsNew)
                        {
                            GotoResultPage(VdsString.GetVdsString(3191));//EMS和PEPS数据关键字匹配完成！=》请重启车辆验证车辆连接EMS、BCM和PEPS功能是否正常，OK Baby会在后台等待#重启点火开关>10s > <50s，60s后OK Baby会自动退出
                            return;
                        }
                        else if (bcmNew)
                        {
                            GotoResultPage(VdsString.GetVdsString(3192));//BCM和PEPS数据关键字匹配完成！=》请重启车辆验证车辆连接EMS、BCM和PEPS功能是否正常，OK Baby会在后台等待#重启点火开关>10s > <50s，60s后OK Baby会自动退出
                            return;
                        }
                        else
                        {
                            GotoResultPage(VdsString.GetVdsString(3193));//PEPS数据关键字匹配完成！=》请重启车辆验证车辆连接PEPS功能是否正常，OK Baby会在后台等待#重启点火开关>10s > <50s，60s后OK Baby会自动退出
                            return;
                        }
                    }
                    else
                    {
                        if (emsNew && bcmNew)
                        {
                            GotoResultPage(VdsString.GetVdsString(1089));//数据关键字匹配完成！=》请重启车辆验证车辆连接EMS和BCM功能是否正常，OK Baby会在后台等待#重启点火开关>10s > <50s，60s后OK Baby会自动退出
                            return;
                        }
                        else if (emsNew)
                        {
                            GotoResultPage(VdsString.GetVdsString(1096));//EMS数据关键字匹配完成！=》请重启车辆验证车辆连接EMS功能是否正常，OK Baby会在后台等待#重启点火开关>10s > <50s，60s后OK Baby会自动退出
                            return;
                        }
                        else if (bcmNew)
                        {
                            GotoResultPage(VdsString.GetVdsString(1098));//BCM数据关键字匹配完成！=》请重启车辆验证车辆连接BCM功能是否正常，OK Baby会在后台等待#重启点火开关>10s > <50s，60s后OK Baby会自动退出
                            return;
                        }
                    }

                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        private bool CheckStatusPeps(Family pepsFamily, ECU pepsECU)
        {
            try
            {
                GALBERAResult pepsResult = VDSCore.MiddleWare.SAICECUBeginTransaction(pepsFamily.Name, pepsECU.Name, true, false);
                if (pepsResult.galberaResult != 0)
                {
                    return false;
                }
                SecurityProperty prop = pepsInfo.SecurityProperty;
                pepsFamily.ActionEcu.SetSecurityProperty(prop);
                if (!pepsFamily.ActionEcu.SetSeedKey(prop))
                {
                    GotoBackAuthoInfo();
                    return false;
                }
                GALBERAHexaResult checkRsp = VDSCore.MiddleWare.GALBERAHexa(pepsFamily.Name, pepsECU.Name, pepsInfo.ECUCheckState.Req, true, false);
                if (checkRsp.galberaResult != 0)
                {
                    return false;
                }
                int backValue = Convert.ToInt32(checkRsp.hexaString.Substring(pepsInfo.ECUCheckState.Index * 2, 2), 16);
                if ((backValue & pepsInfo.ECUCheckState.Mask) == pepsInfo.ECUCheckState.Mask)
                {
                    return false;
                }
                return true;
            }
            catch (Ctrls.NegativeResponseException)
            {
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(pepsFamily.Name, pepsECU.Name);
            }
        }


        /// <summary>
        /// 替换GW
        /// </summary>
        private void ReplaceGW()
        {
            string message = "";
            Family gwFamily = null;
            gwFamily = VDSCenter.Vehicle[("GW")];
            GotoInitPage();
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
            ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1037).Replace("HPB", "GW"));
            int interruptTimes = 0;
            GWReplaceInfo = GetReplaceInfo(gwFamily, out message, out interruptTimes);
            if (interruptTimes != 0)
            {
                GO27Fmain();
                return;
            }
            if (GWReplaceInfo == null)
            {
                if (interruptTimes == 0)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(3143));//更换GW时信息识别失败。原因为：{0}=》Ok baby退出！
                }
                GotoErrorInfo();
                return;
            }
            else
            {
                if (VDSCenter.Vehicle.InternalModel == "AS21")
                {
                    replaceGW_AS21();

                }
                else
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    MessageBox.Show(VdsString.GetVdsString(714));//Only applies to Z00
                }
            }
        }
    }
}
