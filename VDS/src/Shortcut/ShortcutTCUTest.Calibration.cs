/*
 * Runs service routines on vehicle control units (ECUs) through the middleware, using UDS request
 * strings written as hex text. Each method looks up an ECU family on the current vehicle, asks the
 * user to pick its ECU if none is set yet, opens a middleware transaction, and then sends its
 * requests. The first six methods first unlock the ECU with a seed/key exchange, then start a
 * routine (3101) and read its result (3103), in some cases polling. Every method maps the replies
 * to localized messages and ends the transaction in a finally block. The chosen ECU is stored on
 * the family's ActionEcu, so later calls for the same family reuse it without asking again.
 */
using System;
using System.Text;
using System.Threading;
using VDS.Ctrls;
using VDS.Dico;
using VDS.Units;
using VDS.Utils;

namespace VDS.Shortcut
{
	
	internal partial class ShortcutTCUTest
	{
        /// <summary>
        /// Calibrates through routine ACE9 on the EPB ECU and decides from the start-routine reply
        /// alone, with no result polling. It returns true only when that reply is exactly
        /// 7101ACE910, and resultMess always holds a message on return.
        /// </summary>
        internal bool AccelerationSensorCalibration(out string resultMess)
        {
            // An out parameter must be assigned before any return, including the early ones below.
            resultMess = "";
            // The family indexer gives the shared family object, so setting ActionEcu here changes
            // it for every later caller that uses the same family.
            Family familyEntity = VDSCenter.Vehicle["EPB"];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            // Checked again because the user selection can still leave ActionEcu null. This return
            // comes before the try block, so no transaction is ended for a transaction that was
            // never begun.
            if (familyEntity.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1602);
                return false;
            }
            GALBERAResult StepResult;
            string MiddleWareError;
            int securityKeyArithmetic;
            SecurityProperty securityProperty;
            GALBERAHexaResult responseHexData;
            bool result;
            // Every branch inside the try assigns result, so the return at the end of the block
            // always has a value.
            try
            {
                // The begin result is checked twice. The shared helper returns a message string,
                // or null if it finds nothing wrong, and a nonzero raw galberaResult is then
                // reported with the generic message 711.
                StepResult = VDSCore.MiddleWare.SAICECUBeginTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
                MiddleWareError = MiddleWareHelper.CommonCheckResult(StepResult, familyEntity.ActionEcu.Name);
                // A message from the helper takes precedence over the generic one, because its
                // check runs first.
                if (MiddleWareError != null)
                {
                    resultMess = MiddleWareError;
                    result = false;
                }
                else if (StepResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    result = false;
                }
                else
                {
                    // The algorithm number defaults to 22 and is swapped for two internal models.
                    // For example, on IP2XMY13 it becomes 50, and on any other model it stays 22.
                    securityKeyArithmetic = 22;
                    if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    {
                        securityKeyArithmetic = 50;
                    }
                    // 2701 and 2702 are the UDS SecurityAccess requestSeed and sendKey requests
                    // for the first level, and the seed is 4 bytes long. AlgorithmNum picks how
                    // the key is computed from the seed.
                    securityProperty = new SecurityProperty
                    {
                        Name = "MaintainSP",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "2702",
                        ReqSeed = "2701",
                        AlgorithmNum = securityKeyArithmetic
                    };
                    // The property is stored on the ECU before the unlock, and the same object is
                    // passed to SetSeedKey.
                    familyEntity.ActionEcu.SetSecurityProperty(securityProperty);
                    // If the unlock fails, no routine request is sent and only the transaction is
                    // closed.
                    if (!familyEntity.ActionEcu.SetSeedKey(securityProperty))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        result = false;
                    }
                    else
                    {
                        // 31 01 is UDS RoutineControl startRoutine for identifier ACE9. A positive
                        // reply echoes 71 01 ACE9, followed by a status byte that the branches
                        // below compare.
                        responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3101ACE9", false);
                        MiddleWareError = MiddleWareHelper.CommonCheckHexaResult(responseHexData, familyEntity.ActionEcu.Name);
                        if (MiddleWareError != null)
                        {
                            resultMess = MiddleWareError;
                            result = false;
                        }
                        else if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                        {
                            // Reached when the helper accepted the reply but the middleware code
                            // is nonzero or the reply is empty.
                            resultMess = VdsString.GetVdsString(1523);
                            result = false;
                        }
                        else if (responseHexData.hexaString.StartsWith("7F"))
                        {
                            // A reply beginning with 7F is a UDS negative response, and the helper
                            // turns it into readable text.
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString);
                            result = false;
                        }
                        else if (responseHexData.hexaString == "7101ACE910")
                        {
                            // Only status byte 10 counts as success. For example, the reply
                            // 7101ACE910 gives message 1589 and true.
                            resultMess = VdsString.GetVdsString(1589);
                            result = true;
                        }
                        else if (responseHexData.hexaString == "7101ACE940")
                        {
                            // Status bytes 40 and C0 each have their own failure message.
                            resultMess = VdsString.GetVdsString(1527);
                            result = false;
                        }
                        else if (responseHexData.hexaString == "7101ACE9C0")
                        {
                            resultMess = VdsString.GetVdsString(1528);
                            result = false;
                        }
                        else
                        {
                            // Any other reply, including a positive one with a different status or
                            // extra bytes, gives a two-line message. AppendLine puts a newline
                            // after each line, so the text ends with a newline.
                            StringBuilder stringBuilder = new StringBuilder();
                            stringBuilder.AppendLine(VdsString.GetVdsString(1524));
                            stringBuilder.AppendLine(VdsString.GetVdsString(1458));
                            resultMess = stringBuilder.ToString();
                            result = false;
                        }
                    }
                }
                // The return value is fixed before the finally block runs.
                return result;
            }
            finally
            {
                // Runs on every path once the try block is entered, including a failed begin.
                // Exceptions from the middleware are not caught in this method, so they propagate
                // after the transaction is ended.
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
        }
        /// <summary>
        /// Calibrates through routine F007 on the ABS/SCS ECU. It starts the routine with an option
        /// byte FF, then polls its results until the ECU stops reporting status 03, and returns
        /// true only on a final status of 01.
        /// </summary>
        internal bool AXSensorCalibration(out string resultMess)
        {
            resultMess = "";
            // This method uses the same family as PressureMonitoringReset, so an ECU picked here
            // is reused there.
            Family familyEntity = VDSCenter.Vehicle["ABS/SCS"];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1601);
                return false;
            }
            GALBERAResult StepResult;
            string MiddleWareError;
            int securityKeyArithmetic;
            SecurityProperty securityProperty;
            GALBERAHexaResult responseHexData;
            bool result;
            try
            {
                StepResult = VDSCore.MiddleWare.SAICECUBeginTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
                MiddleWareError = MiddleWareHelper.CommonCheckResult(StepResult, familyEntity.ActionEcu.Name);
                if (MiddleWareError != null)
                {
                    resultMess = MiddleWareError;
                    result = false;
                }
                else if (StepResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    result = false;
                }
                else
                {
                    // For three models the ECU is first switched to the UDS extended diagnostic
                    // session (10 03). The reply is not checked, and IP2X_TT gets the session
                    // switch but keeps algorithm 22.
                    if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13" || VDSCenter.Vehicle.InternalModel == "IP2X_TT")
                    {
                        VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "1003", false);
                    }
                    // For example, IP21MCE gives 25, IP2X_TT gives 22, and any other model gives
                    // 22.
                    securityKeyArithmetic = 22;
                    if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    {
                        securityKeyArithmetic = 25;
                    }
                    securityProperty = new SecurityProperty
                    {
                        Name = "MaintainSP",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "2702",
                        ReqSeed = "2701",
                        AlgorithmNum = securityKeyArithmetic
                    };
                    familyEntity.ActionEcu.SetSecurityProperty(securityProperty);
                    if (!familyEntity.ActionEcu.SetSeedKey(securityProperty))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        result = false;
                    }
                    else
                    {
                        // The start request carries FF after the routine identifier, and only the
                        // exact reply 7101F007FF01 lets the method go on to polling.
                        responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3101F007FF", false);
                        MiddleWareError = MiddleWareHelper.CommonCheckHexaResult(responseHexData, familyEntity.ActionEcu.Name);
                        if (MiddleWareError != null)
                        {
                            resultMess = MiddleWareError;
                            result = false;
                        }
                        else
                        {
                            // This path has no separate check for a nonzero code, an empty reply
                            // or a 7F reply. Any reply other than the exact expected one falls to
                            // the else branch with messages 1530 and 1531.
                            if (responseHexData.hexaString == "7101F007FF01")
                            {
                                // Counts result requests so that polling cannot go on forever.
                                int pollCount = 0;
                                GALBERAHexaResult calResult = null;
                                // The loop condition negates an inequality, so polling repeats
                                // only while the reply equals 7103F00703, and any other reply ends
                                // it. There is no delay between requests.
                                do
                                {
                                    // 31 03 is RoutineControl requestRoutineResults for the same
                                    // routine.
                                    calResult = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3103F007", false);
                                    MiddleWareError = MiddleWareHelper.CommonCheckHexaResult(calResult, familyEntity.ActionEcu.Name);
                                    // A middleware error inside the loop returns at once, and the
                                    // finally block still ends the transaction.
                                    if (MiddleWareError != null)
                                    {
                                        resultMess = MiddleWareError;
                                        return false;
                                    }
                                    // The counter is checked after each request. When the 5001st
                                    // request makes it exceed 5000, the method returns message
                                    // 1975 without examining that reply.
                                    pollCount++;
                                    if (pollCount > 5000)
                                    {
                                        resultMess = VdsString.GetVdsString(1975);
                                        return false;
                                    }
                                }
                                while (!(calResult.hexaString != "7103F00703"));
                                // Status 01 means success. Status 02 has its own failure text, and
                                // anything else, including a 7F reply, gets the generic pair 1533
                                // and 1458.
                                if (calResult.hexaString == "7103F00701")
                                {
                                    resultMess = VdsString.GetVdsString(2058);
                                    result = true;
                                }
                                else if (calResult.hexaString == "7103F00702")
                                {
                                    StringBuilder stringBuilder = new StringBuilder();
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1530));
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1534));
                                    resultMess = stringBuilder.ToString();
                                    result = false;
                                }
                                else
                                {
                                    StringBuilder stringBuilder = new StringBuilder();
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1533));
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1458));
                                    resultMess = stringBuilder.ToString();
                                    result = false;
                                }
                            }
                            else
                            {
                                // The start reply was not the exact acceptance reply, so no
                                // polling took place.
                                StringBuilder stringBuilder = new StringBuilder();
                                stringBuilder.AppendLine(VdsString.GetVdsString(1530));
                                stringBuilder.AppendLine(VdsString.GetVdsString(1531));
                                resultMess = stringBuilder.ToString();
                                result = false;
                            }
                        }
                    }
                }
                return result;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
        }
        /// <summary>
        /// Resets pressure monitoring through routine F008 on the ABS/SCS ECU. Setup matches
        /// AXSensorCalibration, but this method accepts any positive start reply, polls every 500
        /// ms while the status is 02, and treats most final positive statuses as success.
        /// </summary>
        internal bool PressureMonitoringReset(out string resultMess)
        {
            resultMess = "";
            Family familyEntity = VDSCenter.Vehicle["ABS/SCS"];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1601);
                return false;
            }
            GALBERAResult StepResult;
            string MiddleWareError;
            int securityKeyArithmetic;
            SecurityProperty securityProperty;
            GALBERAHexaResult responseHexData;
            bool result;
            try
            {
                StepResult = VDSCore.MiddleWare.SAICECUBeginTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
                MiddleWareError = MiddleWareHelper.CommonCheckResult(StepResult, familyEntity.ActionEcu.Name);
                if (MiddleWareError != null)
                {
                    resultMess = MiddleWareError;
                    result = false;
                }
                else if (StepResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    result = false;
                }
                else
                {
                    // As in AXSensorCalibration, three models switch to the extended session, and
                    // the reply is ignored.
                    if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13" || VDSCenter.Vehicle.InternalModel == "IP2X_TT")
                    {
                        VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "1003", false);
                    }
                    // For example, IP21MCE gives 25 and IP2X_TT gives 22.
                    securityKeyArithmetic = 22;
                    if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    {
                        securityKeyArithmetic = 25;
                    }
                    securityProperty = new SecurityProperty
                    {
                        Name = "MaintainSP",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "2702",
                        ReqSeed = "2701",
                        AlgorithmNum = securityKeyArithmetic
                    };
                    familyEntity.ActionEcu.SetSecurityProperty(securityProperty);
                    if (!familyEntity.ActionEcu.SetSeedKey(securityProperty))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        result = false;
                    }
                    else
                    {
                        // Starts routine F008 with no option bytes after the identifier.
                        responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3101F008", false);
                        MiddleWareError = MiddleWareHelper.CommonCheckHexaResult(responseHexData, familyEntity.ActionEcu.Name);
                        if (MiddleWareError != null)
                        {
                            resultMess = MiddleWareError;
                            result = false;
                        }
                        else if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                        {
                            // A nonzero middleware code or an empty reply gets message 1535 here.
                            resultMess = VdsString.GetVdsString(1535);
                            result = false;
                        }
                        else if (responseHexData.hexaString.StartsWith("7F"))
                        {
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString);
                            result = false;
                        }
                        else
                        {
                            // Only the leading 71 byte is tested, so any positive RoutineControl
                            // reply is accepted, whatever identifier it echoes.
                            if (responseHexData.hexaString.StartsWith("71"))
                            {
                                GALBERAHexaResult calResult = null;
                                int pollCount = 0;
                                // Sleeps 500 ms before each request and repeats while the reply
                                // equals 7103F00802. At the 5000-request cap this adds up to at
                                // least 2500 seconds of sleeping before message 1975.
                                do
                                {
                                    Thread.Sleep(500);
                                    calResult = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3103F008", false);
                                    MiddleWareError = MiddleWareHelper.CommonCheckHexaResult(calResult, familyEntity.ActionEcu.Name);
                                    if (MiddleWareError != null)
                                    {
                                        resultMess = MiddleWareError;
                                        return false;
                                    }
                                    pollCount++;
                                    if (pollCount > 5000)
                                    {
                                        resultMess = VdsString.GetVdsString(1975);
                                        return false;
                                    }
                                }
                                while (!(calResult.hexaString != "7103F00802"));
                                // Status 01 succeeds, and the message depends on the model:
                                // IP21MCE gets 2059, and every other model gets 2137.
                                if (calResult.hexaString == "7103F00801")
                                {
                                    if (VDSCenter.Vehicle.InternalModel != "IP21MCE")
                                    {
                                        resultMess = VdsString.GetVdsString(2137);
                                    }
                                    else
                                    {
                                        resultMess = VdsString.GetVdsString(2059);
                                    }
                                    result = true;
                                }
                                else if (calResult.hexaString.StartsWith("71") && calResult.hexaString != "7103F00804")
                                {
                                    // Any other positive reply except status 04 also succeeds,
                                    // with the model messages shifted. For example, 7103F00803 on
                                    // IP2XMY13 gives 2059 and true, and on IP21MCE it gives 3138.
                                    if (VDSCenter.Vehicle.InternalModel != "IP21MCE")
                                    {
                                        resultMess = VdsString.GetVdsString(2059);
                                    }
                                    else
                                    {
                                        resultMess = VdsString.GetVdsString(3138);
                                    }
                                    result = true;
                                }
                                else if (calResult.hexaString == "7103F00804")
                                {
                                    // Status 04 is the one final positive reply treated as
                                    // failure, with messages 1536 and 1539.
                                    StringBuilder stringBuilder = new StringBuilder();
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1536));
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1539));
                                    resultMess = stringBuilder.ToString();
                                    result = false;
                                }
                                else
                                {
                                    // Reached for replies that do not start with 71, such as a 7F
                                    // negative response, which here is not turned into readable
                                    // text.
                                    StringBuilder stringBuilder = new StringBuilder();
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1536));
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1458));
                                    resultMess = stringBuilder.ToString();
                                    result = false;
                                }
                            }
                            else
                            {
                                // The start reply was neither empty, negative nor positive, so no
                                // polling happens.
                                StringBuilder stringBuilder = new StringBuilder();
                                stringBuilder.AppendLine(VdsString.GetVdsString(1536));
                                stringBuilder.AppendLine(VdsString.GetVdsString(1537));
                                resultMess = stringBuilder.ToString();
                                result = false;
                            }
                        }
                    }
                }
                return result;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
        }
        /// <summary>
        /// Resets learned values on the TCM ECU through routine CF04. It starts the routine, which
        /// must reply exactly 7101CF04, then reads the result once with no wait or polling, and
        /// succeeds when that reply begins with 7103CF0430FF.
        /// </summary>
        internal bool ResetTCULearning(out string resultMess)
        {
            resultMess = "";
            Family familyEntity = VDSCenter.Vehicle["TCM"];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1605);
                return false;
            }
            GALBERAResult StepResult;
            string MiddleWareError;
            int securityKeyArithmetic;
            SecurityProperty securityProperty;
            GALBERAHexaResult responseHexData;
            bool result;
            try
            {
                StepResult = VDSCore.MiddleWare.SAICECUBeginTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
                MiddleWareError = MiddleWareHelper.CommonCheckResult(StepResult, familyEntity.ActionEcu.Name);
                if (MiddleWareError != null)
                {
                    resultMess = MiddleWareError;
                    result = false;
                }
                else if (StepResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    result = false;
                }
                else
                {
                    // For example, IP2XMY13 gives 44, and all other models give 22.
                    securityKeyArithmetic = 22;
                    if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                    {
                        securityKeyArithmetic = 44;
                    }
                    securityProperty = new SecurityProperty
                    {
                        Name = "MaintainSP",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "2702",
                        ReqSeed = "2701",
                        AlgorithmNum = securityKeyArithmetic
                    };
                    familyEntity.ActionEcu.SetSecurityProperty(securityProperty);
                    if (!familyEntity.ActionEcu.SetSeedKey(securityProperty))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        result = false;
                    }
                    else
                    {
                        // Starts routine CF04 with no option bytes.
                        responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3101CF04", false);
                        MiddleWareError = MiddleWareHelper.CommonCheckHexaResult(responseHexData, familyEntity.ActionEcu.Name);
                        if (MiddleWareError != null)
                        {
                            resultMess = MiddleWareError;
                            result = false;
                        }
                        else if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                        {
                            // Message 1540 covers a nonzero code or an empty reply for both the
                            // start request and the result request.
                            resultMess = VdsString.GetVdsString(1540);
                            result = false;
                        }
                        else if (responseHexData.hexaString.StartsWith("7F"))
                        {
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString);
                            result = false;
                        }
                        else
                        {

							// Both builders are declared up front, and each branch assigns and
							// uses only the one it needs.
							StringBuilder stringBuilder1;
							StringBuilder stringBuilder;
							if (responseHexData.hexaString == "7101CF04")
                            {
                                // Overwrites responseHexData with the result reply, so the checks
                                // below see only the 3103 reply. The result is read straight after
                                // the start, with no delay.
                                responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3103CF04", false);
                                MiddleWareError = MiddleWareHelper.CommonCheckHexaResult(responseHexData, familyEntity.ActionEcu.Name);
                                if (MiddleWareError != null)
                                {
                                    resultMess = MiddleWareError;
                                    result = false;
                                }
                                else if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                                {
                                    resultMess = VdsString.GetVdsString(1540);
                                    result = false;
                                }
                                else if (responseHexData.hexaString.StartsWith("7F"))
                                {
                                    resultMess = MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString);
                                    result = false;
                                }
                                else if (responseHexData.hexaString.StartsWith("7103CF0430FF"))
                                {
                                    // This is a prefix match, so any bytes after 30FF are allowed.
                                    // For example, 7103CF0430FF00 gives message 854 and true.
                                    resultMess = VdsString.GetVdsString(854);
                                    result = true;
                                }
                                else if (responseHexData.hexaString == "7103CF043031")
                                {
                                    // The exact reply 7103CF043031 has its own failure text, 1543.
                                    stringBuilder1 = new StringBuilder();
                                    stringBuilder1.AppendLine(VdsString.GetVdsString(1541));
                                    stringBuilder1.AppendLine(VdsString.GetVdsString(1543));
                                    resultMess = stringBuilder1.ToString();
                                    result = false;
                                }
                                else
                                {
                                    // Any other positive result reply gets the generic pair 1541
                                    // and 1458.
                                    stringBuilder = new StringBuilder();
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1541));
                                    stringBuilder.AppendLine(VdsString.GetVdsString(1458));
                                    resultMess = stringBuilder.ToString();
                                    result = false;
                                }
                            }
                            else
                            {
                                // The start reply was positive but not exactly 7101CF04, so the
                                // result was never requested.
                                stringBuilder1 = new StringBuilder();
                                stringBuilder1.AppendLine(VdsString.GetVdsString(1541));
                                stringBuilder1.AppendLine(VdsString.GetVdsString(1542));
                                resultMess = stringBuilder1.ToString();
                                result = false;
                            }
                        }
                    }
                }
                return result;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
        }
        /// <summary>
        /// Releases the EPB force through routine ACF1. The method uses extra transaction flags, a
        /// fixed algorithm 70, and an unlock overload with extra arguments, then polls every 2
        /// seconds for up to 30 tries. Unlike the methods above, it catches
        /// NegativeResponseException and returns only after the finally block.
        /// </summary>
        internal bool CutEPBForce(out string resultMess)
        {
            resultMess = "";
            Family familyEntity = VDSCenter.Vehicle["EPB"];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1749);
                return false;
            }
            // Declared outside the try block because the return comes after finally. The try
            // branches and the catch all assign it.
            bool result;
            try
            {
                // Only the raw galberaResult is checked here, and CommonCheckResult is not used.
                GALBERAResult stepResult = VDSCore.MiddleWare.SAICECUBeginTransaction(familyEntity.Name, familyEntity.ActionEcu.Name, true, false);
                if (stepResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    result = false;
                }
                else
                {
                    int securityKeyArithmetic = 70;
                    SecurityProperty securityProperty = new SecurityProperty
                    {
                        Name = "MaintainSP",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "2702",
                        ReqSeed = "2701",
                        AlgorithmNum = securityKeyArithmetic
                    };
                    familyEntity.ActionEcu.SetSecurityProperty(securityProperty);
                    // The extra arguments 2 and 15000 are passed through to SetSeedKey. A failure
                    // here reports message 234 rather than 1946.
                    if (!familyEntity.ActionEcu.SetSeedKey(securityProperty, 2, 15000))
                    {
                        resultMess = VdsString.GetVdsString(234);
                        result = false;
                    }
                    else
                    {
                        // Sends with the same extra flags as the begin call, and
                        // CommonCheckHexaResult is not applied.
                        GALBERAHexaResult responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3101ACF1", true, false);
                        if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                        {
                            resultMess = VdsString.GetVdsString(1749);
                            result = false;
                        }
                        else if (responseHexData.hexaString.StartsWith("7F"))
                        {
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString);
                            result = false;
                        }
                        else
                        {
                            // Compares only the first 8 hex characters, the echoed 71 01 ACF1, so
                            // any status bytes after them are ignored.
                            if (responseHexData.hexaString.Substring(0, 8) == "7101ACF1")
                            {
                                GALBERAHexaResult calResult = null;
                                // Makes up to 30 result requests and stops at the first reply that
                                // does not start with 7103ACF120, sleeping 2 seconds after each
                                // reply that does. If all 30 replies still carry that prefix,
                                // about 60 seconds pass and calResult keeps the last one, which
                                // leads to message 1749.
                                for (int i = 0; i < 30; i++)
                                {
                                    calResult = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3103ACF1", true, false);
                                    if (!calResult.hexaString.StartsWith("7103ACF120"))
                                    {
                                        break;
                                    }
                                    Thread.Sleep(2000);
                                }
                                // Evaluates the reply that ended the loop, or the 30th reply.
                                if (calResult.galberaResult != 0 || calResult.hexaString == "")
                                {
                                    resultMess = VdsString.GetVdsString(1749);
                                    result = false;
                                }
                                else if (calResult.hexaString.StartsWith("7F"))
                                {
                                    resultMess = MiddleWareHelper.getSevenFErrorInfo(calResult.hexaString);
                                    result = false;
                                }
                                else if (calResult.hexaString == "7103ACF100")
                                {
                                    // Only the exact reply 7103ACF100 counts as success.
                                    resultMess = VdsString.GetVdsString(1862);
                                    result = true;
                                }
                                else
                                {
                                    resultMess = VdsString.GetVdsString(1749);
                                    result = false;
                                }
                            }
                            else
                            {
                                // A builder holding one line gives 1749 followed by a newline.
                                StringBuilder stringBuilder = new StringBuilder();
                                stringBuilder.AppendLine(VdsString.GetVdsString(1749));
                                resultMess = stringBuilder.ToString();
                                result = false;
                            }
                        }
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                // A NegativeResponseException from any request in the try block ends the method
                // with its text and false. Other exceptions propagate after the finally block.
                resultMess = ex.Message;
                result = false;

			}
			finally
            {
                // Ends the transaction on every path through the try block, including a caught
                // exception.
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
            return result;
        }

        /// <summary>
        /// Resets the EPS angle through routine AC00 with a fixed algorithm 61. It starts the
        /// routine, which must reply exactly 7101AC00, waits 3 seconds, reads the result once, and
        /// succeeds only on 7103AC0001.
        /// </summary>
        internal bool CutEPSAngle(out string resultMess)
        {
            resultMess = "";
            Family familyEntity = VDSCenter.Vehicle["EPS"];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1758);
                return false;
            }
            bool result;
            try
            {
                // Uses the same extra flags as CutEPBForce, and only the raw code is checked.
                GALBERAResult stepResult = VDSCore.MiddleWare.SAICECUBeginTransaction(familyEntity.Name, familyEntity.ActionEcu.Name, true, false);
                if (stepResult.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    result = false;
                }
                else
                {
                    int securityKeyArithmetic = 61;
                    SecurityProperty securityProperty = new SecurityProperty
                    {
                        Name = "MaintainSP",
                        Logic = true,
                        SeedLength = 4,
                        SendKey = "2702",
                        ReqSeed = "2701",
                        AlgorithmNum = securityKeyArithmetic
                    };
                    // Waits 500 ms after the transaction opens and before the security access
                    // step.
                    Thread.Sleep(500);
                    familyEntity.ActionEcu.SetSecurityProperty(securityProperty);
                    if (!familyEntity.ActionEcu.SetSeedKey(securityProperty))
                    {
                        resultMess = VdsString.GetVdsString(1946);
                        result = false;
                    }
                    else
                    {
                        // Sends with the extra flags, without the common helper check.
                        GALBERAHexaResult responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3101AC00", true, false);
                        if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                        {
                            resultMess = VdsString.GetVdsString(1756);
                            result = false;
                        }
                        else if (responseHexData.hexaString.StartsWith("7F"))
                        {
                            resultMess = MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString);
                            result = false;
                        }
                        else if (responseHexData.hexaString == "7101AC00")
                        {
                            // A fixed 3-second wait, then a single read with no polling. Any
                            // status other than 01, such as an unfinished routine, gives message
                            // 1756.
                            Thread.Sleep(3000);
                            GALBERAHexaResult calResult = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3103AC00", true, false);
                            if (calResult.galberaResult != 0 || calResult.hexaString == "")
                            {
                                // A nonzero code or an empty result reply gives message 1753,
                                // distinct from the start failure 1756.
                                resultMess = VdsString.GetVdsString(1753);
                                result = false;
                            }
                            else if (calResult.hexaString.StartsWith("7F"))
                            {
                                resultMess = MiddleWareHelper.getSevenFErrorInfo(calResult.hexaString);
                                result = false;
                            }
                            else if (calResult.hexaString == "7103AC0001")
                            {
                                resultMess = VdsString.GetVdsString(1754);
                                result = true;
                            }
                            else
                            {
                                resultMess = VdsString.GetVdsString(1756);
                                result = false;
                            }
                        }
                        else
                        {
                            // The start reply was positive but not exactly 7101AC00.
                            StringBuilder stringBuilder = new StringBuilder();
                            stringBuilder.AppendLine(VdsString.GetVdsString(1755));
                            stringBuilder.AppendLine(VdsString.GetVdsString(1756));
                            resultMess = stringBuilder.ToString();
                            result = false;
                        }
                    }
                }
            }
            catch (NegativeResponseException ex)
            {
                // The text of a NegativeResponseException becomes the message, and the method
                // returns false after the finally block.
                resultMess = ex.Message;
                result = false;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
            return result;
        }

        /// <summary>
        /// Runs routine 7301 on the ECU of the named family, using a security property supplied by
        /// the caller. Messages are appended to the caller's builder instead of an out string. It
        /// returns true only when the status byte after the echoed 71017301 is 01.
        /// </summary>
        public bool Empryo(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            // Initialized so that the variable holds a value before SendRequest assigns it.
            string calResponseData = "";
            Family familyEntity = VDSCenter.Vehicle[familyName];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                // Message 1602 is used whatever family name is passed.
                resultMess.Append(VdsString.GetVdsString(1602));
                return false;
            }
            
            try
            {
                // The transaction and the unlock go through StartTransactionCanLine, which is
                // given the family, sp and the builder. The finally block still ends the
                // transaction if this step fails.
                if (!StartTransactionCanLine(familyEntity, sp, resultMess))
                {
                    resultMess.Append(calResponseData);
                    return false;
                }
                // SendRequest gets the request and the expected reply prefix. On a false return,
                // whatever it left in calResponseData is appended as a line.
                if (SendRequest(familyEntity, "31017301", "71017301", out calResponseData))
                {
                    // Characters at index 8 and 9 are the byte after the four-byte echo. For
                    // example, 7101730101 gives "01", which means success.
                    if (calResponseData.Substring(8, 2) == "01")
                    {
                        resultMess.Append(VdsString.GetVdsString(1591));
                        return true;
                    }
                }
                else
                {
                    resultMess.AppendLine(calResponseData);
                    return false;
                }
                
            }
            catch (NegativeResponseException ex)
            {
                // A NegativeResponseException is reported through the builder, and the transaction
                // is still ended.
                resultMess.Append(ex.Message);
                return false;
            }
            
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
            // Reached when SendRequest succeeds but the status byte is not 01, so the method
            // returns false and adds no message.
            return false;
        }

        /// <summary>
        /// Runs routine F008 on the named family's ECU, using the caller's security property. The
        /// start reply must begin 7101F00800. Results are then polled every second while the status
        /// byte is 02, and only status 03 gives true. There is no catch block, so a
        /// NegativeResponseException propagates after the transaction is ended.
        /// </summary>
        public bool EmpryoBosch(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family familyEntity = VDSCenter.Vehicle[familyName];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                resultMess.Append( VdsString.GetVdsString(1602));
                return false;
            }
            
            try
            {
                // Opens the transaction and unlocks the ECU through the same helper as Empryo.
                if (!StartTransactionCanLine(familyEntity, sp, resultMess))
                {
                    resultMess.Append(resultMess);
                    return false;
                }
                // This is the same start request as in PressureMonitoringReset, but sent with the
                // extra flags.
                GALBERAHexaResult responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3101F008", true, false);
                if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                {
                    resultMess.Append(VdsString.GetVdsString(711));
                    return false;
                }
                if (responseHexData.hexaString.StartsWith("7F"))
                {
                    resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString));
                    return false;
                }
                // The start is accepted only when the status byte right after the echo is 00.
                if (!responseHexData.hexaString.StartsWith("7101F00800"))
                {
                    resultMess.Append(VdsString.GetVdsString(1931));
                    return false;
                }
                
                // result holds the latest status byte, and success is set only when that byte is
                // 03.
                string result = string.Empty;
                bool success = false;
                do
                {
                    // Waits 1 second before each result request. The loop has no request limit, so
                    // it ends only on a reply that is not 02 or on an error return.
                    Thread.Sleep(1000);
                    responseHexData = VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "3103F008", true, false);
                    if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                    {
                        resultMess.Append(VdsString.GetVdsString(711));
                        return false;
                    }
                    if (responseHexData.hexaString.StartsWith("7F"))
                    {
                        resultMess.Append(MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString));
                        return false;
                    }
                    // Takes the status byte at hex index 8 and 9. For example, the reply
                    // 7103F00803 gives "03".
                    result = responseHexData.hexaString.Substring(8, 2);
                    // In a do-while loop, continue jumps to the loop test, so each case only ends
                    // its own iteration. Only "02" polls again, while 03, 04, 05 and any other
                    // value append one message and leave the loop. For example, the replies 02,
                    // 02, 03 make three requests in about 3 seconds, then append 1591 and return
                    // true.
                    switch (result)
                    {
                        case "02":
                            continue;
                        case "03":
                            resultMess.Append(VdsString.GetVdsString(1591));
                            success = true;
                            continue;
                        case "04":
                            resultMess.Append(VdsString.GetVdsString(1539));
                            continue;
                        case "05":
                            resultMess.Append(VdsString.GetVdsString(1932));
                            continue;
                        default:
                            resultMess.Append(VdsString.GetVdsString(1624));
                            continue;
                    }
                }
                while (result == "02");
                // False for every final status except 03.
                return success;
            }
            finally
            {
                // Runs on every path through the try block, including the early returns and
                // exceptions.
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
            
        }
        /// <summary>
        /// Sends one UDS InputOutputControlByIdentifier request, 2F 013D 01, to the named family's
        /// ECU and returns true only on the exact positive echo 6F013D01. Messages are appended to
        /// the builder line by line, and a NegativeResponseException is caught and reported.
        /// </summary>
        public bool Transmssion(string familyName, SecurityProperty sp, StringBuilder resultMess)
        {
            Family familyEntity = VDSCenter.Vehicle[familyName];
            if (familyEntity.ActionEcu == null)
            {
                familyEntity.ActionEcu = familyEntity.SelectECUByUser();
            }
            if (familyEntity.ActionEcu == null)
            {
                resultMess.AppendLine(VdsString.GetVdsString(1602));
                return false;
            }
            try
            {
                // Opens the transaction with the extra flags used by the other flagged methods,
                // and only the raw code is checked.
                GALBERAResult stepResult = 
                    VDSCore.MiddleWare.SAICECUBeginTransaction(familyEntity.Name, familyEntity.ActionEcu.Name, true, false);
                if (stepResult.galberaResult != 0)
                {
                    resultMess.AppendLine(VdsString.GetVdsString(711));
                    return false;
                }
                // 2F is the UDS InputOutputControlByIdentifier service, and its positive reply
                // starts with 6F.
                GALBERAHexaResult responseHexData = 
                    VDSCore.MiddleWare.GALBERAHexa(familyEntity.Name, familyEntity.ActionEcu.Name, "2F013D01", true, false);
                if (responseHexData.galberaResult != 0 || responseHexData.hexaString == "")
                {
                    resultMess.AppendLine(VdsString.GetVdsString(1545));
                    return false;
                }
                if (responseHexData.hexaString.StartsWith("7F"))
                {
                    resultMess.AppendLine(MiddleWareHelper.getSevenFErrorInfo(responseHexData.hexaString));
                    return false;
                }
                // An exact match is required, so a reply with extra bytes fails.
                if (responseHexData.hexaString == "6F013D01")
                {
                    resultMess.AppendLine(VdsString.GetVdsString(1933));
                    return true;
                }
                // The inner AppendLine already ends the text with a newline, and the outer
                // AppendLine adds another, so message 1750 is followed by an empty line.
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.AppendLine(VdsString.GetVdsString(1750));
                resultMess.AppendLine(stringBuilder.ToString());
                return false;
            }
            catch (NegativeResponseException ex)
            {
                // The exception text is appended as a line, and the finally block still ends the
                // transaction.
                resultMess.AppendLine(ex.Message);
                return false;
            }
            finally
            {
                // Ends the transaction after every return inside the try block and after the
                // catch.
                VDSCore.MiddleWare.SAICECUEndTransaction(familyEntity.Name, familyEntity.ActionEcu.Name);
            }
        }
    }
}
