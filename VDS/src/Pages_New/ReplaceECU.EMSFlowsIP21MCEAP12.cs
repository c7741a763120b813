/*
 * Runs the EMS/BCM replacement matching wizard for IP21 MCE and AP12 vehicles through four
 * handlers on the partial ReplaceECU control. Each handler has two phases chosen by the selected
 * tab of myTabControlEorB. On tabPageEorB1 it reads configuration, loads the feature key and VIN
 * write data, runs a fire cycle, shows a request code built from the VIN and a timestamp, and
 * selects tabPageAuthorize. On tabPageAuthorize it checks the entered authorization code, runs
 * ImmoStep and a status check, pairs keys where the handler calls for it, and clears DTCs per ECU
 * before the result page. The phases share the fields _vin, _featureKey, random, doc and the
 * family/ECU objects.
 */
using VDS.Tips;
using System;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.ProgramAndCode;
using VDS.Utils;
using VDS.Units;
using VDS.Common.Forms;

namespace VDS.Pages_New
{
    /// <summary>
    /// 更换ECU(A06/A06+/A07)
    /// </summary>
    public partial class ReplaceECU : BaseUserControl
    {
        /// <summary>
        /// 新BCM 新EMS(IP21系列,MCE最新匹配)
        /// </summary>
        private void BcmNewEmsNewForIP21MCE()
        {
            // SetENBNText is called on every entry to this handler, whichever tab is selected, and
            // before any device work starts.
            SetENBNText();

            // The selected tab marks the phase. tabPageEorB1 runs preparation and ends by
            // selecting tabPageAuthorize, so the next entry lands in the second branch. With any
            // other tab selected, this call does nothing beyond SetENBNText.
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    // The whole form is disabled while this phase runs. The finally block
                    // re-enables it on each exit, including the early returns and any exception.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    // Exit is hidden and Next is disabled here, and this method does not restore
                    // either of them on any path.
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);

                    //匹配首页,文本信息,提示用户连接车辆和设备
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, UIChangeEMS2ECM(VdsString.GetVdsString(1078)));
                    // Message 1033 sits in lblEorBTip2 while configuration is read. It is replaced
                    // by 1081 only after the read succeeds.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033));
                    // The wizard moves to tabPageEorB2 before the configuration work, so the
                    // progress text written to lblEorBTip2 below shows on that page.
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB2");

                    // When the configuration read fails, the user gets a message box and then
                    // GotoBackAuthoInfo. No fire cycle or request code follows.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));

