/*
 * Each routine method runs one diagnostic routine on one ECU of a vehicle family. It resolves the
 * family, asks the user to pick an ECU if none is active, and opens a transaction, either through
 * StartTransactionCanLine or by beginning the transaction and running the seed/key unlock
 * directly. It then sends UDS-style hex requests through VDSCore.MiddleWare.GALBERAHexa, compares
 * the hex reply text, and ends the transaction in a finally block. Outcomes come back as a bool
 * plus localized VdsString text, appended to a StringBuilder or written to an out string. Negative
 * responses arrive either as a thrown NegativeResponseException or as reply text starting with 7F;
 * ShowErrorResult and ShowErrorResult1 turn the code bytes of such replies into messages for
 * StudyTCU. Methods share the ActionEcu stored on each Family, so an ECU picked once is reused by
 * later calls on the same family.
 */
using System;
using System.Linq;
using System.Text;
using VDS.Dico;
using VDS.Io;
using VDS.Units;
using VDS.Utils;
using VDS.Ctrls;
using Honeywell;
using VDS.Diag;
using System.Windows.Forms;
using VDS.Forms;
using VDS.Forms.BoxProgress;
using VDS.RTDComponent;
using System.Threading;
using VDSMessage;

namespace VDS.Shortcut
{
    internal partial class ShortcutTCUTest
    {
        #region 4E5
        /// <summary>
        /// Starts routine AC03 and counts it as done only when the reply is exactly "7101AC03", the
        /// positive echo of the request (0x31 + 0x40 = 0x71). A longer reply carrying result bytes,
        /// or any other text, gives message 461 and false. A thrown negative response is appended
        /// and also shown in a message box.
        /// </summary>
        public bool SASdemarcate(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            // The user is asked to pick an ECU only when the family has none active. The pick is
            // stored on the family, so later calls on the same family reuse it without asking.
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            // Covers a cancelled pick. This return comes before the try, so no transaction is
            // opened and the finally block that ends one does not run.
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                // When the helper reports failure, this method appends no text of its own, and the
                // finally block still ends the transaction.
                if (!StartTransactionCanLine(family, sp, resultMess))
                {
                    return false;
                }
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AC03", true).hexaString == "7101AC03")
                {
                    resultMess.Append(VdsString.GetVdsString(854));
                    return true;
                }
                resultMess.Append(VdsString.GetVdsString(461));
                return false;
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                using (MyMessageBox2 frm = new MyMessageBox2(e.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                return false;
            }
            finally
            {
                // Runs on every exit from the try, including the early return and the caught
                // exception, so the transaction is closed even when opening or unlocking failed.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Same flow as SASdemarcate with routine F000 and failure message 478. The difference is
        /// that a negative response whose text begins 7F3122 is translated from its next byte
        /// instead of being shown in a box.
        /// </summary>
        public bool TCUreset4AT(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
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
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F000", true).hexaString == "7101F000")
                {
                    resultMess.Append(VdsString.GetVdsString(854));
                    return true;
                }
                resultMess.Append(VdsString.GetVdsString(478));
                return false;
            }
            catch (NegativeResponseException e)
            {
                // A reply such as "7F312209" is the negative response to service 31 with code 22,
                // followed by one more byte. Substring(6, 2) takes that byte, here "09". The
                // length test rules out a bare "7F3122", which has nothing after the code.
                if (e.Response.StartsWith("7F3122") && e.Response.Length > 6)
                {
                    switch (e.Response.Substring(6, 2))
                    {
                        case "09":
                            resultMess.Append(VdsString.GetVdsString(2779));
                            break;
                        case "0A":
                            resultMess.Append(VdsString.GetVdsString(2780));
                            break;
                        case "0B":
                            resultMess.Append(VdsString.GetVdsString(2781));
                            break;
                        case "04":
                            resultMess.Append(VdsString.GetVdsString(2782));
                            break;
                        // Any other byte after 7F3122 gets the generic message 211, and no box is
                        // shown.
                        default:
                            resultMess.Append(VdsString.GetVdsString(211));
                            break;
                    }
                }
                else
                {
                    // Negative responses without the 7F3122 prefix are appended and also displayed
                    // in a message box, which is disposed when the display call returns.
                    resultMess.Append(e.Message);
                    using (MyMessageBox2 frm = new MyMessageBox2(e.Message))
                    {
                        MyFlatForm.showTransparentForm(frm);
                    }

                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// This powers up the levelling sensor through routine AB01 on the SYRINEX unit. It opens its
        /// own session and unlocks with a fixed security profile instead of the caller's.
        /// resultMess is overwritten, not appended, on each exit.
        /// </summary>
        internal bool SYRINEXSensorPower(out string resultMess)
        {
            // Gives the out parameter a value up front; every return path below then overwrites
            // it.
            resultMess = "";
            // The family is fixed by name here, unlike the StringBuilder methods, which look up
            // the familyName the caller passes.
            Family family = VDSCenter.Vehicle["SYRINEX"];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(711);
                return false;
            }

            try
            {
                // Begins the transaction directly instead of through StartTransactionCanLine. Only
                // the middleware return code is checked, and any failure is reported as 711.
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                if (galberaECUBeginTransaction.galberaResult != GALBERAHexaResult.RetCode.Success)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }

                int algorithmNum = 48;
                // The profile requests the seed with 2701 and sends the key with 2702 (UDS
                // SecurityAccess), using a 4-byte seed. AlgorithmNum is passed through as it
                // stands.
                SecurityProperty securityProperty = new SecurityProperty() { Name = "MaintainSP", Logic = true, SeedLength =4 , SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algorithmNum };
                // The property is set on the ECU before SetSeedKey is called with the same object.
                // A failed exchange gives message 1946.
                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // 3101AB01 starts routine AB01. An empty reply or a middleware failure code gives
                // 711 before the reply text is inspected.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AB01", false);
                if (hexaResult.galberaResult != GALBERAHexaResult.RetCode.Success || hexaResult.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // Reply text starting with 7F is a negative response returned as text rather than
                // thrown, and getSevenFErrorInfo builds the message from it.
                if (hexaResult.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(hexaResult.hexaString);
                    return false;
                }
                // Only a positive start (71…) leads to the status request 3103AB01. Any other
                // non-empty reply skips this block and ends at the generic message after the
                // finally.
                if (hexaResult.hexaString.StartsWith("71"))
                {
                    // Models whose internal name starts with "IP" wait 500 ms before the first
                    // status request; all others ask at once.
                    if(VDSCenter.Vehicle.InternalModel.StartsWith("IP")) Thread.Sleep(500);
                    GALBERAHexaResult statusReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AB01", false);

                    // The last byte of "7103AB01xx" is the routine status. While it reads 02, the
                    // loop below repeats the status request back to back, with no delay, up to
                    // 5000 more times.
                    if(statusReply.hexaString== "7103AB0102")
                    {//antidote to possible long Tester preset
                        int pollCount = 0;
                        do
                        { 
                            statusReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AB01", false);
                            pollCount++;
                        } while (pollCount < 5000 && statusReply.hexaString == "7103AB0102");
                    } 

                    // Status 00 is the only success. Statuses 01 to 05 each append their own
                    // reason after message 2556, and a status still at 02 once the poll cap is
                    // reached ends with 1729.
                    if (statusReply.hexaString == "7103AB0100")
                    {
                        resultMess = VdsString.GetVdsString(2558);
                        return true;
                    }
                    if (statusReply.hexaString == "7103AB0101")
                    {
                        resultMess = VdsString.GetVdsString(2556) + VdsString.GetVdsString(2557);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0102")
                    {
                        resultMess = VdsString.GetVdsString(2556) + VdsString.GetVdsString(1729);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0103")
                    {
                        resultMess = VdsString.GetVdsString(2556) + VdsString.GetVdsString(1451);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0104")
                    {
                        resultMess = VdsString.GetVdsString(2556) + VdsString.GetVdsString(2555);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0105")
                    {
                        resultMess = VdsString.GetVdsString(2556) + VdsString.GetVdsString(2553);
                        return false;
                    }
                    // A 7F reply to the status request is translated the same way as one to the
                    // start request. Any other unrecognised status gives 211.
                    if (statusReply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(statusReply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString(211);
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                // A thrown negative response replaces resultMess with its message. This method
                // shows no box.
                resultMess = e.Message;
                return false;
            }
            finally
            {
                // Ends the transaction on every exit from the try, including a failed begin or
                // unlock. It does not run when no ECU was picked, because that return comes before
                // the try.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }

            // Reached only when the start reply succeeded and was non-empty but started with
            // neither 7F nor 71.
            resultMess = VdsString.GetVdsString(211);
            return false;
        }

        /// <summary>
        /// This is the same flow as SYRINEXSensorPower for routine AB02, with the same unlock profile
        /// and its own status messages.
        /// </summary>
        internal bool SYRINEXBendingLightTest(out string resultMess)
        {
            resultMess = "";
            Family family = VDSCenter.Vehicle["SYRINEX"];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(711);
                return false;
            }

            try
            {
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                if (galberaECUBeginTransaction.galberaResult != GALBERAHexaResult.RetCode.Success)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }

                int algorithmNum = 48;
                SecurityProperty securityProperty = new SecurityProperty() { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algorithmNum };
                family.ActionEcu.SetSecurityProperty(securityProperty);
                if (!family.ActionEcu.SetSeedKey(securityProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // 3101AB02 starts routine AB02. Empty replies, failure codes and 7F replies are
                // handled exactly as for AB01.
                GALBERAHexaResult hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AB02", false);
                if (hexaResult.galberaResult != GALBERAHexaResult.RetCode.Success || hexaResult.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                if (hexaResult.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(hexaResult.hexaString);
                    return false;
                }
                if (hexaResult.hexaString.StartsWith("71"))
                {
                    // A fixed 10-second wait comes before the first status request, for every
                    // model, unlike the model-dependent 500 ms used for AB01.
                    Thread.Sleep(10000);
                    GALBERAHexaResult statusReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AB02", false);
                    // Status 02 is polled the same way, with up to 5000 back-to-back repeats of
                    // 3103AB02.
                    if (statusReply.hexaString == "7103AB0202")
                    {//antidote to possible long Tester preset
                        int pollCount = 0;
                        do
                        {
                            statusReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AB02", false);
                            pollCount++;
                        } while (pollCount < 5000 && statusReply.hexaString == "7103AB0202");
                    }

                    // Status 00 succeeds with 2569. Statuses 01 to 05 append their reasons after
                    // 2572, and status 02 remaining after the cap gives 1729.
                    if (statusReply.hexaString == "7103AB0200")
                    {
                        resultMess = VdsString.GetVdsString(2569);
                        return true;
                    }
                    if (statusReply.hexaString == "7103AB0201")
                    {
                        resultMess = VdsString.GetVdsString(2572) + VdsString.GetVdsString(2565);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0202")
                    {
                        resultMess = VdsString.GetVdsString(2572) + VdsString.GetVdsString(1729);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0203")
                    {
                        resultMess = VdsString.GetVdsString(2572) + VdsString.GetVdsString(1451);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0204")
                    {
                        resultMess = VdsString.GetVdsString(2572) + VdsString.GetVdsString(2566);
                        return false;
                    }
                    if (statusReply.hexaString == "7103AB0205")
                    {
                        resultMess = VdsString.GetVdsString(2572) + VdsString.GetVdsString(2567);
                        return false;
                    }
                    if (statusReply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(statusReply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString(211);
                    return false;
                }
            }
            catch (NegativeResponseException e)
            {
                resultMess = e.Message;
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }

            resultMess = VdsString.GetVdsString(211);
            return false;
        }
        #endregion
        #region
        /// <summary>
        /// Starts routine F001 and needs the exact echo "7101F001" to succeed (485); anything else
        /// gives 484. Negative responses go through two translators, which are tested in order.
        /// </summary>
        public bool StudyTCU(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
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
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F001", true).hexaString == "7101F001")
                {
                    resultMess.Append(VdsString.GetVdsString(485));
                    return true;
                }
                resultMess.Append(VdsString.GetVdsString(484));
                return false;
            }
            catch (NegativeResponseException e)
            {
                // "7F3122" followed by a byte hands that byte to ShowErrorResult; for example,
                // "7F312207" passes "07".
                if (e.Response.StartsWith("7F3122") && e.Response.Length > 6)
                {
                    resultMess.Append(ShowErrorResult(e.Response.Substring(6, 2)));
                }
                else if (e.Response.StartsWith("7F31") && e.Response.Length > 4)
                {
                    resultMess.Append(ShowErrorResult1(e.Response.Substring(4, 2)));
                }
                else
                {
                    // Negative responses that are not for service 31 are appended and shown in a
                    // message box.
                    resultMess.Append(e.Message);
                    using (MyMessageBox2 frm = new MyMessageBox2(e.Message))
                    {
                        MyFlatForm.showTransparentForm(frm);
                    }
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Maps the byte that follows 7F 31 22 in StudyTCU's replies to a localized message. The
        /// switch compares text case-sensitively, so unlisted bytes and lowercase forms such as
        /// "0a" fall to message 211.
        /// </summary>
        private string ShowErrorResult(string reasonCode)
        {
            string resultMess = "";
            switch (reasonCode)
            {
                case "07":
                    resultMess = VdsString.GetVdsString(2235);
                    break;
                case "08":
                    resultMess = VdsString.GetVdsString(2240);
                    break;
                case "0A":
                    resultMess = VdsString.GetVdsString(2241);
                    break;

                case "0B":
                    resultMess = VdsString.GetVdsString(2236);
                    break;
                case "04":
                    resultMess = VdsString.GetVdsString(2237);
                    break;
                case "0C":
                    resultMess = VdsString.GetVdsString(2238);
                    break;
                    

                default:
                    resultMess = VdsString.GetVdsString(211);
                    break;
            }
            return resultMess;
        }

        /// <summary>
        /// Maps the negative response code of a 7F 31 reply (its third byte in UDS layout) to a
        /// message; unlisted codes give 211. The keys are uppercase hex text, so "7F" matches but
        /// "7f" does not.
        /// </summary>
        private string ShowErrorResult1(string reasonCode)
        {
            string resultMess = "";
            switch (reasonCode)
            {
                case "7F":
                    resultMess = VdsString.GetVdsString(2657);
                    break;
                case "13":
                    resultMess = VdsString.GetVdsString(2658);
                    break;
                case "12":
                    resultMess = VdsString.GetVdsString(2659);
                    break;
                case "31":
                    resultMess = VdsString.GetVdsString(2660);
                    break;
                case "24":
                    resultMess = VdsString.GetVdsString(2661);
                    break;
                case "33":
                    resultMess = VdsString.GetVdsString(2662);
                    break;
                case "22":
                    resultMess = VdsString.GetVdsString(2663);
                    break;

                default:
                    resultMess = VdsString.GetVdsString(211);
                    break;
            }
            return resultMess;
        }


        /// <summary>
        /// Works on the "ECM" family, or on "EMS" when the ECM lookup returns null. It starts
        /// routine AE09 with option byte FF, then requires the result reply to equal 7103AE09FF. A
        /// fire cycle runs after the transaction is ended.
        /// </summary>
        public bool EMSResetLearning_IP21MCE_G5(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle["ECM"];
            if (family == null) family = VDSCenter.Vehicle["EMS"];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                // A cancelled pick reports 1603 here, where the methods that look up familyName
                // report 1602.
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                if (galberaECUBeginTransaction.galberaResult != GALBERAHexaResult.RetCode.Success)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }

                // The caller's security property is stored on the ECU and then used for the
                // seed/key exchange; a failed exchange gives 1946.
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess.Append(VdsString.GetVdsString(1946));
                    return false;
                }
                // The start reply only has to begin with 71. The result request follows
                // immediately, with no wait.
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE09FF", true, true).hexaString.StartsWith("71"))
                {
                    // ToUpper lets a lowercase reply match. If the start is accepted but the
                    // result is not FF, the method gives 1578 then 1624; if the start is refused,
                    // it gives 1577.
                    if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE09", true, true).hexaString.ToUpper() == "7103AE09FF")
                    {
                        resultMess.Append(VdsString.GetVdsString(854));
                        return true;
                    }
                    resultMess.Append(VdsString.GetVdsString(1578) + VdsString.GetVdsString(1624));
                    return false;
                }
                resultMess.Append(VdsString.GetVdsString(1577));
                return false;
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                // Runs after the transaction is closed, on every exit from the try, including a
                // failed begin or a thrown negative response. It is skipped when no ECU was
                // picked, because that return precedes the try.
                Tips.FireCycle.DoFireCycle();
            }
        }

        /// <summary>
        /// Starts routine AEFC on the ECM family and treats any reply beginning 71 as done (2763),
        /// with no result request. Any other reply gives 2762 followed by 1624.
        /// </summary>
        public bool ResetImpactTest_IP21MCE_G5(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle["ECM"];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                if (galberaECUBeginTransaction.galberaResult != GALBERAHexaResult.RetCode.Success)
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
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AEFC", true, true).hexaString.StartsWith("71"))
                {
                    resultMess.Append(VdsString.GetVdsString(2763));
                    return true;
                }
                resultMess.Append(VdsString.GetVdsString(2762) + VdsString.GetVdsString(1624));
                return false;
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
        /// Starts routine AE08, waits 3 seconds and reads the result once. FF succeeds with 2773,
        /// FE fails with 2772 and 1543, and anything else, including a refused start, gives 1578
        /// and 1624.
        /// </summary>
        public bool Throttlelearnself_IP21MCE_G5(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle["ECM"];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                // global:: makes the name bind to the type, because the local of the same name
                // declared further down is in scope across the whole try block.
                if (galberaECUBeginTransaction.galberaResult != global::GALBERAHexaResult.RetCode.Success)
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
                GALBERAHexaResult GALBERAHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE08", true, true);
                if (GALBERAHexaResult.hexaString.ToString().StartsWith("71"))
                {
                    // This single fixed wait is all the time the routine gets; there is no polling
                    // loop, so a result not ready after 3 seconds is reported as a failure.
                    System.Threading.Thread.Sleep(3000);
                    GALBERAHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE08", true, true);
                    if (GALBERAHexaResult.hexaString.ToString() == "7103AE08FF")
                    {
                        resultMess.Append(VdsString.GetVdsString(2773));
                        return true;
                    }
                    if (GALBERAHexaResult.hexaString.ToString() == "7103AE08FE")
                    {
                        resultMess.Append(VdsString.GetVdsString(2772) + VdsString.GetVdsString(1543));
                        return false;
                    }
                    resultMess.Append(VdsString.GetVdsString(1578) + VdsString.GetVdsString(1624));
                    return false;
                }
                resultMess.Append(VdsString.GetVdsString(1578) + VdsString.GetVdsString(1624));
                return false;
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
        /// Starts routine AEFA on the ECM family. A reply beginning 71 gives 2768 and true;
        /// anything else gives 2767 followed by 1624.
        /// </summary>
        public bool StartupMachine_IP21MCE_G5(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle["ECM"];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1603));
                return false;
            }
            try
            {
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                if (galberaECUBeginTransaction.galberaResult != GALBERAHexaResult.RetCode.Success)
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
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AEFA", true, true).hexaString.StartsWith("71"))
                {
                    resultMess.Append(VdsString.GetVdsString(2768));
                    return true;
                }
                resultMess.Append(VdsString.GetVdsString(2767) + VdsString.GetVdsString(1624));
                return false;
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
        /// Starts routine F102 through StartTransactionCanLine, then polls its result every 3
        /// seconds. Only status 01 counts as success.
        /// </summary>
        public bool Sensor(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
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
                GALBERAHexaResult GALBERAHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F102", true);
                if (GALBERAHexaResult.hexaString.StartsWith("71"))
                {
                    // The do-while always sleeps and asks at least once, and repeats while the
                    // status is 02, capped at 5000 polls. A routine that stays at 02 therefore
                    // holds the method for up to 5000 × 3 s = 15000 s, over four hours.
                    int pollCount = 0;
                    do
                    {
                        Thread.Sleep(3000);
                        GALBERAHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103F102", false);
                        pollCount++;
                    } while (pollCount < 5000 && GALBERAHexaResult.hexaString == "7103F10202");

                    
                    // Status 01 is success here, whereas the SYRINEX routines succeed on 00.
                    if (GALBERAHexaResult.hexaString == "7103F10201")
                    {
                        resultMess.Append(VdsString.GetVdsString(2361));
                        return true;
                    }
                    // Status 04 appends 2362 and 2736 as separate lines. Any other status,
                    // including 02 after the cap, appends 2362 and 2735.
                    if (GALBERAHexaResult.hexaString == "7103F10204")
                    {
                        resultMess.AppendLine(VdsString.GetVdsString(2362));
                        resultMess.AppendLine(VdsString.GetVdsString(2736));
                        return false;
                    }
                    resultMess.AppendLine(VdsString.GetVdsString(2362));
                    resultMess.AppendLine(VdsString.GetVdsString(2735));
                    return false;
                }
                // A start reply that does not begin with 71 appends all three lines.
                resultMess.AppendLine(VdsString.GetVdsString(2362));
                resultMess.AppendLine(VdsString.GetVdsString(2736));
                resultMess.AppendLine(VdsString.GetVdsString(2735));
                return false;
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                using (MyMessageBox2 frm = new MyMessageBox2(e.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Reads three values through routines AEF4, AEF5 and AEF6 and shows them in a
        /// MyMessageBoxID. It then starts AEF7 with option 0C and AEF4 again before reporting
        /// success.
        /// </summary>
        public bool BatteryIDCN5(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }

            try
            {
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                // global:: binds to the type, since a local named GALBERAHexaResult is declared
                // later in this try block.
                if (galberaECUBeginTransaction.galberaResult != global::GALBERAHexaResult.RetCode.Success)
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

                GALBERAHexaResult GALBERAHexaResult1 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AEF4", true);
                GALBERAHexaResult GALBERAHexaResult2 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AEF5", true);
                GALBERAHexaResult GALBERAHexaResult3 = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AEF6", true);
                // The first reply must be 9 to 12 characters long, leaving 1 to 4 hex digits after
                // the 8-character echo so the Int16 parse below cannot overflow. "7101AEF4" alone
                // (8 characters) and "7101AEF412345" (13 characters) both fail. The other two
                // replies only need the echo, so their text after it may be empty.
                if (GALBERAHexaResult1.hexaString.Length <= 8 || GALBERAHexaResult1.hexaString.Length > 12 || GALBERAHexaResult2.hexaString.Length < 8 || GALBERAHexaResult3.hexaString.Length < 8)
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                
                    // Substring(8) drops the 8-character echo, such as "7101AEF5", and passes the
                    // remaining hex text to HexSext2ASCII.
                    string batteryModuleAssemblynumber = VDSCenter.HexSext2ASCII(GALBERAHexaResult2.hexaString.Substring(8));
                    string batteryModuleAssemblyType = VDSCenter.HexSext2ASCII(GALBERAHexaResult3.hexaString.Substring(8));

                    // The voltage is the hex text after the echo, read as a signed 16-bit value.
                    // For example, "7101AEF40190" gives 0x0190, which is 400. A value of 8000 or
                    // more reads as negative.
                    short moduleVoltage = Convert.ToInt16(GALBERAHexaResult1.hexaString.Substring(8), 16);

                    // The dialog receives the voltage as decimal text together with the two
                    // converted strings.
                    using (MyMessageBoxID frm = new MyMessageBoxID(moduleVoltage.ToString(), batteryModuleAssemblynumber, batteryModuleAssemblyType))
                    {
                        MyFlatForm.showTransparentForm(frm);
                    }
                    

                    // The replies to these two requests are not checked. Once they return without
                    // throwing, the method reports 854 and true; a NegativeResponseException from
                    // any of the five requests goes to the catch instead.
                    GALBERAHexaResult GALBERAHexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AEF70C", true);
                    VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AEF4", true);
                resultMess.Append(VdsString.GetVdsString(854));
                return true;
                
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                using (MyMessageBox2 frm = new MyMessageBox2(e.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                return false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Unlocks with the caller's profile and sends 1101, the UDS ECUReset request with the
        /// hard-reset sub-function. A reply beginning 51, the positive response (0x11 + 0x40),
        /// gives 3289 and true; anything else gives 3303 followed by 3304.
        /// </summary>
        public bool TBOXReset(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family family = VDSCenter.Vehicle[familyName];
            if (family.ActionEcu == null) family.ActionEcu = family.SelectECUByUser();
            if (family.ActionEcu == null)
            {
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                SAICECUBeginTransactionResult galberaECUBeginTransaction = VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                if (galberaECUBeginTransaction.galberaResult != GALBERAHexaResult.RetCode.Success)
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
                if (VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1101", true, true).hexaString.StartsWith("51"))
                {
                    resultMess.Append(VdsString.GetVdsString(3289));
                    return true;
                }
                resultMess.Append(VdsString.GetVdsString(3303) + VdsString.GetVdsString(3304));
                return false;
            }
            catch (NegativeResponseException e)
            {
                resultMess.Append(e.Message);
                using (MyMessageBox2 frm = new MyMessageBox2(e.Message))
                {
                    MyFlatForm.showTransparentForm(frm);
                }
                return false;
            }
            finally
            {
                // The transaction is ended here after the reset request as well, on every exit
                // from the try.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        #endregion
    }
}
