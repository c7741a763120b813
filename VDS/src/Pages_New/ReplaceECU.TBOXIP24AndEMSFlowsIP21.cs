/*
 * Runs three ECU-replacement flows for the ReplaceECU control. Each one sends diagnostic requests
 * as hex strings through VDSCore.MiddleWare and reports progress by changing labels and tabs
 * through ThreadSafetyUIHelper. replaceTBOX_IP24 runs in one pass: it opens a transaction, unlocks
 * the TBOX with seed/key, writes the VIN, the feature key and two fixed records, cycles the
 * ignition with FireCycle, unlocks again and polls a routine until it reports a final step code.
 * The two IP21 methods are staged by the selected tab of myTabControlEorB: the first tab writes
 * the feature key and VIN and shows a challenge code, and the authorize tab uses the entered
 * authorization in ImmoStep, checks the EMS, clears DTCs and shows the result. They share _vin,
 * _featureKey, random, doc and the family/ECU fields with the rest of the partial class, and every
 * try's finally re-enables the main form.
 */
using VDS.Tips;
using GALBERA;
using GALBERA.Common.CommonForm;
using GALBERA.Common.Message;
using SYMELOR.Support.Tools;
using GALBERA.Units;
using GALBERA.VDS.Bussiness.Active;
using System;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using VDS.Common;
using VDS.Common.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.HexaRead;
using VDS.ProgramAndCode;
using VDS.Units;
using VDS.Utils;

namespace VDS.Pages_New
{
    public partial class ReplaceECU : BaseUserControl
    {
        #region 刷写TBOX(IP24,换旧刷新)
        /// <summary>
        /// 刷写TBOX(IP24,换旧刷新)
        /// </summary>
        private void replaceTBOX_IP24()
        {
            // The family is resolved before the try so that the finally block can use its names to
            // end the transaction on every exit path.
            Family family = VDSCenter.Vehicle["TBOX"];
            try
            {
                //此VIN不支持此功能
                if (TBOXReplaceInfo == null)
                {
                    // Without TBOXReplaceInfo the VIN is treated as unsupported: message 2009 is
                    // shown, then the error page; the finally block still runs after this return.
                    VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(2009));
                    GotoErrorInfo();
                    return;
                }
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(1033));
                // The configuration must be read successfully before any request goes to the ECU;
                // on failure only the error page is shown.
                if (!ReadConfiguration())
                {
                    GotoErrorInfo();
                    return;
                }
                //第二张页面：开始编程;添加功能码，写入VIN信息到未知电脑器
                //开始写入IK
                
