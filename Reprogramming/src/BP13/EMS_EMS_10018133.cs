/*
 * Reprograms one ECU over the GALBERA middleware, using download helpers whose requests carry no
 * block counter and whose download reply holds a one-byte block length. _InnerDownloadProcess runs
 * PreWriteReprData, switches to the programming vehicle, calls GetODO, opens a transaction,
 * changes session, raises the programming rate for three variants and unlocks seed-key access.
 * Then, for each flash file, it sends a routine chosen by the file's position and passes the
 * file's blocks through SendDownloadRequest, SendTransferData and SendTransExit. After the last
 * file it sends 3105, runs _PostWriteReprData and lowers the programming rate for the same
 * variants. Helpers report failures in m_Status and return 0 or false, and the finally block ends
 * the transaction and reopens Vehicle.
 */
using System;
using System.Linq;
using System.Threading;
using VDS.Utils;	// CheckResponse
using VDS.Common;
namespace Reprogramming.BP13
{
    class EMS_EMS_10018133 : ECUDownloadBase
    {
        protected override void _InnerDownloadProcess()
        {
            // PreWriteReprData runs before any vehicle switch, so its failure leaves the
            // middleware connection untouched.
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            int result;		// outer result
            // GetODO's outer result goes into result but is not checked, so a failed read does not
            // stop the run. result is then reused for every later call.
            GetODO("22E101", out result);
            // For this class's own variant on BP13, the connection is reopened on BP13 itself
            // after the PROG_VEH read. Any other vehicle or variant keeps the PROG_VEH connection
            // for the transaction.
            if (Vehicle == "BP13" && Conf.strFamily == "EMS" && Conf.strVariant == "EMS_10018133")
            {
                VDSCore.MiddleWare.GALBERACloseVehicle();
                if (VDSCore.MiddleWare.GALBERAOpenVehicle("BP13", 1).galberaResult != 0)
                {
                    _ChangeStatus(-1, 0, "switch vehicle failed", "");
                    return;
                }
            }
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
                return;
            }
            try
            {
                int innerResult;		// innder result
                //stop sent message
                string exchangeData = "1085";
                GALBERAHexaResult hexaRes;
                hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
                result = hexaRes.galberaResult;
                CheckResponse.CheckResponseCompletely(ref result, out innerResult, -3, exchangeData, hexaRes.hexaString);
                if (result != 0)
                {
                    _ChangeStatus(innerResult, 0, "HEXA[" + exchangeData + "] failed", "");
                    return;
                }

                // The three listed variants raise the programming rate instead of sending 1085A7,
                // and the same list lowers it again after the transfer. Only EMS_10018133 in
                // family EMS passes BP13; the other two pass PROG_VEH.
                if (Conf.strVariant == "EMS_10008000" || Conf.strVariant == "EMS_10001000" || Conf.strVariant == "EMS_10018133")
                {
                    if (Conf.strFamily == "EMS" && Conf.strVariant == "EMS_10018133")
                    {
                        VDSCore.MiddleWare.RaiseProgramRate("BP13", Conf.strFamily, Conf.strVariant);
                    }
                    else
                    {
                        VDSCore.MiddleWare.RaiseProgramRate(PROG_VEH, Conf.strFamily, Conf.strVariant);
                    }
                }
                else
                {
                    //DTC stop
                    exchangeData = "1085A7";
                    hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
                    result = hexaRes.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref result, out innerResult, -3, exchangeData, hexaRes.hexaString);
                    if (result != 0)
                    {
                        _ChangeStatus(innerResult, 0, "HEXA[" + exchangeData + "] failed", "");
                        return;
                    }
                }

