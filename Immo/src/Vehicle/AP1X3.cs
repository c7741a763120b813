using System;
using VDS.Utils.VDSComm;
using VDS.Utils;
using static VDS.Utils.VDSCore;


namespace Immo.Vehicle
{
    /// <summary>
    /// AP1X3 pairs immobilizer keys between the BCM and the EMS. The strings are UDS requests: 31
    /// 01 xxxx starts a routine, 31 03 xxxx requests its result, 2E writes an identifier, and 22
    /// reads one. Each method returns 0 on success. Otherwise it returns a code and leaves the text
    /// in result.message.
    /// </summary>
    internal class AP1X3: ImmoBase
    {
        /// <summary>
        /// These values are passed to GALBERASetSKVConf for both ECUs in every flow, so changing
        /// them changes security access on both sides.
        /// </summary>
        private const string SeedKeyAlgorithmName = "zhb";
        private const uint SeedKeySecret = 0u; // placeholder: security access secret

         /// <summary>
         /// These tables map the routine status byte to a message for each ECU. GetRoutineError
         /// looks codes up here. The EMS and BCM tables use different keys, so a code valid for one
         /// side may be absent from the other. Key 33 is the shared "Unknown error" entry.
         /// </summary>
         public AP1X3()
        {
            //Routine Error Code
            routineErrorCodeForEMS.Add(0, "Routine successfully completed");
            routineErrorCodeForEMS.Add(1, "1953");
            routineErrorCodeForEMS.Add(2, "1265");
            routineErrorCodeForEMS.Add(3, "1951");
            routineErrorCodeForEMS.Add(4, "1956");
            routineErrorCodeForEMS.Add(5, "2564");
            routineErrorCodeForEMS.Add(6, "1954");
            routineErrorCodeForEMS.Add(33, "Unknown error");

            routineErrorCodeForBCM.Add(0, "Routine successfully completed");
            routineErrorCodeForBCM.Add(2, "1949");
            routineErrorCodeForBCM.Add(4, "1951");
            routineErrorCodeForBCM.Add(11, "1952");
            routineErrorCodeForBCM.Add(12, "1953");
            routineErrorCodeForBCM.Add(13, "1954");
            routineErrorCodeForBCM.Add(22, "1956");
            routineErrorCodeForBCM.Add(33, "Unknown error");
        }

        /// <summary>
        /// This covers a new BCM with a new EMS. The BCM regenerates its key (7003, then 7008),
        /// security access is set again on both sides, the BCM teaches the EMS (7007), the EMS
        /// learns (AE06), and the BCM result and then the EMS result are checked.
        /// </summary>
        override public int SyncRoutineBNEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            // The BCM transaction is opened before the EMS transaction. If the EMS one fails to
            // open, only the BCM one is closed, at the final EndTransaction. Once both are open,
            // the finally block closes both on every path, including the early returns and the
            // catch.
            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            if (result.galberaResult == 0)
            {
                result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    try
                    {
                        //设置BCMSKV
                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        // Any failure to configure seed/key is reported as 35, and the middleware
                        // code and message are overwritten.
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        //设置EMSSKV
                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "EMS: seed-key failed";
                            return result.galberaResult;
                        }

                        string RoutineErrorString = "";
                        //解删除密钥  开始做例程
                        VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, false);
                        VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", false);//ulock BCM
                        //BCM重新生成密钥
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017003" + immoConf.BCM.PINTar, result, 37, "BCM: generate cipher key failed"))
                        {
                            return result.galberaResult;
                        }


                        //开始查BCM的例程的状态
                        string strRequestRoutineResult = "31037003";
                        GALBERAHexaResult reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        int iRet = reqResult.galberaResult;
                        int iRetMessageIndex = 0;


                        //BCM重新生成密钥
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017008" + immoConf.BCM.PINTar, result, 37, "BCM: generate cipher key failed"))
                        {
                            return result.galberaResult;
                        }


                        //开始查BCM的例程的状态
                        strRequestRoutineResult = "31037008";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        // CheckResponseCompletely may rewrite iRet and supplies the code to report
                        // in iRetMessageIndex. The routine status itself is checked only after the
                        // reply has passed this check.
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 39, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }


