/*
 * Runs transmission learning and reset routines on the vehicle's transmission ECU through the
 * diagnostic middleware. The routine is chosen by the vehicle's internal model and, for ZP11, also
 * by a menu code. Each routine finds the transmission family in VDSCenter.Vehicle and gets an ECU
 * from SelectECUByUser when none is active. It then opens a transaction, unlocks security access
 * with a SecurityProperty, sends routine requests as hex text and turns the reply into a localized
 * message. The transaction has to be opened before unlocking and ended on exit; some methods end
 * it on each branch and others in a finally block. FireCycle and FireCountDown share the countdown
 * fields used by the ZP11 gearbox routine, and every method reports its outcome as a bool plus an
 * out message string.
 */
using System;
using System.Linq;
using VDS;
using VDS.Dico;
using VDS.Ctrls;
using System.Threading;
using Util;
using VDS.Utils;
using VDS.Forms;
using VDS.Units;

namespace VDS.Shortcut
{
    /// <summary>
    /// Inherits from CCommunicationState, which supplies the SAICECUBeginTransaction and
    /// SAICECUEndTransaction methods called here without a qualifier. The 6AT methods near the end
    /// call methods of the same names on VDSCore.MiddleWare instead. The only shared instance state
    /// is the countdown pair, maxCountDownNumber and countDownForm.
    /// </summary>
    internal class ShortcutStudyReset_TCU : CCommunicationState
    {
        /// <summary>
        /// Picks the reset routine from the vehicle's internal model. Models not listed return
        /// false and leave resultMess empty. chooseName, earseName and isRead are used only by the
        /// ZP11 models. BP13 follows the BP12 routine.
        /// </summary>
        public bool Reset_TCUVehicle(string chooseName, out string resultMess, string earseName,int isRead)
        {
            // An out parameter must be assigned on every path, including the default case, so the
            // empty string is set before the switch.
            resultMess = "";
            // Matching is exact and case-sensitive, so any other spelling of a model falls to
            // default. For example, "ZP11MY13" shares the ZP11 path, while any model name not
            // listed returns false.
            switch (VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                case "ZP11MY13":
                    return Reset_TCU_ZP11(chooseName, out resultMess, earseName, isRead);
                case "AP12":
                    return Reset_TCM_AP12(out resultMess);
                case "BP12":
                    return Reset_TCU_BP12(out resultMess);
                case "BP13":
                    return Reset_TCU_BP13(out resultMess);
                case "IP2XMY13":
                // Both model names reach the same IP21MCE routine, which unlocks with algorithm 44
                // and starts routine CF02.
                case "IP21MCE":
                    return Reset_TCU_IP21MCE(out resultMess);
                default:
                    return false;
            }
        }

