/*
 * Runs fixed diagnostic request sequences against one ECU of a vehicle family and reports the
 * outcome as true or false, with text added to a caller-supplied message. Most operations follow
 * the same path: look up the family in VDSCenter.Vehicle, pick its ActionEcu, open a transaction
 * (some with a seed/key exchange), send hex requests through VDSCore.MiddleWare.GALBERAHexa, and
 * compare the hex replies with expected prefixes or exact strings. Replies starting with 7F are
 * decoded by MiddleWareHelper.getSevenFErrorInfo. Some operations poll a status request until the
 * reply leaves a pending value or a count runs out. Each operation that enters its try block ends
 * the transaction in its finally block, so the ECU selection stored on the family carries over
 * between calls.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Forms;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    partial class ShortcutTCUTest
    {
        /// <summary>
        /// Opens a transaction on family.ActionEcu, sends sendCmd, then applies sp and runs the
        /// seed/key exchange, stopping at the first failing step with text 711 appended.
        /// family.ActionEcu must already be set, because its Name is read before anything else. The
        /// transaction is left open on both success and failure.
        /// </summary>
        public static bool StartTransaction(Family family, SecurityProperty sp, StringBuilder resultMess, string sendCmd)
        {
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
            {
                resultMess.Append(VdsString.GetVdsString(711));
                return false;
            }

            // sendCmd goes out before security access, so whatever it does in the ECU is already
            // done when seed and key are requested.
            if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, sendCmd
                                                            , true, true).galberaResult != 0)
            {
                resultMess.Append(VdsString.GetVdsString(711));
                return false;
            }

            // The security property is set on the ECU before SetSeedKey, the same order every
            // seed/key exchange in this file uses.
            family.ActionEcu.SetSecurityProperty(sp);
            // Send Request:GetSeed,GetKey
            if (!family.ActionEcu.SetSeedKey(sp))
            {
                resultMess.Append(VdsString.GetVdsString(711));
                return false;
            }
            return true;
        }

        /// <summary>
        /// 发送诊断请求，无返回值
        /// </summary>
        /// <param name="family">网络</param>
        /// <param name="SendRequest">发送请求命令</param>
        /// <param name="RecvRequest">期待响应正常命令</param>
        /// <param name="resultMess">返回异常信息</param>
        /// <returns>true成功 , false失败</returns>
        public static bool SendRequest(Family family, string SendRequest, string RecvRequest, out string resultMess)
        {
             // The reply is dropped, so this overload only passes on the true/false outcome and
             // the message.
             GALBERAHexaResult result;
            return ShortcutTCUTest.SendRequest(family, SendRequest, RecvRequest, out result, out resultMess);
        }

        /// <summary>
        /// 发送诊断请求，有返回值
        /// </summary>
        /// <param name="family">网络</param>
        /// <param name="SendRequest">发送请求命令</param>
        /// <param name="RecvRequest">期待响应正常命令</param>
        /// <param name="result">返回响应信息</param>
        /// <param name="resultMess">返回异常信息</param>
        /// <returns>true成功 , false失败</returns>
        public static bool SendRequest(Family family, string SendRequest, string RecvRequest, out GALBERAHexaResult result, out string resultMess)
        {
            // Both out parameters must be assigned on every path. Setting resultMess first also
            // leaves it empty if GALBERAHexa throws.
            resultMess = "";
            result = new GALBERAHexaResult();
            result = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, SendRequest, false, false);
            // Middleware failure and empty replies are rejected first, so the later prefix tests
            // only ever see a non-empty reply string.
            if (result.galberaResult != 0 || result.hexaString == "")
            {
                resultMess = SendRequest + VdsString.GetVdsString(1925);
                return false;
            }
            else if (result.hexaString.StartsWith("7F"))
            {
                // A reply starting with 7F is turned into readable text by the helper instead of
                // being matched against RecvRequest.
                resultMess = MiddleWareHelper.getSevenFErrorInfo(result.hexaString);
                return false;
            }
            else if (result.hexaString.StartsWith(RecvRequest))
            {
                // Matching is by prefix, so RecvRequest "6E" accepts the reply "6EF19001". An
                // empty RecvRequest matches any non-empty, non-7F reply, because StartsWith("") is
                // true.
                resultMess = result.hexaString + VdsString.GetVdsString(1926);
                return true;
            }
            else
            {
                // Any other reply fails, and the raw hex follows text 1458 so the caller can see
                // what came back.
                resultMess = VdsString.GetVdsString(1458) + result.hexaString;
                return false;
            }
        }

        /// <summary>
        /// Sends one fixed request inside a transaction opened by StartTransactionCanLine. It
        /// succeeds when the reply is non-empty, not a 7F reply and the middleware reports no
        /// error. Beyond the 7F check, the reply content is not compared.
        /// </summary>
        public bool SelfCheckVehicle2(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // The family comes from the shared vehicle table. An ECU chosen here is stored on the
            // family, so later operations on the same family reuse it without asking again.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            // SelectECUByUser can still leave ActionEcu null. The method returns before the try
            // block, so no end-transaction call is made for an ECU that was never chosen.
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                // If StartTransactionCanLine reports false, the method returns false at once. The
                // finally block still ends the transaction.
                if (!StartTransactionCanLine(family, sp, resultMess))
                    return false;

                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31012DAD", true, false);
                // The 7F check comes before the galberaResult check, so a negative reply is reported
                // in its decoded form even when galberaResult is non-zero.
                if (recvResult.hexaString.StartsWith("7F"))
                {
                    resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(recvResult.hexaString));
                    return false;
                }
                if (recvResult.galberaResult != 0 || recvResult.hexaString == "")
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                // Reaching this line means only that the reply was neither empty nor 7F-prefixed,
                // so any positive reply is reported as success with text 2545.
                resultMess.Append(VdsString.GetVdsString(2545));
                return true;
            }
            catch (NegativeResponseException e)
            {
                // The negative-response message is added to resultMess and also shown in a message
                // box, so the user sees it even if the caller ignores resultMess.
                resultMess.Append(e.Message);
                VDSCore.ShowVDSMessageBox(e.Message);
                return false;
            }
            finally
            {
                // The finally block runs on every exit from the try block, including the early
                // returns. Exceptions other than NegativeResponseException still pass through here
                // before they propagate to the caller.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        ///大灯

        public bool BigLight(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Repeats a cycle of four write requests twenty times, then sends one last write. Any
            // failed or 7F reply stops the sequence at once with false. In this method the
            // galberaResult/empty check comes before the 7F check.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                if (!StartTransactionCanLine(family, sp, resultMess))
                    return false;

                // i is raised at the top of each pass and the loop exits once it reaches 20, so
                // the body runs exactly 20 times (i = 1..20). That is 80 requests before the final
                // one.
                int i = 0;
                GALBERAHexaResult recvResult;
                do
                {
                    i += 1;
                    // Each pass sends two different payloads in the order A, B, A, C, where A is
                    // this string and B and C are the two FF variants. Every reply gets the same
                    // two checks.
                    recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2FD117030000000000C00000", true, false);
                    if (recvResult.galberaResult != 0 || recvResult.hexaString == "")
                    {
                        resultMess.Append(VdsString.GetVdsString(711));
                        return false;
                    }
                    if (recvResult.hexaString.StartsWith("7F"))
                    {
                        resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(recvResult.hexaString));
                        return false;
                    }
                    recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2FD1170300FF000000400000", true, false);
                    if (recvResult.galberaResult != 0 || recvResult.hexaString == "")
                    {
                        resultMess.Append(VdsString.GetVdsString(711));
                        return false;
                    }
                    if (recvResult.hexaString.StartsWith("7F"))
                    {
                        resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(recvResult.hexaString));
                        return false;
                    }
                    recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2FD117030000000000C00000", true, false);
                    if (recvResult.galberaResult != 0 || recvResult.hexaString == "")
                    {
                        resultMess.Append(VdsString.GetVdsString(711));
                        return false;
                    }
                    if (recvResult.hexaString.StartsWith("7F"))
                    {
                        resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(recvResult.hexaString));
                        return false;
                    }
                    recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2FD1170300FF000000800000", true, false);
                    if (recvResult.galberaResult != 0 || recvResult.hexaString == "")
                    {
                        resultMess.Append(VdsString.GetVdsString(711));
                        return false;
                    }
                    if (recvResult.hexaString.StartsWith("7F"))
                    {
                        resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(recvResult.hexaString));
                        return false;
                    }
                    // The 200 ms pause puts the whole loop at no less than 4 seconds.
                    // Application.DoEvents lets the form process pending messages while this runs
                    // on the UI thread.
                    System.Threading.Thread.Sleep(200);
                    Application.DoEvents();
                }
                while (i < 20);

                // After the loop the first payload is sent once more, and only this 81st reply
                // decides between success text 2545 and failure.
                recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2FD117030000000000C00000", true, false);

                if (recvResult.galberaResult != 0 || recvResult.hexaString == "")
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                else if (recvResult.hexaString.StartsWith("7F"))
                {
                    resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(recvResult.hexaString));
                    return false;
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2545));
                    return true;
                }
            }
            catch (NegativeResponseException e)
            {
                // Here the message box comes before the text is appended, the reverse of
                // SelfCheckVehicle2. The outcome is the same.
                VDSCore.ShowVDSMessageBox(e.Message);
                resultMess.Append(e.Message);
                return false;
            }

            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        ///Clear_Eeprom_data_6AT_Trans_Case，变速箱，TCM EEPROM CLEARANCE Service.//清除EEPROM数据

        public bool Clear_EEPROM_data_6AT(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // The family is always looked up by the literal key "TCM", whatever familyName holds.
            Family family = VDSCenter.Vehicle[ "TCM"];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                // This method reports a missing ECU with text 424, unlike the 1602/1603 used by
                // the other operations.
                resultMess.Append(VdsString.GetVdsString(424));
                return false;
            }
            try
            {
                // The transaction is opened with a checked result, then the seed/key exchange
                // runs. Either failure returns false with its own text (711 or 1946).
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                family.ActionEcu.SetSecurityProperty(sp);
                if (family.ActionEcu.SetSeedKey(sp) == false)
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                // The first request succeeds only if the reply starts with "7101F000", which is
                // the request with its first byte raised from 31 to 71.
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F000", true, false);
                if (recvResult.hexaString.StartsWith("7101F000"))
                {
                    // The success text is added before the second step is checked. If the second
                    // step fails, resultMess holds this text followed by "3103F000 failed".
                    resultMess.Append(VdsString.GetVdsString(1976) + VdsString.GetVdsString(162));
                }
                else
                {
                    resultMess.Append("3101F000 failed");
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                    
                 // The second request must reply with a prefix ending in 01. For example,
                 // "7103F0000100" passes and "7103F00002" fails. Extra trailing bytes are allowed
                 // because the test is StartsWith.
                 recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F000", true, false);
                 if(!recvResult.hexaString.StartsWith("7103F00001"))
                 {
                 resultMess.Append("3103F000 failed");
                 VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                 return false;
                }
                
            }
            catch (NegativeResponseException e)
            {
                // Unlike several other operations, the negative-response message is only appended
                // here, with no message box.
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // Reached only when both replies passed and no exception occurred. By this point the
            // finally block has already ended the transaction.
            return true;
        }

        public bool Demarcate(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Sends one request with no seed/key exchange. Any reply starting with "70" counts as
            // success, so "7005" and "700500" both pass.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "300500", true, false);
                if (recvResult.hexaString.StartsWith("70"))
                {
                    resultMess.Append(VdsString.GetVdsString(2044));
                    return true;
                }
                else
                {
                    // AppendLine adds a line break, so resultMess ends with a newline after text
                    // 2045.
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString(2045));
                    resultMess.Append(messageBuilder.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        public bool Clears(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Sends one request with no seed/key exchange. Success requires the reply to be
            // exactly "7B01", so a reply with extra bytes, such as "7B0100", fails.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3B01", true, false);
                if (recvResult.hexaString == "7B01")
                {
                    resultMess.Append(VdsString.GetVdsString(2050));
                    return true;
                }
                else
                {
                    // On failure two texts are appended, each on its own line.
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString(2048));
                    messageBuilder.AppendLine(VdsString.GetVdsString(2049));
                    resultMess.Append(messageBuilder.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        public bool ParameterBCM(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Reads a data value, rewrites two of its bytes and writes the result back, all inside
            // a transaction opened by StartTransactionCanLine. A failed read and a failed write
            // both report text 2047.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                if (!StartTransactionCanLine(family, sp, resultMess))
                {
                   
                    return false;
                }
                    
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22C120", true, false);
                // The length test requires at least 22 hex characters. That keeps Substring(8, 4)
                // and Substring(14) in range and leaves at least eight characters after index 14.
                if (recvResult.hexaString.StartsWith("62C120") &&(recvResult.hexaString.Length>21))
                {
                    // Reply characters 0-5 are the echoed "62C120". Data byte 1 is replaced by A2,
                    // bytes 2-3 are kept, byte 4 is replaced by 00 and the rest is kept. For
                    // example, "62C120112233445566778899" gives "A22233005566778899".
                    string IdentifierValue = "A2" + recvResult.hexaString.Substring(8, 4) + "00" + recvResult.hexaString.Substring(14);
                    // The rebuilt value is written back after "2EC120", and the write counts as
                    // accepted when its reply starts with "6EC120". Only the prefix of the reply
                    // is checked.
                    if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, string.Format("2EC120{0}", IdentifierValue), true, false).hexaString.StartsWith("6EC120"))
                    {
                        resultMess.Append(VdsString.GetVdsString(2051));
                        return true;
                    }
                    else
                    {
                        StringBuilder messageBuilder = new StringBuilder();
                        messageBuilder.AppendLine(VdsString.GetVdsString(2047));
                        resultMess.Append(messageBuilder.ToString());
                        return false;
                    }
                }
                else
                {
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString(2047));
                    resultMess.Append(messageBuilder.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        public bool Trabox(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Sends one request after StartTransactionCanLine and treats only the exact reply
            // "7101700F" as success. Any other reply, longer ones included, produces texts 2053
            // and 2052.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                if (!StartTransactionCanLine(family, sp, resultMess))
                {
                    return false;
                }
                    
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101700F", true, false);
                if (recvResult.hexaString == "7101700F")
                {
                    resultMess.Append(VdsString.GetVdsString(2054));
                    return true;
                }
                else
                {
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString(2053));
                    messageBuilder.AppendLine(VdsString.GetVdsString(2052));
                    resultMess.Append(messageBuilder.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        public bool Enginew5(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Opens a transaction without checking its result, runs the seed/key exchange, then
            // sends one request whose reply must be exactly "7050" for success.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    // A failed seed/key exchange returns before any request is sent. The finally
                    // block still ends the transaction.
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }    
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3050", true, false);
                if (recvResult.hexaString == "7050")
                {
                    resultMess.Append(VdsString.GetVdsString(1934));
                    return true;
                }
                else
                {
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString(2055));
                    messageBuilder.AppendLine(VdsString.GetVdsString(2056));
                    resultMess.Append(messageBuilder.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 凉风加热器（IS12 18T）
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool LiquidAndGas_IS12_18T(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Starts an operation with one request, then polls a status request until the reply
            // stops starting with "7071FF". Success is decided by whether the final reply starts
            // with "707100".
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    // On a failed transaction start, every "NAV" in text 1911 is replaced with
                    // "ABS/SCS" before the text is appended.
                    resultMess.Append(VdsString.GetVdsString(1911).Replace("NAV","ABS/SCS"));
                    return false;
                }
                // The start request's reply must begin with "7071". Otherwise the else branch
                // appends texts 369 and 1316 on separate lines.
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "307100001060", true, false).hexaString.StartsWith("7071"))
                {
                    GALBERAHexaResult reply;
                    int idxTimeOut = 0;
                    do
                    {
                        reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "307110", true, false);
                        // Because && short-circuits, the counter rises only on pending replies.
                        // The 5001st pending reply makes ++idxTimeOut exceed 5000 and ends with
                        // timeout text 1975. There is no delay between polls.
                        if (reply.hexaString.StartsWith("7071FF") && ++idxTimeOut > 5000)
                        {
                            resultMess.Append(VdsString.GetVdsString(1975));
                            return false;
                        }
                    } while (reply.hexaString.StartsWith("7071FF"));
                        // After the loop the reply is no longer pending. Anything other than a
                        // "707100" prefix fails, and the raw reply is appended after the texts for
                        // inspection.
                        if (reply.hexaString.StartsWith("707100"))
                        {
                            resultMess.Append(VdsString.GetVdsString(854));
                            return true;
                        }
                        else
                        {
                            resultMess.Append(VdsString.GetVdsString(369) + VdsString.GetVdsString(1316) + "," + VdsString.GetVdsString(1916) + reply.hexaString);
                            return false;
                        }                  
                }
                else
                {
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString(369));
                    messageBuilder.AppendLine(VdsString.GetVdsString(1316));
                    resultMess.Append(messageBuilder.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 换能器（IS12 18T）
        /// </summary>
        /// <param name="familyName"></param>
        /// <param name="sp"></param>
        /// <param name="resultMess"></param>
        /// <returns></returns>
        public bool Transducer(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Sends a request before and after a start/poll sequence, with the transaction opened
            // by StartTransactionCanLine. The start reply must begin with "71", after which each
            // poll ends the method on its first final status.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                if (!StartTransactionCanLine(family, sp, resultMess))
                    return false;

                // The reply to this request is not checked. Only the following start request
                // decides whether polling begins.
                VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "14FFFFFF", true, false);
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31013020", true, false);
                if (reply.hexaString.StartsWith("71"))
                {
                    // The loop ends only through a return, or after 1000 replies of 7103302001, in
                    // which case control falls out of the try and the method reports a timeout
                    // and returns false.
                    for (int i = 0; i < 1000; i++)
                    {
                        // Polls with no delay. Status 00 succeeds, 01 keeps polling, 02 gives text
                        // 2078, and any other reply gives text 2079.
                        reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31033020", true, false);
                        if (reply.hexaString == "7103302000")
                        {
                            resultMess.Append(VdsString.GetVdsString(2081));
                            // After a successful status the first request is sent again. Its reply
                            // does not affect the result.
                            reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "14FFFFFF", true, false);
                            return true;
                        }
                        else if (reply.hexaString == "7103302001")
                        {
                            continue;
                        }
                        else if (reply.hexaString == "7103302002")
                        {
                            resultMess.Append(VdsString.GetVdsString(2078));
                            return false;
                        }
                        else
                        {
                            resultMess.Append(VdsString.GetVdsString(2079));
                            return false;
                        }
                    }
                }
                else
                {
                    resultMess.Append(VdsString.GetVdsString(2077));
                    return false;
                }
            }
            catch (Exception e)
            {
                // This method catches every Exception, not only NegativeResponseException, so any
                // failure during the sequence becomes false with the exception message.
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // This text, 1975, is the same one the other polling operations use when their
            // counters run out.
            resultMess.Append(VdsString.GetVdsString(1975));
            return false;
        }


        public bool EmpryoEU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            string sendRequest = "";

            // Starts an operation with one request, then polls once a second. Statuses 01 and 02
            // keep the loop going. 03 is success, and 04, 05 or anything else give text 2211
            // followed by a specific reason.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                
                if (!StartTransactionCanLine(family, sp, resultMess))
                {
                    resultMess.Append(sendRequest);
                    return false;
                }
                GALBERAHexaResult reply;
                reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F008", true, false);
                // The start reply must begin with "7101F00800". Other replies give texts 2211 and
                // 1537.
                if (reply.hexaString.StartsWith("7101F00800"))
                {
                    int idxTimeOut = 0;
                    do
                    {
                        // Each poll waits one second first, so a run that ends on a timeout takes
                        // more than 5000 seconds.
                        System.Threading.Thread.Sleep(1000);
                        reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F008", true, false);
                        // The count is checked after every poll, before the reply is inspected,
                        // and the post-increment compares the old value. The method therefore
                        // returns timeout text 1975 on the 5002nd poll, whatever that reply was.
                        if (idxTimeOut++ > 5000)
                        {
                            resultMess.Append(VdsString.GetVdsString(1975));
                            return false;
                        }
                    }
                    while (reply.hexaString == "7103F00802" || reply.hexaString == "7103F00801");

                    // Once the loop ends, the reply is neither 01 nor 02. Only exact matches of
                    // the status replies count; a reply with extra bytes falls to the last branch.
                    if (reply.hexaString == "7103F00803")
                    {
                        resultMess.Append(VdsString.GetVdsString(2059));
                        return true;
                    }
                    else if (reply.hexaString == "7103F00804")
                    {
                        // AppendLine puts text 2211 on its own line, so the specific reason for
                        // statuses 04, 05 and others appears on the line below it.
                        resultMess.AppendLine(VdsString.GetVdsString(2211));
                        resultMess.Append(VdsString.GetVdsString(1931));
                        return false;
                    }
                    else if (reply.hexaString == "7103F00805")
                    {
                        resultMess.AppendLine(VdsString.GetVdsString(2211));
                        resultMess.Append(VdsString.GetVdsString(1932));
                        return false;
                    }
                    else
                    {
                        resultMess.AppendLine(VdsString.GetVdsString(2211));
                        resultMess.Append(VdsString.GetVdsString(1624));
                        return false;
                    }
                }
                else
                {
                    resultMess.AppendLine(VdsString.GetVdsString(2211));
                    resultMess.Append(VdsString.GetVdsString(1537));
                    return false;
                }

            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                // The message goes both into resultMess and into a MyMessageBox2 dialog. The using
                // block disposes the dialog once showTransparentForm returns.
                using (MyMessageBox2 dlg = new MyMessageBox2(e.Message))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        public bool EnginevctEU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Opens a checked transaction, sends "1003", runs the seed/key exchange, then sends
            // one request whose reply must be exactly "6F0350". Each earlier step stops the method
            // with its own text on failure.
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                // The session-control request must succeed before seed and key are requested; only
                // galberaResult is checked, not the reply content.
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", true, false).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2F0350", true, false);

                // A failed or empty reply gives text 1545, 7F replies are decoded, and other
                // replies must match exactly. For example, "6F035000" falls to the last branch and
                // gives text 1428.
                if (recvResult.galberaResult != 0 || recvResult.hexaString == "")
                {
                    resultMess.Append(VdsString.GetVdsString(1545));
                    return false;
                }
                else if (recvResult.hexaString.StartsWith("7F"))
                {
                    resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(recvResult.hexaString));
                    return false;
                }
                else if (recvResult.hexaString == "6F0350")
                {
                    resultMess.Append(VdsString.GetVdsString(1934));
                    return true;
                }
                else
                {
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString(1428));
                    resultMess.Append(messageBuilder.ToString());
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        public bool AXEU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {

            // Opens a checked transaction and runs the seed/key exchange, then starts an operation
            // whose reply must be exactly "7101F007FF01". It then polls while the status reply is
            // exactly "7103F00703".
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }
                GALBERAHexaResult recvResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F007FF", true, false);
                if (recvResult.hexaString == "7101F007FF01")
                {
                    int idxTimeOut = 0;
                    GALBERAHexaResult reply = null;
                    do
                    {
                        // Polls with no delay. The counter rises on every poll and is checked
                        // before the reply, so the 5001st poll returns timeout text 1975 whatever
                        // it received.
                        reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F007", true, false);
                        idxTimeOut += 1;
                        if (idxTimeOut > 5000)
                        {
                            resultMess.Append(VdsString.GetVdsString(1975));
                            return false;
                        }
                    } while (reply.hexaString == "7103F00703");
                    
                    // Status 01 is success with text 2058, and status 02 gives texts 1530 and
                    // 1534. Any other reply, including error replies, gives texts 1533 and 1458.
                    if (reply.hexaString == "7103F00701")
                    {
                        resultMess.Append(VdsString.GetVdsString(2058));
                        return true;
                    }
                    else if (reply.hexaString == "7103F00702")
                    {
                        resultMess.AppendLine(VdsString.GetVdsString(1530));
                        resultMess.AppendLine(VdsString.GetVdsString(1534));
                        return false;
                    }
                    else
                    {
                        resultMess.AppendLine(VdsString.GetVdsString(1533));
                        resultMess.AppendLine(VdsString.GetVdsString(1458));
                        return false;
                    }
                }
                else
                {
                    // Unlike the other failure branches here, these two texts are appended with
                    // Append, so no line break separates them.
                    resultMess.Append(VdsString.GetVdsString(1530));
                    resultMess.Append(VdsString.GetVdsString(1531));
                    return false;
                }

            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                // As in EmpryoEU, the negative-response message is recorded in resultMess and
                // shown in a dialog that is disposed when it closes.
                using (MyMessageBox2 dlg = new MyMessageBox2(e.Message))
                {
                    MyFlatForm.showTransparentForm(dlg);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
    }
}
