/*
 * Runs a two-stage ECU replacement wizard in four variants. Two BP13 variants work with the EMS
 * and BCM, and two BP11 variants work with the EMS and GIM. Each method is called once per wizard
 * step and picks its stage from the selected tab of myTabControlEorB. From tabPageEorB1 it reads
 * the vehicle configuration, writes feature key and VIN, runs a fire cycle and shows a request
 * code on tabPageAuthorize. From tabPageAuthorize it authorizes, runs ImmoStep with its own
 * ImmoType, then performs status checks, key learning and DTC clearing before showing a result
 * page. The stages share fields such as _vin, _featureKey, random, doc and the family and ECU
 * objects, so stage one must have run first; the out codes of the helper calls decide whether a
 * failure leads to the main form, the authorization info page or an error page.
 */
using VDS.Tips;
using System;
using System.Windows.Forms;
using SYMELOR.Support.Tools;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Forms;
using VDS.ProgramAndCode;
using VDS.Utils;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {

        /// <summary>
        /// Stage one writes the VIN to the EMS through WriteVINToECU_BP13, waits through a
        /// countdown dialog and then writes the EMS family configuration. Stage two runs ImmoStep
        /// with ImmoType.OldEMSNewBCM, a fire cycle, CheckStatusBP13 on the EMS and
        /// ResetAndClearDTC. If any tab other than tabPageEorB1 or tabPageAuthorize is selected,
        /// the call only runs SetENBOText.
        /// </summary>
        private void BcmOldEmsNewForBP13()
        {
            // This runs before the tab check, so it happens on every call, even one that does
            // nothing else.
            this.SetENBOText();
            // The selected tab is the only state that picks the stage. Stage one ends by selecting
            // tabPageAuthorize, so the next call runs stage two.
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    // The whole main form is disabled while ECU communication runs. The finally
                    // block re-enables it on every exit from the try, including the early returns
                    // and exceptions.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, VdsString.GetVdsString(1090U));
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1033U));
                    // Exit and Next are hidden or disabled here, and this method never turns them
                    // back on, so whatever page is shown next decides their state.
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);

                    // The tab switches to tabPageEorB2 before the slow calls start, so the labels
                    // set above are on screen while ReadConfiguration runs.
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB2");
                    // If the configuration read fails, an info box is shown and the flow returns
                    // to the authorization info page before anything is written to an ECU.
                    if (!this.ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954U));
                        this.GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1079U));
                    int needToMainFrom;
                    // needToMainFrom tells the two failure kinds apart. Nonzero leaves for the
                    // main form, and zero shows the error page with a message built from two
                    // looked-up strings.
                    if (!this.WriteVINToECU_BP13(this.emsFamily, this.emsECU, out needToMainFrom))
                    {
                        if (needToMainFrom != 0)
                        {
                            this.GoToMainFrom();
                            return;
                        }
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1091U) + VdsString.GetVdsString(1092U));
                    }
                    else
                    {
                        // The dialog is stored in the countDownForm field and is given
                        // WaitCountDown as its callback. The using block disposes it once
                        // showTransparentForm returns, and only then does the configuration write
                        // below start.
                        using (countDownForm = new MyMessageBox8(VdsString.GetVdsString(199U), new MethodInvoker(this.WaitCountDown)))
                            MyFlatForm.showTransparentForm(countDownForm);
                        ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1093U));
                        // This writes the feature key and VIN configuration for the EMS family,
                        // chosen by the vehicle's DisplayModel, and stores the call's out result
                        // in the doc field.
                        if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.emsFamily.Name, this._featureKey, this._vin, out this.doc))
                        {
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1091U) + VdsString.GetVdsString(1052U));
                        }
                        else
                        {
                            // DeviceStatus is read right after the fire cycle. If it is false, the
                            // flow goes to the main form and the authorization page is never
                            // prepared.
                            FireCycle.DoFireCycle();
                            if (!VDSCore.DeviceStatus)
                            {
                                this.GoToMainFrom();
                            }
                            else
                            {
                                // The authorization page is reset first. Then the VIN is shown
                                // together with a request code encoded from the VIN, the timestamp
                                // in random and the fixed argument "1".
                                this.GoInitAuthoPage();
                                ThreadSafetyUIHelper.ChangeControlText(this.lblVin, this._vin);
                                // random is a 14-digit local timestamp: a four-digit year, then
                                // two digits each for month, day, 24-hour hour, minute and second,
                                // so a time of 2:05:09 p.m. ends in "140509". It is kept in a
                                // field rather than a local, so it outlives this call.
                                this.random = DateTime.Now.ToString("yyyyMMddHHmmss");
                                string vdsString = Security.PINRequestEncode(this._vin, this.random, "1");
                                ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, vdsString);
                                ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
                            }
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                // Stage two starts only from tabPageAuthorize. From any other tab the method
                // returns before it touches the form.
                if (this.myTabControlEorB.SelectedTab.Name != "tabPageAuthorize")
                    return;
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    // The save and export buttons for the request code are hidden, so they cannot
                    // be used while authorization and the immobilizer steps run.
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, false);
                    string protocol;
                    // If Authorize fails, the method just returns. The finally block re-enables
                    // the form, but the buttons hidden above stay hidden as far as this method is
                    // concerned.
                    if (!this.Authorize(out protocol))
                        return;
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1082U));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB4");
                    bool needStop = false;
                    int errorCode = 0;
                    // ImmoStep receives both families and both ECUs, the protocol that Authorize
                    // returned, and the ImmoType that marks this variant.
                    bool immoResult = this.ImmoStep(this.emsFamily, this.bcmFamily, this.emsECU, this.bcmECU, protocol, ImmoType.OldEMSNewBCM, out needStop, out errorCode);
                    // needStop is checked before the boolean result and overrides it: a true
                    // needStop goes to the main form even when immoResult is true.
                    if (needStop)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    if (!immoResult)
                    {
                        // Error code 1 goes to the main form. Any other code, 0 included, shows an
                        // error whose second part is looked up by the code's decimal text; for
                        // example, code 7 looks up the string key "7".
                        if (errorCode != 1)
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(errorCode.ToString()));
                        else
                            this.GoToMainFrom();
                    }
                    else
                    {
                        // A second fire cycle follows a successful immobilizer step. Its
                        // DeviceStatus check works like the one in stage one.
                        FireCycle.DoFireCycle();
                        if (!VDSCore.DeviceStatus)
                        {
                            this.GoToMainFrom();
                        }
                        else
                        {
                            ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1094U));
                            int needToMainFrom;
                            // If the EMS status check fails with a nonzero needToMainFrom, the
                            // flow goes back to the authorization info page, not the main form. A
                            // zero value shows the error page.
                            if (!this.CheckStatusBP13(this.emsFamily, this.emsECU, out needToMainFrom))
                            {
                                if (needToMainFrom != 0)
                                {
                                    this.GotoBackAuthoInfo();
                                    return;
                                }
                                this.GotoAuthoErrorInfo(VdsString.GetVdsString(1095U));
                                return;
                            }
                            ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035U));
                            // errorCode is reused as the out value of ResetAndClearDTC. Nonzero
                            // returns to the authorization info page, and zero shows the success
                            // result page.
                            this.ResetAndClearDTC(out errorCode);
                            if (errorCode != 0)
                            {
                                this.GotoBackAuthoInfo();
                            }
                            else
                            {
                                this.GotoResultPage(VdsString.GetVdsString(1096U));
                            }
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// Stage one skips the VIN write and the countdown and writes configuration for the BCM
        /// family instead of the EMS. Stage two uses ImmoType.NewEMSOldBCM and, with no fire cycle
        /// or status check, runs AddKeyLoop on the BCM before ResetAndClearDTC.
        /// </summary>
        private void BcmNewEmsOldForBP13()
        {
            this.SetEOBNText();
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, VdsString.GetVdsString(1097U));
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
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1322U));
                    // The configuration is written for bcmFamily, so the feature key and VIN
                    // settings here go to the BCM family rather than the EMS family.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.bcmFamily.Name, this._featureKey, this._vin, out this.doc))
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1323U) + VdsString.GetVdsString(1052U));
                    }
                    else
                    {
                        FireCycle.DoFireCycle();
                        if (!VDSCore.DeviceStatus)
                        {
                            this.GoToMainFrom();
                        }
                        else
                        {
                            this.GoInitAuthoPage();
                            ThreadSafetyUIHelper.ChangeControlText(this.lblVin, this._vin);
                            this.random = DateTime.Now.ToString("yyyyMMddHHmmss");
                            string vdsString = Security.PINRequestEncode(this._vin, this.random, "1");
                            ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, vdsString);
                            ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                // The negated equality works like != in the other variants: only tabPageAuthorize
                // continues.
                if (!(this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize"))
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
                    bool immoResult = this.ImmoStep(this.emsFamily, this.bcmFamily, this.emsECU, this.bcmECU, protocol, ImmoType.NewEMSOldBCM, out needStop, out errorCode);
                    // Here the needStop branch has no return; the else around the rest ends the
                    // try the same way the return does in the other variants.
                    if (needStop)
                    {
                        this.GoToMainFrom();
                    }
                    else
                    {
                        if (!immoResult)
                        {
                            if (errorCode != 1)
                                this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(errorCode.ToString()));
                            else
                                this.GoToMainFrom();
                        }
                        else
                        {
                            ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1087U));
                            int needToMainFrom;
                            // AddKeyLoop runs on the BCM with the authorized protocol. A nonzero
                            // needToMainFrom returns to the authorization info page; zero shows
                            // the error text and then also calls GotoBackAuthoInfo.
                            if (!this.AddKeyLoop(this.bcmFamily, this.bcmECU, protocol, out needToMainFrom))
                            {
                                if (needToMainFrom != 0)
                                {
                                    this.GotoBackAuthoInfo();
                                    return;
                                }
                                this.GotoAuthoErrorInfo(VdsString.GetVdsString(1088U));
                                this.GotoBackAuthoInfo();
                            }
                            else
                            {
                                ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035U));
                                // As in the first flow, the DTC result alone chooses between the
                                // authorization info page and the result page, which uses its own
                                // success string here.
                                this.ResetAndClearDTC(out errorCode);
                                if (errorCode != 0)
                                    this.GotoBackAuthoInfo();
                                else
                                    this.GotoResultPage(VdsString.GetVdsString(1098U));
                            }
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// Stage one writes configuration to both the EMS and the GIM through
        /// ConfigurationManage_new. Stage two runs ImmoStep with ImmoType.NewEMSNewGim, a fire
        /// cycle, a five-second wait, CheckStatusBP11 on the EMS and AddKeyLoopForBP11 on the GIM.
        /// It then clears DTCs directly through the middleware, GIM first and EMS second.
        /// </summary>
        private void GimNewEmsNewForBP11()
        {
            this.SetGNENText();
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    // Replace swaps every "BCM" in the looked-up text for "GIM", so strings
                    // written for the BCM variants are reused for the GIM module.
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, VdsString.GetVdsString(1078U).Replace("BCM", "GIM"));
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, VdsString.GetVdsString(1033U));

                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB2");
                    if (!this.ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954U));
                        this.GotoBackAuthoInfo();
                        return;
                    }
                    // This status text is a fixed literal rather than a VdsString lookup.
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, "防盗相关模块EMS和GIM配置写入……");
                    // Both writes run even if the first one fails, because each result is stored
                    // before the check. Both pass out this.doc, so after the second call the field
                    // holds the result of the GIM write.
                    bool flagEMS = ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.emsFamily.Name, this._featureKey, this._vin, out this.doc);
                    bool flagGIM = ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.gimFamily.Name, this._featureKey, this._vin, out this.doc);
                    // A failure of either write, or both, leads to the same error message.
                    if (!flagEMS || !flagGIM)
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1080U).Replace("BCM", "GIM") + VdsString.GetVdsString(1052U));
                    }
                    else
                    {
                        FireCycle.DoFireCycle();
                        if (!VDSCore.DeviceStatus)
                        {
                            this.GoToMainFrom();
                        }
                        else
                        {
                            this.GoInitAuthoPage();
                            ThreadSafetyUIHelper.ChangeControlText(this.lblVin, this._vin);
                            this.random = DateTime.Now.ToString("yyyyMMddHHmmss");
                            string vdsString = Security.PINRequestEncode(this._vin, this.random, "1");
                            ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, vdsString);
                            ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                if (!(this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize"))
                    return;
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(this.vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonExportCodes, false);
                    string _protocol;
                    if (!this.Authorize(out _protocol))
                        return;
                    ThreadSafetyUIHelper.ChangeControlVisible(this.vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1082U));
                    ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageEorB4");
                    bool needStop = false;
                    int errorCode = 0;
                    // The GIM family and ECU take the places that hold the BCM in the BP13
                    // variants.
                    bool immoResult = this.ImmoStep(this.emsFamily, this.gimFamily, this.emsECU, this.gimECU, _protocol, ImmoType.NewEMSNewGim, out needStop, out errorCode);
                    if (needStop)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    if (!immoResult)
                    {
                        if (errorCode != 1)
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(errorCode.ToString()));
                        else
                            this.GoToMainFrom();
                    }
                    else
                    {
                        FireCycle.DoFireCycle();
                        if (!VDSCore.DeviceStatus)
                        {
                            this.GoToMainFrom();
                        }
                        else
                        {
                            // This blocks the thread running the flow for 5000 ms between the fire
                            // cycle and the EMS status check, while the form stays disabled.
                            System.Threading.Thread.Sleep(5000);
                            ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1094U));
                            int needToMainFrom;
                            // CheckStatusBP11 replaces the BP13 check. Its out value sends the
                            // flow to the authorization info page when nonzero; zero shows the
                            // error text with "BCM" swapped for "GIM".
                            if (!this.CheckStatusBP11(this.emsFamily, this.emsECU, out needToMainFrom))
                            {
                                if (needToMainFrom != 0)
                                {
                                    this.GotoBackAuthoInfo();
                                    return;
                                }
                                this.GotoAuthoErrorInfo(VdsString.GetVdsString(1086U).Replace("BCM", "GIM"));
                                return;
                            }
                            ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1087U));
                            int _errorCode;
                            // _errorCode does the job that needToMainFrom does in the BCM flow.
                            // Nonzero returns to the authorization info page; zero shows the error
                            // text and then the info page.
                            if (!this.AddKeyLoopForBP11(this.gimFamily, this.gimECU, _protocol, out _errorCode))
                            {
                                if (_errorCode != 0)
                                {
                                    this.GotoBackAuthoInfo();
                                    return;
                                }
                                this.GotoAuthoErrorInfo(VdsString.GetVdsString(1088U));
                                this.GotoBackAuthoInfo();
                                return;
                            }
                            ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035U));
                            // DTCs are cleared through the middleware instead of ResetAndClearDTC.
                            // A transaction is opened on the GIM, checked, cleared and closed
                            // before the EMS goes through the same steps.
                            GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(this.gimFamily.Name, this.gimECU.Name);
                            if (!MiddleWareHelper.CheckResult(result, this.gimECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.gimFamily.Name, this.gimECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            // Clearing runs only when galberaResult is 0. If CheckResult accepts a
                            // nonzero value, clearing is skipped, the transaction is still ended
                            // and the flow goes on to the EMS. Every exit from this block ends the
                            // GIM transaction first.
                            if (result.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(this.gimFamily.Name, this.gimECU.Name, "test"), this.gimECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.gimFamily.Name, this.gimECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(this.gimFamily.Name, this.gimECU.Name);

                            // The EMS transaction opens only after the GIM one has ended, so
                            // within this block no two transactions are open at once.
                            GALBERAResult emsBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.emsFamily.Name, this.emsECU.Name);
                            if (!MiddleWareHelper.CheckResult(emsBeginResult, this.emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            if (emsBeginResult.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(this.emsFamily.Name, this.emsECU.Name, "test"), this.emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);

                            // The success text joins two looked-up strings with a newline, with
                            // "BCM" replaced by "GIM" in the first one only.
                            this.GotoResultPage(VdsString.GetVdsString(1089U).Replace("BCM", "GIM") + "\n" + VdsString.GetVdsString(1644U));
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// Stage one writes configuration for the GIM only, through ConfigurationManage rather than
        /// ConfigurationManage_new. Stage two runs ImmoStep on the EMS and GIM with
        /// ImmoType.NewEMSOldBCM, goes straight to AddKeyLoopForBP11 with no fire cycle, wait or
        /// status check, and then clears DTCs on GIM and EMS as in the previous variant.
        /// </summary>
        private void GimNewEmsOldForBP11()
        {
            this.SetGNEOText();
            if (this.myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTipMain, VdsString.GetVdsString(1097U).Replace("BCM", "GIM"));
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
                    ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip2, "防盗相关模块GIM 配置写入……");
                    // Only gimFamily receives configuration here, and the failure text reuses a
                    // BCM string with "BCM" replaced by "GIM".
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, this.gimFamily.Name, this._featureKey, this._vin, out this.doc))
                    {
                        this.GotoAuthoErrorInfo(VdsString.GetVdsString(1323U).Replace("BCM", "GIM") + VdsString.GetVdsString(1052U));
                    }
                    else
                    {
                        FireCycle.DoFireCycle();
                        if (!VDSCore.DeviceStatus)
                        {
                            this.GoToMainFrom();
                        }
                        else
                        {
                            this.GoInitAuthoPage();
                            ThreadSafetyUIHelper.ChangeControlText(this.lblVin, this._vin);
                            this.random = DateTime.Now.ToString("yyyyMMddHHmmss");
                            string vdsString = Security.PINRequestEncode(this._vin, this.random, "1");
                            ThreadSafetyUIHelper.ChangeControlText(this.txtApplyCodes, vdsString);
                            ThreadSafetyUIHelper.SelectTabPageByName(this.myTabControlEorB, "tabPageAuthorize");
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else
            {
                if (!(this.myTabControlEorB.SelectedTab.Name == "tabPageAuthorize"))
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
                    // This variant passes ImmoType.NewEMSOldBCM while giving the GIM family and
                    // ECU in the second module slot.
                    bool immoResult = this.ImmoStep(this.emsFamily, this.gimFamily, this.emsECU, this.gimECU, protocol, ImmoType.NewEMSOldBCM, out needStop, out errorCode);
                    if (needStop)
                    {
                        this.GoToMainFrom();
                        return;
                    }
                    if (!immoResult)
                    {
                        if (errorCode != 1)
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1083U) + VdsString.GetVdsString(errorCode.ToString()));
                        else
                            this.GoToMainFrom();
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1087U));
                        int _errorCode;
                        // As in the other GIM variant, a nonzero _errorCode returns to the
                        // authorization info page, and zero shows the error text before going
                        // there too.
                        if (!this.AddKeyLoopForBP11(this.gimFamily, this.gimECU, protocol, out _errorCode))
                        {
                            if (_errorCode != 0)
                            {
                                this.GotoBackAuthoInfo();
                                return;
                            }
                            this.GotoAuthoErrorInfo(VdsString.GetVdsString(1088U));
                            this.GotoBackAuthoInfo();
                        }
                        else
                        {
                            ThreadSafetyUIHelper.ChangeControlText(this.lblEorBTip4, VdsString.GetVdsString(1035U));
                            // The same two-transaction clearing sequence as the other GIM variant:
                            // it ends the GIM transaction before opening the EMS one, and it skips
                            // clearing when the begin result is nonzero but accepted.
                            GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(this.gimFamily.Name, this.gimECU.Name);
                            if (!MiddleWareHelper.CheckResult(result, this.gimECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.gimFamily.Name, this.gimECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            if (result.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(this.gimFamily.Name, this.gimECU.Name, "test"), this.gimECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.gimFamily.Name, this.gimECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(this.gimFamily.Name, this.gimECU.Name);

                            GALBERAResult emsBeginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(this.emsFamily.Name, this.emsECU.Name);
                            if (!MiddleWareHelper.CheckResult(emsBeginResult, this.emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            if (emsBeginResult.galberaResult == 0 && !MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(this.emsFamily.Name, this.emsECU.Name, "test"), this.emsECU.Name))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);
                                this.GoToMainFrom();
                                return;
                            }
                            VDSCore.MiddleWare.SAICECUEndTransaction(this.emsFamily.Name, this.emsECU.Name);

                            // A successful GIM and EMS clear leads to the same combined result
                            // text as the other GIM variant.
                            this.GotoResultPage(VdsString.GetVdsString(1089U).Replace("BCM", "GIM") + "\n" + VdsString.GetVdsString(1644U));
                        }
                    }
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
    }
}