                        // GetRoutineError turns the routine status in the reply into a table code
                        // and message. 0 means the routine succeeded. Any other value is returned
                        // as the method's error code.
                        int iBCMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.BCM);
                        if (iBCMRet != 0)
                        {
                            result.galberaResult = iBCMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }

                        result.galberaResult = iBCMRet;


                        // Security access is configured again on both ECUs after the key
                        // regeneration and before the teach step, using the same parameters as at
                        // the start.
                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        RoutineErrorString = "";
                        //BCM将密钥给ECU
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017007" + immoConf.BCM.PINTar, result, 40, "BCM: teach cipher key to EMS failed"))
                        {
                            return result.galberaResult;
                        }

                        //读BCM上一步的结果
                        strRequestRoutineResult = "31037007";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 162, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: Request Result failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }

                        //如果3107只收到1704表示和上一次一样。 需要重新设置BCM
                        if (reqResult.hexaString.StartsWith("7103700704") || reqResult.hexaString.StartsWith("7103700716"))
                        {
                            result.galberaResult = 36;
                            result.message = "1951";
                            return result.galberaResult;
                        }

                        //EMS解密钥
                        VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "2EF1A7" + immoConf.EMS.PINTar, false);

                        //EMS学习密钥
                        if (!ImmoHelper.SendCmd(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "3101AE06" + immoConf.EMS.PINTar, result, 40, "EMS:ECM learn Cipher failed"))
                        {
                            return result.galberaResult;
                        }

                        //BCM将密钥给BCM
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017007" + immoConf.BCM.PINTar, result, 37, "BCM: BCM Teach Cipher failed"))
                        {
                            return result.galberaResult;
                        }
                        // This one-second pause sits between starting routine 7007 and requesting
                        // its result. Removing it lets the result request race the routine that
                        // was just started.
                        System.Threading.Thread.Sleep(1000);//加这行代码以后测试到很久也没出过问题了；

                        //读BCM上一步的结果
                        strRequestRoutineResult = "31037007";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 38, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }


                        iBCMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.BCM);
                        if (iBCMRet != 0)
                        {
                            result.galberaResult = iBCMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }

                        result.galberaResult = iBCMRet;


                        //等5秒
                        System.Threading.Thread.Sleep(5000);



                        //读EMS上一步的结果
                        strRequestRoutineResult = "3103AE06";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 39, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }

                        int iECMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.EMS);
                        if (iECMRet != 0)
                        {
                            result.galberaResult = iECMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }


                        result.galberaResult = iECMRet;
                        return result.galberaResult;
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
                }

                // This is reached only when the EMS transaction failed to open. The BCM
                // transaction opened earlier is closed here, and the EMS begin error stays in
                // result.
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            }


            return result.galberaResult;
        }

        /// <summary>
        /// This covers a new BCM with an existing EMS. The BCM erases and regenerates (7006), the
        /// EMS learns (AE07), the EMS result and then the BCM result are checked, and finally the
        /// BCM runs 7008 and its result is checked.
        /// </summary>
        override public int SyncRoutineBNEO(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            if (result.galberaResult == 0)
            {
                result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    try
                    {
                        //设置BCMSKV
                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        //设置EMSSKV
                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }



                        string RoutineErrorString = "";
                        //解删除密钥  开始做例程                           BCM拆车秘钥：BCM card row：  00 00 00 00 00 12 01 01 21 00 00   BCM initialization card data stream： 00 00 00 00 00 12 01 B1 01 00 00  EMS submits a card request command教车秘钥：

                        //解锁BCM
                        VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "2ECF10" + immoConf.BCM.PINTar, false);
                        VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "22CF10", false);//ulock BCM

                        //BCM重新生成密钥和状态erase
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017006" + immoConf.BCM.PINTar, result, 37, "BCM: generate cipher key failed"))
                        {
                            return result.galberaResult;
                        }


                        //EMS学习密钥
                        if (!ImmoHelper.SendCmd(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "3101AE07" + immoConf.EMS.PINTar, result, 37, "EMS: teach cipher key failed"))
                        {
                            return result.galberaResult;
                        }


                        //开始查EMS的例程的状态
                        string strRequestRoutineResult = "3103AE07";
                        GALBERAHexaResult reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRequestRoutineResult, false);
                        int iRet = reqResult.galberaResult;
                        int iRetMessageIndex = 0;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 38, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }


                        int iECMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.EMS);
                        if (iECMRet != 0)
                        {
                            result.galberaResult = iECMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }


                        result.galberaResult = iECMRet;


                        //等5秒
                        System.Threading.Thread.Sleep(5000);

                        //开始查BCM的例程的状态
                        strRequestRoutineResult = "31037006";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 39, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }


                        int iBCMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.BCM);
                        if (iBCMRet != 0)
                        {
                            result.galberaResult = iBCMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }

                        result.galberaResult = iBCMRet;


                        //重新锁车，做密钥登记
                        //BCM重新生成密钥
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017008" + immoConf.BCM.PINTar, result, 37, "BCM: lock bcm failed"))
                        {
                            return result.galberaResult;
                        }

                        //开始查BCM的例程的状态
                        strRequestRoutineResult = "31037008";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 39, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }


                        iBCMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.BCM);
                        if (iBCMRet != 0)
                        {
                            result.galberaResult = iBCMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }

                        result.galberaResult = iBCMRet;
                        return result.galberaResult;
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
                }

                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            }


            return result.galberaResult;
        }

        /// <summary>
        /// This covers an existing BCM with a new EMS. There is no key regeneration: the BCM
        /// teaches its current key (7007), the EMS learns (AE06), and the BCM result and then the
        /// EMS result are checked, in the same order as the second half of SyncRoutineBNEN.
        /// </summary>
        override public int SyncRoutineBOEN(GALBERAImmoSyncConf immoConf, ref GALBERAResult result)
        {
            result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            if (result.galberaResult == 0)
            {
                result = VDSCore.MiddleWare.SAICECUBeginTransaction(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar);
                if (result.galberaResult == 0)
                {
                    try
                    {
                        //设置BCM_SA
                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.BCM.SAConf.iSeedLength), immoConf.BCM.SAConf.strSeedCommand, immoConf.BCM.SAConf.strKeyCommand, Convert.ToInt32(immoConf.BCM.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        //设置EMSSKV
                        result = VDSCore.MiddleWare.GALBERASetSKVConf(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, SeedKeyAlgorithmName, SeedKeySecret, Convert.ToInt32(immoConf.EMS.SAConf.iSeedLength), immoConf.EMS.SAConf.strSeedCommand, immoConf.EMS.SAConf.strKeyCommand, Convert.ToInt32(immoConf.EMS.SAConf.iAlgrithmNumber));
                        if (result.galberaResult != 0)
                        {
                            result.galberaResult = 35;
                            result.message = "BCM: seed-key failed";
                            return result.galberaResult;
                        }

                        string RoutineErrorString = "";
                        //BCM将密钥给ECU
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017007" + immoConf.BCM.PINTar, result, 40, "BCM: teach cipher key to EMS failed"))
                        {
                            return result.galberaResult;
                        }

                        //读BCM上一步的结果
                        string strRequestRoutineResult = "31037007";
                        GALBERAHexaResult reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        int iRet = reqResult.galberaResult;
                        int iRetMessageIndex = 0;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 162, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: Request Result failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }

                        //如果3107只收到1704表示和上一次一样。 需要重新设置BCM
                        if (reqResult.hexaString.StartsWith("7103700704") || reqResult.hexaString.StartsWith("7103700716"))
                        {
                            result.galberaResult = 36;
                            result.message = "1951";
                            return result.galberaResult;
                        }

                        //EMS解密钥
                        VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "2EF1A7" + immoConf.EMS.PINTar, false);

                        //EMS学习密钥
                        if (!ImmoHelper.SendCmd(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, "3101AE06" + immoConf.EMS.PINTar, result, 40, "EMS:ECM learn Cipher failed"))
                        {
                            return result.galberaResult;
                        }

                        //BCM将密钥给BCM
                        if (!ImmoHelper.SendCmd(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, "31017007" + immoConf.BCM.PINTar, result, 37, "BCM: BCM Teach Cipher failed"))
                        {
                            return result.galberaResult;
                        }
                        // This pause works the same way as in SyncRoutineBNEN and guards the
                        // second 7007 result request.
                        System.Threading.Thread.Sleep(1000);//加这行代码以后测试到很久也没出过问题了；

                        //读BCM上一步的结果
                        strRequestRoutineResult = "31037007";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 38, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }


                        int iBCMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.BCM);
                        if (iBCMRet != 0)
                        {
                            result.galberaResult = iBCMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }

                        result.galberaResult = iBCMRet;


                        //等5秒
                        System.Threading.Thread.Sleep(5000);

                        //读EMS上一步的结果
                        strRequestRoutineResult = "3103AE06";
                        reqResult = VDSCore.MiddleWare.GALBERAHexa(immoConf.EMS.FamilyTar, immoConf.EMS.NameTar, strRequestRoutineResult, false);
                        iRet = reqResult.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref iRet, out iRetMessageIndex, 39, strRequestRoutineResult, reqResult.hexaString);
                        if (iRet != 0)
                        {
                            result.message = "BCM: routine results failed";
                            result.galberaResult = iRetMessageIndex;
                            return result.galberaResult;
                        }

                        int iECMRet = GetRoutineError(strRequestRoutineResult, reqResult.hexaString, out RoutineErrorString, EcuType.EMS);
                        if (iECMRet != 0)
                        {
                            result.galberaResult = iECMRet;
                            result.message = RoutineErrorString;
                            return result.galberaResult;
                        }


                        result.galberaResult = iECMRet;
                        return result.galberaResult;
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
                }

                // This closes the BCM transaction when the EMS transaction could not be opened.
                VDSCore.MiddleWare.SAICECUEndTransaction(immoConf.BCM.FamilyTar, immoConf.BCM.NameTar);

            }

            return result.galberaResult;
        }
    }
}
