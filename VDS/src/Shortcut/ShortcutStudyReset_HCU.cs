/*
 * Resets learned values in the ECU found under "HCU" in the current vehicle. Reset_HCUVehicle
 * picks a handler by the vehicle's InternalModel, and only the BP13 handler talks to the ECU; the
 * other known models reach handlers that return false with an empty message. The BP13 handler
 * opens a transaction, unlocks the ECU with a seed and key exchange, starts a routine and then
 * polls that routine's result, and each path after the transaction opens ends it. The value string
 * chooses which routine runs, and resultMess carries the text shown for a failure.
 */
using System;

namespace VDS.Shortcut
{
    /// <summary>
    /// Derives from CCommunicationState, from which it inherits the SAICECUBeginTransaction and
    /// SAICECUEndTransaction that the BP13 handler calls without qualification.
    /// </summary>
    class ShortcutStudyReset_HCU : CCommunicationState
    {
        /// <summary>
        /// resultMess is cleared first, so an unknown model returns false with an empty string,
        /// just like the placeholder handlers. The value string is passed on unchanged to the
        /// chosen handler.
        /// </summary>
        public bool Reset_HCUVehicle(string value, out string resultMess)
        {
            resultMess = "";
            switch (VDS.Utils.VDSCenter.Vehicle.InternalModel)
            {
                case "ZP11":
                    return Reset_HCU_ZP11(value, out resultMess);
                case "AP12":
                    return Reset_HCU_AP12(value, out resultMess);
                case "AP11":
                    return Reset_HCU_AP11(value, out resultMess);
                case "BP12":
                   return Reset_HCU_BP12(value, out resultMess);
                case "BP13":
                    return Reset_HCU_BP13(value, out resultMess);
                default:
                   return false;
            }
        }

        /// <summary>
        /// Placeholder for ZP11: it sends nothing to the ECU and returns false with an empty
        /// message.
        /// </summary>
        private bool Reset_HCU_ZP11(string value, out string resultMess)
        {
            resultMess = "";
            return false;
        }

        /// <summary>
        /// Placeholder for BP12, with the same false result and empty message as the ZP11 handler.
        /// </summary>
        private bool Reset_HCU_BP12(string value, out string resultMess)
        {
            resultMess = "";
            return false;
        }

        /// <summary>
        /// Unlocks the HCU and starts a learned-value reset routine, then polls its result until
        /// the ECU reports completion, for at most 10 seconds. A value of "01" selects routine E002. Any other value,
        /// including null, selects E003. Once the transaction has begun, every exit path ends it.
        /// </summary>
        private bool Reset_HCU_BP13(string value, out string resultMess)
        {
            // Paths that return before the polling loop ignore this value and return false
            // directly; inside the loop each pass that reaches the status byte assigns it again.
            bool result = true;
            resultMess = "";

            // If no ECU variant is active yet, the user is asked to choose one, and a null choice
            // ends with message 1604 before any transaction is opened.
            VDS.Units.Family hcu = VDS.Utils.VDSCenter.Vehicle["HCU"];
            if (hcu.ActionEcu == null)
                hcu.ActionEcu = hcu.SelectECUByUser();
            if (hcu.ActionEcu == null)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1604);
                return false;
            }

            // From here on, each early return calls SAICECUEndTransaction first, so the
            // transaction never stays open after the method returns.
            GALBERAResult galberaRet = SAICECUBeginTransaction(hcu.Name, hcu.ActionEcu.Name);
            //检查返回值是否有'Tips'中定义的错误
            string checkMessage = VDS.Utils.MiddleWareHelper.CommonCheckResult(galberaRet, hcu.ActionEcu.Name);

