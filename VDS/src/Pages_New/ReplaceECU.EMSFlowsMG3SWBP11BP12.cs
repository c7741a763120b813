/*
 * Runs the engine management unit replacement flows of the ReplaceECU control for MG3SW, BP11 and
 * BP12 vehicles, with the selected tab of myTabControlEorB deciding which stage a call runs. The
 * MG3SW flow has one stage: it opens an EMS transaction, optionally validates security access,
 * sends a hexa request and checks its reply. Each BP11/BP12 flow has two stages. The first, on
 * tabPageEorB1, reads configuration, writes the feature key and VIN, builds a PIN request code and
 * moves to tabPageAuthorize. The second, on that tab, authorizes, runs ImmoStep, checks EMS status
 * and clears DTCs one ECU transaction at a time, with BCM key learning in the new-BCM flow. The
 * stages share the emsFamily/emsECU, gimFamily/gimECU, bcmFamily/bcmECU, _featureKey, _vin, doc
 * and random fields, and every stage disables the main form in its try block and re-enables it in
 * its finally block.
 */
using VDS.Tips;
using SYMELOR.Support.Tools;
using GALBERA.VdsResourcesClient;
using GALBERA.VDS.WebWrapper;
using System;
using System.Threading;
using System.Windows.Forms;
using VDS.Common.Forms;
using VDS.Dico;
using VDS.Models;
using VDS.Pages;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        #region BP11 EOR

        /// <summary>
        /// 旧EMS换新EMS,MG3SW
        /// </summary>
        private void EmsNewForMG3SW()
        {
            // SetENText runs before the tab check, so its text is applied on every call, even when
            // the selected tab is not tabPageEorB1 and nothing else happens.
            SetENText();
            // This flow has only one stage, so it does work only from tabPageEorB1; a call from
            // any other tab returns after setting text.
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    // Disabling the whole main form blocks user input while the middleware calls
                    // run; the finally block re-enables it on every exit, including each early
                    // return.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VDS.Dico.VdsString.GetVdsString(1090));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1082));
                    // The exit button is hidden and the next button disabled, so the user cannot
                    // leave or advance while the ECU transaction is open.
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    // Jumps straight to the progress page tabPageEorB4, which lblEorBTip4 labels.
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //开始事物:EMS
                    GALBERAResult beginT = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    // CheckResult failing and a nonzero galberaResult are separate outcomes. The
                    // first leaves silently for the main form; the second shows message 3067
                    // first. Both close the transaction before leaving.
                    if (MiddleWareHelper.CheckResult(beginT, this.emsECU.Name) == false)
                    {
                        // The transaction is ended even though its begin failed the check, so no
                        // EMS transaction is left open before leaving for the main form.
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (beginT.galberaResult != 0)
                    {
                        VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(3067));
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }

                    //进行校验
                    if (emsInfo.SecurityProperty.Logic)
                    {
                        // NegativeCodes is filled by Validate through its out parameter and is
                        // read only when building the Error7F message.
                        string NegativeCodes = "";
                        // Validation runs only when emsInfo.SecurityProperty.Logic is true, with
                        // seed/key mode Both; otherwise the flow goes directly to the routine
                        // request below.
                        var valResult = MG3SWValidate.Validate(emsFamily.Name, emsECU.Name, MWStub.SeedKey.Mode.Both, out NegativeCodes);
                        // Any result other than OK ends the flow, but only NoResponse, Error7F and
                        // ErrorCommon get a message; any other non-OK result closes the
                        // transaction and goes back silently.
                        if (valResult != MG3SWValidateResult.OK)
                        {
                            if (valResult == MG3SWValidateResult.NoResponse)
                            {
                                VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(1545) + "," + VDS.Dico.VdsString.GetVdsString(3102));
                            }
                            else if (valResult == MG3SWValidateResult.Error7F)
                            {
                                // The message joins string 3102, a period, string 1916 and the
                                // text that GetErrorMsgByResponse produces from the negative codes
                                // that Validate returned.
                                VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(3102) + "." + VDS.Dico.VdsString.GetVdsString(1916) + MiddleWareHelper.GetErrorMsgByResponse(NegativeCodes));
                            }
                            else if (valResult == MG3SWValidateResult.ErrorCommon)
                            {
                                VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(2601));
                            }
                            // The transaction is closed after the message is shown and before
                            // navigation, the same order as on the begin failure path.
                            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                            // Failures after the transaction has started return to the
                            // authorization info page, whereas a failure to begin the transaction
                            // goes to the main form.
                            GotoBackAuthoInfo();
                            return;
                        }
                    }
                    //执行例程 31D1
                    string vehicleOption = "31D1";
                    // The request is sent inside the still-open EMS transaction; the false
                    // argument is passed through to GALBERAHexa as is.
                    var hexaRes = VDSCore.MiddleWare.GALBERAHexa(emsFamily.Name, emsECU.Name, vehicleOption, false);
                    // When CheckHexaResult fails, this method shows no message of its own; it only
                    // closes the transaction and goes back.
                    if (MiddleWareHelper.CheckHexaResult(hexaRes, this.emsECU.Name) == false)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GotoBackAuthoInfo();
                        return;
                    }
                    // Success needs both a zero galberaResult and a reply text beginning with
                    // "71"; a zero result whose reply begins with any other two characters still
                    // takes this failure path.
                    if (hexaRes.galberaResult != 0 || !hexaRes.hexaString.StartsWith("71"))
                    {
                        // Here the transaction is ended before the message is shown, the reverse
                        // of the order used for message 3067.
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        // The message is the text UIChangeEMS2ECM returns for "EMS ", followed by
                        // strings 344 and 342 joined by a full-width stop.
                        VDSCenter.ShowVDSInfoBox(UIChangeEMS2ECM("EMS ") + VDS.Dico.VdsString.GetVdsString(344) + "。" + VDS.Dico.VdsString.GetVdsString(342));
                        GotoBackAuthoInfo();
                        return;
                    }

                    // The success path also closes the transaction before the result page is shown
                    // with string 1096.
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    GotoResultPage(VDS.Dico.VdsString.GetVdsString(1096));
                }
                finally
                {
                    // Runs on every exit from the try block, so the form is never left disabled by
                    // an early return.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        /// <summary>
        /// 新EMS,老GIM,BP11
        /// </summary>
        private void GimOldEmsNewForBP11()
        {
            // As in the MG3SW flow, SetGOENText runs before the tab check, so it applies whichever
            // stage follows.
            SetGOENText();
            // Stage one ends by selecting tabPageAuthorize, so the next call made while that tab
            // is selected runs the second branch below.
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VDS.Dico.VdsString.GetVdsString(1090));
                    // lblEorBTip2 is the progress text of tabPageEorB2, which is selected next;
                    // later steps in this stage overwrite it.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VDS.Dico.VdsString.GetVdsString(1033));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");

                    //读取配置文件
                    if (!ReadConfiguration())
                    {
                        // A failed configuration read shows string 954 and goes back, before any
                        // feature key or VIN is written.
                        VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VDS.Dico.VdsString.GetVdsString(1093));
                    // Only the EMS family is written here, through ConfigurationManage; the GIM is
                    // not written in this stage. The out value replaces the shared doc field.
                    if (!VDS.ProgramAndCode.ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc))
                    {
                        // The error text joins string 1091 and string 1052.
                        GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1091) + VDS.Dico.VdsString.GetVdsString(1052));
                        return;
                    }
                    // A fire cycle follows the write; if the device status is then false, the flow
                    // leaves for the main form without building a request code.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    // GoInitAuthoPage runs first, so the VIN label and request code set below are
                    // not overwritten by its setup.
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // random is a 14-digit local timestamp running from year to second, kept in
                    // the class field so that it is shared beyond this method.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The request code shown in txtApplyCodes is encoded from the VIN, the
                    // timestamp and the literal "1", so two requests made within the same second
                    // give the same code.
                    var res = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, res);
                    // Selecting the authorization tab completes stage one; the form is re-enabled
                    // in the finally block below.
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {

                // Stage two, run when the user proceeds from the authorization tab after stage one
                // has filled the VIN and request code.
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    // The save and export buttons for the request code are hidden so that they
                    // cannot be used while matching runs.
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    // CAController receives the value Authorize produces and is then passed to
                    // ImmoStep.
                    string CAController = "";
                    //授权
                    var authoriz = Authorize(out CAController);
                    // A failed authorization returns with no navigation from this method; the
                    // finally block still re-enables the form.
                    if(!authoriz)
                        return;
       
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1082));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //匹配
                    bool isFailure = false;
                    int immoFailure = 0;
                    // Pairs the new EMS with the existing GIM using IMMO1; the result comes back
                    // through three values: matched, isFailure and immoFailure.
                    var matched = ImmoStep(emsFamily, gimFamily, emsECU, gimECU, CAController, ImmoType.IMMO1, out isFailure, out immoFailure);
                    // isFailure is checked before matched, so it sends the user to the main form
                    // whatever matched holds.
                    if (isFailure)
                    {
                        GoToMainFrom();
                        return;
                    }
                    if (!matched)
                    {
                        // Any immoFailure other than 1 is turned into text and used as a string
                        // key, so immoFailure 5 shows string 1083 followed by GetVdsString("5");
                        // the value 1 leaves silently for the main form.
                        if (immoFailure != 1)
                        {
                            GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1083) + VDS.Dico.VdsString.GetVdsString(immoFailure.ToString()));
                            return;
                        }
                        else
                        {
                            GoToMainFrom();
                            return;
                        }
                    }
                    // A second fire cycle follows matching, and losing the device again ends at
                    // the main form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    //检查EMS ECU的Status
                    Thread.Sleep(5000);
                    // After the fixed 5-second pause, which blocks the calling thread, the
                    // progress text changes to string 1094 before the status check.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1094));
                    // times is read only on the non-IP22EUD path, where CheckStatusBP11 sets it.
                    var times = 0;
                    // The model name is compared exactly and case-sensitively; only "IP22EUD" uses
                    // CheckStatusECM, and its failure shows string 2622.
                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EUD"))
                    {
                        if (!CheckStatusECM(emsFamily, emsECU))
                        {
                            GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(2622));
                            return;
                        }
                    }
                    else
                    {
                        if (!CheckStatusBP11(emsFamily, emsECU, out times))
                        {
                            // A nonzero times goes back to the authorization info page, while zero
                            // shows error string 1095.
                            if (times != 0)
                            {
                                GotoBackAuthoInfo();
                                return;
                            }
                            else
                            {
                                GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1095));
                                return;
                            }
                        }
                    }
   
                   
                    // From here the DTCs are cleared on the EMS and then on the GIM, each inside
                    // its own transaction.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1035));
                    //读取DTC 然后清除,ems已匹配，重新开始事物
                    GALBERAResult beginT = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);//开始事物:ems
                    // A begin that fails its check closes the transaction and ends at the main
                    // form, as on every begin in this file.
                    if (MiddleWareHelper.CheckResult(beginT, this.emsECU.Name) == false)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // Unlike the MG3SW flow, a nonzero galberaResult does not abort here: the DTC
                    // clear is skipped, the transaction is closed and the flow moves on to the
                    // GIM.
                    if (beginT.galberaResult == 0)
                    {
                        // The third argument "test" is passed to GALBERAClearDTC as is.
                        GALBERAResult sDTC = VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name,"test");//清DTC
                        // The clear result is checked with CheckResultCTC rather than CheckResult;
                        // a failure closes the transaction and ends at the main form.
                        if (!MiddleWareHelper.CheckResultCTC(sDTC, this.emsECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    // The EMS transaction is closed before the GIM transaction opens, so only one
                    // ECU transaction is open at a time.
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    // Same begin, check, clear and end pattern as above, applied to the GIM.
                    GALBERAResult beginTGIM = VDSCore.MiddleWare.SAICECUBeginTransaction(gimFamily.Name, gimECU.Name);//开始事物:gim
                    if (MiddleWareHelper.CheckResult(beginTGIM, this.gimECU.Name) == false)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (beginTGIM.galberaResult == 0)
                    {
                        GALBERAResult sDTC = VDSCore.MiddleWare.GALBERAClearDTC(gimFamily.Name, gimECU.Name,"test");//GIM清DTC
                        if (!MiddleWareHelper.CheckResultCTC(sDTC, this.gimECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(gimFamily.Name, gimECU.Name);
                    // Both ECUs were handled, either cleared or skipped on a nonzero begin, so the
                    // flow reaches the result page with string 1096.
                    GotoResultPage(VDS.Dico.VdsString.GetVdsString(1096));
                }
                finally
                {
                    // Re-enables the form after stage two, whether it succeeded, failed or
                    // returned early.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        #endregion
        #region BP12 EOR
        /// <summary>
        /// 新的动力系统模块和车身控制模块(BP12)
        /// </summary>
        private void BcmNewEmsNewForBP12()
        {
            // SetENBNText runs before the tab check on every call.
            SetENBNText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);

                    // The main tip uses string 1078 rather than the 1090 used by the other flows
                    // in this file.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VDS.Dico.VdsString.GetVdsString(1078));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VDS.Dico.VdsString.GetVdsString(1033));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");

                    //读取配置文件
                    if (!ReadConfiguration())
                    {
                        // A failed configuration read shows string 954 and goes back before either
                        // ECU is written.
                        VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }
                    // The progress text changes to string 1081 before the two writes.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VDS.Dico.VdsString.GetVdsString(1081));
                    // Unlike the BP11 and old-BCM flows, this flow writes through
                    // ConfigurationManage_new, once for the EMS and once for the BCM.
                    bool emsWritten = VDS.ProgramAndCode.ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc);
                    // Both writes run even when the EMS write fails, and both write to doc, so
                    // afterwards doc holds the value from the BCM call.
                    bool bcmWritten = VDS.ProgramAndCode.ConfigurationManage_new.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc);
                    // Failure of either write shows string 1080 followed by 1052 and stops before
                    // the fire cycle.
                    if (!emsWritten || !bcmWritten)
                    {
                        GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1080) + VDS.Dico.VdsString.GetVdsString(1052));
                        return;
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // Same 14-digit timestamp and request code encoding as in the BP11 flow,
                    // stored in the shared random field.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    var res = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, res);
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
                    string CAController = "";
                    //授权
                    var authoriz = Authorize(out CAController);
                    if (!authoriz)
                        return;

                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1082));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //匹配EMS-BCM
                    bool isFailure = false;
                    int immoFailure = 0;
                    // The new EMS is paired with the BCM using IMMO3, whereas the old-BCM flow
                    // uses IMMO1 for the same pair.
                    var matched = ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, CAController, ImmoType.IMMO3, out isFailure, out immoFailure);
                    if (isFailure)
                    {
                        GoToMainFrom();
                        return;
                    }
                    if (!matched)
                    {
                        if (immoFailure != 1)
                        {
                            // As in the BP11 flow, an immoFailure other than 1 is used as a string
                            // key appended to string 1083; the value 1 leaves silently for the
                            // main form.
                            GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1083) + VDS.Dico.VdsString.GetVdsString(immoFailure.ToString()));
                            return;
                        }
                        else
                        {
                            GoToMainFrom();
                            return;
                        }
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    //检查EMS ECU的Status
                    Thread.Sleep(5000);
                    // The progress text is string 1085 here, where the other flows use 1094.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1085));

                    // IP22EUD vehicles use CheckStatusECM; other models use CheckStatusBP12, and
                    // both of their hard failures show string 1086.
                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EUD"))
                    {
                        if (!CheckStatusECM(emsFamily, emsECU))
                        {
                            GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1086));
                            return;
                        }
                    }
                    else
                    {
                        int times = 0;
                        if (!CheckStatusBP12(emsFamily, emsECU, out times))
                        {
                            // A nonzero times goes back to the authorization info page, while zero
                            // shows string 1086.
                            if (times != 0)
                            {
                                GotoBackAuthoInfo();
                                return;
                            }
                            else
                            {
                                GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1086));
                                return;
                            }
                        }
                    }

                    //Step 3: Learn and add the key to BCM
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1087));
                    // AddKeyLoop sets this value through its out parameter when it fails; it
                    // decides where the flow goes next.
                    int addKeyNeedToMainFrom = 0;
                    // Key learning runs only in this flow, after the EMS status check and before
                    // any DTC is cleared, using the BCM and the CAController from authorization.
                    if (!AddKeyLoop(bcmFamily, bcmECU, CAController, out addKeyNeedToMainFrom))
                    {
                        // As with the status checks, a nonzero addKeyNeedToMainFrom means a retry is
                        // possible and returns to the authorization page.
                        if (addKeyNeedToMainFrom != 0)
                        {
                            GotoBackAuthoInfo();
                            return;
                        }
                        else
                        {
                            // With a zero value, the flow calls GotoAuthoErrorInfo with string
                            // 1088 and then calls GotoBackAuthoInfo.
                            GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1088));
                            GotoBackAuthoInfo();
                            return;
                        }
                    }

                    // In this flow the BCM is cleared first and the EMS second, the reverse of the
                    // order in BcmOldEmsNewForBP12.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1035));
                    //清TroubleCode bcm
                    GALBERAResult beginTbcm = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                    // The BCM transaction follows the same begin, check, clear and end pattern as
                    // the DTC clears in the BP11 flow.
                    if (MiddleWareHelper.CheckResult(beginTbcm, this.bcmECU.Name) == false)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // A nonzero galberaResult skips the BCM clear without stopping the flow.
                    if (beginTbcm.galberaResult == 0)
                    {
                        GALBERAResult sDTC = VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name,"test");//清DTC
                        if (!MiddleWareHelper.CheckResultCTC(sDTC, this.bcmECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    // The BCM transaction is closed before the EMS transaction opens.
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    //清TroubleCode ems
                    GALBERAResult beginTGIM = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    // This begin is for the EMS, although its result is held in beginTGIM.
                    if (MiddleWareHelper.CheckResult(beginTGIM, this.emsECU.Name) == false)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    if (beginTGIM.galberaResult == 0)
                    {
                        GALBERAResult sDTC = VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name,"test");//清DTC
                        if (!MiddleWareHelper.CheckResultCTC(sDTC, this.emsECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    // Closes the EMS transaction before the result page is chosen.
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    // Only the exact model "IP22EUD" gets string 1089 alone; any other model gets
                    // 1089, a newline and 1644.
                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EUD"))
                    {
                        GotoResultPage(VDS.Dico.VdsString.GetVdsString(1089));
                    }
                    else
                    {
                        GotoResultPage(VDS.Dico.VdsString.GetVdsString(1089)+"\n"+VDS.Dico.VdsString.GetVdsString(1644));
                    }
                    
                }
                finally
                {
                    // Re-enables the form on every exit from stage two.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        /// <summary>
        /// 车身控制模块不换,新的动力系统模块(BP12)
        /// </summary>
        private void BcmOldEmsNewForBP12()
        {
            // SetENBOText runs before the tab check on every call.
            SetENBOText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VDS.Dico.VdsString.GetVdsString(1090));
                    // lblEorBTip2 starts with string 1033, the same text the other flows use, and
                    // changes to 1093 after the configuration read.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VDS.Dico.VdsString.GetVdsString(1033));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");

                    //读取配置文件
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VDS.Dico.VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VDS.Dico.VdsString.GetVdsString(1093));
                    // Unlike the new-BCM flow, only the EMS is written, through
                    // ConfigurationManage rather than ConfigurationManage_new.
                    if (!VDS.ProgramAndCode.ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc))
                    {
                        // The error text joins strings 1091 and 1052, the same as in the BP11
                        // flow.
                        GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1091) + VDS.Dico.VdsString.GetVdsString(1052));
                        return;
                    }
                    // A fire cycle follows the write; if the device status is false, no request
                    // code is built.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // Same timestamp and request code encoding as the other two-stage flows.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    var res = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, res);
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
                    string CAController = "";
                    //授权
                    var authoriz = Authorize(out CAController);
                    if (!authoriz)
                        return;

                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1082));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");

                    //匹配ems,bcm
                    bool isFailure = false;
                    int immoFailure = 0;
                    // The existing BCM takes the GIM's place as ImmoStep's partner ECU, with IMMO1
                    // as in the BP11 flow.
                    var matched = ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, CAController, ImmoType.IMMO1, out isFailure, out immoFailure);
                    if (isFailure)
                    {
                        GoToMainFrom();
                        return;
                    }
                    if (!matched)
                    {
                        if (immoFailure != 1)
                        {
                            // Same immoFailure handling: any value other than 1 becomes a message
                            // key, and 1 leaves silently for the main form.
                            GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1083) + VDS.Dico.VdsString.GetVdsString(immoFailure.ToString()));
                            return;
                        }
                        else
                        {
                            GoToMainFrom();
                            return;
                        }
                    }
                    // A second fire cycle follows matching, and losing the device ends at the main
                    // form.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        GoToMainFrom();
                        return;
                    }
                    //检查EMS ECU的Status
                    Thread.Sleep(5000);
                    // After the 5-second pause, the progress text uses string 1094, as in the BP11
                    // flow.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1094));
                    
                    if (VDSCenter.Vehicle.InternalModel.Equals("IP22EUD"))
                    {
                        // On IP22EUD a failed CheckStatusECM shows string 1086, while a
                        // CheckStatusBP12 failure with zero times shows string 1095.
                        if (!CheckStatusECM(emsFamily, emsECU))
                        {
                            GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1086));
                            return;
                        }
                    }
                    else
                    {
                        var times = 0;
                        if (!CheckStatusBP12(emsFamily, emsECU, out times))
                        {
                            // A nonzero times means the user is sent back to the authorization
                            // info page instead of the error page.
                            if (times != 0)
                            {
                                GotoBackAuthoInfo();
                                return;
                            }
                            else
                            {
                                GotoAuthoErrorInfo(VDS.Dico.VdsString.GetVdsString(1095));
                                return;
                            }
                        }
                    }

                   

                    // No key learning happens here, because the BCM is kept; the flow goes
                    // straight to clearing DTCs, EMS first and then BCM.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VDS.Dico.VdsString.GetVdsString(1035));
                    //清TroubleCode ems
                    GALBERAResult beginTGIM = VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name);
                    // The EMS transaction follows the begin, check, clear and end pattern; its
                    // result is held in beginTGIM.
                    if (MiddleWareHelper.CheckResult(beginTGIM, this.emsECU.Name) == false)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // A nonzero galberaResult skips the EMS clear but still closes the transaction
                    // and continues to the BCM.
                    if (beginTGIM.galberaResult == 0)
                    {
                        GALBERAResult sDTC = VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name,"test");//清DTC
                        if (!MiddleWareHelper.CheckResultCTC(sDTC, this.emsECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    // The EMS transaction is closed before the BCM transaction opens, so the two
                    // never overlap.
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);

                    //清TroubleCode bcm
                    GALBERAResult beginTbcm = VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name);
                    if (MiddleWareHelper.CheckResult(beginTbcm, this.bcmECU.Name) == false)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                        GoToMainFrom();
                        return;
                    }
                    // Same skip-on-nonzero rule for the BCM clear.
                    if (beginTbcm.galberaResult == 0)
                    {
                        GALBERAResult sDTC = VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name,"test");//清DTC
                        if (!MiddleWareHelper.CheckResultCTC(sDTC, this.bcmECU.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                            GoToMainFrom();
                            return;
                        }
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    // The result page shows string 1096, the same text as the BP11 and MG3SW
                    // flows.
                    GotoResultPage(VDS.Dico.VdsString.GetVdsString(1096));
                }
                finally
                {
                    // Re-enables the main form after stage two, whatever path was taken.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        #endregion
    }
}
