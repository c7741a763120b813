/*
 * Flashes an EMS on top of the ECM_1002_ECM_11016300 flow it inherits. It replaces DownloadStart,
 * the reset, the transfer exit, the after-flash writes and the software number read. DownloadStart
 * makes two passes over m_lstFlashFiles. The first pass starts one routine per file and needs an
 * exact positive reply; the second calls Erase per file index and streams each block with 36
 * frames and a 37 exit. _PostWriteReprData reads back the software, NCR and VCI numbers and writes
 * F110, F121 and F187 with fixed-width fields.
 */
using System;
using System.Threading;

namespace Reprogramming.AP12
{
    class EMS_1002_EMS_30000034_PG1002 : ECM_1002_ECM_11016300
    {
        public EMS_1002_EMS_30000034_PG1002()
            : base()
        {
            // Limits the data bytes per 36 frame in DownloadStart to 240 plus m_BufferOffset.
            m_maxTransferSize = 240;
        }
        /// <summary>
        /// Returns 0 when done, or an error code from a failed begin or erase, or a ProgKeyCode value
        /// from the first block whose request, transfer or exit fails.
        /// </summary>
        public override int DownloadStart()
        {
            //wait for jump to bootloader
            Thread.Sleep(10000);

            bool _bRes = true;
            int _nElapsedFrs = 0;
            int _nFileIndex = 0;

            //begin prog condition
            foreach (FlashHexFile file in m_lstFlashFiles)
            {
                string _beginCmd = "";
                // File index 0, 1 and 2 select routines FF01, FF02 and FF0A.
                switch (_nFileIndex++)
                {
                    case 0:
                        _beginCmd = "3101FF01";
                        break;
                    case 1:
                        _beginCmd = "3101FF02";
                        break;
                    case 2:
                        _beginCmd = "3101FF0A";
                        break;
                }
                //beginning operation response should be
                string _beginRsp = "7" + _beginCmd.Substring(1);

                int _mibeNix, _nErrCode;
                GALBERAHexaResult _CmnRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa
                   (Rush.Data.DataContainer.Conf.strFamily,
                    Rush.Data.DataContainer.Conf.strVariant,
                    _beginCmd,
                    false);

                _mibeNix = _CmnRes.galberaResult;
                VDS.Utils.CheckResponse.CheckResponseCompletely(ref _mibeNix, out _nErrCode, 2,
                    _beginCmd, _CmnRes.hexaString);
                bool _bTemp;
                // A begin passes only if the check left 0 and the whole reply equals _beginRsp.
                // For example, 3101FF01 needs exactly 7101FF01, the UDS positive reply to 31, so
                // any extra trailing bytes fail the comparison.
                if (0 == _mibeNix)
                    _bTemp = _beginRsp == _CmnRes.hexaString;
                else
                    _bTemp = false;

                // A failed begin reports status, sets _bRes false and stops the download; a match
                // goes on to the next file.
                if (!_bTemp)
                {
                    // _nElapsedFrs is still 0 in this pass, so progress is 100 /
                    // TotalFirmwareLength; with a total of 1000 that is 0.1, which the cast turns
                    // into 0.
                    _ChangeStatus(_nErrCode, (int)(100.0f * (_nElapsedFrs + 1) / TotalFirmwareLength),
                        "Hex file begin failed", "");
                    _bRes = false;
                }

                // A zero _nErrCode is replaced by ErrDataTransfer, so a failed begin never returns
                // 0.
                if (!_bRes)
                    return _nErrCode != 0 ? _nErrCode : (int)ProgKeyCode.eXO_ProgCode_ErrDataTransfer;
            }

            // Reset so that whatever the begin loop left does not stop the erase and transfer
            // loop, which erases each file by its own index from 0.
            _bRes = true;
            _nFileIndex = 0;
            // Counts the files seen, so that the extra FF02 routine at the end of the loop runs
            // only after the first file.
            int nFirstRoutineStartFlag = 0;
            foreach (FlashHexFile file in m_lstFlashFiles)
            {
                // A nonzero erase code is returned unchanged and ends the download.
                int nEraseRes = Erase(_nFileIndex++);
                if (nEraseRes != 0)
                {
                    _bRes = false;
                    return nEraseRes;
                }

                foreach (int addr in file.getBlocks().Keys)
                {
                    // The first 8 hex characters (4 bytes) of the address and length form the
                    // request, and a returned length of 0 is treated as an invalid hex file.
                    int transLen = SendDownloadRequest(file.getBlocks()[addr].Address.Substring(0, 8),
                        file.getBlocks()[addr].Length.Substring(0, 8));

                    if (0 == transLen)
                        return (int)ProgKeyCode.eXO_ProgCode_ErrInvalidHexFile;

                    // For example, with m_BufferOffset 0 a granted 4095 gives 240-byte frames,
                    // while a granted 100 stays 100.
                    transLen = Math.Min(transLen, m_maxTransferSize);
                    transLen += m_BufferOffset;
                    int nTransBytesInFirmware = 0;
                    int nSerial = 0;
                    // Data is hex text, so positions are doubled. With 500 characters (250 bytes)
                    // and a limit of 240, frames carry 240 and then 10 bytes, and the third pass
                    // finds 0 left and breaks.
                    while (nTransBytesInFirmware * 2 <= file.getBlocks()[addr].Data.Length)
                    {
                        int nTransLen = Math.Min(((file.getBlocks()[addr].Data.Length) - nTransBytesInFirmware * 2) / 2, transLen);
                        if (nTransLen <= 0)
                            break;

                        // ++nSerial is applied before % 256, so serials run 01, 02 up to FF, then
                        // 00, and restart at 01 for each new block.
                        string transferRequest = string.Format("36{0:X2}{1}", ++nSerial % 256, file.getBlocks()[addr].Data.Substring(nTransBytesInFirmware * 2, nTransLen * 2));
                        if (!SendTransferData(transferRequest, _nElapsedFrs))
                            return (int)ProgKeyCode.eXO_ProgCode_ErrDataTransfer;
                        _nElapsedFrs += nTransLen;
                        nTransBytesInFirmware += nTransLen;
                    }
                    //use fingerprint to confirm transfer data successful.
                    ushort cs = VDS.Utils.CRC16_CCITT.CRC16(file.getBlocks()[addr].Data, 0xFFFF);
                    // SendTransExit has already filled m_Status when this returns ErrTransExit.
                    if (!SendTransExit(_nElapsedFrs, cs))
                        return (int)ProgKeyCode.eXO_ProgCode_ErrTransExit;
                }
                // Routine FF02 is started once more, right after the first file's blocks, and its
                // result in ret is not checked.
                if (nFirstRoutineStartFlag == 0)
                {
                    GALBERAHexaResult ret = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa
                    (Rush.Data.DataContainer.Conf.strFamily,
                        Rush.Data.DataContainer.Conf.strVariant,
                        "3101FF02", false);
                }
                nFirstRoutineStartFlag++;
                if (!_bRes)
                    break;

            }

            return 0;
        }
        /// <summary>
        /// Sends 11 01, the hard reset, directly and then as a functional request, and returns true
        /// whatever the replies.
        /// </summary>
        protected override bool ResetECU()
        {
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, "1101", false);
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexaFunctional
                (Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, "1101");
            return true;
        }
        /// <summary>
        /// Sends 37 without parameters and returns true only if the check leaves 0 and the reply
        /// starts with 77, the positive reply to 37. Each false path first fills m_Status with a
        /// code and a progress value.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            string strSID = "37";
            GALBERAHexaResult ret = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, strSID, false);

            int err_code, _nGalberaRes = 2;
            _nGalberaRes = ret.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref _nGalberaRes, out err_code, 2, strSID,
                ret.hexaString);
            if (_nGalberaRes != 0)
            {
                // An empty reply means no response at all and is reported as error 1 with a cause.
                // Otherwise the ECU's code from the check is used and the reply is decoded by
                // FormatTransExitErrorCode.
                if (ret.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1; //communication error
                    m_Status.description = "Transfer data confirm failed.";
                    // For example, elapsedFrs 749 with TotalFirmwareLength 1500 gives 100 * 750 /
                    // 1500 = 50.
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = err_code; //ecu respond an error code
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(ret.hexaString);
                    return false;
                }
            }
            // A passing check whose reply does not start with 77 still fails, as ErrTransExitResp.
            if (!ret.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ProgKeyCode.eXO_ProgCode_ErrTransExitResp;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(ret.hexaString);
                return false;
            }
            return true;
        }
        /// <summary>
        /// After a 1 s wait, refreshes the numbers, pads each field and sends three 2E writes whose
        /// replies are not checked.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            //wait for prog complete and application reset
            Thread.Sleep(1000);

            GetCaliOrSoftNumber();
            GetNCRRefNumber();
            GetVCISerialNumber();

            string strSoft, strNCF, strSerial, strODO, strTcStatus, strPartNum;

            // Keeps the last 10 characters: "ABC" gives FFFFFFFABC, and a 12-character value loses
            // its first 2.
            strSoft = "FFFFFFFFFFFF" + m_strSoftwareNumber;
            strSoft = strSoft.Substring(strSoft.Length - 10);

            strNCF = "FFFFFFFFFFFF" + m_strNCFRef;
            strNCF = strNCF.Substring(strNCF.Length - 10);

            // The hex form of m_nVCISerialNumber, padded or cut to 12 characters.
            strSerial = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            strSerial = strSerial.Substring(strSerial.Length - 12);

            // The odo value is padded or cut to 6 characters.
            strODO = "FFFFFF" + m_strODOValue;
            strODO = strODO.Substring(strODO.Length - 6);

            strTcStatus = "FFFF";

            strPartNum = "FFFFFFFFFF" + Rush.Data.DataContainer.Conf.strPartNumber;
            strPartNum = strPartNum.Substring(strPartNum.Length - 10);

            // The F110 data is 10 + 12 + 6 + 4 = 32 hex characters.
            string strReq = string.Format("2EF110{0}{1}{2}{3}",
                strSoft, strSerial, strODO, strTcStatus);
            GALBERAHexaResult _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa
                (Rush.Data.DataContainer.Conf.strFamily,
                 Rush.Data.DataContainer.Conf.strVariant,
                 strReq,
                 false);

            // F121 differs from F110 only in putting the NCF reference first.
            strReq = string.Format("2EF121{0}{1}{2}{3}",
                strNCF, strSerial, strODO, strTcStatus);
            _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant,
                strReq, false);

            // Holds the part number from the configuration, kept to its last 10 characters.
            strReq = string.Format("2EF187{0}", strPartNum);
            _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant,
                strReq, false);

            return true;
        }
        /// <summary>
        /// Reads F1A1 and, on success, keeps 10 characters after the 6-character echo, so 62F1A1 +
        /// 0123456789AB gives 0123456789.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            // This default stays when the read fails, so the F110 write then carries FFFFFFFFFF.
            m_strSoftwareNumber = "FFFFFFFFFF";
            int _mibeNix, _nErrCode;
            string strReq = "22F1A1";
            GALBERAHexaResult _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, strReq, false);

            _mibeNix = _rRes.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref _mibeNix, out _nErrCode, _mibeNix != 0 ? _mibeNix : -1, strReq, _rRes.hexaString);
            if ((_mibeNix == 0) && (_rRes.hexaString.Length > 6))
            {
                m_strSoftwareNumber = _rRes.hexaString.Substring(6);
                m_strSoftwareNumber = m_strSoftwareNumber.Substring(0, 10);
                return true;
            }
            // _PostWriteReprData does not check this false result and goes on with the default.
            _ChangeStatus(_nErrCode, 0, "GetCaliOrSoftNumber failed", "");
            return false;
        }
    }
}
