/*
 * Runs airbag-module replacement and calibration flows for the ReplaceECU page over the diagnostic
 * middleware. Each flow opens an ECU transaction and unlocks the ECU through seed/key security
 * access. It then checks or writes identification and configuration data, clears and rereads
 * trouble codes, and starts the calibration routine, reporting every outcome through
 * GotoMessageInfo. replaceSRS_FlowB takes its security settings and accepted hardware numbers from
 * srsReplaceInfo, while the AP11 and EP11 flows use fixed seed/key settings. GotoReplaceSRS_AP11
 * and GotoReplaceSRS_EP11 choose a flow from srsReplaceInfo.ProcessFlow and start it on a thread
 * recorded in VDSCore.ListThread. While a flow runs the main form is disabled, and each flow's
 * finally block enables it again.
 */
using System;
using VDS.Ctrls;
using VDS.Utils;
using VDS.CarsInfo;
using VDS.Forms;
using System.Threading;
using VDS.Dico;
using VDS.Communication.Device;
using System.Windows.Forms;
using VDS.Authority;
using VDS.Common.Forms;
using VDS.Units;


namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        #region 乘客气囊
        /// <summary>
        /// Calibrates the SDM airbag module with settings from srsReplaceInfo. The steps are:
        /// unlock, hardware check, configuration read, fire cycle, a second transaction and unlock,
        /// clear and reread codes, start the routine, wait, then fetch and map the routine status.
        /// Each failing step ends the transaction and shows a message built from VdsString ids,
        /// then returns.
        /// </summary>
        private void replaceSRS_FlowB()
        {
            // Declared outside the try block so that the NegativeResponseException handler can end
            // the transaction on this family.
            Units.Family family = null;
            String resultMsg = "";
            try
            {
                GotoInitPage();
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                // The family is fixed to "SDM" here, whereas the AP11 and EP11 flows look it up
                // through currentFamily.Name.
                family = VDSCenter.Vehicle["SDM"];
                Units.ECU ecu = family.ActionEcu;
                // The result of this first transaction is not checked. The later BeginTransaction
                // after the fire cycle is checked.
                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name, true);
                // Copies the configured seed/key settings into a new object. The same object is
                // applied again after the second BeginTransaction.
                Units.SecurityProperty securityProperty = new Units.SecurityProperty
                {
                    Name = srsReplaceInfo.SecurityProperty.Name,
                    Logic = srsReplaceInfo.SecurityProperty.Logic,
                    SeedLength = srsReplaceInfo.SecurityProperty.SeedLength,
                    SendKey = srsReplaceInfo.SecurityProperty.SendKey,
                    ReqSeed = srsReplaceInfo.SecurityProperty.ReqSeed,
                    AlgorithmNum = srsReplaceInfo.SecurityProperty.AlgorithmNum
                };

                family.ActionEcu.SetSecurityProperty(securityProperty);
                // If seed/key access is refused, the flow shows string 1053 followed by 392 and
                // closes the transaction.
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(392));
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return;
                }
                GALBERAHexaResult hexaResult = new GALBERAHexaResult();

                //检查硬件版本
                string ecuCheckHardwareVersion = string.Empty;

                // Reads the HardwareVersionNumber parameter. On success only the first inner value
                // of the first parameter entry is used as the ECU hardware version.
                GALBERAReadParameterResult res = VDSCore.MiddleWare.GALBERAReadParameter(family.Name, family.ActionEcu.Name, "HardwareVersionNumber");
                if (res.galberaResult == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS
                        && res.vecArrayParamId != null)
                {
                    ecuCheckHardwareVersion = res.vecArrayParamId[0].vecArrayParamIdInner[0].typeConvert;
                }
                // The flow goes on only when the ECU reported a non-empty version that
                // srsReplaceInfo.HardwareNumber contains. A failed read leaves the version empty,
                // so it also lands here.
                if (!srsReplaceInfo.HardwareNumber.Contains(ecuCheckHardwareVersion) || ecuCheckHardwareVersion == string.Empty)
                {
                    GotoMessageInfo(VdsString.GetVdsString(424) + "。" + VdsString.GetVdsString(199));
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                // Configuration must be read before anything is written. On failure an info box is
                // shown and the error page is opened.
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }

                // The exit button stays hidden from here until the finally block shows it again.
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1051));
                // Fetches the data to write for the SDM family from _featureKey and _vin, storing
                // the result in the doc field through the out parameter.
                if (!ProgramAndCode.ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel,"SDM", _featureKey, _vin, out doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1052));
                    return;
                }

                // After the fire cycle the flow returns without a message if the device is not
                // ready. The finally block still restores the form and buttons.
                Tips.FireCycle.DoFireCycle();
                if (!VDSCore.DeviceStatus)
                {
                    return;
                }
                // Opens a new transaction and checks it. Any result other than success ends the
                // flow with string 711.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true).galberaResult != (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }
                // Security access is repeated with the same property on the new transaction before
                // any codes are cleared.
                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(392));
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                //检查是否清除DTC失败
                if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(family.Name, ecu.Name, "test"),ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(778));
                    return;
                }

                //检查是否读取DTC码失败
                GALBERAReadDTCResult readDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, ecu.Name, true, true);
                // A failed code read is routed to GO27Fmain instead of a message page.
                if (!MiddleWareHelper.CheckResddtcResult(readDTCResult,ecu.Name))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GO27Fmain();
                    return;
                }

                //检查是否有故障码存在
                if (readDTCResult.vecArrayDTCInfo != null && readDTCResult.vecArrayDTCInfo.Length > 0)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(2125));
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1057));

                // Starts the calibration routine with a UDS routine-control request. The reply is
                // checked just below.
                GALBERAHexaResult resultZ = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101E201", false);

                // The reply is compared upper-cased, and this exception applies only when
                // InternalModel starts with "IP2". Every other vehicle or reply goes through
                // CheckHexaResult.
                if (VDSCenter.Vehicle.InternalModel.StartsWith("IP2") && !string.IsNullOrEmpty(resultZ.hexaString) && resultZ.hexaString.ToString().ToUpper().StartsWith("7F3122"))
                {
                    //这里是_IP2  SRS校正响应期望超时为7F3122
                }
                else
                {
                    string msg = "";
                    //检查是否返回7F
                    if (!MiddleWareHelper.CheckHexaResult(resultZ, family.ActionEcu.Name, family.Name, out msg))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.ActionEcu.Name, family.Name);
                        // The thrown exception is handled by the NegativeResponseException catch
                        // below, which shows the message box and message page.
                        throw new NegativeResponseException(msg, resultZ.hexaString.ToString());
                    }
                }

                // Gives the routine six seconds to run before its results are requested.
                System.Threading.Thread.Sleep(6000);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1924));

                string sendRtNumPam = "3103E201";

                // Requests the routine results and expects a reply starting with "7103E2". The
                // reply comes back in hexaResult, and on failure resultMsg carries the reason that
                // is shown.
                if (!Shortcut.ShortcutTCUTest.SendRequest(family, sendRtNumPam, "7103E2", out hexaResult, out resultMsg))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + resultMsg);
                    return;
                }

                string messagePrefix = VdsString.GetVdsString(2222);
                string message = "";
                // The calibration status byte is the fifth byte of the reply: hex characters 8-9
                // after "7103E2" plus the one-byte routine suffix, so "7103E20101" yields "01".
                // Replies shorter than 10 characters end the flow here, as in the EP11 flow.
                if (hexaResult.hexaString.Length < 10)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1062));
                    return;
                }
                // Status mapping: "01" clears the codes again and gives string 1063 alone. "00"
                // and "02" through "0A" give string 2222 followed by strings 1064 to 1073. Any
                // other value leaves message empty.
                string zcqk = hexaResult.hexaString.Substring(8, 2);
                switch (zcqk)
                {
                    case "01":
                        ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                        if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(family.Name, ecu.Name, "test"), ecu.Name))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(778));
                            return;
                        }

                        message = VdsString.GetVdsString(1063);
                        break;
                    case "00":
                        message = messagePrefix + VdsString.GetVdsString(1064);
                        break;
                    case "02":
                        message = messagePrefix + VdsString.GetVdsString(1065);
                        break;
                    case "03":
                        message = messagePrefix + VdsString.GetVdsString(1066);
                        break;
                    case "04":
                        message = messagePrefix + VdsString.GetVdsString(1067);
                        break;
                    case "05":
                        message = messagePrefix + VdsString.GetVdsString(1068);
                        break;
                    case "06":
                        message = messagePrefix + VdsString.GetVdsString(1069);
                        break;
                    case "07":
                        message = messagePrefix + VdsString.GetVdsString(1070);
                        break;
                    case "08":
                        message = messagePrefix + VdsString.GetVdsString(1071);
                        break;
                    case "09":
                        message = messagePrefix + VdsString.GetVdsString(1072);
                        break;
                    case "0A":
                        message = messagePrefix + VdsString.GetVdsString(1073);
                        break;
                }

                // zcqk always has two characters after the length check, so GotoMessageInfo is the
                // branch taken.
                if (zcqk == "")
                {
                    GotoSRSCorrectPage();
                }
                else
                {
                    GotoMessageInfo(message);
                }

                // The status message is shown and the transaction is closed before returning.
                GotoMessageInfo(message);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return;

            }
            catch (NegativeResponseException exKwpNR)
            {
                // The using block disposes the box after showTransparentForm returns.
                using (MyMessageBox2 box = new MyMessageBox2(exKwpNR.Message))
                {
                    MyFlatForm.showTransparentForm(box);
                }
                // The negative-response text is also put on the message page before the
                // transaction ends.
                GotoMessageInfo(exKwpNR.Message);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return;
            }
            finally
            {
                // Runs on every exit path, including early returns and the exception path, so the
                // form and buttons are never left disabled or hidden.
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            }
        }
        #endregion

        #region 驾驶气囊
        /// <summary>
        /// AP11流程的安全气囊校正程序
        /// </summary>
        private void replaceSRS_AP11()
        {
            // Kept outside the try block so that the general exception handler can check it for
            // null before ending the transaction.
            Units.Family family = null;


            // Reused for each hexa request in the loops below. Each check reads the most recent
            // reply.
            GALBERAHexaResult hexaResult = null;
            try
            {
                #region 初始化
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                // The family is looked up by the name of the currently selected family.
                family = VDSCenter.Vehicle[currentFamily.Name];
                Units.ECU ecu = family.ActionEcu;

                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                // In this flow the configuration is read before any transaction is opened.
                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }

                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name, true, true);
                // Fixed seed/key settings for this flow. They differ from the EP11 flow only in
                // AlgorithmNum.
                Units.SecurityProperty securityProperty = new Units.SecurityProperty
                {
                    Name = "SeedKeySRS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 36
                };

                family.ActionEcu.SetSecurityProperty(securityProperty);
                // A refused seed/key shows only string 392, without the 1053 prefix used by the
                // other flows.
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoMessageInfo(VdsString.GetVdsString(392));
                    return;
                }
                #endregion


                //先清除dtc code，再读下故障码，如果还有故障码就继续清CODE
                for (uint i = 1; i <= 2; i++)
                {
                    // Each pass clears and then reads codes. The loop breaks on a successful read
                    // with no codes. A failed read ends with string 236. If codes remain after the
                    // second clear (j == 2), the flow ends with string 778. For example, codes on
                    // j=1 trigger one more clear, and codes again on j=2 stop the flow.
                    for (uint j = 1; j <= 2; j++)
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                        VDSCore.MiddleWare.GALBERAClearDTC(family.Name, ecu.Name, "test");

                        GALBERAReadDTCResult readDTCResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, ecu.Name);

                        if (readDTCResult.galberaResult == (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
                        {
                            if (readDTCResult.vecArrayDTCInfo == null || readDTCResult.vecArrayDTCInfo.Length == 0)
                            {
                                break;
                            }
                        }
                        else
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GotoMessageInfo(VdsString.GetVdsString(236));
                            return;
                        }
                        if (j == 2)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GotoMessageInfo(VdsString.GetVdsString(778));
                            return;
                        }
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1387));
                    // Reads data identifier F190, the same identifier the VIN is written to below.
                    // A reply starting with "7F22" is a UDS negative response to the read.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22F190", true, true);
                    if (hexaResult.hexaString.StartsWith("7F22"))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1388));
                        return;
                    }
                    string ecuVin = null;

                    // Skips the six-character "62F190" echo and takes the next 34 hex characters.
                    // A reply shorter than 40 characters makes Substring throw, which the general
                    // catch handles.
                    ecuVin = hexaResult.hexaString.Substring(6, 34);
                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1389));
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "225203", true, true);
                    if (hexaResult.hexaString.StartsWith("7F22"))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(344));
                        return;
                    }
                    string configState = null;

                    // Takes the one data byte that follows the six-character "625203" echo.
                    configState = hexaResult.hexaString.Substring(6, 2);
                    // ecuVin is always non-null after Substring, so configState alone decides.
                    // "55" skips the VIN write, and any other value rewrites the VIN.
                    if (ecuVin != null && configState == "55")
                    {

                    }
                    else
                    {
                        // Writes _vin and reads it back, breaking when the 34 characters after the
                        // echo match the written hex. A third attempt (j > 2) ends with string
                        // 1421, so at most two writes are made.
                        for (uint j = 1; ; j++)
                        {
                            if (j > 2)
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                GotoMessageInfo(VdsString.GetVdsString(1421));
                                return;
                            }
                            ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1390));
                            // The write reply is not checked here. The read-back below decides
                            // whether the write took effect.
                            VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2EF190" + VDSCenter.Str2Hex(_vin).ToUpper(), false);

                            ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1387));
                            hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22F190", true, true);

                            if (hexaResult.hexaString.StartsWith("7F22"))
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                GotoMessageInfo(VdsString.GetVdsString(1388));
                                return;
                            }
                            if (hexaResult.hexaString.Substring(6, 34) == VDSCenter.Str2Hex(_vin).ToUpper())
                            {
                                break;
                            }
                        }
                    }
                    // Writes "55" to identifier 5203 and reads it back until the reply starts with
                    // "62520355". At most two writes are made before the flow ends with string
                    // 1391.
                    for (uint j = 1; ; j++)
                    {
                        if (j > 2)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GotoMessageInfo(VdsString.GetVdsString(1391));
                            return;
                        }
                        ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1392));
                        VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2E520355", false);
                        ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1389));
                        hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "225203", true, true);
                        if (hexaResult.hexaString.StartsWith("7F22"))
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GotoMessageInfo(VdsString.GetVdsString(344));
                            return;
                        }
                        if (hexaResult.hexaString.StartsWith("62520355"))
                        {
                            break;
                        }
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1422));
                    // A "7F2E" reply is the negative response to this write. It ends the flow with
                    // string 1423.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2E5200A5", true, true);
                    if (hexaResult.hexaString.StartsWith("7F2E"))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1423));
                        return;
                    }

                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1424));
                    // Reads identifier 5200 back to confirm the value written just above.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "225200", true, true);
                    if (hexaResult.hexaString.StartsWith("7F22"))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1425));
                        return;
                    }
                    // A matching read-back ends the outer loop with success. Otherwise the first
                    // pass repeats everything, including clearing codes.
                    if (hexaResult.hexaString.StartsWith("625200A5"))
                    {
                        break;
                    }

                    // A failed read-back on the second outer pass ends the flow with string 1386.
                    if (i == 2)
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1386));
                        return;
                    }
                }
                // Success shows the same string 1063 that the calibration flows use for status
                // "01".
                string msg = VdsString.GetVdsString(1063);
                GotoMessageInfo(msg);
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return;
            }
            catch (NegativeResponseException ex)
            {
                // A negative response only shows its message here. The finally block restores the
                // UI.
                GotoMessageInfo(ex.Message);
                return;
            }
            catch (Exception ex)
            {
                // Any other exception, such as a Substring call on a short reply, closes the
                // transaction if the family and ECU were resolved, then shows the exception text.
                if (family != null && family.ActionEcu != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                }
                GotoMessageInfo(ex.Message);
                return;
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            }
        }

        private void GotoReplaceSRS_AP11()
        {

            // Stays null for unlisted ProcessFlow values, so no thread is started for them.
            Thread thdReplaceSrs = null;
            switch (this.srsReplaceInfo.ProcessFlow)
            {
                // "AP11", an empty value, "AP13_NSE" and "AP13_SGE" all run replaceSRS_AP11.
                // "AP12" runs replaceSRS_AP12.
                case "AP11":
                case "":
                case "AP13_NSE":
                case "AP13_SGE":

                    thdReplaceSrs = new Thread(replaceSRS_AP11);
                    break;
                case "AP12":
                    thdReplaceSrs = new Thread(replaceSRS_AP12);
                    break;
                default:

                    break;
            }

            if (thdReplaceSrs != null)
            {
                // A foreground thread keeps the process running until the flow ends. The thread is
                // recorded in VDSCore.ListThread.
                thdReplaceSrs.IsBackground = false;
                thdReplaceSrs.Start();
                VDSCore.ListThread.Add(thdReplaceSrs);
            }
        }
        /// <summary>
        /// EP11气囊校准程序
        /// </summary>
        private void replaceSRS_EP11()
        {
            // Kept outside the try block; only the security and routine steps below use it.
            Units.Family family = null;
            try
            {
                GotoInitPage();
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                family = VDSCenter.Vehicle[currentFamily.Name];
                Units.ECU ecu = family.ActionEcu;

                // This first transaction is used only for unlocking and is ended after the unlock.
                // A new one is opened after the fire cycle.
                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, ecu.Name, true, true);
                // Same settings as the AP11 flow except AlgorithmNum, which is 13 here.
                Units.SecurityProperty securityProperty = new Units.SecurityProperty
                {
                    Name = "SeedKeySRS",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 13
                };

                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(392));
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                // Closes the unlock transaction before the configuration is read and the fire
                // cycle runs.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);

                if (!ReadConfiguration())
                {
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                    GotoErrorInfo();
                    return;
                }

                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, false);
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1051));
                // Uses the selected family's name where FlowB passes "SDM".
                if (!ProgramAndCode.ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel,currentFamily.Name,_featureKey, _vin, out doc))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, ecu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1052));
                    return;
                }

                // After the fire cycle the flow returns without a message when the device is not
                // ready.
                Tips.FireCycle.DoFireCycle();
                if (!VDSCore.DeviceStatus)
                {
                    return;
                }
                // The reopened transaction must succeed. On failure it is closed and string 711 is
                // shown after 1053.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, true).galberaResult != (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(711));
                    return;
                }
                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(392));
                    return;
                }
                // Reads identifier B001 as a precondition for calibration. A failed or empty read
                // shows string 711.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B001", true, true);
                if (hexaResult.galberaResult != (int)MiddleWareErrorCode.GALBERA_ERRORCODE__GALBERA_RESULT_SUCCESS || hexaResult.hexaString == "")
                {
                    GotoMessageInfo(VdsString.GetVdsString(711));
                    return;
                }
                // Any "7F" negative reply is turned into text by getSevenFErrorInfo.
                if (hexaResult.hexaString.StartsWith("7F"))
                {
                    GotoMessageInfo(MiddleWareHelper.getSevenFErrorInfo(hexaResult.hexaString));
                    return;
                }

                // Only a positive "62B001" reply leads to calibration. Any other reply ends with
                // string 1925.
                if (hexaResult.hexaString.StartsWith("62B001"))
                {

                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                    //清码
                    if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(family.Name, ecu.Name, "test"), ecu.Name))
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        // A failed clear goes to GO27Fmain instead of a message page.
                        GO27Fmain();
                        return;
                    }
                    //存在性检查
                    VDSCore.MiddleWare.GALBERAReadDTC(family.Name, ecu.Name);

                    //校准
                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1057));
                    // The start reply is not checked. The results request below decides the
                    // outcome.
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101E201", false, false);
                    ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1061));

                    // Waits five seconds before requesting routine results; FlowB waits six.
                    System.Threading.Thread.Sleep(5000);
                    hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, ecu.Name, "3103E201", true, true);
                    // An empty results reply ends with string 1062 after the 1053 prefix.
                    if (hexaResult.hexaString == "")
                    {
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1062));
                        return;
                    }
                    // For example, "7103E20101" passes this check, and characters 8-9 give status
                    // "01".
                    if (hexaResult.hexaString.StartsWith("7103E201"))
                    {
                        string msg = "";
                        // A reply of exactly "7103E201" is only eight characters long, so it ends
                        // here without a status.
                        if (hexaResult.hexaString.Length < 10)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(1062));
                            return;
                        }
                        string calibrationStatus = hexaResult.hexaString.Substring(8, 2);
                        // Maps to the same strings as FlowB but without the 2222 prefix. "01"
                        // clears codes again before reporting success. Unlisted values leave msg
                        // empty.
                        switch (calibrationStatus)
                        {
                            case "01":
                                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1035));
                                if (!MiddleWareHelper.CheckResultCTC(VDSCore.MiddleWare.GALBERAClearDTC(family.Name, ecu.Name, "test"), ecu.Name))
                                {
                                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                                    GotoMessageInfo(VdsString.GetVdsString(1053) + VdsString.GetVdsString(778));
                                    return;
                                }
                                msg = VdsString.GetVdsString(1063);
                                break;
                            case "00":
                                msg = VdsString.GetVdsString(1064);
                                break;
                            case "02":
                                msg = VdsString.GetVdsString(1065);
                                break;
                            case "03":
                                msg = VdsString.GetVdsString(1066);
                                break;
                            case "04":
                                msg = VdsString.GetVdsString(1067);
                                break;
                            case "05":
                                msg = VdsString.GetVdsString(1068);
                                break;
                            case "06":
                                msg = VdsString.GetVdsString(1069);
                                break;
                            case "07":
                                msg = VdsString.GetVdsString(1070);
                                break;
                            case "08":
                                msg = VdsString.GetVdsString(1071);
                                break;
                            case "09":
                                msg = VdsString.GetVdsString(1072);
                                break;
                            case "0A":
                                msg = VdsString.GetVdsString(1073);
                                break;
                        }
                        // calibrationStatus is never empty here because the length check guarantees two
                        // characters, so this always shows the message.
                        if (calibrationStatus == "")
                        {
                            GotoSRSCorrectPage();
                        }
                        else
                        {
                            GotoMessageInfo(msg);
                        }
                        // The transaction is closed after the status message, whichever status was
                        // returned.
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    }
                    else
                    {
                        // A results reply without the "7103E201" prefix ends with string 1062
                        // alone.
                        VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        GotoMessageInfo(VdsString.GetVdsString(1062));
                    }
                }
                else
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    GotoMessageInfo(VdsString.GetVdsString(1925));
                }
                return;
            }
            catch (NegativeResponseException exKwpNR)
            {
                // The negative-response text is shown both in an info box and on the message page.
                VDSCenter.ShowVDSInfoBox(exKwpNR.Message);
                GotoMessageInfo(exKwpNR.Message);
                return;
            }
            finally
            {
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
            }
        }
        private void GotoReplaceSRS_EP11()
        {
            // Stays null unless ProcessFlow is empty or equals EP11Name, so other flows start
            // nothing here.
            Thread thdReplaceSrs = null;
            switch (this.srsReplaceInfo.ProcessFlow)
            {

                case "":
                case EP11Name:
                    thdReplaceSrs = new Thread(replaceSRS_EP11);
                    break;
                default:
                    break;
            }

            if (thdReplaceSrs != null)
            {
                // As a background thread with below-normal priority, this flow does not keep the
                // process alive. It is still recorded in VDSCore.ListThread.
                thdReplaceSrs.IsBackground = true;
                thdReplaceSrs.Priority = ThreadPriority.BelowNormal;
                thdReplaceSrs.Start();
                VDSCore.ListThread.Add(thdReplaceSrs);
            }
        }

        #endregion
    }

}