            // A message from the shared check takes priority over the galberaResult test below and
            // is returned as it is.
            if (checkMessage != null)
            {
                SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                resultMess = checkMessage;
                return false;
            }
            // A nonzero galberaResult that the shared check did not report maps to message 711.
            if (galberaRet.galberaResult != 0)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(711);
                SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                return false;
            }

            // Security access settings: 2701 requests a 4-byte seed and 2702 sends the key, with
            // AlgorithmNum 29. SetSecurityProperty stores them on the ECU before SetSeedKey
            // performs the exchange, and a failed unlock gives message 1946.
            VDS.Units.SecurityProperty security = new VDS.Units.SecurityProperty();
            security.Name = "HCU_StudyReset";
            security.Logic = true;
            security.SeedLength = 4;
            security.SendKey = "2702";
            security.ReqSeed = "2701";
            security.AlgorithmNum = 29;
            hcu.ActionEcu.SetSecurityProperty(security);
            if (hcu.ActionEcu.SetSeedKey(security) == false)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1946);
                SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                return false;
            }

            GALBERAHexaResult startReply;

            // Only the exact string "01" selects routine E002. The else branch below repeats the
            // same steps for E003 with its own status table.
            if (value == "01")
            {
                // 3101 starts the routine. Both the shared Tips check and CheckHexaResult must
                // pass, and a rejected start gives message 783.
                startReply = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(hcu.Name, hcu.ActionEcu.Name, "3101E002", false);
                checkMessage = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(startReply, hcu.ActionEcu.Name);
                if (checkMessage != null)
                {
                    SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                    resultMess = checkMessage;
                    return false;
                }
                if (VDS.Utils.MiddleWareHelper.CheckHexaResult(startReply) == false)
                {
                    resultMess = VDS.Dico.VdsString.GetVdsString(783);
                    SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                    return false;
                }


                // Declared outside the loop because the do-while condition reads it after each
                // pass.
                GALBERAHexaResult statusReply = null;
                try
                {
                    // A continue in a do-while jumps to the condition, so the loop repeats only
                    // while the status byte is "00", for at most 10 seconds. "FF" breaks with
                    // success. Any other code, or "00" at the time limit, leaves the loop with
                    // result false and the message set in the switch.
                    DateTime startDt = DateTime.Now;
                    do
                    {
                        // Checked before each request, so once 10 seconds pass the loop breaks
                        // without testing the condition and returns whatever result and resultMess
                        // the last pass left. Since no case lists "00", a routine still pending at
                        // the limit returns false with message 1354 from the default case.
                        if (DateTime.Now.Subtract(startDt).TotalSeconds > 10)
                            break;
                        // 3103 requests the routine result. The loop sends it repeatedly with no
                        // delay.
                        statusReply = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(hcu.Name, hcu.ActionEcu.Name, "3103E002", false);
                        // Returning from inside the try still runs the finally block, so this exit
                        // also ends the transaction.
                        checkMessage = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusReply, hcu.ActionEcu.Name);
                        if (checkMessage != null)
                        {
                            resultMess = checkMessage;
                            return false;
                        }
                        // This sets message 784 but does not leave the pass. The status byte is
                        // then taken from characters 8 and 9, the fifth byte of a reply such as
                        // "7103E002FF".
                        if (VDS.Utils.MiddleWareHelper.CheckHexaResult(statusReply) == false || statusReply.hexaString.Length < 10)
                        {
                            resultMess = VDS.Dico.VdsString.GetVdsString(784);
                            result = false;
                        }
                        // "FF" is the only status that gives success; it sets result true and
                        // breaks without testing the loop condition.
                        if (statusReply.hexaString.Substring(8, 2) == "FF")
                        {
                            result = true;
                            break;
                        }
                        #region
                        else
                        {
                            // The message strings are fetched again on every pass that does not
                            // read "FF".
                            string statusByte = statusReply.hexaString.Substring(8, 2);

                            string stringInf = VDS.Dico.VdsString.GetVdsString(695);
                            string stringSer = VDS.Dico.VdsString.GetVdsString(696);
                            string stringNotAllow = VDS.Dico.VdsString.GetVdsString(697);
                            string stringNotConNoRes = VDS.Dico.VdsString.GetVdsString(698);
                            string stringNotConOrRango = VDS.Dico.VdsString.GetVdsString(699);
                            string stringReqCorrectSeq = VDS.Dico.VdsString.GetVdsString(700);
                            // Each case sets a message and result false, then continue jumps to
                            // the while test. A pending "00" lands in default with message 1354
                            // and keeps polling, while any other code ends the loop with its own
                            // message; for example, status "22" returns false with message 697.
                            switch (statusByte)
                            {
                                case "93":
                                    resultMess = stringInf;
                                    result = false;
                                    continue;
                                case "8D":
                                    resultMess = stringSer;
                                    result = false;
                                    continue;
                                case "22":
                                    resultMess = stringNotAllow;
                                    result = false;
                                    continue;
                                case "94":
                                    resultMess = stringNotConNoRes;
                                    result = false;
                                    continue;
                                case "99":
                                    resultMess = stringNotConOrRango;
                                    result = false;
                                    continue;
                                case "9A":
                                    resultMess = stringReqCorrectSeq;
                                    result = false;
                                    continue;
                                default:
                                    resultMess = VDS.Dico.VdsString.GetVdsString(1354);
                                    result = false;
                                    continue;
                            }
                        }
                        #endregion

                    } while (statusReply.hexaString.Substring(8, 2) == "00");
                }
                catch (Exception Ex)
                {
                    // Any exception from the requests or from reading the status byte is written
                    // to the console and the log, and the method returns false with message 577.
                    resultMess = VDS.Dico.VdsString.GetVdsString(577);
                    System.Console.WriteLine(Ex.ToString());
                    VDS.Utils.VDSCore.Log.Append(Ex.ToString());
                    return false;
                }
                finally
                {
                    // Runs after a normal loop exit, after the early return inside the loop and
                    // after the catch, so the transaction opened above is ended on each of these
                    // paths.
                    SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                }
                return result;
            }
            else
            {
                // Routine E003 runs for every value other than "01", including null, and start
                // failures are handled exactly as for E002.
                startReply = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(hcu.Name, hcu.ActionEcu.Name, "3101E003", false);
                checkMessage = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(startReply, hcu.ActionEcu.Name);
                if (checkMessage != null)
                {
                    SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                    resultMess = checkMessage;
                    return false;
                }
                if (VDS.Utils.MiddleWareHelper.CheckHexaResult(startReply) == false)
                {
                    resultMess = VDS.Dico.VdsString.GetVdsString(783);
                    SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                    return false;
                }


                GALBERAHexaResult statusReply = null;
                try
                {
                    DateTime startDt = DateTime.Now;
                    do
                    {
                        if (DateTime.Now.Subtract(startDt).TotalSeconds > 10)
                            break;
                        // Polls the E003 routine result. Only "00" keeps the loop going, for at
                        // most 10 seconds.
                        statusReply = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(hcu.Name, hcu.ActionEcu.Name, "3103E003", false);
                        checkMessage = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusReply, hcu.ActionEcu.Name);
                        if (checkMessage != null)
                        {
                            resultMess = checkMessage;
                            return false;
                        }
                        if (VDS.Utils.MiddleWareHelper.CheckHexaResult(statusReply) == false || statusReply.hexaString.Length < 10)
                        {
                            resultMess = VDS.Dico.VdsString.GetVdsString(784);
                            result = false;
                        }
                        if (statusReply.hexaString.Substring(8, 2) == "FF")
                        {
                            result = true;
                            break;
                        }
                        #region
                        else
                        {
                            // The status position is the same as for E002, but the table differs:
                            // "96", "95", "97" and "98" map to messages 703 to 706, while "93" and
                            // "94" have no case here and fall to default with message 1354.
                            string statusByte = statusReply.hexaString.Substring(8, 2);

                            string stringNotAllow = VDS.Dico.VdsString.GetVdsString(697);
                            string stringNotConNoRes = VDS.Dico.VdsString.GetVdsString(696);
                            string stringNotConOrRango = VDS.Dico.VdsString.GetVdsString(703);
                            string stringReqTimeNotSat = VDS.Dico.VdsString.GetVdsString(704);
                            string stringReqSeqNotSat = VDS.Dico.VdsString.GetVdsString(705);
                            string stringSecurAccDen = VDS.Dico.VdsString.GetVdsString(706);
                            string stringReqCorrectSeq = VDS.Dico.VdsString.GetVdsString(700);
                            string stringVolts = VDS.Dico.VdsString.GetVdsString(699);
                            switch (statusByte)
                            {
                                case "22":
                                    resultMess = stringNotAllow;
                                    result = false;
                                    continue;
                                case "8D":
                                    resultMess = stringNotConNoRes;
                                    result = false;
                                    continue;
                                case "96":
                                    resultMess = stringNotConOrRango;
                                    result = false;
                                    continue;
                                case "95":
                                    resultMess = stringReqTimeNotSat;
                                    result = false;
                                    continue;
                                case "97":
                                    resultMess = stringReqSeqNotSat;
                                    result = false;
                                    continue;
                                case "98":
                                    resultMess = stringSecurAccDen;
                                    result = false;
                                    continue;
                                case "99":
                                    resultMess = stringVolts;
                                    result = false;
                                    continue;
                                case "9A":
                                    resultMess = stringReqCorrectSeq;
                                    result = false;
                                    continue;
                                default:
                                    resultMess = VDS.Dico.VdsString.GetVdsString(1354);
                                    result = false;
                                    continue;
                            }
                        }
                        #endregion

                    } while (statusReply.hexaString.Substring(8, 2) == "00");
                }
                catch (Exception Ex)
                {
                    // This catch logs the exception and returns false without setting resultMess,
                    // so the text is whatever the loop last stored.
                    System.Console.WriteLine(Ex.ToString());
                    VDS.Utils.VDSCore.Log.Append(Ex.ToString());
                    return false;
                }
                finally
                {
                    SAICECUEndTransaction(hcu.Name, hcu.ActionEcu.Name);
                }
                // result is true only when the last pass read "FF".
                return result;
            }
        }

        /// <summary>
        /// Placeholder for AP12, returning false with an empty message.
        /// </summary>
        private bool Reset_HCU_AP12(string value, out string resultMess)
        {
            resultMess = "";
            return false;
        }

        /// <summary>
        /// Placeholder for AP11, returning false with an empty message.
        /// </summary>
        private bool Reset_HCU_AP11(string value, out string resultMess)
        {
            resultMess = "";
            return false;
        }

        public ShortcutStudyReset_HCU()
            : base()
        {
        }
    }
}
