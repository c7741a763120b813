/*
 * Programs braking-unit flash files block by block: each file is erased by its list index, then
 * every block is started and checked through routine FF00, announced with a download request, sent
 * in numbered 36 frames, and closed by the transfer exit. Integrity and dependency checks run
 * once, after all files. The constructor sets m_Request37, which the SendTransExit override sends
 * after each block. _nElapsedFrs counts bytes across all files and blocks and feeds the progress
 * percentage. The first failing step returns its own error code.
 */
using System;
using System.Threading;

namespace Reprogramming.AP11
{
    /// <summary>
    /// Braking flow: per block a check routine, a routine result, then download and a transfer exit
    /// by plain 37.
    /// </summary>
    class AP11ABSCommonDownload : AP11MCECommonDownload
    {
        public AP11ABSCommonDownload()
            : base()
        {
            // Read by SendTransExit below as the whole transfer exit request, with no extra bytes.
            m_Request37 = "37";
        }
        public override int DownloadStart()
        {
            Thread.Sleep(250);

            bool _bRes = true;
            int _nElapsedFrs = 0;
            int _nFileIndex = 0;
            int _nEraseRes = 0;
            // Files are erased by their list index, starting at 0.
            foreach (FlashHexFile file in m_lstFlashFiles)
            {
                // The index is post-incremented, so the first file erases index 0 and the next
                // index 1; a nonzero result leaves with _bRes false and becomes the returned error
                // code.
                if ((_nEraseRes = Erase(_nFileIndex++)) != 0)
                {
                    _bRes = false;
                    break;
                }

                foreach (int addr in file.getBlocks().Keys)
                {
                    string strAddr = file.getBlocks()[addr].Address;
                    string strLength = file.getBlocks()[addr].Length;

                    // Routine FF00 is started with the block's full address and length; any reply
                    // not starting with 71 stops with ErrCheckPreprogram.
                    string strReq = string.Format("3101FF00{0}{1}", strAddr, strLength);
                    // Family and variant come from the shared configuration;
                    // CheckResponseCompletely gets _nRtnErr by reference, so its value after that
                    // call decides failure.
                    GALBERAHexaResult _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa
                       (Rush.Data.DataContainer.Conf.strFamily,
                       Rush.Data.DataContainer.Conf.strVariant,
                       strReq,false);
                    int _nRtnErr;
                    int err_code;
                    _nRtnErr = _rRes.galberaResult;
                    VDS.Utils.CheckResponse.CheckResponseCompletely(ref _nRtnErr, out err_code, -1,
                        strReq, _rRes.hexaString);
                    if ((_nRtnErr != 0) || !_rRes.hexaString.StartsWith("71"))
                        return (int)ProgKeyCode.eXO_ProgCode_ErrCheckPreprogram;

                    // Reads the result of routine FF00 before the download request is allowed.
                    strReq = "3103FF00";
                    _rRes = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa
                       (Rush.Data.DataContainer.Conf.strFamily,
                       Rush.Data.DataContainer.Conf.strVariant,
                       strReq,false);
                    _nRtnErr = _rRes.galberaResult;
                    VDS.Utils.CheckResponse.CheckResponseCompletely(ref _nRtnErr, out err_code, -1,
                        strReq, _rRes.hexaString);
                    if ((_nRtnErr != 0) || !_rRes.hexaString.StartsWith("71"))
                        return (int)ProgKeyCode.eXO_ProgCode_ErrCheckPreprogram;

                    int nSendDownloadRequestTransLen = SendDownloadRequest(strAddr, strLength);
                    if (0 == nSendDownloadRequestTransLen)
                        return (int)ProgKeyCode.eXO_ProgCode_ErrInvalidHexFile;

                    // The chunk size is the reply length capped at m_maxTransferSize, plus
                    // m_BufferOffset; if that gives 256 and the block holds 600 hex digits (300
                    // bytes), frames carry 256 then 44 bytes.
                    nSendDownloadRequestTransLen = Math.Min(nSendDownloadRequestTransLen, m_maxTransferSize);
                    nSendDownloadRequestTransLen += m_BufferOffset;
                    int nTransBytesInFirmware = 0;
                    int nSerial = 0;
                    // Strict less-than, so the loop ends as soon as all hex digits are sent.
                    while (nTransBytesInFirmware * 2 < file.getBlocks()[addr].Data.Length)
                    {
                        // Data is a hex string, so byte counts are doubled to index it, and the
                        // last frame takes only what remains.
                        int nTransLen = Math.Min(((file.getBlocks()[addr].Data.Length) - nTransBytesInFirmware * 2) / 2,
                            nSendDownloadRequestTransLen);
                        if (nTransLen <= 0)
                            break;

                        // The counter restarts at 1 for each block and wraps through two hex
                        // digits: frame 255 is FF, frame 256 is 00.
                        string transferRequest = string.Format("36{0:X2}{1}", ++nSerial % 256,
                            file.getBlocks()[addr].Data.Substring(nTransBytesInFirmware * 2, nTransLen * 2));
                        if (!SendTransferData(transferRequest, _nElapsedFrs))
                            return (int)ProgKeyCode.eXO_ProgCode_ErrDataTransfer;
                        // _nElapsedFrs is never reset, so progress reflects all bytes sent so far,
                        // not just this block.
                        _nElapsedFrs += nTransLen;
                        nTransBytesInFirmware += nTransLen;
                    }
                    //use fingerprint to confirm transfer data successful.
                    ushort cs = VDS.Utils.CRC16_CCITT.CRC16(file.getBlocks()[addr].Data, 0xFFFF);
                    if (!SendTransExit(_nElapsedFrs, cs))
                        return (int)ProgKeyCode.eXO_ProgCode_ErrTransExit;
                }
                if (!_bRes)
                    break;
            }
            // Only an erase failure reaches here, returning the nonzero value Erase gave.
            if (!_bRes)
                return _nEraseRes;

            // Integrity and then dependency are checked only after all files are sent; each has
            // its own error code.
            if (!Checka_Programming_Integrity())
                return (int)ProgKeyCode.eXO_ProgCode_ErrAppChkError;

            if (!Check_Programming_Dependency())
                return (int)ProgKeyCode.eXO_ProgCode_ErrAppChkDepend;

            return 0;
        }
        /// <summary>
        /// Sends m_Request37 (37 here) and only needs a reply starting with 77; the checksum is not
        /// used.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int err_code, _nGalberaRes;
            // The branch below tests the raw galberaResult, while err_code from
            // CheckResponseCompletely is what gets reported when the unit did answer.
            GALBERAHexaResult ret = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa
                (Rush.Data.DataContainer.Conf.strFamily,
                 Rush.Data.DataContainer.Conf.strVariant,
                 m_Request37,false);
            _nGalberaRes = ret.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref _nGalberaRes, out err_code,
                2, m_Request37, ret.hexaString);
            if (ret.galberaResult != 0)
            {
                // An empty reply raises a communication error; progress is 100 * (elapsedFrs + 1)
                // / TotalFirmwareLength, so 4999 of 10000 bytes gives 50.
                if (ret.hexaString.Length == 0)
                {
                    _ChangeStatus((int)ProgKeyCode.eXO_ProgCode_ErrCommunication,
                        (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength),
                        "Transfer data confirm failed.", "Network problem or SAICMW not started.");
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
            // A zero result still fails unless the reply is the positive 77 answer.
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
    }
}
