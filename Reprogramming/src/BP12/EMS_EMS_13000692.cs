/*
 * Flashes firmware into one controller through the middleware's hex-string request call, then
 * writes hardware and software records back into it. _InnerDownloadProcess checks
 * PreWriteReprData, reopens Vehicle, calls GetODO, begins a transaction, sends a setup request and
 * a seed-key configuration, and raises the programming rate. For each flash file it sends a start
 * command, and for each block a download request, data chunks and a block end. Two closing
 * commands follow, then _PostWriteReprData reads two part numbers and the VCI serial and writes
 * two records; the finally block ends the transaction and reopens Vehicle.
 */
using System;
using System.Threading;
using VDS.Common;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.BP12
{
    /// <summary>
    /// Each positive reply checked here starts with the request's first byte plus 0x40: 74 answers
    /// 34, 77 answers 37 and 7101 answers 3101.
    /// </summary>
    class EMS_EMS_13000692 : ECUDownloadBase
    {
        protected override void _InnerDownloadProcess()
        {
            // This check runs before any vehicle switch, so its failure returns with no
            // transaction to end.
            if (!PreWriteReprData())
            {
                _ChangeStatus(PROG_ERROR_CODE.InternalError, 0, "PrelogFunc invoking failed");
                return;
            }
            // switch to vci's
            MiddleWare.GALBERACloseVehicle();
            // Closing and then opening Vehicle re-establishes the connection; a failure returns
            // before the try, so the finally block does not run for it.
            GALBERAResult _galberaRet = MiddleWare.GALBERAOpenVehicle(Vehicle);
            if (_galberaRet.galberaResult != 0)
            {
                _ChangeStatus(PROG_ERROR_CODE.InternalError, 0, "switch vehicle failed");
                return;
            }

            int error_code = 0;
            GetODO("22E101", out error_code);

            _galberaRet = MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            
            try
            {
                // The begin result is checked inside the try, so a failed begin still reaches the
                // finally block's end call and vehicle reopen.
                if (_galberaRet.galberaResult != 0)
                {
                    _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                    return;
                }

                string HEXA = "1085060028A0";
                GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);

                int _ret = hexaRet.galberaResult;
                CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0xFD, HEXA, hexaRet.hexaString);
                if (_ret != 0)
                {
                    // A failure here only records the status; the run continues into seed-key
                    // setup, whose own result decides whether to stop.
                    _ChangeStatus(error_code, 0, "HEXA[" + HEXA + "] failed");
                }
                // Security accessing
                _galberaRet = MiddleWare.GALBERASetSKVConf(
                    Conf.strFamily, //Family
                    Conf.strVariant, //Variant
                    "usr",
                    0, //maskSNVD
                    2, //SKVMod
                    "2705",
                    "2706",
                    15
                    );
                // A failed seed-key setup stops the run with EAccessSecurity before any flash data
                // is sent.
                if (_galberaRet.galberaResult != 0)
                {
                    _ChangeStatus( PROG_ERROR_CODE.EAccessSecurity, 0, "Validate seed key failed!");
                    return;
                }

                // Called once seed-key setup has succeeded and before the first file's start
                // command.
                MiddleWare.RaiseProgramRate(Vehicle, Conf.strFamily, Conf.strVariant);
                bool isRunning = true;
                // elapsedFrs counts data bytes sent across all files and blocks and drives every
                // progress figure.
                int elapsedFrs = 0;
                int i = 0;
                foreach (FlashHexFile hexFile in m_lstFlashFiles)
                {
                    string addr = "";
                    // Only the first three files map to a start command; a fourth leaves addr
                    // empty, addr.Substring(1) throws, and the catch reports a communication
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
                    // The reply must equal the command with its leading 3 replaced by 7, e.g. 3101
                    // expects exactly 7101.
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
                        // A return of 0 means SendDownloadRequest has already written the failure
                        // into m_Status.
                        int blockLen = SendDownloadRequest(hexFile.getBlocks()[addmemsz].Address, hexFile.getBlocks()[addmemsz].Length);

                        if (0 == blockLen)
                        {
                            _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                            return;
                        }
                        // Chunks never exceed 191 bytes, the figure PreviewSentData also passes to
                        // _PreviewSentData.
                        blockLen = Math.Min(blockLen, 191);
                        int tc = 0;
                        // tc counts bytes of a hex string with two characters per byte: 400
                        // characters with blockLen 191 go out as 191 bytes, then (400 - 382) / 2 =
                        // 9 bytes, and a single leftover character gives 0 and breaks.
                        while (tc * 2 < hexFile.getBlocks()[addmemsz].Data.Length)
                        {
                            string theCommand;
                            int curSendLength = Math.Min((hexFile.getBlocks()[addmemsz].Data.Length - tc * 2) / 2, blockLen);
                            if (curSendLength <= 0) { break; }
                            theCommand = string.Format("36{0}", hexFile.getBlocks()[addmemsz].Data.Substring(tc * 2, curSendLength * 2));
                            // Each chunk is sent at least 10 ms after the previous step.
                            Thread.Sleep(10);
                            if (false == SendTransferData(theCommand, elapsedFrs))
                            {
                                _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                                return;
                            }
                            elapsedFrs += curSendLength;
                            tc += curSendLength;
                        }

                        //block end
                        if (false == SendTransExit(elapsedFrs, checkSum))
                        {
                            // Each block ends with its own exit; the next block starts with a new
                            // download request.
                            _ChangeStatus(PROG_ERROR_CODE.EBeginTransaction, 0, "start communication failed");
                            return;
                        }
                    }
                    if (!isRunning) { break; }
                }

                HEXA = "3103";
                hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
                _ret = hexaRet.galberaResult;
                // Both closing commands must succeed before the records are written; each failure
                // reports CheckResponseCompletely's error_code.
                CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 11, HEXA, hexaRet.hexaString);
                if (_ret != 0)
                {
                    _ChangeStatus(error_code, 0,  "HEXA " + HEXA + " failed");
                    return;
                }

                HEXA = "3105";
                hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
                _ret = hexaRet.galberaResult;
                CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 12, HEXA, hexaRet.hexaString);
                if (_ret != 0)
                {
                    _ChangeStatus(error_code, 0, "HEXA " + HEXA + " failed");
                    return;
                }

                // Writes the records using m_strODOValue, which is left from the earlier GetODO
                // call.
                _PostWriteReprData();

                HEXA = "20";
                hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
                _ret = hexaRet.galberaResult;
                CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 13, HEXA, hexaRet.hexaString);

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
                // Runs on every exit from the try, including a failed begin, and switches the
                // middleware back to Vehicle.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);

                // switch back to simulation vehicle
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle);
            }
        }
        /// <summary>
        /// Sends the block end and sorts failures three ways: an empty reply gives error 1 with a
        /// network cause, another middleware failure gives CheckResponseCompletely's error_code
        /// plus FormatTransExitErrorCode, and a reply not starting with 77 gives error 2. The
        /// branch tests hexaRet.galberaResult rather than the adjusted _ret.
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
        /// Builds the request from the block's hex address and size, each cut to its last six
        /// characters or padded with 00 pairs, with 00 between them. For example, address 1A2B and
        /// size 0400 give 34001A2B00000400.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string MemoryAddress = memad;
            if (memad.Length > 6)
            {
                MemoryAddress = memad.Substring(memad.Length - 6);
            }

            // Padding is counted from memad's original length; inputs over six characters give a
            // non-positive count and get no padding.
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

            string HEXA = "34" + MemoryAddress + "00" + MemorySize;
            HEXA = HEXA.ToUpper();
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            int _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0x02, HEXA, hexaRet.hexaString);
            // An empty reply gives error 1 with a cause, and other failures keep
            // CheckResponseCompletely's code; every failure returns 0, which the caller treats as
            // a stop.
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
            // 130, which the caller caps at 191.
            return Convert.ToInt32(hexaResult.Substring(2, 2), 16);
        }
        /// <summary>
        /// Succeeds whenever CheckResponseCompletely leaves _ret at 0; the reply text is not
        /// compared here. On success the byte figure is elapsedFrs plus the command's byte count
        /// minus two, and the proportion uses elapsedFrs from before this chunk.
        /// </summary>
        protected override bool SendTransferData(string transdata, int elapsedFrs)
        {
            int _ret;
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, transdata);
            _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, 0x02, transdata, hexaRet.hexaString);
            if (_ret != 0)
            {
                // An empty reply resets the proportion to 0 and gives error 1; a non-empty failure
                // keeps the running proportion and adds FormatTransferErrorCode's detail.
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
        /// Keeps the ten characters after the reply's first four in m_strCaliPartNumber. The
        /// success test reads galberaResult rather than the adjusted _ret, and on failure the field
        /// stays ten F characters.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            m_strCaliPartNumber = "FFFFFFFFFF";
            string HEXA = "21A1";
            GALBERAHexaResult hexaRet = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            int _ret = hexaRet.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, ((_ret == 0) ? -1 : _ret), HEXA, hexaRet.hexaString);
            if (hexaRet.galberaResult == 0 && hexaRet.hexaString.Length > 4)
            {
                m_strCaliPartNumber = hexaRet.hexaString.Substring(4);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }
            else
            {
                _ChangeStatus(error_code, 0, "GetCaliOrSoftNumber failed");
                return false;
            }
        }
        /// <summary>
        /// Stores the same ten characters, those after the reply's first four, in both
        /// m_strSoftwareNumber and m_strNCFRef; _PostWriteReprData reads m_strNCFRef.
        /// </summary>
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
                m_strSoftwareNumber = hexaRet.hexaString.Substring(4);
                m_strSoftwareNumber = m_strSoftwareNumber.Substring(0, 10);
                m_strNCFRef = m_strSoftwareNumber;
                return true;
            }
            else
            {
                _ChangeStatus(error_code, 0, "GetNCRRefNumber failed");
                return false;
            }
        }
        /// <summary>
        /// Reads the part number, waits one second, reads the NCF reference, then the VCI serial;
        /// any failed read returns false before anything is written. Both writes share the serial
        /// and odometer fields and differ only in the leading identifier and the part field.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            if (!GetCaliOrSoftNumber()) { return false; }
            System.Threading.Thread.Sleep(1000);
            if (!GetNCRRefNumber()) { return false; }
            if (!GetVCISerialNumber()) { return false; }

            // Prefixing F characters and keeping the last ten left-pads short values, e.g.
            // 12345678 gives FF12345678, while longer values keep their last ten.
            string vcuHW = "FFFFFFFFFFFF" + m_strCaliPartNumber;
            vcuHW = vcuHW.Substring(vcuHW.Length - 10);

            string vcuSW = "FFFFFFFFFFFF" + m_strNCFRef;
            vcuSW = vcuSW.Substring(vcuSW.Length - 10);

            // Here the serial is hexadecimal, e.g. 12345 is 3039, which gives FFFFFFFF3039.
            string viSerialNum = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            viSerialNum = viSerialNum.Substring(viSerialNum.Length - 12);

            // A six-character odometer value passes through unchanged; a shorter one is padded
            // with F characters.
            string km = "FFFFFFFFFFFF" + m_strODOValue;
            km = km.Substring(km.Length - 6);

            // HW part no
            string HEXA = string.Format("3B1A{0}{1}{2}FFFF", vcuHW, viSerialNum, km);
            // The command has 4 + 10 + 12 + 6 + 4 = 36 characters, that is 18 bytes.
            GALBERAHexaResult hexaRet_2 = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            int _ret = hexaRet_2.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, ((_ret == 0) ? -1 : _ret), HEXA, hexaRet_2.hexaString);
            // Success is judged by galberaResult, and a failure stops the method before the second
            // write.
            if (hexaRet_2.galberaResult != 0)
            {
                _ChangeStatus(error_code, 0, "3B1A failed");
                return false;
            }

            // SW part no
            HEXA = string.Format("3B2A{0}{1}{2}FFFF", vcuSW, viSerialNum, km);
            hexaRet_2 = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, HEXA);
            _ret = hexaRet_2.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out error_code, ((_ret == 0) ? -1 : _ret), HEXA, hexaRet_2.hexaString);
            if (hexaRet_2.galberaResult != 0)
            {
                _ChangeStatus(error_code, 0, "3B2A failed");
                return false;
            }
            return true;
        }
    }
}
