/*
 * Runs three fixed diagnostic sequences that move a PIN and cipher key data between a BCM and an
 * EMS control unit, one sequence per overridden sync method. Each method opens a transaction on
 * the BCM and then the EMS, ends both in a finally block, and returns the same code it stores in
 * result. Each step sends a hex request through the middleware, tests the transport code and the
 * reply text, and returns at the first failing step with that step's code and message. Any
 * exception becomes code 1. Security access is set up again before later groups of steps, and one
 * EMS name selects a different command set.
 */
using System;
using System.Threading;
using VDS.Common;
using VDS.Utils;
using GALBERA.DataTypes;

namespace Immo.Vehicle
{
    /// <summary>
    /// Overrides three sync routines from ImmoBase. Each one appends the hex text in BCM.PINTar or
    /// EMS.PINTar directly to the command string, so a PIN of 1234 turns 2ECF10 into 2ECF101234.
    /// </summary>
    class IS12_18T : ImmoBase
    {
        /// <summary>
        /// Fills the inherited routineErrorCodeForBCM table. Key 0 holds the success text, and keys
        /// 1 to 4, 11 to 13 and 21 to 22 each hold a numeric text code.
        /// </summary>
        public IS12_18T()
        {
            routineErrorCodeForBCM.Add(0, "Routine successfully completed");
            routineErrorCodeForBCM.Add(1, "1948");
            routineErrorCodeForBCM.Add(2, "1949");
            routineErrorCodeForBCM.Add(3, "1950");
            routineErrorCodeForBCM.Add(4, "1951");
            routineErrorCodeForBCM.Add(11, "1952");
            routineErrorCodeForBCM.Add(12, "1953");
            routineErrorCodeForBCM.Add(13, "1954");
            routineErrorCodeForBCM.Add(21, "1955");
            routineErrorCodeForBCM.Add(22, "1956");
        }

        /// <summary>
        /// Writes the PIN and a generated key into the BCM, runs BCM routine 7008 and checks its
        /// status, and writes the PIN into the EMS. It then starts BCM routine 7007, sends the EMS
        /// learn request, and reads the 7007 status. It returns 0 only when every step passes and
        /// that final status is 0.
        /// </summary>
        public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            // The BCM transaction is opened first. If it fails, nothing else is open, so the
            // middleware's result is returned as it is.
            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult != 0)
            {
                return result.galberaResult;
            }

            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
            if (result.galberaResult != 0)
            {
                // Only the BCM transaction is open at this point. The finally block below belongs
                // to the later try and does not run yet, so the BCM transaction is ended by hand
                // here.
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                return result.galberaResult;
            }

