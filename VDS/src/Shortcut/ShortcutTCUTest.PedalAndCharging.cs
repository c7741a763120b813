/*
 * Runs diagnostic sequences on the VCU and BMS controllers through the middleware's hex request
 * channel, returning success as a bool and a localized message through the out parameter. Each
 * sequence method resolves the family's active ECU, asking the user if none is set, then opens a
 * middleware transaction and unlocks the ECU with a seed/key security property. It then sends
 * requests and checks each hex reply. A reply starting with "7F" is turned into text by
 * MiddleWareHelper, while a positive reply echoes the request with its first byte raised by 0x40.
 * The finally block ends the transaction whenever the try block was entered.
 */
using System;
using System.Text;
using VDS.Common;
using VDS.Common.Tracking;
using VDS.Dico;
using VDS.Units;
using VDS.LogComponent.VdsLogComponent;
using VDS.Utils;
using System.Threading;
using VDS.Ctrls;
using VDS3.Common;

namespace VDS.Shortcut
{
    partial class ShortcutTCUTest
    {


        /// <summary>
        /// APP Zero Learn
        /// </summary>
        internal bool APPZeroLearn(out String resultMess)
        {
            // The out parameter must be assigned before any return, so it starts empty and every
            // exit path overwrites it. The sequence has five steps: read identifier B034 and check
            // its version byte, start routine AE01, read its result, start routine AE02, then read
            // that result.
            resultMess = "";
            // The pedal sequences work on the "VCU" family. Its ActionEcu is the ECU addressed by
            // every request in this method.
            Family family = VDSCenter.Vehicle["VCU"];
            // If no ECU is active yet, the user is asked to choose one, and the choice is stored
            // in family.ActionEcu for the requests below.
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            // Still null after asking means there is no ECU to talk to. This return comes before
            // the try block, so no end-transaction call is made on this path.
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString("l_i18n_App_Check_RC_NoEcuSelected");
                return false;
            }
            // From here on, every return passes through the finally block, so
            // SAICECUEndTransaction runs even when the begin call below reports failure.
            try
            {
                // A non-zero galberaResult means the middleware did not open the transaction for
                // this family and ECU name pair. No request is sent in that case.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // The algorithm number travels inside the SecurityProperty to the seed/key step.
                // Both pedal sequences use this same fixed value, while the BMS methods pick
                // theirs by vehicle model.
                int algorithmNum = 0x34;
                // The seed request "2701", key reply "2702" and 4-byte seed length form the
                // exchange that SetSeedKey is given. The name "MaintainSP" is shared by every
                // sequence in this class.
                SecurityProperty sp = new SecurityProperty()
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = algorithmNum,
                };
                // The property is installed on the ECU first, and the same object is then handed
                // to SetSeedKey. A false result stops the sequence before any routine request is
                // sent.
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString("l_i18n_GeneratedKeyFail");
                    return false;
                }
                // Reads identifier B034. A positive reply begins "62B034" (0x22 raised by 0x40)
                // and carries the version byte checked below. A middleware error code and an empty
                // reply both count as a read failure.
                GALBERAHexaResult readingAPPZeroLearnResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B034", true, false);
                if (readingAPPZeroLearnResult.galberaResult != 0 || readingAPPZeroLearnResult.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString("l_i18n_APPZeroLearnResult_Check_ReadStateFailure");
                    return false;
                }
                // A "7F" reply is a negative response. Its text comes from MiddleWareHelper rather
                // than from a fixed message key, so the user sees the ECU's own reason.
                if (readingAPPZeroLearnResult.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(readingAPPZeroLearnResult.hexaString);
                    return false;
                }
                else if (readingAPPZeroLearnResult.hexaString.StartsWith("62B034"))
                {
                    // Characters 6 and 7 are the first byte after the six-character echo, parsed
                    // as hex. For example, "62B0345A" gives 0x5A, which is 90.
                    int commandNegotiationVersion = Convert.ToInt32(readingAPPZeroLearnResult.hexaString.Substring(6, 2), 16);
                    // Only versions 0x5A through 0x9F (90 to 159) continue. For example, 0xA0
                    // (160) or 0x59 (89) stops here with the version tip.
                    if (commandNegotiationVersion < 0x5A || commandNegotiationVersion >= 0xA0)
                    {
                        resultMess = VdsString.GetVdsString("l_i18n_CommandNegotiationVersionTip");
                        return false;
                    }

                    // Starts routine AE01 with "3101AE01". A positive reply must begin "7101AE01".
                    // An empty reply or a middleware error gives the start-failure message.
                    GALBERAHexaResult preInfoResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE01", true, false);
                    if (preInfoResult.galberaResult != 0 || preInfoResult.hexaString == "")
                    {
                        resultMess = VdsString.GetVdsString("l_i18n_StartAPPZeroLearnFailure");
                        return false;
                    }
                    if (preInfoResult.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(preInfoResult.hexaString);
                        return false;
                    }
                    else if (preInfoResult.hexaString.StartsWith("7101AE01"))
                    {
                        // Blocks the calling thread for one second before asking for the routine's
                        // result.
                        Thread.Sleep(1000);

                        // Requests the result of AE01 with "3103AE01". The state byte follows the
                        // eight-character echo "7103AE01".
                        GALBERAHexaResult startZeroLearnStateResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE01", true, false);
                        if (startZeroLearnStateResult.galberaResult != 0 || startZeroLearnStateResult.hexaString == "")
                        {
                            resultMess = VdsString.GetVdsString("l_i18n_GetStartAPPZeroLearnStateFailure");
                            return false;
                        }
                        if (startZeroLearnStateResult.hexaString.StartsWith("7F"))
                        {
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(startZeroLearnStateResult.hexaString);
                            return false;
                        }
                        else if (startZeroLearnStateResult.hexaString == "7103AE0102")
                        {
                            // Three seconds of blocking wait after AE01 reports state 02 and
                            // before AE02 is started.
                            Thread.Sleep(3000);

                            // Starts routine AE02. The positive reply must begin "7101AE02". Any
                            // other reply that is not "7F" matches no branch and ends at the final
                            // failure return below the finally block.
                            GALBERAHexaResult executeAPPZeroLearnResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE02", true, false);
                            if (executeAPPZeroLearnResult.galberaResult != 0 || executeAPPZeroLearnResult.hexaString == "")
                            {
                                resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnFailure");
                                return false;
                            }
                            if (executeAPPZeroLearnResult.hexaString.StartsWith("7F"))
                            {
                                resultMess = MiddleWareHelper.getSevenFErrorInfo(executeAPPZeroLearnResult.hexaString);
                                return false;
                            }
                            else if (executeAPPZeroLearnResult.hexaString.StartsWith("7101AE02"))
                            {
                                // One more second of blocking wait before reading AE02's result.
                                Thread.Sleep(1000);

                                // Reads AE02's result with "3103AE02". A failed read reuses the
                                // same message key as a failed AE01 state read.
                                GALBERAHexaResult executeZeroLearnStateResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE02", true, false);
                                if (executeZeroLearnStateResult.galberaResult != 0 || executeZeroLearnStateResult.hexaString == "")
                                {
                                    resultMess = VdsString.GetVdsString("l_i18n_GetStartAPPZeroLearnStateFailure");
                                    return false;
                                }
                                if (executeZeroLearnStateResult.hexaString.StartsWith("7F"))
                                {
                                    resultMess = MiddleWareHelper.getSevenFErrorInfo(executeZeroLearnStateResult.hexaString);
                                    return false;
                                }
                                else if (executeZeroLearnStateResult.hexaString.StartsWith("7103AE02"))
                                {
                                    // Characters 8 and 9 are the state byte. For example,
                                    // "7103AE0202" gives "02", the only case that returns true. An
                                    // unlisted state leaves the switch, and the method ends at the
                                    // failure return after the finally block.
                                    string learnState = executeZeroLearnStateResult.hexaString.Substring(8, 2);
                                    switch (learnState)
                                    {
                                        case "00":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnNotStarted");
                                            return false;
                                        case "01":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnInProgress");
                                            return false;
                                        case "02":
                                            resultMess = VdsString.GetVdsString("l_i18n_APPZeroLearnSuccessTip");
                                            return true;
                                        case "03":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnTimeout");
                                            return false;
                                        case "B0":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnFailed");
                                            return false;
                                        case "B1":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnServerTimeOutFailed");
                                            return false;
                                        case "B2":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnCalibrationFaildAndSuspended");
                                            return false;
                                        case "B3":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnHandwheelNotCenteredFailed");
                                            return false;
                                        case "B4":
                                            resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnOntrolUnitLocked");
                                            return false;
                                    }
                                }
                            }
                        }
                        else if (startZeroLearnStateResult.hexaString.StartsWith("7103AE01"))
                        {
                            string learnState = startZeroLearnStateResult.hexaString.Substring(8, 2);
                            // There is no "02" case here, since exact state 02 was handled above.
                            // A longer reply carrying "02" matches no case and reaches the final
                            // failure return.
                            switch (learnState)
                            {
                                case "00":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnNotStarted");
                                    return false;
                                case "01":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnInProgress");
                                    return false;
                                case "03":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnTimeout");
                                    return false;
                                case "B0":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnFailed");
                                    return false;
                                case "B1":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnServerTimeOutFailed");
                                    return false;
                                case "B2":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnCalibrationFaildAndSuspended");
                                    return false;
                                case "B3":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnHandwheelNotCenteredFailed");
                                    return false;
                                case "B4":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnOntrolUnitLocked");
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        // A reply to the AE01 start that is neither "7F" nor "7101AE01" gives the
                        // state-failure message. AppendLine makes the text end with a line break.
                        StringBuilder messageBuilder = new StringBuilder();
                        messageBuilder.AppendLine(VdsString.GetVdsString("l_i18n_GetStartAPPZeroLearnStateFailure"));
                        resultMess = messageBuilder.ToString();
                        return false;
                    }

                }
                else
                {
                    // Reached when the B034 reply begins with neither "7F" nor "62B034". The
                    // message matches the branch above, including its trailing line break.
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString("l_i18n_GetStartAPPZeroLearnStateFailure"));
                    resultMess = messageBuilder.ToString();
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
                // Runs on every exit from the try block. family.ActionEcu was checked to be
                // non-null before the try was entered, so its name is available here.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // Reached only when a reply matched none of the prefix branches without an else, or
            // when a state byte matched no switch case. Every other path returns inside the try.
            resultMess = VdsString.GetVdsString("l_i18n_StartAPPZeroLearnFailure");
            return false;
        }

        /// <summary>
        /// BPP 0 硬件学习
        /// </summary>
        internal bool BPPZeroLearn(out String resultMess)
        {
            // Uses the same preparation and B034 version gate as APPZeroLearn on the "VCU" family.
            // It then runs a single routine, AE00, and reads its result once after one second.
            resultMess = "";
            Family family = VDSCenter.Vehicle["VCU"];
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            // With no ECU chosen, the method returns before the try block, so neither begin nor
            // end transaction is called.
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString("l_i18n_App_Check_RC_NoEcuSelected");
                return false;
            }
            try
            {
                // If the open fails here, the finally block still ends the transaction for this
                // family and ECU.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // Uses the same algorithm number and security strings as the APP sequence, so both
                // pedal sequences unlock the VCU the same way.
                int algorithmNum = 0x34;
                SecurityProperty sp = new SecurityProperty()
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = algorithmNum,
                };
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString("l_i18n_GeneratedKeyFail");
                    return false;
                }
                // Sends the same B034 read as the APP sequence. A failed read reuses the APP
                // message key.
                GALBERAHexaResult readingBppZeroLearnResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "22B034", true, false);
                if (readingBppZeroLearnResult.galberaResult != 0 || readingBppZeroLearnResult.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString("l_i18n_APPZeroLearnResult_Check_ReadStateFailure");
                    return false;
                }
                if (readingBppZeroLearnResult.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(readingBppZeroLearnResult.hexaString);
                    return false;
                }
                else if (readingBppZeroLearnResult.hexaString.StartsWith("62B034") && readingBppZeroLearnResult.hexaString.Length >= "62B034".Length + 2)
                {
                    int commandNegotiationVersion = Convert.ToInt32(readingBppZeroLearnResult.hexaString.Substring(6, 2), 16);
                    // Uses the same window as the APP sequence: 0x5A through 0x9F inclusive pass,
                    // and anything else returns the version tip.
                    if (commandNegotiationVersion < 0x5A || commandNegotiationVersion >= 0xA0)
                    {
                        resultMess = VdsString.GetVdsString("l_i18n_CommandNegotiationVersionTip");
                        return false;
                    }
                    // Starts routine AE00 with "3101AE00". Both a failed start and a failed result
                    // read give the StartBPPZeroLearnFailure message.
                    GALBERAHexaResult zeroLearnResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE00", true, false);
                    if (zeroLearnResult.galberaResult != 0 || zeroLearnResult.hexaString == "")
                    {
                        resultMess = VdsString.GetVdsString("l_i18n_StartBPPZeroLearnFailure");
                        return false;
                    }
                    if (zeroLearnResult.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(zeroLearnResult.hexaString);
                        return false;
                    }
                    else if (zeroLearnResult.hexaString.StartsWith("7101AE00"))
                    {
                        // Blocks the calling thread for one second between starting AE00 and
                        // reading its result.
                        Thread.Sleep(1000);
                        GALBERAHexaResult zeroLearnStateResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE00", true, false);
                        if (zeroLearnStateResult.galberaResult != 0 || zeroLearnStateResult.hexaString == "")
                        {
                            resultMess = VdsString.GetVdsString("l_i18n_StartBPPZeroLearnFailure");
                            return false;
                        }
                        if (zeroLearnStateResult.hexaString.StartsWith("7F"))
                        {
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(zeroLearnStateResult.hexaString);
                            return false;
                        }
                        else if (zeroLearnStateResult.hexaString.StartsWith("7103AE00"))
                        {
                            // The state byte comes from characters 8 and 9. For example,
                            // "7103AE0002" returns true with the BPP success text. The other
                            // states reuse the APP message keys, and unlisted states fall through
                            // to the failure return after the finally block.
                            string learnState = zeroLearnStateResult.hexaString.Substring(8, 2);
                            switch (learnState)
                            {
                                case "00":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnNotStarted");
                                    return false;
                                case "01":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnInProgress");
                                    return false;
                                case "02":
                                    resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnSuccessTip");
                                    return true;
                                case "03":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnTimeout");
                                    return false;
                                case "B0":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnFailed");
                                    return false;
                                case "B1":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnServerTimeOutFailed");
                                    return false;
                                case "B2":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnCalibrationFaildAndSuspended");
                                    return false;
                                case "B3":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnHandwheelNotCenteredFailed");
                                    return false;
                                case "B4":
                                    resultMess = VdsString.GetVdsString("l_i18n_ExecuteAPPZeroLearnOntrolUnitLocked");
                                    return false;
                            }
                        }
                    }
                    else
                    {
                        // A start reply that is neither "7F" nor "7101AE00" gives the BPP failure
                        // tip, ending with a line break.
                        StringBuilder messageBuilder = new StringBuilder();
                        messageBuilder.AppendLine(VdsString.GetVdsString("l_i18n_BPPZeroLearnFailedTip"));
                        resultMess = messageBuilder.ToString();
                        return false;
                    }

                }
                else
                {
                    StringBuilder messageBuilder = new StringBuilder();
                    messageBuilder.AppendLine(VdsString.GetVdsString("l_i18n_BPPZeroLearnFailedTip"));
                    resultMess = messageBuilder.ToString();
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
                // Closes the transaction on every exit from the try block, including the early
                // returns.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // Reached when the AE00 result matched neither "7F" nor "7103AE00", or when its state
            // byte had no case.
            resultMess = VdsString.GetVdsString("l_i18n_StartBPPZeroLearnFailure");
            return false;
        }


        /// <summary>
        /// 离车充电电路
        /// </summary>
        internal bool OffboardChargerCircuit(out String resultMess)
        {
            // Runs on the "BMS" family. The steps are: session request "1003", a model-dependent
            // security unlock, starting routine AE12, a fixed 15-second wait, then one read of the
            // routine's status.
            resultMess = "";
            // The three BMS methods share this family and the same ECU-selection step, but their
            // no-ECU message key differs from the pedal sequences.
            Family family = VDSCenter.Vehicle["BMS"];
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnAppEcuNotSelectedTip");
                return false;
            }
            try
            {
                // Opening failures still reach the finally block, which ends the transaction.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // Requests session "1003", and the positive reply must begin "5003". Unlike the
                // pedal sequences, only the reply text is checked here, not galberaResult.
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", true, false);
                if (!reply.hexaString.StartsWith("5003"))
                {
                    // In a non-positive reply, a "7F" prefix gives the decoded negative-response
                    // text. Any other reply, empty included, gives the begin-transaction failure
                    // message.
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // The default algorithm number is 0x39. Only the two InternalModel values named
                // here switch it to 0x32, and the comparison is an exact, case-sensitive string
                // match.
                int algorithmNum = 0x39;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    algorithmNum = 0x32;
                }
                SecurityProperty sp = new SecurityProperty()
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = algorithmNum,
                };
                family.ActionEcu.SetSecurityProperty(sp);
                // If the key step fails, the sequence stops before the routine is started.
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString("l_i18n_GeneratedKeyFail");
                    return false;
                }
                // Starts routine AE12. Any reply other than one starting "7101AE12" or "7F" reuses
                // the begin-transaction failure message, so that key covers several different
                // failures.
                reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE12", true, false);
                if (!reply.hexaString.StartsWith("7101AE12"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // Blocks the calling thread for 15 seconds (15000 ms) before asking for the
                // routine status. The caller waits that long even if the routine finishes early.
                System.Threading.Thread.Sleep(15000);
                // Reads AE12's status with "3103AE12". Because of the prefix check that follows,
                // the status branch below is only entered with a "7103AE12" reply.
                reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE12", true, false);
                if (!reply.hexaString.StartsWith("7103AE12"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                if (reply.hexaString.StartsWith("7103AE12"))
                {
                    // Characters 8 and 9 are the status byte. Here success is "03", not "02" as in
                    // the pedal sequences. For example, "7103AE1203" returns true, with its text
                    // looked up by the numeric id 1743 instead of a string key.
                    String statusByte = reply.hexaString.Substring(8, 2);
                    // This table of codes and keys belongs to this method alone. The onboard and
                    // main-circuit methods map some of the same codes, such as "87" and "91", to
                    // different keys, so each switch must be edited separately.
                    switch (statusByte)
                    {
                        case "01":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip2");
                            return false;
                        case "02":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip3");
                            return false;
                        case "03":
                            resultMess = VdsString.GetVdsString(1743);
                            return true;
                        case "04":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip4");
                            return false;
                        case "80":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip5");
                            return false;
                        case "81":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip6");
                            return false;
                        case "82":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip7");
                            return false;
                        case "83":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip8");
                            return false;
                        case "84":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip9");
                            return false;
                        case "85":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip10");
                            return false;
                        case "86":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip11");
                            return false;
                        case "87":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip12");
                            return false;
                        case "8B":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip13");
                            return false;
                        case "8C":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip15");
                            return false;
                        case "8D":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip24");
                            return false;
                        case "91":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip21");
                            return false;
                        case "94":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip22");
                            return false;
                        case "95":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip23");
                            return false;
                        case "96":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip24");
                            return false;
                        case "97":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip25");
                            return false;
                        // Any status code not listed, including a missing code, gives the generic
                        // failure message.
                        default:
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip20");
                            return false;
                    }
                }
                else
                {
                    resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip20");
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
                // There is no statement after this block because every path inside the try returns
                // a value.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }


        /// <summary>
        /// 车载充电电路
        /// </summary>
        internal bool OnboardChargerCircuit(out String resultMess)
        {
            // Follows the same steps as OffboardChargerCircuit but with routine AE11: session
            // "1003", security unlock, start, a 15-second wait, then a status read.
            resultMess = "";
            Family family = VDSCenter.Vehicle["BMS"];
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnAppEcuNotSelectedTip");
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", true, false);
                // The session reply must begin "5003". A "7F" prefix gives the decoded reason, and
                // any other reply gives the begin-transaction failure message.
                if (!reply.hexaString.StartsWith("5003"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // Uses the same model rule as the other BMS methods: 0x32 for the two listed
                // InternalModel values, and 0x39 otherwise.
                int algorithmNum = 0x39;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    algorithmNum = 0x32;
                }
                SecurityProperty sp = new SecurityProperty()
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = algorithmNum,
                };
                family.ActionEcu.SetSecurityProperty(sp);
                // The routine is never started unless the key step returns true.
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString("l_i18n_GeneratedKeyFail");
                    return false;
                }
                // Starts routine AE11, whose positive reply must begin "7101AE11".
                reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE11", true, false);
                if (!reply.hexaString.StartsWith("7101AE11"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // Blocks for 15 seconds before the status request, as in the other BMS sequences.
                System.Threading.Thread.Sleep(15000);
                // Reads AE11's status. Only a "7103AE11" reply reaches the status switch.
                reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE11", true, false);
                if (!reply.hexaString.StartsWith("7103AE11"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                if (reply.hexaString.StartsWith("7103AE11"))
                {
                    // The status byte is at characters 8 and 9. For example, "7103AE1103" returns
                    // true with the onboard success message. This table contains "8A", "8F" and
                    // "93", which the offboard table lacks.
                    String statusByte = reply.hexaString.Substring(8, 2);
                    switch (statusByte)
                    {
                        case "01":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip2");
                            return false;
                        case "02":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip3");
                            return false;
                        case "03":
                            resultMess = VdsString.GetVdsString("l_i18n_OnboardChargerCircuitSuccessTip");
                            return true;
                        case "04":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip4");
                            return false;
                        case "80":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip5");
                            return false;
                        case "81":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip6");
                            return false;
                        case "82":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip7");
                            return false;
                        case "83":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip8");
                            return false;
                        case "84":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip9");
                            return false;
                        case "85":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip10");
                            return false;
                        case "86":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip11");
                            return false;
                        case "87":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip7");
                            return false;
                        case "8A":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip14");
                            return false;
                        case "8C":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip16");
                            return false;
                        case "8D":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip17");
                            return false;
                        case "8F":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip21");
                            return false;
                        case "91":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip18");
                            return false;
                        case "93":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip22");
                            return false;
                        case "95":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip23");
                            return false;
                        case "96":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip24");
                            return false;
                        case "97":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip25");
                            return false;
                        // An unlisted status falls to the generic failure message.
                        default:
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip20");
                            return false;
                    }
                }
                else
                {
                    resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip20");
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
                // Runs for every exit from the try block.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 主回路零电流校准
        /// </summary>
        internal bool MainCircuitCheck(out String resultMess)
        {
            // Follows the BMS pattern with routine AE10: session "1003", security unlock, start, a
            // 15-second wait, then one status read.
            resultMess = "";
            Family family = VDSCenter.Vehicle["BMS"];
            if (family.ActionEcu == null)
            {
                family.ActionEcu = family.SelectECUByUser();
            }
            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnAppEcuNotSelectedTip");
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                GALBERAHexaResult reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "1003", true, false);
                // Only a reply starting "5003" lets the sequence continue to the security step.
                if (!reply.hexaString.StartsWith("5003"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // Picks the algorithm number by vehicle model, exactly as in the two charger
                // methods.
                int algorithmNum = 0x39;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    algorithmNum = 0x32;
                }
                SecurityProperty sp = new SecurityProperty()
                {
                    Name = "MaintainSP",
                    Logic = true,
                    SeedLength = 4,
                    SendKey = "2702",
                    ReqSeed = "2701",
                    AlgorithmNum = algorithmNum,
                };
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString("l_i18n_GeneratedKeyFail");
                    return false;
                }
                // Starts routine AE10, and the reply must begin "7101AE10".
                reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101AE10", true, false);
                if (!reply.hexaString.StartsWith("7101AE10"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                // Blocks the calling thread for 15 seconds before reading the status.
                System.Threading.Thread.Sleep(15000);
                // Reads AE10's status, expecting a "7103AE10" prefix followed by a status byte.
                reply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3103AE10", true, false);
                if (!reply.hexaString.StartsWith("7103AE10"))
                {
                    if (reply.hexaString.StartsWith("7F"))
                    {
                        resultMess = MiddleWareHelper.getSevenFErrorInfo(reply.hexaString);
                        return false;
                    }
                    resultMess = VdsString.GetVdsString("l_i18n_BeginTransactionMiddleFail");
                    return false;
                }
                if (reply.hexaString.StartsWith("7103AE10"))
                {
                    // Characters 8 and 9 give the status. For example, "7103AE1003" is the only
                    // success here. This table has its own codes, "89" and "92", and its own key
                    // for "91".
                    String statusByte = reply.hexaString.Substring(8, 2);
                    switch (statusByte)
                    {
                        case "01":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip2");
                            return false;
                        case "02":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip3");
                            return false;
                        case "03":
                            resultMess = VdsString.GetVdsString("l_i18n_MainCircuitCheckSuccessTip");
                            return true;
                        case "04":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip4");
                            return false;
                        case "80":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip5");
                            return false;
                        case "81":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip6");
                            return false;
                        case "82":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip7");
                            return false;
                        case "83":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip8");
                            return false;
                        case "84":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip9");
                            return false;
                        case "85":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip10");
                            return false;
                        case "86":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip11");
                            return false;
                        case "87":
                            resultMess = VdsString.GetVdsString("l_i18n_BPPZeroLearnTestingTip11");
                            return false;
                        case "89":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip15");
                            return false;
                        case "8C":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip16");
                            return false;
                        case "8D":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip17");
                            return false;
                        case "91":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip12");
                            return false;
                        case "92":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip19");
                            return false;
                        case "95":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip23");
                            return false;
                        case "96":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip24");
                            return false;
                        case "97":
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip25");
                            return false;
                        // A status code with no case, or no status characters after the prefix,
                        // gives the generic failure text.
                        default:
                            resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip20");
                            return false;
                    }
                }
                else
                {
                    resultMess = VdsString.GetVdsString("l_i18n_AppZeroLearnTestingTip20");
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
                // Ends the transaction after every exit from the try block.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        /// <summary>
        /// Static helper that takes the family as an argument. It passes the family, security
        /// property and message builder straight to StartTransaction with the request string
        /// "1086", and returns that call's result unchanged.
        /// </summary>
        public static bool StartTransactionKLine(Family family, SecurityProperty sp, StringBuilder resultMess)
        {
            return StartTransaction(family, sp, resultMess, "1086");
        }
        /// <summary>
        /// Same delegation as the K-line helper, but with "1003", the same session request string
        /// that the three BMS methods above send directly.
        /// </summary>
        public static bool StartTransactionCanLine(Family family, SecurityProperty sp, StringBuilder resultMess)
        {
            return StartTransaction(family, sp, resultMess, "1003");
        }

    }
}
