/*
 * Holds the immobilizer pairing sequences that AP11 uses when the EMS is one of its two listed
 * names. The three modes follow the same shape as in AP1X3. Each opens BCM then EMS transactions,
 * unlocks each ECU by seed-key before its steps, and sends UDS requests. Every reply passes
 * CheckResponseCompletely, BCM routine statuses go through the constructor's table, and finally
 * ends both transactions. They differ in the codes handed to each check and in extra reply tests.
 * In SyncRoutineBNEO, routine 7006's status is followed by a routine 7008 start and status read
 * without early returns.
 */
using GALBERA;
using System;
using System.Threading;
using static VDS.Utils.VDSCore;
using static VDS.Utils.CheckResponse;


namespace Immo.Vehicle
{

    /// <summary>
    /// Lives in Immo.Vehicle, so ImmoManager.Initialize can create it directly from the name AP1X1.
    /// AP11 instead builds a fresh instance on each call.
    /// </summary>
    internal class AP1X1 : ImmoBase
    {
        /// <summary>
        /// Every routine status the BCM can report must be listed here. A status missing from this
        /// table is reported as GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT, even a success code.
        /// </summary>
        public AP1X1()
        {
            // Only the BCM table is filled and routineErrorCodeForEMS stays empty, which has no
            // effect here because every lookup in this class uses the BCM table. Dictionary.Add
            // throws ArgumentException on a repeated key, so two RoutineError members sharing a
            // value would make this constructor throw.
            routineErrorCodeForBCM.Add((int)RoutineError.Successful, "Routine successfully completed");
            routineErrorCodeForBCM.Add((int)RoutineError.KAF, "1948");
            routineErrorCodeForBCM.Add((int)RoutineError.FOW, "1949");
            routineErrorCodeForBCM.Add((int)RoutineError.KWF, "1950");
            routineErrorCodeForBCM.Add((int)RoutineError.SCV, "1951");
            routineErrorCodeForBCM.Add((int)RoutineError.KAB, "1952");
            routineErrorCodeForBCM.Add((int)RoutineError.FOA, "1953");
            routineErrorCodeForBCM.Add((int)RoutineError.KWB, "1954");
            routineErrorCodeForBCM.Add((int)RoutineError.KAZ, "1955");
            routineErrorCodeForBCM.Add((int)RoutineError.FOZ, "1956");
        }

        /// <summary>
        /// Sequence: unlock the BCM, write its PIN to CF10 and read it back, write a random value
        /// to CF12 and read it, start routine 7008 with the PIN and read its status. Then unlock
        /// the EMS and write its PIN to F1A7, have the BCM start routine 7007, have the EMS run
        /// FF06 with its PIN and then FFFB, and read routine 7007's status from the BCM. The int
        /// returned always equals result.galberaResult on exit.
        /// </summary>
        public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            
            // A non-zero BCM begin result is returned as it came back, with no end call for it.
            // Zero is the only value either begin call treats as success.
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult == 0)
            {
                // This overwrites the BCM begin result. If the EMS transaction fails to open, the
                // try block is skipped, only the BCM transaction is ended, and the caller receives
                // the EMS begin result.
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    // Every return inside this block, early or final, runs finally, which ends the
                    // EMS transaction and then the BCM one.
                    try
                    {
                        // UDS security access with subfunctions 09/0A unlocks the BCM before any
                        // write. Any unlock failure is reported as GALBERA_CAN_CAN_SEED_KEY_KEY,
                        // whatever the library returned.
                        result = MiddleWare.GALBERASetSKVConf(
                                  immoConf.BCM.FamilyTar,
                                  immoConf.BCM.NameTar,
                                  SeedKeyAPI.STANDARD,
                                  SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string request;
                        int checkResult;
                        int errorFromWs;
                        GALBERAHexaResult hexaResult;

                        string resValue = "";

                        //reset
                        request = "2ECF10" + immoConf.BCM.PINTar;
                        // The reply to this PIN write is stored but never checked, and the CF10
                        // read-back on the next line is discarded. Neither can stop the sequence.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", false);

                        // GetImmoRandString(16) yields a digit 0-9 at each even position and a
                        // letter A-F at each odd one, so the data is always 16 hex digits, or 8
                        // bytes. GALBERA_CAN_CAN_STD_WRITE is handed to the check. On a false
                        // return the method returns result.galberaResult at once.
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF12" + ImmoHelper.GetImmoRandString(16), result, (int)GALBERAErrorCode.GALBERA_CAN_CAN_STD_WRITE, "BCM: writing CIPHER KEY failed"))
                        {
                            return result.galberaResult;
                        }

                        // lock ECU
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF12", result, (int)GALBERAErrorCode.GALBERA_CAN_CAN_REQ_MSG, "BCM: lock failed"))
                        {
                            return result.galberaResult;
                        }

                        // add constant ECU
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                            "31017008" + immoConf.BCM.PINTar, result, (int)GALBERAErrorCode.GALBERA_CAN_CAN_REQ_MSG, "BCM: lock failed"))
                        {
                            return result.galberaResult;
                        }
                        // Gives the BCM 500 ms between starting routine 7008 and the request for
                        // its result.
                        System.Threading.Thread.Sleep(500);

                        // The result request carries no PIN. CheckResponseCompletely may rewrite
                        // checkResult through ref, and any value other than GALBERA_RESULT_OK
                        // fails the step with errorFromWs as the reported code.
                        request = "31037008";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_ARC_FOR_CHECK_ROUTINE_74P, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // A reply shorter than the 8-character request gives
                        // GALBERA_CAN_CAN_UNKNOWN_WSCALL. Otherwise the last two hex characters
                        // are the status. A non-hex pair or a status missing from the table gives
                        // GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT.
                        int routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);

