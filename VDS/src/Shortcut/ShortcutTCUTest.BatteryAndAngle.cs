/*
 * Runs one-off diagnostic procedures, each against one vehicle ECU. The first two take a
 * caller-supplied security property and start a routine; the rest build their own for fixed ECM,
 * TBOX, TCM and MCU families. Every method follows the same order: resolve the Family and its
 * ActionEcu (asking the user when none is set), open a middleware transaction, unlock with
 * SetSecurityProperty then SetSeedKey, send hex requests through GALBERAHexa, and map the reply
 * text to a localized message. A reply starting with "7F" is treated as negative and turned into
 * text by getSevenFErrorInfo, while a positive reply is matched against the request with its first
 * byte raised by 0x40. Each finally block ends the transaction, and results return as a bool plus
 * a message.
 */
using GALBERA.VDS.Utils;
using System;
using System.Linq;
using System.Text;
using VDS.Channel;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Resource;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    partial class ShortcutTCUTest
    {
        /// <summary>
        /// 发动机舱盖开启
        /// </summary>
        /// <returns></returns>
        public bool Engine(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            //获取Family
            Family family = VDSCenter.Vehicle[familyName];
            // When the Family has no ECU selected, the user is asked to pick one, and the choice
            // is assigned back to family.ActionEcu, so later calls on the same Family reuse it
            // without asking again.
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            // Covers the user picking nothing; returning here, before the try, keeps the finally
            // block, which reads ActionEcu.Name, from ever running with a null ECU.
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString((int)RES.executeFailed));
                return false;
            }
            
            
            try
            {
                // The transaction is opened before any request; a non-zero galberaResult is
                // reported as ECU busy, and the finally block still issues the end-transaction
                // call for it.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.ecuBusy));
                    return false;
                }

                // Only the middleware status of this preliminary request is tested; its reply text
                // is not inspected, and a failure is also reported as busy rather than as an
                // actuator failure.
                if(VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1086").galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.ecuBusy));
                    return false;
                }
             
                //设置EcuSecurityProperty
                family.ActionEcu.SetSecurityProperty(sp);
                // SetSecurityProperty has already handed sp to the ECU, which SetSeedKey then uses
                // to unlock; a false result stops the procedure before the routine request is ever
                // sent.
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.getSeedFailed));
                    return false;
                }

                // The routine request goes out only after a successful unlock, and the outcome is
                // judged purely on the reply's hex text below.
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "305004");
                // A failed transfer and an empty reply are treated alike as actuator failure, and
                // this test runs before any StartsWith or equality check touches the text.
                if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.actuatorFailed));
                    return false;
                }
                // A reply beginning with "7F" is a negative response; getSevenFErrorInfo turns the
                // whole hex string into the message appended to resultMess.
                if (reply.hexaString.StartsWith("7F"))
                {
                    resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(reply.hexaString));
                    return false;
                }
                else
                {
                    // Success needs an exact match: the request "305004" with its first byte
                    // raised by 0x40 gives "705004". Any other non-"7F" reply, including one with
                    // extra trailing bytes, falls through to the unknown-response message.
                    if (reply.hexaString == "705004")
                    {
                        resultMess.Append(VdsString.GetVdsString((int)RES.actuatorSuccess));
                        return true;
                    }
                    // The unknown-response text is appended with a trailing line break, unlike the
                    // other outcomes, which append bare text.
                    StringBuilder output = new StringBuilder();
                    output.AppendLine(VdsString.GetVdsString((int)RES.unknownResponceResult));
                    resultMess.Append(output.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                // The exception message is passed through as is; exceptions of other types are not
                // caught here and leave the method once the finally block has run.
                resultMess.Append(ex.Message);
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including the busy and seed failures, so the
                // transaction opened above is always ended; ActionEcu is non-null here because the
                // null case returned before the try.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 后备箱盖开启
        /// </summary>
        /// <returns></returns>
        public bool Enginevct(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            //获取Family
            Family family = VDSCenter.Vehicle[familyName];
            // Same selection, transaction and unlock flow as Engine; the two methods differ only
            // in the routine request and the exact reply they accept.
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString((int)RES.executeFailed));
                return false;
            }


            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.ecuBusy));
                    return false;
                }

                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1086").galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.ecuBusy));
                    return false;
                }

                //设置EcuSecurityProperty
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.getSeedFailed));
                    return false;
                }

                // Sends the shorter request "3050" in place of Engine's "305004", so the exact
                // positive reply expected below becomes "7050".
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3050");
                if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    resultMess.Append(VdsString.GetVdsString((int)RES.actuatorFailed));
                    return false;
                }
                if (reply.hexaString.StartsWith("7F"))
                {
                    resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(reply.hexaString));
                    return false;
                }
                else
                {
                    // An exact comparison, so a reply carrying extra bytes after "7050" is
                    // reported as an unknown response rather than success.
                    if (reply.hexaString == "7050")
                    {
                        resultMess.Append(VdsString.GetVdsString((int)RES.actuatorSuccess));
                        return true;
                    }
                    StringBuilder output = new StringBuilder();
                    output.AppendLine(VdsString.GetVdsString((int)RES.unknownResponceResult));
                    resultMess.Append(output.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                resultMess.Append(ex.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 电池ID获取
        /// </summary>
        /// <returns></returns>
        internal bool BatteryID(out string resultMess)
        {
            // Always works on the "ECM" family; resultMess starts empty so the out parameter is
            // assigned before any path can return.
            resultMess = ""; var family = VDSCenter.Vehicle["ECM"];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString((int)RES.executeFailed);
                return false;
            }

            try
            {
                // The returned transaction status is not read here; the method goes straight on to
                // choosing the algorithm and unlocking.
                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);

                //获取加密算法
                int Alg = 22;
                // Algorithm 22 is the default and only the two listed InternalModel values switch
                // it to 2; every SecurityProperty built in this file shares the other fields and
                // differs only in AlgorithmNum.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    Alg = 2; // ⼗六进制= #x02
                }
                var sp = new SecurityProperty
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = Alg
                };

                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    resultMess = VdsString.GetVdsString((int)RES.getSeedFailed);
                    return false;
                }

                // The three reads are sent back to back with no status or "7F" check; only the
                // reply lengths are tested afterwards.
                var FF4_res = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101FFF4");
                var FF5_res = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101FFF5");
                var FF6_res = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101FFF6");
                // Each reply must hold at least the eight hex characters that come before its
                // data, or Substring(8) below could not run; one short reply among the three fails
                // the whole procedure with executeFailed.
                if (FF4_res.hexaString.Length < 8 || FF5_res.hexaString.Length < 8 || FF6_res.hexaString.Length < 8)
                {
                    resultMess = VdsString.GetVdsString((int)RES.executeFailed);
                    return false;
                }

                // Substring(8) keeps everything after the first eight characters; a reply of
                // exactly eight characters yields an empty string, which is still passed on for
                // display.
                string battery1 = FF5_res.hexaString.Substring(8);
                string battery2 = FF6_res.hexaString.Substring(8);
                // The form receives the FFF4 data first, then the FFF5 and FFF6 data; the using
                // block disposes the form once showTransparentForm returns.
                using (MyMessageBoxID form = new MyMessageBoxID(FF4_res.hexaString.Substring(8), battery1, battery2))
                {
                    MyFlatForm.showTransparentForm(form);
                }

                // These two follow-up requests are sent after showTransparentForm returns; their
                // replies are not examined, and success is reported whatever they contain.
                VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101FFF70C");             
                VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101FFF4");
                resultMess = VdsString.GetVdsString((int)RES.success);
                return true;
            }
            catch (NegativeResponseException ex)
            {
                resultMess = ex.Message;
                // Besides returning the exception text, this catch also shows it to the user in a
                // MyMessageBox2 form, which no other catch block in this file does.
                using (MyMessageBox2 form = new MyMessageBox2(ex.Message))
                {
                    MyFlatForm.showTransparentForm(form);
                }
                return false;
            }
            finally
            {
                // Ends the transaction even though its opening status was never checked above.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 发动机学习复位
        /// </summary>
        /// <returns></returns>
        internal bool EMSResetLearning(out string resultMess)
        {
            resultMess = "";
            // Works on the "ECM" family, the same one BatteryID uses, so an ECU picked by either
            // method is reused by the other.
            Family family = VDSCenter.Vehicle["ECM"];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString((int)RES.executeFailed);
                return false;
            }

            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                // CommonCheckResult is consulted first and its non-null message takes priority;
                // only when it returns null is a non-zero galberaResult reported as busy.
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                else if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString((int)RES.ecuBusy);
                    return false;
                }

                //获取加密算法
                int Alg = 22;
                // Same algorithm choice as BatteryID: 22 by default, 2 for the two listed
                // InternalModel values.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    Alg = 2; // ⼗六进制= #x02
                }
                var sp = new SecurityProperty
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = Alg
                };

                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    resultMess = VdsString.GetVdsString((int)RES.getSeedFailed);
                    return false;
                }

                //发送命令监听
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2F0350", false);
                // The "2F0350" reply goes through CommonCheckHexaResult first, and a non-null
                // message from it is returned before the transfer, empty and "7F" tests below are
                // reached.
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(reply, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                else if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    // A failed transfer or empty reply at this step is reported with the
                    // clear-result timeout text rather than the busy text.
                    resultMess = VdsString.GetVdsString((int)RES.clearResultTimeOut);
                    return false;
                }
                else if (reply.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                    return false;
                }
                else
                {
                    // Success requires exactly "6F0350", the request with its first byte raised by
                    // 0x40; every other non-"7F" reply is a failure.
                    if (reply.hexaString == "6F0350")
                    {
                        resultMess = VdsString.GetVdsString((int)RES.success);
                        return true;
                    }
                    // The failure message is two lines, the clear-failed text and the response
                    // label; the reply's hex itself is not included.
                    StringBuilder output = new StringBuilder();
                    output.AppendLine(VdsString.GetVdsString((int)RES.clearResultFail));
                    output.AppendLine(VdsString.GetVdsString((int)RES.responce));
                    resultMess = output.ToString();
                    return false;
                }
            }
            catch (NegativeResponseException ex)
            {
                resultMess = ex.Message;
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Tbox切换电池
        /// </summary>
        /// <returns></returns>
        internal bool TboxSwitchBattery(out string resultMess)
        {
            resultMess = "";
            // Works on the "TBOX" family; a missing ECU is reported with readFailInTcu rather than
            // the executeFailed text used elsewhere.
            var family = VDSCenter.Vehicle["TBOX"];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString((int)RES.readFailInTcu);
                return false;
            }

            // This try has only a finally block, so any exception, NegativeResponseException
            // included, propagates to the caller after the transaction is ended.
            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                else if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString((int)RES.ecuBusy);
                    return false;
                }

                //获取加密算法
                int Alg = 22;
                // Default algorithm is 22; only the two listed InternalModel values use 78.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    Alg = 78;//#x04E
                }
                var sp = new SecurityProperty
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = Alg
                };

                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    resultMess = VdsString.GetVdsString((int)RES.getSeedFailed);
                    return false;
                }

                //切换前
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AF11", false);
                // The start request "3101AF11" is checked in a fixed order: the
                // CommonCheckHexaResult message, then a failed or empty reply, then a "7F"
                // negative response.
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(reply, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                else if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString((int)RES.switchBatteryReadFail);
                    return false;
                }
                else if (reply.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                    return false;
                }
                else
                {
                    //成功则轮询
                    if (reply.hexaString.StartsWith("71"))
                    {
                        // Any start reply beginning with "71" counts as accepted, and the status
                        // is then read with "3103AF11" in a loop with no wait between requests.
                        // The loop repeats while the reply equals "7103AF1140". The limit check
                        // runs before the loop condition, so the 5001st status reply fails the
                        // procedure even if it carries a final status.
                        int pollCount = 0;
                        do
                        {
                            // Each status reply replaces reply, so after the loop it holds the
                            // first one that differs from "7103AF1140".
                            reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AF11", false);
                            // A non-null CommonCheckHexaResult message ends the polling at once
                            // and is returned as the result.
                            checkMessage = MiddleWareHelper.CommonCheckHexaResult(reply, family.ActionEcu.Name);
                            if (checkMessage != null)
                            {
                                resultMess = checkMessage;
                                return false;
                            }
                            else
                            {
                                pollCount++;
                                if (pollCount > 5000)
                                {
                                    resultMess = VdsString.GetVdsString((int)RES.connectTboxNetWorkFail);
                                    return false;
                                }
                            }
                        } while (reply.hexaString == "7103AF1140");//正在切换激活

                        // The final status is matched exactly: "7103AF1100" is the only success,
                        // and each other known status adds its own reason line under a common
                        // switch-failed line.
                        if (reply.hexaString == "7103AF1100")
                        {
                            resultMess = VdsString.GetVdsString((int)RES.tboxHasSwitchToActivationBattery);
                            return true;
                        }
                        else if (reply.hexaString == "7103AF11D0")
                        {
                            StringBuilder output = new StringBuilder();
                            output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail));
                            output.AppendLine(VdsString.GetVdsString((int)RES.xinliangUnnormalStopSwitch));
                            resultMess = output.ToString();
                            return false;
                        }
                        else if (reply.hexaString == "7103AF11C8")
                        {
                            StringBuilder output = new StringBuilder();
                            output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail));
                            output.AppendLine(VdsString.GetVdsString((int)RES.batteryUnnormal));
                            resultMess = output.ToString();
                            return false;
                        }
                        else if (reply.hexaString == "7103AF11D8")
                        {
                            StringBuilder output = new StringBuilder();
                            output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail));
                            output.AppendLine(VdsString.GetVdsString((int)RES.fourGUserUnnormalStopSwitch));
                            resultMess = output.ToString();
                            return false;
                        }
                        else if (reply.hexaString == "7103AF11E0")
                        {
                            StringBuilder output = new StringBuilder();
                            output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail));
                            output.AppendLine(VdsString.GetVdsString((int)RES.chargeUnnormalStopSwitch));
                            resultMess = output.ToString();
                            return false;
                        }
                        else if (reply.hexaString == "7103AF11E8")
                        {
                            StringBuilder output = new StringBuilder();
                            output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail));
                            output.AppendLine(VdsString.GetVdsString((int)RES.sleepUnnormalStopSwitch));
                            resultMess = output.ToString();
                            return false;
                        }
                        else
                        {
                            // The loop never tests galberaResult or a "7F" prefix, so a failed,
                            // empty or negative final reply ends up here with the generic unknown
                            // reason.
                            StringBuilder output = new StringBuilder();
                            output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail));
                            output.AppendLine(VdsString.GetVdsString((int)RES.Unkonw));
                            resultMess = output.ToString();
                            return false;
                        }
                    }
                    else//切换出错
                    {
                        // Reached when the start reply is neither a "7F" response nor one
                        // beginning with "71".
                        StringBuilder output = new StringBuilder();
                        output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail));
                        output.AppendLine(VdsString.GetVdsString((int)RES.switchBatteryFail2));
                        resultMess = output.ToString();
                        return false;
                    }
                }
            }
            finally
            {
                // Ends the transaction on every return above and before any exception leaves the
                // method.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 读取TCUSubROMData
        /// </summary>
        /// <returns></returns>
        internal bool ReadSubRomData(out string display)
        {
            display = "";
            // Works on the "TCM" family.
            Family family = VDSCenter.Vehicle["TCM"];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                display = VdsString.GetVdsString((int)RES.executeFailed);
                return false;
            }
            // No catch block follows, so exceptions leave the method after the finally block ends
            // the transaction.
            try
            {
                // output starts with the procedure heading line, and most failure branches append
                // their reason below it; the CommonCheckResult path and the success path replace
                // display without the heading.
                StringBuilder output = new StringBuilder();
                output.AppendLine(VdsString.GetVdsString((int)RES.btn_ReadSubRomData));

                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    display = checkMessage;
                    return false;
                }
                else if (beginResult.galberaResult != 0)
                {
                    output.AppendLine(VdsString.GetVdsString((int)RES.ecuBusy));
                    display = output.ToString();
                    return false;
                }
                //获取加密算法
                int Alg = 0;
                // Unlike the other procedures, the default algorithm here is 0; only the two
                // listed InternalModel values use 44.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    Alg = 44; // ⼗六进制= #x2C
                }
                var sp = new SecurityProperty
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = Alg
                };
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    output.AppendLine(VdsString.GetVdsString((int)RES.getSeedFailed));
                    display = output.ToString();
                    return false;
                }

                // The routine is started with "3101CF0501" and the extra false argument; a failed
                // or empty reply is reported as busy.
                GALBERAHexaResult startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101CF0501", false);
                if (startReply.hexaString == "" || startReply.galberaResult != 0)
                {
                    output.AppendLine(VdsString.GetVdsString((int)RES.ecuBusy));
                    display = output.ToString();
                    return false;
                }
                // Only an exact "7101CF05" reply counts as started; the result is then read once
                // with "3103CF05", with no wait or retry between the two requests.
                if (startReply.hexaString == "7101CF05")
                {
                    GALBERAHexaResult resultReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103CF05", false);
                    if (resultReply.hexaString == "" || resultReply.galberaResult != 0)
                    {
                        output.AppendLine(VdsString.GetVdsString((int)RES.ecuBusy));
                        display = output.ToString();
                        return false;
                    }
                    // Only "7103CF054042" is success, and display is set to the success text
                    // alone, without the heading.
                    if (resultReply.hexaString == "7103CF054042")
                    {
                        display = VdsString.GetVdsString((int)RES.tcuSubROMDataReadSuccess);
                        return true;
                    }
                    else if (resultReply.hexaString.StartsWith("7F"))
                    {
                        output.AppendLine(MiddleWareHelper.getSevenFErrorInfo(resultReply.hexaString));
                        display = output.ToString();
                        return false;
                    }
                    else if (resultReply.hexaString == "7103CF054041")
                    {
                        // An exact "7103CF054041" reply gets the tcuSubRomDatInRead text, yet the
                        // method still returns false.
                        output.AppendLine(VdsString.GetVdsString((int)RES.btn_ReadSubRomData));
                        output.AppendLine(VdsString.GetVdsString((int)RES.tcuSubRomDatInRead));
                        display = output.ToString();
                        return false;
                    }
                    else if (resultReply.hexaString.StartsWith("7103CF0541") && resultReply.hexaString.Length >= 12)
                    {
                        // A reply beginning with "7103CF0541" that is at least twelve characters
                        // long gets the same text as the branch above.
                        output.AppendLine(VdsString.GetVdsString((int)RES.btn_ReadSubRomData));
                        output.AppendLine(VdsString.GetVdsString((int)RES.tcuSubRomDatInRead));
                        display = output.ToString();
                        return false;
                    }
                    else
                    {
                        output.AppendLine(VdsString.GetVdsString((int)RES.btn_ReadSubRomData));
                        output.AppendLine(VdsString.GetVdsString((int)RES.unknownResult));
                        display = output.ToString();
                        return false;
                    }
                }
                else if (startReply.hexaString.StartsWith("7F") && !startReply.hexaString.StartsWith("7F3122"))
                {
                    // A "7F" start reply that does not begin with "7F3122" goes through the
                    // generic getSevenFErrorInfo.
                    output.AppendLine(MiddleWareHelper.getSevenFErrorInfo(startReply.hexaString));
                    display = output.ToString();
                    return false;
                }
                else if (startReply.hexaString.StartsWith("7F3122") && startReply.hexaString.Length >= 8)
                {
                    // A "7F3122" reply of eight or more characters is described by
                    // GetSpecificErrorDescription; one of only six or seven characters falls to
                    // the generic read-fail text below.
                    output.AppendLine(GetSpecificErrorDescription(startReply.hexaString));
                    display = output.ToString();
                    return false;
                }
                else
                {
                    // Also catches any start reply that is neither exactly "7101CF05" nor a "7F"
                    // response.
                    output.AppendLine(VdsString.GetVdsString((int)RES.tcuSubROMDataReadFail));
                    display = output.ToString();
                    return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// MCU角度学习
        /// </summary>
        /// <returns></returns>
        internal bool AngleLearn(out string resultMess)
        {
            resultMess = "";
            // Works on the "MCU" family; unlike AngleCheck, no session request is sent, and the
            // algorithm is fixed at 54 for every model.
            Family family = VDSCenter.Vehicle["MCU"];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                // A missing ECU is reported with readQueryFail here, the same text AngleCheck
                // uses.
                resultMess = VdsString.GetVdsString((int)RES.readQueryFail);
                return false;
            }

            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString((int)RES.ecuBusy);
                    return false;
                }
                int Alg = 54;//#x36
                SecurityProperty sp = new SecurityProperty
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = Alg
                };
                //设置EcuSecurityProperty
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    resultMess = VdsString.GetVdsString((int)RES.getSeedFailed);
                    return false;
                }

                
                //获取准备情况
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "14FFFFFF");
                // The first request "14FFFFFF" has to produce a reply starting with "54"; a failed
                // transfer or empty reply gives HereIsAnError1.
                if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString((int)RES.HereIsAnError1);
                    return false;
                }
                if (reply.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                    return false;
                }

                // A non-"7F" reply that does not begin with "54" skips the learning block entirely
                // and ends with the two-line error message at the bottom.
                if (reply.hexaString.StartsWith("54"))
                {
                    //学习启动
                    reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101E20301");
                    // The learning start "3101E20301" is checked the same way, with a failed or
                    // empty reply mapped to HereIsAnError2.
                    if (reply.galberaResult != 0 || reply.hexaString == "")
                    {
                        resultMess = VdsString.GetVdsString((int)RES.HereIsAnError2);
                        return false;
                    }
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    // Only an exact "7101E203" reply goes on to read the result; any other
                    // positive reply drops out of the block to HereIsAnError1.
                    if (reply.hexaString == "7101E203")//学习ing...
                    {
                        //获取准备情况
                        System.Threading.Thread.Sleep(10000);
                        // The result is read once with "3103E203" after a fixed 10000 ms sleep
                        // that blocks the calling thread; there is no further polling.
                        reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103E203");
                        if (reply.galberaResult != 0 || reply.hexaString == "")
                        {
                            resultMess = VdsString.GetVdsString((int)RES.HereIsAnError2);
                            return false;
                        }
                        if (reply.hexaString.StartsWith("7F"))
                        {
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                            return false;
                        }
                        if (reply.hexaString.StartsWith("7103E203"))
                        {
                            //判断返回是否正常
                            string checkValue = reply.hexaString.Substring(8, 2);
                            // The two characters right after the eight-character "7103E203" prefix
                            // choose the outcome; for example "7103E20300" yields "00" and
                            // "7103E20305" yields "05". A reply shorter than ten characters makes
                            // Substring throw ArgumentOutOfRangeException, which the catch below
                            // does not handle.
                            switch (checkValue)
                            {
                                case "00":
                                    // On "00" the request "3101E20300" is sent and its reply
                                    // ignored; the next-step text is then shown in a MyMessageBox2
                                    // form and returned with true.
                                    VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101E20300");
                                    MyMessageBox2 form = new MyMessageBox2(VdsString.GetVdsString((int)RES.nextStepToCheck));
                                    using (form)
                                    {
                                        MyFlatForm.showTransparentForm(form);
                                        resultMess = VdsString.GetVdsString((int)RES.nextStepToCheck);
                                        return true;
                                    }

                                // Codes "01" through "09" each map to one fault message and return
                                // false.
                                case "01":
                                    resultMess = VdsString.GetVdsString((int)RES.torqueSensorFault);
                                    return false;
                                case "02":
                                    resultMess = VdsString.GetVdsString((int)RES.reupdateAppSoftware);
                                    return false;
                                case "03":
                                    resultMess = VdsString.GetVdsString((int)RES.learnWindowFault);
                                    return false;
                                case "04":
                                    resultMess = VdsString.GetVdsString((int)RES.learningResultsFault);
                                    return false;
                                case "05":
                                    resultMess = VdsString.GetVdsString((int)RES.iStart2withoutCertification);
                                    return false;
                                case "06":
                                    resultMess = VdsString.GetVdsString((int)RES.iStpWVin);
                                    return false;
                                case "07":
                                    resultMess = VdsString.GetVdsString((int)RES.vinNotToRead);
                                    return false;
                                case "08":
                                    resultMess = VdsString.GetVdsString((int)RES.iStop0withoutCertification);
                                    return false;
                                case "09":
                                    resultMess = VdsString.GetVdsString((int)RES.stopNotCharge);
                                    return false;
                                // Any other code, such as "0A", gets HereIsAnError3.
                                default:
                                    resultMess = VdsString.GetVdsString((int)RES.HereIsAnError3);
                                    return false;
                            }
                        }
                    }

                    // Reached when the start reply was not exactly "7101E203" or the result reply
                    // did not begin with "7103E203".
                    resultMess = VdsString.GetVdsString((int)RES.HereIsAnError1);
                    return false;
                }//准备情况end
                // Reached when the first reply was neither a "7F" response nor one starting with
                // "54".
                StringBuilder output = new StringBuilder();
                output.AppendLine(VdsString.GetVdsString((int)RES.HereIsAnError));
                output.AppendLine(VdsString.GetVdsString((int)RES.HereIsAnError2));
                resultMess = output.ToString();
                return false;
            }
            catch (NegativeResponseException ex)
            {
                resultMess = ex.Message;
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        /// <summary>
        /// MCU角度检查
        /// </summary>
        /// <returns></returns>
        internal bool AngleCheck(string oldAngle, out string resultMess)
        {
            resultMess = "";
            // Uses the same "MCU" family and ActionEcu as AngleLearn, so an ECU chosen in either
            // method is reused here without asking.
            Family family = VDSCenter.Vehicle["MCU"];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString((int)RES.readQueryFail); 
                return false;
            }
            try
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString((int)RES.ecuBusy); return false;
                }
                // Unlike AngleLearn, a session is opened with "1003" before unlocking; the reply
                // must begin with "5003", a "7F" reply is translated, and anything else is
                // reported as busy.
                GALBERAHexaResult sessionReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003");
                if (sessionReply.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString((int)RES.ecuBusy); return false;
                }
                if (!sessionReply.hexaString.StartsWith("5003"))
                {
                    if (sessionReply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(sessionReply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString((int)RES.ecuBusy); return false;
                }
                
                //获取加密算法
                int Alg = 22;
                // Default algorithm is 22; only the two listed InternalModel values use 52.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    Alg = 52; // ⼗六进制= #x34
                }
                var sp = new SecurityProperty
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = Alg
                };
                family.ActionEcu.SetSecurityProperty(sp);//设置EcuSecurityProperty
                if (!family.ActionEcu.SetSeedKey(sp))//计算密钥
                {
                    resultMess = VdsString.GetVdsString((int)RES.getSeedFailed);
                    return false;
                }

                // The value is read with "22B04A"; a positive reply begins with "62B04A", and a
                // failed or empty one gives HereIsAnError2.
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B04A");
                if (reply.galberaResult != 0 || reply.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString((int)RES.HereIsAnError2); return false;
                }
                if (reply.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                    return false;
                }
                if (reply.hexaString.StartsWith("62B04A"))
                {
                    // The two characters after the six-character "62B04A" prefix are compared with
                    // oldAngle as plain text, so oldAngle "1A" matches "62B04A1A" but "1a" or "A"
                    // does not; any later bytes are ignored.
                    if (reply.hexaString.Substring(6, 2) == oldAngle)
                    {
                        resultMess = VdsString.GetVdsString((int)RES.nextStepToCheck);
                        return true;
                    }
                    // A mismatch returns false with the literal "reLearn", the only message in
                    // this file not taken from VdsString.
                    resultMess = "reLearn";
                    return false;
                }
                resultMess = VdsString.GetVdsString((int)RES.HereIsAnError2);
                return false;
            }
            catch (NegativeResponseException ex)
            {
                resultMess = ex.Message;
                return false;
            }
            finally
            {
                // Ends the transaction on every path, including the session and seed failures
                // above.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }


    }
}
