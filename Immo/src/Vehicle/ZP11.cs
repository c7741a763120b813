/*
 * Runs three immobilizer synchronisation sequences between a BCM and an EMS through MiddleWare
 * diagnostic requests, each an override of an ImmoBase method. Each sequence reserves the BCM and
 * then the EMS with SAICECUBeginTransaction and sets up security access with GALBERASetSKVConf
 * before protected steps. It then sends a fixed series of hex requests through GALBERAHexa or
 * ImmoHelper.SendCmd, each checked by CheckResponse.CheckResponseCompletely. The first failing
 * step writes its code and message into the ref GALBERAResult and returns, and a finally block
 * releases both ECUs. Routine status replies are decoded by the inherited GetRoutineError, using
 * the BCM table the constructor fills. IsEUOr1788 picks the EMS routine identifiers, AE.. for four
 * EMS names and FF.. for all others.
 */
#region

using System;
using System.Linq;
using VDS.Utils;
using static VDS.Utils.VDSCore;

#endregion

namespace Immo.Vehicle
{
    /// <summary>
    /// Every sequence reports through the ref GALBERAResult. A galberaResult of 0 is treated as
    /// success, and any other value is the code of the step that stopped the sequence.
    /// </summary>
    internal class ZP11 : ImmoBase               
    {
        /// <summary>
        /// Fills the inherited routineErrorCodeForBCM table with integer keys 0, 1 to 4, 11 to 13
        /// and 21 to 22. Key 0 holds the completion text and the other keys hold the numeric
        /// strings exactly as given. Every routine result read in this class calls GetRoutineError
        /// with EcuType.BCM.
        /// </summary>
        public ZP11()
        {
            //刷写后校验例程返回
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
        /// Sequence: the BCM gets its PIN at CF10 and a generated value at CF12, then runs routine
        /// 7008. The EMS gets its PIN at F1A7, and the BCM runs routine 7007 with its PIN. The EMS
        /// then runs FF06 or AE06, and outside the IsEUOr1788 group it saves with FFFB. The BCM's
        /// 7007 result ends the sequence. Every return hands back the same value that is left in
        /// result.galberaResult.
        /// </summary>
        public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {

            //BCM 锁定BCM和EMS
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            // The BCM is reserved first. The EMS is only tried when that reservation succeeded, so
            // a BCM failure leaves result holding the BCM reply.
            if (result.galberaResult == 0)
            {
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult != 0)
                {
                    // Releases the BCM again when the EMS reservation fails, so no ECU stays held.
                    // The return value of this call is discarded, and result keeps the EMS failure
                    // code.
                    MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                }
            }

            // This return comes before the try, so the finally block does not run for it. No ECU
            // is held at this point.
            if (result.galberaResult != 0)
            {
                return result.galberaResult;
            }
            // From here on, every return and every exception passes through the finally block,
            // which ends the EMS transaction and then the BCM one.
            try
            {
                //设置BCM的seed-key算法
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // Security access must be configured before any protected write. A failure returns
                // the code from GALBERASetSKVConf unchanged.
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                //BCM写入PIN码
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, 0x24,
                    "BCM: writing PIN failed"))
                {
                    // SendCmd is given 2E CF10 followed by the BCM PIN, which is a UDS
                    // WriteDataByIdentifier request, together with step code 0x24. On a false
                    // return, the method returns whatever result.galberaResult holds.
                    return result.galberaResult;
                }

