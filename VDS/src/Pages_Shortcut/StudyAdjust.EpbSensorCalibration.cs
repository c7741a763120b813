/*
 * Runs the electronic parking brake routines and fills in the texts of several calibration and
 * test pages on the StudyAdjust control. The three brake methods share one chain: find or pick the
 * "EPB" ECU, open a middleware transaction, unlock it with a seed/key exchange, then start
 * routines ACE0, ACE1 and ACE2 in that order and poll each one's status. BrakeLiningReplacement
 * walks the whole chain, TightenUpEPB starts at ACE1, and AdjustmentEPB runs only ACE2, with a
 * user confirmation between stages. Each path that opens the transaction ends it before returning.
 * The acceleration sensor handlers move the user between start, success and failure tabs using a
 * step field.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace VDS.Pages_Shortcut
{
    public partial class StudyAdjust : VDS.Common.Forms.BaseUserControl
    {
        #region 电子手刹相关操作逻辑
        /// <summary>
        /// Runs ACE0, then ACE1, then ACE2, asking the user before each later stage; returns true
        /// only when ACE2 reports the 10 status, with the reason for any failure left in
        /// resultMess.
        /// </summary>
        private bool BrakeLiningReplacement(out String resultMess)
        {
            // Stays empty on the paths where the user declines a prompt, so the caller gets false
            // with no message text.
            resultMess = "";

            // The chosen ECU is stored on the shared family object, so a selection made here is
            // reused by the other EPB methods and by later calls.
            VDS.Units.Family emf = VDS.Utils.VDSCenter.Vehicle["EPB"];

            if (emf.ActionEcu == null)
            {
                emf.ActionEcu = emf.SelectECUByUser();
            }

            // Reached when no ECU was chosen; no transaction has been opened yet, so no end call
            // is needed on this return.
            if (emf.ActionEcu == null)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1602);

                return false;
            }

            // From here on, every return path calls SAICECUEndTransaction with the same family and
            // ECU names so the transaction is closed whatever the outcome.
            GALBERAResult beginResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(emf.Name, emf.ActionEcu.Name);
            // CommonCheckResult returns null when the result passes its checks and a ready message
            // otherwise; that message is passed to the caller unchanged.
            string resultStr = VDS.Utils.MiddleWareHelper.CommonCheckResult(beginResult, emf.ActionEcu.Name);

            if (resultStr != null)
            {
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                resultMess = resultStr;
                return false;
            }
            // A result that passed the common check can still carry a nonzero galberaResult, which
            // is reported with its own message 711.
            if (beginResult.galberaResult != 0)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(711);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // The algorithm number used for the key is chosen by an exact, case-sensitive match on
            // InternalModel; every other model keeps 22.
            int algorithmNum = 22;

            if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                algorithmNum = 50;
            }

            // The seed is requested with 2701 and the key sent with 2702, with a 4-byte seed; the
            // same property is built in all three EPB methods.
            VDS.Units.SecurityProperty sp = new VDS.Units.SecurityProperty()
            {
                Name = "MaintainSP",
                Logic = true,
                SeedLength = 4,
                SendKey = "2702",
                ReqSeed = "2701",
                AlgorithmNum = algorithmNum
            };
            // The property is attached to the ECU before SetSeedKey is called with it; a false
            // result from SetSeedKey ends the run with message 1946.
            emf.ActionEcu.SetSecurityProperty(sp);
            bool setSPResult = emf.ActionEcu.SetSeedKey(sp);

            if (!setSPResult)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1946);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // Starts routine ACE0 with a 3101 request; its status is read later with 3103 requests
            // for the same routine.
            GALBERAHexaResult hexaResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3101ACE0");

            resultStr = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(hexaResult, emf.ActionEcu.Name);

            if (resultStr != null)
            {
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                resultMess = resultStr;
                return false;
            }

            if (hexaResult.galberaResult != 0)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1581);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // Blocks the calling thread for three seconds before the first status read; the same
            // pause follows every routine start in this file.
            Thread.Sleep(3000);

            // Polls until the reply is anything other than the C0 status, with no pause between
            // polls, so the limit is a count of requests and not a time.
            GALBERAHexaResult statusAce0 = null;
            int Count = 0;
            do
            {
                statusAce0 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3103ACE0");

                resultStr = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusAce0, emf.ActionEcu.Name);

                if (resultStr != null)
                {
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    resultMess = resultStr;
                    return false;
                }
                // The counter rises after every poll that passes the common check; on the 5001st
                // such poll it reaches 5001 and the method ends with message 1975, whatever that
                // reply was.
                Count++;
                if (Count > 5000)
                {
                    resultMess = VDS.Dico.VdsString.GetVdsString(1975);
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }
            } while (statusAce0.hexaString == "7103ACE0C0");

            // The whole reply string is compared below, so the 7103 prefix and the routine id must
            // match as well as the final status byte.
            if (statusAce0.galberaResult != 0)
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1581);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }
            // A reply starting with 7F is a negative response; getSevenFErrorInfo turns it into
            // the message text.
            if (statusAce0.hexaString.StartsWith("7F"))
            {
                resultMess = VDS.Utils.MiddleWareHelper.getSevenFErrorInfo(statusAce0.hexaString);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }
            // Status 40 ends the run with message 1607.
            if (statusAce0.hexaString == "7103ACE040")
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1607);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }
            if (statusAce0.hexaString == "7103ACE0C0")
            {
                resultMess = VDS.Dico.VdsString.GetVdsString(1608);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // Only status 10 moves on to the next stage; any other reply falls to the else branch
            // and message 1354.
            if (statusAce0.hexaString == "7103ACE010")
            {
                string message = VDS.Dico.VdsString.GetVdsString(1580);
                VDS.Utils.ValueBox confirmAce1 = new VDS.Utils.ValueBox();
                // The dialog writes the user's choice into the ValueBox, which is read after the
                // dialog is disposed; its two buttons use the same strings 43 and 268 as the page
                // buttons.
                using (VDS.Forms.MyMessageBox1 f = new VDS.Forms.MyMessageBox1(message, confirmAce1, VDS.Dico.VdsString.GetVdsString(43), VDS.Dico.VdsString.GetVdsString(268)))
                {
                    MyFlatForm.showTransparentForm(f);
                }

                if (confirmAce1.IsTrue)
                {
                    // Second stage: starts routine ACE1 once the user confirms.
                    GALBERAHexaResult startAce1 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3101ACE1");
                    resultStr = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(startAce1, emf.ActionEcu.Name);

                    if (resultStr != null)
                    {
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        resultMess = resultStr;
                        return false;
                    }
                    if (startAce1.galberaResult != 0)
                    {
                        resultMess = VDS.Dico.VdsString.GetVdsString(1613);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }

                    Thread.Sleep(3000);

                    // Same polling scheme as for ACE0: C0 repeats, each poll passes the common
                    // check first, and the 5001st poll ends with message 1975.
                    GALBERAHexaResult statusAce1 = null;
                    int count = 0;
                    do
                    {
                        statusAce1 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3103ACE1");

                        resultStr = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusAce1, emf.ActionEcu.Name);

                        if (resultStr != null)
                        {
                            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                            resultMess = resultStr;
                            return false;
                        }
                        count++;
                        if (count > 5000)
                        {
                            resultMess = VDS.Dico.VdsString.GetVdsString(1975);
                            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                            return false;
                        }
                    } while (statusAce1.hexaString == "7103ACE1C0");

                    // For ACE1, a nonzero galberaResult and the 40 status have their own messages,
                    // 1613 and 1609.
                    if (statusAce1.galberaResult != 0)
                    {
                        resultMess = VDS.Dico.VdsString.GetVdsString(1613);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                    if (statusAce1.hexaString.StartsWith("7F"))
                    {
                        resultMess = VDS.Utils.MiddleWareHelper.getSevenFErrorInfo(statusAce1.hexaString);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                    if (statusAce1.hexaString == "7103ACE140")
                    {
                        resultMess = VDS.Dico.VdsString.GetVdsString(1609);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                    if (statusAce1.hexaString == "7103ACE1C0")
                    {
                        resultMess = VDS.Dico.VdsString.GetVdsString(1610);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }

                    // Status 10 from ACE1 leads to a second prompt before the last stage.
                    if (statusAce1.hexaString == "7103ACE110")
                    {
                        string messageAce2 = VDS.Dico.VdsString.GetVdsString(1598);
                        VDS.Utils.ValueBox confirmAce2 = new VDS.Utils.ValueBox();
                        using (VDS.Forms.MyMessageBox1 f = new VDS.Forms.MyMessageBox1(messageAce2, confirmAce2, VDS.Dico.VdsString.GetVdsString(43), VDS.Dico.VdsString.GetVdsString(268)))
                        {
                            MyFlatForm.showTransparentForm(f);
                        }

                        if (confirmAce2.IsTrue)
                        {
                            // Third stage: starts routine ACE2; a start error here and a 40 status
                            // later both report message 1465.
                            GALBERAHexaResult startAce2 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3101ACE2");

                            resultStr = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(startAce2, emf.ActionEcu.Name);

                            if (resultStr != null)
                            {
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                resultMess = resultStr;
                                return false;
                            }
                            if (startAce2.galberaResult != 0)
                            {
                                resultMess = VDS.Dico.VdsString.GetVdsString(1465);
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                return false;
                            }

                            Thread.Sleep(3000);

                            // Polls ACE2 the same way, repeating while the reply has the C0
                            // status.
                            GALBERAHexaResult statusAce2 = null;
                            int pollsAce2 = 0;
                            do
                            {
                                statusAce2 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3103ACE2");

                                resultStr = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusAce2, emf.ActionEcu.Name);

                                if (resultStr != null)
                                {
                                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                    resultMess = resultStr;
                                    return false;
                                }
                                pollsAce2++;
                                if (pollsAce2 > 5000)
                                {
                                    resultMess = VDS.Dico.VdsString.GetVdsString(1975);
                                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                    return false;
                                }

                            } while (statusAce2.hexaString == "7103ACE2C0");
                            if (statusAce2.galberaResult != 0)
                            {
                                resultMess = VDS.Dico.VdsString.GetVdsString(1465);
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                return false;
                            }

                            if (statusAce2.hexaString.StartsWith("7F"))
                            {
                                resultMess = VDS.Utils.MiddleWareHelper.getSevenFErrorInfo(statusAce2.hexaString);
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                return false;
                            }

                            if (statusAce2.hexaString == "7103ACE240")
                            {
                                resultMess = VDS.Dico.VdsString.GetVdsString(1465);
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                return false;
                            }
                            if (statusAce2.hexaString == "7103ACE2C0")
                            {
                                resultMess = VDS.Dico.VdsString.GetVdsString(1612);
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                return false;
                            }
                            // Success ends the transaction first, then runs DoFireCycle, then
                            // returns true with message 1592.
                            if (statusAce2.hexaString == "7103ACE210")
                            {
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                VDS.Tips.FireCycle.DoFireCycle();
                                resultMess = VDS.Dico.VdsString.GetVdsString(1592);
                                return true;
                            }
                            else
                            {
                                // Any ACE2 reply other than the ones handled above, such as an
                                // unknown status byte, is reported as 1354.
                                resultMess = VDS.Dico.VdsString.GetVdsString(1354);
                                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                                return false;
                            }

                        }
                        else
                        {
                            // The user declined the ACE2 prompt: the transaction is closed and
                            // false is returned with an empty message.
                            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                            return false;
                        }
                    }
                    else
                    {
                        // ACE1 ended with a status other than 10, 40 or C0 and not a 7F reply.
                        resultMess = VDS.Dico.VdsString.GetVdsString(1354);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                }
                else
                {
                    // The user declined the ACE1 prompt; as with the later prompt, resultMess
                    // stays empty.
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }
            }
            else
            {
                // ACE0 ended with a status other than 10, 40 or C0 and not a 7F reply.
                resultMess = VDS.Dico.VdsString.GetVdsString(1354);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }
        }

        /// <summary>
        /// Same ECU selection, transaction and unlock as BrakeLiningReplacement, but starts at
        /// routine ACE1, then asks the user before ACE2; returns true only when ACE2 reports the 10
        /// status.
        /// </summary>
        private bool TightenUpEPB(out String result)
        {
            // Left empty when the user declines the prompt, so the caller then gets false with no
            // text.
            result = "";

            VDS.Units.Family emf = VDS.Utils.VDSCenter.Vehicle["EPB"];

            if (emf.ActionEcu == null)
            {
                emf.ActionEcu = emf.SelectECUByUser();
            }

            if (emf.ActionEcu == null)
            {
                result = VDS.Dico.VdsString.GetVdsString(1602);

                return false;
            }

            GALBERAResult r;
            r = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(emf.Name, emf.ActionEcu.Name);

            // Only the common check decides here; its non-null text becomes the result and the
            // transaction is closed.
            String checkResult = VDS.Utils.MiddleWareHelper.CommonCheckResult(r, emf.ActionEcu.Name);

            if (checkResult != null)
            {
                result = checkResult;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // Same model-based choice as in BrakeLiningReplacement: 50 for the two listed models,
            // 22 otherwise.
            int algorithmNum = 22;

            if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                algorithmNum = 50;
            }


            VDS.Units.SecurityProperty sp = new VDS.Units.SecurityProperty()
            {
                Name = "MaintainSP",
                Logic = true,
                SeedLength = 4,
                SendKey = "2702",
                ReqSeed = "2701",
                AlgorithmNum = algorithmNum
            };
            emf.ActionEcu.SetSecurityProperty(sp);
            bool setSPResult = emf.ActionEcu.SetSeedKey(sp);

            if (!setSPResult)
            {
                result = VDS.Dico.VdsString.GetVdsString(1946);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // No ACE0 stage in this method: the first routine started after unlocking is ACE1.
            GALBERAHexaResult startAce1 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3101ACE1");

            checkResult = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(startAce1, emf.ActionEcu.Name);

            if (checkResult != null)
            {
                result = checkResult;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // Three-second pause before the first status read of ACE1.
            Thread.Sleep(3000);

            // Repeats while ACE1 reports C0; the 5001st poll that passes the common check ends the
            // run with message 1975.
            int pollsAce1 = 0;
            GALBERAHexaResult statusAce1 = null;
            do
            {
                statusAce1 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3103ACE1");

                checkResult = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusAce1, emf.ActionEcu.Name);

                if (checkResult != null)
                {
                    result = checkResult;
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }

                pollsAce1++;
                if (pollsAce1 > 5000)
                {
                    result = VDS.Dico.VdsString.GetVdsString(1975);
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }
            } while (statusAce1.hexaString == "7103ACE1C0");

            // After polling, only the 40 and 10 statuses have their own branches; all other
            // replies, 7F ones included, reach the else branch with message 1972.
            if (statusAce1.hexaString == "7103ACE140")
            {
                result = VDS.Dico.VdsString.GetVdsString(1970);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }
            // Status 10 leads to prompt 1971, which decides whether ACE2 runs.
            if (statusAce1.hexaString == "7103ACE110")
            {
                String messageAce2 = VDS.Dico.VdsString.GetVdsString(1971);

                VDS.Utils.ValueBox vb = new VDS.Utils.ValueBox();
                using (VDS.Forms.MyMessageBox1 f = new VDS.Forms.MyMessageBox1(messageAce2, vb, VDS.Dico.VdsString.GetVdsString(43), VDS.Dico.VdsString.GetVdsString(268)))
                {
                    MyFlatForm.showTransparentForm(f);
                }

                if (vb.IsTrue)
                {
                    // ACE2 is started only after the user confirms; its start result goes through
                    // the same common check.
                    GALBERAHexaResult startAce2 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3101ACE2");


                    checkResult = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(startAce2, emf.ActionEcu.Name);

                    if (checkResult != null)
                    {
                        result = checkResult;
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                    Thread.Sleep(3000);


                    // Polls ACE2 under the same rules: repeat on C0, stop with 1975 on the 5001st
                    // poll.
                    GALBERAHexaResult statusAce2 = null;
                    int pollsAce2 = 0;
                    do
                    {
                        statusAce2 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3103ACE2");

                        checkResult = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusAce2, emf.ActionEcu.Name);

                        if (checkResult != null)
                        {
                            result = checkResult;
                            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                            return false;
                        }
                        pollsAce2++;
                        if (pollsAce2 > 5000)
                        {
                            result = VDS.Dico.VdsString.GetVdsString(1975);
                            VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                            return false;
                        }
                    } while (statusAce2.hexaString == "7103ACE2C0");

                    // Message 1970 is shared by the 40 status of ACE1 and of ACE2.
                    if (statusAce2.hexaString == "7103ACE240")
                    {
                        result = VDS.Dico.VdsString.GetVdsString(1970);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                    // On success the transaction is ended before DoFireCycle runs, and message
                    // 1592 is returned with true.
                    if (statusAce2.hexaString == "7103ACE210")
                    {
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        VDS.Tips.FireCycle.DoFireCycle();
                        result = VDS.Dico.VdsString.GetVdsString(1592);
                        return true;
                    }
                    else
                    {
                        // Any other final ACE2 reply, including a 7F negative response, gives
                        // message 1972.
                        result = VDS.Dico.VdsString.GetVdsString(1972);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                }
                else
                {
                    // The user declined ACE2: the transaction is closed, false is returned, and
                    // the message stays empty.
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }
            }
            else
            {
                // ACE1 finished with a reply other than the 10 or 40 status.
                result = VDS.Dico.VdsString.GetVdsString(1972);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }
        }

        /// <summary>
        /// Runs only routine ACE2, after the same ECU selection, transaction and unlock, and after
        /// a confirmation prompt; success and failure use their own messages 2028, 1973 and 1974.
        /// </summary>
        private bool AdjustmentEPB(out String result)
        {
            // Left empty when the user declines the prompt, so the caller then gets false with no
            // text.
            result = "";

            VDS.Units.Family emf = VDS.Utils.VDSCenter.Vehicle["EPB"];

            if (emf.ActionEcu == null)
            {
                emf.ActionEcu = emf.SelectECUByUser();
            }

            if (emf.ActionEcu == null)
            {
                result = VDS.Dico.VdsString.GetVdsString(1602);

                return false;
            }

            GALBERAResult r;
            r = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(emf.Name, emf.ActionEcu.Name);

            String checkResult = VDS.Utils.MiddleWareHelper.CommonCheckResult(r, emf.ActionEcu.Name);

            if (checkResult != null)
            {
                result = checkResult;
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // Same model check as the other EPB methods decides between algorithms 50 and 22.
            int algorithmNum = 22;

            if (VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDS.Utils.VDSCenter.Vehicle.InternalModel == "IP2XMY13")
            {
                algorithmNum = 50;
            }

            VDS.Units.SecurityProperty sp = new VDS.Units.SecurityProperty()
            {
                Name = "MaintainSP",
                Logic = true,
                SeedLength = 4,
                SendKey = "2702",
                ReqSeed = "2701",
                AlgorithmNum = algorithmNum
            };
            emf.ActionEcu.SetSecurityProperty(sp);
            bool setSPResult = emf.ActionEcu.SetSeedKey(sp);

            if (!setSPResult)
            {
                result = VDS.Dico.VdsString.GetVdsString(1946);
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }

            // Here the prompt comes after unlocking and before any routine starts, so declining
            // still needs the end-transaction call at the bottom.
            String message = VDS.Dico.VdsString.GetVdsString(1977);
            VDS.Utils.ValueBox vb = new VDS.Utils.ValueBox();
            using (VDS.Forms.MyMessageBox1 f = new VDS.Forms.MyMessageBox1(message, vb, VDS.Dico.VdsString.GetVdsString(43), VDS.Dico.VdsString.GetVdsString(268)))
            {
                MyFlatForm.showTransparentForm(f);
            }

            if (vb.IsTrue)
            {
                // ACE2 start request; a failure in the common check returns its message and closes
                // the transaction.
                GALBERAHexaResult startAce2 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3101ACE2");

                checkResult = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(startAce2, emf.ActionEcu.Name);

                if (checkResult != null)
                {
                    result = checkResult;
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }
                Thread.Sleep(3000);

                // Polls ACE2 until the reply is not C0; the 5001st poll that passes the common
                // check ends the run with message 1975.
                GALBERAHexaResult statusAce2 = null;
                int pollsAce2 = 0;
                do
                {
                    statusAce2 = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(emf.Name, emf.ActionEcu.Name, "3103ACE2");

                    checkResult = VDS.Utils.MiddleWareHelper.CommonCheckHexaResult(statusAce2, emf.ActionEcu.Name);

                    if (checkResult != null)
                    {
                        result = checkResult;
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                    pollsAce2++;
                    if (pollsAce2 > 5000)
                    {
                        result = VDS.Dico.VdsString.GetVdsString(1975);
                        VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                        return false;
                    }
                } while (statusAce2.hexaString == "7103ACE2C0");

                // Status 40 from ACE2 gives message 1973 in this method.
                if (statusAce2.hexaString == "7103ACE240")
                {
                    result = VDS.Dico.VdsString.GetVdsString(1973);
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }
                // Success closes the transaction, runs DoFireCycle and returns message 2028, which
                // differs from the 1592 used by the other two methods.
                if (statusAce2.hexaString == "7103ACE210")
                {
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    VDS.Tips.FireCycle.DoFireCycle();
                    result = VDS.Dico.VdsString.GetVdsString(2028);
                    return true;
                }
                else
                {
                    // Every other final reply, including a 7F negative response, gives message
                    // 1974.
                    result = VDS.Dico.VdsString.GetVdsString(1974);
                    VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                    return false;
                }
            }
            else
            {
                // The user declined: the transaction is closed and false is returned with an empty
                // message.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(emf.Name, emf.ActionEcu.Name);
                return false;
            }
        }

        #endregion

        #region 加速度传感器标定
        /// <summary>
        /// Fills the acceleration sensor calibration page with its title, start text and button
        /// captions; it only sets text and changes no state.
        /// </summary>
        private void SetAccelerationSensorCalibration()
        {
            // The same title string goes to three labels, one for each of the start, success and
            // failure tabs.
            lblAccelerationSensorCalibrationMain1.Text = VDS.Dico.VdsString.GetVdsString(1493);
            lblAccelerationSensorCalibrationMain2.Text = VDS.Dico.VdsString.GetVdsString(1493);
            lblAccelerationSensorCalibrationMain3.Text = VDS.Dico.VdsString.GetVdsString(1493);

            // AppendLine adds a newline after every line, including the last, so the label text
            // ends with a line break.
            StringBuilder startText = new StringBuilder();
            startText.AppendLine(VDS.Dico.VdsString.GetVdsString(1494));
            startText.AppendLine(VDS.Dico.VdsString.GetVdsString(1495));
            startText.AppendLine(VDS.Dico.VdsString.GetVdsString(1496));
            lblAccelerationSensorCalibrationMesStart.Text = startText.ToString();

            vdsBtnAccelerationSensorCalibrationExit.Text = Dico.VdsString.GetVdsString(43);
            vdsBtnAccelerationSensorCalibrationNext.Text = VDS.Dico.VdsString.GetVdsString(268);
        }

        /// <summary>
        /// Next button of the acceleration calibration page: at step 1 it asks for confirmation and
        /// runs the calibration; at any other step it returns to the start.
        /// </summary>
        private void vdsBtnAccelerationSensorCalibrationNext_Click(object sender, EventArgs e)
        {
            String result = "";
            // The main form stays disabled for the whole handler, including the dialog and the
            // calibration call, and is enabled again only at the end.
            VDS.Utils.VDSCenter.VDSForm.Enabled = false;

            VDS.Utils.ValueBox vb = new VDS.Utils.ValueBox();
            String message = VDS.Dico.VdsString.GetVdsString(1497);
            if (accelerationSensorCalibrationStep == 1)
            {
                // This dialog uses the constructor without button texts, unlike the EPB prompts.
                using (VDS.Forms.MyMessageBox1 f = new VDS.Forms.MyMessageBox1(message, vb))
                {
                    MyFlatForm.showTransparentForm(f);
                }
                if (vb.IsTrue)
                {
                    // Setting step 2 before the calibration runs means the next click, after
                    // success or failure, takes the else branch back to the start tab.
                    accelerationSensorCalibrationStep = 2;
                    // The calibration runs on a new ShortcutElse instance and fills result with
                    // the text shown on the success or failure tab.
                    if ((new VDS.Shortcut.ShortcutElse()).AccelerationSensorCalibration(out result))
                    {
                        myTCAccelerationSensorCalibration.SelectTab("tabPageAccelerationSensorCalibrationSuccess");
                        // After success the Next button is relabelled with string 836; pressing it
                        // returns to the start page.
                        vdsBtnAccelerationSensorCalibrationNext.Text = VDS.Dico.VdsString.GetVdsString(836);
                        lblAccelerationSensorCalibrationMsgSuccess.Text = result;
                        // The log is stopped with true only on success; failure, declining and
                        // exiting all stop it with false.
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(true);
                    }
                    else
                    {
                        lblAccelerationSensorCalibrationMsgFailure.Text = result;
                        myTCAccelerationSensorCalibration.SelectTab("tabPageAccelerationSensorCalibrationFailure");
                        // After failure the Next button gets string 24; pressing it also returns
                        // to the start page, since the step is no longer 1.
                        vdsBtnAccelerationSensorCalibrationNext.Text = VDS.Dico.VdsString.GetVdsString(24);
                        VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                    }
                }
                else
                {
                    // The user declined: the page is reset and the Next button gets back its
                    // original caption 268.
                    GoToAccelerationSensorCalibrationStart();
                    vdsBtnAccelerationSensorCalibrationNext.Text = VDS.Dico.VdsString.GetVdsString(268);
                    VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
                }
            }
            else
            {
                // Reached from the success or failure tab, where the step is already 2.
                GoToAccelerationSensorCalibrationStart();
            }

            VDS.Utils.VDSCenter.VDSForm.Enabled = true;
        }

        /// <summary>
        /// Exit button: resets the page and stops the log with false, whatever step the page is on.
        /// </summary>
        private void vdsBtnAccelerationSensorCalibrationExit_Click(object sender, EventArgs e)
        {
            GoToAccelerationSensorCalibrationStart();
            VDS.Utils.VDSCore.StrongLogManager.StopLog(false);
        }

        /// <summary>
        /// Puts the inner tab back to its start page and the step back to 1, then shows the main
        /// tab and restores the shortcut UI state, so the next Next click starts a new run.
        /// </summary>
        private void GoToAccelerationSensorCalibrationStart()
        {
            myTCAccelerationSensorCalibration.SelectTab("tabPageAccelerationSensorCalibrationStart");
            accelerationSensorCalibrationStep = 1;
            myTabControl1.SelectTab("tabPageMain");
            VDS.Utils.TabLogicJumpHelper.UILogicOfShortcut(true);
        }
        #endregion


        #region X/AX标定

        /// <summary>
        /// Fills the AX sensor calibration page with its title on three labels, four lines of start
        /// text and the Exit and Next captions; it only sets text.
        /// </summary>
        private void SetAXSensorCalibration()
        {
            lblAXSensorCalibrationMain1.Text = VDS.Dico.VdsString.GetVdsString(1498);
            lblAXSensorCalibrationMain2.Text = VDS.Dico.VdsString.GetVdsString(1498);
            lblAXSensorCalibrationMain3.Text = VDS.Dico.VdsString.GetVdsString(1498);

            StringBuilder startText = new StringBuilder();
            startText.AppendLine(VDS.Dico.VdsString.GetVdsString(1499));
            startText.AppendLine(VDS.Dico.VdsString.GetVdsString(1500));
            startText.AppendLine(VDS.Dico.VdsString.GetVdsString(1501));
            startText.AppendLine(VDS.Dico.VdsString.GetVdsString(1502));
            lblAXSensorCalibrationMsgStart.Text = startText.ToString();

            vdsBtnAXSensorCalibrationExit.Text = Dico.VdsString.GetVdsString(43);
            vdsBtnAXSensorCalibrationNext.Text = VDS.Dico.VdsString.GetVdsString(268);
        }


        #endregion

        #region SensorPower
        /// <summary>
        /// Writes the sensor power texts into label95, label97, label99, label96 and buttons
        /// vdsButton13 and vdsButton14.
        /// </summary>
        private void SetSensorPower()
        {
            label95.Text = VDS.Dico.VdsString.GetVdsString(2559);
            label97.Text = VDS.Dico.VdsString.GetVdsString(2559);
            label99.Text = VDS.Dico.VdsString.GetVdsString(2559);

            // The three start lines are joined with AppendLine, so the text ends with a line
            // break.
            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine(VDS.Dico.VdsString.GetVdsString(2560));
            strBuilder.AppendLine(VDS.Dico.VdsString.GetVdsString(2561));
            strBuilder.AppendLine(VDS.Dico.VdsString.GetVdsString(2562));
            label96.Text = strBuilder.ToString();

            vdsButton13.Text = Dico.VdsString.GetVdsString(43);
            vdsButton14.Text = Dico.VdsString.GetVdsString(268);
        }
        #endregion

        #region BendingLightTest
        private void SetBendinglighttest()
        {
            label95.Text = VDS.Dico.VdsString.GetVdsString(2568);
            label97.Text = VDS.Dico.VdsString.GetVdsString(2568);
            label99.Text = VDS.Dico.VdsString.GetVdsString(2568);

            StringBuilder strBuilder = new StringBuilder();
            strBuilder.AppendLine(VDS.Dico.VdsString.GetVdsString(2570));
            strBuilder.AppendLine(VDS.Dico.VdsString.GetVdsString(2561));
            strBuilder.AppendLine(VDS.Dico.VdsString.GetVdsString(2562));
            label96.Text = strBuilder.ToString();

            vdsButton13.Text = Dico.VdsString.GetVdsString(43);
            vdsButton14.Text = Dico.VdsString.GetVdsString(268);
        }
        #endregion
    }
}
