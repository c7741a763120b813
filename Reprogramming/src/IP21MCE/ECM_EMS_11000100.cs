/*
 * Drives a full flash session for one engine controller by sending UDS-style hex requests through
 * the middleware. _InnerDownloadProcess runs the sequence: it reads the odometer and tool serial,
 * puts the bus into programming session and unlocks security access. Then, for each block of each
 * flash file, it calls SendDownloadRequest to learn the frame size, streams 36 frames and closes
 * the block with SendTransExit. After the blocks it runs the post-download routine, writes
 * identification records and resets the ECU. _PostWriteReprData builds two records from values
 * that GetCaliOrSoftNumber, GetNCRRefNumber and GetVCISerialNumber leave in fields, so those reads
 * come first. Failures set m_Status or call _ChangeStatus and return false or 0.
 */
using System;
using System.Linq;
using System.Threading;
using VDS.Utils.Type;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.IP21MCE
{
    class ECM_EMS_11000100 : ECUDownloadBase
    {
        /// <summary>
        /// Sends the transfer exit that closes a block and accepts only a reply starting with 77,
        /// the positive response to 37. Progress is computed as 100 * (elapsedFrs + 1) /
        /// TotalFirmwareLength, so elapsedFrs 499 of 1000 gives 50.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            string strCmd = "37";
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);

            int nPreOrCur;
            int galberaRes = result.galberaResult;
            // The response check runs on a copy of the result code, and the branch below tests
            // that copy, so any rewrite done by the check is honoured.
            CheckResponse.CheckResponseCompletely(ref galberaRes, out nPreOrCur, 2, strCmd,
                                                 result.hexaString);
            if (galberaRes != (int)ExecResult.GALBERA_SUCCESS)
            {
                // An empty reply means nothing came back and is reported as no response. Any other
                // failure stores the code produced by the response check and lets
                // FormatTransExitErrorCode describe the raw reply.
                if (result.hexaString.Length == 0)
                {
                    _ChangeStatus((int)ErrorCodes.RESPONSE_NOT_RECEIVED, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), ErroCodeDesciption.CONFIRM_FAILED, "Network problem or SAICMW not started.");
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = nPreOrCur;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            // A success code is not enough: a reply without the 77 prefix is reported as an
            // unexpected response.
            if (!result.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ErrorCodes.WRONG_NEGATIVE_RESPONSE;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            return true;
        }

        protected override void PreviewSentData()
        {
            _PreviewSentData(240);
        }

        /// <summary>
        /// Reads identifier F1A1. It skips the first 6 characters, which in a positive reply are 62
        /// followed by the identifier, and keeps the next 10, so 62F1A1ABCDEF012345 yields
        /// ABCDEF0123. On failure m_strCaliPartNumber keeps its all-F default and the status takes
        /// the code from the response check.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            m_strCaliPartNumber = "FFFFFFFFFF";
            string strCmd = "22F1A1";
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);

            int galberaRes = result.galberaResult;
            int err = -1;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out err, err, strCmd,
                                                     result.hexaString);
            if (galberaRes == (int)ExecResult.GALBERA_SUCCESS)
            {
                m_strCaliPartNumber = result.hexaString.Substring(6);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }
            _ChangeStatus(err, 0, "GetCaliOrSoftNumber failed", "");
            return false;
        }

        protected override bool _PostWriteReprData()
        {
            // The three reads run in this order, and any failure returns before either record is
            // written, because both records are built from the fields these reads fill.
            if (!GetCaliOrSoftNumber())
            {
                return false;
            }

            Thread.Sleep(1000);

            if (!GetNCRRefNumber())
            {
                return false;
            }

            if (!GetVCISerialNumber())
            {
                return false;
            }

            // Left-pads with F and keeps the last 10 characters, so a short value is filled and a
            // long one loses its leading characters; for example ABC becomes FFFFFFFABC.
            string strReprogTimes = "FFFFFFFFFFFF" + m_strCaliPartNumber;
            strReprogTimes = strReprogTimes.Substring(strReprogTimes.Length - 10);
            // This padded value, trimmed to its last ten characters, is the one sent in the
            // 2EF121 record.
            string strPartNumberNCF = "FFFFFFFFFFFF" + m_strNCFRef;
            strPartNumberNCF = strPartNumberNCF.Substring(strPartNumberNCF.Length - 10);
            // The tool serial is formatted as uppercase hex and fitted to 12 characters the same
            // way, so 0x1A2B becomes FFFFFFFF1A2B.
            string strReprogDate = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            strReprogDate = strReprogDate.Substring(strReprogDate.Length - 12);
            // The odometer string is fitted to 6 characters, so 1234 becomes FF1234.
            string odo = "FFFFFFFFFFFF" + m_strODOValue;
            odo = odo.Substring(odo.Length - 6);
            // Record F110 is 2E plus the identifier, then 10, 12 and 6 characters and FFFF, which
            // makes 38 hex characters in total.
            string cmd = string.Format("2EF110{0}{1}{2}FFFF",
                                      strReprogTimes, strReprogDate, odo);
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd, false);
            int galberaRes = result.galberaResult;
            int err;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out err, -1, cmd,
                                                      result.hexaString);
            // A failed first write returns here, so the F121 record is never sent.
            if (galberaRes != (int)ExecResult.GALBERA_SUCCESS)
            {
                _ChangeStatus(err, 0, "2EF110 failed", "");
                return false;
            }
            // Uses the same counter and odometer fields as the first record, with the trimmed
            // padded reference number.
            cmd = string.Format("2EF121{0}{1}{2}FFFF", strPartNumberNCF, strReprogDate, odo);
            result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd, false);
            galberaRes = result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out err, -1, cmd,
                                                      result.hexaString);
            if (galberaRes != (int)ExecResult.GALBERA_SUCCESS)
            {
                _ChangeStatus(err, 0, "2EF121 failed", "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds RequestDownload as 34 with data format 00 and address and length format 44 (four
        /// bytes each), zero-padding memad and memsz to 8 hex digits. It returns the maximum block
        /// length from the positive 74 reply, or 0 for each failure it reports, which the caller
        /// uses to stop.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string cmd = "340044" + memad.PadLeft(8,'0') + memsz.PadLeft(8,'0');
            cmd = cmd.ToUpper();
            int err;
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd, false);
            int galberaRes = result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out err, 2, cmd,
                                                  result.hexaString);
            if (galberaRes != (int)ExecResult.GALBERA_SUCCESS)
            {
                // With no reply bytes at all, this path fills in the description and cause itself
                // instead of formatting the reply.
                if (result.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = (int)ErrorCodes.RESPONSE_NOT_RECEIVED;
                    m_Status.description = ErroCodeDesciption.DOWNLOAD_SERVICE_REQEST_FAILED + " ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();

                    return 0;
                }
                BeginChangeStatus();
                m_Status.error_code = err;
                m_Status.propotion = 0;
                EndChangeStatus();

                FormatDownloadErrorCode(result.hexaString);
                return 0;
            }
            string strMessage = result.hexaString;
            if (!strMessage.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ErrorCodes.WRONG_NEGATIVE_RESPONSE;
                m_Status.propotion = 0;
                EndChangeStatus();

                FormatDownloadErrorCode(result.hexaString);
                return 0;
            }
            int TransferMaxLength;
            // The high nibble of the length format byte (the third hex character) gives the number
            // of bytes that hold the maximum block length. For example, reply 74200102 gives 2 and
            // reads 0102, which is 258.
            int nLengthFmtIdf = Convert.ToInt32(strMessage.Substring(2, 1), 16);
            TransferMaxLength = -1;
            if (result.hexaString.Length > 4)
            {
                if (nLengthFmtIdf > 0 && strMessage.Length >= 4 + nLengthFmtIdf * 2)
                {
                    TransferMaxLength = Convert.ToInt32(
                        result.hexaString.Substring(4, nLengthFmtIdf * 2), 16);
                }
                // If the declared length does not fit in the reply, every character after the
                // format byte is parsed instead. Non-hex text makes Convert.ToInt32 throw, and the
                // exception reaches the caller.
                if (TransferMaxLength < 0)
                {
                    TransferMaxLength = Convert.ToInt32(
                                                    result.hexaString.Substring(4), 16);
                }
            }

            // A zero nibble is treated as a negative response whatever was parsed, and 0 is
            // returned.
            if (nLengthFmtIdf <= 0)
            {
                _ChangeStatus((int)ErrorCodes.NEGATIVE_RESPONSE, 0,
                              ErroCodeDesciption.DOWNLOAD_SERVICE_REQEST_FAILED,
                              "Network problem or SAICMW not started.");
                return 0;
            }
            return TransferMaxLength;
        }

        /// <summary>
        /// Every early return sets the status first. The finally block ends the transaction and
        /// reopens Vehicle on each exit from the try, success included.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // The odometer is read from IPK_11000300 with 22B102, expecting 62B102. The tool
            // serial is read before the link is switched to PROG_VEH.
            GetODO("IPK", "IPK_11000300", "22B102", "62B102");
            m_strSoftwareNumber = string.Empty;
            GetVCISerialNumber();
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            // 1.Change to programming session
            VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            // Request 1082 is the programming session with the suppress-positive-response bit set,
            // so no reply is examined for this functional request.
            VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            // 2.Change to programming session of desired ECUs.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != (int)ExecResult.GALBERA_SUCCESS)
            {
                _ChangeStatus((int)ErrorCodes.PostConfirmMemBin, 0, "start communication failed", "");
                return;
            }
            try
            {
                string strCMCmd = "1002";
                int pre;
                GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCMCmd, false);
                int galberaRes = result.galberaResult;
                CheckResponse.CheckResponseCompletely(ref galberaRes, out pre, 254,
                                                       strCMCmd, result.hexaString);
                if (galberaRes != (int)ExecResult.GALBERA_SUCCESS)
                {
                    _ChangeStatus((int)ErrorCodes.PostConfirmMemBin, 0, "send 1002 command failed", "");
                    return;
                }
                Thread.Sleep(10000);
                // 3.Validate Key
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u,
                                                4, "2705", "2706", 3).galberaResult
                                                              != (int)ExecResult.GALBERA_SUCCESS)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }
                //------------- Verify PRE Flash Check Sum ------------------
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "3101FF01", false);
                // for SBL
                bool bRelexMemoryBin = true;

                // Counts the data bytes sent across every block of every file and is never reset
                // between blocks. It is the progress position handed to SendTransferData and
                // SendTransExit.
                int nTotalTransferedBytes = 0;
                foreach (FlashHexFile file in m_lstFlashFiles)
                {
                    foreach (int addr in file.getBlocks().Keys)
                    {
                        // 14H.1. Request Download
                        int TransferMaxLength = SendDownloadRequest(file.getBlocks()[addr].Address.Substring(0, 8),
                                                                    file.getBlocks()[addr].Length.Substring(0, 8));
                        // SendDownloadRequest returns 0 for each failure it detects, so the block
                        // is abandoned before any data is sent.
                        if (TransferMaxLength == 0)
                        {
                            _ChangeStatus((int)ErrorCodes.PostConfirmMemBin, 0, "start communication failed", "");
                            return;
                        }

                        // 15H.2. TransferData (Application Software and Calibration Data)
                        TransferMaxLength = Math.Min(TransferMaxLength, 256); // Max
                        // The reported length covers the whole 36 message, so two bytes are taken
                        // off for the service ID and the sequence counter. For example, a reported
                        // 258 is capped at 256 and leaves 254 data bytes per frame.
                        TransferMaxLength -= 2;
                        int nAlreadySend = 0;
                        string cmd;
                        int nUploadIdf = 0;
                        // Data is a hex string, so byte counts are doubled when indexing it. The
                        // last frame carries the remainder: 600 bytes at 254 per frame go out as
                        // 254, 254 and 92.
                        while (nAlreadySend * 2 < file.getBlocks()[addr].Data.Length)
                        {
                            int nCurToUpLen = Math.Min((file.getBlocks()[addr].Data.Length - nAlreadySend * 2) / 2, TransferMaxLength);
                            if (nCurToUpLen <= 0)
                            {
                                break;
                            }

                            // The sequence counter restarts at 1 for each block and is written
                            // modulo 256 as two hex digits, so frame 256 carries 00 and frame 257
                            // carries 01.
                            nUploadIdf++;
                            cmd = string.Format("36{0:X2}{1}", nUploadIdf % 256,
                                                file.getBlocks()[addr].Data.Substring(
                                                    nAlreadySend * 2, nCurToUpLen * 2));
                            Thread.Sleep(10);
                            if (!SendTransferData(cmd, nTotalTransferedBytes))
                            {
                                _ChangeStatus((int)ErrorCodes.PostConfirmMemBin, 0, "start communication failed", "");
                                return;
                            }
                            nTotalTransferedBytes += nCurToUpLen;

                            nAlreadySend += nCurToUpLen;
                        }
                        // 16H.3. Transfer data confirm
                        long checkSum = 999L;
                        // Each block is closed with a transfer exit before the next block's
                        // download request is sent.
                        if (!SendTransExit(nTotalTransferedBytes, checkSum))
                        {
                            _ChangeStatus((int)ErrorCodes.PostConfirmMemBin, 0, "start communication failed", "");
                            return;
                        }

                    }

                    // for funcional bin
                    if (!bRelexMemoryBin)
                    {
                        break;
                    }
                }
                //------------- Verify PRE Flash Check Sum ------------------
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "3101FF05", false);
                // The part number is F-padded, trimmed to its last 10 characters and written to
                // F187. The reply to this write does not change the outcome.
                string strPartNumberOADD = "FFFFFFFFFF" + Conf.strPartNumber;
                strCMCmd = "2EF187" + strPartNumberOADD.Substring(strPartNumberOADD.Length - 10);
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCMCmd, false);

                // reprog times
                string strReprogDate;
                strReprogDate = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
                strReprogDate = strReprogDate.Substring(strReprogDate.Length - 12);
                // This F110 record is built differently from the one in _PostWriteReprData. The
                // part number is zero-padded to at least 10 characters without trimming, and the
                // odometer value is appended unpadded.
                strCMCmd = "2EF110" + Conf.strPartNumber.PadLeft(10, '0') + strReprogDate + m_strODOValue;
                result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCMCmd, false);

                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);

                // ------------ EcuReset ---------------
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                // Reset 1101 is sent twice: first functionally through PROG_VEH, then, after a 100
                // ms pause, physically on Vehicle.
                VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1101");
                VDSCore.MiddleWare.GALBERACloseVehicle();
                Thread.Sleep(100);
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101", false);

                // Success is reported with progress 101, a value above the 0 to 100 range of the
                // per-block percentages.
                _ChangeStatus((int)ErrorCodes.SUCCESS, 101, "Congratulations! All transferring succeed", "");

                return;
            }
            catch (Exception)
            {
                // Any exception in the sequence, such as a hex parse error from
                // SendDownloadRequest, ends as the same generic failure status.
                _ChangeStatus((int)ErrorCodes.PostConfirmMemBin, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // This runs on every exit from the try, so on the success path the transaction is
                // ended a second time, and the link is always left open on Vehicle.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
    }
}
