/*
 * Drives the Next button of a two-stage ECU replacement wizard for four combinations of new and
 * old BCM and EMS units on BP12 and ZP11 vehicles. Each handler looks at the selected tab of
 * myTabControlEorB to choose its stage. From tabPageEorB1 it reads the configuration and the
 * feature key and VIN into the shared fields _featureKey, _vin and doc, power-cycles, and shows an
 * encoded request built from _vin and the new random field. From tabPageAuthorize it runs
 * Authorize, ImmoStep, the model-specific status checks and key learning, and then clears fault
 * codes on both ECUs inside middleware transactions before showing a result page. The first stage
 * has to run before the second, because it sets _vin and random and leaves the wizard on
 * tabPageAuthorize.
 */
using VDS.Tips;
using System;
using System.Windows.Forms;
using Honeywell;
using SYMELOR.Support.Tools;
using VDS.Common;
using VDS.Common.Errors;
using VDS.Dico;
using VDS.Ctrls;
using VDS.Common.DB;
using VDS.Common.DB.Entity;
using VDS.Business.OTA;
using VDS.ProgramAndCode;
using VDSEmulator;
using VDS.OperatePanel;
using VDS.Units.ECUEvent;
using VDS.Utils;
using Path = System.IO.Path;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : VDS.Common.Forms.BaseUserControl
    {
        #region ECU替换

        #region BcmNewEmsOldForBP12
        /// <summary>
        /// Handles the new-BCM, old-EMS case on BP12. Each Next click does one stage, picked from
        /// the tab that is currently selected; with any other tab selected, the method only updates
        /// texts through SetEOBNText. Every exit path goes through a finally block that re-enables
        /// the main form. No exception is caught, so an exception from the middleware or
        /// configuration calls still propagates after the form is re-enabled.
        /// </summary>
        private void BcmNewEmsOldForBP12()
        {
            // Sets the new-BCM, old-EMS texts on each call, whichever stage runs afterwards.
            SetEOBNText();
            //点击next后进入

            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                // Stage one. The main form is disabled and Exit and Next are hidden or disabled
                // before any slow device work, so the user cannot start a second run while this
                // one is in progress.
                try
                {
                    //选择生产或者控制器替换时，都需要读取vin和feature（根据nvm、eeprom再读取），生成wrcl文件
                    VDSCenter.VDSForm.ChangeControlEnable(false);
                    lblEorBTipMain.ChangeControlText(VdsString.GetVdsString(1097));
                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1033));
                    vdsButtonEorBExit.ChangeControlVisible(false);
                    vdsButtonEorBNext.ChangeControlEnable(false);
                    // The wizard moves to the progress tab before configuration is read, so the
                    // progress texts set here are what the user sees while waiting.
                    myTabControlEorB.SelectTabPageByName("tabPageEorB2");

                    // When ReadConfiguration fails, an info box is shown and the wizard goes back
                    // to the authorization info page without touching the vehicle.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        this.GotoBackAuthoInfo();
                        return;
                    }
                    #region 读取VIN Feature

                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1322));
                    // The BCM family is used here because the BCM is the new unit in this case. On
                    // success, _featureKey, _vin and doc hold what the later stages rely on. On
                    // failure, message 1323 is joined with 1052 and shown as an authorization
                    // error.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(
                        VDSCenter.Vehicle.DisplayModel, this.bcmFamily.Name, _featureKey, _vin, out doc))
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1323) + VdsString.GetVdsString(1052));
                        return;
                    }
                    // Power-cycles the vehicle. If VDSCore.DeviceStatus is false afterwards, the
                    // diagnostic device is treated as lost and the user goes back to the main form
                    // rather than to an error page.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    // GoInitAuthoPage runs before the VIN and request code are written, so those
                    // values land on a freshly reset authorization page.
                    this.GoInitAuthoPage();
                    lblVin.ChangeControlText(_vin);
                    // The random field holds a 14-character timestamp: 4 digits of year followed
                    // by month, day, hour, minute and second at 2 digits each. It stays in the
                    // field for the authorization stage and changes on every stage-one run, so
                    // each run gives a new request code.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The request code shown in txtApplyCodes is built from the VIN read above and
                    // the timestamp just stored.
                    string randInfo = Security.PINRequestEncode(_vin, random, "1");
                    txtApplyCodes.ChangeControlText(randInfo);//写入VIN数据
                    myTabControlEorB.SelectTabPageByName("tabPageAuthorize");
                    #endregion
                }
                finally
                {
                    // Runs on the error returns as well, so the form is never left disabled after
                    // an early exit.
                    VDSCenter.VDSForm.ChangeControlEnable(true);
                }
            }
            else if (this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                // Stage two, reached only after stage one has switched to tabPageAuthorize. Exit,
                // Next, save and export are hidden or disabled so the authorization codes can't be
                // changed or exported partway through.
                try
                {
                    VDSCenter.VDSForm.ChangeControlEnable(false);
                    //操作中按钮禁用
                    vdsButtonEorBExit.ChangeControlVisible(false);//授权过程中，禁用取消按钮
                    vdsButtonEorBNext.ChangeControlEnable(false);//授权过程中，禁用下一步按钮
                    vdsButtonSaveCodes.ChangeControlVisible(false);
                    vdsButtonExportCodes.ChangeControlVisible(false);
                    //授权并写入ECM
                    string err_info = "";
                    // If Authorize fails the method returns at once, with no navigation of its
                    // own. err_info is filled by Authorize and passed unchanged into ImmoStep and
                    // AddKeyLoop.
                    if (!this.Authorize(out err_info)) return;
                    //授权写入EMS成功后，开始执行ECU替换，进行到第四段程序
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1082));
                    myTabControlEorB.SelectTabPageByName("tabPageEorB4");
                    //开始ECU替换
                    bool isExit = false;
                    int retFlag = 0;
                    // ImmoStep runs the immobilizer procedure with ImmoType.BcmNewEmsOld. isExit
                    // has priority: when it is set, the user goes to the main form whatever result
                    // is. Otherwise, a false result is routed by retFlag.
                    bool result = this.ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, err_info, ImmoType.BcmNewEmsOld, out isExit, out retFlag);
                    if (isExit)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    else if (!result)
                    {
                        // retFlag 1 goes quietly to the main form. Any other value is turned into
                        // a string key and appended to message 1083. For example, retFlag 5 shows
                        // text 1083 followed by GetVdsString("5").
                        if (retFlag != 1)
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(retFlag.ToString()));
                        }
                        else
                        {
                            this.GoToMainFrom();
                        }
                        return;
                    }
                    //开始学习、切换PEPS等提示
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1087));
                    // This case goes straight from ImmoStep to key learning, with no power cycle
                    // or EMS status check in between.
                    int needToMainFrom = 0;
                    // needToMainFrom decides where the user ends up on failure. A nonzero value goes
                    // straight back to the authorization info page. Zero first shows error 1088
                    // and then goes back.
                    if (!this.AddKeyLoop(this.bcmFamily, this.bcmECU, err_info,out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            this.GotoBackAuthoInfo();
                            return;
                        }
                        else
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1088));
                            this.GotoBackAuthoInfo();
                        }
                        return;
                    }
                    #region
                    // Fault codes are cleared one ECU at a time, BCM first, and each ECU has its
                    // own Begin/End transaction pair.
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1035));//正在清除故障码
                    GALBERAResult bcmBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                    // When CheckResult rejects the begin result, the transaction is still ended
                    // before leaving, so the ECU is not left inside an open transaction.
                    if (!MiddleWareHelper.CheckResult(bcmBeginResult, this.bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        // The clear is sent only when galberaResult is 0. A begin result that
                        // CheckResult accepts with any other code skips the clear but still ends
                        // the transaction and carries on.
                        if (bcmBeginResult.galberaResult == 0)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(this.bcmFamily.Name, this.bcmECU.Name, "test"), this.bcmECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    // Ends the BCM transaction on the success path before the EMS transaction is
                    // opened, so the two transactions never overlap.
                    VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                    // Same pattern for the EMS: begin, check, clear only on code 0, and end the
                    // transaction on every path.
                    GALBERAResult emsBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.emsFamily.Name, this.emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsBeginResult, this.emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        if (emsBeginResult.galberaResult == 0)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test"), emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    #endregion
                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EUD"))
                    {
                        GotoResultPage(VdsString.GetVdsString(1089));
                    }
                    else
                    {
                        GotoResultPage(VdsString.GetVdsString(1089) + "\n" + VdsString.GetVdsString(1644));
                    }
                }
                finally
                {
                    // Re-enables the main form after stage two, on success, on early return and on
                    // exception.
                    VDSCenter.VDSForm.ChangeControlEnable(true);
                }
            }
        }
        #endregion

        #region BcmNewEmsNewForZP11
        /// <summary>
        /// Handles the case where both BCM and EMS are new. It follows the same two-stage pattern,
        /// with three differences: stage one reads the feature key and VIN for both families, stage
        /// two power-cycles and checks the EMS before key learning, and a model-specific status
        /// check is added.
        /// </summary>
        private void BcmNewEmsNewForZP11()
        {
            // Sets the texts for the both-new case.
            SetENBNText();

            //点击next后进入
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    //选择生产或者控制器替换时，都需要读取vin和feature（根据nvm、eeprom再读取），生成wrcl文件
                    VDSCenter.VDSForm.ChangeControlEnable(false);
                    vdsButtonEorBExit.ChangeControlVisible(false);
                    vdsButtonEorBNext.ChangeControlEnable(false);

                    // The stage-one texts differ from the other cases (1078 and 1081), but the
                    // sequence of controls being disabled is the same.
                    lblEorBTipMain.ChangeControlText(VdsString.GetVdsString(1078));
                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1033));
                    myTabControlEorB.SelectTabPageByName("tabPageEorB2");

                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        this.GotoBackAuthoInfo();
                        return;
                    }
                    #region 读取VIN Feature

                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1081));
                    // Both lookups are stored in locals before they are tested, so the BCM lookup
                    // runs even when the EMS lookup fails. Because both write to doc, doc ends up
                    // holding the BCM lookup's output.
                    bool ets = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel,
                        this.emsFamily.Name, _featureKey, _vin, out doc);
                    bool bcmws = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel,
                        this.bcmFamily.Name, _featureKey, _vin, out doc);
                    // Either failure stops the wizard with message 1080 joined with 1052. The
                    // message does not say which family failed.
                    if (!ets || !bcmws)
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1080) + VdsString.GetVdsString(1052));
                        return;
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    this.GoInitAuthoPage();
                    lblVin.ChangeControlText(_vin);
                    // Same 14-digit timestamp as in the other handlers, kept in random for the
                    // authorization stage.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string randInfo = Security.PINRequestEncode(_vin, random, "1");
                    txtApplyCodes.ChangeControlText(randInfo);//写入VIN数据
                    myTabControlEorB.SelectTabPageByName("tabPageAuthorize");
                    #endregion
                }
                finally
                {
                    VDSCenter.VDSForm.ChangeControlEnable(true);
                }
            }
            else if (this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    VDSCenter.VDSForm.ChangeControlEnable(false);
                    //操作中按钮禁用
                    vdsButtonEorBExit.ChangeControlVisible(false);//授权过程中，禁用取消按钮
                    vdsButtonEorBNext.ChangeControlEnable(false);//授权过程中，禁用下一步按钮
                    vdsButtonSaveCodes.ChangeControlVisible(false);
                    vdsButtonExportCodes.ChangeControlVisible(false);
                    //授权并写入ECM
                    string err_info = "";
                    // Returns with no navigation when authorization fails, as in the other cases.
                    if (!this.Authorize(out err_info)) return;

                    vdsButtonEorBExit.ChangeControlVisible(false);//授权过程中，禁用取消按钮禁用

                    //授权写入ECM成功后，开始执行ECU替换，进行到第五段程序
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1082));
                    myTabControlEorB.SelectTabPageByName("tabPageEorB4");

                    //开始ECU替换
                    bool isExit = false;
                    int retFlag = 0;
                    // ImmoType.NewEmsNewBcm selects the both-new immobilizer procedure. The
                    // outcome is handled the same way: isExit goes to the main form, retFlag 1
                    // goes to the main form, and any other retFlag appends its string message to
                    // 1083.
                    bool result = this.ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, err_info, ImmoType.NewEmsNewBcm, out isExit, out retFlag);
                    if (isExit)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    else if (!result)
                    {
                        if (retFlag != 1)
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(retFlag.ToString()));
                        }
                        else
                        {
                            this.GoToMainFrom();
                        }
                        return;
                    }

                    #region 上电
                    // Power-cycles again after ImmoStep, before the EMS is queried. A lost device
                    // goes back to the main form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    #endregion

                    //开始学习、切换PEPS等提示
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1085));
                    //进入诊断会话模式，直接获取数据，检查EMS替换状态
                    if (VDSCenter.Vehicle.InternalModel == "ZP11")
                    {
                        int numStatus = 0;
                        // When CheckStatusZP11 fails with a nonzero numStatus, the user goes back
                        // to the authorization info page with no error text. A zero numStatus
                        // shows error 1086 instead. Both paths return before key learning.
                        if (!CheckStatusZP11(this.emsFamily, this.emsECU, out numStatus))
                        {
                            if (numStatus != 0)
                            {
                                this.GotoBackAuthoInfo();
                                return;
                            }
                            else
                            {
                                this.GotoAuthoErrorInfo(VdsString.GetVdsString(1086));
                            }
                            return;
                        }
                    }
                    else
                    {
                        // For the other models, any failure of CheckStatusECM shows error 1086 and
                        // stops before key learning.
                        if (!CheckStatusECM(this.emsFamily, this.emsECU))
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1086));
                            return;
                        }
                    }

                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1087));
                    int needToMainFrom = 0;
                    // Key learning on the BCM. Failures are routed by needToMainFrom in the same
                    // way as in the BP12 handler.
                    if (!this.AddKeyLoop(this.bcmFamily, this.bcmECU, err_info,out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            this.GotoBackAuthoInfo();
                            return;
                        }
                        else
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1088));
                            this.GotoBackAuthoInfo();
                        }
                        return;
                    }
                    #region
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1035));//正在清除故障码
                    // Fault codes are cleared BCM first, then EMS. Each runs in its own
                    // transaction, which is ended on every path, and the clear is sent only when
                    // galberaResult is 0.
                    GALBERAResult bcmBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                    if (!MiddleWareHelper.CheckResult(bcmBeginResult, this.bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        if (bcmBeginResult.galberaResult == 0)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(this.bcmFamily.Name, this.bcmECU.Name, "test"), this.bcmECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                    GALBERAResult emsBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.emsFamily.Name, this.emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsBeginResult, this.emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        if (emsBeginResult.galberaResult == 0)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test"), emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    #endregion
                    // The success message is 1089 alone. Unlike the BP12 handler, there is no
                    // check on the internal model here.
                    GotoResultPage(VdsString.GetVdsString(1089));
                }
                finally
                {
                    VDSCenter.VDSForm.ChangeControlEnable(true);
                }
            }
        }
        #endregion

        #region BcmOldEmsNewForZP11
        /// <summary>
        /// Handles the new-EMS, old-BCM case on ZP11. After ImmoStep it power-cycles and checks the
        /// EMS status as in the both-new case, but it has no AddKeyLoop step, so no keys are
        /// learned. It goes straight to clearing fault codes.
        /// </summary>
        private void BcmOldEmsNewForZP11()
        {
            // Sets the texts for the new-EMS, old-BCM case.
            SetENBOText();
            //点击next后进入
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    //选择生产或者控制器替换时，都需要读取vin和feature（根据nvm、eeprom再读取），生成wrcl文件
                    VDSCenter.VDSForm.ChangeControlEnable(false);

                    lblEorBTipMain.ChangeControlText(VdsString.GetVdsString(1090));
                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1033));
                    vdsButtonEorBExit.ChangeControlVisible(false);
                    vdsButtonEorBNext.ChangeControlEnable(false);
                    myTabControlEorB.SelectTabPageByName("tabPageEorB2");
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        this.GotoBackAuthoInfo();
                        return;
                    }
                    #region 读取VIN Feature

                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1093));
                    // Only the EMS family is queried here, because the EMS is the new unit. A
                    // failure shows message 1091 joined with 1052.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(
                        VDSCenter.Vehicle.DisplayModel, this.emsFamily.Name, _featureKey, _vin, out doc))
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1091) + VdsString.GetVdsString(1052));
                        return;
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    this.GoInitAuthoPage();
                    lblVin.ChangeControlText(_vin);
                    // Same timestamp scheme as the other handlers: 14 digits, replaced on every
                    // stage-one run.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string randInfo = Security.PINRequestEncode(_vin, random, "1");
                    txtApplyCodes.ChangeControlText(randInfo);//写入VIN数据
                    myTabControlEorB.SelectTabPageByName("tabPageAuthorize");
                    #endregion
                }
                finally
                {
                    VDSCenter.VDSForm.ChangeControlEnable(true);
                }
            }
            else if (this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    VDSCenter.VDSForm.ChangeControlEnable(false);
                    //操作中按钮禁用
                    vdsButtonEorBExit.ChangeControlVisible(false);//授权过程中，禁用取消按钮
                    vdsButtonEorBNext.ChangeControlEnable(false);//授权过程中，禁用下一步按钮
                    vdsButtonSaveCodes.ChangeControlVisible(false);
                    vdsButtonExportCodes.ChangeControlVisible(false);
                    //授权并写入ECM
                    string err_info = "";
                    // An authorization failure returns with no navigation, leaving the caller's
                    // controls as they were set above apart from re-enabling the form.
                    if (!this.Authorize(out err_info)) return;
                    //授权写入EMS成功后，开始执行ECU替换，进行到第四段程序
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1082));
                    myTabControlEorB.SelectTabPageByName("tabPageEorB4");
                    //开始ECU替换
                    bool isExit = false;
                    int retFlag = 0;
                    // ImmoType.EmsNewBcmOld selects this case's immobilizer procedure. The outcome
                    // routing is the same as in the other handlers.
                    bool result = this.ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, err_info, ImmoType.EmsNewBcmOld, out isExit, out retFlag);
                    if (isExit)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    else if (!result)
                    {
                        if (retFlag != 1)
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(retFlag.ToString()));
                        }
                        else
                        {
                            this.GoToMainFrom();
                        }
                        return;
                    }
                    #region 上电
                    // Power-cycles after ImmoStep so the EMS can be queried. If the device is lost
                    // afterwards, the user goes back to the main form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    #endregion
                    //开始学习、切换PEPS等提示
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1094));
                    //进入诊断会话模式，直接获取数据，检查EMS替换状态
                    if (VDSCenter.Vehicle.InternalModel == "ZP11")
                    {
                        int numStatus = 0;
                        // On ZP11 a nonzero numStatus returns to the authorization info page, and
                        // zero shows error 1095. This case uses 1095 where the both-new case uses
                        // 1086.
                        if (!CheckStatusZP11(this.emsFamily, this.emsECU, out numStatus))
                        {
                            if (numStatus != 0)
                            {
                                this.GotoBackAuthoInfo();
                                return;
                            }
                            else
                            {
                                this.GotoAuthoErrorInfo(VdsString.GetVdsString(1095));
                            }
                            return;
                        }

                    }
                    else
                    {
                        // Non-ZP11 models use CheckStatusECM, and a failure shows 1095.
                        if (!CheckStatusECM(this.emsFamily, this.emsECU))
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1095));
                            return;
                        }
                    }
                    #region
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1035));//正在清除故障码
                    // The clearing order is reversed here: EMS first, then BCM. Each runs in its
                    // own transaction with the same check, clear-on-code-0 and end-on-every-path
                    // rules.
                    GALBERAResult emsBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.emsFamily.Name, this.emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsBeginResult, this.emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        if (emsBeginResult.galberaResult == 0)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(this.emsFamily.Name, this.emsECU.Name, "test"), this.emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                    // The BCM clear only starts after the EMS transaction has been ended on the
                    // success path.
                    GALBERAResult bcmBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                    if (!MiddleWareHelper.CheckResult(bcmBeginResult, this.bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        if (bcmBeginResult.galberaResult == 0)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test"), bcmECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    #endregion
                    // Shows success message 1096, which this case does not share with the others.
                    GotoResultPage(VdsString.GetVdsString(1096));

                }
                finally
                {
                    VDSCenter.VDSForm.ChangeControlEnable(true);

                }
            }
        }
        #endregion

        #region BcmNewEmsOldForZP11
        /// <summary>
        /// Handles the new-BCM, old-EMS case on ZP11. It mirrors the BP12 handler, including going
        /// straight from ImmoStep to key learning without a power cycle or status check. The
        /// differences are the failure handling after AddKeyLoop, the placement of the
        /// fault-clearing text, and a success message with no model check.
        /// </summary>
        private void BcmNewEmsOldForZP11()
        {
            // Uses the same new-BCM, old-EMS texts as the BP12 handler.
            SetEOBNText();
            //点击next后进入
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    //选择生产或者控制器替换时，都需要读取vin和feature（根据nvm、eeprom再读取），生成wrcl文件
                    VDSCenter.VDSForm.ChangeControlEnable(false);
                    lblEorBTipMain.ChangeControlText(VdsString.GetVdsString(1097));
                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1033));
                    vdsButtonEorBExit.ChangeControlVisible(false);
                    vdsButtonEorBNext.ChangeControlEnable(false);

                    myTabControlEorB.SelectTabPageByName("tabPageEorB2");

                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        this.GotoBackAuthoInfo();
                        return;
                    }

                    #region 读取VIN Feature

                    lblEorBTip2.ChangeControlText(VdsString.GetVdsString(1322));
                    // Queries the BCM family only, as in the BP12 version of this case. A failure
                    // shows 1323 joined with 1052.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(
                        VDSCenter.Vehicle.DisplayModel, this.bcmFamily.Name, _featureKey, _vin, out doc))
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1323) + VdsString.GetVdsString(1052));
                        return;
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    this.GoInitAuthoPage();
                    lblVin.ChangeControlText(_vin);
                    // Timestamp for the request code. It is kept in random for the authorization
                    // stage.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string randInfo = Security.PINRequestEncode(_vin, random, "1");
                    txtApplyCodes.ChangeControlText(randInfo);//写入VIN数据
                    myTabControlEorB.SelectTabPageByName("tabPageAuthorize");
                    #endregion
                }
                finally
                {
                    VDSCenter.VDSForm.ChangeControlEnable(true);                   
                }
            }
            else if (this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    VDSCenter.VDSForm.ChangeControlEnable(false);
                    //操作中按钮禁用
                    vdsButtonEorBExit.ChangeControlVisible(false);//授权过程中，禁用取消按钮
                    vdsButtonEorBNext.ChangeControlEnable(false);//授权过程中，禁用下一步按钮
                    vdsButtonSaveCodes.ChangeControlVisible(false);
                    vdsButtonExportCodes.ChangeControlVisible(false);

                    //授权并写入ECM
                    string err_info = "";
                    if (!this.Authorize(out err_info)) return;
                    //授权写入EMS成功后，开始执行ECU替换，进行到第四段程序
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1082));
                    myTabControlEorB.SelectTabPageByName("tabPageEorB4");
                    //开始ECU替换
                    bool isExit = false;
                    int retFlag = 0;
                    // Uses ImmoType.BcmNewEmsOld, the same procedure type as the BP12 handler.
                    bool result = this.ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, err_info, ImmoType.BcmNewEmsOld, out isExit, out retFlag);
                    if (isExit)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    else if (!result)
                    {
                        if (retFlag != 1)
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(retFlag.ToString()));
                        }
                        else
                        {
                            this.GoToMainFrom();
                        }
                        return;
                    }
                    //开始学习、切换PEPS等提示
                    lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1087));
                    int needToMainFrom = 0;
                    // A failed key-learning loop is routed by needToMainFrom. A nonzero value goes
                    // back to the authorization info page at once. Zero shows error 1088 and then
                    // goes back.
                    if (!this.AddKeyLoop(this.bcmFamily, this.bcmECU, err_info,out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            this.GotoBackAuthoInfo();
                            return;
                        }
                        else
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1088));
                            this.GotoBackAuthoInfo();
                        }
                        // This is reached only when needToMainFrom is zero, after the error has been shown.
                        // It resets the program-and-code tab logic before returning. The nonzero
                        // path has already returned at line 692.
                        VDS.Utils.TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return;
                    }
                    #region
                    // The fault-clearing text is not set before the transaction begins. It is
                    // shown only once the BCM begin result is 0, so when the clear is skipped the
                    // label keeps the key-learning text.
                    GALBERAResult bcmBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                    if (!MiddleWareHelper.CheckResult(bcmBeginResult, this.bcmECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        if (bcmBeginResult.galberaResult == 0)
                        {
                            // The label is updated only on the path where the BCM clear is
                            // actually sent.
                            lblEorBTip4.ChangeControlText(VdsString.GetVdsString(1035));//正在清除故障码
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(this.bcmFamily.Name, this.bcmECU.Name, "test"), this.bcmECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(this.bcmFamily.Name, this.bcmECU.Name);
                    // The EMS clear follows the BCM clear with the same transaction rules, but its
                    // label is not updated again.
                    GALBERAResult emsBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.emsFamily.Name, this.emsECU.Name);
                    if (!MiddleWareHelper.CheckResult(emsBeginResult, this.emsECU.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                        this.GoToMainFrom();
                        return;
                    }
                    else
                    {
                        if (emsBeginResult.galberaResult == 0)
                        {
                            if (!MiddleWareHelper.CheckResultCTC(
                                VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test"), emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    #endregion
                    // Shows success message 1098 with no internal-model check.
                    GotoResultPage(VdsString.GetVdsString(1098));
                }
                finally
                {
                    // Re-enables the main form on every exit from stage two, including the reset
                    // path after a failed key-learning loop.
                    VDSCenter.VDSForm.ChangeControlEnable(true);
                }
            }
        }
        #endregion
        #endregion
    }
}