                        GotoBackAuthoInfo();

                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, UIChangeEMS2ECM(VdsString.GetVdsString(1081)));

                    //待匹配的配置文件(bcm+ems),必须都成功
                    bool flagEMS = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc);
                    bool flagBCM = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc);
                    if (!flagEMS || !flagBCM)
                    {
                        // Either failed lookup gives the same combined message, 1080 followed by
                        // 1052. The message does not say which family failed.
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1080) + VdsString.GetVdsString(1052));
                        return;
                    }

                    // The fire cycle runs before the request code is made. If device status is
                    // lost afterwards, the user goes to the main form instead of the authorization
                    // page.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }

                    //获取匹配码
                    GoInitAuthoPage();
                    // The VIN shown on the authorization page is _vin. It is the same value given
                    // to the configuration lookups and encoded into the request code.
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // The timestamp has 14 digits, from year down to second on a 24-hour clock, in
                    // local time. It is stored in the field random, not a local, so it stays
                    // available after this phase returns.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The request code shown to the user is encoded from the VIN and that
                    // timestamp. The third argument is the fixed string "1" in every handler in
                    // this file.
                    string requestPin = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, requestPin);
                    // Selecting tabPageAuthorize last is what sends the next entry into the second
                    // branch. Any early return above skips this selection.
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    // Runs after the early returns above as well, so this phase never leaves the
                    // form disabled.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else if (this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    // Also hides the save and export buttons for the codes, which the first phase
                    // does not touch.
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, false);

                    string anthorCodes = "";
                    // Authorize gives back the authorization code through anthorCodes. On failure
                    // this method returns at once and shows nothing itself; only the finally block
                    // runs.
                    if (!Authorize(out anthorCodes))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    //进入匹配环节
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1082));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB4");

                    //进行第一步 
                    bool flagRecordDTC = false;
                    int resultCode = 0;
                    // Besides its return value, ImmoStep reports flagRecordDTC and resultCode.
                    // flagRecordDTC is checked first, so when it is set the user goes to the main
                    // form even if ImmoStep returned true.
                    bool emsimmflag = ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, anthorCodes, ImmoType.IP21MCE, out flagRecordDTC, out resultCode);
                    if (flagRecordDTC)
                    {
                        GoToMainFrom();
                        return;
                    }
                    if (!emsimmflag)
                    {
                        // resultCode 1 goes to the main form with no message. Any other value
                        // becomes a string key: resultCode 7, for example, looks up
                        // GetVdsString("7") and appends that text to message 1083.
                        if (resultCode != 1)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(resultCode.ToString()));
                        }
                        else
                        {
                            GoToMainFrom();
                        }
                        return;
                    }

                    // A second fire cycle separates the immobilizer step from the status check. A
                    // loss of device status here also ends at the main form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, UIChangeEMS2ECM(VdsString.GetVdsString(1085)));

                    int writeMCUResultCode = 0;//保存编程结果Code
                    // writeMCUResultCode decides where a failed status check goes. A nonzero value
                    // returns to the authorization info; zero shows message 1086 passed through
                    // UIChangeEMS2ECM.
                    if (!CheckStatusIP21MCE(emsFamily, emsECU, out writeMCUResultCode))
                    {
                        if (writeMCUResultCode != 0)
                        {
                            GotoBackAuthoInfo();
                        }
                        else
                        {
                            GotoAuthoErrorInfo(UIChangeEMS2ECM(VdsString.GetVdsString(1086)));
                        }
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1087));//写入EMS发动机特征和BCM PIN码

                    //匹配VME密钥
                    int nTestCode = 0;//用于返回失败情况下，用于标记是否记录DTC
                    // When key pairing fails with nonzero nTestCode, the flow goes back to the
                    // authorization info. With zero, it first shows error 1088 and then also calls
                    // GotoBackAuthoInfo, in that order.
                    if (!AddKeyLoop(bcmFamily, bcmECU, anthorCodes, out nTestCode))
                    {
                        if (nTestCode != 0)
                        {
                            GotoBackAuthoInfo();
                            return;
                        }
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1088));
                        GotoBackAuthoInfo();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035));

                    // DTC clearing opens one middleware transaction per ECU, BCM first and EMS
                    // second in this handler. Each failure path ends the transaction it opened
                    // before going to the main form.
                    GALBERAResult bcmResult = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                    if (!MiddleWareHelper.CheckResult(bcmResult, bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // DTCs are cleared only when the transaction opened with galberaResult 0. Any
                    // other result that CheckResult still accepted skips the clear and goes
                    // straight to EndTransaction.
                    if (bcmResult.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test"), bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // This EndTransaction also runs when the clear was skipped, so the BCM
                    // transaction is closed on each path that opened it.
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    // The EMS transaction follows the same pattern. It opens only after the BCM
                    // transaction has been ended.
                    GALBERAResult emsResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsResult, emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (emsResult.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test"), emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    // The result page is reached only when every step above succeeded. Its text
                    // passes through UIChangeEMS2ECM, like the earlier EMS-related messages.
                    GotoResultPage(UIChangeEMS2ECM(VdsString.GetVdsString(1089)));
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// 新EMS 原BCM(IP21/IP21D/IP51,MCE最新匹配)
        /// </summary>
        private void BcmOldEmsNewForIP21MCE()
        {
            // SetENBOText takes the place of SetENBNText here and, as in the other handlers, runs
            // on every entry before the tab check.
            SetENBOText();

            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    // Here the form is disabled before the exit and next buttons are changed,
                    // where the first handler does it the other way round. The state after these
                    // lines is the same.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                    //匹配首页,文本信息,提示用户连接车辆和设备
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, UIChangeEMS2ECM(VdsString.GetVdsString(1090)));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033));
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB2");

                    // Same rule as the other handlers: a failed configuration read shows message
                    // 954, returns to the authorization info and skips the rest of this phase.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, UIChangeEMS2ECM(VdsString.GetVdsString(1093)));

                    //待匹配的配置文件(ems)
                    bool flagEMS = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc);
                    if (!flagEMS)
                    {
                        GotoAuthoErrorInfo(UIChangeEMS2ECM(VdsString.GetVdsString(1091)) + VdsString.GetVdsString(1052));
                        return;
                    }

                    // The fire cycle and the device-status check work as in the first handler.
                    // Losing the device sends the user to the main form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }

                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // Same 14-digit local timestamp as the other handlers. It overwrites whatever
                    // an earlier run left in random.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string requestPin = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, requestPin);
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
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
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, false);

                    string authorCodeValue = "";
                    // A failed authorization returns without a message from this method. Only the
                    // finally block runs and re-enables the form.
                    if (!Authorize(out authorCodeValue))
                    {
                        return;
                    }

                    //进入匹配环节
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1082));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB4");

                    //进行第一步 
                    bool flagRecordDTC = false;
                    int resultCode = 0;
                    //更换EMS的情况下，第一个参数传EMSECU
                    bool immoFlag = ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, authorCodeValue, ImmoType.NewEms, out flagRecordDTC, out resultCode);
                    // As in the first handler, the DTC flag is checked before the return value.
                    // When the flag is set, the user goes to the main form whether ImmoStep
                    // succeeded or not.
                    if (flagRecordDTC)
                    {
                        GoToMainFrom();
                        return;
                    }
                    if (!immoFlag)
                    {
                        // resultCode 1 means the main form with no message. Other codes are looked
                        // up as string keys and appended to message 1083.
                        if (resultCode != 1)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(resultCode.ToString()));
                        }
                        else
                        {
                            GoToMainFrom();
                        }
                        return;
                    }

                    // A second fire cycle runs between the immobilizer step and the status check.
                    // The user goes to the main form if the device is gone.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1094));

                    int writeMCUResultCode = 0;//保存编程结果Code
                    // A nonzero writeMCUResultCode goes back to the authorization info. Zero shows
                    // message 1095 through UIChangeEMS2ECM.
                    if (!CheckStatusIP21MCE(emsFamily, emsECU, out writeMCUResultCode))
                    {
                        if (writeMCUResultCode != 0)
                        {
                            GotoBackAuthoInfo();
                        }
                        else
                        {
                            GotoAuthoErrorInfo(UIChangeEMS2ECM(VdsString.GetVdsString(1095)));
                        }
                        return;
                    }

                    // This handler does no key pairing. After the status check it goes straight to
                    // DTC clearing.
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035));

                    // The EMS transaction comes first here and the BCM one second, the reverse of
                    // the two handlers that change the BCM.
                    GALBERAResult emsResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsResult, emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // The clear runs only when the opened transaction reports galberaResult 0. A
                    // failed clear ends the EMS transaction and goes to the main form.
                    if (emsResult.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test"), emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    // The BCM transaction opens only after the EMS transaction has been ended. The
                    // BCM then goes through the same check, clear and end steps.
                    GALBERAResult bcmResult = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                    if (!MiddleWareHelper.CheckResult(bcmResult, bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (bcmResult.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test"), bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    // The result page is shown only after both ECUs have had their transactions
                    // ended without a failure.
                    GotoResultPage(UIChangeEMS2ECM(VdsString.GetVdsString(1096)));
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// 新BCM 原EMS(IP21/IP21D/IP51,MCE最新匹配)
        /// </summary>
        private void BcmNewEmsOldForIP21MCE()
        {
            // SetEOBNText runs on every entry. As in the other handlers, it runs before the tab
            // decides the phase.
            SetEOBNText();
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                    //匹配首页,文本信息,提示用户连接车辆和设备
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, VdsString.GetVdsString(1097));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033));
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB2");

                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1322));

                    //待匹配的配置文件(bcm)
                    bool flagEMS = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc);
                    if (!flagEMS)
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1323) + VdsString.GetVdsString(1052));
                        return;
                    }

                    // If device status is lost after the fire cycle, the user goes to the main
                    // form before any request code is made.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }

                    //获取匹配码
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The request code is built the same way as in the other handlers, from _vin,
                    // the new timestamp and "1".
                    string requestPin = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, requestPin);
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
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
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, false);

                    string authorCodeValue = "";
                    // Authorize supplies the code that is passed to both ImmoStep and AddKeyLoop
                    // below.
                    if (!Authorize(out authorCodeValue))
                    {
                        return;
                    }

                    //进入匹配环节
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1082));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB4");

                    //进行第一步 
                    bool flagRecordDTC = false;
                    int resultCode = 0;
                    // ImmoType.NewBcm selects the immobilizer variant. The DTC flag is then
                    // checked before the return value, as in the handlers above.
                    bool immoFlag = ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, authorCodeValue, ImmoType.NewBcm, out flagRecordDTC, out resultCode);
                    if (flagRecordDTC)
                    {
                        GoToMainFrom();
                        return;
                    }
                    if (!immoFlag)
                    {
                        // resultCode 1 goes to the main form. Other codes show message 1083 plus
                        // the text looked up under that code as a string.
                        if (resultCode != 1)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(resultCode.ToString()));
                        }
                        else
                        {
                            GoToMainFrom();
                        }
                        return;
                    }

                    // This handler has no second fire cycle and no status check. Key pairing
                    // follows the immobilizer step directly.
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1087));

                    int nTestCode = 0;
                    // Here key pairing failures go to the main form, not to the authorization
                    // info. Nonzero nTestCode goes there directly. Zero shows error 1088, then
                    // goes to the main form, then calls
                    // TabLogicJumpHelper.UILogicOfProgramAndCode(true).
                    if (!AddKeyLoop(bcmFamily, bcmECU, authorCodeValue, out nTestCode))
                    {
                        if (nTestCode != 0)
                        {
                            GoToMainFrom();
                            return;
                        }
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1088));
                        GoToMainFrom();
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return;
                    }

                    // DTC clearing starts with the BCM in this handler. A rejected begin ends the
                    // transaction and goes to the main form.
                    GALBERAResult bcmResult = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                    if (!MiddleWareHelper.CheckResult(bcmResult, bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // Status text 1035 appears only when the clear is about to be tried. A nonzero
                    // galberaResult leaves the previous text on screen and skips the clear.
                    if (bcmResult.galberaResult == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035));
                        if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test"), bcmECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    // This is reached both after a successful clear and when the clear was
                    // skipped, so the BCM transaction is closed either way.
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    // The EMS goes through the same check, clear and end sequence, but its
                    // transaction opens only after the BCM one is closed.
                    GALBERAResult emsResult = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsResult, emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (emsResult.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test"), emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    // The result text 1098 is not passed through UIChangeEMS2ECM, which matches
                    // the other texts in this handler.
                    GotoResultPage(VdsString.GetVdsString(1098));
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// 新BCM新EMS(AP12系列)
        /// </summary>
        private void BcmNewEmsNewForAP12()
        {
            //说明:AP12做法和IP21相同，只是原EMS的特征字和NEW EMS的ERR和NEW EMS的编程判断不需要，差异点部分已经稍作修改

            SetENBNText();

            // Same two-phase tab logic as BcmNewEmsNewForIP21MCE. No text in this handler goes
            // through UIChangeEMS2ECM.
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);

                    //匹配首页,文本信息,提示用户连接车辆和设备
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, VdsString.GetVdsString(1078));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB2");

                    // A failed configuration read shows message 954 and returns to the
                    // authorization info, the same as the IP21 handlers.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1081));

                    //待匹配的配置文件(bcm+ems),必须都成功
                    bool flagEMS = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc);
                    bool flagBCM = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc);
                    if (!flagEMS || !flagBCM)
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1080) + VdsString.GetVdsString(1052));
                        return;
                    }

                    // Unlike the IP21 handlers, a loss of device status here just returns without
                    // GoToMainFrom. The finally block still re-enables the form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    //获取匹配码
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // Same request-code construction as the other handlers. The timestamp is kept
                    // in random.
                    string requestPin = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, requestPin);
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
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
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, false);

                    string anthorCodes = "";
                    // A failed authorization returns silently from this method, and the catch
                    // below is not involved.
                    if (!Authorize(out anthorCodes))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    //进入匹配环节
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1082));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB4");

                    //进行第一步 
                    bool flagRecordDTC = false;
                    int resultCode = 0;
                    // ImmoStep is called with ImmoType.IP21MCE here too. flagRecordDTC is read
                    // only when ImmoStep fails, so the flag is ignored after a success.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, anthorCodes, ImmoType.IP21MCE, out flagRecordDTC, out resultCode))
                    {
                        // A failure with resultCode other than 1 and no DTC flag shows the text
                        // keyed by resultCode. resultCode 1, or a set flag, shows the fixed
                        // message 1084 instead. Either way an error page follows and the main form
                        // is not opened here.
                        if (resultCode != 1 && !flagRecordDTC)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(resultCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(1084));
                        }
                        return;
                    }

                    // Same second fire cycle as in IP21. Losing device status returns without a
                    // message or a page change.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1085));

                    // CheckStatusAP12 has no result-code out parameter, so every failed status
                    // check shows message 1086.
                    if (!CheckStatusAP12(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1086));
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1087));//写入EMS发动机特征和BCM PIN码


                    //匹配VME密钥
                    int nTestCode = 0;//用于返回失败情况下，用于标记是否记录DTC
                    // A key pairing failure with nTestCode 0 shows the key pairing error. A nonzero
                    // value goes back to the authorization info.
                    if (!AddKeyLoop(bcmFamily, bcmECU, anthorCodes, out nTestCode))
                    {
                        if (nTestCode != 0)
                        {
                            GotoBackAuthoInfo();
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1088));
                        }
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035));

                    // The transaction is opened with two extra true arguments, and the result is
                    // not passed to CheckResult. The clear runs only on galberaResult 0, and its
                    // own result is ignored.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, true).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    // EndTransaction runs whatever the begin returned, so neither a failed begin
                    // nor a failed clear stops the flow. The EMS is handled the same way next.
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, true).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    // Reaching the result page here depends only on the immobilizer, status and
                    // key steps. The DTC clearing above cannot block it.
                    GotoResultPage(VdsString.GetVdsString(1089));
                    return;

                }
                catch (NegativeResponseException ex)
                {
                    // A NegativeResponseException thrown anywhere in this phase ends it, with the
                    // exception's message on the error page. Other exceptions are not caught here
                    // but still pass through the finally block.
                    string errorMessage = ex.Message;
                    GotoAuthoErrorInfo(errorMessage);
                    return;
                }
                finally
                {
                    // Re-enables the form after success, early return or a caught
                    // NegativeResponseException alike.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
    }
}
