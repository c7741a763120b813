/*
 * Runs immobilizer synchronisation between a BCM and an EMS as three alternative procedures (BNEN,
 * BNEO, BOEN), sending diagnostic requests as hex strings through MiddleWare. Each procedure
 * begins a transaction on the BCM and then on the EMS. Once both are open, a finally block ends
 * them in reverse order. Inside, GALBERASetSKVConf is called several times, alternating between
 * the BCM and EMS security settings from immoConf, and requests are sent with GALBERAHexa. Every
 * reply passes through CheckResponse.CheckResponseCompletely, and routine results are mapped by
 * GetRoutineError using the status table the constructor fills. IsEUOr1788 picks the EMS routine
 * identifiers and decides whether the EMS save step runs, and each procedure returns the same code
 * it stores in the ref result.
 */
using System;
using System.Threading;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Immo.Vehicle
{
    /// <summary>
    /// Each sync method keeps its working state in locals and reports through the ref result. Every
    /// middleware call that returns a GALBERAResult replaces that result as a whole, so messages
    /// from earlier steps do not survive such a call.
    /// </summary>
    class ZP11EU : ImmoBase
    {
        /// <summary>
        /// Maps BCM routine status bytes to text. Zero means success; the other entries hold
        /// message ids for GetRoutineError. Adding a key that already exists throws
        /// ArgumentException in the constructor.
        /// </summary>
        public ZP11EU()
        {
            routineErrorCodeForBCM.Add(0, "Routine successfully completed");
            routineErrorCodeForBCM.Add(1, "1948");
            routineErrorCodeForBCM.Add(2, "1949");
            routineErrorCodeForBCM.Add(3, "1950");
            routineErrorCodeForBCM.Add(4, "1951");
            // The keys jump from 4 to 11 and from 13 to 21, so status values in those gaps have no
            // entry in this table.
            routineErrorCodeForBCM.Add(11, "1952");
            routineErrorCodeForBCM.Add(12, "1953");
            routineErrorCodeForBCM.Add(13, "1954");
            routineErrorCodeForBCM.Add(21, "1955");
            routineErrorCodeForBCM.Add(22, "1956");
        }

        /// <summary>
        /// Sync path BNEN. The BCM gets a new PIN and a random 16-character cipher key and confirms
        /// routine 7008. The EMS then gets its PIN, the BCM teaches the key (7007), the EMS learns
        /// it, and the BCM reports the result. Every early return still ends both transactions
        /// through the finally block.
        /// </summary>
        public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            // The BCM transaction is opened first. If it fails, nothing else is open, so the
            // method returns without ending anything.
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            // The GALBERAResult from BeginTransaction becomes the caller's result directly, so on
            // failure its code and message reach the caller as the middleware produced them.
            if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
            {   
                return result.galberaResult;
            }


            // If the EMS transaction fails, the BCM one is already open and must be closed here,
            // because the try/finally below is not yet in force.
            result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
            if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
            {
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                // The code returned is the EMS begin failure. The outcome of ending the BCM
                // transaction is discarded and does not affect it.
                return result.galberaResult;
            }

            // From here on, the finally block ends both transactions on every path, including
            // returns and exceptions.
            try
            {
                // Security access has to be configured for the BCM before any write. The seed
                // length and algorithm number come from configuration and are converted with
                // Convert.ToInt32, which throws on non-numeric text and ends up in the catch as
                // "General Error".
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                    immoConf.BCM.SAConf.strSeedCommand,
                                                    immoConf.BCM.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // GALBERASetSKVConf replaces result. On failure only the message is overwritten,
                // and the middleware's own code is what the method returns.
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                // sendCommand, recMIBENIX and iResponse are shared by every step below. Each step
                // assigns all three before they are read, so a value from one step never decides
                // the check of a later one.
                string sendCommand = String.Empty;
                int recMIBENIX = 0;
                int iResponse = 0;
                GALBERAHexaResult hexaResult;
                string errorReason = string.Empty;

                // set pin
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, (int)SendCmdStep.WriteData, "BCM: writing PIN failed"))
                {
                    // Example: with PINTar "0A0B" the request sent is "2ECF100A0B", a write
                    // (service 2E) to identifier CF10. When SendCmd returns false, whatever
                    // result.galberaResult then holds is returned.
                    return result.galberaResult;
                }
                // lock
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", result, (int)SendCmdStep.WriteData, "BCM: lock failed"))
                {
                    // The request is a read (service 22) of the identifier CF10 just written. Only
                    // SendCmd's verdict on the reply decides whether the sync continues.
                    return result.galberaResult;
                }

                // set skc
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF12" + ImmoHelper.GetImmoRandString(16), result, (int)SendCmdStep.WriteData, "BCM: writing CIPHER KEY failed"))
                {
                    // The generated string is appended straight after identifier CF12 and is not
                    // stored, so nothing later in this method can refer to the value that was
                    // written.
                    return result.galberaResult;
                }
                //lock
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF12", result, (int)SendCmdStep.WriteData, "BCM: lock failed"))
                {
                    // CF12 is read back the same way CF10 was, and failures are classified with
                    // the same WriteData step value.
                    return result.galberaResult;
                }

                //unlock
                string unlockBCM = "31017008" + immoConf.BCM.PINTar;
                // The routine start uses the BCM PIN just written as its parameter. If the PIN
                // write failed, this step is never reached.
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, unlockBCM, result, (int)SendCmdStep.UnLockBCM, "BCM: lock failed"))
                {
                    // Service 31 subfunction 01 starts routine 7008. Example: PIN "0A0B" gives
                    // "310170080A0B". A failure is classified with the UnLockBCM step value.
                    return result.galberaResult;
                }

                //request routine status
                sendCommand = "31037008";
                // The results request carries no PIN and is sent once, straight after the start,
                // with no delay or retry.
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                recMIBENIX = hexaResult.galberaResult;
                // recMIBENIX is passed by ref, so the test below sees the value
                // CheckResponseCompletely leaves in it. iResponse is the code reported when that
                // test fails.
                CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.GetRoutineStatus, sendCommand, hexaResult.hexaString);
                // The routine-results reply must start with "71037008" (0x31 answered as 0x71,
                // subfunction 03, same routine). Otherwise GetRoutineError is never reached, and
                // the failure code comes from CheckResponse instead.
                if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR ||
                    !hexaResult.hexaString.StartsWith("71037008"))
                {
                    result.message = "BCM: routine results failed";
                    result.galberaResult = iResponse;
                    return result.galberaResult;
                }

                // A positive reply can still carry a routine error. GetRoutineError maps it
                // through routineErrorCodeForBCM, and any non-zero code stops the EMS part from
                // starting.
                int retCode = GetRoutineError(sendCommand, hexaResult.hexaString, out errorReason, EcuType.BCM);
                if (retCode != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.galberaResult = retCode;
                    result.message = errorReason;
                    return result.galberaResult;
                }
                // Only reached when retCode is zero, so the success code is kept in the result
                // before security access is switched to the EMS.
                result.galberaResult = retCode;


                // set EMS seed-key algorithm
                result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength),
                                                    immoConf.EMS.SAConf.strSeedCommand,
                                                    immoConf.EMS.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                // The following requests go to the EMS, so security access is configured with the
                // EMS settings from immoConf before the PIN write.
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }


                // write PIN to EMS: MIBENIX 22 is tolerated
                sendCommand = "2EF1A7";
                // sendCommand holds only "2EF1A7", so CheckResponseCompletely is given the request
                // without the PIN. The PIN is appended only to what is actually sent.
                hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand + immoConf.EMS.PINTar, false);
                recMIBENIX = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.WriteData, sendCommand, hexaResult.hexaString);
                // A negative response of exactly "7F2E22" (service 2E rejected with MIBENIX 22) is
                // accepted as success, so the PIN write only fails on other errors. Any other
                // negative code, or a positive reply not starting with "6EF1A7", aborts the sync.
                if ((recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR || !hexaResult.hexaString.StartsWith("6EF1A7")) && hexaResult.hexaString != "7F2E22")
                {
                    // Trace: reply "6EF1A7" with no error code passes. Reply "7F2E22" passes
                    // whatever recMIBENIX holds. Reply "7F2E31" fails, and iResponse is stored and
                    // returned.
                    result.message = "EMS: write PIN failed";
                    result.galberaResult = iResponse;
                    return result.galberaResult;
                }


                // set BCM seed-key algorithm
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                   "zhb", 785233285u,
                                                   Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                   immoConf.BCM.SAConf.strSeedCommand,
                                                   immoConf.BCM.SAConf.strKeyCommand,
                                                   Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    // Unlike the first BCM seed-key step, a failure here returns the
                    // SendCmdStep.SeedKeyBCM value instead of the middleware's code.
                    result.galberaResult = (int)SendCmdStep.SeedKeyBCM;
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }


                // teach cipher key
                sendCommand = "31017007";
                // The teach routine is started with the BCM PIN appended. Only the transport/MIBENIX
                // result is checked here, not the reply text.
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand + immoConf.BCM.PINTar, false);
                recMIBENIX = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.NxMBcmTeachCipherKey, sendCommand, hexaResult.hexaString);
                // Example with PIN "0A0B": "310170070A0B" is sent, while CheckResponseCompletely
                // is labelled with "31017007" alone.
                if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "BCM: teach cipher key to EMS failed";
                    result.galberaResult = iResponse;
                    return result.galberaResult;
                }


                // The pause gives the BCM time after starting the teach routine before the EMS is
                // asked to learn.
                Thread.Sleep(500);

                // ems learning cipher key
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    // When IsEUOr1788 is false, routine FF06 is started on the EMS. When it is
                    // true, AE06 is started instead. Both append the EMS PIN and share the same
                    // step value and message, so only the routine id differs.
                    sendCommand = "3101FF06" + immoConf.EMS.PINTar;
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand, false);
                    recMIBENIX = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.M56EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = iResponse;
                        return result.galberaResult;
                    }
                }
                else
                {
                    // As in the other branch, only the transport code is tested. The reply text is
                    // not compared.
                    sendCommand = "3101AE06" + immoConf.EMS.PINTar;
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand, false);
                    recMIBENIX = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.M56EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = iResponse;
                        return result.galberaResult;
                    }
                }


                // EMS save
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    // The save step uses fixed security settings rather than immoConf: seed length
                    // 4, seed request "2701", key send "2702" and algorithm number 2. It runs only
                    // when IsEUOr1788 is false, so the AE variants skip both this setup and
                    // routine FFFB.
                    result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                                                  "zhb", 785233285u,
                                                  4,
                                                  "2701",
                                                  "2702",
                                                  2);
                    if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.galberaResult = (int)SendCmdStep.SeedKeyBCM;
                        result.message = "EMS: seed-key failed";
                        return result.galberaResult;
                    }
                    // Routine FFFB is started with no parameters. No results request follows, so
                    // only the start reply is checked before the method moves back to the BCM.
                    sendCommand = "3101FFFB";
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand, false);
                    recMIBENIX = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.WriteData, sendCommand, hexaResult.hexaString);
                    if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.message = "EMS: save";
                        result.galberaResult = iResponse;
                        // Returns iResponse directly. This matches result.galberaResult, which was
                        // just set to the same value.
                        return iResponse;
                    }
                }

                // seed key bcm
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                    immoConf.BCM.SAConf.strSeedCommand,
                                                    immoConf.BCM.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // Security access is set for the BCM again after the EMS requests. A failure
                // returns the SeedKeyBCM step value, as at the earlier BCM re-configuration.
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.galberaResult = (int)SendCmdStep.SeedKeyBCM;
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }


                // The final status request for routine 7007 decides the method's return value. It
                // does not return early, so execution falls through to the single return below.
                sendCommand = "31037007";
                // Example: a reply of "71037007" followed by status bytes passes the transport
                // check and goes to GetRoutineError. Unlike the 7008 results check, this step
                // applies no StartsWith test.
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                recMIBENIX = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.NxMBcmTeachCipherKeyRoutine, sendCommand, hexaResult.hexaString);
                if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.galberaResult = iResponse;
                    result.message = "BCM: request routine results to BCM failed";
                }
                else
                {
                    int routineError = GetRoutineError(sendCommand, hexaResult.hexaString, out errorReason, EcuType.BCM);
                    if (routineError != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.galberaResult = routineError;
                        result.message = errorReason;
                    }
                    else
                    {
                        // At this point routineError equals GALBERA_NO_ERROR, so the method
                        // reports success.
                        result.galberaResult = routineError;
                    }
                }

                // The message is set only on failure. On success, result.message keeps whatever
                // the last BCM seed-key call left in it.
                return result.galberaResult;
            }
            catch (Exception ex)
            {
                // Any exception thrown inside the try ends here, whether from a Convert.ToInt32 or
                // a middleware call. The finally block still runs after this return.
                result.message = "General Error";
                result.galberaResult = (int)GALBERAResultCode.GALBERA_NOT_SURE_ERROR;
                return result.galberaResult;
            }
            finally
            {
                // The EMS is ended before the BCM, the reverse of the begin order. The outcomes of
                // both end calls are discarded and do not change the returned code.
                MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
        }

        /// <summary>
        /// Sync path BNEO. The BCM gets its PIN and learns the cipher key (7006) while the EMS
        /// teaches it. After 7006 reports success, routine 7008 is started and checked.
        /// </summary>
        public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            // The two transactions are set up as in BNEN: BCM first, then EMS, and the BCM is
            // ended here if the EMS begin fails.
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
            {   
                return result.galberaResult;
            }


            result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
            if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
            {
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                return result.galberaResult;
            }

            try
            {
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                    immoConf.BCM.SAConf.strSeedCommand,
                                                    immoConf.BCM.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // On failure the middleware's code is returned with a BCM seed-key message. Any
                // message from the begin calls has already been replaced.
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                string sendCommand = String.Empty;
                int recMIBENIX = 0;
                int iResponse = 0;
                GALBERAHexaResult hexaResult;
                string errorReason = string.Empty;


                // set pin
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, (int)SendCmdStep.SetPinBCM, "BCM: writing PIN failed"))
                {
                    // SendCmd gets the SetPinBCM step value here, where BNEN passes WriteData for
                    // the same request.
                    return result.galberaResult;
                }


                // lock
                MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", false);
                // The read of CF10 above is sent directly and its reply is not examined. The
                // one-second pause then runs before routine 7006 starts.
                Thread.Sleep(1000);


                // BCM learn cipher key
                sendCommand = "31017006" + immoConf.BCM.PINTar;
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                recMIBENIX = hexaResult.galberaResult;
                // Example with PIN "0A0B": "310170060A0B" starts routine 7006 on the BCM.
                CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.MCUTeachCipherKeyRoutine, sendCommand, hexaResult.hexaString);
                // The reply must be exactly "71017006". Any extra status bytes make this step fail
                // even when no MIBENIX was reported.
                if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR || hexaResult.hexaString != "71017006")
                {
                    result.message = "BCM: BCM learn cipher key failed";
                    result.galberaResult = iResponse;
                    return result.galberaResult;
                }


                // set EMS seed-key algorithm
                result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength),
                                                    immoConf.EMS.SAConf.strSeedCommand,
                                                    immoConf.EMS.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }


                // write PIN to EMS
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    // In this path no write to identifier F1A7 is sent. The EMS instead starts
                    // routine FF07 or AE07, chosen by IsEUOr1788, each with the EMS PIN appended.
                    sendCommand = "3101FF07";
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand + immoConf.EMS.PINTar, false);
                    recMIBENIX = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.message = "EMS: teach cipher key to BCM failed";
                        result.galberaResult = iResponse;
                        return result.galberaResult;
                    }
                }
                else
                {
                    sendCommand = "3101AE07";
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand + immoConf.EMS.PINTar, false);
                    recMIBENIX = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    // The AE branch also requires the reply to equal "7101AE07". The FF branch
                    // above accepts any reply whose code passes the check.
                    if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR || hexaResult.hexaString != "7101AE07")
                    {
                        result.message = "EMS: teach cipher key to BCM failed";
                        result.galberaResult = iResponse;
                        return result.galberaResult;
                    }
                }

                // The pause comes after the EMS request and before security access switches back
                // to the BCM to read the 7006 results.
                Thread.Sleep(500);


                // set BCM seed-key algorithm
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                   "zhb", 785233285u,
                                                   Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                   immoConf.BCM.SAConf.strSeedCommand,
                                                   immoConf.BCM.SAConf.strKeyCommand,
                                                   Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    // A failure here returns the middleware's code, whereas BNEN's later BCM
                    // seed-key steps return the SeedKeyBCM step value.
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }


                // wait for learning
                sendCommand = "31037006";
                // The 7006 results are requested once. The outcome is stored but the method does
                // not return yet, because the 7008 block below depends on it.
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                recMIBENIX = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.galberaResult = iResponse;
                    result.message = "BCM: request routine results to BCM failed";
                }
                else
                {
                    int routineError = GetRoutineError(sendCommand, hexaResult.hexaString, out errorReason, EcuType.BCM);
                    if (routineError != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.galberaResult = routineError;
                        result.message = errorReason;
                    }
                    else
                    {
                        result.galberaResult = routineError;
                    }
                }

                // Both 7008 requests are sent whenever 7006 succeeded. A failure in the first does
                // not skip the second, and the later result overwrites the earlier code and
                // message.
                if (result.galberaResult == (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    // Routine 7008 is started with the BCM PIN, as in BNEN's unlock step, but here
                    // only after 7006 has reported success.
                    sendCommand = "31017008" + immoConf.BCM.PINTar;
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                    recMIBENIX = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.galberaResult = iResponse;
                        result.message = "lock BCM failed";
                    }

                    sendCommand = "31037008";
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                    recMIBENIX = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMIBENIX, out iResponse, (int)SendCmdStep.EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    if (recMIBENIX != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.galberaResult = iResponse;
                        result.message = "BCM: request routine results failed";
                    }
                    else
                    {
                        int routineError = GetRoutineError(sendCommand, hexaResult.hexaString, out errorReason, EcuType.BCM);
                        if (routineError != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                        {
                            result.galberaResult = routineError;
                            result.message = errorReason;
                        }
                        else
                        {
                            result.galberaResult = routineError;
                        }
                    }
                }

                // If 7006 did not report success, its code and message are returned, and 7008 is
                // never started.
                return result.galberaResult;
            }
            catch (Exception ex)
            {
                result.message = "General Error";
                result.galberaResult = (int)GALBERAResultCode.GALBERA_NOT_SURE_ERROR;
                return result.galberaResult;
            }
            finally
            {
                // The end order matches BNEN: EMS first, then BCM.
                MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
        }

        /// <summary>
        /// Sync path BOEN. The BCM teaches the key (7007) and its result is checked. Then the EMS
        /// gets its PIN, the BCM teaches again, the EMS learns, an optional EMS save follows, and
        /// the final 7007 status is read.
        /// </summary>
        public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
            {   
                return result.galberaResult;
            }

            result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
            if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
            {
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                return result.galberaResult;
            }

            try
            {
                string sendCommand = string.Empty;
                // These start at -1 rather than zero, so an unset value is never mistaken for
                // GALBERA_NO_ERROR.
                int recMibenix = -1;
                int iResponse = -1;
                string errorReason = string.Empty;

                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                   "zhb", 785233285u,
                                                   Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                   immoConf.BCM.SAConf.strSeedCommand,
                                                   immoConf.BCM.SAConf.strKeyCommand,
                                                   Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // On failure the middleware's code is kept and only the message is set, before any
                // BCM request is sent.
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                // BCM routine teach cipher key
                sendCommand = "31017007" + immoConf.BCM.PINTar;
                // The PIN is part of sendCommand here, so CheckResponseCompletely gets the full
                // request, for example "310170070A0B" for PIN "0A0B".
                GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                recMibenix = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.MCUTeachCipherKey, sendCommand, hexaResult.hexaString);
                if (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR || hexaResult.hexaString != "71017007")
                {
                    result.message = "BCM: teach cipher key to MCU failed";
                    result.galberaResult = iResponse;
                    return result.galberaResult;
                }


                // A three-second wait before polling, longer than the other steps, to give the
                // teach routine time to finish before results are requested.
                Thread.Sleep(3000);


                sendCommand = "31037007";
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                recMibenix = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.MCUTeachCipherKeyRoutine, sendCommand, hexaResult.hexaString);
                // bError starts from the transport code. The reply text is checked only when that
                // code passes, and only after both pass is the routine status mapped.
                bool bError = (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR);
                if (bError)
                {
                    result.galberaResult = iResponse;
                    result.message = "BCM: teach cipher key routine failed";
                }
                else
                {
                    // Here the reply only has to contain "71037007", not start with it. That
                    // tolerates leading bytes, unlike the StartsWith check in BNEN.
                    bError = !hexaResult.hexaString.Contains("71037007");
                }

                if (!bError)
                {
                    // The mapped routine code and its message are copied even on success, so the
                    // message holds whatever GetRoutineError returns for code zero.
                    result.galberaResult = GetRoutineError(sendCommand, hexaResult.hexaString, out errorReason, EcuType.BCM);
                    result.message = errorReason;
                    // bError is recomputed from the mapped code, so a positive reply carrying a
                    // failing routine status still stops the sync before any EMS request is sent.
                    bError = result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR;
                }

                if (bError)
                {
                    return result.galberaResult;
                }


                // set EMS seed-key algorithm
                result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength),
                                                    immoConf.EMS.SAConf.strSeedCommand,
                                                    immoConf.EMS.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                // Security access moves to the EMS for the PIN write that follows.
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }


                // write PIN to EMS
                hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "2EF1A7" + immoConf.EMS.PINTar, false);
                recMibenix = hexaResult.galberaResult;
                // Error reporting for the PIN write is labelled with the previous sendCommand. The
                // value sent here is "2EF1A7" plus the PIN, and the reply must be exactly
                // "6EF1A7".
                CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.MCUTeachCipherKeyToECM, sendCommand, hexaResult.hexaString);
                if (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR || hexaResult.hexaString != "6EF1A7")
                {
                    result.message = "EMS: learning cipher key from BCM failed";
                    result.galberaResult = iResponse;
                    // A "7F2E22" reply fails here because the reply must equal "6EF1A7", unlike
                    // BNEN's PIN write, which accepts it.
                    return result.galberaResult;
                }


                // seed key bcm
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                    immoConf.BCM.SAConf.strSeedCommand,
                                                    immoConf.BCM.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // BCM security access is configured again before routine 7007 is started a second
                // time.
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }


                // BCM teach cipher key to ECM
                sendCommand = "31017007";
                // This is the same routine start as before, but sendCommand holds only "31017007",
                // so the PIN is left out of what CheckResponseCompletely is given. The reply must
                // again equal "71017007".
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand + immoConf.BCM.PINTar, false);
                recMibenix = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.MCUTeachCipherKey, sendCommand, hexaResult.hexaString);
                if (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR || hexaResult.hexaString != "71017007")
                {
                    result.message = "BCM: teach cipher key to EMS failed";
                    result.galberaResult = iResponse;
                    return result.galberaResult;
                }


                // This is the same 500 ms pause BNEN uses between the BCM teach start and the EMS
                // learn request.
                Thread.Sleep(500);


                // ems learning cipher key
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    // The learn step matches BNEN: FF06 or AE06 by IsEUOr1788, with the EMS PIN
                    // appended and only the transport code checked.
                    sendCommand = "3101FF06" + immoConf.EMS.PINTar;
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand, false);
                    recMibenix = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.M56EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    if (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = iResponse;
                        return result.galberaResult;
                    }
                }
                else
                {
                    sendCommand = "3101AE06" + immoConf.EMS.PINTar;
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand, false);
                    recMibenix = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.M56EmsTeachRoutineBefoer, sendCommand, hexaResult.hexaString);
                    if (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = iResponse;
                        return result.galberaResult;
                    }
                }

                // The save is skipped for matching variants, as in BNEN. The pause after it gives
                // the EMS time before the BCM is queried again.
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    // ems save: not wait for process
                    result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                                                    "zhb", 785233285u,
                                                    4,
                                                    "2701",
                                                    "2702",
                                                    2);
                    if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        // The fixed seed-key settings match BNEN's save step, but a failure here
                        // keeps the middleware's code, whereas BNEN returns the SeedKeyBCM value.
                        result.message = "EMS: seed-key failed";
                        return result.galberaResult;
                    }
                    sendCommand = "3101FFFB";
                    hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, sendCommand, false);
                    recMibenix = hexaResult.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.WriteData, sendCommand, hexaResult.hexaString);
                    if (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                    {
                        result.message = "EMS: save";
                        result.galberaResult = iResponse;
                        return iResponse;
                    }

                    Thread.Sleep(500);
                }

                // seed key bcm
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                                                    "zhb", 785233285u,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength),
                                                    immoConf.BCM.SAConf.strSeedCommand,
                                                    immoConf.BCM.SAConf.strKeyCommand,
                                                    Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    // As in BNEN at this point, a failure returns the SeedKeyBCM step value rather
                    // than the middleware's code.
                    result.galberaResult = (int)SendCmdStep.SeedKeyBCM;
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                // wait for teach
                sendCommand = "31037007";
                // This final results request follows the second 7007 start. GetRoutineError is
                // consulted only when the reply contains "71037007", and, as in the first check,
                // the reply need not start with it.
                hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, sendCommand, false);
                recMibenix = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref recMibenix, out iResponse, (int)SendCmdStep.MCUTeachCipherKeyToECM, sendCommand, hexaResult.hexaString);
                if (recMibenix != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    result.message = "BCM: teach cipher key routine failed";
                    result.galberaResult = iResponse;
                }
                else if (hexaResult.hexaString.Contains("71037007"))
                {
                    result.galberaResult = GetRoutineError(sendCommand, hexaResult.hexaString, out errorReason, EcuType.BCM);
                    result.message = errorReason;
                }

                if (result.galberaResult != (int)GALBERAResultCode.GALBERA_NO_ERROR)
                {
                    return result.galberaResult;
                }
                return result.galberaResult;
            }
            catch (Exception ex)
            {
                // Exceptions are handled as in the other two sync routines, and the finally block
                // still ends both transactions after this return.
                result.message = "General Error";
                result.galberaResult = (int)GALBERAResultCode.GALBERA_NOT_SURE_ERROR;
                return result.galberaResult;
            }
            finally
            {
                MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar); 
            }
        }

        /// <summary>
        /// Selects the EMS routine family by exact, case-sensitive name match. Null or empty names
        /// fall back to the FF routines.
        /// </summary>
        private bool IsEUOr1788(string emsName)
        {
            // A true result makes the sync routines use the AE06/AE07 EMS routines and skip the
            // FFFB save. A false result keeps the FF routines and the save.
            if (String.IsNullOrEmpty(emsName))
            {
                return false;
            }
            // Matching is exact, so "ecm_11010900" or a name with a trailing space returns false.
            if (emsName == "ECM_11010900" || emsName == "EMS_11029500")
            {
                return true;
            }
            // Both checks return true, so a name matches if it appears in either list.
            if (emsName == "ECM_11015100" || emsName == "EMS_11029600"
                || emsName == "EMS_11029500")
            {
                return true;
            }
            // Any non-empty name not listed above falls through to here and selects the FF
            // routines.
            return false;
        }
    }
}
