/*
 * Runs a self-check routine on the ECU of the vehicle's "IPK" family through the diagnostic
 * middleware, and picks a per-model sequence from the vehicle's InternalModel string. Each
 * sequence first finds an ECU, asking the user only when the family has none stored. It then
 * begins a transaction and unlocks the ECU with seed and key through a SecurityProperty (seed
 * request 2701, key 2702, a per-model algorithm number). Next it sends a start request built as
 * "3101" + routine id + the caller's selection, then waits and either ends there, reads results
 * with 3103, polls, or sends a stop with 3102, and ends the transaction. Outcomes are returned as
 * a bool, with a localized VdsString message in resultMess.
 */
using GALBERA.VDS.Utils;
using System;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
    /// <summary>
    /// Holds no fields. Every method reads VDSCenter.Vehicle and its "IPK" family directly, and the
    /// only state it leaves behind is the ActionEcu it may store on that family.
    /// </summary>
    class ShortcutElseSelfCheck
    {
        /// <summary>
        /// strUserSel is inserted unchanged as text into the hex requests, so it is sent exactly as
        /// given. The model match is exact and case-sensitive. Any model not listed returns false
        /// with resultMess left empty.
        /// </summary>
        public bool SelfCheckVehicle(string strUserSel, out string resultMess)
        {
            // An out parameter has to be assigned before any return, and the default branch relies
            // on this empty value.
            resultMess = "";
            switch (VDSCenter.Vehicle.InternalModel)
            {
                // ZP11 and EP11 share one method, which branches on InternalModel internally to
                // choose the algorithm number, the routine id and the EP11-only unlock retry.
                case "ZP11":
                case "EP11":
                    return SelfCheck_ZP11(strUserSel, out resultMess);                   
                case "AP12":
                    return SelfCheck_AP12(strUserSel, out resultMess);
                case "AP11":
                    return SelfCheck_AP11(strUserSel, out resultMess);
                case "BP12":
                    return SelfCheck_BP12(strUserSel, out resultMess);
                case "BP13":
                    return SelfCheck_BP13(strUserSel, out resultMess);
                // IP21MCE is handled apart from the IP21 group because it uses routine id AF03 and
                // matches result replies exactly.
                case "IP21MCE":
                    return SelfCheck_IP21MCE(strUserSel, out resultMess);
                case "IP21":
                case "IP22":
                case "IP22EUD":
                case "IP22EU":
                case "IP2XMY13":
                    return SelfCheck(strUserSel, out resultMess);
                // These two models go to the polling variant, not to SelfCheck_ZP11, even though
                // the names are similar.
                case "ZP11EU":
                case "ZP11MY13":
                    return SelfCheck_ZP11EU(strUserSel, out resultMess);
                default:
                    return false;
            }
        }
        /// <summary>
        /// Begins a transaction, unlocks with algorithm 22 and starts routine 7010 with the
        /// selection. It waits 5 seconds and reads the results once, passing when the result reply
        /// starts with 7103. For example, strUserSel "01" sends "3101701001" and then "3103701001".
        /// </summary>
        private bool SelfCheck(string strUserSel, out string resultMess)
        {
            resultMess = "";
            bool passed = false;
            Family ipk = VDSCenter.Vehicle["IPK"];
            // An ECU chosen earlier is reused. The user is asked only when none is set, and the
            // answer is kept on the family so that later calls skip the prompt.
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            // Still null means no ECU was chosen, so the method returns before any transaction is
            // begun.
            if (ipk.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1018);
                return false;
            }
            // The finally block ends the transaction on every exit from the try, including the
            // early returns. Only NegativeResponseException is caught; any other exception
            // propagates once the finally block has run.
            try
            {


                // Any non-zero galberaResult from the begin call aborts with message 711.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }

                // SetSecurityProperty stores this property on the ECU, and the same object is then
                // passed to SetSeedKey. It requests a 4-byte seed with 2701 and sends the key with
                // 2702, using algorithm 22.
                SecurityProperty sp = new SecurityProperty { Name = "ElseSelfCheckSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 22 };
                ipk.ActionEcu.SetSecurityProperty(sp);

                if (ipk.ActionEcu.SetSeedKey(sp) == false)
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return false;
                }

                // The same routine id is used in both the start request and the result request, so
                // changing it here changes both.
                string rID = "7010";

                GALBERAHexaResult exitsRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name,
                                                                            string.Format("3101{0}{1}", rID, strUserSel), true, false);
                // An empty reply text counts as a failed start just as a failed CheckHexaResult
                // does, and both give message 739.
                if (MiddleWareHelper.CheckHexaResult(exitsRes) == false || exitsRes.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(739);
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return false;
                }

                // Reaching this point means the start reply already passed CheckHexaResult, so the
                // 5-second wait always runs before the result request.
                if (MiddleWareHelper.CheckHexaResult(exitsRes))
                {
                    System.Threading.Thread.Sleep(5000);
                }

                GALBERAHexaResult checkRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name,
                                                                            string.Format("3103{0}{1}", rID, strUserSel), true, false);
                // A result reply that fails CheckHexaResult gives message 738. This is a different
                // text from the 739 used for a failed start.
                if (MiddleWareHelper.CheckHexaResult(checkRes) == false)
                {
                    resultMess = VdsString.GetVdsString(738);
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return false;
                }

                // Only the 7103 prefix is tested, so the status bytes after the routine id and
                // selection do not change the outcome here.
                if (checkRes.hexaString.StartsWith("7103"))
                {
                    passed = true;
                }
                else
                {
                    resultMess = VdsString.GetVdsString(1426);
                    passed = false;
                }

            }
            catch (NegativeResponseException ex)
            {
                // A negative response is shown to the user in a message box and is also returned
                // as resultMess.
                VDSCore.ShowVDSMessageBox(ex.Message);
                resultMess = ex.Message;
                return false;
            }
            finally
            {
                //exit transaction
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
            }


            // passed is set to true only by the 7103 prefix test; every other path returns false
            // earlier or leaves it false.
            return passed;
        }
        /// <summary>
        /// Follows the same order as SelfCheck but has no try/finally, so each failure branch ends
        /// the transaction itself. It uses algorithm 0x41 (65) and routine AF03, and maps exact
        /// result replies to a pass, message 902 or message 1426. For example, strUserSel "01"
        /// sends "3101AF0301" and then "3103AF0301".
        /// </summary>
        private bool SelfCheck_IP21MCE(string strUserSel, out string resultMess)
        {
            resultMess = "";

            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            if (ipk.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1018);
                return false;
            }


            GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name);
            // CommonCheckResult returns null when the begin result is acceptable, and otherwise
            // returns a ready message. The galberaResult test below is a separate check that
            // carries its own message, 711.
            string msg = MiddleWareHelper.CommonCheckResult(beginResult, ipk.ActionEcu.Name);
            if (msg != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                resultMess = msg;
                return false;
            }
            if (beginResult.galberaResult != 0)
            {

                resultMess = VdsString.GetVdsString(711);
                return false;
            }
            int algNum = 0x41;
            SecurityProperty sp = new SecurityProperty { Name = "ElseSelfCheckSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algNum };
            ipk.ActionEcu.SetSecurityProperty(sp);

            if (ipk.ActionEcu.SetSeedKey(sp) == false)
            {
                resultMess = VdsString.GetVdsString(1946);
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }
            //startDiagnotic step 1
            GALBERAHexaResult exitsRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name,
                       ipk.ActionEcu.Name,
                       string.Format("3101AF03{0}", strUserSel),false);

            // CommonCheckHexaResult is tested first, so for the same reply its message takes
            // priority over the generic 739 below.
            msg = MiddleWareHelper.CommonCheckHexaResult(exitsRes, ipk.ActionEcu.Name);
            if (msg != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                resultMess = msg;
                return false;
            }
            if (MiddleWareHelper.CheckHexaResult(exitsRes) == false || exitsRes.hexaString == "")
            {
                resultMess = VdsString.GetVdsString(739);
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }

            // The wait gives the started routine 5 seconds before its results are requested; the
            // branch above has already returned on any failed start.
            if (MiddleWareHelper.CheckHexaResult(exitsRes))
            {
                System.Threading.Thread.Sleep(5000);
            }

            GALBERAHexaResult checkRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name,
                       ipk.ActionEcu.Name,
                       string.Format("3103AF03{0}", strUserSel),false);
            // The result reply goes through the same two-stage check as the start reply, and a
            // failure at the second stage gives message 738.
            msg = MiddleWareHelper.CommonCheckHexaResult(checkRes, ipk.ActionEcu.Name);
            if (msg != null)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                resultMess = msg;
                return false;
            }
            if (MiddleWareHelper.CheckHexaResult(checkRes) == false)
            {
                resultMess = VdsString.GetVdsString(738);
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }

            string checkReply = checkRes.hexaString;
            bool passed = false;
            // The comparison is on the whole reply text, so a reply with any extra or different
            // bytes falls to the default and gives message 1426.
            switch (checkReply)
            {

                case "7103AF0300":
                    passed = true;
                    break;

                case "7103AF0302":
                    resultMess = VdsString.GetVdsString(902);
                    passed = false;
                    break;

                default:
                    resultMess = VdsString.GetVdsString(1426);
                    passed = false;
                    break;
            }

            // All three switch outcomes reach this end call before the method returns.
            VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);


            return passed;

        }

        /// <summary>
        /// ZP11/EP11 only start the routine and do not read its result. The outcome is collected in
        /// passed, and the single end call near the bottom covers every path except the early
        /// returns.
        /// </summary>
        private bool SelfCheck_ZP11(string strUserSel, out string resultMess)
        {
            bool passed = false;
            resultMess = "";

            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            // Unlike the other variants, a missing ECU does not return at once. It falls through
            // to return passed, which is false, without beginning a transaction.
            if (ipk.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1018);
                passed = false;
            }
            else
            {
                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name);
                string msg = MiddleWareHelper.CommonCheckResult(beginResult, ipk.ActionEcu.Name);
                if (msg != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    resultMess = msg;
                    return false;
                }
                // A failed begin skips security access and the routine, but the end call at the
                // bottom is still made.
                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    passed = false;
                }
                else
                {

                    // EP11 uses algorithm 0x41, and the other model routed here, ZP11, uses 11.
                    int algNum = 11;
                    if (VDSCenter.Vehicle.InternalModel == "EP11")
                    {
                        algNum = 0x41;
                    }
                    SecurityProperty sp = new SecurityProperty { Name = "ElseSelfCheckSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algNum };
                    ipk.ActionEcu.SetSecurityProperty(sp);

                    // unlocked decides whether the start request below is sent, and it becomes
                    // true only through a successful SetSeedKey, first try or retry.
                    bool unlocked = ipk.ActionEcu.SetSeedKey(sp);
                    if (unlocked == false)
                    {
                        // Only for EP11 is a failed unlock retried once, after a session request
                        // "1003". The retry happens only when the session reply starts with
                        // "5003".
                        if (VDSCenter.Vehicle.InternalModel == "EP11")
                        {

                            GALBERAHexaResult sessionReply = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name, "1003", false);
                            msg = MiddleWareHelper.CommonCheckHexaResult(sessionReply, ipk.ActionEcu.Name);
                            if (msg != null)
                            {
                                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                                resultMess = msg;
                                return false;
                            }
                            if (sessionReply.hexaString.StartsWith("5003"))
                            {
                               // If this retry succeeds, the start request below is sent just as
                               // after a first successful SetSeedKey.
                               if (ipk.ActionEcu.SetSeedKey(sp) == false)
                               {
                                    resultMess = VdsString.GetVdsString(1946);
                                    passed = false;
                               }
                               else
                               {
                                    unlocked = true;
                               }

                            }
                            else
                            {
                                // A session reply without the 5003 prefix leaves unlocked false,
                                // so the routine is never started and the method returns false
                                // with message 1946.
                                resultMess = VdsString.GetVdsString(1946);
                                passed = false;
                            }

                        }
                        else
                        {
                            // ZP11 gets no retry, so a failed first unlock ends with message 1946
                            // and no start request.
                            resultMess = VdsString.GetVdsString(1946);
                            passed = false;
                          
                        }

                    }
                    if (unlocked)
                    {
                        // ZP11 sends "3101" + "7010" + the selection, and EP11 uses "AF03"
                        // instead. For example, EP11 with "01" sends "3101AF0301".
                        string rID = "7010";
                        if (VDSCenter.Vehicle.InternalModel == "EP11")
                        {
                            rID = "AF03";
                        }
                        GALBERAHexaResult exitsRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name,
                                                                                    ipk.ActionEcu.Name,
                                                                                    string.Format("3101{0}{1}", rID, strUserSel),false);
                        msg = MiddleWareHelper.CommonCheckHexaResult(exitsRes, ipk.ActionEcu.Name);
                        if (msg != null)
                        {
                            VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                            resultMess = msg;
                            return false;
                        }
                        // A reply that fails CheckHexaResult and one that lacks the "7101" +
                        // routine id prefix both give message 739 and leave passed false.
                        if (MiddleWareHelper.CheckHexaResult(exitsRes) == false)
                        {

                            resultMess = VdsString.GetVdsString(739);
                            passed = false;
                        }

                        else if (exitsRes.hexaString.StartsWith("7101" + rID) == false)
                        {
                            resultMess = VdsString.GetVdsString(739);
                            passed = false;
                        }

                        else if (exitsRes.hexaString.StartsWith("7101" + rID))
                        {
                            // The 5-second wait keeps the transaction open before the end call
                            // below.
                            System.Threading.Thread.Sleep(5000);
                            passed = true;
                        }
                    }
                }
                // Reached on every path past the ECU check except the returns after a CommonCheck
                // message, which end the transaction themselves.
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
            }
            return passed;

        }

        /// <summary>
        /// Starts routine 7010 with the selection and requires a start reply beginning 7101701001.
        /// It then reads results with "31037010", which carries no selection, and polls for about
        /// 10 seconds while the reply stays "7103701001". If the poll runs out, it sends a stop
        /// request. BP13 runs this same method.
        /// </summary>
        private bool SelfCheck_BP12(string strUserSel, out string resultMess)
        {
            resultMess = "";

            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            if (ipk.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1018);
                return false;
            }


            GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name);
            string msg = MiddleWareHelper.CommonCheckResult(beginResult, ipk.ActionEcu.Name);
            if (msg != null)
            {
                resultMess = msg;
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }
            // This failure returns without the end call, unlike the CommonCheckResult branch just
            // above it.
            if (beginResult.galberaResult != 0)
            {

                resultMess = VdsString.GetVdsString(711);
                return false;
            }


            // Uses algorithm 22, the same as the generic SelfCheck; only the request sequence that
            // follows differs.
            SecurityProperty sp = new SecurityProperty { Name = "ElseSelfCheckSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 22 };
            ipk.ActionEcu.SetSecurityProperty(sp);

            if (ipk.ActionEcu.SetSeedKey(sp) == false)
            {
                resultMess = VdsString.GetVdsString(1946);
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }

            // For example, strUserSel "01" sends "3101701001".
            GALBERAHexaResult exitsRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name,
                                                                        ipk.ActionEcu.Name,
                                                                        string.Format("31017010{0}", strUserSel),false);
            msg = MiddleWareHelper.CommonCheckHexaResult(exitsRes, ipk.ActionEcu.Name);
            if (msg != null)
            {
                
                resultMess = msg;
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }


            // The expected prefix is fixed as the routine id followed by 01, whatever strUserSel
            // holds. Any other start reply gives message 739.
            if (MiddleWareHelper.CheckHexaResult(exitsRes) == false || exitsRes.hexaString.StartsWith("7101701001") == false)
            {
                resultMess = VdsString.GetVdsString(739);
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }

            // Unlike the start request, the result request does not carry strUserSel.
            GALBERAHexaResult checkRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name,
                                                                        ipk.ActionEcu.Name,
                                                                        "31037010"
                                                                        ,false);
            msg = MiddleWareHelper.CommonCheckHexaResult(checkRes, ipk.ActionEcu.Name);
            if (msg != null)
            {
                resultMess = msg;
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }

            if (MiddleWareHelper.CheckHexaResult(checkRes) == false)
            {
                resultMess = VdsString.GetVdsString(738);
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                return false;
            }

            // checkReply is the value the switch below evaluates. elapsedSeconds stays 0 unless
            // polling runs, so without polling no stop request is sent.
            string checkReply = checkRes.hexaString;
            bool passed = false;
            int elapsedSeconds = 0;
            //7103701001 > symbol 'check in process resul'
            if (checkReply == "7103701001")
            {
                // elapsed.Seconds is the seconds component of the TimeSpan, so the loop runs while
                // fewer than 10 whole seconds have passed. For example, at 9.8 s it reads 9 and
                // the loop continues, while at 10.3 s it reads 10 and the loop ends.
                DateTime pollStart = DateTime.Now;
                DateTime now = DateTime.Now;
                TimeSpan elapsed = now.Subtract(pollStart);
                while (elapsed.Seconds < 10)
                {
                    // Each iteration sends a new result request straight away, with no pause
                    // between requests.
                    checkRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name,
                                                                    ipk.ActionEcu.Name,
                                                                    "31037010"
                                                                    ,false);
                    msg = MiddleWareHelper.CommonCheckHexaResult(checkRes, ipk.ActionEcu.Name);
                    if (msg != null)
                    {
                        resultMess = msg;
                        VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                        return false;
                    }

                    // Replies with a non-zero galberaResult are skipped silently and the polling
                    // goes on.
                    if (checkRes.galberaResult == 0)
                    {
                        // Any reply other than the running one ends polling early. elapsedSeconds
                        // then keeps its value from the previous iteration, which is below 10, so
                        // no stop request follows.
                        if (checkRes.hexaString != "7103701001")
                        {
                            checkReply = checkRes.hexaString;
                            passed = true;
                            break;
                        }
                    }

                    now = DateTime.Now;
                    elapsed = now.Subtract(pollStart);
                    // elapsedSeconds records how long the poll has run so far. It reaching 10 is the
                    // only trigger for the stop-routine request further down.
                    elapsedSeconds = elapsed.Seconds;
                    passed = true;
                }
            }

            // When the first result reply was not "running", checkReply still holds that first reply. On
            // a timeout it holds the last "running" reply, which falls to the default message.
            switch (checkReply)
            {

                // 7103701000 passes, 7103701002 gives message 902, and any other reply gives
                // message 1354.
                case "7103701000":
                    passed = true;
                    break;

                case "7103701002":
                    resultMess = VdsString.GetVdsString(902);
                    passed = false;
                    break;

                default:
                    resultMess = VdsString.GetVdsString(1354);
                    passed = false;
                    break;
            }

            //=> time out.. Send stop routine command
            if (elapsedSeconds >= 10)
            {
                // The stop request "31027010" is sent only after a timeout, and every outcome of
                // this block leaves passed false.
                GALBERAHexaResult defaultRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name,
                                                             ipk.ActionEcu.Name,
                                                             "31027010", false);
                msg = MiddleWareHelper.CommonCheckHexaResult(defaultRes, ipk.ActionEcu.Name);
                if (msg != null)
                {
                    resultMess = msg;
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return false;
                }
                // A non-zero galberaResult sets message 711, which is kept only when the reply
                // text is still "71027010". Any other reply text overwrites it with 1354.
                if (defaultRes.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    passed = false;
                    
                }
                if (defaultRes.hexaString == "71027010")
                {
                    passed = false;
                }
                else
                {
                    resultMess = VdsString.GetVdsString(1354);
                    passed = false;
                }

            }

            // Ends the transaction for every path that reaches the switch, whether or not the stop
            // request was sent.
            VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);

            return passed;

        }
        private bool SelfCheck_BP13(string strUserSel, out string resultMess)
        {
            // BP13 shares the whole BP12 sequence, including algorithm 22, routine 7010 and the
            // polling timeout.
            return SelfCheck_BP12( strUserSel, out resultMess);
        }


        /// <summary>
        /// Begins a transaction, unlocks with algorithm 35 and starts routine 7010 with the
        /// selection. On a start reply beginning 71017010 it waits 5 seconds and passes. No result
        /// request is sent.
        /// </summary>
        private bool SelfCheck_AP12(string strUserSel, out string resultMess)
        {
            bool passed = false;
            resultMess = "";

            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            if (ipk.ActionEcu == null)
            {
                // A missing ECU gives message 424 here, not the 1018 used by the IPK, ZP11 and
                // BP12 variants.
                resultMess = VdsString.GetVdsString(424);
                return false;
            }

            try
            {
                // After this check fails, execution still continues into security access. The
                // final value of passed is decided by the start reply further down.
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name, true, false).galberaResult != 0)
                {

                    resultMess = VdsString.GetVdsString(711);
                    passed = false;
                }


                // AP12 and AP11 both use algorithm 35.
                SecurityProperty sp = new SecurityProperty { Name = "ElseSelfCheckSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 35 };
                ipk.ActionEcu.SetSecurityProperty(sp);

                if (ipk.ActionEcu.SetSeedKey(sp) == false)
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return false;
                }

                GALBERAHexaResult exitsRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name,
                                                                            string.Format("31017010{0}", strUserSel), true, false);
                // The start fails on any of three tests: a non-zero galberaResult, a missing
                // 71017010 prefix, or CheckHexaResult returning false. Each gives message 739.
                if (exitsRes.galberaResult != 0 || !exitsRes.hexaString.StartsWith("71017010") || MiddleWareHelper.CheckHexaResult(exitsRes) == false)
                {
                    resultMess = VdsString.GetVdsString(739);
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    passed = false;
                }

                // This test runs even after the failure branch above. A reply starting 71017010
                // sets passed to true whatever the earlier checks concluded.
                if (exitsRes.hexaString.StartsWith("71017010"))
                {
                    System.Threading.Thread.Sleep(5000);
                    passed = true;
                }

            }
            catch (NegativeResponseException ex)
            {
                // Unlike SelfCheck, the negative response is not shown in a message box; it is
                // only returned in resultMess.
                resultMess = ex.Message;
                return false;
            }
            finally
            {
                //exit transaction
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
            }


            return passed;
        }
        /// <summary>
        /// Matches AP12 step for step: message 424 for a missing ECU, algorithm 35, routine 7010,
        /// and a 5-second wait on a 71017010 start reply without reading results.
        /// </summary>
        private bool SelfCheck_AP11(string strUserSel, out string resultMess)
        {
            bool passed = false;
            resultMess = "";

            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            if (ipk.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(424);
                return false;
            }
            try
            {
                if (VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name, true, false).galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    passed = false;
                }

                SecurityProperty sp = new SecurityProperty { Name = "ElseSelfCheckSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = 35 };
                ipk.ActionEcu.SetSecurityProperty(sp);

                if (ipk.ActionEcu.SetSeedKey(sp) == false)
                {
                    resultMess = VdsString.GetVdsString(1946);
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    return false;
                }
                GALBERAHexaResult exitsRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name,
                                                                            string.Format("31017010{0}", strUserSel), true, false);
                // Unlike AP12, AP11 does not call CheckHexaResult. It relies only on
                // galberaResult and the 71017010 prefix.
                if (exitsRes.galberaResult != 0 || !exitsRes.hexaString.StartsWith("71017010"))
                {
                    resultMess = VdsString.GetVdsString(739);
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    passed = false;
                }

                if (exitsRes.hexaString.StartsWith("71017010"))
                {
                    System.Threading.Thread.Sleep(5000);
                    // As in AP12, this prefix test sets passed to true even after the failure
                    // branch above has set it false.
                    passed = true;
                }

            }
            catch (NegativeResponseException ex)
            {
                resultMess = ex.Message;
                return false;
            }
            finally
            {
                //exit transaction
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
            }


            return passed;
        }
        /// <summary>
        /// Begins a transaction, unlocks with algorithm 0x41 and starts AF03 with the selection,
        /// then waits 5 seconds. It then requests results repeatedly until it gets a final reply or
        /// makes 5000 attempts. On success it sends a stop request and returns true with message
        /// 2545.
        /// </summary>
        private bool SelfCheck_ZP11EU(string strUserSel, out string resultMess)
        {
            resultMess = "";

            Family ipk = VDSCenter.Vehicle["IPK"];
            if (ipk.ActionEcu == null)
            {
                ipk.ActionEcu = ipk.SelectECUByUser();
            }
            if (ipk.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1018);
                return false;
            }
            try
            {

                GALBERAResult beginResult = VDSCore.MiddleWare.SAICECUBeginTransaction(ipk.Name, ipk.ActionEcu.Name, true, false);
                string msg = MiddleWareHelper.CommonCheckResult(beginResult, ipk.ActionEcu.Name);
                if (msg != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    resultMess = msg;
                    return false;
                }
                // Returns without an explicit end call; the finally block ends the transaction.
                if (beginResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                int algNum = 0x41;

                SecurityProperty sp = new SecurityProperty { Name = "ElseSelfCheckSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = algNum };
                ipk.ActionEcu.SetSecurityProperty(sp);

                if (ipk.ActionEcu.SetSeedKey(sp) == false)
                {
                    // A failed unlock returns one message made of text 711, then "(2),", then text
                    // 1945.
                    resultMess = VdsString.GetVdsString(711) + "(2)," + VdsString.GetVdsString(1945);
                    return false;
                }
                string rID = "AF03";
                GALBERAHexaResult exitsRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name,
                                                                                string.Format("3101{0}{1}", rID, strUserSel), true, false);
                msg = MiddleWareHelper.CommonCheckHexaResult(exitsRes, ipk.ActionEcu.Name);
                if (msg != null)
                {
                    VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
                    resultMess = msg;
                    return false;
                }
                // Here a failed CheckHexaResult is reported with message 711, not the 739 used by
                // the other variants.
                if (MiddleWareHelper.CheckHexaResult(exitsRes) == false)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }



                if (exitsRes.hexaString.StartsWith("7101" + rID))
                {
                    System.Threading.Thread.Sleep(5000);

                    // Sends up to 5000 result requests "3103AF03" + selection with no pause
                    // between them. Each reply is judged only by its exact text, and its
                    // galberaResult is not tested.
                    for (int i = 0; i < 5000; i++)
                    {
                        GALBERAHexaResult resultReply = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name,
                                                                                    string.Format("3103{0}{1}", rID, strUserSel), true, false
                                                                                  );

                        // 7103AF0300 is the success reply. The stop request "3102AF03" + selection
                        // follows, and the method returns true with message 2545 whatever the stop
                        // reply is.
                        if (resultReply.hexaString == "7103AF0300")
                        {
                            GALBERAHexaResult defaultRes = VDSCore.MiddleWare.GALBERAHexa(ipk.Name, ipk.ActionEcu.Name,
                                                                                     string.Format("3102{0}{1}", rID, strUserSel), true, false
                                                                                   );

                            // Only when the stop reply does not start with 7102 does
                            // VDS.Tips.FireCycle.DoFireCycle run before the return.
                            if (defaultRes.hexaString.StartsWith("7102") == false)
                            {
                                VDS.Tips.FireCycle.DoFireCycle();
                                resultMess = VdsString.GetVdsString(2545);

                                return true;
                            }
                            else
                            {
                                resultMess = VdsString.GetVdsString(2545);

                                return true;

                            }
                        }
                        else if (resultReply.hexaString == "7103AF0302")
                        {
                            // 7103AF0302 ends the check at once with false and message 711.
                            resultMess = VdsString.GetVdsString(711);
                            return false;
                        }
                        //timeout is processing. need resume/loop
                        else if (resultReply.hexaString == "7103AF03FF")
                        {
                            // An FF reply goes round again. On the 5000th attempt (i == 4999) the
                            // method gives up with message 711 instead of continuing.
                            if (i == 4999)
                            {
                                resultMess = VdsString.GetVdsString(711);
                                return false;
                            }
                            continue;
                        }
                        else
                        {
                            // Any other reply, including an empty one, stops the loop at once with
                            // message 711.
                            resultMess = VdsString.GetVdsString(711);
                            return false;
                        }


                    }

                }
                else
                {
                    // A start reply without the "7101AF03" prefix fails before any result request
                    // is sent.
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }


                return false;
            }
            catch (NegativeResponseException ex)
            {
                // The negative response text is both returned and shown in a message box, and the
                // finally block still ends the transaction.
                resultMess = ex.Message;
                VDSCore.ShowVDSMessageBox(resultMess);
                return false;
            }
            finally
            {
                //exit transaction
                VDSCore.MiddleWare.SAICECUEndTransaction(ipk.Name, ipk.ActionEcu.Name);
            }
        }
    }
}