                        // Any status other than GALBERA_RESULT_OK ends the method, with the status
                        // number as the code and its table text as the message.
                        if (routineResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = routineResult;
                            result.message = resValue;
                            return result.galberaResult;
                        }

                        //BCM - RESULT:OK

                        result.galberaResult = routineResult;

                        // This call returns a new result, replacing the BCM status just stored.
                        // The EMS unlock uses 2709/270A with last argument 4. On failure it keeps
                        // the library's code rather than GALBERA_CAN_CAN_SEED_KEY_KEY.
                        result = MiddleWare.GALBERASetSKVConf(
                           immoConf.EMS.FamilyTar,
                           immoConf.EMS.NameTar,
                           SeedKeyAPI.STANDARD,
                           SeedKeyAPI.CIPHER,
                           4, "2709", "270A", 4);

                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        // The EMS PIN write to F1A7 is not checked, so a rejected write does not
                        // stop the sequence.
                        request = "2EF1A7" + immoConf.EMS.PINTar;
                        MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);

                        // The BCM is unlocked again after the EMS exchange, and any failure is
                        // again reported as GALBERA_CAN_CAN_SEED_KEY_KEY.
                        result = MiddleWare.GALBERASetSKVConf(
                                                   immoConf.BCM.FamilyTar,
                                                   immoConf.BCM.NameTar,
                                                   SeedKeyAPI.STANDARD,
                                                   SeedKeyAPI.CIPHER,
                                                   4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // request holds only 31017007 and the BCM PIN is appended in the send, so
                        // the check sees the request without the PIN. No status byte is read from
                        // this reply.
                        request = "31017007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, false);
                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNLOCK_ECU, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: teach cipher key to EMS failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // A 500 ms pause between the BCM starting routine 7007 and the EMS
                        // starting FF06.
                        System.Threading.Thread.Sleep(500);

                        // Here the EMS PIN is part of request, so the check receives the full text
                        // sent.
                        request = "3101FF06" + immoConf.EMS.PINTar;

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_KEY, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: learn cipher key from BCM failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        //EMSX - RESULT:OK

                        result = MiddleWare.GALBERASetSKVConf(
                          immoConf.EMS.FamilyTar,
                          immoConf.EMS.NameTar,
                          SeedKeyAPI.STANDARD,
                          SeedKeyAPI.CIPHER,
                          4, "2709", "270A", 4);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        // FFFB is started without a PIN after a fresh EMS unlock, and
                        // GALBERA_CAN_CAN_CHECK_KEY is handed to the check.
                        request = "3101FFFB";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);    //save ems pre-setting
                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_KEY, request, hexaResult.hexaString);

                        // The reply must also begin with 71, the positive reply to a 31 request.
                        // Substring(0, 2) throws on a reply shorter than two characters, and the
                        // catch then reports GALBERA_CAN_CAN_UNDEFINED.
                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK || !hexaResult.hexaString.Substring(0, 2).Equals("71"))
                        {
                            result.message = "EMS: save";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }


                        result = MiddleWare.GALBERASetSKVConf(
                                   immoConf.BCM.FamilyTar,
                                   immoConf.BCM.NameTar,
                                   SeedKeyAPI.STANDARD,
                                   SeedKeyAPI.CIPHER,
                                   4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // Reads the status of the routine 7007 started earlier. This lookup
                        // decides the final code.
                        request = "31037007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        // 45 is passed as a raw code here, not through the GALBERAErrorCode enum.
                        CheckResponseCompletely(ref checkResult, out errorFromWs, 45, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: request routine results to BCM failed";
                            result.galberaResult = errorFromWs;
                            return errorFromWs;
                        }

                        // The same length and table rules as the 7008 lookup apply. Both branches
                        // below store routineResult, and only the failure branch replaces the
                        // message.
                        routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);

                        // On success result.message keeps whatever the last GALBERASetSKVConf left
                        // in result.
                        if (routineResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = routineResult;
                            result.message = resValue;
                        }
                        else
                        {
                            result.galberaResult = routineResult;
                        }
                    }
                    catch (Exception)
                    {
                        // Any exception, including one from a malformed response, ends as
                        // GALBERA_CAN_CAN_UNDEFINED with a generic message.
                        result.message = "General Error";
                        result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNDEFINED;
                        return result.galberaResult;
                    }
                    finally
                    {
                        MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                        MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                    }

                    return result.galberaResult;

                }

                // Reached only when the EMS transaction did not open, so only the BCM transaction
                // is ended here.
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            }

            return result.galberaResult;

        }

        /// <summary>
        /// Sequence: unlock the BCM, write its PIN to CF10 with a checked reply, read CF10 back
        /// unchecked, wait 1 s, and start BCM routine 7006 with the PIN. Then unlock the EMS, wait
        /// 1 s, start EMS routine FF07 with its PIN, wait 500 ms, unlock the BCM and read routine
        /// 7006's status. If that status is a success, the BCM starts routine 7008 with its PIN,
        /// and 7008's status becomes the final code.
        /// </summary>
        public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {

            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult == 0)
            {
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    try
                    {
                        result = MiddleWare.GALBERASetSKVConf(
                                  immoConf.BCM.FamilyTar,
                                  immoConf.BCM.NameTar,
                                  SeedKeyAPI.STANDARD,
                                  SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string request;
                        int checkResult;
                        int errorFromWs;
                        GALBERAHexaResult hexaResult;

                        string resValue = "";

                        // 49 is a raw code handed to the check for this PIN write, not a
                        // GALBERAErrorCode member. A failure returns at once.
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, 49, "BCM: writing PIN failed"))
                        {
                            return result.galberaResult;
                        }

                        request = "22CF10";
                        // The CF10 read-back is assigned but never examined, and the next send
                        // replaces it.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);

                        // A one-second pause between the read-back and the start of routine 7006.
                        System.Threading.Thread.Sleep(1000);

                        request = "31017006" + immoConf.BCM.PINTar;

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        // GALBERA_CAN_CAN_GET_CRITERION is the code handed to the check for this
                        // routine start.
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_GET_CRITERION, request, hexaResult.hexaString);

                        // The reply must equal 71017006 exactly, so any extra characters fail the
                        // step even when the check passed. The reported code is errorFromWs.
                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK || hexaResult.hexaString != "71017006")
                        {
                            result.message = "BCM: BCM learn cipher key failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        result = MiddleWare.GALBERASetSKVConf(
                         immoConf.EMS.FamilyTar,
                         immoConf.EMS.NameTar,
                         SeedKeyAPI.STANDARD,
                         SeedKeyAPI.CIPHER,
                         4, "2709", "270A", 4);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "MCU: seed-key failed";
                            return result.galberaResult;
                        }

                        // A one-second pause after the EMS unlock and before routine FF07.
                        System.Threading.Thread.Sleep(1000);

                        //EMSX

                        request = "3101FF07";

                        // request stays 3101FF07, and the EMS PIN is added only in the send, so
                        // the check sees the text without the PIN.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request + immoConf.EMS.PINTar, false);

                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: teach cipher key to BCM failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // A 500 ms pause after FF07 and before the BCM is unlocked again.
                        System.Threading.Thread.Sleep(500);


                        result = MiddleWare.GALBERASetSKVConf(
                                 immoConf.BCM.FamilyTar,
                                 immoConf.BCM.NameTar,
                                 SeedKeyAPI.STANDARD,
                                 SeedKeyAPI.CIPHER,
                                 4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // Reads routine 7006's status from the BCM with the 8-character request as
                        // the minimum reply length.
                        request = "31037006";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                        // From here on, failures no longer return early. result carries the
                        // outcome, and each later stage runs only if the one before left
                        // GALBERA_RESULT_OK.
                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = errorFromWs;
                            result.message = "BCM: request routine results to BCM failed";
                        }
                        else
                        {
                            // A status missing from the table or a reply with a non-hex end gives
                            // GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT, which blocks the 7008 stage
                            // below.
                            int routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);

                            if (routineResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                            {
                                result.galberaResult = routineResult;
                                result.message = resValue;
                            }
                            else
                            {
                                result.galberaResult = routineResult;
                            }
                        }

                        // Starts routine 7008 right after the 7006 status, with no new seed-key
                        // exchange and no pause.
                        if (result.galberaResult == (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            request = "31017008" + immoConf.BCM.PINTar;
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                            checkResult = hexaResult.galberaResult;
                            CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                            if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                            {
                                result.galberaResult = errorFromWs;
                                result.message = "lock BCM failed";
                            }
                            else
                            {
                                //BCM
                                request = "31037008";
                                // The 7008 status is requested immediately after its start, while
                                // SyncRoutineBNEN waits 500 ms at the same point.
                                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                                checkResult = hexaResult.galberaResult;
                                CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                                if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                                {
                                    result.galberaResult = errorFromWs;
                                    result.message = "BCM: request routine results failed";
                                }
                                else
                                {
                                    // This lookup gives the final code. On success the message
                                    // stays as GALBERASetSKVConf left it, and on failure it
                                    // becomes the table text.
                                    int routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);

                                    if (routineResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                                    {
                                        result.galberaResult = routineResult;
                                        result.message = resValue;
                                    }
                                    else
                                    {
                                        result.galberaResult = routineResult;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        result.message = "General Error";
                        result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNDEFINED;
                        return result.galberaResult;
                    }
                    finally
                    {
                        MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                        MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                    }

                    return result.galberaResult;

                }

                // Reached only when the EMS transaction did not open, so only the BCM transaction
                // is ended.
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            }

            return result.galberaResult;
        }

        /// <summary>
        /// Runs in two halves. First the BCM starts routine 7007 with its PIN and must answer
        /// exactly 71017007; after 3 s, 7007's status is read, and a failure stops here. Then the
        /// EMS is unlocked and gets its PIN at F1A7, and the BCM starts 7007 again. The EMS runs
        /// FF06 with its PIN and saves with FFFB under a different unlock, and the BCM's 7007
        /// status gives the final code.
        /// </summary>
        public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult == 0)
            {
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    try
                    {
                        result = MiddleWare.GALBERASetSKVConf(
                                  immoConf.BCM.FamilyTar,
                                  immoConf.BCM.NameTar,
                                  SeedKeyAPI.STANDARD,
                                  SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string request;
                        int checkResult;
                        int errorFromWs;
                        GALBERAHexaResult hexaResult;
                        // Fail joins the three ways the first status step can fail, so that one
                        // return serves them all: a rejected reply, a reply lacking 71037007, or a
                        // non-success status.
                        bool Fail = false;
                        string resValue = "";

                        request = "31017007" + immoConf.BCM.PINTar;

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        // GALBERA_CAN_ARC_FOR_CHECK_ROUTINE_07 is the code handed to the check for
                        // this start.
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_ARC_FOR_CHECK_ROUTINE_07, request, hexaResult.hexaString);

                        // The start reply must equal 71017007 exactly, and any other reply fails
                        // with errorFromWs.
                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK || hexaResult.hexaString != "71017007")
                        {
                            result.message = "BCM: teach cipher key to MCU failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // Waits three seconds, the longest pause in this class, before requesting
                        // routine 7007's status.
                        System.Threading.Thread.Sleep(3000);

                        request = "31037007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        // GALBERA_CAN_CAN_GET_CRITERION is handed to the check, and the same code
                        // is used when the reply test below fails.
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_GET_CRITERION, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {

                            result.galberaResult = errorFromWs;
                            result.message = "BCM: teach cipher key routine failed";
                            Fail = true;
                        }
                        else
                        {

                            // Contains accepts 71037007 at any position in the reply. On a miss
                            // the reported code is GALBERA_CAN_CAN_GET_CRITERION itself, not
                            // errorFromWs.
                            if (!hexaResult.hexaString.Contains("71037007"))
                            {
                                result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_GET_CRITERION;
                                result.message = "BCM: teach cipher key routine failed";
                                Fail = true;
                            }
                        }

                        if (!Fail)
                        {
                            // Unlike the final lookups, this sets the message even on success, so
                            // a successful status leaves its table text in result.message until
                            // the next GALBERASetSKVConf replaces result.
                            var routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);
                            result.message = resValue;
                            result.galberaResult = routineResult;
                            if (routineResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                                Fail = true;
                        }

                        if (Fail)
                        {
                            return result.galberaResult;
                        }

                        // From this EMS unlock onward the steps repeat SyncRoutineBNEN, except for
                        // the unlock before the EMS save.
                        result = MiddleWare.GALBERASetSKVConf(
                                 immoConf.EMS.FamilyTar,
                                 immoConf.EMS.NameTar,
                                 SeedKeyAPI.STANDARD,
                                 SeedKeyAPI.CIPHER,
                                 4, "2709", "270A", 4);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }


                        // The EMS PIN write to F1A7 is not checked, as in SyncRoutineBNEN.
                        request = "2EF1A7" + immoConf.EMS.PINTar;
                        MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);

                        result = MiddleWare.GALBERASetSKVConf(
                                                      immoConf.BCM.FamilyTar,
                                                      immoConf.BCM.NameTar,
                                                      SeedKeyAPI.STANDARD,
                                                      SeedKeyAPI.CIPHER,
                                                      4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        request = "31017007";

                        // request omits the PIN that the send appends, so the check receives
                        // 31017007 alone.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, false);
                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: teach cipher key to EMS failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        System.Threading.Thread.Sleep(500);


                        request = "3101FF06";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request + immoConf.EMS.PINTar, false);
                        checkResult = hexaResult.galberaResult;
                        // 37 is a raw code handed to the check for FF06, not a GALBERAErrorCode
                        // member, and the EMS PIN is added only in the send.
                        CheckResponseCompletely(ref checkResult, out errorFromWs, 37, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: learning cipher key from BCM failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        System.Threading.Thread.Sleep(500);

                        //EMSX

                        result = MiddleWare.GALBERASetSKVConf(
                         immoConf.EMS.FamilyTar,
                         immoConf.EMS.NameTar,
                         SeedKeyAPI.STANDARD,
                         SeedKeyAPI.CIPHER,
                         4, "2701", "2702", 2);
                        // The unlock just above uses the 2701/2702 pair with last argument 2,
                        // while every other EMS unlock in this class uses 2709/270A with 4.
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        request = "3101FFFB";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        CheckResponseCompletely(ref checkResult, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_SAVE_KEY, request, hexaResult.hexaString);


                        // StartsWith returns false on a short reply instead of throwing as
                        // Substring does in SyncRoutineBNEN. A short reply therefore ends with
                        // errorFromWs rather than GALBERA_CAN_CAN_UNDEFINED.
                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK || !hexaResult.hexaString.StartsWith("71"))
                        {
                            result.message = "EMS: 3101FFFB failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        System.Threading.Thread.Sleep(500);

                        //BCM

                        result = MiddleWare.GALBERASetSKVConf(
                                  immoConf.BCM.FamilyTar,
                                  immoConf.BCM.NameTar,
                                  SeedKeyAPI.STANDARD,
                                  SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        request = "31037007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        checkResult = hexaResult.galberaResult;
                        // The same raw code 45 used for the final status request in
                        // SyncRoutineBNEN is handed to the check here.
                        CheckResponseCompletely(ref checkResult, out errorFromWs, 45, request, hexaResult.hexaString);

                        if (checkResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: request routine results to BCM failed";
                            result.galberaResult = errorFromWs;
                            return errorFromWs;
                        }

                        // Uses the default BCM table. A reply shorter than the 8-character request
                        // gives GALBERA_CAN_CAN_UNKNOWN_WSCALL.
                        var routineError = GetRoutineError(request, hexaResult.hexaString, out resValue);

                        if (routineError != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = routineError;
                            result.message = resValue;
                        }
                        else
                        {
                            result.galberaResult = routineError;
                        }
                    }
                    catch (Exception)
                    {
                        result.message = "General Error";
                        result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNDEFINED;
                        return result.galberaResult;
                    }
                    finally
                    {
                        MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                        MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                    }

                    return result.galberaResult;

                }

                // Reached only when the EMS transaction did not open, so only the BCM transaction
                // is ended.
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            }

            return result.galberaResult;
        }
    } 
}
