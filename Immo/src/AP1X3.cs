/*
 * Runs the three immobilizer pairing sequences between a BCM and an EMS for AP11-family vehicles
 * whose EMS name is not one of the two that AP11 sends to AP1X1. Each sequence opens a transaction
 * on the BCM and then on the EMS. Inside one try block it alternates seed-key unlocks with UDS
 * writes (2E), reads (22), routine starts (31 01) and routine result requests (31 03). Every reply
 * passes CheckResponseCompletely, and BCM routine results go through GetRoutineError with the
 * table the constructor fills. The first failing step stores its code and message in result and
 * returns, and finally ends both transactions.
 */
using GALBERA;
using System;
using System.Threading;
using static VDS.Utils.VDSCore;
using static VDS.Utils.CheckResponse;

namespace Immo
{

    /// <summary>
    /// Sits in namespace Immo rather than Immo.Vehicle, so ImmoManager.Initialize cannot create it
    /// from a vehicle name. It is reached only through AP11, which builds a new instance, and so a
    /// new table, for every call.
    /// </summary>
    internal class AP1X3 : ImmoBase
    {
        /// <summary>
        /// Every BCM routine status that should be recognised must be listed here. An unlisted one
        /// is reported as GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT.
        /// </summary>
        public AP1X3()
        {
            // Only the BCM table is filled and routineErrorCodeForEMS stays empty, which has no
            // effect here because every GetRoutineError call in this class uses the BCM table.
            // Dictionary.Add throws ArgumentException on a repeated key, so two RoutineError
            // members sharing a value would make this constructor throw.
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
        public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref Immo.GALBERAResult result)
        {

            // A non-zero BCM begin result is returned exactly as it came back, and no end call is
            // made for it. Zero is the only value either begin call treats as success.
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult == 0)
            {
                // This overwrites the BCM begin result. If the EMS transaction fails to open, the
                // try block is skipped and only the BCM transaction is ended. The caller then
                // receives the EMS begin result.
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    // Both transactions stay open for the whole block. Every return inside it,
                    // early or final, still runs finally, which ends the EMS transaction before
                    // the BCM one.
                    try
                    {
                        // UDS 27 09/0A unlock of the BCM. Any failure is reported as
                        // GALBERA_CAN_CAN_SEED_KEY_KEY.
                        result = MiddleWare.GALBERASetSKVConf(
                                  immoConf.BCM.FamilyTar,
                                  immoConf.BCM.NameTar,
                                  SeedKeyAPI.STANDARD,
                                  (uint)SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // These locals are shared by all later steps. request holds the text given
                        // to CheckResponseCompletely and GetRoutineError. At some steps that text
                        // is shorter than what was sent, because the PIN is appended only inside
                        // the send call.
                        string request;
                        int tmpCheckRes;
                        int errorFromWs;
                        GALBERAHexaResult hexaResult;

                        // Receives the table text or error text from GetRoutineError. It becomes
                        // result.message only when a routine status is not GALBERA_RESULT_OK.
                        string resValue = "";

                        //reset
                        request = "2ECF10" + immoConf.BCM.PINTar;
                        // The reply to this PIN write is kept in hexaResult but never checked, and
                        // the CF10 read-back on the next line is discarded. Neither of them can
                        // stop the sequence.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", false);

                        // GetImmoRandString(16) gives 16 characters: a digit 0-9 at each even
                        // position and a letter A-F at each odd one. The data is therefore always
                        // 16 hex digits, that is 8 bytes. GALBERA_CAN_CAN_STD_WRITE is the code
                        // handed to the check for this write, and a false return from SendCmd
                        // makes the method return result.galberaResult straight away.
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
                        // tmpCheckRes through ref, and any value other than GALBERA_RESULT_OK
                        // fails the step. The reported code is then errorFromWs, not tmpCheckRes.
                        request = "31037008";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_ARC_FOR_CHECK_ROUTINE_74P, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // The 8-character request sets the minimum reply length, and a shorter
                        // reply gives GALBERA_CAN_CAN_UNKNOWN_WSCALL. Otherwise the last two hex
                        // characters are the status looked up in the BCM table. A non-hex pair or
                        // an unlisted status gives GALBERA_CAN_CAN_SAVE_ENCRYPT_KEY_RE_EXT.
                        int routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);

                        // Any status other than GALBERA_RESULT_OK ends the method. The returned
                        // code is the status number itself, and the message is its table text.
                        if (routineResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = routineResult;
                            result.message = resValue;
                            return result.galberaResult;
                        }

                        //BCM - RESULT:OK

                        result.galberaResult = routineResult;

                        // GALBERASetSKVConf returns a new result, so the BCM status just stored is
                        // replaced. The EMS unlock uses the same 2709/270A pair but a last
                        // argument of 4 instead of 10. On failure it keeps the library's own code
                        // rather than GALBERA_CAN_CAN_SEED_KEY_KEY.
                        result = MiddleWare.GALBERASetSKVConf(
                           immoConf.EMS.FamilyTar,
                           immoConf.EMS.NameTar,
                           SeedKeyAPI.STANDARD,
                           (uint)SeedKeyAPI.CIPHER,
                           4, "2709", "270A", 4);

                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        // The EMS PIN write to F1A7 is sent without looking at the reply, so a
                        // rejected write does not stop the sequence.
                        request = "2EF1A7" + immoConf.EMS.PINTar;
                        MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);

                        // The BCM is unlocked again after the EMS exchange and before the next BCM
                        // routine. Any failure is again reported as GALBERA_CAN_CAN_SEED_KEY_KEY.
                        result = MiddleWare.GALBERASetSKVConf(
                                                   immoConf.BCM.FamilyTar,
                                                   immoConf.BCM.NameTar,
                                                   SeedKeyAPI.STANDARD,
                                                   (uint)SeedKeyAPI.CIPHER,
                                                   4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // request holds only 31017007, and the BCM PIN is appended in the send.
                        // The check therefore sees the request without the PIN.
                        request = "31017007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request + immoConf.BCM.PINTar, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        // GALBERA_CAN_CAN_UNLOCK_ECU is the code handed to the check for this
                        // routine start. No status byte is read from this reply.
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNLOCK_ECU, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: teach cipher key to EMS failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // A 500 ms pause between the BCM starting routine 7007 and the EMS
                        // starting FF06.
                        System.Threading.Thread.Sleep(500);

                        // Here the EMS PIN is part of request, so the check sees the full text
                        // that was sent, unlike the 7007 start above.
                        request = "3101FF06" + immoConf.EMS.PINTar;

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_KEY, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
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
                          (uint)SeedKeyAPI.CIPHER,
                          4, "2709", "270A", 4);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        // FFFB is started on the EMS without a PIN, after a fresh EMS unlock, and
                        // its reply is checked with GALBERA_CAN_CAN_CHECK_KEY.
                        request = "3101FFFB";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);    //save ems pre-setting
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_KEY, request, hexaResult.hexaString);

