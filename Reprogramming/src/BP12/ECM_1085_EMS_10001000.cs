/*
 * Flashes firmware into one controller through the middleware's hex-string request call, then
 * writes a programming record back into it. _InnerDownloadProcess switches to PROG_VEH, lets
 * GetODO fill m_strODOValue, opens a transaction and sends a setup request and a seed-key
 * configuration. For each flash file it sends a start command, and for each block it sends a
 * download request (SendDownloadRequest), data chunks (SendTransferData) and a block end
 * (SendTransExit). A closing command follows, then _PostWriteReprData builds one write command
 * from a read reply, the VCI serial number and m_strODOValue; failures are reported through
 * _ChangeStatus or direct m_Status updates.
 */
using System;
using VDS.Common;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.BP12
{
    /// <summary>
    /// Each positive reply checked in this class starts with the request's first byte plus 0x40: 74
    /// answers 34, 76 answers 36, 77 answers 37 and 7101 answers 3101.
    /// </summary>
    class ECM_1085_EMS_10001000 : ECUDownloadBase
    {
        /// <summary>
        /// Every failure sets a status and returns at once; only a full run reaches the final
        /// status, which carries progress 101.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // switch to vci's
            MiddleWare.GALBERACloseVehicle();
            // Closing and then opening PROG_VEH moves the middleware onto the programming
            // connection; a nonzero galberaResult stops the run before any transaction begins.
            if (MiddleWare.GALBERAOpenVehicle(PROG_VEH).galberaResult != 0)
            {
                _ChangeStatus(PROG_ERROR_CODE.InternalError, 0, "switch vehicle failed");
                return;
            }
            int error_code = 0;
            // GetODO opens and ends its own transaction on the fixed IPK variant before the main
            // transaction begins. It leaves m_strODOValue, which _PostWriteReprData later places
            // in the write command.
            GetODO("22E101", out error_code);

            if (!this._PrelogFunc())
            {
                _ChangeStatus(PROG_ERROR_CODE.InternalError, 0, "PrelogFunc invoking failed");
                return;
            }
            // A failure here returns before the try, so the finally block's end call and vehicle
            // switch do not run for it.
            if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                return;
            }
            // Every return inside this try, and the catch, passes through finally, which ends the
            // transaction and reopens Vehicle.
            try
            {
                string HEXA = "1085";
                int _ret;
                GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
                _ret = hexaRet.galberaResult;
                // CheckResponseCompletely takes _ret by ref, so the test below reads the value it
                // leaves, not galberaResult itself.
                CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0xFE, HEXA, hexaRet.hexaString);
                if (_ret != 0)
                {
                    _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "HEXA[" + HEXA + "] failed");
                    return;
                }

                // Security accessing
                if (MiddleWare.GALBERASetSKVConf(
                    Conf.strFamily, //Family
                    Conf.strVariant, //Variant
                    "usr",
                    0, //maskSNVD
                    4, //SKVMod
                    "2703",
                    "2704",
                    3
                    ).galberaResult != 0)
                {
                    // A failed seed-key setup stops the run with EAccessSecurity before any flash
                    // data is sent.
                    _ChangeStatus(PROG_ERROR_CODE.EAccessSecurity, 0, "Validate seed key failed!");
                    return;
                }

                HEXA = "2110";
                hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
                _ret = hexaRet.galberaResult;
                CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0xFE, HEXA, hexaRet.hexaString);
                if (_ret != 0)
                {
                    _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "HEXA[" + HEXA + "] failed");
                    return;
                }

                // elapsedFrs counts data bytes sent across all files and blocks and feeds every
                // progress figure; i picks each file's start command by its position in
                // m_lstFlashFiles.
                bool isRunning = true;
                int elapsedFrs = 0;
                int i = 0;
                foreach (FlashHexFile hexFile in m_lstFlashFiles)
                {
                    string addr = "";
                    // Only the first three files map to a start command; a fourth leaves addr
                    // empty, addr.Substring(1) then throws, and the catch reports a communication
                    // failure.
                    switch (i++)
                    {
                        case 0:
                            addr = "3101";
                            break;
                        case 1:
                            addr = "3102";
                            break;
                        case 2:
                            addr = "310A";
                            break;
                    }
                    // The expected reply replaces the leading 3 with 7, e.g. 3102 expects 7102,
                    // and it must equal the whole reply string.
                    string answerOK = "7" + addr.Substring(1);
                    hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily,
                            Conf.strVariant,
                            addr);
                    _ret = hexaRet.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0xFE, addr, hexaRet.hexaString);
                    if (_ret != 0 || answerOK.Equals(hexaRet.hexaString) == false)
                    {
                        _ChangeStatus(error_code, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), "Hex file begin failed");
                        return;
                    }

                    //download
                    foreach (int addmemsz in hexFile.getBlocks().Keys)
                    {
                        long checkSum = 999;
                        // SendDownloadRequest returns the block length reported by the controller,
                        // or 0 after it has already written the failure into m_Status.
                        int blockLen = this.SendDownloadRequest(hexFile.getBlocks()[addmemsz].Address, hexFile.getBlocks()[addmemsz].Length);

                        if (0 == blockLen)
                        {
                            _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                            return;
                        }
                        // Chunks never exceed 191 bytes, the same figure PreviewSentData passes to
                        // _PreviewSentData.
                        blockLen = Math.Min(blockLen, 191);
                        int tc = 0;
                        // Data is hex text with two characters per byte, and tc counts bytes: a
                        // 500-character block with blockLen 191 goes out as 191 bytes (382
                        // characters), then (500 - 382) / 2 = 59 bytes, after which tc * 2 = 500
                        // ends the loop.
                        while (tc * 2 < hexFile.getBlocks()[addmemsz].Data.Length)
                        {
                            string theCommand;
                            int curSendLength = Math.Min((hexFile.getBlocks()[addmemsz].Data.Length - tc * 2) / 2, blockLen);
                            // A single leftover character gives zero bytes here, which ends the
                            // loop instead of sending a command with no data.
                            if (curSendLength <= 0) { break; }
                            theCommand = string.Format("36{0}", hexFile.getBlocks()[addmemsz].Data.Substring(tc * 2, curSendLength * 2));

                            if (false == this.SendTransferData(theCommand, elapsedFrs))
                            {
                                _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                                return;
                            }
                            elapsedFrs += curSendLength;
                            tc += curSendLength;
                        }

                        //block end
                        if (false == this.SendTransExit(elapsedFrs, checkSum))
                        {
                            // Each block gets its own exit after all its chunks, and the next
                            // block starts with a fresh download request.
                            _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                            return;
                        }
                    }
                    if (!isRunning) { break; }
                }

                HEXA = "3105";
                hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
                _ret = hexaRet.galberaResult;
                CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0xFE, HEXA, hexaRet.hexaString);
                if (_ret != 0)
                {
                    _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "HEXA [" + HEXA + "] FAILED");
                    return;
                }

                // Runs only after the closing command has succeeded.
                this._PostWriteReprData();

                HEXA = "1101";
                hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);

                _ChangeStatus(0, 101, "Congratulations! All transferring succeed");
                return;
            }
            catch (Exception)
            {
                _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                return;
            }
            finally
            {
                // Runs on every exit from the try, and moves the middleware from the programming
                // connection back to Vehicle.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);

                // switch back to simulation vehicle
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle);
            }
        }

        /// <summary>
        /// Reads from the fixed IPK variant inside its own transaction. On success m_strODOValue
        /// becomes characters 6 to 11 of the reply, e.g. ABCDEF123456 gives 123456; otherwise it
        /// stays FFFFFF. pwsRet is EBeginTransaction only when the transaction cannot begin, and 0
        /// in every other case.
        /// </summary>
        protected override bool GetODO(string psRQ, out int pwsRet)
        {
            bool isSucc = false;
            int error_code = 0;
            m_strODOValue = "FFFFFF";

            if (MiddleWare.SAICECUBeginTransaction("IPK", "IPK_11001700").galberaResult == 0)
            {
                GALBERAHexaResult myHexaRes = MiddleWare.GALBERAHexa("IPK", "IPK_11001700", psRQ);
                if (myHexaRes.galberaResult == 0 && myHexaRes.hexaString.Length > 6)
                {
                    isSucc = true;
                    m_strODOValue = myHexaRes.hexaString.Substring(6);
                    m_strODOValue = m_strODOValue.Substring(0, 6);
                }
                else
                {
                    isSucc = false;
                }
                MiddleWare.SAICECUEndTransaction("IPK", "IPK_11001700");
            }
            else
            {
                isSucc = false;
                error_code = PROG_ERROR_CODE.EBeginTransaction;
            }

            pwsRet = error_code;
            return isSucc;
        }
        /// <summary>
        /// Sends the block end and sorts failures three ways: an empty reply gives error 1 with a
        /// network cause, another middleware failure gives CheckResponseCompletely's error_code
        /// plus FormatTransExitErrorCode's detail, and a reply not starting with 77 gives error 2.
        /// The branch tests hexaRet.galberaResult rather than the adjusted _ret. Progress is
        /// (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), e.g. 499 of 1000 bytes gives 50.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int error_code, _ret;
            string HEXA = "37";
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            _ret = hexaRet.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0x02, HEXA, hexaRet.hexaString);

            if (hexaRet.galberaResult != 0)
            {
                if (hexaRet.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                this.BeginChangeStatus();
                m_Status.error_code = error_code;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                FormatTransExitErrorCode(hexaRet.hexaString);
                return false;
            }
            else
            {
                if (hexaRet.hexaString.StartsWith("77") == false)
                {
                    this.BeginChangeStatus();
                    m_Status.error_code = 2;
                    m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    this.EndChangeStatus();
                    FormatTransExitErrorCode(hexaRet.hexaString);
                    return false;
                }
                return true;
            }
        }
        /// <summary>
        /// Builds the request from the block's hex address and size, each cut or padded to six
        /// characters with 00 between them, and returns the reply's second byte as the allowed
        /// block length.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string MemoryAddress = memad;
            // Longer values keep their last six characters, e.g. 12345678 becomes 345678.
            if (memad.Length > 6)
            {
                MemoryAddress = memad.Substring(memad.Length - 6);
            }

            // One 00 is added for each missing pair, counted from memad's length: 1A2B gets one
            // pair and becomes 001A2B. For inputs over six characters (6 - Length) / 2 is not
            // positive, so nothing is added.
            for (int i = 0; i < (6 - memad.Length) / 2; i++)
            {
                MemoryAddress = "00" + MemoryAddress;
            }

            string MemorySize = memsz;
            if (memsz.Length > 6)
            {
                MemorySize = memsz.Substring(memsz.Length - 6);
            }

            for (int i = 0; i < (6 - memsz.Length) / 2; i++)
            {
                MemorySize = "00" + MemorySize;
            }

            // Example: address 1A2B and size 0400 give 34001A2B00000400.
            string HEXA = "34" + MemoryAddress + "00" + MemorySize;
            HEXA = HEXA.ToUpper();
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            int _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0xFD, HEXA, hexaRet.hexaString);
            // An empty reply gives error 1 with a cause; any other failure keeps
            // CheckResponseCompletely's code and adds FormatDownloadErrorCode's detail. Every
            // failure returns 0, which the caller treats as a stop.
            if (_ret != 0)
            {
                if (hexaRet.hexaString.Length == 0)
                {
                    this.BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    this.EndChangeStatus();
                    return 0;
                }
                this.BeginChangeStatus();
                m_Status.error_code = error_code;
                m_Status.propotion = 0;
                this.EndChangeStatus();
                FormatDownloadErrorCode(hexaRet.hexaString);
                return 0;
            }
            string hexaResult = hexaRet.hexaString;
            if (hexaResult.StartsWith("74") == false)
            {
                this.BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                this.EndChangeStatus();
                FormatDownloadErrorCode(hexaRet.hexaString);
                return 0;
            }
            // Characters 2 and 3 of the reply are read as hex, e.g. a reply starting 7482 returns
            // 130; the caller then caps the value at 191.
            return Convert.ToInt32(hexaResult.Substring(2, 2), 16);
        }
        /// <summary>
        /// Sends one prepared chunk that starts with 36 and succeeds only when the whole reply is
        /// exactly 76. On success it writes a status with error 0 and a byte figure: the command's
        /// byte count (two characters per byte) minus two, added to elapsedFrs. The proportion uses
        /// elapsedFrs from before this chunk.
        /// </summary>
        protected override bool SendTransferData(string transdata, int elapsedFrs)
        {
            int _ret;
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, transdata);
            _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0x02, transdata, hexaRet.hexaString);
            if (_ret != 0 || hexaRet.hexaString != "76")
            {
                // An empty reply resets the proportion to 0 and gives error 1; a non-empty wrong
                // reply keeps the running proportion.
                if (hexaRet.hexaString.Length == 0)
                {
                    this.BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data failed.";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    this.EndChangeStatus();
                    return false;
                }
                this.BeginChangeStatus();
                m_Status.error_code = error_code;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                FormatTransferErrorCode(hexaRet.hexaString);
                return false;
            }
            else
            {
                this.BeginChangeStatus();
                m_Status.error_code = 0;
                m_Status.description = string.Format("Transferring data on {0:d}/{1:d}", elapsedFrs + transdata.Length / 2 - 2, TotalFirmwareLength);
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                m_Status.cause = "";
                this.EndChangeStatus();
                return true;
            }
        }
        protected override void PreviewSentData()
        {
            // 191 matches the chunk cap in the download loop.
            base._PreviewSentData(191);
        }
        /// <summary>
        /// Keeps ten characters starting at character 6 of the 21A1 reply; on failure
        /// m_strCaliPartNumber stays ten F characters and the status carries error_code.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            m_strCaliPartNumber = "FFFFFFFFFF";
            string HEXA = "21A1";
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            int _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, -1, HEXA, hexaRet.hexaString);
            if (_ret == 0)
            {
                m_strCaliPartNumber = hexaRet.hexaString.Substring(6);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }
            else
            {
                _ChangeStatus(error_code, 0, "GetCaliOrSoftNumber failed");
                return false;
            }
        }
        protected override bool GetNCRRefNumber()
        {
            m_strNCFRef = "FFFFFFFFFF";
            string HEXA = "212A";
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            int _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, ((_ret == 0) ? -1 : _ret), HEXA, hexaRet.hexaString);
            if (_ret == 0 && hexaRet.hexaString.Length > 4)
            {
                // Skips the four-character reply header and keeps the next ten characters in
                // m_strNCFRef.
                m_strNCFRef = hexaRet.hexaString.Substring(4);
                m_strNCFRef = m_strNCFRef.Substring(0, 10);
                return true;
            }
            else
            {
                _ChangeStatus(error_code, 0, "GetNCRRefNumber failed");
                return false;
            }
        }
        /// <summary>
        /// Builds one write command: 3B10, then ten characters taken from the 21A9 reply, twelve
        /// characters of VCI serial number and six characters of odometer value. It returns false
        /// only when that write fails.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            GetVCISerialNumber();

            // The serial is written in decimal and the command keeps its last 12 characters, e.g.
            // 12345 gives FFFFFFF12345.
            string VCISerialNo = string.Format("FFFFFFFFFFFF{0:D}", this.m_nVCISerialNumber);
            string _hexa = "21A9";
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, _hexa);
            string vcuNumber = "FFFFFFFFFF";
            // If the reply holds four characters or fewer, vcuNumber stays as ten F characters,
            // which then fill the part field.
            if (hexaRet.hexaString.Length > 4)
            {
                // Everything after the reply's first four characters is appended, and the command
                // keeps only the last ten, e.g. a tail of ABCDEFGH gives FFABCDEFGH.
                vcuNumber += hexaRet.hexaString.Substring(4);
            }
            // m_strODOValue holds six characters from GetODO, or FFFFFF, so the last six taken
            // below are that value unchanged.
            string km = "FFFFFF" + m_strODOValue;

            this.SetKLinePartNumber();

            _hexa = "3B10" + vcuNumber.Substring(vcuNumber.Length - 10) + VCISerialNo.Substring(VCISerialNo.Length - 12) + km.Substring(km.Length - 6);
            hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, _hexa);
            int _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0xFE, _hexa, hexaRet.hexaString);
            if (_ret != 0)
            {
                return false;
            }

            return true;
        }
    }
}