        /// <summary>
        /// IP21MCE and IP2XMY13 reset sequence: resolve the TCU family and ECU, open a transaction
        /// and check it twice, unlock, start routine CF02 and then judge the reply. The transaction
        /// is ended right after the reply arrives and before the reply is inspected, so the checks
        /// below work on a reply that is already held.
        /// </summary>
        private bool Reset_TCU_IP21MCE(out string resultMess)
        {
            // Starts empty, so the success path returns true with an empty message.
            resultMess = "";
            // SingleOrDefault throws if more than one family is named "TCU". If none is found,
            // family is null and the next line throws NullReferenceException. The same applies to
            // every family lookup in this class.
            Family family = VDSCenter.Vehicle.Familys.Where(f => f.Name.Equals("TCU")).SingleOrDefault();
            // Asks the user to pick an ECU only when none is active yet. The choice is stored on
            // the family, so later shortcuts reuse it.
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();

            // A second null test covers the case where SelectECUByUser also returned no ECU.
            if (family.ActionEcu == null)
            {
                // No transaction has been opened at this point, so this path has nothing to end.
                resultMess = VdsString.GetVdsString(1605);
                return false;
            }
            else
            {
                // The transaction must be open before the seed/key exchange and the routine
                // request. Every exit after this point calls SAICECUEndTransaction, so the session
                // is always closed.
                var beginResult = SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                // CommonCheckResult is treated as returning null when it finds no problem; any
                // non-null text is handed to the caller as the result message.
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    resultMess = checkMessage;
                    return false;
                }
                // A begin that passes the common check but still has a non-zero galberaResult is
                // reported as message 711.
                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                else
                {
                    // Security access uses 2701 to request a 4-byte seed and 2702 to send the key,
                    // computed by algorithm 44. AP12, AP11 and BP12 use algorithm 16, and the ZP11
                    // routines use 5. A wrong number makes SetSeedKey fail and returns message
                    // 1946.
                    SecurityProperty sp = new SecurityProperty();
                    // The BP12, AP12 and AP11 routines use the same property name with algorithm
                    // 16, so only AlgorithmNum tells them apart from this one.
                    sp.Name = "TCU_StudyReset";
                    sp.Logic = true;
                    // Every property built in this class uses a 4-byte seed with the 2701/2702
                    // pair; only the name and the algorithm change.
                    sp.SeedLength = 4;
                    sp.SendKey = "2702";
                    sp.ReqSeed = "2701";
                    sp.AlgorithmNum = 44;
                    // The property is registered on the ECU first, and SetSeedKey then gets the
                    // same object.
                    family.ActionEcu.SetSecurityProperty(sp);
                    if (!family.ActionEcu.SetSeedKey(sp))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    // A positive echo of routine CF02 counts as success.
                    var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101CF02", false);
                    checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
                    // Ending the transaction here, before the two checks, means both the error
                    // returns and the success return leave no open session.
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        resultMess = checkMessage;
                        return false;
                    }
                    // The reply must begin with the positive echo of service 31, sub-function 01
                    // and routine CF02. For example, "7101CF02" followed by any data passes, while
                    // any reply that cleared the common check but starts differently gives message
                    // 892.
                    if (!startReply.hexaString.StartsWith("7101CF02"))
                    {
                        resultMess = VdsString.GetVdsString(892);
                        return false;
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// Resolves the ZP11 transmission family and ECU once, then hands the family to a
        /// sub-routine chosen by the menu code. Each sub-routine opens and ends its own transaction
        /// and sets outMsg itself.
        /// </summary>
        private bool Reset_TCU_ZP11(string chooseName, out string outMsg,string earseName,int isRead)
        {
            // The unknown-code fallthrough returns with this empty value.
            outMsg = "";
            // ZP11 units appear under one of three family names: "AMT", "AT/AMT" or "TCM". If a
            // vehicle has more than one of them, SingleOrDefault throws.
            Family family = VDSCenter.Vehicle.Familys.Where(f => f.Name.Equals("AMT") || f.Name.Equals("AT/AMT") || f.Name.Equals("TCM")).SingleOrDefault();
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();

            if (family.ActionEcu == null)
            {
                // Message 1605 is also used by the IP21MCE and BP12 paths when no ECU is
                // available. The AP12, AP11 and 6AT paths use message 424 for the same case.
                outMsg = VdsString.GetVdsString(1605);
                return false;
            }
            else
            {
                // The menu codes are not in numeric order, since "07" is handled before "05" and
                // "06". An unknown code returns false with an empty message.
                switch (chooseName)
                {
                    case "01":
                        // Only the clutch and accumulator routines take isRead; the erase routine
                        // takes earseName as a hex suffix for its requests.
                        return ZP11_Clutch(family, out outMsg, isRead);
                    case "02":
                        return ZP11_Accumulator(family, out outMsg, isRead);
                    case "03":
                        return ZP11_ClutchKS(family, out outMsg);
                    case "04":
                        return ZP11_Gearbox(family, out outMsg);
                    case "07":
                        return ZP11_NewActuator(family, out outMsg);
                    case "05":
                        return ZP11_Erase(family, out outMsg, earseName);
                    case "06":
                        return ZP11_Writing(family, out outMsg);
                }
                return false;
            }
        }
        
        /// <summary>
        /// BP12 reset uses the same begin and unlock steps as IP21MCE, but with algorithm 16 and
        /// routine 700F. Unlike IP21MCE, the transaction stays open until the reply has been
        /// classified, and each branch ends it before returning.
        /// </summary>
        private bool Reset_TCU_BP12(out string resultMess)
        {
            resultMess = "";
            Family family = VDSCenter.Vehicle.Familys.Where(f => f.Name.Equals("TCU")).SingleOrDefault();
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();

            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1605);
                return false;
            }
            else
            {
                // The begin is checked in two stages: first CommonCheckResult, then galberaResult.
                // Each failure ends the half-opened transaction before returning.
                var beginResult = SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(beginResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    resultMess = checkMessage;
                    return false;
                }
                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                else
                {
                    SecurityProperty sp = new SecurityProperty();
                    sp.Name = "TCU_StudyReset";
                    sp.Logic = true;
                    sp.SeedLength = 4;
                    sp.SendKey = "2702";
                    sp.ReqSeed = "2701";
                    sp.AlgorithmNum = 16;
                    family.ActionEcu.SetSecurityProperty(sp);
                    if (!family.ActionEcu.SetSeedKey(sp))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    // Starts routine 700F with service 31 sub-function 01. AP12 and AP11 send the
                    // same request.
                    var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101700F", false);
                    // A common-check failure returns the middleware's own message after ending the
                    // transaction inside the branch.
                    checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        resultMess = checkMessage;
                        return false;
                    }
                    // A full positive echo of routine 700F counts as success. This check must stay
                    // ahead of the shorter "710170" prefix below, which would match it too.
                    if (startReply.hexaString.StartsWith("7101700F"))
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return true;
                    }
                    else if (startReply.hexaString.StartsWith("710170"))
                    {
                        // The transaction is ended before the error code is read, because every
                        // return from this branch is a failure.
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        if (startReply.hexaString.Length < 6)
                        {
                            resultMess = VdsString.GetVdsString(891);
                            return false;
                        }
                        // Characters 4-5 are read as the error code. For "710170xx" those are
                        // always "70", so no case in the switch can match and the default message
                        // 1354 is used. The Length < 6 guard can never fire after a six-character
                        // prefix match.
                        string errorCode = startReply.hexaString.Substring(4, 2);
                        // All five messages are looked up before the switch, even though at most
                        // one is used.
                        string error13 = VdsString.GetVdsString(665); ;
                        string error33 = VdsString.GetVdsString(666); ;
                        string error12 = VdsString.GetVdsString(667); ;
                        string error31 = VdsString.GetVdsString(668); ;
                        string error22 = VdsString.GetVdsString(669); ;
                        switch (errorCode)
                        {
                            case "13":
                                resultMess = error13;
                                break;
                            case "33":
                                resultMess = error33;
                                break;
                            case "12":
                                resultMess = error12;
                                break;
                            case "31":
                                resultMess = error31;
                                break;
                            case "22":
                                resultMess = error22;
                                break;
                            default:
                                resultMess = VdsString.GetVdsString(1354);
                                break;
                        }
                        return false;
                    }
                    else
                    {
                        // Replies that do not start with 710170 at all give message 892. The
                        // transaction is still ended before returning.
                        resultMess = VdsString.GetVdsString(892);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// BP13 runs the BP12 routine unchanged. The callee assigns its own out value, so the empty
        /// assignment here is overwritten.
        /// </summary>
        private bool Reset_TCU_BP13(out string resultMess)
        {
            resultMess = "";
            return Reset_TCU_BP12(out resultMess);
        }

        /// <summary>
        /// Starting value for FireCountDown. The initial 10 applies only until FireCycle first
        /// assigns a value.
        /// </summary>
        private int maxCountDownNumber = 10;
        /// <summary>
        /// The form that FireCycle is showing. FireCountDown writes its label, button and
        /// visibility through this field, so the field is meant to be used only while FireCycle's
        /// using block is open.
        /// </summary>
        private MyMessageBox8 countDownForm;

        /// <summary>
        /// Opens a transaction and returns true when the common check finds no error. On failure
        /// the half-opened transaction is ended here, so callers only need to set their message.
        /// </summary>
        private bool IsBeginTrans(Family family)
        {
            // The begin is judged only by CommonCheckResult. Unlike the IP21MCE and BP12 paths,
            // galberaResult is not compared with zero here.
            if (MiddleWareHelper.CommonCheckResult(SAICECUBeginTransaction(family.Name, family.ActionEcu.Name), family.ActionEcu.Name) != null)
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            return true;
        }

        #region ZP11_TCU
        /// <summary>
        /// 过载离合器
        /// </summary>
        private bool ZP11_Clutch(Family family, out string outMsg,int isRead)
        {
            outMsg = "";
            try
            {
                if (!IsBeginTrans(family))
                {
                    outMsg = VdsString.GetVdsString(711);
                    return false;
                }

                // When isRead is 1, the unit only reads fault codes before the routine runs. P1758
                // or P1743 blocks the reset with message 724. An empty list returns true.
                if (isRead == 1)
                {
                    // Fault codes are read inside the open transaction. A failed read is reported
                    // with message 711, the same text as a failed begin.
                    var dtcResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                    if (!MiddleWareHelper.CheckResultCTC(dtcResult, family.ActionEcu.Name))
                    {
                        outMsg = VdsString.GetVdsString(711);
                        return false;
                    }
                    else
                    {
                        
                        // A null list is handled the same way as an empty one.
                        if (dtcResult.vecArrayDTCInfo != null && dtcResult.vecArrayDTCInfo.Length > 0)
                        {
                            // If the list holds codes but none start with P1758 or P1743, the loop
                            // ends and the method returns true from the bottom, without starting
                            // any routine.
                            foreach ( var dtc in dtcResult.vecArrayDTCInfo )
                            {
                                // Codes are matched by prefix, so any code text that starts with
                                // P1758 or P1743 blocks the reset.
                                if (dtc.dtcCode.code.StartsWith("P1758") || dtc.dtcCode.code.StartsWith("P1743"))
                                {
                                    outMsg = VdsString.GetVdsString(724);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }                    
                }
                else
                {
                    // Apart from Name, this property matches the one used by every ZP11 routine: a
                    // 4-byte seed, the 2701/2702 pair and algorithm 5.
                    var sp = new SecurityProperty() { Name = "ZP11_Clutch", SeedLength = 4, Logic = true, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 5 };
                    family.ActionEcu.SetSecurityProperty(sp);
                    if (!family.ActionEcu.SetSeedKey(sp))
                    {
                        outMsg = VdsString.GetVdsString(1946);
                        return false;
                    }
                    // Sequence: start routine 31 01 0201, wait 60 s, then request results with 31
                    // 03 0201. The wait blocks the calling thread for the full minute.
                    var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31010201", false);
                    // A non-null message means the middleware flagged the request; that text is
                    // passed through as outMsg.
                    string checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
                    // The end call here is repeated by finally, so the transaction is ended twice
                    // on this path. Other paths rely on finally alone.
                    if (checkMessage != null)
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        outMsg = checkMessage;
                        return false;
                    }
                    // CheckHexaResult is a second test on the reply itself. Failing it after the
                    // common check has passed gives message 1317.
                    if (!MiddleWareHelper.CheckHexaResult(startReply))
                    {
                        outMsg = VdsString.GetVdsString(1317);
                        return false;
                    }
                    Thread.Sleep(60000);
                    var routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31030201", false);
                    checkMessage = MiddleWareHelper.CommonCheckHexaResult(routineResult, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        outMsg = checkMessage;
                        return false;
                    }
                    if (!MiddleWareHelper.CheckHexaResult(routineResult))
                    {
                        outMsg = VdsString.GetVdsString(1317);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    else
                    {
                        // At least 10 characters are needed before Substring(8, 2) can run. A
                        // reply that holds only the 8-character echo gives message 1317 instead of
                        // throwing.
                        if (routineResult.hexaString.Length < 10)
                        {
                            outMsg = VdsString.GetVdsString(1317);
                            SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            return false;
                        }
                        else
                        {
                            // In the 31 03 reply, characters 8-9 are the routine status byte. For
                            // example, "71030201" followed by "00" gives "00", which is success
                            // with message 162. "FF" gives message 163. Any other status returns
                            // false with outMsg left empty.
                            string statusByte = routineResult.hexaString.Substring(8, 2);
                            // Both messages are looked up before the switch, whether or not the
                            // status byte matches either of them.
                            string successMessage = VdsString.GetVdsString(162);
                            string failureMessage = VdsString.GetVdsString(163);
                            switch (statusByte)
                            {
                                case "00":
                                    outMsg = successMessage;
                                    return true;
                                case "FF":
                                    outMsg = failureMessage;
                                    return false;
                            }
                            return false;
                        }
                    }
                }
               
            }
            finally
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // Every path in the non-read branch returns inside the try block, so only the
            // read-only screen, after finding codes and none that block, reaches this line.
            return true;
        }

        /// <summary>
        /// 蓄能器
        /// </summary>
        private bool ZP11_Accumulator(Family family, out string outMsg, int isRead)
        {
            outMsg = "";
            try
            {
                if (!IsBeginTrans(family))
                {
                    outMsg = VdsString.GetVdsString(711);
                    return false;
                }
                if (isRead == 1)
                {
                    // Same screen as the clutch routine: a code starting with P1758 or P1743
                    // blocks the reset with message 724, and a null or empty list returns true.
                    var dtcResult = VDSCore.MiddleWare.GALBERAReadDTC(family.Name, family.ActionEcu.Name);
                    if (!MiddleWareHelper.CheckResultCTC(dtcResult, family.ActionEcu.Name))
                    {
                        outMsg = VdsString.GetVdsString(711);
                        return false;
                    }
                    else
                    {
                        if (dtcResult.vecArrayDTCInfo != null && dtcResult.vecArrayDTCInfo.Length > 0)
                        {
                            foreach (var dtc in dtcResult.vecArrayDTCInfo)
                            {
                                if (dtc.dtcCode.code.StartsWith("P1758") || dtc.dtcCode.code.StartsWith("P1743"))
                                {
                                    outMsg = VdsString.GetVdsString(724);
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    // Only Name differs from the clutch property.
                    var sp = new SecurityProperty() { Name = "ZP11_Accumulator", SeedLength = 4, Logic = true, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 5 };
                    family.ActionEcu.SetSecurityProperty(sp);
                    if (!family.ActionEcu.SetSeedKey(sp))
                    {
                        outMsg = VdsString.GetVdsString(1946);
                        return false;
                    }
                    // The start and result requests name routine 0202, with sub-functions 01 and
                    // 03.
                    var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31010202", false);
                    string checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
                    // Here, and on the later early returns, the finally block is the only place
                    // that ends the transaction.
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }
                    if (!MiddleWareHelper.CheckHexaResult(startReply))
                    {
                        outMsg = VdsString.GetVdsString(1317);
                        return false;
                    }
                    // A fixed 60-second wait between start and results, the same as in the clutch
                    // routine. The calling thread sleeps for the whole wait.
                    Thread.Sleep(60000);
                    var routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31030202", false);
                    checkMessage = MiddleWareHelper.CommonCheckHexaResult(routineResult, family.ActionEcu.Name);
                    if (checkMessage != null)
                    {
                        outMsg = checkMessage;
                        return false;
                    }
                    if (!MiddleWareHelper.CheckHexaResult(routineResult))
                    {
                        // This path reports message 1319, while the same failure in the other ZP11
                        // routines reports 1317.
                        outMsg = VdsString.GetVdsString(1319);
                        return false;
                    }
                    else
                    {
                        // A reply shorter than 10 characters cannot hold a status at positions 8-9
                        // and gives message 1317.
                        if (routineResult.hexaString.Length < 10)
                        {
                            outMsg = VdsString.GetVdsString(1317);
                            return false;
                        }
                        else
                        {
                            // Decoded the same way as the clutch routine: "00" gives message 162
                            // and true, "FF" gives 163, and any other status returns false with an
                            // empty message.
                            string statusByte = routineResult.hexaString.Substring(8, 2);
                            string successMessage = VdsString.GetVdsString(162);
                            string failureMessage = VdsString.GetVdsString(163);
                            switch (statusByte)
                            {
                                case "00":
                                    outMsg = successMessage;
                                    return true;
                                case "FF":
                                    outMsg = failureMessage;
                                    return false;
                            }
                            return false;
                        }
                    }
                }                
            }
            finally
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
            // Reached only when the read-only screen found codes and none of them blocked; the
            // finally block has ended the transaction by then.
            return true;
        }

        /// <summary>
        /// 倒车离合器KS
        /// </summary>
        private bool ZP11_ClutchKS(Family family, out string outMsg)
        {
            outMsg = "";
            try
            {
                if (!IsBeginTrans(family))
                {
                    outMsg = VdsString.GetVdsString(711);
                    return false;
                }
                SecurityProperty sp = new SecurityProperty() { Name = "ZP11_ClutchKS", SeedLength = 4, Logic = true, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 5 };
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    outMsg = VdsString.GetVdsString(1946);
                    return false;
                }
                // Start request for routine 0203. Both the common check and CheckHexaResult must
                // pass before the prompt and the wait.
                var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31010203", false);
                string checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }
                if (!MiddleWareHelper.CheckHexaResult(startReply))
                {
                    outMsg = VdsString.GetVdsString(1317);
                    return false;
                }
                // The operator is shown message 1246 before the 60-second wait, so the required
                // action happens during the wait.
                VDSCenter.ShowVDSInfoBox(VdsString.GetVdsString(1246));
                Thread.Sleep(60000);
                // Results are requested once the wait ends, whether or not the operator acted on
                // the prompt.
                var routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31030203", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(routineResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }
                if (!MiddleWareHelper.CheckHexaResult(routineResult))
                {
                    outMsg = VdsString.GetVdsString(1317);
                    return false;
                }
                else
                {
                    // This branch ends the transaction here as well, and finally then calls end
                    // again.
                    if (routineResult.hexaString.Length < 10)
                    {
                        outMsg = VdsString.GetVdsString(1317);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    else
                    {
                        // "00" gives message 162 and true, "FF" gives 163, and other values return
                        // false with outMsg left empty.
                        string statusByte = routineResult.hexaString.Substring(8, 2);
                        string successMessage = VdsString.GetVdsString(162);
                        string failureMessage = VdsString.GetVdsString(163);
                        switch (statusByte)
                        {
                            case "00":
                                outMsg = successMessage;
                                return true;
                            case "FF":
                                outMsg = failureMessage;
                                return false;
                        }
                        return false;
                    }
                }

            }
            finally
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 闭锁离合器GK
        /// </summary>
        private bool ZP11_Gearbox(Family family, out string outMsg)
        {
            outMsg = "";
            // This method has no try/finally. Every return must end the transaction itself, and
            // the one after FireCycle.DoFireCycle is already ended before the ignition cycle.
            if (!IsBeginTrans(family))
            {
                outMsg = VdsString.GetVdsString(711);
                return false;
            }
            // Only Name differs from the other ZP11 properties.
            SecurityProperty sp = new SecurityProperty() { Name = "ZP11_Gearbox", SeedLength = 4, Logic = true, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 5 };
            family.ActionEcu.SetSecurityProperty(sp);
            if (!family.ActionEcu.SetSeedKey(sp))
            {
                outMsg = VdsString.GetVdsString(1946);
                // On this path the explicit call is the only end.
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            // The common check on the start reply runs before the countdown, so a middleware error
            // returns at once with no wait.
            var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31010204", false);
            string checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
            if (checkMessage != null)
            {
                outMsg = checkMessage;
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            // The 90-second countdown runs after the start request was sent but before its reply
            // is checked. A rejected start is therefore reported only after the full countdown.
            FireCycle(90);
            if (!MiddleWareHelper.CheckHexaResult(startReply))
            {
                outMsg = VdsString.GetVdsString(1317);
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            // Results are requested only after FireCycle has returned.
            var routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31030204", false);
            checkMessage = MiddleWareHelper.CommonCheckHexaResult(routineResult, family.ActionEcu.Name);
            if (checkMessage != null)
            {
                outMsg = checkMessage;
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                return false;
            }
            if (!MiddleWareHelper.CheckHexaResult(routineResult))
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                outMsg = VdsString.GetVdsString(1317);
                return false;
            }
            // The session is closed before the ignition cycle, since cycling the ignition drops
            // communication with the unit. The status byte is then read from the reply that was
            // already received.
            SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            VDS.Tips.FireCycle.DoFireCycle();
            // DeviceStatus false means the diagnostic device was lost during the ignition cycle.
            // The method returns with no message.
            if (!VDSCore.DeviceStatus)
                return false;
            // The length check comes after the ignition cycle, so a short reply is reported only
            // after the operator has finished that cycle.
            if (routineResult.hexaString.Length < 10)
            {
                outMsg = VdsString.GetVdsString(1317);
                return false;
            }
            else
            {
                // Unlike the other ZP11 routines, success here is status "0F" in characters 8-9.
                // Any other value, including "00", gives message 163.
                if (routineResult.hexaString.Substring(8, 2).Equals("0F"))
                {
                    // Success here uses message 1315, the same as erase and write, not the message
                    // 162 used by the other status decodes.
                    outMsg = VdsString.GetVdsString(1315);
                    return true;
                }
                else
                {
                    // For example, "71030204" followed by "00" gives message 163 and false.
                    outMsg = VdsString.GetVdsString(163);
                    return false;
                }
            }

        }

        /// <summary>
        /// 新执行器
        /// </summary>
        private bool ZP11_NewActuator(Family family, out string outMsg)
        {
            outMsg = "";
            try
            {
                if (!IsBeginTrans(family))
                {
                    outMsg = VdsString.GetVdsString(711);
                    return false;
                }
                // Only Name differs from the other ZP11 properties.
                SecurityProperty sp = new SecurityProperty() { Name = "ZP11_NewActuator", SeedLength = 4, Logic = true, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 5 };
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    outMsg = VdsString.GetVdsString(1946);
                    return false;
                }
                // Start request for routine 0205, checked by CommonCheckHexaResult and
                // CheckHexaResult like the other ZP11 starts.
                var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31010205", false);
                string checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }
                if (!MiddleWareHelper.CheckHexaResult(startReply))
                {
                    outMsg = VdsString.GetVdsString(1317);
                    return false;
                }
                // No delay separates start and results here, unlike the 60-second waits in
                // routines 0201 to 0203 and the 90-second countdown in 0204.
                var routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31030205", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(routineResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }
                if (!MiddleWareHelper.CheckHexaResult(routineResult))
                {
                    outMsg = VdsString.GetVdsString(1317);
                    return false;
                }
                else
                {
                    if (routineResult.hexaString.Length < 10)
                    {
                        outMsg = VdsString.GetVdsString(1317);
                        return false;
                    }
                    else
                    {
                        // For example, "7103020500" gives status "00" and message 732 with true,
                        // "71030205FF" gives 733, and any other status returns false with an empty
                        // message.
                        string statusByte = routineResult.hexaString.Substring(8, 2);
                        string successMessage = VdsString.GetVdsString(732);
                        string failureMessage = VdsString.GetVdsString(733);
                        switch (statusByte)
                        {
                            case "00":
                                outMsg = successMessage;
                                return true;
                            case "FF":
                                outMsg = failureMessage;
                                return false;
                        }
                        return false;
                    }
                }
            }
            finally
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 存储/检索
        /// </summary>
        private bool ZP11_Erase(Family family, out string outMsg, string saveValue)
        {
            outMsg = "";
            try
            {
                if (!IsBeginTrans(family))
                {
                    outMsg = VdsString.GetVdsString(711);
                    return false;
                }
                // Only Name differs from the other ZP11 properties.
                SecurityProperty sp = new SecurityProperty() { Name = "ZP11_Erase", SeedLength = 4, Logic = true, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 5 };
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    outMsg = VdsString.GetVdsString(1946);
                    // The finally block calls end again after this explicit call.
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                // saveValue is appended to both the start and the result request unchanged. It
                // must already be hex text in the format the routine expects. An empty string
                // sends the bare routine ID.
                var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31010210" + saveValue, false);
                string checkMessage = MiddleWareHelper.CommonCheckHexaResult(startReply, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }
                if (!MiddleWareHelper.CheckHexaResult(startReply))
                {
                    outMsg = VdsString.GetVdsString(1317);
                    return false;
                }
                // The same suffix goes on the results request, so both requests name the same
                // data. For example, saveValue "01" sends "3101021001" and then "3103021001".
                var routineResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "31030210" + saveValue, false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(routineResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }
                if (!MiddleWareHelper.CheckHexaResult(routineResult))
                {
                    outMsg = VdsString.GetVdsString(1317);
                    return false;
                }
                else
                {
                    // An ignition cycle runs before the status is decoded. The decision is based
                    // on the reply received before the cycle.
                    VDS.Tips.FireCycle.DoFireCycle();
                    // If the device is lost during the ignition cycle, the method returns false
                    // with outMsg empty; finally still calls end.
                    if (!VDSCore.DeviceStatus)
                        return false;
                    if (routineResult.hexaString.Length < 10)
                    {
                        outMsg = VdsString.GetVdsString(1317);
                        return false;
                    }
                    else
                    {
                        // "00" gives message 1315 and true, "FF" gives 1316, and the default case
                        // covers every other value.
                        string statusByte = routineResult.hexaString.Substring(8, 2);
                        switch (statusByte)
                        {
                            case "00":
                                outMsg = VdsString.GetVdsString(1315);
                                return true;
                            case "FF":
                                outMsg = VdsString.GetVdsString(1316);
                                return false;
                            default:
                                outMsg = VdsString.GetVdsString(1354);
                                return false;
                        }
                    }
                }
            }
            finally
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// 写入
        /// </summary>
        private bool ZP11_Writing(Family family, out string outMsg)
        {
            outMsg = "";
            try
            {
                if (!IsBeginTrans(family))
                {
                    outMsg = VdsString.GetVdsString(711);
                    return false;
                }
                // Reads DID 1EEE and writes the same data back with 2E. The reply "621EEE…" has a
                // 6-character header, so nowValue is everything after it. The Length <= 7 guard
                // makes sure at least two data characters exist.
                var hexaResult = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "221EEE", false);
                string checkMessage = MiddleWareHelper.CommonCheckHexaResult(hexaResult, family.ActionEcu.Name);
                if (checkMessage != null)
                {
                    outMsg = checkMessage;
                    return false;
                }
                // CheckHexaResult must accept the read reply before its data is used.
                if (!MiddleWareHelper.CheckHexaResult(hexaResult))
                {
                    outMsg = VdsString.GetVdsString(1317);
                    return false;
                }
                else
                {
                    if (hexaResult.hexaString.Length <= 7)
                    {
                        outMsg = VdsString.GetVdsString(1317);
                        return false;
                    }
                    else 
                    {
                        // For example, the reply "621EEE0A0B" gives nowValue "0A0B", so the write
                        // request becomes "2E1EEE0A0B".
                        string nowValue = hexaResult.hexaString.Substring(6, hexaResult.hexaString.Length - 6);
                        // Unlocking happens after the read because only the write needs security
                        // access.
                        SecurityProperty sp = new SecurityProperty() { Name = "ZP11_Writing", SeedLength = 4, Logic = true, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 5 };
                        family.ActionEcu.SetSecurityProperty(sp);
                        // If the seed/key step fails after a good read, message 1946 is returned
                        // and nothing has been written.
                        if (!family.ActionEcu.SetSeedKey(sp))
                        {
                            outMsg = VdsString.GetVdsString(1946);
                            return false;
                        }
                        // Only the common check runs before the ignition cycle; CheckHexaResult on
                        // this reply is deferred.
                        var writeReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "2E1EEE" + nowValue, false);
                        checkMessage = MiddleWareHelper.CommonCheckHexaResult(writeReply, family.ActionEcu.Name);
                        if (checkMessage != null)
                        {
                            outMsg = checkMessage;
                            return false;
                        }
                        else
                        {
                            // The transaction is closed around the ignition cycle and reopened
                            // afterwards, so that the finally block has an open session to end.
                            // The reopen result is not checked.
                            SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                            VDS.Tips.FireCycle.DoFireCycle();
                            // Losing the device here returns false with outMsg empty, even though
                            // the write request has already been sent.
                            if (!VDSCore.DeviceStatus)
                                return false;
                            SAICECUBeginTransaction(family.Name, family.ActionEcu.Name);
                            // The write reply is checked only after the ignition cycle, so a
                            // rejected write still makes the operator cycle the ignition first.
                            if (!MiddleWareHelper.CheckHexaResult(writeReply))
                            {
                                outMsg = VdsString.GetVdsString(1317);
                                return false;
                            }
                            // Success reuses message 1315, which the gearbox and erase routines
                            // also use.
                            outMsg = VdsString.GetVdsString(1315);
                            return true;
                        }
                        
                    }
                }
            }
            finally
            {
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        #endregion ZP11_TCU

        /// <summary>
        /// Runs as the countdown form's work. It counts from maxCountDownNumber down to 0, one
        /// second per step, so 90 gives 91 updates, about 91 s. It stops early if the device
        /// disconnects. Either way it enables confirm and hides the form.
        /// </summary>
        private void FireCountDown()
        {
            for (int i = this.maxCountDownNumber; i >= 0; i--)
            {
                // The device status is checked before each update, so a disconnection stops the
                // countdown within about one second.
                if (!VDSCore.DeviceStatus)
                {                                                      
                    break;
                }

                // The label shows i, so the first value displayed is maxCountDownNumber and the
                // last is 0.
                ThreadSafetyUIHelper.ChangeControlText(countDownForm.lblTime, i.ToString());
                Thread.Sleep(1000);
            }
            // The button is enabled and the form hidden whether the loop reached 0 or stopped
            // early.
            ThreadSafetyUIHelper.ChangeControlEnable(countDownForm.btnConfirm, true);
            ThreadSafetyUIHelper.ChangeControlVisible(countDownForm, false);
        }

        /// <summary>
        /// fire cycle
        /// </summary>
        private void FireCycle(int countDownSeconds)
        {
            // maxCountDownNumber is a shared field. FireCycle overwrites it, so a later countdown
            // started without FireCycle uses the last value set.
            this.maxCountDownNumber = countDownSeconds;
            // The form is stored in a field so FireCountDown can update its controls. UI changes
            // go through ThreadSafetyUIHelper because that work may run off the UI thread.
            using (countDownForm = new MyMessageBox8(VdsString.GetVdsString(199), FireCountDown))
            {
                // The using block disposes the form when this call returns. countDownForm then
                // still refers to that disposed form until the next FireCycle.
                MyFlatForm.showTransparentForm(countDownForm);
            }
        }

        #region TCM AP12
        /// <summary>
        /// AP12 TCM
        /// </summary>
        private bool Reset_TCM_AP12(out string resultMess)
        {
            resultMess = "";
            Family family = VDSCenter.Vehicle.Familys.Where(f => f.Name.Equals("TCM")).SingleOrDefault();
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();

            if (family.ActionEcu == null)
            {
                // Message 424 is used for a missing ECU on every TCM-family path here: AP12, AP11
                // and both 6AT methods.
                resultMess = VdsString.GetVdsString(424);
                return false;
            }
            else
            {
                // Only galberaResult is tested here; CommonCheckResult is not called on the AP12
                // begin.
                if (SAICECUBeginTransaction(family.Name, family.ActionEcu.Name).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                else
                {
                    SecurityProperty sp = new SecurityProperty();
                    sp.Name = "TCU_StudyReset";
                    sp.Logic = true;
                    sp.SeedLength = 4;
                    sp.SendKey = "2702";
                    sp.ReqSeed = "2701";
                    sp.AlgorithmNum = 16;
                    family.ActionEcu.SetSecurityProperty(sp);
                    if (!family.ActionEcu.SetSeedKey(sp))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    // This reply is not passed through CommonCheckHexaResult. Only the 7F prefix
                    // and galberaResult decide the outcome.
                    var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101700F", false);
                    // A reply starting with "7F" is a negative response. For a three-byte
                    // "7F31xx", characters 4-5 hold the MIBENIX that the switch maps. An MIBENIX not
                    // listed leaves resultMess empty while still returning false.
                    if (startReply.hexaString.StartsWith("7F"))
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        // A 7F reply shorter than 6 characters has no code at positions 4-5 and
                        // gets message 891.
                        if (startReply.hexaString.Length < 6)
                        {
                            resultMess = VdsString.GetVdsString(891);
                            return false;
                        }
                        // For example, for "7F3122", characters 4-5 are "22", which selects
                        // message 669.
                        string errorCode = startReply.hexaString.Substring(4, 2);
                        string error13 = VdsString.GetVdsString(665); ;
                        string error33 = VdsString.GetVdsString(666); ;
                        string error12 = VdsString.GetVdsString(667); ;
                        string error31 = VdsString.GetVdsString(668); ;
                        string error22 = VdsString.GetVdsString(669); ;
                        switch (errorCode)
                        {
                            case "13":
                                resultMess = error13;
                                break;
                            case "33":
                                resultMess = error33;
                                break;
                            case "12":
                                resultMess = error12;
                                break;
                            case "31":
                                resultMess = error31;
                                break;
                            case "22":
                                resultMess = error22;
                                break;
                        }
                        return false;
                    }
                    else if (startReply.galberaResult == 0)
                    {
                        // Reached by any reply not starting with 7F when galberaResult is 0.
                        // resultMess stays empty on this success.
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return true;
                    }
                    else
                    {
                        // A non-7F reply with a non-zero galberaResult gives message 892.
                        resultMess = VdsString.GetVdsString(892);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                }
            }
        }
        #endregion TCM AP12

        #region TCM AP11
        /// <summary>
        /// AP11 TCM
        /// </summary>
        public bool Reset_TCM_AP11(out string resultMess)
        {
            resultMess = "";
            Family family = VDSCenter.Vehicle.Familys.Where(f => f.Name.Equals("TCM")).SingleOrDefault();
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();

            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }
            try
            {
                // These two flags differ from the two-argument begin used by AP12. The ECU and
                // routine are otherwise the same, and AP11 additionally sets success message 485.
                if (SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                else
                {
                    SecurityProperty sp = new SecurityProperty();
                    sp.Name = "TCU_StudyReset";
                    sp.Logic = true;
                    sp.SeedLength = 4;
                    sp.SendKey = "2702";
                    sp.ReqSeed = "2701";
                    sp.AlgorithmNum = 16;
                    family.ActionEcu.SetSecurityProperty(sp);
                    // The explicit end below is followed by the one in finally.
                    if (!family.ActionEcu.SetSeedKey(sp))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                    // The same request as AP12; only the begin flags, the success message and the
                    // exception handling differ.
                    var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101700F", false);
                    // Same negative-response decoding as AP12. The transaction is ended here and
                    // again in finally, so on this path the end call runs twice.
                    if (startReply.hexaString.StartsWith("7F"))
                    {
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        if (startReply.hexaString.Length < 6)
                        {
                            resultMess = VdsString.GetVdsString(891);
                            return false;
                        }
                        string errorCode = startReply.hexaString.Substring(4, 2);
                        string error13 = VdsString.GetVdsString(665); ;
                        string error33 = VdsString.GetVdsString(666); ;
                        string error12 = VdsString.GetVdsString(667); ;
                        string error31 = VdsString.GetVdsString(668); ;
                        string error22 = VdsString.GetVdsString(669); ;
                        switch (errorCode)
                        {
                            case "13":
                                resultMess = error13;
                                break;
                            case "33":
                                resultMess = error33;
                                break;
                            case "12":
                                resultMess = error12;
                                break;
                            case "31":
                                resultMess = error31;
                                break;
                            case "22":
                                resultMess = error22;
                                break;
                        }
                        return false;
                    }
                    else if (startReply.galberaResult == 0)
                    {
                        // Success sets message 485, which the 6AT N-position routine also uses for
                        // success.
                        resultMess = VdsString.GetVdsString(485);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return true;
                    }
                    else
                    {
                        resultMess = VdsString.GetVdsString(892);
                        SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                        return false;
                    }
                }
            }
            catch (NegativeResponseException nrEx)
            {
                // The exception's message becomes resultMess and is also shown in a message box
                // before the method returns false.
                resultMess = nrEx.Message;
                using (MyMessageBox2 varMsg = new MyMessageBox2(nrEx.Message))
                {
                    MyFlatForm.showTransparentForm(varMsg);
                }
                return false;
            }
            finally
            {
                // Runs after every return above, including those that have already ended the
                // transaction.
                SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        #endregion TCM AP11

        #region Tiptronic 6AT
        /// <summary>
        /// Setting of N position of the Tiptronic 6AT
        /// </summary>
        public bool N_Position_Self_Learning_Tiptronic_6AT(SecurityProperty sp, out string resultMess)
        {
            resultMess = "";
            Family family = VDSCenter.Vehicle.Familys.Where(f => f.Name.Equals("TCM")).SingleOrDefault();
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();

            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }
            try
            {
                // The begin result is ignored here, unlike the other routines. A failed begin is
                // only noticed when the seed request fails.
                VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name, true, false);
                // sp comes from the caller and is not checked here. Its seed and algorithm
                // settings decide whether the unlock succeeds.
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                var startReply = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F001", false);
                // Success needs an exact match with "7101F001". A positive reply with extra data
                // counts as failure with message 484. Both return paths end the transaction in
                // finally.
                if (startReply.hexaString == "7101F001")
                {
                    resultMess = VdsString.GetVdsString(485);
                    return true;
                }
                else
                {
                    // Any other reply text that comes back without an exception gives message 484.
                    resultMess = VdsString.GetVdsString(484);
                    return false;
                }
            }
            catch (NegativeResponseException ngrsEx)
            {
                resultMess = ngrsEx.Message;
                // A response such as "7F3122xx" carries its MIBENIX in characters 6-7. The Length > 6
                // check stops Substring(6, 2) from running on a bare "7F3122", but a 7-character
                // response would still throw here.
                if (ngrsEx.Response.StartsWith("7F3122") && ngrsEx.Response.Length > 6)
                {
                    // For example, Response "7F312209" gives reason "09" and message 658. This
                    // branch only sets resultMess and shows no box.
                    resultMess = ShowErrorResult(ngrsEx.Response.Substring(6, 2));
                }
                else
                {
                    // Other negative responses show the exception message in a box, as the AP11
                    // handler does.
                    using (MyMessageBox2 varMsg = new MyMessageBox2(ngrsEx.Message))
                    {
                        MyFlatForm.showTransparentForm(varMsg);
                    }
                }
                return false;
            }
            finally
            {
                // Ends the transaction after every path, including the seed failure, which has
                // already ended it.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }

        /// <summary>
        /// Maps a negative-response code, the two hex characters after "7F3122", to a message.
        /// Codes not listed give message 211.
        /// </summary>
        private string ShowErrorResult(string reasonCode)
        {
            // The empty start value never reaches the caller, because the default case assigns
            // message 211.
            string resultMess = "";
            switch (reasonCode)
            {
                case "09":
                    resultMess = VdsString.GetVdsString(658);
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
                default:
                    resultMess = VdsString.GetVdsString(211);
                    break;
            }
            return resultMess;
        }

        /// <summary>
        /// 清除EEPROM
        /// </summary>
        public bool Clear_EEPROM_data_6AT_1(out string resultMess, SecurityProperty sp)
        {
            resultMess = "";
            Family family = VDSCenter.Vehicle.Familys.Where(f => f.Name.Equals("TCM")).SingleOrDefault();
            if (family.ActionEcu == null)
                family.ActionEcu = family.SelectECUByUser();

            if (family.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }
            try
            {
                // Unlike the N-position routine, this begin uses two arguments and its
                // galberaResult is checked.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(family.Name, family.ActionEcu.Name).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                family.ActionEcu.SetSecurityProperty(sp);
                if (!family.ActionEcu.SetSeedKey(sp))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                var result = VDSCore.MiddleWare.GALBERAHexa(family.Name, family.ActionEcu.Name, "3101F000", false);
                // A non-zero galberaResult on the request is reported with message 711, the same
                // text as a failed begin.
                if (result.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
                // The negative response is found in hexaString, not by an exception. Characters
                // 6-7 pick the message. The MIBENIX messages differ from ShowErrorResult for "09" and
                // "0A", and the default falls back to 1624 instead of 211.
                if (result.hexaString.StartsWith("7F3122") && result.hexaString.Length > 6)
                {
                    // For example, "7F312204" selects message 2237. A bare "7F3122" fails the
                    // Length > 6 test and falls to the prefix check below, which gives 2234
                    // followed by 1316.
                    switch (result.hexaString.Substring(6, 2))
                    {
                        case "09":
                            resultMess = VdsString.GetVdsString(1716);
                            break;
                        case "0A":
                            resultMess = VdsString.GetVdsString(1718);
                            break;
                        case "0B":
                            resultMess = VdsString.GetVdsString(2236);
                            break;
                        case "04":
                            resultMess = VdsString.GetVdsString(2237);
                            break;
                        default:
                            resultMess = VdsString.GetVdsString(1624);
                            break;
                    }
                    return false;
                }
                if (result.hexaString.StartsWith("7101F000"))
                {
                    // Success needs the positive echo "7101F000" at the start. Any other reply
                    // counts as failure, with 1316 appended to message 2234.
                    resultMess = VdsString.GetVdsString(2234) + VdsString.GetVdsString(1315);
                    // The success text is message 2234 followed directly by 1315, joined with no
                    // separator.
                    return true;
                }
                else
                {
                    resultMess = VdsString.GetVdsString(2234) + VdsString.GetVdsString(1316);
                    VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
                    return false;
                }
            }
            catch (NegativeResponseException ngrsEx)
            {
                // Negative responses raised as exceptions are shown as they are, without the code
                // mapping applied to replies found in hexaString.
                resultMess = ngrsEx.Message;
                using (MyMessageBox2 varMsg = new MyMessageBox2(ngrsEx.Message))
                {
                    MyFlatForm.showTransparentForm(varMsg);
                }
                return false;
            }
            finally
            {
                // Ends the transaction after every path, so branches that already ended it call
                // end a second time.
                VDSCore.MiddleWare.SAICECUEndTransaction(family.Name, family.ActionEcu.Name);
            }
        }
        #endregion
    }
}