            try
            {
                // BCM security access takes its seed length, seed and key commands and algorithm
                // number from BCM.SAConf. Because it sits inside the try, a failing
                // Convert.ToInt32 ends as code 1, General Error.
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                string WriteCMD;
                int data, errCode;
                GALBERAHexaResult results;
                string rslt = "";

                // Writes the BCM PIN under identifier CF10. The values 36 and the message are
                // handed to SendCmd for its failure case.
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, 36, "BCM: writing PIN failed"))
                {
                    return result.galberaResult;
                }

                // Reads CF10 back. Only the transport code is tested, the reply is not compared
                // with the PIN, and a failure is reported as 37.
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", false);
                if (results.galberaResult != 0)
                {
                    result.galberaResult = 37;
                    result.message = "BCM: generate cipher key failed, 1";
                    return result.galberaResult;
                }

                // Writes 16 characters from GetImmoRandString into CF12 and then reads CF12. The
                // value is not kept in this method, and both calls report 37 on failure.
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF12" + ImmoHelper.GetImmoRandString(16), result, 37, "BCM: writing CIPHER KEY failed"))
                {
                    return result.galberaResult;
                }

                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF12", result, 37, "BCM: lock failed"))
                {
                    return result.galberaResult;
                }

                // Starts routine 7008 with the PIN. The reply must equal 71017008 exactly, which
                // is the first request byte 31 plus 0x40 followed by the echoed 017008.
                WriteCMD = "31017008";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD + immoConf.BCM.PINTar, false);
                data = results.galberaResult;
                // data is passed by ref, so CheckResponseCompletely can change it before the test.
                // errCode is what gets returned if either test below fails.
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 38, WriteCMD, results.hexaString);
                if (data != 0 || results.hexaString != "71017008")
                {
                    result.message = "BCM: lock failed";
                    result.galberaResult = errCode;
                    return result.galberaResult;
                }

                // Requests the results of routine 7008. Here the reply is matched with Contains,
                // so status bytes after 71037008 are allowed.
                WriteCMD = "31037008";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 39, WriteCMD, results.hexaString);
                // failed becomes true on a transport error or when the positive result reply is
                // missing. In that case errCode and a generic message are reported.
                bool failed = (data != 0);
                bool routineFailed = false;
                if (!failed)
                {
                    failed = !results.hexaString.Contains("71037008");
                }
                // The positive reply is there, so GetRoutineError reads the routine status. A
                // nonzero status sets routineFailed, which keeps its specific message from being replaced
                // by the generic one.
                if (!failed)
                {
                    result.galberaResult = GetRoutineError(WriteCMD, results.hexaString, out rslt, EcuType.BCM);
                    result.message = rslt;
                    failed = routineFailed = (result.galberaResult != 0);
                }
                // Example: a transport code of 5 leaves routineFailed false, so 39 is returned
                // with the generic text. A valid reply for which GetRoutineError returns 3 returns
                // 3 with the text that GetRoutineError produced.
                if (failed)
                {
                    if (!routineFailed)
                    {
                        result.galberaResult = 39;
                        result.message = "BCM: request routine result failed";
                    }

                    return result.galberaResult;
                }

                // EMS security access uses fixed settings in the same argument order as the BCM
                // call: seed length 4, seed request 2709, key command 270A and algorithm 4.
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585, 4, "2709", "270A", 4);
                if (result.galberaResult != 0)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }

                // Only an EMS named exactly EMS_10002000 takes this branch, here and in the learn
                // step. Any other name, including null, goes to the else branch.
                if (immoConf.EMS.NameTar == "EMS_10002000")
                {
                    WriteCMD = "3BA7" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 42, WriteCMD, results.hexaString);
                    // The test uses &&, so a zero transport code always passes whatever the reply
                    // is. A nonzero code also passes when the reply is the negative response
                    // 7F3B22.
                    if (data != 0 && results.hexaString != "7F3B22")
                    {
                        result.message = "ECM: write PIN failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }
                else
                {
                    WriteCMD = "2EF1A7" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 42, WriteCMD, results.hexaString);
                    // Follows the same rule as the other branch, but with two accepted negative
                    // replies: 7F2E22 and 7F2E78 let the sequence go on even when data is nonzero.
                    if (data != 0 && results.hexaString != "7F2E22" && results.hexaString != "7F2E78")
                    {
                        result.message = "ECM: write PIN failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }

                // BCM security access is set up again with the same settings before routine 7007
                // is started with the PIN.
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                WriteCMD = "31017007";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD + immoConf.BCM.PINTar, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 44, WriteCMD, results.hexaString);
                // The reply must be exactly 71017007. On failure the code from
                // CheckResponseCompletely is returned with the teach message.
                if (data != 0 || results.hexaString != "71017007")
                {
                    result.message = "BCM: teach cipher key to EMS failed";
                    result.galberaResult = errCode;
                    return result.galberaResult;
                }

                // Half-second pause between starting the BCM routine and sending the EMS learn
                // request.
                Thread.Sleep(500);

                if (immoConf.EMS.NameTar == "EMS_10002000")
                {
                    // Learn request for the EMS_10002000 variant. Any reply that begins with 71 is
                    // accepted.
                    WriteCMD = "3106" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 43, WriteCMD, results.hexaString);
                    if (data != 0 || !results.hexaString.StartsWith("71"))
                    {
                        result.message = "ECM: learn cipher key from BCM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }

                    // 1086 is sent without CheckResponseCompletely, so only the transport code is
                    // tested and any failure becomes 161.
                    WriteCMD = "1086";
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    if (data != 0)
                    {
                        result.message = "ECM: startcomm failed";
                        result.galberaResult = 161;
                        return result.galberaResult;
                    }

                    // A second EMS security access, with seed request 2705, key command 2706 and
                    // algorithm 2, comes before the 31FB request.
                    result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585, 4, "2705", "2706", 2);
                    if (result.galberaResult != 0)
                    {
                        result.message = "EMS: seed-key failed";
                        return result.galberaResult;
                    }

                    WriteCMD = "31FB";
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 46, WriteCMD, results.hexaString);
                    if (data != 0 || !results.hexaString.StartsWith("71"))
                    {
                        result.message = "ECM:save information to ECM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }
                else
                {
                    // Other EMS names learn through routine AE06 with the PIN appended. The reply
                    // only has to begin with 7101AE06.
                    WriteCMD = "3101AE06" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 43, WriteCMD, results.hexaString);
                    if (data != 0 || !results.hexaString.StartsWith("7101AE06"))
                    {
                        result.message = "ECM: learn cipher key from BCM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }

                // The third BCM security access comes before the final status read of routine
                // 7007.
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                WriteCMD = "31037007";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 45, WriteCMD, results.hexaString);
                // Unlike the 7008 block, a transport failure or a missing 71037007 returns errCode
                // at once from the else branch. A nonzero routine status is not returned here; it
                // falls through to the last return with GetRoutineError's code and text.
                failed = (data != 0);
                if (!failed)
                {
                    failed = !results.hexaString.Contains("71037007");
                }
                if (!failed)
                {
                    result.galberaResult = GetRoutineError(WriteCMD, results.hexaString, out rslt, EcuType.BCM);
                    result.message = rslt;
                    failed = routineFailed = (result.galberaResult != 0);
                }
                else
                {
                    result.galberaResult = errCode;
                    result.message = "BCM: request routine results to BCM failed";
                    return result.galberaResult;
                }
            }
            catch (Exception)
            {
                result.message = "General Error";
                result.galberaResult = 1;
                return result.galberaResult;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
            // Reached only when the last status block did not return. The value comes from
            // GetRoutineError: 0 on success, or a nonzero status with its text in result.message.
            return result.galberaResult;
        }

        /// <summary>
        /// Writes the PIN into the BCM and reads it back, then runs the EMS step reported as
        /// teaching the cipher key to the BCM. It then runs BCM routine 7006 and BCM routine 7008,
        /// checking the status of each. No generated key is written in this sequence.
        /// </summary>
        public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult != 0)
            {
                return result.galberaResult;
            }

            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
            if (result.galberaResult != 0)
            {
                // Same opening rule as SyncRoutineBNEN: only the BCM transaction is open here, so
                // only the BCM transaction is ended.
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                return result.galberaResult;
            }

            try
            {
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                string WriteCMD;
                int data, errCode;
                GALBERAHexaResult results;
                string rslt = "";

                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, 36, "BCM: writing PIN failed"))
                {
                    return result.galberaResult;
                }

                // The read-back goes through SendCmd, with code 37 and the read-failed text for
                // its failure case.
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", result, 37, "BCM: read failed"))
                {
                    return result.galberaResult;
                }

                // Fixed EMS security access: seed length 4, seed request 2709, key command 270A,
                // algorithm 4.
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585, 4, "2709", "270A", 4);
                if (result.galberaResult != 0)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }

                // EMS_10002000 sends 3107 with the PIN, and other names send 3101AE07 with the
                // PIN. Both need an exact reply, 7107 or 7101AE07, so any extra bytes count as
                // failure.
                if (immoConf.EMS.NameTar == "EMS_10002000")
                {
                    WriteCMD = "3107" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 39, WriteCMD, results.hexaString);
                    if (data != 0 || results.hexaString != "7107")
                    {
                        result.message = "ECM: teach cipher key to BCM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }
                else
                {
                    WriteCMD = "3101AE07" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 39, WriteCMD, results.hexaString);
                    if (data != 0 || results.hexaString != "7101AE07")
                    {
                        result.message = "ECM: teach cipher key to BCM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }

                // Half-second pause after the EMS step and before BCM security access is set up
                // again.
                Thread.Sleep(500);

                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                // Starts BCM routine 7006 with the PIN. The reply must be exactly 71017006, and on
                // failure the code from CheckResponseCompletely is returned with the PIN-writing
                // message.
                WriteCMD = "31017006" + immoConf.BCM.PINTar;
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 36, WriteCMD, results.hexaString);
                if (data != 0 || results.hexaString != "71017006")
                {
                    result.message = "BCM: writing PIN failed";
                    result.galberaResult = errCode;
                    return result.galberaResult;
                }

                WriteCMD = "31037006";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 37, WriteCMD, results.hexaString);
                // On a transport error the else branch sets errCode and the generic message. failed
                // then stays true, so GetRoutineError is skipped and that code is returned.
                bool failed = (data != 0);
                bool routineFailed = false;
                if (!failed)
                {
                    failed = !results.hexaString.Contains("71037006");
                }
                else
                {
                    result.galberaResult = errCode;
                    result.message = "BCM: request routine results to BCM failed";
                }
                if (!failed)
                {
                    result.galberaResult = GetRoutineError(WriteCMD, results.hexaString, out rslt, EcuType.BCM);
                    result.message = rslt;
                    failed = routineFailed = (result.galberaResult != 0);
                }
                // When failed is set without a routine status, this block sets 37 and the generic
                // message before returning.
                if (failed)
                {
                    if (!routineFailed)
                    {
                        result.galberaResult = 37;
                        result.message = "BCM: request routine results to BCM failed";
                    }

                    return result.galberaResult;
                }

                // Starts routine 7008 with the PIN. Only data is tested; the reply text is not
                // compared.
                WriteCMD = "31017008" + immoConf.BCM.PINTar;
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 38, WriteCMD, results.hexaString);
                if (data != 0)
                {
                    result.message = "BCM: Lock BCM failed";
                    result.galberaResult = errCode;
                    return result.galberaResult;
                }

                WriteCMD = "31037008";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 45, WriteCMD, results.hexaString);
                failed = (data != 0);
                if (!failed)
                {
                    failed = !results.hexaString.Contains("71037008");
                }
                if (!failed)
                {
                    result.galberaResult = GetRoutineError(WriteCMD, results.hexaString, out rslt, EcuType.BCM);
                    result.message = rslt;
                    failed = routineFailed = (result.galberaResult != 0);
                }
                // A transport error or a missing 71037008 leaves errCode and the generic text. A
                // nonzero routine status keeps GetRoutineError's code and text. With neither,
                // result holds the 0 from GetRoutineError.
                if (failed && !routineFailed)
                {
                    result.galberaResult = errCode;
                    result.message = "BCM: request routine results to BCM failed";
                }
            }
            catch (Exception)
            {
                result.message = "General Error";
                result.galberaResult = 1;
                return result.galberaResult;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }

            // Returns whatever the last block stored, after the finally block has closed both
            // transactions.
            return result.galberaResult;
        }

        /// <summary>
        /// Starts BCM routine 7007 and checks its status, then writes the PIN into the EMS and
        /// starts 7007 again. It then sends the EMS learn request and reads the 7007 status a
        /// second time. There is no BCM PIN write and no generated key in this sequence.
        /// </summary>
        public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult != 0)
            {
                return result.galberaResult;
            }

            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
            if (result.galberaResult != 0)
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                return result.galberaResult;
            }

            try
            {
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                // First start of 7007 with the PIN. The reply must be exactly 71017007, and 36 is
                // passed as the step code.
                string WriteCMD = "31017007";
                int data, errCode;
                GALBERAHexaResult results;
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD + immoConf.BCM.PINTar, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 36, WriteCMD, results.hexaString);
                if (data != 0 || results.hexaString != "71017007")
                {
                    result.message = "BCM: teach cipher key to EMS failed";
                    result.galberaResult = errCode;
                    return result.galberaResult;
                }

                WriteCMD = "31037007";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 49, WriteCMD, results.hexaString);
                bool failed = (data != 0);
                bool routineFailed = false;
                string rslt = "";
                if (!failed)
                {
                    failed = !results.hexaString.Contains("71037007");
                }
                if (!failed)
                {
                    result.galberaResult = GetRoutineError(WriteCMD, results.hexaString, out rslt, EcuType.BCM);
                    result.message = rslt;
                    failed = routineFailed = (result.galberaResult != 0);
                }
                // Example: a nonzero transport code or a reply without 71037007 returns 49 with
                // the generic text. A nonzero status from GetRoutineError returns that status and
                // its text.
                if (failed)
                {
                    if (!routineFailed)
                    {
                        result.galberaResult = 49;
                        result.message = "BCM: request routine result failed";
                    }

                    return result.galberaResult;
                }

                // Same fixed EMS security access as in the other two sequences.
                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585, 4, "2709", "270A", 4);
                if (result.galberaResult != 0)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }

                if (immoConf.EMS.NameTar == "EMS_10002000")
                {
                    WriteCMD = "3BA7" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    // This branch passes 36 as the step code where the other branch passes 42. The
                    // && test lets a zero transport code or a 7F3B22 reply continue.
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 36, WriteCMD, results.hexaString);
                    if (data != 0 && results.hexaString != "7F3B22")
                    {
                        result.message = "EMS: writing PIN failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }
                else
                {
                    WriteCMD = "2EF1A7" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 42, WriteCMD, results.hexaString);
                    if (data != 0 && results.hexaString != "7F2E22" && results.hexaString != "7F2E78")
                    {
                        result.message = "EMS: writing PIN failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }

                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                // Second start of 7007 with the PIN. Only the transport result is tested here, not
                // the reply.
                WriteCMD = "31017007";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD + immoConf.BCM.PINTar, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 49, WriteCMD, results.hexaString);
                if (data != 0)
                {
                    result.message = "BCM: teach cipher key to EMS failed";
                    result.galberaResult = errCode;
                    return result.galberaResult;
                }

                // Pause before the EMS learn request.
                Thread.Sleep(500);

                if (immoConf.EMS.NameTar == "EMS_10002000")
                {
                    WriteCMD = "3106" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 43, WriteCMD, results.hexaString);
                    if (data != 0 || !results.hexaString.StartsWith("71"))
                    {
                        result.message = "ECM: learn cipher key from BCM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }

                    WriteCMD = "1086";
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    if (data != 0)
                    {
                        result.message = "ECM: startcomm failed";
                        result.galberaResult = 161;
                        return result.galberaResult;
                    }

                    // Second EMS security access at 2705 and 2706 with algorithm 2, needed before
                    // 31FB for this EMS name.
                    result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585, 4, "2705", "2706", 2);
                    if (result.galberaResult != 0)
                    {
                        result.message = "EMS: seed-key failed";
                        return result.galberaResult;
                    }

                    WriteCMD = "31FB";
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 46, WriteCMD, results.hexaString);
                    if (data != 0 || !results.hexaString.StartsWith("71"))
                    {
                        result.message = "ECM:save information to ECM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }
                else
                {
                    WriteCMD = "3101AE06" + immoConf.EMS.PINTar;
                    results = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, WriteCMD, false);
                    data = results.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref data, out errCode, 43, WriteCMD, results.hexaString);
                    if (data != 0 || !results.hexaString.StartsWith("7101AE06"))
                    {
                        result.message = "ECM: learn cipher key from BCM failed";
                        result.galberaResult = errCode;
                        return result.galberaResult;
                    }
                }

                // A second half-second pause follows the EMS learn step, before BCM security
                // access and the final status read.
                Thread.Sleep(500);

                result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                WriteCMD = "31037007";
                results = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, WriteCMD, false);
                data = results.galberaResult;
                CheckResponse.CheckResponseCompletely(ref data, out errCode, 45, WriteCMD, results.hexaString);
                // Unlike the first 7007 status check, the else branch below does not return. Its
                // errCode reaches the last return through the finally block.
                failed = (data != 0);
                if (!failed)
                {
                    failed = !results.hexaString.Contains("71037007");
                }
                if (!failed)
                {
                    result.galberaResult = GetRoutineError(WriteCMD, results.hexaString, out rslt, EcuType.BCM);
                    result.message = rslt;
                    failed = routineFailed = (result.galberaResult != 0);
                }
                else
                {
                    result.galberaResult = errCode;
                    result.message = "BCM: request routine results to BCM failed";
                }
            }
            catch (Exception)
            {
                result.message = "General Error";
                result.galberaResult = 1;
                return result.galberaResult;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }

            // Returns errCode, a nonzero routine status, or 0 from GetRoutineError, whichever the
            // last block set.
            return result.galberaResult;
        }
    }
}