                if (Conf.strVariant == "EMS_10008000" || Conf.strVariant == "EMS_10001000")
                {
                    // Because of &&, the second attempt is made only when the first fails, and the
                    // run stops only if both fail. These two variants use the 2703/2704 pair;
                    // every other variant, this class's own included, uses 2705/2706.
                    if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285, 4, "2703", "2704", 3).galberaResult != 0 &&
                        VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285, 4, "2703", "2704", 3).galberaResult != 0)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                }
                else
                {
                    if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285, 4, "2705", "2706", 3).galberaResult != 0 &&
                        VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285, 4, "2705", "2706", 3).galberaResult != 0)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                }

                // 2110 follows the seed-key unlock and must succeed before any file routine is
                // sent.
                exchangeData = "2110";
                hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
                result = hexaRes.galberaResult;
                CheckResponse.CheckResponseCompletely(ref result, out innerResult, -3, exchangeData, hexaRes.hexaString);
                if (result != 0)
                {
                    _ChangeStatus(innerResult, 0, "HEXA[" + exchangeData + "] failed", "");
                    return;
                }

                bool isNeedContinue = true;
                int flsRomCpltFrs = 0;
                int hexOrder = 0;
                foreach (var hexFile in m_lstFlashFiles)
                {
                    string verifyMsg2Send = "";
                    bool isVerify;
                    string exptData;

                    // The routine sent before each file is picked by the file's position: first
                    // 3101, second 3102, third 310A. From a fourth file on, verifyMsg2Send stays
                    // empty, so the Substring below throws and the outer catch reports a
                    // communication failure.
                    switch (hexOrder++)
                    {
                        case 0:
                            verifyMsg2Send = "3101";
                            break;
                        case 1:
                            verifyMsg2Send = "3102";
                            break;
                        case 2:
                            verifyMsg2Send = "310A";
                            break;
                        default:
                            break;
                    }

                    // The expected reply swaps the leading 3 for 7, so 3102 must be answered by
                    // exactly 7102. A success status with any other reply still fails.
                    exptData = "7" + verifyMsg2Send.Substring(1);
                    hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, verifyMsg2Send);
                    result = hexaRes.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref result, out innerResult, 2, verifyMsg2Send, hexaRes.hexaString);
                    if (result == 0)
                    {
                        isVerify = (exptData == hexaRes.hexaString);
                    }
                    else
                    {
                        isVerify = false;
                    }
                    if (isVerify == false)
                    {
                        _ChangeStatus(innerResult, (int)(100.0f * (flsRomCpltFrs + 1) / TotalFirmwareLength), "Hex file begin failed", ""); //开始下载失败
                        return;
                    }

                    foreach (var blkIndex in hexFile.getBlocks().Keys)
                    {
                        int maxNumberOfBlockLength = SendDownloadRequest(hexFile.getBlocks()[blkIndex].Address, hexFile.getBlocks()[blkIndex].Length);
                        if (maxNumberOfBlockLength == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
                            return;
                        }
                        var maxSingleTranLen = maxNumberOfBlockLength;

                        // No header bytes are subtracted: each request carries the smaller of 191
                        // and the ECU's reported limit as data bytes. A reported 0x80, for
                        // example, gives 128.
                        maxSingleTranLen = Math.Min(191, maxSingleTranLen);
                        int startCutStringPos = 0;
                        string hexString = null;
                        while (startCutStringPos * 2 < (hexFile.getBlocks()[blkIndex].Data.Length))
                        {
                            int len = Math.Min((hexFile.getBlocks()[blkIndex].Data.Length - startCutStringPos * 2) / 2, maxSingleTranLen);
                            if (len <= 0)
                            {
                                break;
                            }
                            // The request is 36 followed directly by the data, with no block
                            // counter. A 10 ms pause comes before each request.
                            hexString = string.Format("36{0}", hexFile.getBlocks()[blkIndex].Data.Substring(startCutStringPos * 2, len * 2));
                            Thread.Sleep(10);
                            if (!SendTransferData(hexString, flsRomCpltFrs))
                            {
                                // No status is set here, since SendTransferData has already
                                // written its failure into m_Status.
                                return;
                            }
                            flsRomCpltFrs += len;
                            startCutStringPos += len;
                        }

                        long checkSum = 999;
                        if (!SendTransExit(flsRomCpltFrs, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
                            return;
                        }
                    }
                    if (!isNeedContinue)
                    {
                        break;
                    }
                }
                // 3105 runs once, after all files, and passes its own expected code 12 to
                // CheckResponseCompletely. A failure stops the run before _PostWriteReprData and
                // the rate lowering.
                exchangeData = "3105";
                hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
                result = hexaRes.galberaResult;
                CheckResponse.CheckResponseCompletely(ref result, out innerResult, 12, exchangeData, hexaRes.hexaString);
                if (result != 0)
                {
                    _ChangeStatus(innerResult, 0, "HEXA[" + exchangeData + "] failed", "");
                    return;
                }

                // Its return value does not gate the steps below, so the run can still end with
                // the success status.
                _PostWriteReprData();

                if (Conf.strVariant == "EMS_10008000" || Conf.strVariant == "EMS_10001000" || Conf.strVariant == "EMS_10018133")
                {
                    if (Conf.strFamily == "EMS" && Conf.strVariant == "EMS_10018133")
                    {
                        VDSCore.MiddleWare.DownProgramRate("BP13", Conf.strFamily, Conf.strVariant);
                    }
                    else
                    {
                        VDSCore.MiddleWare.DownProgramRate(PROG_VEH, Conf.strFamily, Conf.strVariant);
                    }
                }

                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", ""); // 传输成功
            }
            catch (Exception e)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        /// <summary>
        /// Accepts any reply that starts with 77 when the middleware status is zero; the bytes
        /// after 77 are not examined. The timeout case goes through _ChangeStatus with error 1
        /// instead of editing m_Status directly.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int result, innerErrorCode;
            string cmdExit = "37";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdExit);
            result = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 2, cmdExit, hexaRes.hexaString);
            if (hexaRes.galberaResult != 0)
            {
                //timeout
                if (hexaRes.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started."); //传输失败
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = innerErrorCode;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }

            if (!hexaRes.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }
            return true;
        }

        protected override int SendDownloadRequest(string memad, string memsz)
        {
            // Address and size are each brought to 3 bytes: a longer value keeps its last 6 hex
            // characters, and a shorter one gets "00" pairs in front. "1234" becomes "001234" and
            // "12345678" becomes "345678". An odd length such as 5 gets (6-5)/2 = 0 pairs and
            // stays 5 characters.
            string memAddress = memad;
            if (memad.Length > 6)
            {
                memAddress = memad.Substring(memad.Length - 6);
            }
            for (int i = 0; i < (6 - memad.Length) / 2; i++)
            {
                memAddress = "00" + memAddress;
            }
            string memSize = memsz;
            if (memsz.Length > 6)
            {
                memSize = memsz.Substring(memsz.Length - 6);
            }
            for (int i = 0; i < (6 - memsz.Length) / 2; i++)
            {
                memSize = "00" + memSize;
            }
            // A fixed 00 sits between address and size, so address 001234 and size 000800 give
            // "3400123400000800".
            string exchangeData = "34" + memAddress + "00" + memSize;
            exchangeData = exchangeData.ToUpper();
            int result, innerErrorCode;
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
            result = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 0xFD, exchangeData, hexaRes.hexaString);
            if (result != 0)
            {
                if (hexaRes.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return 0;
                }
                BeginChangeStatus();
                m_Status.error_code = innerErrorCode;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(hexaRes.hexaString);
                return 0;
            }
            string recvData = hexaRes.hexaString;
            if (!recvData.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(hexaRes.hexaString);
                return 0;
            }

            // The maximum block length is the single byte after 74, so "7480" yields 128. A reply
            // of just "74" throws here, and the exception reaches the catch in
            // _InnerDownloadProcess.
            return Convert.ToInt32(recvData.Substring(2, 2), 16);
        }

        protected override bool SendTransferData(string transdata, int elapsedFrs)
        {
            int result, innerErrorCode;
            GALBERAHexaResult hexaRes;
            hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, transdata);
            result = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 2, transdata, hexaRes.hexaString);
            // Fails on a bad status or on any reply not starting with 76. No counter byte is
            // compared, since these requests carry none.
            if (result != 0 || !hexaRes.hexaString.StartsWith("76"))
            {
                if (hexaRes.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data failed.";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = innerErrorCode;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransferErrorCode(hexaRes.hexaString);
                return false;
            }
            BeginChangeStatus();
            m_Status.error_code = 0;
            // The description adds the request's byte count minus 2 to elapsedFrs, while the
            // proportion uses only elapsedFrs + 1. The percentage therefore reflects only the data
            // sent before this request.
            m_Status.description = string.Format("Transferring data on {0:d}/{1:d}", elapsedFrs + transdata.Length / 2 - 2, TotalFirmwareLength);
            m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
            m_Status.cause = "";
            EndChangeStatus();
            return true;
        }

        protected override void PreviewSentData()
        {
            // Uses 191, the same per-request data cap applied in _InnerDownloadProcess.
            _PreviewSentData(191);
        }

        protected override bool GetCaliOrSoftNumber()
        {
            // The ten F characters remain as the value if the read fails. On success the
            // 4-character reply header is dropped and the next 10 hex characters (5 bytes) are
            // kept; a reply shorter than 14 characters makes Substring throw.
            m_strCaliPartNumber = "FFFFFFFFFF";
            var str2Send = "21A1";
            var respone = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, str2Send);
            var result = respone.galberaResult;
            int iResult = -1;
            CheckResponse.CheckResponseCompletely(ref result, out iResult, iResult, str2Send, respone.hexaString);
            if (result == 0)
            {
                m_strCaliPartNumber = respone.hexaString.Substring("61A1".Length);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }
            _ChangeStatus(iResult, 0, "GetCaliOrSoftNumber failed", "");
            return false;
        }
        protected override bool GetNCRRefNumber()
        {
            m_strNCFRef = "FFFFFFFFFF";
            int innerResult, result;
            string str2Send = "212A";
            GALBERAHexaResult respone = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, str2Send);
            result = respone.galberaResult;
            // The default code passed is the middleware's own result when it failed, and -1
            // otherwise. The reply must also be longer than its 4-character header.
            CheckResponse.CheckResponseCompletely(ref result, out innerResult, result != 0 ? result : -1, str2Send, respone.hexaString);
            if (result == 0 && respone.hexaString.Length > 4)
            {
                // The result is stored in m_strNCFRef, and the 4-character header is skipped.
                m_strNCFRef = respone.hexaString.Substring("61A0".Length);
                // Keeps exactly 10 hex characters, so a reply of 5 to 13 characters passes the
                // length check above yet throws here.
                m_strNCFRef = m_strNCFRef.Substring(0, 10);
                return true;
            }
            _ChangeStatus(innerResult, 0, "GetNCRRefNumber failed", "");
            return false;
        }
        protected override bool _PostWriteReprData()
        {
            GetVCISerialNumber();
            var str2Send = "21A9";
            int result, innerResult;
            var respone = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, str2Send);
            result = respone.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerResult, result != 0 ? result : -1, str2Send, respone.hexaString);
            // The method stops only when the status failed and the reply is no longer than its
            // header. A failing status with a longer reply carries on to the parsing below.
            if (result != 0 && respone.hexaString.Length <= 4)
            {
                _ChangeStatus(innerResult, 0, "21A9 failed", "");
                return false;
            }
            // Each field is filled with F on the left and then cut to a fixed width from the
            // right. Reply "61A91234" gives hwNoStr "FFFFFF1234", serial 123456 gives
            // "FFFFFF123456", and an m_strODOValue of "1A2B" gives "FF1A2B".
            string hwNoStr = "FFFFFFFFFF" + respone.hexaString.Substring("61A9".Length);
            hwNoStr = hwNoStr.Substring(hwNoStr.Length - 10);
            string numStr = string.Format("FFFFFFFFFFFF{0:D}", m_nVCISerialNumber);
            numStr = numStr.Substring(numStr.Length - 12);
            string odoStr = "FFFFFF" + m_strODOValue;
            odoStr = odoStr.Substring(odoStr.Length - 6);

            // The write request is 3B10 plus 10, 12 and 6 hex characters and a trailing FFFF, 36
            // characters or 18 bytes in all.
            str2Send = "3B10" + hwNoStr + numStr + odoStr + "FFFF";
            respone = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, str2Send);
            result = respone.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerResult, result != 0 ? result : -1, str2Send, respone.hexaString);
            if (result != 0 && respone.hexaString.Length <= 4)
            {
                _ChangeStatus(innerResult, 0, "3B10 failed", "");
                return false;
            }
            return true;

        }
    }
}
