/*
 * Runs the EP11 part-replacement wizards of this control: two engine/body module flows and a TBOX
 * flow. The engine/body flows act on the selected tab, so each needs two calls. From tabPageEorB1
 * they read configuration, feature key and VIN and show an apply code. From tabPageAuthorize they
 * take the entered code through Authorize, the immobilizer step, status checks and fault-code
 * clearing. Fields such as _vin, _featureKey, doc, random and the family and ECU fields carry
 * state between the calls. The TBOX flow loads replacement info, then for EP11 opens a secured
 * session, starts a routine and polls it under a wait form.
 */
using VDS.Tips;
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using VDS.Common.forms;
using VDS.Common.Forms;
using VDS.Common.Tools;
using VDS.Ctrls;
using VDS.Forms;
using VDS.OBD.Service;
using VDS.Units;
using VDS.Utils;
using VDS.Dico;
using VDS.Customer;
using System.Drawing.Drawing2D;
using VDS.Attribute;
using VDS.ProgramAndCode;
using Newtonsoft.Json.Linq;
using VDS.Configure;
using System.Threading;
using SYMELOR.Support.Tools;
using GALBERA.AUCService.ProgramService;
using VDS.ODX;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        #region 换件 -------------------------------------------------------
        /// <summary>
        /// 换件 - BCM(new)/EMS(old)
        /// </summary>
        private void BcmOldEmsNewForEP11()
        {
            // Each call runs one stage, chosen by the selected tab; a tab other than the two named
            // ones does nothing after the text setup. Both stages disable the whole form and
            // re-enable it in finally, so every return and any exception leaves the form enabled
            // again.
            SetENBOText();
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1090)));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1033)));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    // ReadConfiguration must succeed before the feature key and VIN fields are
                    // used; on failure the user goes back to the authorization info page rather
                    // than to the error page.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1093)));
                    // Fills doc from the display model, the engine family name, _featureKey and
                    // _vin; a false result ends the stage on the error page with two resource
                    // strings joined.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc))
                    {
                        GotoAuthoErrorInfo(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1091) + VdsString.GetVdsString(1052)));
                        return;
                    }

                    // After the fire cycle, a lost device ends the stage with no page change here;
                    // only the finally re-enables the form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    GoInitAuthoPage();

                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // The 14-digit local timestamp goes into the shared random field and, with
                    // _vin, into the apply code; running this stage again replaces both.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string apply = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, apply);
                    // Leaving the form on tabPageAuthorize is what makes the next call run the
                    // second stage.
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else if (this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    // Exit, Next, save and export are hidden or disabled for the whole stage so
                    // the user cannot act while the modules are being changed.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                    string code;
                    // A false result returns with no page change here, so the user stays on the
                    // authorize tab with the buttons as set above.
                    if (!Authorize(out code))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1082)));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    //加密
                    bool lockImmo = false;
                    int errorCode = 0;
                    // ImmoType.BCM here and ImmoType.EMS in the other flow are the only difference
                    // in this call between the two flows; lockImmo and errorCode are read only
                    // when it fails.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, code, ImmoType.BCM, out lockImmo, out errorCode))
                    {
                        // A specific code with no lock, for example errorCode 3 and lockImmo
                        // false, appends the resource string keyed by "3" after 1083. errorCode 1,
                        // or a locked immobilizer, shows the fixed 1084 text instead, passed
                        // through the name helper.
                        if (errorCode != 1 && !lockImmo)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(errorCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1083) + VdsString.GetVdsString(1084)));
                        }
                        return;
                    }
                    // In this flow a second fire cycle runs after the immobilizer step, before the
                    // status checks read the modules.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1094)));
                    // A true result from either status check stops the flow on the error page; the
                    // engine module is checked before the body module.
                    if (CheckStatusEP11MCU(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1095)));
                        return;
                    }

                    if (CheckStatusEP11BCM(bcmFamily, bcmECU))
                    {
                        GotoAuthoErrorInfo(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1086)));
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1035)));
                    // Fault codes are cleared only when the transaction opens with a zero result,
                    // but SAICECUEndTransaction is called either way. The clear result is not
                    // checked, so the result page follows regardless.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    GotoResultPage(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1096)));
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        /// <summary>
        /// 1、读取Configuration文件
        /// 2、读取FeatureKey
        /// 3、检查Vin是否需要写入
        /// 4、写入VIN
        /// </summary>
        private void BcmNewEmsOldForEP11()
        {
            // Same two-stage, tab-driven structure as the flow above, but the feature key and VIN
            // go to the body family, the immobilizer step uses ImmoType.EMS, no fire cycle follows
            // it, and an AddKeyLoopForEP11 step runs before fault codes are cleared on the body
            // module.
            SetEOBNText();
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1097)));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1033)));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1322)));
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc))
                    {
                        GotoAuthoErrorInfo(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1323) + VdsString.GetVdsString(1052)));
                        return;
                    }

                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    GoInitAuthoPage();

                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string apply = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, apply);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else if (this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                    string code;
                    if (!Authorize(out code))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1082)));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    //加密
                    bool lockImmo = false;
                    int errorCode = 0;
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, code, ImmoType.EMS, out lockImmo, out errorCode))
                    {
                        if (errorCode != 1 && !lockImmo)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(errorCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1083) + VdsString.GetVdsString(1084)));
                        }
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1094)));
                    if (CheckStatusEP11MCU(emsFamily, emsECU))
                    {
                        // Here the status messages skip the name helper: the first swaps "ECM" for
                        // "MCU" by plain replacement, the second is shown as stored.
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1095).Replace("ECM", "MCU"));
                        return;
                    }

                    if (CheckStatusEP11BCM(bcmFamily, bcmECU))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1086));
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1087)));
                    // Runs on the body ECU with the authorize code; a false result ends on the
                    // error page before any fault codes are cleared.
                    if (!AddKeyLoopForEP11(bcmFamily, bcmECU, code))
                    {
                        GotoAuthoErrorInfo(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1088)));
                        return;
                    }
                    // Fault codes are cleared on the body ECU, not the engine ECU, and the
                    // progress text changes only if the transaction opens.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name).galberaResult == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1035)));
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    GotoResultPage(EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1098)));
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        /// <summary>
        /// Entry point for TBOX replacement: shows the init page, disables the form, loads
        /// TBOXReplaceInfo and hands off to the per-model routine.
        /// </summary>
        private void ReplaceTBOX()
        {
            string errorString = "";
            VDS.Units.Family family = null;
            family = VDSCenter.Vehicle["TBOX"];
            GotoInitPage();
            ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
            // Reuses resource 1037 with "HPB" swapped for "TBOX".
            ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1037).Replace("HPB", "TBOX"));
            int errorType = 0;//0:vin,1:security
            // errorType is tested before the null check, so a non-zero type goes to GO27Fmain
            // whatever info came back; only with errorType 0 does a null result lead to the
            // configuration message and the error page.
            TBOXReplaceInfo = GetReplaceInfo(family, out errorString, out errorType);
            if (errorType != 0)
            {
                GO27Fmain();
                return;
            }
            if (TBOXReplaceInfo == null)
            {
                if (errorType == 0)
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(2009));//读取Configuration文件失败，无法判定换件版本，为安全考虑，无法进行换件。请正确加载BIN文件，再重启软件！
                }
                GotoErrorInfo();
                return;
            }
            // Only EP11 and IP24 have a TBOX flow. Other models get a plain message box, and the
            // form is enabled again on this path.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case (EP11Name):
                    replaceTBOX_EP11();
                    break;
                case (IP24Name):
                    replaceTBOX_IP24();
                    break;
                default: System.Windows.Forms.MessageBox.Show(VdsString.GetVdsString(714));
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                    break;
            }
            return;
        }
        /// <summary>
        /// Runs the EP11 TBOX replacement: configuration read and feature key/VIN write, a secured
        /// diagnostic session, a routine start, and polling of the routine status under a wait
        /// form. The finally ends the transaction and re-enables the form, Next and Exit on every
        /// exit, including early returns before the session was begun and a
        /// NegativeResponseException caught here.
        /// </summary>
        private void replaceTBOX_EP11()
        {
            VDS.Units.Family family = VDSCenter.Vehicle["TBOX"];
            try
            {
                if (TBOXReplaceInfo == null)
                {
                    VDS.Utils.VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(2009));//读取Configuration文件失败，无法判定换件版本，为安全考虑，无法进行换件。请正确加载BIN文件，再重启软件！
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                //step1：读配置信息中的FKey和 VIN码    
                if (!ReadConfiguration())
                {
                    GotoErrorInfo();
                    return;
                }
                // Uses the fixed family name "TBOX" and fills this.doc; on failure the transaction
                // end is called before the message page is shown.
                if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, "TBOX", this._featureKey, this._vin, out this.doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1052));
                    return;
                }
                FireCycle.DoFireCycle();
                if (!VDSCore.DeviceStatus)
                {
                    return;
                }
                //进行安全认证并设置de
                GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);//无缓存,启动会话
                // Any non-zero result stops before security access, with resources 1040 and 711
                // joined as the message.
                if (result.galberaResult != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return;
                }
                // These settings are stored on the ECU by SetSecurityProperty and then used by
                // SetSeedKey for the 0x27 seed/key exchange: seed requested with 2701, key sent
                // with 2702, a 4-byte seed and algorithm number 78.
                SecurityProperty sp = new SecurityProperty
                {
                    Name = "SeedKeytoTBOX",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 78
                };
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    GotoMessageInfo(VdsString.GetVdsString(392));
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1985));
                // The 3101AF12 request must get a reply of at least eight hex characters starting
                // with 7101AF12; the length test comes first so Substring cannot throw on a short
                // reply.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AF12", true, false);
                if (hexaResult.galberaResult != 0 || hexaResult.hexaString.Length < 8 || hexaResult.hexaString.Substring(0, 8).CompareTo("7101AF12") != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(1990));
                    return;
                }

                // A fixed 3000 ms pause on the calling thread before the first status poll.
                Thread.Sleep(3000);

                string msg = "";
                bool pollFailed = false;
                // The delegate runs under MyWaitForm, and its results are msg and pollFailed, read after the
                // form closes. The pending and unknown branches show their message but leave msg
                // empty, so lblTip4 is blank in those cases.
                System.Windows.Forms.MethodInvoker methodInvoker = delegate
                {

                    // Up to 120 polls with a 1000 ms pause after each good reply, the same 120
                    // passed to MyWaitForm. For example, status 40 on every pass keeps looping
                    // until i reaches 119, about two minutes, where the retry message is shown.
                    for (int i = 0; i < 120; i++)
                    {
                        // Each poll sends 3103AF12 and needs a reply starting 7103AF12; a failed
                        // or short reply sets pollFailed and shows the error page, which the
                        // caller then keeps.
                        GALBERAHexaResult pollResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AF12", true, false);
                        if (pollResult.galberaResult != 0 || pollResult.hexaString.Length < 8 || pollResult.hexaString.Substring(0, 8).CompareTo("7103AF12") != 0)
                        {
                            pollFailed = true;
                            GotoMessageInfo(VdsString.GetVdsString(2008));
                            return;
                        }
                        else
                        {
                            System.Threading.Thread.Sleep(1000);
                            // The status is the two hex characters right after the eight-character
                            // echo, that is the fifth reply byte.
                            string LeavingPower = pollResult.hexaString.Substring(8, 2);
                            if (LeavingPower == "00")
                            {
                                msg = VdsString.GetVdsString(1986);//新旧TBOX无插件
                                VDSCore.ShowVDSMessageBox(msg);
                                return;
                            }
                            else if (LeavingPower == "40" || LeavingPower == "D0")
                            {
                                if (i == 119)
                                {
                                    VDSCore.ShowVDSMessageBox(string.Format(VdsString.GetVdsString(1989), "TBOX"));//请将旧件断电之后再重试！
                                    return;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else if (LeavingPower == "B0")
                            {
                                msg = VdsString.GetVdsString(2100);//APIM：待机中的TUID已经被写入了
                                VDSCore.ShowVDSMessageBox(msg);
                                return;
                            }
                            else if (LeavingPower == "C8")
                            {
                                msg = VdsString.GetVdsString(1988);//2903中收到了非法的TUID
                                VDSCore.ShowVDSMessageBox(msg);
                                return;
                            }
                            else if (LeavingPower == "E0")
                            {
                                msg = VdsString.GetVdsString(2061);//TBOX已供电TUID认证失败  
                                VDSCore.ShowVDSMessageBox(msg);
                                return;
                            }
                            else if (LeavingPower == "E8")
                            {
                                msg = VdsString.GetVdsString(2062);//TBOX已供电TUID重新标定中
                                VDSCore.ShowVDSMessageBox(msg);
                                return;
                            }
                            else if (LeavingPower == "F0")
                            {
                                msg = VdsString.GetVdsString(2063);//供电断电状态补偿  
                                VDSCore.ShowVDSMessageBox(msg);
                                return;
                            }
                            else
                            {
                                VDSCore.ShowVDSMessageBox(string.Format(VdsString.GetVdsString(1989), "TBOX"));
                                return;
                            }

                        }

                    }
                };
                // The wait form runs the delegate; leaving the using block disposes the form after
                // showTransparentForm returns.
                using (MyWaitForm myWaitForm = new MyWaitForm(VdsString.GetVdsString(199) + "...", 120, methodInvoker))
                {
                    MyFlatForm.showTransparentForm(myWaitForm);
                }
                // A lost device skips the result page, but the finally still ends the transaction
                // and re-enables the controls.
                FireCycle.DoFireCycle();
                if (!VDSCore.DeviceStatus)
                {
                    return;
                }
                // The last poll's text is shown on the result page. A failed poll keeps its error
                // page and does not reach the result tab.
                if (pollFailed)
                {
                    return;
                }
                // msg holds only a recognized final status text; Next is relabeled with resource
                // 836 here and enabled again in finally.
                ThreadSafetyUIHelper.ChangeControlText(lblTip4, msg);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage4");
                ThreadSafetyUIHelper.ChangeControlText(vdsButtonNext, VdsString.GetVdsString(836));
            }
            catch (NegativeResponseException nrexp)
            {
                // A negative response from any diagnostic call in the try shows its message; other
                // exception types pass up after the finally runs.
                GotoMessageInfo(nrexp.Message);
            }
            finally
            {
                // Called on every exit, including exits before SAICECUBeginTransaction was
                // reached.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
            }
        }

        #endregion
    }
}