                // 22 CF10 is a UDS ReadDataByIdentifier request for the identifier just written.
                // It goes through SendCmd with the same 0x24 code, and only its success or failure
                // is used here.
                string strLockCommand = "22CF10";
                //BCM锁PIN                                          
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strLockCommand, result, 0x24,
                    "BCM: lock failed"))
                {
                    return result.galberaResult;
                }

                //BCM写入cipher key code                                                  
                if (
                    !ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF12" + ImmoHelper.GetImmoRandString(16),
                        result, 0x24, "BCM: writing CIPHER KEY failed"))
                {
                    // The value from GetImmoRandString(16) is appended directly to 2ECF12 and not
                    // kept in a variable, so no later step in this method can refer to it.
                    return result.galberaResult;
                }

                //BCM锁定cipher key code       
                strLockCommand = "22CF12";
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strLockCommand, result, 0x24,
                    "BCM: lock failed"))
                {
                    // Reads back CF12 the same way as CF10, reusing strLockCommand.
                    return result.galberaResult;
                }

                //BCM例程：启动 Routine Control(0x3101+7008+pincode)                   
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017008" + immoConf.BCM.PINTar, result, 0x26, "BCM: lock failed"))
                {
                    // 31 01 is the UDS RoutineControl startRoutine request; here it starts routine
                    // 7008 with the BCM PIN appended, and a failure uses step code 0x26.
                    return result.galberaResult;
                }

                //BCM发送 Routine Results(0x3103+7008)  
                string strSetCommand = "31037008";
                // Routine results are read with GALBERAHexa directly rather than SendCmd, because the
                // raw reply is needed for the prefix check and the status decode.
                GALBERAHexaResult reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand,
                    false);
                // iResult starts as the transport code and is passed by ref. After
                // CheckResponseCompletely, 0 means the reply passed, and outVal is the code this
                // method reports when it did not.
                int iResult = reply.galberaResult;
                int outVal;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x27, strSetCommand,
                    reply.hexaString);
                // 71 03 7008 is the positive reply to 31 03 7008, because UDS adds 0x40 to the
                // service byte. A reply that passes CheckResponseCompletely but starts with
                // anything else still fails, with outVal as the code.
                if (iResult != 0 || !reply.hexaString.StartsWith("71037008"))
                {
                    result.message = "BCM: routine results failed";
                    result.galberaResult = outVal;
                    return result.galberaResult;
                }
                string strError;
                // A non-zero value from GetRoutineError becomes the returned code, with its error
                // text as the message. A return of 0 lets the sequence go on to the EMS.
                int iRoutine = GetRoutineError(strSetCommand, reply.hexaString, out strError, EcuType.BCM);
                if (iRoutine != 0)
                {
                    result.galberaResult = iRoutine;
                    result.message = strError;
                    return result.galberaResult;
                }

                //BCM获取完routine后返回结果0  
                result.galberaResult = iRoutine;

                //EMS: set seed-key algorithm and seed-key committing
                result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb",
                    0x2ECDB585, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand,
                    immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                // The EMS security access here uses the per-ECU SAConf values. The "zhb" name and
                // the constant are the same on every SetSKVConf call in this class, and a failure
                // returns the SetSKVConf code.
                if (result.galberaResult != 0)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }
                //EMS 写入PIN码 
                strSetCommand = "2EF1A7";

                // The request sent carries the EMS PIN after 2EF1A7, but CheckResponseCompletely
                // is given only the 2EF1A7 prefix, with step code 0x24.
                reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strSetCommand + immoConf.EMS.PINTar, false);
                iResult = reply.galberaResult;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x24, strSetCommand, reply.hexaString);
                // Success is a reply starting with 6EF1A7. The exact reply 7F2E22 is also let
                // through whatever iResult says; it is a UDS negative response to service 2E with
                // code 22, conditions not correct. Example: the reply 7F2E22 fails the prefix
                // test, matches the next test, and the sequence goes on to the BCM seed-key step
                // with result unchanged.
                if (iResult != 0 || !reply.hexaString.StartsWith("6EF1A7"))
                {
                    if (reply.hexaString != "7F2E22")
                    {
                        result.message = "EMS: write PIN failed";
                        result.galberaResult = outVal;
                        return result.galberaResult;
                    }

                }
                //BCM configure seed-key
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    // Unlike the first seed-key step, this failure reports the fixed code 0x23
                    // instead of the code from GALBERASetSKVConf.
                    result.galberaResult = 0x23;
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }


                //发送to send BCM cipher key routine Routine Control(0x3101+7007+pincode)

                strSetCommand = "31017007";
                // Starts BCM routine 7007 with the BCM PIN and step code 0x2c. Only the
                // CheckResponseCompletely outcome decides this step, and the reply text is not
                // compared.
                reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand + immoConf.BCM.PINTar, false);
                iResult = reply.galberaResult;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x2c, strSetCommand, reply.hexaString);
                if (iResult != 0)
                {
                    result.message = "BCM: teach cipher key to EMS failed";
                    result.galberaResult = outVal;
                    return result.galberaResult;
                }
                // Blocks the calling thread for 500 ms between the BCM 7007 start and the EMS
                // learning request.
                System.Threading.Thread.Sleep(500);

                // The EMS name selects the routine: FF06 for most names, and AE06 for the four
                // names IsEUOr1788 accepts. Both branches append the EMS PIN, use step code 0x2b,
                // check only iResult and report the same message.
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    strSetCommand = "3101FF06" + immoConf.EMS.PINTar;

                    reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x2b, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = outVal;
                        return result.galberaResult;
                    }
                }
                else //EU&1788                                                              
                {
                    strSetCommand = "3101AE06" + immoConf.EMS.PINTar;
                    reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x2b, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = outVal;
                        return result.galberaResult;
                    }
                }
                //EMS seed-key configuration 
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    // Runs only outside the IsEUOr1788 group; for those names the sequence goes
                    // straight back to the BCM. Security access is set up with fixed values here
                    // instead of the EMS SAConf: seed length 4, the UDS SecurityAccess requests
                    // 2701 and 2702, and algorithm 2. A failure reports 0x23.
                    result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585,
                        4, "2701", "2702", 2);
                    if (result.galberaResult != 0)
                    {
                        result.galberaResult = 0x23;
                        result.message = "EMS: seed-key failed";
                        return result.galberaResult;
                    }

                    //EMS save learned cipher key Routine Control(0x3101+FFFB)         
                    strSetCommand = "3101FFFB";
                    // 3101FFFB is sent without a PIN. A failure returns outVal directly, which is
                    // the value just stored in result.galberaResult.
                    reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x24, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.message = "EMS: save";
                        result.galberaResult = outVal;
                        return outVal;
                    }                 
                }

                //BCM configure seed-key
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // BCM security access is set up again here, as it is before every BCM step that
                // follows EMS traffic in this method. A failure reports the fixed code 0x23.
                if (result.galberaResult != 0)
                {
                    result.galberaResult = 0x23;
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }
                //BCM request routine result Routine Control(0x3103+7007)    
                strSetCommand = "31037007";
                // The final 7007 result read decides the outcome of the whole flow. A non-zero
                // routine status sets both the code and the message, while status 0 leaves
                // galberaResult at 0.
                reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand, false);
                iResult = reply.galberaResult;
                // Step code 0x2d. Unlike the 7008 result read, no reply prefix is checked before
                // GetRoutineError decodes the status.
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x2d, strSetCommand, reply.hexaString);
                if (iResult != 0)
                {
                    result.message = "BCM: request routine results to BCM failed";
                    result.galberaResult = outVal;
                   return outVal;
                }
                // Both branches store iRoutine, so result.galberaResult ends as the decoded
                // status. The sequence then leaves the try normally and returns that status after
                // the finally releases both ECUs.
                iRoutine = GetRoutineError(strSetCommand, reply.hexaString, out strError, EcuType.BCM);
                if (iRoutine != 0)
                {
                    result.galberaResult = iRoutine;
                    result.message = strError;
                }
                else
                {
                    result.galberaResult = iRoutine;
                }                              
            }
            catch (Exception)
            {
                // Any exception thrown inside the try becomes code 1 with the message "General
                // Error", and the finally still releases both ECUs.
                result.message = "General Error";
                result.galberaResult = 1;
                return result.galberaResult;
            }
            finally
            {

                // The EMS is ended before the BCM, the reverse of the order in which they were
                // reserved. The return values of both calls are discarded, so they never change
                // result.
                MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
            // Reached only when the try ran to its end; the value is the decoded status of the
            // final 7007 read.
            return result.galberaResult;
        }

        /// <summary>
        /// Sequence: write the BCM PIN and read CF10 back, have the EMS run FF07 or AE07 with its
        /// PIN, then have the BCM run 7006 with its PIN and read the result. Only when that status
        /// is 0 does the BCM run and check 7008. Here the EMS gets no F1A7 PIN write and no FFFB
        /// save.
        /// </summary>
        public override int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            //BCM 锁定BCM和EMS
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            // Same reservation pattern as SyncRoutineBNEN: the BCM is reserved first, it is
            // released again if the EMS reservation fails, and the method returns before the try
            // when either fails.
            if (result.galberaResult == 0)
            {
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult != 0)
                {
                    MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                }
            }

            if (result.galberaResult != 0)
            {
                return result.galberaResult;
            }
            try
            {
                //设置BCM的seed-key算法
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                //BCM写入PIN码
                string strPINCommand = "2ECF10" + immoConf.BCM.PINTar;
                // The PIN write uses step code 0x31 here, where SyncRoutineBNEN uses 0x24.
                if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strPINCommand, result, 0x31,
                    "BCM: writing PIN failed"))
                {
                    return result.galberaResult;
                }

                //bcm lock
                string ClockCommand = "22CF10";
                // The 22CF10 read goes straight to GALBERAHexa and its reply is discarded, so this
                // step cannot stop the sequence. The 1000 ms sleep after it blocks the calling
                // thread.
                MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, ClockCommand, false);

                System.Threading.Thread.Sleep(1000);
                //EMS: set seed-key and seed-key committing ems配置不变
                result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb",
                    0x2ECDB585, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand,
                    immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }
                //EMS发送 teach cipher key routine Routine Control(0x3101+FF07+pincode),写入pincode
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    string strSetCommand = "3101FF07";
                    // For names outside the IsEUOr1788 group, CheckResponseCompletely alone
                    // decides this step, with step code 0x28, and the reply text is not compared.
                    GALBERAHexaResult reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                        strSetCommand + immoConf.EMS.PINTar, false);
                    int iResult = reply.galberaResult;
                    int outVal;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x28, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.message = "EMS: teach cipher key to BCM failed";
                        result.galberaResult = outVal;
                        return result.galberaResult;
                    }
                }
                else //EU&1788发送 teach cipher key routine Routine Control(0x3101+AE07+pincode)
                {
                    string strSetCommand = "3101AE07";
                    GALBERAHexaResult reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                        strSetCommand + immoConf.EMS.PINTar, false);
                    int iResult = reply.galberaResult;
                    int outVal;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x28, strSetCommand,
                        reply.hexaString);
                    // The AE07 path needs the exact reply 7101AE07, so a reply with any bytes
                    // after the routine identifier fails even when iResult is 0.
                    if (iResult != 0 || reply.hexaString != "7101AE07")
                    {
                        result.message = "EMS: teach cipher key to BCM failed";
                        result.galberaResult = outVal;
                        return result.galberaResult;
                    }
                }
                //BCM EMS配置不变;         
                System.Threading.Thread.Sleep(500);

                // BCM security access is set up again after the EMS request. In this method a
                // failure returns the SetSKVConf code, not 0x23.
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }
                { // own scope: the EMS branches above declare the same four locals
                //BCM learn cipher key Routine Control(0x3101+7006+pincode)
                string strSetCommand = "31017006" + immoConf.BCM.PINTar;
                GALBERAHexaResult reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand,
                    false);
                int iResult = reply.galberaResult;
                int outVal;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 4, strSetCommand,
                    reply.hexaString);
                // Starting the 7006 learning routine needs the exact reply 71017006, checked with
                // step code 4.
                if (iResult != 0 || reply.hexaString != "71017006")
                {
                    result.message = "BCM: BCM learn cipher key failed";
                    result.galberaResult = outVal;
                    return result.galberaResult;
                }
                //request routine results to BCM //check learn result success
                strSetCommand = "31037006";
                // Reads the result of routine 7006 with step code 0x28, and no reply prefix is
                // checked before decoding.
                reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand, false);
                iResult = reply.galberaResult;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x28, strSetCommand,
                    reply.hexaString);
                string strError;
                // From here on, failures do not return early. The code and message are stored in
                // result, and the sequence reaches the normal return after the finally.
                if (iResult != 0)
                {
                    result.galberaResult = outVal;
                    result.message = "BCM: request routine results to BCM failed";
                }
                else
                {
                    int iRoutine = GetRoutineError(strSetCommand, reply.hexaString, out strError, EcuType.BCM);
                    if (iRoutine != 0)
                    {
                        result.galberaResult = iRoutine;
                        result.message = strError;
                    }
                    else
                    {
                        result.galberaResult = iRoutine;
                    }
                }
                // 7008 runs only when the 7006 result left galberaResult at 0. Example: if
                // GetRoutineError returns 0, the 7008 start and its result read follow; if it
                // returns a non-zero status, that status is returned and the BCM is never sent
                // 7008.
                if (result.galberaResult == 0)
                {
                    //lock bcm
                    strSetCommand = "31017008" + immoConf.BCM.PINTar;
                    reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x28, strSetCommand,
                        reply.hexaString);
                    // A failed 7008 start is recorded, but the results request below still runs,
                    // and its outcome replaces galberaResult.
                    if (iResult != 0)
                    {
                        result.galberaResult = outVal;
                        result.message = "lock BCM failed";
                    }

                    //request routine results to BCM
                    strSetCommand = "31037008";
                    reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x28, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.galberaResult = outVal;
                        result.message = "BCM: request routine results failed";
                    }
                    else
                    {
                        // The decoded 7008 status becomes the final galberaResult; a non-zero
                        // status also replaces the message with its error text.
                        int iRoutine = GetRoutineError(strSetCommand, reply.hexaString, out strError, EcuType.BCM);
                        if (iRoutine != 0)
                        {
                            result.galberaResult = iRoutine;
                            result.message = strError;
                        }
                        else
                        {
                            result.galberaResult = iRoutine;
                        }
                    }
                }
                } // end of the scope opened for the learn and lock steps
            }

            catch (Exception)
            {
                // Any exception thrown inside the try becomes code 1 with the message "General
                // Error", and the finally still releases both ECUs.
                result.message = "General Error";
                result.galberaResult = 1;
                return result.galberaResult;
            }
            finally
            {

                // The EMS is released before the BCM, and the return values of both calls are
                // discarded.
                MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);

                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
            // Reached after the try finishes without an early return. The value is the 7006
            // result, or the 7008 result when that step ran.
            return result.galberaResult;
        }


        /// <summary>
        /// Sequence: the BCM runs 7007 with its PIN and its result is checked, then the EMS PIN is
        /// written to F1A7 and the BCM runs 7007 a second time. The EMS then runs FF06 or AE06, and
        /// outside the IsEUOr1788 group it saves with FFFB. A second 7007 result read ends the
        /// sequence. Every return hands back the value left in result.galberaResult.
        /// </summary>
        public override int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            //BCM 锁定BCM和EMS
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult == 0)
            {
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult != 0)
                {
                    MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                }
            }

            if (result.galberaResult != 0)
            {
                return result.galberaResult;
            }
            try
            {
                //设置BCM的seed-key算法
                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                //BCM发送to send MCU cipher key routine Routine Control(0x3101+7007+pincode)                     
                //仅仅只学EMS


                string strSetCommand = "31017007" + immoConf.BCM.PINTar;
                GALBERAHexaResult reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand,
                    false);
                int iResult = reply.galberaResult;
                int outVal;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 7, strSetCommand,
                    reply.hexaString);
                // The 7007 start needs the exact reply 71017007, checked with step code 7. A reply
                // with extra bytes fails even when iResult is 0.
                if (iResult != 0 || reply.hexaString != "71017007")
                {
                    result.message = "BCM: teach cipher key to MCU failed";
                    result.galberaResult = outVal;
                    return result.galberaResult;

                }

                // Blocks the calling thread for 3000 ms before the first 7007 result read.
                System.Threading.Thread.Sleep(3000);
                //bcm 请求学习结果                                                        
                strSetCommand = "31037007";
                reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand, false);
                iResult = reply.galberaResult;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 4, strSetCommand,
                    reply.hexaString);
                // errorFlag stays true from the first failed check onward. Both the transport
                // check and a missing "71037007" marker set the "teach cipher key routine failed"
                // message.
                bool errorFlag = iResult != 0;

                string strError = string.Empty;
                if (!errorFlag)
                {
                    errorFlag = !reply.hexaString.Contains("71037007");
                    if (errorFlag)
                    {
                        // A reply without the marker reports the fixed code 4, not outVal.
                        result.galberaResult = 4;
                        result.message = "BCM: teach cipher key routine failed";
                    }
                }
                else
                {

                    result.galberaResult = outVal;
                    result.message = "BCM: teach cipher key routine failed";
                }
                if (!errorFlag)
                {
                    // When the marker is present, the decoded status becomes the code and its text
                    // becomes the message; a non-zero status sets errorFlag. Example: iResult is
                    // 0, the reply contains 71037007 and the status is 0, so errorFlag stays false
                    // and the EMS steps follow.
                    result.galberaResult = GetRoutineError(strSetCommand, reply.hexaString, out strError, EcuType.BCM);
                    result.message = strError;
                    errorFlag = result.galberaResult != 0;
                }
                if (errorFlag)
                {
                    return result.galberaResult;
                }

                //EMS设置seed-key算法                 
                result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand,
                    immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                // EMS security access uses the per-ECU SAConf values, and a failure returns the
                // SetSKVConf code.
                if (result.galberaResult != 0)
                {
                    result.message = "EMS: seed-key failed";
                    return result.galberaResult;
                }

                //learning cipher key from BCM Write Data by Identifier(0x2EF1A7+pincode)          
                reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar,
                    "2EF1A7" + immoConf.EMS.PINTar, false);
                iResult = reply.galberaResult;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 8, strSetCommand,
                    reply.hexaString);
                // The EMS PIN write needs the exact reply 6EF1A7. Unlike SyncRoutineBNEN, the
                // reply 7F2E22 is not let through here.
                if (iResult != 0 || reply.hexaString != "6EF1A7")
                {
                    result.message = "EMS: learning cipher key from BCM failed";
                    result.galberaResult = outVal;
                    return result.galberaResult;
                }
                //EMS配置不变

                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                // BCM security access is set up again after the EMS write, and a failure returns
                // the SetSKVConf code.
                if (result.galberaResult != 0)
                {
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }
                //BCM发送to send BCM cipher key routine Routine Control(0x3101+7007+pincode)                                        

                strSetCommand = "31017007";
                // The PIN is appended only in the request sent, so CheckResponseCompletely is
                // given plain 31017007 here, while the first 7007 start passed the string with the
                // PIN appended.
                reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar,
                    strSetCommand + immoConf.BCM.PINTar, false);
                iResult = reply.galberaResult;
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 7, strSetCommand,
                    reply.hexaString);
                if (iResult != 0 || reply.hexaString != "71017007")
                {
                    result.message = "BCM: teach cipher key to EMS failed";
                    result.galberaResult = outVal;
                    return result.galberaResult;
                }
                System.Threading.Thread.Sleep(500);

                #region EMS

                // Same EMS routine choice as in SyncRoutineBNEN: FF06 for most names and AE06 for
                // the IsEUOr1788 group, both with the EMS PIN and step code 0x2b.
                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {
                    strSetCommand = "3101FF06" + immoConf.EMS.PINTar;

                    reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x2b, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = outVal;
                        return result.galberaResult;
                    }
                }
                else //EU&1788
                {
                    strSetCommand = "3101AE06" + immoConf.EMS.PINTar;

                    reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x2b, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.message = "ECM: learning cipher key from BCM failed";
                        result.galberaResult = outVal;
                        return result.galberaResult;
                    }
                }
                #endregion
                //ems seed-key configuration

                if (!IsEUOr1788(immoConf.EMS.NameTar))
                {

                    // Security access uses the same fixed values as in SyncRoutineBNEN, but here a
                    // failure returns the SetSKVConf code rather than 0x23.
                    result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 0x2ECDB585,
                        4, "2701", "2702", 2);

                    if (result.galberaResult != 0)
                    {
                        result.message = "EMS: seed-key failed";
                        return result.galberaResult;
                    }


                    //EMS save            
                    strSetCommand = "3101FFFB";

                    reply = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strSetCommand, false);
                    iResult = reply.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 0x24, strSetCommand,
                        reply.hexaString);
                    if (iResult != 0)
                    {
                        result.message = "EMS: save";
                        result.galberaResult = outVal;
                        return outVal;

                    }
                    // This 500 ms pause after the save runs only on the path outside the
                    // IsEUOr1788 group.
                    System.Threading.Thread.Sleep(500);
                }


                //BCM seed-key

                result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 0x2ECDB585,
                    Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand,
                    immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                if (result.galberaResult != 0)
                {
                    // Only this BCM seed-key step in the method reports the fixed code 0x23; the
                    // earlier BCM seed-key failures return the SetSKVConf code.
                    result.galberaResult = 0x23;
                    result.message = "BCM: seed-key failed";
                    return result.galberaResult;
                }

                //BCM request routine result Routine Control(0x3103+7007)       


                strSetCommand = "31037007";
                reply = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strSetCommand, false);
                iResult = reply.galberaResult;
                // The final 7007 read uses step code 8 and the same Contains check as the first
                // 7007 read.
                CheckResponse.CheckResponseCompletely(ref iResult, out outVal, 8, strSetCommand,
                    reply.hexaString);
                if (iResult != 0)
                {
                    result.message = "BCM: teach cipher key routine failed";
                    result.galberaResult = outVal;
                }
                else
                {
                    // If the reply lacks "71037007", the status is not decoded, and the step is
                    // reported as failed.
                    if (reply.hexaString.Contains("71037007"))
                    {
                        result.galberaResult = GetRoutineError(strSetCommand, reply.hexaString, out strError, EcuType.BCM);
                        result.message = strError;
                    }
                    else
                    {
                        // The fixed code 8 is the same value given to CheckResponseCompletely for
                        // this read.
                        result.galberaResult = 8;
                        result.message = "BCM: teach cipher key routine failed";
                    }

                }

                // A non-zero status returns early. The finally runs either way, and with status 0
                // the method returns 0 after it.
                if (result.galberaResult != 0)
                {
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

                MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);

                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }

            return result.galberaResult;
        }

        /// <summary>
        /// Returns true only for the exact, case-sensitive names ECM_11010900, EMS_11029500,
        /// ECM_11015100 and EMS_11029600. Null, empty and every other name return false, which
        /// selects the FF.. routines and the EMS save steps.
        /// </summary>
        bool IsEUOr1788(string emsName)
        {

            if (string.IsNullOrEmpty(emsName))
            {
                return false;
            }
            // EMS_11029500 is already accepted by this first test, so for that name the second
            // test is never reached.
            if (emsName == "ECM_11010900" || emsName == "EMS_11029500")
            {
                return true;
            }
            else if (emsName == "ECM_11015100" || emsName == "EMS_11029600" || emsName == "EMS_11029500")
            {
                return true;
            }
            return false;

        }



    }
}
