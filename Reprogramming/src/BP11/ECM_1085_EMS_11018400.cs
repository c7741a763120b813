/*
 * Reprograms this engine ECU through the GALBERA middleware. _InnerDownloadProcess switches to
 * PROG_VEH, reads the ODO, opens a session and raises the program rate, then unlocks seed/key
 * 2703/2704. DownloadStart erases one region per flash file, sends each block with 34/36/37
 * requests and runs routine 3103. _PostWriteReprData writes the same record under 3B10, 3B1A and
 * 3B2A, and DownloadFinished resets the ECU. Status is reported either through _ChangeStatus or by
 * setting m_Status fields between BeginChangeStatus and EndChangeStatus.
 */
using System;
using System.Linq;
using System.Threading;
using GALBERA.DataTypes;
using VDS.Utils;

namespace Reprogramming.BP11
{
    class ECM_1085_EMS_11018400 : Reprogramming.NewDownload
    {
        public ECM_1085_EMS_11018400()
        {
            // Same seed/key values as the literal GALBERASetSKVConf call in _InnerDownloadProcess.
            // Keep both in step.
            KeyAlgorithm(0x0F);
            m_seedRequest = "2703";
            m_keyRequest = "2704";

            m_ipkName = "IPK_11003800";
            m_ipkFamily = "IPK";
            // SendTransExit sends this string as its exit request.
            m_Request37 = "37";
        }

        #region Private member functions
        /// <summary>
        /// Reads the ODO from the IPK ECU with 22E101, expecting 62E101; it returns true whatever
        /// the outcome.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            GetODO(m_ipkFamily, m_ipkName, "22E101", "62E101");
            return true;
        }

