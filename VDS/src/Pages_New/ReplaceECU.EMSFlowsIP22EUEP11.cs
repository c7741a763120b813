/*
 * Four wizard handlers of the ReplaceECU control: three for IP22EU, one per combination of new or
 * kept BCM and EMS, and one for a new BCM with a new EMS on EP11. Each handler is called
 * repeatedly and branches on the selected tab of myTabControlEorB. On tabPageEorB1 it reads the
 * configuration and fetches feature key and VIN write data for each replaced module. It then runs
 * a fire cycle, shows a PIN request code built from _vin and a timestamp, and switches to
 * tabPageAuthorize. On the next call it checks the authorisation, runs ImmoStep with a
 * handler-specific ImmoType, adds keys where the BCM is new, and clears DTCs on the replaced ECUs
 * before the result page. State passes between the two calls through fields such as _vin,
 * _featureKey, doc, random and the family and ECU objects.
 */
using VDS.Tips;
using System;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.DLL;
using VDS.dbcHandler;
using VDS.ProgramAndCode;
using VDS.Units;
using VDS.Utils;
using Error = global::GALBERAResult;

namespace VDS.Pages_New
{
    //ECU替换
    public partial class ReplaceECU : BaseUserControl
    {
        //BCM New+EMS New IP22EU
        private void BcmNewEmsNewForIP22EU()
        {
            // Handles a new BCM with a new EMS on IP22EU. SetENBNText runs on every call before
            // the tab check. If the selected tab is neither tabPageEorB1 nor tabPageAuthorize,
            // nothing else happens.
            SetENBNText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    // Disabling the whole form blocks input while the steps below run. The finally
                    // block re-enables it on every exit, including each early return.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    // Exit is hidden and next is disabled for the whole stage, and nothing in this
                    // branch restores them. Only the pages reached through GotoBackAuthoInfo,
                    // GotoAuthoErrorInfo or the authorise page change the state again.
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1078U));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033U));
                    // The progress page is selected before ReadConfiguration starts, so its texts
                    // are visible while the read and the later steps run.
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");

                    // A failed configuration read shows an info box and goes back through
                    // GotoBackAuthoInfo. The later failures in this stage use the error page from
                    // GotoAuthoErrorInfo instead.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954U));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1081U));

                    // Both reads take the same VehicleModel, _featureKey and _vin and write the
                    // same doc field. After the second call, doc holds the BCM output, and only
                    // the two booleans decide whether to go on.
                    bool emsNewRead = ConfigurationManage.GetWriteFeatureKeyAndVIN(
                        VDSCenter.Vehicle.DisplayModel,
                        emsFamily.Name,
                        _featureKey,
                        _vin,
                        out doc);
                    bool bcmNewRead = ConfigurationManage.GetWriteFeatureKeyAndVIN(
                       VDSCenter.Vehicle.DisplayModel,
                        bcmFamily.Name,
                        _featureKey,
                        _vin,
                        out doc);

                    // Both reads run before this check, so the BCM read happens even when the EMS
                    // read already failed. Either failure ends the stage with one combined text,
                    // 1080 followed by 1052.
                    if (!emsNewRead || !bcmNewRead)
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1080U) + VdsString.GetVdsString(1052U));
                        return;
                    }

                    // If DeviceStatus is false after the fire cycle, the stage ends with a plain
                    // return. No error page is shown, and the tab stays on the progress page.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    //生成授权码
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // The format gives a 14-digit local time string from year down to second.
                    // Because random is a field, the value outlives this call.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The request code is built from the VIN, the timestamp in random and the
                    // literal "1". Every handler here passes the same three inputs.
                    string number = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, number);
                    // Selecting tabPageAuthorize is what makes the next call of this method take
                    // the second branch.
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
                    // Unlike the first stage, this one also hides the save and export buttons
                    // alongside exit and next.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                    //授权
                    string _authExpectCode = "";
                    // Authorize supplies the expected code that ImmoStep and AddKeyLoop both
                    // receive. On failure the method returns with no page change of its own.
                    if (!Authorize(out _authExpectCode))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082U));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //指令刷写替换（参考BcmNewEmsNew）
                    bool passWordMIBENIX35;
                    int mibenix;
                    // ImmoStep returns a negative response code in mibenix and a separate flag,
                    // passWordMIBENIX35, for a password rejection.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, _authExpectCode, ImmoType.BcmNewEmsNewForIP22EU, out passWordMIBENIX35, out mibenix))
                    {
                        // A specific mibenix other than 1, with no password rejection, uses a text
                        // looked up by the code's decimal string. Code 1 or a password rejection
                        // falls back to the generic text 1084.
                        if (mibenix != 1 && !passWordMIBENIX35)
                        {
                            // Example: a failure with mibenix 34 and passWordMIBENIX35 false looks
                            // up the text keyed by the string "34" and appends it to text 1083.
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(mibenix.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(1084U));
                        }
                        return;
                    }

                    // A second fire cycle follows ImmoStep. As in the first stage, a false
                    // DeviceStatus returns without an error page.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    //查询状态
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1085U));
                    // Only the EMS is queried here, and a false result from CheckStatusIP22EU is
                    // treated as failure.
                    if (!CheckStatusIP22EU(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1086U));
                        return;
                    }

                    //解锁下载匙
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1087U));
                    int secWaitTime = 0;
                    // secWaitTime decides the failure path. A nonzero wait goes back through
                    // GotoBackAuthoInfo, while zero returns with no page change from this method.
                    if (!AddKeyLoop(bcmFamily, bcmECU, _authExpectCode, out secWaitTime))
                    {
                        if (secWaitTime != 0)
                        {
                            GotoBackAuthoInfo();
                        }
                        return;
                    }

                    //清除故障码
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035U));

                    // Each DTC clear is wrapped in a transaction. ClearDTC runs only when
                    // BeginTransaction reports galberaResult 0, EndTransaction runs either way,
                    // and a failed clear does not stop the result page. The BCM is cleared before
                    // the EMS.
                    Error bcmError = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, true);
                    if (bcmError.galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    Error emsError = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, true);
                    if (emsError.galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    GotoResultPage(VdsString.GetVdsString(1089U));
                }
                catch (NegativeResponseException re)
                {
                    GotoAuthoErrorInfo(re.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        //BCM Old+EMS New IP22EU
        private void BcmOldEmsNewForIP22EU()
        {
            // Handles a kept BCM with a new EMS on IP22EU. Only EMS data is fetched, no key adding
            // runs, and only the EMS DTCs are cleared. SetENBOText runs on every call before the
            // tab check.
            SetENBOText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1090U));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033U));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");

                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954U));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1093U));

                    // Only the EMS write data is read. A failure uses text 1091 with the shared
                    // suffix 1052.
                    bool emsNewRead = ConfigurationManage.GetWriteFeatureKeyAndVIN(
                        VDSCenter.Vehicle.DisplayModel,
                        emsFamily.Name,
                        _featureKey,
                        _vin,
                        out doc);

                    if (!emsNewRead)
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1091U) + VdsString.GetVdsString(1052U));
                        return;
                    }


                    // Same fire-cycle check as in the other handlers: a false DeviceStatus ends
                    // the stage silently on the progress page.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    


                    //生成授权码
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);

                    // Same request-code build as in the other handlers: the VIN, a 14-digit
                    // timestamp kept in random, and the literal "1".
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string number = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, number);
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

                    //授权
                    string _authExpectCode = "";
                    // Authorize gives the code that ImmoStep uses. This handler has no key-adding
                    // step, so ImmoStep is its only consumer here.
                    if (!Authorize(out _authExpectCode))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082U));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //指令刷写替换（参考BcmNewEmsNew）
                    bool passWordMIBENIX35;
                    int mibenix;
                    // ImmoType.BcmOldEmsNewForIP22EU selects this combination. The mibenix-to-text
                    // mapping below is the same as in BcmNewEmsNewForIP22EU.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, _authExpectCode, ImmoType.BcmOldEmsNewForIP22EU, out passWordMIBENIX35, out mibenix))
                    {
                        if (mibenix != 1 && !passWordMIBENIX35)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(mibenix.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(1084U));
                        }
                        return;
                    }

                    // The fire cycle after ImmoStep matches the new-BCM-new-EMS handler. A false
                    // DeviceStatus returns without an error page.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    //查询状态
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1094U));
                    // This handler uses its own texts for the EMS status check, 1094 while waiting
                    // and 1095 on failure. A false result aborts.
                    if (!CheckStatusIP22EU(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1095U));
                        return;
                    }

                    //清除故障码
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035U));
                    // Only the EMS is cleared, in the same order: begin, clear only when
                    // galberaResult is 0, then always end.
                    Error emsError = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, true);
                    if (emsError.galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    GotoResultPage(VdsString.GetVdsString(1096U));

                }
                catch (NegativeResponseException re)
                {
                    // NegativeResponseException from any step of this stage ends on the error page
                    // with the exception's message.
                    GotoAuthoErrorInfo(re.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        //BCM New+EMS Old IP22EU
        private void BcmNewEmsOldForIP22EU()
        {
            // Handles a new BCM with a kept EMS on IP22EU. Only BCM data is fetched, and after
            // ImmoStep the second stage goes straight to key adding with no fire cycle or status
            // check. SetEOBNText runs on every call.
            SetEOBNText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1097U));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033U));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");

                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954U));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1322U));

                    // Only the BCM write data is read, with its own texts: 1322 while waiting and
                    // 1323 on failure.
                    bool bcmNewRead = ConfigurationManage.GetWriteFeatureKeyAndVIN(
                       VDSCenter.Vehicle.DisplayModel,
                        bcmFamily.Name,
                        _featureKey,
                        _vin,
                        out doc);

                    if (!bcmNewRead)
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1323U) + VdsString.GetVdsString(1052U));
                        return;
                    }


                    // The fire cycle and DeviceStatus check run before the request code is made. A
                    // false status ends the stage silently.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    //生成授权码
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string number = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, number);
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

                    //授权
                    string _authExpectCode = "";
                    if (!Authorize(out _authExpectCode))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082U));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //指令刷写替换（参考BcmNewEmsNew）
                    bool passWordMIBENIX35;
                    int mibenix;
                    // ImmoType.BcmNewEmsOldForIP22EU selects this combination. The error-text
                    // choice from mibenix and passWordMIBENIX35 matches the other handlers.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, _authExpectCode, ImmoType.BcmNewEmsOldForIP22EU, out passWordMIBENIX35, out mibenix))
                    {
                        if (mibenix != 1 && !passWordMIBENIX35)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(mibenix.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(1084U));
                        }
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1087U));
                    int secWaitTime = 0;
                    // Failure handling differs from the new-BCM-new-EMS handler. A nonzero
                    // secWaitTime goes to GotoStartup, and UILogicOfProgramAndCode(true) runs on
                    // both failure paths before the return.
                    if (!AddKeyLoop(bcmFamily, bcmECU, _authExpectCode, out secWaitTime))
                    {
                        if (secWaitTime != 0)
                        {
                            GotoStartup();
                        }
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return;
                    }

                    // Here the DTC text is set only when the BCM transaction opens with
                    // galberaResult 0. EndTransaction still runs either way.
                    Error bcmError = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, true);
                    if (bcmError.galberaResult == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035U));
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    GotoResultPage(VdsString.GetVdsString(1098U));
                }
                catch (NegativeResponseException re)
                {
                    GotoAuthoErrorInfo(re.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        //BCM New+ EMS New EP11
        private void BcmNewEmsNewForEP11()
        {
            // Every user-visible text here goes through ChangingReplaceECUNameEMS2MCU with
            // EP11Name. The mibenix-based error texts from ImmoStep are the exception and go out
            // unchanged.
            SetENBNText();
            // Stage one follows BcmNewEmsNewForIP22EU step for step, with texts passed through
            // ChangingReplaceECUNameEMS2MCU. The info box for a failed configuration read, text
            // 954, is the one text in this branch shown unchanged.
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlText(
                        lblEorBTipMain,
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1078U)));
                    ThreadSafetyUIHelper.ChangeControlText(
                        lblEorBTip2,
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1033U)));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");

                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954U));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(
                        lblEorBTip2,
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1081U)));

                    // As in the IP22EU case, both reads run and write doc in turn. Either failure
                    // gives one combined text, and the whole concatenation is renamed at once.
                    bool emsNewRead = ConfigurationManage.GetWriteFeatureKeyAndVIN(
                        VDSCenter.Vehicle.DisplayModel,
                        emsFamily.Name,
                        _featureKey,
                        _vin,
                        out doc);
                    bool bcmNewRead = ConfigurationManage.GetWriteFeatureKeyAndVIN(
                       VDSCenter.Vehicle.DisplayModel,
                        bcmFamily.Name,
                        _featureKey,
                        _vin,
                        out doc);

                    if (!emsNewRead || !bcmNewRead)
                    {
                        GotoAuthoErrorInfo(
                            EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(
                                EP11Name,
                                VdsString.GetVdsString(1080U) + VdsString.GetVdsString(1052U)));
                        return;
                    }

                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    //生成授权码
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // The request code is built exactly as for IP22EU. Only the surrounding texts
                    // are renamed; the VIN and the code are shown as produced.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string number = SYMELOR.Support.Tools.Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, number);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }

            else if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                // This try has no catch. A NegativeResponseException from any step propagates to
                // the caller once the finally block re-enables the form, instead of reaching the
                // error page.
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);

                    //授权
                    string _authExpectCode = "";
                    if (!Authorize(out _authExpectCode))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlText(
                        lblEorBTip4,
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1082U)));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //指令刷写替换（参考BcmNewEmsNew）
                    bool passWordMIBENIX35;
                    int mibenix;
                    // ImmoStep is given ImmoType.BcmNewEmsNewForIP22EU here. The two error texts
                    // match the IP22EU handler, each branch with its own return.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, _authExpectCode, ImmoType.BcmNewEmsNewForIP22EU, out passWordMIBENIX35, out mibenix))
                    {
                        if (mibenix != 1 && !passWordMIBENIX35)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(mibenix.ToString()));
                            return;
                        }
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(1084U));
                        return;
                    }

                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }

                    //查询状态
                    ThreadSafetyUIHelper.ChangeControlText(
                        lblEorBTip4,
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1085U)));
                    // These EP11 checks abort when they return true, the opposite sense from
                    // CheckStatusIP22EU. The MCU is checked first, and the BCM is not queried if
                    // the MCU check already returned true. Both failures show text 1086.
                    if (CheckStatusEP11MCU(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(
                            EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(
                                EP11Name,
                                VdsString.GetVdsString(1086U)));
                        return;
                    }
                    if (CheckStatusEP11BCM(bcmFamily, bcmECU))
                    {
                        GotoAuthoErrorInfo(
                            EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(
                                EP11Name,
                                VdsString.GetVdsString(1086U)));
                        return;
                    }

                    //解锁下载匙
                    ThreadSafetyUIHelper.ChangeControlText(
                        lblEorBTip4,
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1087U)));
                    // AddKeyLoopForEP11 has no wait-time output, so any failure goes to the error
                    // page with text 1088. This replaces the secWaitTime branching of the IP22EU
                    // handlers.
                    if (!AddKeyLoopForEP11(bcmFamily, bcmECU, _authExpectCode))
                    {
                        GotoAuthoErrorInfo(
                            EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(
                                EP11Name,
                                VdsString.GetVdsString(1088U)));
                        return;
                    }

                    //清除故障码
                    ThreadSafetyUIHelper.ChangeControlText(
                        lblEorBTip4,
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1035U)));

                    // The transactions use the two-argument BeginTransaction overload, not the
                    // four-argument one used by the IP22EU handlers. The begin, clear-on-zero,
                    // always-end order is otherwise the same, BCM before EMS.
                    Error bcmError = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                    if (bcmError.galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    Error emsError = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    if (emsError.galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    // Only a full pass through every check reaches the result page, whose text
                    // 1089 is renamed like the other texts in this handler.
                    GotoResultPage(
                        EP11ECUNameChangeHelper.ChangingReplaceECUNameEMS2MCU(EP11Name, VdsString.GetVdsString(1089U)));
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
    }
}
