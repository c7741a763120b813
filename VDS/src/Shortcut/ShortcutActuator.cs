/*
 * Runs one maintenance routine at a time on the ECU chosen for the vehicle's EPB family and turns
 * the ECU's hex reply into a message for the user. Each call finds the action ECU, asking the user
 * only when none is stored on the family yet. It then opens a middleware session, sets up seed and
 * key security access, sends one routine request and maps the reply to a message id. The class has
 * no fields: the only things that last between calls are the ECU stored on the family and the
 * security property set on it. Sessions are begun and ended through VDSCore.MiddleWare directly,
 * not through CCommunicationState, so that class's flag and names are not changed by these
 * methods.
 */
using System;
using System.Text;
using VDS.Utils;
using VDS.Dico;
using VDS.Units;

namespace VDS.Shortcut
{
    /// <summary>
    /// Each public method runs the same sequence on the EPB family's action ECU: open a session,
    /// pass security access, start one routine, then map the reply to a message. Only the request,
    /// the expected replies and the message ids differ. Each method returns true only for the reply
    /// ending in status 10, and resultMess is set on every path.
    /// </summary>
    class ShortcutActuator
    {
        /// <summary>
        /// Runs routine ACE4. The other five methods repeat this body line for line, except for the
        /// routine number, the message ids and the fallback branch of EnbleRightActuator, so a
        /// change to the shared steps must be made in all six.
        /// </summary>
        public bool ReleaseActuator(out string resultMess)
        {
            // Every return below overwrites this value, so no path hands the empty string back. It
            // only satisfies the compiler's rule that an out parameter is assigned.
            resultMess = "";
            // The chosen ECU stays on the family, so later shortcuts reuse it without asking
            // again. If no ECU is returned the method ends with message 1602 before any session is
            // opened.
            Units.Family epbFamily = VDSCenter.Vehicle["EPB"];
            if (epbFamily.ActionEcu == null)
            {
                epbFamily.ActionEcu = epbFamily.SelectECUByUser();
            }
            // Checked a second time because the user's selection can itself leave ActionEcu null.
            // Returning here, before try, means the finally block does not run, so no end call is
            // sent for a session that was never begun.
            if (epbFamily.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1602);
                return false;
            }
            // The finally block ends the session on every return after this point, including after
            // a failed begin or an exception.
            try
            {
                // The same family name and ECU name are passed to every later middleware call and
                // to the end call in finally, so the session ended there is the one opened here.
                GALBERAResult resultMW = VDSCore.MiddleWare.SAICECUBeginTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
                // A non-null text is the message to show. Both checks must pass, a null text and a
                // zero code, otherwise 711 is used.
                string checkMessage = MiddleWareHelper.CommonCheckResult(resultMW, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    // The helper's text is passed through unchanged, so its wording comes from
                    // MiddleWareHelper rather than from a message id in this class.
                    resultMess = checkMessage;
                    return false;
                }
                // Reached only when the helper had nothing to report. A nonzero code here, for
                // example 3, still fails with 711, and the session is still ended in finally.
                if (resultMW.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // Algorithm 50 applies only to the two listed internal models and 22 to all
                // others. This choice and the other security fields must stay in step across all
                // six methods.
                int nAlgorithNum = 22;
                // The comparison is exact and case-sensitive. A model reported as "ip21mce", or
                // with a trailing space, does not match and gets algorithm 22.
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    nAlgorithNum = 50;
                }
                // A new object is built on every call, so no values carry over from an earlier
                // run. The same instance is stored on the ECU and then handed to SetSeedKey, so
                // both calls see the same values.
                SecurityProperty secProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = nAlgorithNum };
                epbFamily.ActionEcu.SetSecurityProperty(secProperty);
                // Security access has to succeed before the routine is sent. When it fails, no
                // routine request goes out and message 1946 is returned.
                if (!epbFamily.ActionEcu.SetSeedKey(secProperty))
                {
                    // The session is still open at this point; the finally block ends it after
                    // this return.
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // A positive reply echoes the request with 71 in place of 31, plus one status
                // byte. For example, 3101ACE4 is answered by 7101ACE410.
                GALBERAHexaResult resultHexa = VDSCore.MiddleWare.GALBERAHexa(epbFamily.Name, epbFamily.ActionEcu.Name, "3101ACE4", false);
                // The same two-stage check as for the begin result: helper text first, then the
                // raw code.
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(resultHexa, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultHexa.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // Order matters: empty reply first, then any 7F negative reply, then exact
                // matches. Any other text, including a positive reply with an unlisted status
                // byte, falls to the last branch.
                if (resultHexa.hexaString == "")
                {
                    // An empty reply fails with its own id, separate from 1376, which is used for
                    // replies that are present but not listed.
                    resultMess = VdsString.GetVdsString(1370);
                    return false;
                }
                else if (resultHexa.hexaString.StartsWith("7F"))
                {
                    // The whole negative reply goes to the helper, and the text it returns becomes
                    // the message. A reply starting with 7F can never reach the exact 71 matches
                    // below.
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(resultHexa.hexaString);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE410")
                {
                    // This is the only path that returns true. The session is still ended in
                    // finally before the caller receives the result.
                    resultMess = VdsString.GetVdsString(1373);
                    return true;
                }
                else if (resultHexa.hexaString == "7101ACE440")
                {
                    // Statuses 40 and C0 both fail but have different ids, so a caller can tell
                    // them apart only through resultMess.
                    resultMess = VdsString.GetVdsString(1374);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE4C0")
                {
                    resultMess = VdsString.GetVdsString(1375);
                    return false;
                }
                else
                {
                    // The matches are exact. A lowercase reply such as 7101ace410, or a longer one
                    // such as 7101ACE41000, ends up here with 1376.
                    resultMess = VdsString.GetVdsString(1376);
                    return false;
                }
            }
            finally
            {
                // Runs after every return inside try. ActionEcu is not null here because that case
                // returned before try.
                VDSCore.MiddleWare.SAICECUEndTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
            }
        }

        //下腔室使能
        public bool EnbleLeftActuator(out string resultMess)
        {
            // Same sequence as ReleaseActuator, using routine ACE5. The empty reply and status 40
            // share message 1380.
            resultMess = "";
            // The family is read from VDSCenter.Vehicle again on every call. Only the ActionEcu
            // stored on that family carries over from earlier shortcuts.
            Units.Family epbFamily = VDSCenter.Vehicle["EPB"];
            if (epbFamily.ActionEcu == null)
            {
                epbFamily.ActionEcu = epbFamily.SelectECUByUser();
            }
            if (epbFamily.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1602);
                return false;
            }
            try
            {
                // The begin call is made straight on the middleware, so
                // CCommunicationState.ClearCommunication has no record of this session.
                GALBERAResult resultMW = VDSCore.MiddleWare.SAICECUBeginTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(resultMW, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultMW.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // Keep this algorithm choice the same as in the other actuator methods.
                int nAlgorithNum = 22;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    nAlgorithNum = 50;
                }
                // This is a copy of the property in ReleaseActuator. The seed length, the two
                // request strings and the name must be changed in all six copies along with the
                // algorithm.
                SecurityProperty secProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = nAlgorithNum };
                epbFamily.ActionEcu.SetSecurityProperty(secProperty);
                if (!epbFamily.ActionEcu.SetSeedKey(secProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // Expected positive replies are 7101ACE5 followed by the status byte.
                GALBERAHexaResult resultHexa = VDSCore.MiddleWare.GALBERAHexa(epbFamily.Name, epbFamily.ActionEcu.Name, "3101ACE5", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(resultHexa, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultHexa.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // The id used here is the same as for status 40 below.
                if (resultHexa.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(1380);
                    return false;
                }
                else if (resultHexa.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(resultHexa.hexaString);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE510")
                {
                    // The only true return in this method, with message 1384.
                    resultMess = VdsString.GetVdsString(1384);
                    return true;
                }
                else if (resultHexa.hexaString == "7101ACE540")
                {
                    // Because this id is shared with the empty-reply case, a caller that sees this
                    // message cannot tell which of the two replies came back.
                    resultMess = VdsString.GetVdsString(1380);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE5C0")
                {
                    resultMess = VdsString.GetVdsString(1383);
                    return false;
                }
                else
                {
                    // Any reply not matched above, for example 7101ACE520, returns 1385.
                    resultMess = VdsString.GetVdsString(1385);
                    return false;
                }
            }
            finally
            {
                // The return value of the end call is ignored, so a failed end changes neither the
                // bool returned nor resultMess.
                VDSCore.MiddleWare.SAICECUEndTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
            }
        }

        //右腔室使能
        public bool EnbleRightActuator(out string resultMess)
        {
            // Same sequence, using routine ACE6. The empty reply and status 40 share message 1394.
            resultMess = "";
            Units.Family epbFamily = VDSCenter.Vehicle["EPB"];
            if (epbFamily.ActionEcu == null)
            {
                epbFamily.ActionEcu = epbFamily.SelectECUByUser();
            }
            if (epbFamily.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1602);
                return false;
            }
            try
            {
                // The steps from here to the security check are the same as in ReleaseActuator,
                // with the same ids 711 and 1946.
                GALBERAResult resultMW = VDSCore.MiddleWare.SAICECUBeginTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(resultMW, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultMW.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                int nAlgorithNum = 22;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    nAlgorithNum = 50;
                }
                SecurityProperty secProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = nAlgorithNum };
                epbFamily.ActionEcu.SetSecurityProperty(secProperty);
                if (!epbFamily.ActionEcu.SetSeedKey(secProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // Routine ACE6. The positive replies matched below are 7101ACE6 followed by status
                // 10, 40 or C0.
                GALBERAHexaResult resultHexa = VDSCore.MiddleWare.GALBERAHexa(epbFamily.Name, epbFamily.ActionEcu.Name, "3101ACE6", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(resultHexa, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultHexa.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                if (resultHexa.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(1394);
                    return false;
                }
                else if (resultHexa.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(resultHexa.hexaString);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE610")
                {
                    // The only success path, with message 1397.
                    resultMess = VdsString.GetVdsString(1397);
                    return true;
                }
                else if (resultHexa.hexaString == "7101ACE640")
                {
                    resultMess = VdsString.GetVdsString(1394);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE6C0")
                {
                    // Status C0 gets its own id, 1396. Status 40 shares its id with the empty
                    // reply.
                    resultMess = VdsString.GetVdsString(1396);
                    return false;
                }
                else
                {
                    // Any other reply gives a two-line message, 1593 then 1458, each ending in a
                    // newline from AppendLine.
                    StringBuilder messageBuilder = new StringBuilder();
                    // AppendLine adds Environment.NewLine after each text, so resultMess ends with
                    // a line break here.
                    messageBuilder.AppendLine(VdsString.GetVdsString(1593));
                    messageBuilder.AppendLine(VdsString.GetVdsString(1458));
                    // This fallback is the only one in the class that returns more than one
                    // message text.
                    resultMess = messageBuilder.ToString();
                    return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
            }
        }

        //下腔室释放
        public bool ReleaseLeftActuator(out string resultMess)
        {
            // Same sequence, using routine ACE7. Each reply case has its own message id.
            resultMess = "";
            Units.Family epbFamily = VDSCenter.Vehicle["EPB"];
            if (epbFamily.ActionEcu == null)
            {
                epbFamily.ActionEcu = epbFamily.SelectECUByUser();
            }
            if (epbFamily.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1602);
                return false;
            }
            try
            {
                // A failed begin returns before security access, and finally still sends the end
                // request.
                GALBERAResult resultMW = VDSCore.MiddleWare.SAICECUBeginTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(resultMW, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultMW.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                int nAlgorithNum = 22;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    nAlgorithNum = 50;
                }
                SecurityProperty secProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = nAlgorithNum };
                epbFamily.ActionEcu.SetSecurityProperty(secProperty);
                if (!epbFamily.ActionEcu.SetSeedKey(secProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // Expected positive replies are 7101ACE7 followed by the status byte.
                GALBERAHexaResult resultHexa = VDSCore.MiddleWare.GALBERAHexa(epbFamily.Name, epbFamily.ActionEcu.Name, "3101ACE7", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(resultHexa, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                // A nonzero code with no helper text gets 711, the same id as a failed begin, so
                // the message alone does not show which stage failed.
                if (resultHexa.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // The empty reply gets 1400 here, which differs from the status-40 id 1403. In the
                // two side enable methods those two cases share an id.
                if (resultHexa.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(1400);
                    return false;
                }
                else if (resultHexa.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(resultHexa.hexaString);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE710")
                {
                    // True only for status 10; the message is 1402.
                    resultMess = VdsString.GetVdsString(1402);
                    return true;
                }
                else if (resultHexa.hexaString == "7101ACE740")
                {
                    resultMess = VdsString.GetVdsString(1403);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE7C0")
                {
                    resultMess = VdsString.GetVdsString(1404);
                    return false;
                }
                else
                {
                    // Any other reply, for example 7101ACE700, returns 1405.
                    resultMess = VdsString.GetVdsString(1405);
                    return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
            }
        }

        //右腔室释放
        public bool ReleaseRightActuator(out string resultMess)
        {
            // Same sequence, using routine ACE8.
            resultMess = "";
            Units.Family epbFamily = VDSCenter.Vehicle["EPB"];
            if (epbFamily.ActionEcu == null)
            {
                epbFamily.ActionEcu = epbFamily.SelectECUByUser();
            }
            if (epbFamily.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1602);
                return false;
            }
            try
            {
                // Begins the session for the same EPB family and ECU pair that every method in
                // this class uses.
                GALBERAResult resultMW = VDSCore.MiddleWare.SAICECUBeginTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(resultMW, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultMW.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                int nAlgorithNum = 22;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    nAlgorithNum = 50;
                }
                SecurityProperty secProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = nAlgorithNum };
                epbFamily.ActionEcu.SetSecurityProperty(secProperty);
                if (!epbFamily.ActionEcu.SetSeedKey(secProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // Expected positive replies are 7101ACE8 followed by the status byte.
                GALBERAHexaResult resultHexa = VDSCore.MiddleWare.GALBERAHexa(epbFamily.Name, epbFamily.ActionEcu.Name, "3101ACE8", false);
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(resultHexa, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultHexa.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // The empty reply gets 1407, separate from the ids for status 40 and C0 below.
                if (resultHexa.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(1407);
                    return false;
                }
                else if (resultHexa.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(resultHexa.hexaString);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE810")
                {
                    // The only true return in this method, with message 1409.
                    resultMess = VdsString.GetVdsString(1409);
                    return true;
                }
                else if (resultHexa.hexaString == "7101ACE840")
                {
                    resultMess = VdsString.GetVdsString(1410);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE8C0")
                {
                    resultMess = VdsString.GetVdsString(1411);
                    return false;
                }
                else
                {
                    // Unlisted replies, including a positive reply carrying another routine's
                    // number, return 1412.
                    resultMess = VdsString.GetVdsString(1412);
                    return false;
                }
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
            }
        }

        //腔室使能
        public bool EnbleActuator(out string resultMess)
        {
            // Same sequence, using routine ACE3, which is separate from the left and right enable
            // routines.
            resultMess = "";
            // Same lookup as the other methods, so an ECU picked through any of them is reused
            // here without asking.
            Units.Family epbFamily = VDSCenter.Vehicle["EPB"];
            if (epbFamily.ActionEcu == null)
            {
                epbFamily.ActionEcu = epbFamily.SelectECUByUser();
            }
            if (epbFamily.ActionEcu == null)
            {
                resultMess = VdsString.GetVdsString(1602);
                return false;
            }
            try
            {
                GALBERAResult resultMW = VDSCore.MiddleWare.SAICECUBeginTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
                string checkMessage = MiddleWareHelper.CommonCheckResult(resultMW, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultMW.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // Same model test as the other five methods. Only the two listed models switch the
                // algorithm to 50.
                int nAlgorithNum = 22;
                if (VDSCenter.Vehicle.InternalModel == "IP21MCE" || VDSCenter.Vehicle.InternalModel == "IP2XMY13")
                {
                    nAlgorithNum = 50;
                }
                SecurityProperty secProperty = new SecurityProperty { Name = "MaintainSP", Logic = true, SeedLength = 4, SendKey = "2702", ReqSeed = "2701", AlgorithmNum = nAlgorithNum };
                epbFamily.ActionEcu.SetSecurityProperty(secProperty);
                if (!epbFamily.ActionEcu.SetSeedKey(secProperty))
                {
                    resultMess = VdsString.GetVdsString(1946);
                    return false;
                }

                // Expected positive replies are 7101ACE3 followed by the status byte.
                GALBERAHexaResult resultHexa = VDSCore.MiddleWare.GALBERAHexa(epbFamily.Name, epbFamily.ActionEcu.Name, "3101ACE3", false);
                // Routine ACE3 is requested here, which is separate from ACE5 and ACE6, the left
                // and right enable routines.
                checkMessage = MiddleWareHelper.CommonCheckHexaResult(resultHexa, epbFamily.ActionEcu.Name);
                if (checkMessage != null)
                {
                    resultMess = checkMessage;
                    return false;
                }
                if (resultHexa.galberaResult != 0)
                {
                    resultMess = VdsString.GetVdsString(711);
                    return false;
                }
                // The empty reply gets 1414, separate from the ids for status 40 and C0.
                if (resultHexa.hexaString == "")
                {
                    resultMess = VdsString.GetVdsString(1414);
                    return false;
                }
                else if (resultHexa.hexaString.StartsWith("7F"))
                {
                    resultMess = MiddleWareHelper.getSevenFErrorInfo(resultHexa.hexaString);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE310")
                {
                    // The only true return in this method, with message 1416.
                    resultMess = VdsString.GetVdsString(1416);
                    return true;
                }
                else if (resultHexa.hexaString == "7101ACE340")
                {
                    resultMess = VdsString.GetVdsString(1417);
                    return false;
                }
                else if (resultHexa.hexaString == "7101ACE3C0")
                {
                    resultMess = VdsString.GetVdsString(1418);
                    return false;
                }
                else
                {
                    // A reply from another routine, such as 7101ACE410, does not match here and
                    // yields 1419, so a success reply from one routine is never taken as success
                    // for another.
                    resultMess = VdsString.GetVdsString(1419);
                    return false;
                }
            }
            finally
            {
                // If this end call throws, that exception leaves the method in place of the
                // pending return value or of any exception raised inside try.
                VDSCore.MiddleWare.SAICECUEndTransaction(epbFamily.Name, epbFamily.ActionEcu.Name);
            }
        }
    }
}