                        // Besides the check, the reply must begin with 71, the positive reply to a
                        // 31 request. Substring(0, 2) throws on a reply shorter than two
                        // characters, and the catch then reports GALBERA_CAN_CAN_UNDEFINED.
                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK || !hexaResult.hexaString.Substring(0, 2).Equals("71"))
                        {
                            result.message = "EMS: save";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }


                        result = MiddleWare.GALBERASetSKVConf(
                                   immoConf.BCM.FamilyTar,
                                   immoConf.BCM.NameTar,
                                   SeedKeyAPI.STANDARD,
                                   (uint)SeedKeyAPI.CIPHER,
                                   4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // Reads the status of the routine 7007 started earlier. This lookup
                        // decides the method's final code.
                        request = "31037007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_KEY, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: request routine results to BCM failed";
                            result.galberaResult = errorFromWs;
                            // Returns errorFromWs directly, which is the same value just stored in
                            // result.galberaResult.
                            return errorFromWs;
                        }

                        routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);

                        // Both branches store routineResult, but only the failure branch replaces
                        // the message. On success, result.message keeps whatever the last
                        // GALBERASetSKVConf left in result.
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
                        // Any exception ends as GALBERA_CAN_CAN_UNDEFINED. The finally block still
                        // ends both transactions.
                        result.message = "General Error";
                        result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNDEFINED;
                        return result.galberaResult;
                    }
                    finally
                    {
                        MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                        MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                    }

                    // Reached only after the last status lookup. By now finally has ended both
                    // transactions.
                    return result.galberaResult;

                }

                // Reached only when the EMS transaction did not open. It closes the BCM
                // transaction begun above.
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            }

            // Reached when either begin call failed, and result holds that call's outcome.
            return result.galberaResult;

        }

        /// <summary>
        /// Sequence: unlock the BCM, write its PIN to CF10 with a checked reply, read CF10 back
        /// without checking, wait 1 s, and start BCM routine 7006 with the PIN. Then unlock the
        /// EMS, wait 1 s, start EMS routine FF07 with the EMS PIN, and wait 500 ms. Finally unlock
        /// the BCM again and read routine 7006's status as the final code. Transactions are opened
        /// and ended as in SyncRoutineBNEN.
        /// </summary>
        public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref Immo.GALBERAResult result)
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
                                  (uint)SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string request;
                        int tmpCheckRes;
                        int errorFromWs;
                        GALBERAHexaResult hexaResult;

                        string resValue = "";

                        // Unlike SyncRoutineBNEN, this PIN write is checked, with
                        // GALBERA_CAN_CAN_CHECK_KEY handed to the check, and a failure returns at
                        // once.
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_KEY, "BCM: writing PIN failed"))
                        {
                            return result.galberaResult;
                        }

                        request = "22CF10";
                        // The CF10 read-back is assigned to hexaResult but never examined, and the
                        // next send replaces it.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);

                        // A one-second pause between the PIN read-back and the start of routine
                        // 7006.
                        System.Threading.Thread.Sleep(1000);

                        request = "31017006" + immoConf.BCM.PINTar;

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNLOCK_ECU, request, hexaResult.hexaString);

                        // The reply must equal 71017006 exactly, so a reply with any extra
                        // characters fails even when the check passed. On this path the reported
                        // code is errorFromWs.
                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK || hexaResult.hexaString != "71017006")
                        {
                            result.message = "BCM: BCM learn cipher key failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        result = MiddleWare.GALBERASetSKVConf(
                        immoConf.EMS.FamilyTar,
                        immoConf.EMS.NameTar,
                        SeedKeyAPI.STANDARD,
                        (uint)SeedKeyAPI.CIPHER,
                        4, "2709", "270A", 4);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "MCU: seed-key failed";
                            return result.galberaResult;
                        }

                        // A one-second pause after the EMS unlock and before routine FF07 starts.
                        System.Threading.Thread.Sleep(1000);

                        //EMSX

                        request = "3101FF07";

                        // request stays 3101FF07, and the EMS PIN is appended only in the send, so
                        // the check receives the text without the PIN.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request + immoConf.EMS.PINTar, false);

                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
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
                                 (uint)SeedKeyAPI.CIPHER,
                                 4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // Reads routine 7006's status from the BCM. When all earlier steps passed,
                        // only this lookup decides the final code.
                        request = "31037006";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = errorFromWs;
                            result.message = "BCM: request routine results to BCM failed";
                            return result.galberaResult;
                        }

                        // A reply shorter than the 8-character request gives
                        // GALBERA_CAN_CAN_UNKNOWN_WSCALL. Otherwise the reply's last two hex
                        // characters are looked up in the BCM table.
                        int routineResult = GetRoutineError(request, hexaResult.hexaString, out resValue);

                        // On success the message stays as the last GALBERASetSKVConf set it. On
                        // failure it becomes the table text.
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
        /// exactly 71017007; after 3 s, routine 7007's status is read, and a non-success status
        /// stops here. Then the EMS is unlocked and receives its PIN at F1A7, and the BCM starts
        /// 7007 a second time. The EMS runs FF06 with its PIN, then saves with FFFB under a
        /// different unlock, and the BCM's 7007 status is read once more as the final code.
        /// </summary>
        public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref Immo.GALBERAResult result)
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
                                  (uint)SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string request;
                        int tmpCheckRes;
                        int errorFromWs;
                        GALBERAHexaResult hexaResult;
                        // Fail joins the two ways the first status check can fail, a rejected
                        // reply or a non-success status, so that a single return serves both.
                        bool Fail = false;
                        string resValue = "";

                        // Routine 7007 is started with the BCM PIN both here and again after the
                        // EMS PIN write below.
                        request = "31017007" + immoConf.BCM.PINTar;

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_ENCRYPT_KEY, request, hexaResult.hexaString);

                        // The start reply must equal 71017007 exactly, and any other reply fails
                        // this step with errorFromWs.
                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK || hexaResult.hexaString != "71017007")
                        {
                            result.message = "BCM: teach cipher key to MCU failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // Waits three seconds before asking for routine 7007's status. This is the
                        // longest pause in this class.
                        System.Threading.Thread.Sleep(3000);

                        request = "31037007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNLOCK_ECU, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = errorFromWs;
                            result.message = "BCM: teach cipher key routine failed";
                            Fail = true;
                        }

                        if (!Fail)
                        {
                            // Unlike the final lookups, this sets the message even on success, so
                            // a successful status leaves its table text in result.message. That
                            // text is lost when the next GALBERASetSKVConf replaces result.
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

                        // From this EMS unlock onward, the steps repeat SyncRoutineBNEN, except
                        // that the EMS save step uses a different unlock.
                        result = MiddleWare.GALBERASetSKVConf(
                                 immoConf.EMS.FamilyTar,
                                 immoConf.EMS.NameTar,
                                 SeedKeyAPI.STANDARD,
                                 (uint)SeedKeyAPI.CIPHER,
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
                                                      (uint)SeedKeyAPI.CIPHER,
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
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_UNLOCK_ECU, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: teach cipher key to EMS failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // A 500 ms pause before the EMS starts FF06.
                        System.Threading.Thread.Sleep(500);


                        request = "3101FF06";

                        // The EMS PIN is appended only in the send, and GALBERA_CAN_CAN_CHECK_KEY
                        // is the code handed to the check.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request + immoConf.EMS.PINTar, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_CHECK_KEY, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: learning cipher key from BCM failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // A 500 ms pause before the EMS is unlocked again for the save.
                        System.Threading.Thread.Sleep(500);

                        //EMSX

                        result = MiddleWare.GALBERASetSKVConf(
                         immoConf.EMS.FamilyTar,
                         immoConf.EMS.NameTar,
                         SeedKeyAPI.STANDARD,
                         (uint)SeedKeyAPI.CIPHER,
                         4, "2701", "2702", 2);
                        // The unlock just above uses the 2701/2702 pair with last argument 2.
                        // Every other EMS unlock in this class uses the 2709/270A pair with 4.
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        request = "3101FFFB";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_SAVE_KEY, request, hexaResult.hexaString);


                        // StartsWith returns false on a short reply instead of throwing as
                        // Substring does in SyncRoutineBNEN. A short reply therefore ends with
                        // errorFromWs rather than GALBERA_CAN_CAN_UNDEFINED.
                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK || !hexaResult.hexaString.StartsWith("71"))
                        {
                            result.message = "EMS: 3101FFFB failed";
                            result.galberaResult = errorFromWs;
                            return result.galberaResult;
                        }

                        // A 500 ms pause before the BCM is unlocked for the final status request.
                        System.Threading.Thread.Sleep(500);

                        //BCM

                        result = MiddleWare.GALBERASetSKVConf(
                                  immoConf.BCM.FamilyTar,
                                  immoConf.BCM.NameTar,
                                  SeedKeyAPI.STANDARD,
                                  (uint)SeedKeyAPI.CIPHER,
                                  4, "2709", "270A", 10);
                        if (result.galberaResult != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.galberaResult = (int)GALBERAErrorCode.GALBERA_CAN_CAN_SEED_KEY_KEY;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        request = "31037007";

                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, request, false);
                        tmpCheckRes = hexaResult.galberaResult;
                        // GALBERA_CAN_CAN_SAVE_KEY is handed to the check here, while the earlier
                        // 7007 status request in this method used GALBERA_CAN_CAN_UNLOCK_ECU.
                        CheckResponseCompletely(ref tmpCheckRes, out errorFromWs, (int)GALBERAErrorCode.GALBERA_CAN_CAN_SAVE_KEY, request, hexaResult.hexaString);

                        if (tmpCheckRes != (int)GALBERAErrorCode.GALBERA_RESULT_OK)
                        {
                            result.message = "BCM: request routine results to BCM failed";
                            result.galberaResult = errorFromWs;
                            return errorFromWs;
                        }

                        // EcuType.BCM equals the default, so this lookup behaves like the other
                        // calls.
                        var routineError = GetRoutineError(request, hexaResult.hexaString, out resValue, EcuType.BCM);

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
