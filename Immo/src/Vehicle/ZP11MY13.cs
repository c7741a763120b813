using sidekick_sdk.base_interface;
using System;
using System.Threading;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Immo.Vehicle
{
    internal class ZP11MY13 : ImmoBase
    {
        /// <summary>
        /// Fills the BCM routine status table that GetRoutineError reads for every BCM result check
        /// in this class.
        /// </summary>
        public ZP11MY13()
        {
            // Keys are routine status bytes read from the BCM response. Status 0 is success and
            // the other values map to code strings. A status byte not listed here is handled
            // inside GetRoutineError.
            routineErrorCodeForBCM.Add(0x00, "Routine successfully completed");
            routineErrorCodeForBCM.Add(0x01, "1948");
            routineErrorCodeForBCM.Add(0x02, "1949");
            routineErrorCodeForBCM.Add(0x03, "1950");
            routineErrorCodeForBCM.Add(0x04, "1951");
            // These keys are decimal literals, unlike the hex ones above, so 11 here is 0x0B, not
            // 0x11.
            routineErrorCodeForBCM.Add(11, "1952");
            routineErrorCodeForBCM.Add(12, "1953");
            routineErrorCodeForBCM.Add(13, "1954");
            routineErrorCodeForBCM.Add(21, "1955");
            routineErrorCodeForBCM.Add(22, "1956");
        }

        /// <summary>
        /// BNEN 执行ECM/BCM单边匹配操作
        /// </summary>
        public override int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            // The BCM transaction is opened first and the EMS transaction inside it. A failure to
            // open either leaves its galberaResult in result, which is returned at the end.
            result = MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            if (result.galberaResult == 0)
            {
                result = MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    try
                    {
                        #region BCM PIN teach
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        int retCodeTime, checkSum;
                        GALBERAHexaResult hexaResult;
                        string routineMsg = "";

                        #region BCM: write PIN
                        // SendCmd reports failure by returning false and is given result to fill,
                        // so the return below uses whatever galberaResult it left there.
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, 36, "BCM: writing PIN failed"))
                        {
                            return result.galberaResult;
                        }
                        #endregion

                        #region BCM: lock
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, @"22CF10", result, 36, "BCM: lock failed"))
                        {
                            return result.galberaResult;
                        }
                        #endregion

                        #region BCM: write cipher key
                        // The cipher key is a fresh value from GetImmoRandString(16) on every run.
                        // It is not stored here, so the EMS can only get it through the later
                        // BCM-to-EMS teach routine.
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF12" + ImmoHelper.GetImmoRandString(16), result, 36, "BCM: writing CIPHER KEY failed"))
                        {
                            return result.galberaResult;
                        }
                        #endregion

                        #region BCM: lock
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, @"22CF12", result, 36, "BCM: lock failed"))
                        {
                            return result.galberaResult;
                        }
                        #endregion

                        #region BCM: start routine
                        // Routine 7008 is started with the BCM PIN appended. Its outcome is read
                        // back with 31037008 before the flow goes on.
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017008" + immoConf.BCM.PINTar, result, 38, "BCM: lock failed"))
                        {
                            return result.galberaResult;
                        }

                        // 3103 7008
                        var strRead = "31037008";
                        // The numbers passed to CheckResponseCompletely as the third argument are
                        // the step codes that end up in checkSum, and so in result.galberaResult,
                        // when this step fails.
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 39, strRead, hexaResult.hexaString);
                        // The transport code must be zero and the reply must echo 71037008 before
                        // the routine status byte is mapped through routineErrorCodeForBCM.
                        if (retCodeTime != 0 || !hexaResult.hexaString.StartsWith("71037008"))
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = checkSum;
                            return result.galberaResult;
                        }

                        // A nonzero code from GetRoutineError aborts before any EMS step, so the
                        // EMS is never touched unless the BCM lock routine reported success.
                        int retCode = GetRoutineError(strRead, hexaResult.hexaString, out routineMsg, ImmoBase.EcuType.BCM);
                        if (retCode != 0)
                        {
                            result.galberaResult = retCode;
                            result.message = routineMsg;
                            return result.galberaResult;
                        }
                        result.galberaResult = retCode;
                        #endregion
                        #endregion

                        #region ECM: teach PIN
                        //写ecm的gateway
                        result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        strRead = "2EF1A7";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead + immoConf.EMS.PINTar);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 36, strRead, hexaResult.hexaString);
                        if (retCodeTime != 0 || !hexaResult.hexaString.StartsWith("6EF1A7"))
                        {
                            // A negative response 7F2E22 to the EMS PIN write is let through, and
                            // the flow goes on to the BCM step as if the write had succeeded; any
                            // other response that is not 6EF1A7 aborts.
                            if (hexaResult.hexaString != "7F2E22")
                            {
                                result.message = "EMS: write PIN failed";
                                result.galberaResult = checkSum;
                                return result.galberaResult;
                            }
                        }
                        #endregion
                        #region BCM: teach cipher key to EMS
                        //写bcm的gateway
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            // From this point a failed BCM seed-key reports the fixed code 35
                            // instead of the code returned by GALBERASetSKVConf.
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        strRead = "31017007";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead + immoConf.BCM.PINTar);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 44, strRead, hexaResult.hexaString);
                        if (retCodeTime != 0)
                        {
                            result.message = "BCM: teach cipher key to EMS failed";
                            result.galberaResult = checkSum;
                            return result.galberaResult;
                        }

                        //Thread sleep 500ms
                        Thread.Sleep(500);
                        #endregion

                        #region BCM: ECM learning cipher key from BCM
                        // EMS names matched by IsEUOr1788 use routine AE06 instead of FF06. Both
                        // send the EMS PIN and only check the transport result, not the positive
                        // response text.
                        if (!IsEUOr1788(immoConf.EMS.NameTar))
                        {
                            strRead = "3101FF06" + immoConf.EMS.PINTar;
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 43, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.message = "ECM: learning cipher key from BCM failed";
                                result.galberaResult = checkSum;
                                return result.galberaResult;
                            }
                        }
                        else
                        {
                            strRead = "3101AE06" + immoConf.EMS.PINTar;
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 43, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.message = "ECM: learning cipher key from BCM failed";
                                result.galberaResult = checkSum;
                                return result.galberaResult;
                            }
                        }
                        #endregion

                        #region BCM: ECM save
                        // Only EMS units not matched by IsEUOr1788 get the explicit save routine
                        // FFFB. The others skip straight to reading the BCM results.
                        if (!IsEUOr1788(immoConf.EMS.NameTar))
                        {
                            //写ecm的gateway
                            result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u,
                                4, "2701", "2702", 2);

                            if (result.galberaResult != 0)
                            {
                                result.galberaResult = 35;
                                result.message = "EMS: seed-key failed";
                                return result.galberaResult;
                            }

                            strRead = "3101FFFB";
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 36, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.message = "EMS: save";
                                result.galberaResult = checkSum;
                                return checkSum;
                            }
                        }
                        #endregion

                        #region BCM: request routine results to BCM
                        //写bcm的gateway
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        strRead = "31037007";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 45, strRead, hexaResult.hexaString);
                        if (retCodeTime != 0)
                        {
                            result.message = "BCM: request routine results to BCM failed";
                            result.galberaResult = checkSum;
                            return checkSum;
                        }

                        // The final outcome of the BNEN flow comes from the BCM 7007 routine
                        // status. A nonzero status is returned with its mapped message and is not
                        // thrown.
                        retCode = GetRoutineError(strRead, hexaResult.hexaString, out routineMsg, ImmoBase.EcuType.BCM);
                        if (retCode != 0)
                        {
                            result.galberaResult = retCode;
                            result.message = routineMsg;
                        }
                        else
                        {
                            result.galberaResult = retCode;
                        }
                        #endregion
                    }
                    catch (Exception)
                    {
                        result.message = "General Error";
                        // Any exception from the middleware or from Convert.ToInt32 on the SAConf
                        // values becomes the fixed code 1 with a generic message. The original
                        // exception is dropped.
                        result.galberaResult = 1;
                        return result.galberaResult;
                    }
                    finally
                    {
                        // Both transactions opened above are closed here on every exit from the
                        // try block, including the early returns and the catch, with EMS closed
                        // before BCM.
                        MiddleWare.SAICECUEndTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                        MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
                    }
                }
                // This closes the BCM transaction when the EMS transaction could not be opened.
                // After a completed try block it runs as well, so BCM is ended a second time on
                // that path.
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
            return result.galberaResult;
        }

        /// <summary>
        /// BNEO 执行ECM/BCM单边匹配操作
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
                        #region BCM: teach PIN
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string strRead, routineMsg = "";
                        int retCodeTime, retCode;
                        int checkSum;
                        GALBERAHexaResult hexaResult;

                        //写BCM的PIN码到BCM中
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, result, 49, "BCM: writing PIN failed"))
                        {
                            return result.galberaResult;
                        }

                        //请求解锁
                        MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10");
                        Thread.Sleep(1000);

                        //1017006
                        strRead = "31017006" + immoConf.BCM.PINTar;
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 04, strRead, hexaResult.hexaString);
                        // An exact match is required here, so a positive response with any extra
                        // bytes after 71017006 counts as failure.
                        if (retCodeTime != 0 || hexaResult.hexaString != "71017006")
                        {
                            result.message = "BCM: BCM learn cipher key failed";
                            result.galberaResult = checkSum;
                            return result.galberaResult;
                        }
                        #endregion

                        #region EMS: learn from BCM
                        //写ecm的gateway
                        result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        if (!IsEUOr1788(immoConf.EMS.NameTar))
                        {
                            //ecm learn from bcm
                            strRead = "3101FF07";
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead + immoConf.EMS.PINTar);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 40, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.message = "EMS: teach cipher key to BCM failed";
                                result.galberaResult = checkSum;
                                return result.galberaResult;
                            }
                        }
                        else
                        {
                            strRead = "3101AE07";
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead + immoConf.EMS.PINTar);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 40, strRead, hexaResult.hexaString);
                            // Only the IsEUOr1788 branch also checks for the exact positive
                            // response 7101AE07. The FF07 branch accepts any reply whose transport
                            // code passes.
                            if (retCodeTime != 0 || hexaResult.hexaString != "7101AE07")
                            {
                                result.message = "EMS: teach cipher key to BCM failed";
                                result.galberaResult = checkSum;
                                return result.galberaResult;
                            }
                        }
                        //Thread sleep 500ms
                        Thread.Sleep(500);
                        #endregion

                        #region BCM: request routine results to BCM
                        //写bcm的gateway
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        //读取routine
                        strRead = "31037006";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 40, strRead, hexaResult.hexaString);
                        // A failure when reading the results is recorded but does not return. The
                        // lock section below is skipped because galberaResult is no longer zero.
                        if (retCodeTime != 0)
                        {
                            result.galberaResult = checkSum;
                            result.message = "BCM: request routine results to BCM failed";
                        }
                        else
                        {
                            retCode = GetRoutineError(strRead, hexaResult.hexaString, out routineMsg, ImmoBase.EcuType.BCM);
                            if (retCode != 0)
                            {
                                result.galberaResult = retCode;
                                result.message = routineMsg;
                            }
                            else
                            {
                                result.galberaResult = retCode;
                            }
                        }
                        #endregion

                        #region BCM: lock
                        // Locking with routine 7008 runs only when the 7006 results were clean.
                        // Its outcome overwrites result, so the method reports the lock status.
                        if (result.galberaResult == 0)
                        {
                            strRead = "31017008" + immoConf.BCM.PINTar;
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 40, strRead, hexaResult.hexaString);
                            // A failed 7008 start is recorded but the results are still read. A
                            // successful read after it replaces that failure code.
                            if (retCodeTime != 0)
                            {
                                result.galberaResult = checkSum;
                                result.message = "lock BCM failed";
                            }

                            strRead = "31037008";
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 40, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.galberaResult = checkSum;
                                result.message = "BCM: request routine results failed";
                            }
                            else
                            {
                                retCode = GetRoutineError(strRead, hexaResult.hexaString, out routineMsg, ImmoBase.EcuType.BCM);
                                if (retCode != 0)
                                {
                                    result.galberaResult = retCode;
                                    result.message = routineMsg;
                                }
                                else
                                {
                                    result.galberaResult = retCode;
                                }
                            }
                        }
                        #endregion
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
                }
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
            return result.galberaResult;
        }

        /// <summary>
        /// BOEN 执行ECM/BCM单边匹配操作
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
                        #region BCM: teach cipher key to MCU
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string strRead = "31017007" + immoConf.BCM.PINTar;
                        var hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                        int retCodeTime = hexaResult.galberaResult;
                        int checkSum;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 07, strRead, hexaResult.hexaString);
                        if (retCodeTime != 0 || hexaResult.hexaString != "71017007")
                        {
                            result.message = "BCM: teach cipher key to MCU failed";
                            result.galberaResult = checkSum;
                            return result.galberaResult;
                        }

                        //Thread sleep 3000ms
                        Thread.Sleep(3000);

                        strRead = "31037007";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 04, strRead, hexaResult.hexaString);

                        // retValue here means "failed". It becomes true on a transport error or a
                        // missing 71037007 echo. Otherwise it is set by the mapped routine status.
                        bool retValue = retCodeTime != 0;
                        string routineMsg = "";
                        if (!retValue)
                        {
                            // Contains is used instead of StartsWith or an exact match, so the
                            // echo may appear anywhere in the reply.
                            retValue = !hexaResult.hexaString.Contains(@"71037007");
                        }
                        if (retValue)
                        {
                            result.galberaResult = 4;
                            result.message = "BCM: teach cipher key routine failed";
                        }
                        if (!retValue)
                        {
                            result.galberaResult = GetRoutineError(strRead, hexaResult.hexaString, out routineMsg, ImmoBase.EcuType.BCM);
                            result.message = routineMsg;
                            retValue = result.galberaResult != 0;
                        }

                        if (retValue)
                        {
                            return result.galberaResult;
                        }
                        #endregion

                        #region EMS: learning cipher key from BCM
                        result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "2EF1A7" + immoConf.EMS.PINTar);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 08, strRead, hexaResult.hexaString);
                        // The EMS PIN write in the BOEN flow must reply exactly 6EF1A7. Unlike
                        // BNEN, a 7F2E22 reply is not tolerated here.
                        if (retCodeTime != 0 || hexaResult.hexaString != "6EF1A7")
                        {
                            result.message = "EMS: learning cipher key from BCM failed";
                            result.galberaResult = checkSum;
                            return result.galberaResult;
                        }
                        #endregion

                        #region 2
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        // The BCM teach routine 7007 is run a second time, now after the EMS holds
                        // its PIN, so the EMS can take the key.
                        strRead = "31017007";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead + immoConf.BCM.PINTar);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 07, strRead, hexaResult.hexaString);
                        if (retCodeTime != 0 || hexaResult.hexaString != "71017007")
                        {
                            result.message = "BCM: teach cipher key to EMS failed";
                            result.galberaResult = checkSum;
                            return result.galberaResult;
                        }

                        //Thread sleep 500ms
                        Thread.Sleep(500);
                        #endregion

                        #region 2
                        if (!IsEUOr1788(immoConf.EMS.NameTar))
                        {
                            strRead = "3101FF06" + immoConf.EMS.PINTar;
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 43, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.message = "ECM: learning cipher key from BCM failed";
                                result.galberaResult = checkSum;
                                return result.galberaResult;
                            }
                        }
                        else
                        {
                            strRead = "3101AE06" + immoConf.EMS.PINTar;
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 43, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.message = "ECM: learning cipher key from BCM failed";
                                result.galberaResult = checkSum;
                                return result.galberaResult;
                            }
                        }
                        #endregion

                        #region ECM: save
                        if (!IsEUOr1788(immoConf.EMS.NameTar))
                        {
                            //写ecm的gateway
                            result = MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "zhb", 785233285u,
                                4, "2701", "2702", 2);

                            if (result.galberaResult != 0)
                            {
                                result.message = "EMS: seed-key failed";
                                return result.galberaResult;
                            }

                            //save
                            strRead = "3101FFFB";
                            hexaResult = MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRead);
                            retCodeTime = hexaResult.galberaResult;
                            CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 36, strRead, hexaResult.hexaString);
                            if (retCodeTime != 0)
                            {
                                result.message = "EMS: save";
                                result.galberaResult = checkSum;
                                return checkSum;
                            }
                            // This pause after the EMS save runs only on the branch where the save
                            // routine is sent.
                            Thread.Sleep(500);
                        }
                        #endregion

                        #region BCM: request routine results
                        //写bcm的gateway
                        result = MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "zhb", 785233285u,
                            Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand,
                            Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        strRead = "31037007";
                        hexaResult = MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRead);
                        retCodeTime = hexaResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref retCodeTime, out checkSum, 08, strRead, hexaResult.hexaString);
                        // When the reply lacks 71037007 without a transport error, the step code
                        // is reported as a failure.
                        if (retCodeTime != 0)
                        {
                            result.message = "BCM: teach cipher key routine failed";
                            result.galberaResult = checkSum;
                        }
                        else if (hexaResult.hexaString.Contains(@"71037007"))
                        {
                            result.galberaResult = GetRoutineError(strRead, hexaResult.hexaString, out routineMsg, ImmoBase.EcuType.BCM);
                            result.message = routineMsg;
                        }
                        else
                        {
                            result.message = "BCM: teach cipher key routine failed";
                            result.galberaResult = 8;
                        }

                        if (result.galberaResult != 0)
                        {
                            return result.galberaResult;
                        }
                        #endregion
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
                }
                MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);
            }
            // This value is zero only when every step that ran left galberaResult at zero. Otherwise
            // it is a step code, a mapped routine status, or 1 for an exception.
            return result.galberaResult;
        }

        /// <summary>
        /// 是否国四以下车
        /// </summary>
        /// <param name="emsName"></param>
        /// <returns> 1788 or EU3</returns>
        private bool IsEUOr1788(string emsName)
        {
            if (string.IsNullOrEmpty(emsName))
            {
                return false;
            }
            // Name comparison is exact and case-sensitive, so any other spelling falls through to
            // false.
            if (emsName == @"ECM_11010900" || emsName == @"EMS_11029500")
            {
                return true;
            }
            if (emsName == @"ECM_11015100" || emsName == @"EMS_11029600" || emsName == @"EMS_11029500")
            {
                return true;
            }
            return false;
        }
    }
}