                //SAICECUBeginTransaction
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    // Every request from here on needs an open transaction on the TBOX ECU; a
                    // non-zero galberaResult from the begin call stops the flow with messages 1040
                    // and 711.
                    GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return;
                }
                // 10 03
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", true, false).galberaResult != 0)
                {
                    // The request 10 03 asks for the UDS extended diagnostic session, which must
                    // be active before security access and the writes below.
                    GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return;
                }
                //27 02 
                SecurityProperty securityProperty = new SecurityProperty
                {
                    //刷TBOX
                    Name = "SeedKeytoTBOX",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 0x4E
                };
                // The property is registered on the ECU first, and then SetSeedKey runs the
                // exchange: it requests a 4-byte seed with 27 01, sends the key with 27 02, and
                // uses the algorithm chosen by AlgorithmNum. A false result shows message 392.
                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoMessageInfo(VdsString.GetVdsString(392));
                    return;
                }

                //读取VIN号{ 22 F1 90 }
                String ReadVinHexa = String.Empty;
                // This is a UDS read of data identifier F190. A positive response starts with
                // 62F190 and is followed by the stored VIN bytes, so Substring(6) below skips this
                // 3-byte header.
                GALBERAHexaResult readVinRet = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22F190"
                    , true, false);
                if (readVinRet.galberaResult != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(1950));
                    return;
                }
                // The raw response hex is kept so the write below can be skipped when the ECU
                // already holds the same VIN.
                ReadVinHexa = readVinRet.hexaString;

                //[写入VIN]
                String sendStr = String.Empty;
                //TBOX 读出来VIN号和传入的VIN号不一致时
                if (this._vin != null && this._vin.Length == 17)
                {
                    // Only a 17-character VIN is used; it becomes upper-case hex text so it can be
                    // compared with the response hex. Any other length leaves sendStr empty.
                    sendStr = VDSCenter.Str2Hex(this._vin).ToUpper();
                }
                // Worked cases: with no usable VIN, sendStr is just "2EF190" (length 6), so the
                // condition below is false and nothing is written. With a VIN equal to what the
                // ECU returned, the data parts match and the write is skipped too. Only a
                // differing VIN is sent with 2E F190.
                sendStr = "2EF190" + sendStr;
                if (sendStr.Length > 6 && ReadVinHexa.Length > 6 && sendStr.Substring(6) != ReadVinHexa.Substring(6))
                {
                    if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, sendStr, true, false).galberaResult != 0)
                    {
                        GotoMessageInfo(VdsString.GetVdsString(1950));
                        return;
                    }
                }

                //[写入IK]
                //Featurkey + Enduser password
                //写入featurekey,TBOX
                String writeFeatureKeysend = String.Empty;
                if (this._featureKey != null)
                {
                    // The feature key is appended as it stands. When _featureKey is null, the
                    // request sent is only the "2EF1A8" header with no data.
                    writeFeatureKeysend = this._featureKey;
                }
                writeFeatureKeysend = "2EF1A8" + writeFeatureKeysend;

                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, writeFeatureKeysend, true, false).galberaResult != 0)
                {
                    // A failed feature-key write is reported as "FK" followed by message 357.
                    GotoMessageInfo("FK" + VdsString.GetVdsString(357));
                    return;
                }
                //[写入ACN]
                //2E C0 07 31 30 2E 31 32 39 2E 31 33 2E 31 31 34 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
                String writeACN = "2E C0 07 31 30 2E 31 32 39 2E 31 33 2E 31 31 34 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00 00";
                // The spaces are removed so the request reaches GALBERAHexa in the same
                // unseparated hex form as the other requests in this method.
                writeACN = writeACN.Replace(" ", "");
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, writeACN, true, false).galberaResult != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(4275));
                    return;
                }

                //WritePorTNumber 2E C009 34 30 30 30 34 00"
                String WritePorTNumber = "2E C0 09 34 30 30 30 34 00";
                WritePorTNumber = WritePorTNumber.Replace(" ", "");
                // Both fixed records are written with 2E and report a failure with the same
                // message 4275.
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, WritePorTNumber, true, false).galberaResult != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(4275));
                    return;
                }

                //SAICECUEndTransaction
                if (VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name).galberaResult != 0)
                {
                    // The first transaction is closed before the ignition cycle; a failure here
                    // stops the flow with the same messages as a failed begin.
                    GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return;
                }

                // After the ignition cycle, a false DeviceStatus ends the flow silently with no
                // message; the finally block still restores the controls.
                FireCycle.DoFireCycle();
                if (!VDSCore.DeviceStatus)
                {
                    return;
                }

                // After the cycle the transaction, the extended session and the seed/key unlock
                // are all requested again before the routine can be started.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return;
                }
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", true, false).galberaResult != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(1040) + VdsString.GetVdsString(711));
                    return;
                }
                //27 02
                VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22F191", true, false);
                // This property has the same values as the first unlock and is registered again
                // before SetSeedKey.
                securityProperty = new SecurityProperty
                {
                    //刷TBOX
                    Name = "SeedKeytoTBOX",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = 0x4E
                };
                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    GotoMessageInfo(VdsString.GetVdsString(392));
                    return;
                }
                // Label lblTip2 switches to message 4278 while the routine runs.
                ThreadSafetyUIHelper.ChangeControlText(lblTip2, VdsString.GetVdsString(4278));//执行诊断
                //开始诊断
                GALBERAHexaResult bcmActiveResultHexa = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AF09"
                , true, false);
                // 31 01 AF09 starts routine AF09; the positive response must begin with 7101AF09.
                // The length check comes first, so Substring(0, 8) never runs on a shorter reply.
                if (bcmActiveResultHexa.galberaResult != 0 || bcmActiveResultHexa.hexaString.Length < 8 || bcmActiveResultHexa.hexaString.Substring(0, 8).CompareTo("7101AF09") != 0)
                {
                    GotoMessageInfo(VdsString.GetVdsString(4275));
                    return;
                }
                //Sleep 1000ms
                Thread.Sleep(1000);

                // entryMessage collects the final text for lblTip4. It is set by whichever step
                // code ends the loop.
                String entryMessage = String.Empty;
                // The routine result is polled up to 5000 times with a 1000 ms sleep after each
                // reply, so waiting on "FF" can take well over an hour before it gives up.
                for (int k = 0; k < 5000; k++)
                {
                    //获取结果
                    GALBERAHexaResult GetResultHexa = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AF09"
                        , true, false);
                    // 31 03 AF09 requests the routine result. The reply must be at least 10 hex
                    // characters long so the step code at positions 8-9 exists, and it must start
                    // with 7103AF09.
                    if (GetResultHexa.galberaResult != 0 || GetResultHexa.hexaString.Length < 10 || GetResultHexa.hexaString.Substring(0, 8).CompareTo("7103AF09") != 0)
                    {
                        GotoMessageInfo(VdsString.GetVdsString(4275));
                        return;
                    }
                    //Sleep 1000ms
                    Thread.Sleep(1000);
                    //解析结果
                    String dtcInfo = String.Empty;
                    // The port status byte sits at positions 10-11, so it is parsed only when the
                    // reply has 12 or more characters. Otherwise all five lines get message 393.
                    if (GetResultHexa.galberaResult != 0 || GetResultHexa.hexaString.Length < 12)
                    {
                        dtcInfo = VdsString.GetVdsString(4279)
                                                + VdsString.GetVdsString(393) + "\n"
                                                + VdsString.GetVdsString(4280)
                                                + VdsString.GetVdsString(393) + "\n"
                                                + VdsString.GetVdsString(4281)
                                                + VdsString.GetVdsString(393) + "\n"
                                                + VdsString.GetVdsString(4282)
                                                + VdsString.GetVdsString(393) + "\n"
                                                + VdsString.GetVdsString(4283)
                                                + VdsString.GetVdsString(393);
                    }
                    else
                    {
                        // Each of the low five bits selects one line: 0x01 goes with 4279, 0x02
                        // with 4280, 0x04 with 4281, 0x08 with 4282 and 0x10 with 4283. A clear
                        // bit appends 4284 and a set bit appends 163. Example: for reply
                        // 7103AF090013 the byte is 0x13, so 4279, 4280 and 4283 get 163, and 4281
                        // and 4282 get 4284.
                        byte PortStatus = Convert.ToByte(GetResultHexa.hexaString.Substring(10, 2), 16);
                        if ((PortStatus & 0x01) == 0)
                        {
                            dtcInfo = VdsString.GetVdsString(4279) + VdsString.GetVdsString(4284);
                        }
                        else
                        {
                            dtcInfo = VdsString.GetVdsString(4279) + VdsString.GetVdsString(163);
                        }
                        if ((PortStatus & 0x02) == 0)
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4280) + VdsString.GetVdsString(4284);
                        }
                        else
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4280) + VdsString.GetVdsString(163);
                        }
                        if ((PortStatus & 0x04) == 0)
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4281) + VdsString.GetVdsString(4284);
                        }
                        else
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4281) + VdsString.GetVdsString(163);
                        }
                        if ((PortStatus & 0x08) == 0)
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4282) + VdsString.GetVdsString(4284);
                        }
                        else
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4282) + VdsString.GetVdsString(163);
                        }
                        if ((PortStatus & 0x10) == 0)
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4283) + VdsString.GetVdsString(4284);
                        }
                        else
                        {
                            dtcInfo = dtcInfo + "\n" + VdsString.GetVdsString(4283) + VdsString.GetVdsString(163);
                        }
                    }
                    // The step code decides how the loop continues. For the example reply
                    // 7103AF090013, the code is "00".
                    String stepCode = GetResultHexa.hexaString.Substring(8, 2);
                    if (stepCode == "00")
                    {
                        // For step code "00", a read of B210 confirms the outcome. Its reply must
                        // start with 62B2100F00, or the failure message 4275 is shown together
                        // with the port lines.
                        GALBERAHexaResult ProgramSuccessHexa = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B210"
                        , true, false);
                        if (ProgramSuccessHexa.galberaResult != 0 || ProgramSuccessHexa.hexaString.Length < 10 || ProgramSuccessHexa.hexaString.Substring(0, 10).CompareTo("62B2100F00") != 0)
                        {
                            GotoMessageInfo(VdsString.GetVdsString(4275)+ "\n"+ dtcInfo);
                            return;
                        }
                        entryMessage = VdsString.GetVdsString(1991) + "\n" + dtcInfo;
                        break;
                    }
                    // "FF" keeps polling. Only on the last pass (k == 4999) does the loop stop,
                    // with message 1729.
                    if (stepCode == "FF")
                    {
                        if (k == 4999)
                        {
                            entryMessage = VdsString.GetVdsString(1729) + "\n" + dtcInfo;
                            break;
                        }
                        continue;
                    }
                    if (stepCode == "02")
                    {
                        // Step code "02" ends with message 4276.
                        entryMessage = VdsString.GetVdsString(4276) + "\n" + dtcInfo;
                        break;
                    }
                    // Any step code other than 00, FF or 02 ends the loop with message 4277.
                    entryMessage = VdsString.GetVdsString(4277) + "\n" + dtcInfo;
                    break;
                }
                // The outcome text is shown on tabPage4, and the Next button is relabelled with
                // message 836.
                ThreadSafetyUIHelper.ChangeControlText(lblTip4, entryMessage);
                ThreadSafetyUIHelper.SelectTabPageByName(myTabControlIPK, "tabPage4");
                ThreadSafetyUIHelper.ChangeControlText(vdsButtonNext, VdsString.GetVdsString(836));
            }
            catch (NegativeResponseException ee)
            {
                // Only NegativeResponseException is caught here and its message is shown. Other
                // exception types propagate after the finally block has run.
                GotoMessageInfo(ee.Message);
                return;
            }
            finally
            {
                // The finally block runs on every return above, including the early ones, so the
                // transaction is ended and the form, Next and Exit controls are restored after
                // both success and failure.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonNext, true);
                ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExit, true);
            }
        }
        #endregion

        #region 带刷新 EMS N + BCM Y   
        /// <summary>
        /// 带刷新 EMS N + BCM Y
        /// </summary>
        private void BcmNewEmsNewForIP21()
        {
            // The method is driven by the tab selected in myTabControlEorB. tabPageEorB1 runs the
            // preparation stage and tabPageAuthorize runs the write stage; any other tab does
            // nothing beyond SetENBNText.
            this.SetENBNText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                try
                {
                    // The whole form is disabled while the ECUs are being written; the finally
                    // block re-enables only the form itself.
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);

                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    // 隐藏下一步按钮
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    if (currentFamily.Name == "TC")
                    {
                        // ChangeECUName puts "TC" or "EMS" into the shared message text depending
                        // on currentFamily.
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, ChangeECUName(VdsString.GetVdsString(1078), "TC"));
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1033), "TC"));//IP21
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, ChangeECUName(VdsString.GetVdsString(1078), "EMS"));
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1033), "EMS"));//IP21
                    }
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1033), "EMS"));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    // If reading the configuration fails, message 954 is shown and the flow goes
                    // back through GotoBackAuthoInfo.
                    if (!ReadConfiguration())
                    {
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }

                    // 读取安全码，并写入VIN信息
                    if (currentFamily.Name == "TC")
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(2357));
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1081), "EMS"));
                    }
                    // Both writes run before either result is checked, and both fill the shared
                    // doc field, so afterwards it holds the output of the BCM call. Failure of
                    // either one gives the same EMS-named error.
                    Boolean emsWritten = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc);
                    Boolean bcmWritten = ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, bcmFamily.Name, _featureKey, _vin, out doc);
                    if (!emsWritten || !bcmWritten)
                    {
                        GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1080) + VdsString.GetVdsString(1052), "EMS"));
                        return;
                    }
                    // The ignition cycle must complete with the device still connected before the
                    // authorization page is prepared; if not, the stage ends without a message.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    // 初始化Autho界面
                    GoInitAuthoPage();
                    // 换T-BOX前的ECU+VIN信息
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // 生成质询码
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The challenge code is built from the VIN, a 14-digit timestamp and "1". The
                    // timestamp is stored in the random field rather than a local so that it stays
                    // available to the rest of the class after this stage returns.
                    String pincode = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, pincode);
                    // 跳转到Authorize页面
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                //EMS NEW OR BCM NEW FOR IP21
                try
                {
                    // 禁止所有操作
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    // 获取授权码
                    String authStr = "";
                    // Authorize supplies the authorization string used by the immobilizer and key
                    // steps. A false result returns without a message from this method, and the
                    // finally block re-enables the form.
                    if (!Authorize(out authStr))
                    {
                        return;
                    }
                    // 完成以下动作
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    // 提示正在进行EMS写入";
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1082), "EMS"));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    // 解除BCM
                    Boolean immoPromptFlg = false;
                    Int32 immoPromptNum = 0;
                    // ImmoStep runs in NewEMS mode for the EMS/BCM pair with the authorization
                    // string. On failure it also returns a prompt flag and a prompt number that
                    // choose the error text.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, authStr, ImmoType.NewEMS, out immoPromptFlg, out immoPromptNum))
                    {
                        // When the number is not 1 and the flag is false, the number itself is the
                        // message key; for example, 5 looks up the string keyed "5". Otherwise
                        // message 1084 is used.
                        if (immoPromptNum != 1 && !immoPromptFlg)
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(immoPromptNum.ToString()));
                        else
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(1084));
                        return;
                    }
                    // For IP2XM2 the vehicle connection is closed and all CAN buses are
                    // hardware-reset. The reopen is in a finally block, so the connection is
                    // reopened even if the close or the reset throws.
                    if (VDSCenter.Vehicle.InternalModel == "IP2XM2")
                    {
                        try
                        {
                            VDSCore.MiddleWare.GALBERACloseVehicle();
                            VDSCore.MiddleWare.HardwareResetOnAllCan("GEN_7DF_CANHS614");
                        }
                        finally
                        {
                            VDSCore.MiddleWare.GALBERAOpenVehicle("IP2XM2", 1);
                        }
                    }
                    // The ignition is cycled after the immobilizer step; a lost device ends the
                    // stage silently.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    if (currentFamily.Name == "TC")
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1085), "TC"));
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1085), "EMS"));
                    }

                    // 确认EMS写入结果
                    if (CheckChangedStatusMCU(emsFamily, emsECU))
                    {
                        // A true result from CheckChangedStatusMCU is treated as a failed EMS
                        // write and shows message 1086.
                        if (currentFamily.Name == "TC")
                        {
                            GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1086), "TC"));//TC
                        }
                        else
                        {
                            GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1086), "EMS"));//EMS
                        }
                        return;
                    }
                    // 提示正在添加安全码。。。
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1087), "EMS"));
                    // AddKeyLoopForIP21 adds keys on the BCM with the same authorization string. A
                    // false result stops the flow before any DTCs are cleared.
                    if (!AddKeyLoopForIP21(bcmFamily, bcmECU, authStr))
                    {
                        GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1088), "EMS"));
                        return;
                    }
                    // 清除DTC
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1035), "EMS"));
                    // DTCs are cleared only when the transaction opens, but the end call runs
                    // either way. Clear results are not checked, so they cannot fail the flow.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(bcmFamily.Name, bcmECU.Name, false, false).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(bcmFamily.Name, bcmECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(bcmFamily.Name, bcmECU.Name);

                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, false, false).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                    }
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    // 清除IP24全DTC
                    if (VDSCenter.Vehicle.InternalModel == IP24Name)
                    {
                        // On IP24 three more ECUs, identified by fixed family and ECU names, are
                        // each cleared in their own transaction, and none of their results are
                        // checked.
                        VDSCore.MiddleWare.SAICECUBeginTransaction("ECM", "EMS_11006800", false, false);
                        VDSCore.MiddleWare.GALBERAClearDTC("ECM", "EMS_11006800", "test");
                        VDSCore.MiddleWare.SAICECUEndTransaction("ECM", "EMS_11006800");
                        VDSCore.MiddleWare.SAICECUBeginTransaction("HCU", "HCU_11006400", false, false);
                        VDSCore.MiddleWare.GALBERAClearDTC("HCU", "HCU_11006400", "test");
                        VDSCore.MiddleWare.SAICECUEndTransaction("HCU", "HCU_11006400");
                        VDSCore.MiddleWare.SAICECUBeginTransaction("TC", "TC_11003600", false, false);
                        VDSCore.MiddleWare.GALBERAClearDTC("TC", "TC_11003600", "test");
                        VDSCore.MiddleWare.SAICECUEndTransaction("TC", "TC_11003600");
                    }
                    if (currentFamily.Name == "TC")
                    {
                        // The result page reports success through message 1089, with the ECU name
                        // set by currentFamily.
                        GotoResultPage(ChangeECUName(VdsString.GetVdsString(1089), "TC"));
                    }
                    else
                    {
                        GotoResultPage(ChangeECUName(VdsString.GetVdsString(1089), "EMS"));
                    }
                }
                catch (NegativeResponseException ee)
                {
                    // A negative response from any ECU request in this stage is shown on the
                    // authorization error page.
                    GotoAuthoErrorInfo(ee.Message);
                    return;
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        #endregion
        #region 带刷新 EMS O + BCM N
        /// <summary>
        /// 带刷新 EMS O + BCM N
        /// </summary>
        private void BcmOldEmsNewForIP21()
        {
            // This method has the same two-stage structure as BcmNewEmsNewForIP21, keyed on the
            // selected tab, but only the EMS is written.
            this.SetENBOText();
            if (myTabControlEorB.SelectedTab.Name == "tabPageEorB1")
            {
                //EMS NEW FOR IP21
                try
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    if (currentFamily.Name == "TC")
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, ChangeECUName(VdsString.GetVdsString(1090), "TC"));
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTipMain, ChangeECUName(VdsString.GetVdsString(1090), "EMS"));
                    }
                    // Label lblEorBTip2 always gets the EMS-named text 1033, whatever the family.
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1033), "EMS"));//IP21
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB2");
                    if (!ReadConfiguration())
                    {
                        // If reading the configuration fails, message 954 is shown and the flow
                        // goes back through GotoBackAuthoInfo.
                        VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(954));
                        GotoBackAuthoInfo();
                        return;
                    }
                    if (currentFamily.Name == "TC")
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, VdsString.GetVdsString(2358));
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip2, ChangeECUName(VdsString.GetVdsString(1093), "EMS"));
                    }
                    // 读取安全码，并写入VIN信息
                    
                    if (!ConfigurationManage.GetWriteFeatureKeyAndVIN(VDSCenter.Vehicle.DisplayModel, emsFamily.Name, _featureKey, _vin, out doc))
                    {
                        // Only the EMS receives the feature key and VIN here; the BCM is not
                        // written in this flow.
                        GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1091) + VdsString.GetVdsString(1052), "EMS"));//EMS
                        return;
                    }
                    // The ignition is cycled after the write; a lost device ends the stage before
                    // the challenge code is made.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    // 初始化Autho界面
                    GoInitAuthoPage();

                    // 换T-BOX前的ECU+VIN信息
                    ThreadSafetyUIHelper.ChangeControlText(lblVin, _vin);
                    // 生成质询码
                    random = DateTime.Now.ToString("yyyyMMddHHmmss");
                    // The challenge code comes from the VIN and a new 14-digit timestamp kept in
                    // the random field, just as in the previous method.
                    String pincode = Security.PINRequestEncode(_vin, random, "1");
                    ThreadSafetyUIHelper.ChangeControlText(txtApplyCodes, pincode);
                    // 跳转到Authorize页面
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageAuthorize");
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
            else if (myTabControlEorB.SelectedTab.Name == "tabPageAuthorize")
            {
                //EMS NEW FOR IP21
                try
                {
                    // 禁止所有操作
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonEorBExit, false);
                    ThreadSafetyUIHelper.ChangeControlEnable(vdsButtonEorBNext, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonSaveCodes, false);
                    ThreadSafetyUIHelper.ChangeControlVisible(vdsButtonExportCodes, false);
                    // 获取授权码
                    String authStr = "";
                    // Without an authorization string the stage stops here; the finally block
                    // still re-enables the form.
                    if (!Authorize(out authStr))
                    {
                        return;
                    }
                    // 完成以下动作
                    
                    // 提示正在进行EMS写入";
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1082), "EMS"));
                    ThreadSafetyUIHelper.SelectTabPageByName(myTabControlEorB, "tabPageEorB4");
                    // 解除EMS
                    Boolean immoPromptFlg = false;
                    Int32 immoPromptNum = 0;
                    // ImmoStep runs in OldEMS mode here. The error text follows the same rule as
                    // before, except that message 1084 is passed through ChangeECUName.
                    if (!ImmoStep(emsFamily, bcmFamily, emsECU, bcmECU, authStr, ImmoType.OldEMS, out immoPromptFlg, out immoPromptNum))
                    {
                        if (immoPromptNum != 1 && !immoPromptFlg)
                            GotoAuthoErrorInfo(VdsString.GetVdsString(1083) + VdsString.GetVdsString(immoPromptNum.ToString()));
                        else
                            GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1083) + VdsString.GetVdsString(1084), "EMS"));//EMS
                        return;
                    }
                    // The IP2XM2 bus reset is the same as in the previous method, with the reopen
                    // guaranteed by finally.
                    if (VDSCenter.Vehicle.InternalModel == "IP2XM2")
                    {
                        try
                        {
                            VDSCore.MiddleWare.GALBERACloseVehicle();
                            VDSCore.MiddleWare.HardwareResetOnAllCan("GEN_7DF_CANHS614");
                        }
                        finally
                        {
                            VDSCore.MiddleWare.GALBERAOpenVehicle("IP2XM2", 1);
                        }
                    }
                    // If the device is lost after the ignition cycle, the stage ends silently.
                    FireCycle.DoFireCycle();
                    if (!VDSCore.DeviceStatus)
                    {
                        return;
                    }
                    if (currentFamily.Name == "TC")
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1094), "TC"));
                    }
                    else
                    {
                        ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1094), "EMS"));
                    }
                    // 确认EMS写入结果
                    if (CheckChangedStatusMCU(emsFamily, emsECU))
                    {
                        // A true result from CheckChangedStatusMCU is reported as failure message
                        // 1095.
                        if (currentFamily.Name == "TC")
                        {
                            GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1095), "TC"));//TC
                        }
                        else
                        {
                            GotoAuthoErrorInfo(ChangeECUName(VdsString.GetVdsString(1095), "EMS"));//EMS
                        }
                        return;
                    }
                    // 清除DTC
                    ThreadSafetyUIHelper.ChangeControlText(lblEorBTip4, ChangeECUName(VdsString.GetVdsString(1035), "EMS"));
                    // Unlike the previous method, there is no key-adding step and no BCM DTC
                    // clear. The extra IP24 clears are nested inside the EMS branch, so they are
                    // skipped when the EMS transaction cannot be opened.
                    if (VDSCore.MiddleWare.SAICECUBeginTransaction(emsFamily.Name, emsECU.Name, false, false).galberaResult == 0)
                    {
                        VDSCore.MiddleWare.GALBERAClearDTC(emsFamily.Name, emsECU.Name, "test");
                        if (VDSCenter.Vehicle.InternalModel == IP24Name)
                        {
                            VDSCore.MiddleWare.SAICECUBeginTransaction("ECM", "EMS_11006800", false, false);
                            VDSCore.MiddleWare.GALBERAClearDTC("ECM", "EMS_11006800", "test");
                            VDSCore.MiddleWare.SAICECUEndTransaction("ECM", "EMS_11006800");
                            VDSCore.MiddleWare.SAICECUBeginTransaction("HCU", "HCU_11006400", false, false);
                            VDSCore.MiddleWare.GALBERAClearDTC("HCU", "HCU_11006400", "test");
                            VDSCore.MiddleWare.SAICECUEndTransaction("HCU", "HCU_11006400");
                            VDSCore.MiddleWare.SAICECUBeginTransaction("TC", "TC_11003600", false, false);
                            VDSCore.MiddleWare.GALBERAClearDTC("TC", "TC_11003600", "test");
                            VDSCore.MiddleWare.SAICECUEndTransaction("TC", "TC_11003600");
                        }
                    }
                    // The EMS transaction is ended whether or not it was opened, and the flow then
                    // moves to the result page.
                    VDSCore.MiddleWare.SAICECUEndTransaction(emsFamily.Name, emsECU.Name);
                    if (currentFamily.Name == "TC")
                    {
                        GotoResultPage(ChangeECUName(VdsString.GetVdsString(1096), "TC"));
                    }
                    else
                    {
                        // Message 1096 is shown on the result page, named for TC or EMS.
                        GotoResultPage(ChangeECUName(VdsString.GetVdsString(1096), "EMS"));
                    }
                }
                catch (NegativeResponseException ee)
                {
                    // A negative response from any ECU request in this stage is shown on the
                    // authorization error page.
                    GotoAuthoErrorInfo(ee.Message);
                    return;
                }
                finally
                {
                    ThreadSafetyUIHelper.ChangeControlEnable(VDSCenter.VDSForm, true);
                }
            }
        }
        #endregion
    }
}
