/*
 * Flashes an EMS by reusing the AP12 ECM download class while replacing the whole run.
 * _InnerDownloadProcess first needs PreWriteReprData to succeed, then switches to PROG_VEH, opens
 * an ECU transaction, enters session 10 02 and sets up seed and key access before calling
 * DownloadStart. DownloadStart walks m_lstFlashFiles in order and calls Erase with each file's
 * index. For every block it then sends a download request, a series of 36 frames capped by
 * m_maxTransferSize plus m_BufferOffset, and a 37 exit checked by SendTransExit.
 * _PostWriteReprData reads numbers back from the ECU and writes the F110, F121 and F187 records,
 * and the finally block ends the transaction and reopens Vehicle.
 */
using System;
using System.Threading;

namespace Reprogramming.AP11
{
    class EMS_1002_EMS_30000034_PG1002 : AP12.ECM_1002_ECM_11016300
    {
        /// <summary>
        /// This field alone, shown in hex, fills the serial part of the F110 and F121 writes; for
        /// example, 0x1A2B becomes FFFFFFFF1A2B.
        /// </summary>
        protected uint m_uiVCISerialNumber = 22201289;

        public EMS_1002_EMS_30000034_PG1002()
            : base()
        {
            // Caps the data bytes per 36 frame in DownloadStart, even when SendDownloadRequest
            // grants more.
            m_maxTransferSize = 240;
        }
        protected override void _InnerDownloadProcess()
        {
            // A false result stops the run before the vehicle switch, so no programming traffic is
            // sent.
            if (!PreWriteReprData())
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_Nok, 0, "PrelogFunc invoking failed", "");
                return;
            }
            VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
            GALBERAReturnResult openResult = VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            if (openResult.galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_Nok, 0, "switch vehicle failed", "");
                return;
            }
            _PrelogFunc();
            Thread.Sleep(500);
            GALBERAReturnResult transResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction
                (Rush.Data.DataContainer.Conf.strFamily, Rush.Data.DataContainer.Conf.strVariant);
            if (transResult.galberaResult != 0)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                return;
            }
            try
            {
                Thread.Sleep(5000);
                // 10 02 requests the UDS programming session; its reply is not read, and seed and
                // key setup follows after 500 ms.
                string strSessionReq = "1002";
                VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant, strSessionReq, false);
                Thread.Sleep(500);
                // The seed request, key request and algorithm come from base-class fields set in
                // the constructor chain, and the other arguments are constants.
                GALBERAReturnResult skvResult = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant, "zhb", 0x2ECDB585u, 4, m_seedRequest,
                    m_keyRequest, m_keyAlgorithm);
                // There is one retry after 15 s, and only a second failure ends the run with
                // ErrSKV.
                if (skvResult.galberaResult != 0)
                {
                    //try again
                    Thread.Sleep(15000);
                    skvResult = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Rush.Data.DataContainer.Conf.strFamily,
                        Rush.Data.DataContainer.Conf.strVariant, "zhb", 0x2ECDB585u, 4, m_seedRequest,
                        m_keyRequest, m_keyAlgorithm);
                    if (skvResult.galberaResult != 0)
                    {
                        _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrSKV, 0, "Validate seed key failed!", "");
                        return;
                    }
                }
                // DownloadStart's own error code is dropped here and reported as
                // ErrProgCommunication.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                    return;
                }
                _PostWriteReprData();
                DownloadFinished();
            }
            catch (Exception)
            {
                _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrProgCommunication, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // This runs after returns inside the try and after the catch, so every path that
                // opened the transaction also ends it and reopens Vehicle.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant);
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
        /// <summary>
        /// Maps file index 0, 1 and 2 to routines 31 01 FF01, FF02 and FF0A. It sends that routine,
        /// passes the reply to CheckResponseCompletely, and returns 0.
        /// </summary>
        protected override int Erase(int i)
        {
            int nErrCode;
            string strRoutineReq = "";
            switch (i)
            {
                case 0:
                    strRoutineReq = "3101FF01";
                    break;
                case 1:
                    strRoutineReq = "3101FF02";
                    break;
                case 2:
                    strRoutineReq = "3101FF0A";
                    break;
            }
            //expected positive response of the routine
            string strRoutineRsp = "7" + strRoutineReq.Substring(1);
            GALBERAHexaResult routineResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, strRoutineReq, false);
            int nResultCode = routineResult.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref nResultCode, out nErrCode, 2, strRoutineReq,
                routineResult.hexaString);
            return 0;
        }
        /// <summary>
        /// Returns 0 once the file loop ends, or the ProgKeyCode of the first block whose download
        /// request, transfer or exit fails.
        /// </summary>
        public override int DownloadStart()
        {
            //wait for jump to bootloader
            Thread.Sleep(10000);

            bool bResult = true;
            int nElapsedFrs = 0;
            int nFileIndex = 0;
            int nProcessedFiles = 0;
            // List order matters because the running nFileIndex decides which erase routine each
            // file gets.
            foreach (FlashHexFile file in m_lstFlashFiles)
            {
                if (Erase(nFileIndex++) != 0)
                {
                    bResult = false;
                    break;
                }

                foreach (int addr in file.getBlocks().Keys)
                {
                    var block = file.getBlocks()[addr];
                    // Only the first 8 hex characters (4 bytes) of the block's address and length
                    // go into the request. The returned value is used as the frame length, and 0
                    // is treated as an invalid hex file.
                    int nMaxTransLen = SendDownloadRequest(block.Address.Substring(0, 8), block.Length.Substring(0, 8));
                    if (nMaxTransLen == 0)
                        return (int)ProgKeyCode.eXO_ProgCode_ErrInvalidHexFile;

                    // For example, if the ECU grants 258 and m_BufferOffset is 0, each frame
                    // carries at most 240 data bytes.
                    nMaxTransLen = Math.Min(nMaxTransLen, m_maxTransferSize);
                    nMaxTransLen += m_BufferOffset;
                    int nSentBytes = 0;
                    int nBlockSerial = 0;
                    // block.Data is hex text with two characters per byte, so byte counts are
                    // doubled to index it. With 600 characters (300 bytes) and a limit of 240,
                    // frames carry 240 and then 60 bytes. On the third pass 600 <= 600 still
                    // holds, but the chunk is 0 and the loop breaks.
                    while (nSentBytes * 2 <= block.Data.Length)
                    {
                        int nChunkLen = Math.Min((block.Data.Length - nSentBytes * 2) / 2, nMaxTransLen);
                        if (nChunkLen <= 0)
                            break;

                        nBlockSerial++;
                        // The serial starts at 1 for each block and wraps through % 256 into two
                        // hex digits, so the 256th frame is numbered 00.
                        string strTransferReq = string.Format("36{0:X2}{1}", nBlockSerial % 256,
                            block.Data.Substring(nSentBytes * 2, nChunkLen * 2));
                        if (!SendTransferData(strTransferReq, nElapsedFrs))
                            return (int)ProgKeyCode.eXO_ProgCode_ErrDataTransfer;
                        // nElapsedFrs counts bytes across all blocks and files, and SendTransExit
                        // turns it into a progress percentage.
                        nElapsedFrs += nChunkLen;
                        nSentBytes += nChunkLen;
                    }
                    //use fingerprint to confirm transfer data successful.
                    ushort crc = VDS.Utils.CRC16_CCITT.CRC16(block.Data, 0xFFFF);
                    if (!SendTransExit(nElapsedFrs, crc))
                        return (int)ProgKeyCode.eXO_ProgCode_ErrTransExit;
                }
                // After the first file's blocks, routine 31 01 FF02 is started once more, and its
                // reply is not checked.
                if (nProcessedFiles == 0)
                {
                    VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                        Rush.Data.DataContainer.Conf.strVariant, "3101FF02", false);
                }
                nProcessedFiles++;
                if (!bResult)
                    break;
            }

            return 0;
        }
        /// <summary>
        /// Sends 11 01, the UDS hard reset, first to this ECU and then as a functional request; the
        /// replies are not examined and the method returns true.
        /// </summary>
        protected override bool ResetECU()
        {
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, "1101", false);
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexaFunctional(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, "1101");
            return true;
        }
        /// <summary>
        /// Sends 37 with no data and returns true only when the check leaves 0 and the reply starts
        /// with 77, the positive reply to 37. Each failure fills m_Status between BeginChangeStatus
        /// and EndChangeStatus before returning false.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            string strSID = "37";
            GALBERAHexaResult exitResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, strSID, false);
            int nErrCode;
            int nResultCode = exitResult.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref nResultCode, out nErrCode, 2, strSID,
                exitResult.hexaString);
            // For example, elapsedFrs 499 with TotalFirmwareLength 1000 gives 100 * 500 / 1000 =
            // 50.
            int nProportion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
            if (nResultCode != 0)
            {
                // An empty reply means nothing came back and is reported as communication error 1
                // with a cause. A non-empty reply uses nErrCode from the check.
                if (exitResult.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1; //communication error
                    m_Status.description = "Transfer data confirm failed.";
                    m_Status.propotion = nProportion;
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = nErrCode; //ecu respond an error code
                m_Status.propotion = nProportion;
                EndChangeStatus();
                FormatTransExitErrorCode(exitResult.hexaString);
                return false;
            }
            // Any reply that passes the check but does not start with 77 is reported as
            // ErrTransExitResp.
            if (!exitResult.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ProgKeyCode.eXO_ProgCode_ErrTransExitResp;
                m_Status.propotion = nProportion;
                EndChangeStatus();
                FormatTransExitErrorCode(exitResult.hexaString);
                return false;
            }
            return true;
        }
        /// <summary>
        /// After a 1 s wait, refreshes the software, NCR and VCI numbers and pads each field to a
        /// fixed width with leading F. It then sends three 2E writes whose replies are not checked,
        /// and returns true.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            //wait for prog complete and application reset
            Thread.Sleep(1000);

            GetCaliOrSoftNumber();
            GetNCRRefNumber();
            GetVCISerialNumber();

            // Keeps the last 10 characters: "1234" gives FFFFFF1234, and a longer value loses its
            // leading characters.
            string softNumber = "FFFFFFFFFFFF" + m_strSoftwareNumber;
            softNumber = softNumber.Substring(softNumber.Length - 10);

            string ncfNumber = "FFFFFFFFFFFF" + m_strNCFRef;
            ncfNumber = ncfNumber.Substring(ncfNumber.Length - 10);

            // Gives 12 characters from the hex form of m_uiVCISerialNumber.
            string serialNumber = string.Format("FFFFFFFFFFFF{0:X}", m_uiVCISerialNumber);
            serialNumber = serialNumber.Substring(serialNumber.Length - 12);

            // The odo value is cut to 6 characters, so "3A" gives FFFF3A.
            string odoValue = "FFFFFF" + m_strODOValue;
            odoValue = odoValue.Substring(odoValue.Length - 6);

            string tcStatus = "FFFF";

            string partNumber = "FFFFFFFFFF" + Rush.Data.DataContainer.Conf.strPartNumber;
            partNumber = partNumber.Substring(partNumber.Length - 10);

            // The F110 record is the software number (10) + serial (12) + odo (6) + FFFF (4),
            // which is 32 hex characters or 16 bytes.
            string writeReq = string.Format("2EF110{0}{1}{2}{3}", softNumber, serialNumber, odoValue, tcStatus);
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, writeReq, false);

            // F121 has the same layout, with the NCF reference in place of the software number.
            writeReq = string.Format("2EF121{0}{1}{2}{3}", ncfNumber, serialNumber, odoValue, tcStatus);
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, writeReq, false);

            // F187 carries only the configured part number, kept to its last 10 characters.
            writeReq = string.Format("2EF187{0}", partNumber);
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, writeReq, false);

            return true;
        }
        /// <summary>
        /// Reads identifier F1A1 and keeps 10 characters after the first 6, which in a positive
        /// reply are 62F1A1. For example, 62F1A10123456789AB gives 0123456789.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            // This default stays when the read fails, so _PostWriteReprData then writes
            // FFFFFFFFFF.
            m_strSoftwareNumber = "FFFFFFFFFF";
            int nResultCode, nErrCode;
            string strReadReq = "22F1A1";
            GALBERAHexaResult readResult = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, strReadReq, false);

            nResultCode = readResult.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref nResultCode, out nErrCode,
                nResultCode != 0 ? nResultCode : -1, strReadReq, readResult.hexaString);
            if (nResultCode == 0 && readResult.hexaString.Length > 6)
            {
                m_strSoftwareNumber = readResult.hexaString.Substring(6);
                m_strSoftwareNumber = m_strSoftwareNumber.Substring(0, 10);
                return true;
            }
            // _PostWriteReprData does not check this false result and goes on with the default.
            _ChangeStatus(nErrCode, 0, "GetCaliOrSoftNumber failed", "");
            return false;
        }
    }
}
