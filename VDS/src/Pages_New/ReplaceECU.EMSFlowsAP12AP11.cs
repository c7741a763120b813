/*
 * Runs the two-click immobilizer matching flows used after an EMS, a BCM or both have been
 * replaced, with one private method per replacement case and platform on the ReplaceECU control.
 * Each method is entered again on every click and branches on the selected tab. On tabPageEorB1 it
 * reads the configuration, looks up the feature key and VIN for the replaced family, runs an
 * ignition cycle and shows a request code built from the VIN and a timestamp, then switches to
 * tabPageAuthorize. On tabPageAuthorize it gets a key from Authorize and passes it to ImmoStep
 * with a case-specific ImmoType, then checks EMS status and adds keys on the BCM as the case
 * needs, clears DTCs and shows the result page. The stages share instance fields such as random,
 * _vin, _featureKey, doc and the family and ECU objects, and the whole form is disabled during
 * each stage and re-enabled in a finally block.
 */
using VDS.Tips;
using NLog;
using SYMELOR.Support.Tools;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Security.Cryptography;
using VDS.ProgramAndCode;
using VDS.Dico;
using VDS.Utils;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Units;
using VDS.Common;
using VDS.Common.Resources;
using VDS.Common.Tools;
using VDS.Common.API;
using VDS.Common.API.Diag;
using GALBERA.DataTypes.Asdus;
using TELDAREL.Wrapper;
using System.Runtime.InteropServices.ComTypes;
using Image = System.Drawing.Image;
using VDSCommon;
using VDS.Pages.Upgrade;
using SecurityHelper = VDS.Utils.SecurityHelper;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        /// <summary>
        /// 更换了旧EMS，新BCM，AP1.2以及以上平台
        /// </summary>
        private void BcmOldEmsNewForAP12()
        {
            // Runs on every entry, before the tab check, so this case's labels are set whichever
            // stage follows.
            SetENBOText();
            // First stage: everything in this branch prepares the request code the user needs
            // before authorization can happen.
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    // Locks the whole main form so no other navigation can start while diagnostics
                    // run; the finally block below unlocks it on every exit, including each early
                    // return.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1090u));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033u));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    // Switches to the progress page before the configuration read, so the tip
                    // texts set just above are visible while it runs.
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    // A failed configuration read shows an info box and steps back, instead of
                    // ending on the error page used for the later failures.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954u));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1093u));
                    // Only the EMS family is looked up, since the EMS is the new unit in this
                    // case; the call fills the doc field through its out parameter.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc))
                    {
                        // The error text is two resource strings joined: a case-specific prefix
                        // and a suffix shared with the other flows.
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1091u) + VdsString.GetVdsString(1052u));
                        return;
                    }
                    // An ignition cycle follows the lookup; if the device status is false
                    // afterwards the method returns without a message, leaving the progress page
                    // up and the form re-enabled by finally.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // Kept in a field so the value outlives this click; the format gives 14
                    // digits, year first down to seconds, so two requests in the same second get
                    // the same string.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The request code combines the VIN with that timestamp, and txtApplyCodes
                    // shows it so the user can obtain the authorization.
                    string requestCode = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, requestCode);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
                // Ends this click; without it the check below could see the tab just selected and
                // run the authorization stage in the same call.
                return;
            }
            // Second stage, reached on a later click once the authorize page is showing.
            if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    // The save and export buttons are hidden for the rest of this stage; nothing
                    // in this method shows them again.
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    string key = "";
                    // Authorize supplies the key used by ImmoStep; on failure this method returns
                    // without showing a message of its own.
                    if (!Authorize(out key))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082u));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    // BcmOldEmsNewApAA selects the matching variant for this case; busAuthFlag and
                    // errorCode only matter when the call returns false.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, key, ImmoType.BcmOldEmsNewApAA, out var busAuthFlag, out var errorCode))
                    {
                        // A specific error text is shown only when errorCode is not 1 and
                        // busAuthFlag is false, and it is looked up by the code's decimal string,
                        // so errorCode 5 reads resource "5"; errorCode 1, or any code with
                        // busAuthFlag true, gets the generic 1084 text instead.
                        if (errorCode != 1 && !busAuthFlag)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(errorCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(1084u));
                        }
                        return;
                    }
                    // A second ignition cycle follows matching, and it must leave the device
                    // status true before the EMS is checked.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1094u));
                    // CheckStatusAP12 examines the EMS after matching; a false result ends on the
                    // error page with this case's message.
                    if (!CheckStatusAP12(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1095u));
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035u));
                    // DTCs are cleared only when the transaction opens with galberaResult 0, while
                    // the end call sits outside the if so it runs either way.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, true).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    // Reached only when every earlier step has succeeded.
                    GotoResultPage(VdsString.GetVdsString(1096u));
                }
                catch (NegativeResponseException ex)
                {
                    // A negative response from any ECU call in this stage ends on the error page
                    // with the exception's message; any other exception propagates after finally
                    // runs.
                    GotoAuthoErrorInfo(ex.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// 更换了旧BCM，新EMS，AP1.2以及以上平台
        /// </summary>
        private void BcmNewEmsOldForAP12()
        {
            // Sets the labels for this case; apart from strings, family and ImmoType, the first
            // stage has the same steps as BcmOldEmsNewForAP12.
            SetEOBNText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1097u));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033u));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954u));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1322u));
                    // Here the BCM family is looked up, since the BCM is the replaced unit in this
                    // case.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1323u) + VdsString.GetVdsString(1052u));
                        return;
                    }
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // Same timestamp-based request code as the other flows, written to the shared
                    // random field.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string requestCode = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, requestCode);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
                // Stops here so the authorization branch only runs on a later click.
                return;
            }
            if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    string key = "";
                    if (!Authorize(out key))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082u));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    // AbOldBcmNewEmsApAA is the variant for this case; unlike the EMS-new flows,
                    // no ignition cycle or EMS status check follows matching.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, key, ImmoType.AbOldBcmNewEmsApAA, out var busAuthFlag, out var errorCode))
                    {
                        if (errorCode != 1 && !busAuthFlag)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(errorCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(1084u));
                        }
                        return;
                    }
                    // The BCM key step comes directly after a successful ImmoStep.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1087u));
                    // AddKeyLoop runs on the BCM with the same key, and reports loopCount through
                    // an out parameter.
                    if (!AddKeyLoop(bcmFamily, bcmECU, key, out var loopCount))
                    {
                        // Whatever loopCount holds, a failure returns to the startup page and
                        // calls UILogicOfProgramAndCode with true before leaving.
                        if (loopCount != 0)
                        {
                            GotoStartup();
                        }
                        GotoStartup();
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return;
                    }
                    // Progress text 1035 appears only when the BCM transaction opens with
                    // galberaResult 0; the end call still runs if it does not.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, true).galberaResult == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035u));
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    // The result text differs from the EMS-new cases.
                    GotoResultPage(VdsString.GetVdsString(1098u));
                }
                catch (NegativeResponseException ex)
                {
                    // Negative responses from ImmoStep, AddKeyLoop or the DTC calls all end here.
                    GotoAuthoErrorInfo(ex.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// 更换了BCM,EMS,并且为新BCM,新EMS，AP1.1以及以上平台
        /// </summary>
        private void BcmNewEmsNewForAP11()
        {
            // Both units are new in this case, so both families are checked and both ECUs have
            // DTCs cleared.
            SetENBNText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    // The exit and next buttons are disabled before any ECU work, so a second
                    // click cannot re-enter this stage.
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1078u));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033u));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954u));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1081u));
                    // The two lookups are separate statements, so the BCM call runs even if the
                    // EMS call fails, and doc ends up holding the BCM call's output.
                    bool writeFeatureEMSFlag = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc);
                    bool writeFeatureBCMFlag = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc);
                    // Either lookup failing stops the flow with one combined message, which does
                    // not say which family failed.
                    if (!(writeFeatureEMSFlag && writeFeatureBCMFlag))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1080u) + VdsString.GetVdsString(1052u));
                        return;
                    }
                    // Like the single-unit flows, a false device status after the ignition cycle
                    // ends the stage silently.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // Field written here for the later authorization click.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string requestCode = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, requestCode);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
                return;
            }
            if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    string key = "";
                    // Without a key none of the later steps can run, so a failed Authorize ends
                    // the stage.
                    if (!Authorize(out key))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082u));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    // EorBNewEmsNewApAA selects the variant for both units being new.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, key, ImmoType.EorBNewEmsNewApAA, out var busAuthFlag, out var errorCode))
                    {
                        if (errorCode != 1 && !busAuthFlag)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(errorCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(1084u));
                        }
                        return;
                    }
                    // Order in this case: ignition cycle, EMS status check, then BCM key adding,
                    // each of which must succeed before the next starts.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1085u));
                    // Uses message 1086 on failure, not the 1095 used by the EMS-only cases.
                    if (!CheckStatusAP12(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1086u));
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1087u));
                    // Unlike the BCM-only flows, a failure steps back to the authorization info
                    // only when loopCount is nonzero; with loopCount 0 it returns and leaves the
                    // current page in place.
                    if (!AddKeyLoop(bcmFamily, bcmECU, key, out var loopCount))
                    {
                        if (loopCount != 0)
                        {
                            GotoBackAuthoInfo();
                        }
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035u));
                    // BCM DTCs are cleared first, then EMS; each begin and end pair is separate,
                    // so a BCM transaction that fails to open does not skip the EMS one.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, true).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, true).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    // Reached only after both ECUs have been through the DTC step.
                    GotoResultPage(VdsString.GetVdsString(1089u));
                }
                catch (NegativeResponseException ex)
                {
                    // A negative response at any point, including between the two DTC clears,
                    // skips the rest and ends on the error page.
                    GotoAuthoErrorInfo(ex.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// 更换了旧EMS，新BCM，并且为旧BCM，新EMS，AP1.1以及以上平台
        /// </summary>
        private void BcmOldEmsNewForAP11()
        {
            // Runs the same steps, strings and ImmoType as BcmOldEmsNewForAP12, so the two behave
            // differently only if one of them is edited.
            SetENBOText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1090u));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033u));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    // Same handling as in the other flows: an info box and a step back rather than
                    // the error page.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954u));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1093u));
                    // The EMS family is the one looked up, since the EMS is the new unit in this
                    // case.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1091u) + VdsString.GetVdsString(1052u));
                        return;
                    }
                    // Ignition cycle before the request code; a false device status ends this
                    // click without a message.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // Overwrites any timestamp left from an earlier run, so each new first stage
                    // yields a fresh request code.
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    string requestCode = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, requestCode);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
                // Keeps the first and second stages on separate clicks.
                return;
            }
            if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    string key = "";
                    // The second stage starts only after Authorize returns true with a key.
                    if (!Authorize(out key))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082u));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    // Same BcmOldEmsNewApAA variant as the AP12 method.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, key, ImmoType.BcmOldEmsNewApAA, out var busAuthFlag, out var errorCode))
                    {
                        // Same error mapping as elsewhere: errorCode 3 with busAuthFlag false
                        // reads resource "3", while errorCode 1 always gets the generic text.
                        if (errorCode != 1 && !busAuthFlag)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(errorCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(1084u));
                        }
                        return;
                    }
                    // The ignition cycle must succeed before the EMS status check.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1094u));
                    // A failed status check on the new EMS ends the flow before any DTCs are
                    // cleared.
                    if (!CheckStatusAP12(emsFamily, emsECU))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1095u));
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035u));
                    // The EMS is the only ECU cleared in this case.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, true, true).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    // Result text shared with the AP12 version of this case.
                    GotoResultPage(VdsString.GetVdsString(1096u));
                }
                catch (NegativeResponseException ex)
                {
                    // Negative responses from ImmoStep, CheckStatusAP12 or the DTC calls end here
                    // with the response text.
                    GotoAuthoErrorInfo(ex.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }

        /// <summary>
        /// 更换了旧BCM，新EMS，并且为新BCM，旧EMS，AP1.1以及以上平台
        /// </summary>
        private void BcmNewEmsOldForAP11()
        {
            // Mirrors BcmNewEmsOldForAP12 step for step, including its strings and ImmoType.
            SetEOBNText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, VdsString.GetVdsString(1097u));
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1033u));
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    // The configuration read must succeed before any feature key lookup.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954u));
                        GotoBackAuthoInfo();
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(1322u));
                    // Looks up the BCM family, the replaced unit in this case.
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc))
                    {
                        GotoAuthoErrorInfo(VdsString.GetVdsString(1323u) + VdsString.GetVdsString(1052u));
                        return;
                    }
                    // The ignition cycle and device status check come before the request code is
                    // built.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    GoInitAuthoPage();
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // Same request-code construction as in every other first stage, with the
                    // timestamp kept in the random field for later.
                    string requestCode = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, requestCode);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
                // Prevents the authorize branch from running in this same call.
                return;
            }
            if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    string key = "";
                    // An empty or failed authorization ends this stage without reaching ImmoStep.
                    if (!Authorize(out key))
                    {
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1082u));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    // Same matching variant as the AP12 method for this case; no ignition cycle
                    // follows it.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, key, ImmoType.AbOldBcmNewEmsApAA, out var busAuthFlag, out var errorCode))
                    {
                        if (errorCode != 1 && !busAuthFlag)
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(errorCode.ToString()));
                        }
                        else
                        {
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083u) + VdsString.GetVdsString(1084u));
                        }
                        return;
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1087u));
                    // Keys are added on the BCM right after matching, using the authorization key.
                    if (!AddKeyLoop(bcmFamily, bcmECU, key, out var loopCount))
                    {
                        // Whatever the count, a failure leads back to the startup page and calls
                        // UILogicOfProgramAndCode with true.
                        if (loopCount != 0)
                        {
                            GotoStartup();
                        }
                        GotoStartup();
                        TabLogicJumpHelper.UILogicOfProgramAndCode(true);
                        return;
                    }
                    // Only the BCM is cleared here; the 1035 progress text is set only when the
                    // transaction opens.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, true, true).galberaResult == 0)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, VdsString.GetVdsString(1035u));
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    // Runs whether or not the transaction opened, so the BCM session is always
                    // ended.
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);
                    GotoResultPage(VdsString.GetVdsString(1098u));
                }
                catch (NegativeResponseException ex)
                {
                    // A negative response from any ECU call in this stage ends on the error page
                    // with the exception's message.
                    GotoAuthoErrorInfo(ex.Message);
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
    }
}