        /// <summary>
        /// i is the flash-file index from DownloadStart. Index 0 runs routine 3101, 1 runs 3102 and
        /// 2 runs 310A. For any other index szHexa stays empty and the Substring below throws, and
        /// the catch in _InnerDownloadProcess reports that as a communication failure.
        /// </summary>
        protected override int Erase(int i)
        {
            string szHexa = "";
            switch (i)
            {
                case 0:
                    szHexa = "3101";
                    break;
                case 1:
                    szHexa = "3102";
                    break;
                case 2:
                    szHexa = "310A";
                    break;
            }
            // Builds the positive-response form by swapping the leading 3 for 7, e.g. 3101 becomes
            // 7101.
            string vert = "7" + szHexa.Substring(1);
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, szHexa, false);
            int galberaRes = res.galberaResult;
            int mibenix;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0X26, szHexa, res.hexaString);
            if (galberaRes != 0)
            {
                // If the response is exactly that positive form, the erase counts as done even
                // though the check reported an error.
                if (res.hexaString.CompareTo(vert) == 0)
                { }
                else
                {
                    _ChangeStatus(mibenix, 0, "clear memory failed", "");
                    return -1;
                }

            }
            return 0;
        }

        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string ad = memad;
            // Normalises address and size to 6 hex digits. Longer strings keep their last 6, so
            // 00080000 becomes 080000. Shorter ones gain 00 pairs in front, so 8000 becomes
            // 008000. An odd-length string gains only whole pairs, so 12345 stays 5 digits.
            if (memad.Length > 6)
            {
                ad = memad.Substring(memad.Length - 6);
            }
            for (int i = 0; i < (6 - memad.Length) / 2; i++)
            {
                ad = "00" + ad;
            }

            string sz = memsz;
            if (memsz.Length > 6)
            {
                sz = memsz.Substring(memsz.Length - 6);
            }
            for (int i = 0; i < (6 - memsz.Length) / 2; i++)
            {
                sz = "00" + sz;
            }
            // Frame layout is 34, three address bytes, a 00 byte and three size bytes, e.g. 34
            // 080000 00 010000.
            string szRequest = "34" + ad + "00" + sz;
            szRequest = szRequest.ToUpper();
            int mibenix;
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, szRequest, false);
            int galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0xFD, szRequest, res.hexaString);
            if (galberaRes != 0)
            {
                // An empty response means no ECU answer at all; any other response is decoded into
                // an error code by FormatDownloadErrorCode.
                if (!res.hexaString.Any())
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = mibenix;
                    m_Status.propotion = 0;
                    EndChangeStatus();
                    FormatDownloadErrorCode(res.hexaString);
                }
                return galberaRes;
            }
            string szResponse = res.hexaString;
            if (!(szResponse.StartsWith("74")))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(res.hexaString);
                // galberaRes is 0 at this point, so DownloadStart reads this return as a refused
                // request and returns -4.
                return galberaRes;
            }
            // The frame size is the single byte after 74, e.g. 7480 gives 128.
            return Convert.ToInt32(szResponse.Substring(2, 2), 16);
        }

        protected override bool SendTransferData(string transdata, int elapsedFrs)
        {
            int mibenix;
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, transdata, false);
            int galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0x02, transdata, res.hexaString);
            // Success needs both a clean check and a response of exactly 76.
            if (galberaRes != 0 || res.hexaString != "76")
            {
                if (!res.hexaString.Any())
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data failed.";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = mibenix;
                    // Progress is 100*(elapsedFrs+1)/TotalFirmwareLength, e.g. 499 of 1000 bytes
                    // gives 50.
                    m_Status.propotion = (int)(100.0F * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransferErrorCode(res.hexaString);
                }
                return false;
            }
            BeginChangeStatus();
            m_Status.error_code = 0;
            // transdata.Length/2 counts the 36 byte plus the data, so a frame of 36 and 256 data
            // bytes at elapsedFrs 0 shows 255.
            m_Status.description = string.Format("Transferring data on {0:d}/{1:d}", elapsedFrs + transdata.Length / 2 - 2, TotalFirmwareLength);
            m_Status.propotion = (int)(100.0F * (elapsedFrs + 1) / TotalFirmwareLength);
            m_Status.cause = "";
            EndChangeStatus();
            return true;

        }

        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, m_Request37, false);
            int mibenix = 0x02;
            int galberaRes = res.galberaResult;
            // 0x02 goes in as the expected value, and the out parameter then replaces mibenix.
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, mibenix, m_Request37, res.hexaString);
            if (galberaRes != 0)
            {
                if (!res.hexaString.Any())
                {
                    _ChangeStatus(0x1, (int)(100.0F * (elapsedFrs + 1) / TotalFirmwareLength), "Transfer data confirm failed", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.propotion = 0;
                    EndChangeStatus();
                    FormatTransExitErrorCode(res.hexaString);
                    return false;
                }
            }
            // A response that passes the check still has to start with 77, the positive reply to
            // 37.
            if (!res.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = mibenix;
                m_Status.propotion = (int)(100.0F * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(res.hexaString);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Runs routine 3103 and accepts only a response that starts with 7103.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            int mibenix;
            string szRequest = "3103";
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, szRequest, false);
            int galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0x0b, szRequest, res.hexaString);
            if (galberaRes != 0)
            {
                if (!res.hexaString.Any())
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Check Programming Integrity failed.";
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = mibenix;
                    EndChangeStatus();
                    FormatTransExitErrorCode(res.hexaString);
                    return false;
                }
            }
            if (!res.hexaString.StartsWith("7103"))
            {
                BeginChangeStatus();
                m_Status.error_code = mibenix;
                EndChangeStatus();
                FormatTransExitErrorCode(res.hexaString);
                return false;
            }
            return true;
        }

        /// <summary>
        /// This always returns true, so DownloadStart never returns -9 for this ECU.
        /// </summary>
        protected override bool Check_Programming_Dependency()
        {
            return true;
        }

        /// <summary>
        /// Return codes: the Erase result on a failed erase, -4 for a refused download request, -5
        /// for a failed frame, -6 for a failed exit and -8 for a failed integrity check. Any other
        /// outcome returns 0.
        /// </summary>
        public override int DownloadStart()
        {
            Thread.Sleep(250);
            bool bFlag = true;
            int elapsedFrs = 0;
            int i = 0;
            foreach (FlashHexFile flashFile in m_lstFlashFiles)
            {
                // Erase uses i, which counts flash files, so the first file erases with 3101, the
                // second with 3102 and the third with 310A.
                int eraseRes = Erase(i++);
                if (eraseRes != 0)
                {
                    bFlag = false;
                    return eraseRes;
                }
                foreach (int iBlockIndex in flashFile.getBlocks().Keys)
                {
                    //request download
                    int iFrameBlock = SendDownloadRequest(flashFile.getBlocks()[iBlockIndex].Address,
                        flashFile.getBlocks()[iBlockIndex].Length);
                    if (0 == iFrameBlock)
                    {
                        return -4;
                    }
                    // The ECU-granted size is capped at m_maxTransferSize and then has
                    // m_BufferOffset added. For example, a grant of 128 under a larger cap stays
                    // 128 before the offset.
                    iFrameBlock = Math.Min(iFrameBlock, m_maxTransferSize);
                    iFrameBlock += m_BufferOffset;
                    //transfer data
                    int nPosOffset = 0;
                    string szTransData;
                    while (nPosOffset * 2 < flashFile.getBlocks()[iBlockIndex].Data.Length)
                    {
                        int iSliceBlock = Math.Min((flashFile.getBlocks()[iBlockIndex].Data.Length - nPosOffset * 2) / 2, iFrameBlock);

                        if (iSliceBlock <= 0)
                        {
                            break;
                        }
                        // Frames here are 36 followed by data only, with no sequence counter byte.
                        szTransData = string.Format("36{0}", flashFile.getBlocks()[iBlockIndex].Data.Substring(nPosOffset * 2, iSliceBlock * 2));
                        if (!SendTransferData(szTransData, elapsedFrs))
                        {
                            return -5;
                        }
                        // elapsedFrs carries on across blocks and files and drives the progress
                        // figures in SendTransferData and SendTransExit.
                        elapsedFrs += iSliceBlock;
                        nPosOffset += iSliceBlock;//change on 2011/07/11 from 626

                    }

                    //finish download
                    ushort checksum = CRC16_CCITT.CRC16(flashFile.getBlocks()[iBlockIndex].Data, 0xffff);
                    if (!SendTransExit(elapsedFrs, checksum))
                    {
                        return -6;
                    }
                }
                if (!bFlag) { break; }
            }
            if (!Checka_Programming_Integrity())
            {
                return -8;
            }
            if (!Check_Programming_Dependency())
            {
                return -9;
            }
            return 0;
        }

        /// <summary>
        /// Needs the VCI serial number first. It reads a 2-byte value with routine 3105, then
        /// builds one record and writes it under 3B10, 3B1A and 3B2A in that order, stopping at the
        /// first failure.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            if (!GetVCISerialNumber())
            {
                return false;
            }

            int mibenix;
            string req = "3105";
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req, false);
            int galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0x0B, req, res.hexaString);
            if (galberaRes != 0)
            {
                _ChangeStatus(mibenix, 0, "3105 failed", "");
                return false;
            }
            // Takes the 4 hex digits after the 4-digit response header and pads them with F to 8,
            // e.g. 1234 becomes FFFF1234. A response shorter than 8 digits makes Substring throw.
            string curDTCNO = res.hexaString.Substring(4, 4).PadLeft(16, 'F');
            curDTCNO = curDTCNO.Substring(curDTCNO.Length - 8);

            // Puts 12 Fs in front and keeps the last 12 digits, so 12345678 becomes FFFF12345678
            // and a longer part number keeps its last 12.
            string softPN = Conf.strPartNumber.PadLeft(12 + Conf.strPartNumber.Length, 'F');
            softPN = softPN.Substring(softPN.Length - 12);

            // The serial number in hex, F-padded and cut to its last 6 digits, e.g. 0x1A2B becomes
            // FF1A2B.
            string eftOpDate = string.Format("{0:X2}", m_nVCISerialNumber).PadLeft(14, 'F');
            eftOpDate = eftOpDate.Substring(eftOpDate.Length - 6);

            // The ODO string is likewise cut to 6 digits, e.g. 1234 becomes FF1234.
            string odo = m_strODOValue.PadLeft(m_strODOValue.Length + 12, 'F');
            odo = odo.Substring(odo.Length - 6);

            // The payload is 12+6+6+8 = 32 hex digits after the 4-digit request header.
            req = "3B10" + softPN + eftOpDate + odo + curDTCNO;
            res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req, false);
            galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, -1, req, res.hexaString);
            if (galberaRes != 0)
            {
                _ChangeStatus(mibenix, 0, "3B10 failed", "");
                return false;
            }
            req = "3B1A" + softPN + eftOpDate + odo + curDTCNO;
            res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req, false);
            galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, -1, req, res.hexaString);
            if (galberaRes != 0)
            {
                _ChangeStatus(mibenix, 0, "3B1A failed", "");
                return false;
            }
            req = "3B2A" + softPN + eftOpDate + odo + curDTCNO;
            res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req, false);
            galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, -1, req, res.hexaString);
            if (galberaRes != 0)
            {
                _ChangeStatus(mibenix, 0, "3B2A failed", "");
                return false;
            }
            return true;
        }
        protected override int DownloadFinished()
        {
            // Resets the ECU and then reports 105; the method always returns 0.
            ResetECU();
            _ChangeStatus(0, 105, "Congratulations! All transferring succeed", "");
            return 0;
        }

        protected override void _InnerDownloadProcess()
        {
            // A failed PreWriteReprData stops the download before the vehicle is switched.
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");

                return;
            }
            VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");

                return;
            }
            // The ODO read happens here, before this ECU's transaction is opened.
            _PrelogFunc();
            if (VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");

                return;
            }
            try
            {

                Thread.Sleep(1000);
                int mibenix;
                string szRequest = "1085060028A0";
                GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, szRequest, false);
                int galberaRes = res.galberaResult;
                CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0xFD, szRequest, res.hexaString);
                if (galberaRes != 0)
                {
                    _ChangeStatus(-1, 0, string.Format("HEXA {0} FAILED", szRequest), "");
                    return;
                }
                // The program rate is raised only after the session request succeeds, and its
                // result is not checked.
                VDS.Utils.VDSCore.MiddleWare.RaiseProgramRate(PROG_VEH, Conf.strFamily, Conf.strVariant);
                galberaRes = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 2, "2703", "2704", 0x0F).galberaResult;
                if (galberaRes != 0)
                {
                    _ChangeStatus(0xa0, 0, "Validate seed key failed!", "");

                    return;
                }
                int nStartFlag = DownloadStart();
                if (nStartFlag != 0)
                {
                    // The specific DownloadStart code is not passed on; every failure shows this
                    // generic status.
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");

                    return;
                }
                // On a failed record write the ECU is still reset, but the success status is not
                // reported.
                if (!_PostWriteReprData())
                {
                    ResetECU();
                    return;
                }

                DownloadFinished();
                return;
            }
            catch (Exception)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");

                return;
            }
            finally
            {
                // Ends the transaction and switches back from PROG_VEH to the Vehicle
                // configuration for every exit from the try.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
        #endregion
    }
}
