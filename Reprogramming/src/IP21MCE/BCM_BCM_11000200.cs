/*
 * Reflashes an ECU through VDSCore.MiddleWare using UDS-style hex commands, as an ECUDownloadBase
 * variant. _InnerDownloadProcess drives the whole run. It switches to PROG_VEH, enters session
 * 1002 and sets up seed-key access. For each block of each flash file it calls SendDownloadRequest
 * for the block length, streams 36 frames through the base SendTransferData and closes the block
 * with SendTransExit. It then writes part-number identifiers, resets the ECU and returns to
 * Vehicle, with failures going into the shared m_Status; _PostWriteReprData and
 * GetCaliOrSoftNumber are overrides that _InnerDownloadProcess does not call.
 */
using System;
using System.Linq;
using VDS.Utils;
using VDS.Utils.DataStruct;

namespace Reprogramming.IP21MCE
{
    /// <summary>
    /// BCM reprogramming
    /// </summary>
    class BCM_BCM_11000200 : ECUDownloadBase
    {
        /// <summary>
        /// send transfer exit command
        /// </summary>
        public override Boolean SendTransExit(int elapsedFrs, long checkSum)
        {
            // Sends 37 and returns true only when the call succeeds and the reply starts with 77,
            // the positive answer to 37. On failure, progress is
            // 100*(elapsedFrs+1)/TotalFirmwareLength, truncated: 499 bytes done of 1000 gives 50.
            int _Error, _Result;
            String cmd = "37";
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);

            _Result = rsp.galberaResult;

            CheckResponse.CheckResponseCompletely(ref _Result, out _Error, 0x02, cmd, rsp.hexaString);
            // Branches on the raw galberaResult, and _Error holds the decoded code for the status.
            if (rsp.galberaResult != 0)
            {
                // With no reply text there is nothing to decode, so code 1 and a fixed network
                // cause are set in one call.
                if (rsp.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength),
                            "Transfer data confirm failed.",
                            "Network problem or SAICMW not started.");
                    return false;
                }
                
                // Code and progress change inside one Begin/End pair before the reply text is
                // passed to FormatTransExitErrorCode.
                BeginChangeStatus();
                m_Status.error_code = _Error;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(rsp.hexaString);
                return false;
            }
            // A successful call whose reply is not 77 still fails, with the fixed code 2.
            if (!rsp.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 0x02;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(rsp.hexaString);
                return false;
            }
            return true;
        }

        protected override void PreviewSentData()
        {
            // Passes the fixed argument 0xF0 to the base _PreviewSentData.
            _PreviewSentData(0xF0);
        }

        protected override Boolean GetCaliOrSoftNumber()
        {
            // The ten F characters remain the value whenever the read below fails.
            m_strCaliPartNumber = "FFFFFFFFFF";
            string cmd = "22F1A1";
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            int _ret = rsp.galberaResult;
            int _error = -1;
            // The -1 is only the fallback for _error; the by-ref _ret decides success after the
            // call.
            CheckResponse.CheckResponseCompletely(ref _ret, out _error, _error, cmd, rsp.hexaString);
            if (_ret == 0)
            {
                // Drops the six-character 62F1A1 echo and keeps the next ten characters, so a
                // reply under 16 characters makes Substring throw.
                m_strCaliPartNumber = rsp.hexaString.Substring(6);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }
            _ChangeStatus(_error, 0, "GetCaliOrSoftNumber failed", "");
            return false;
        }

        protected override Boolean _PostWriteReprData()
        {
            // The three reads must succeed in order, with a one-second pause after the first; the
            // first failure returns false.
            if (!GetCaliOrSoftNumber()) return false;
            System.Threading.Thread.Sleep(1000);
            if (!GetNCRRefNumber()) return false;
            if (!GetVCISerialNumber()) return false;
            String mCaliPart = "FFFFFFFFFFFF" + m_strCaliPartNumber;
            mCaliPart = mCaliPart.Substring(mCaliPart.Length - 10);
            // Each field is F-padded on the left and keeps its last characters: an NCF reference
            // of 1234 becomes FFFFFFFFFFFF1234, cut to FFFFFF1234, and longer values lose leading
            // characters.
            String mNCFRef = "FFFFFFFFFFFF" + m_strNCFRef;
            mNCFRef = mNCFRef.Substring(mNCFRef.Length - 10);
            // The serial goes through the X specifier before padding and keeps 12 characters; the
            // odometer text keeps 6.
            String mSerialNo = String.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            mSerialNo = mSerialNo.Substring(mSerialNo.Length - 12);
            String mODO = "FFFFFFFFFFFF" + m_strODOValue;
            mODO = mODO.Substring(mODO.Length - 6);
            // 2EF110 plus 10+12+6 characters and FFFF gives 38 hex characters, 19 bytes.
            String cmd = string.Format("2EF110{0}{1}{2}FFFF", mCaliPart, mSerialNo, mODO);
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            int _ret = rsp.galberaResult;
            int _error;
            // A nonzero _ret stops here, so F121 is never written after a failed F110.
            CheckResponse.CheckResponseCompletely(ref _ret, out _error, -1, cmd, rsp.hexaString);
            if (_ret != 0)
            {
                _ChangeStatus(_error, 0, "2EF110 failed", "");
                return false;
            }
            cmd = string.Format("2EF121{0}{1}{2}FFFF", mNCFRef, mSerialNo, mODO);
            rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            _ret = rsp.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out _error, -1, cmd, rsp.hexaString);
            if (_ret != 0)
            {
                _ChangeStatus(_error, 0, "2EF121 failed", "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// send download request command
        /// </summary>
        protected override int SendDownloadRequest(String memad, String memsz)
        {
            // Address and size are zero-padded to eight hex digits, the four bytes each that the
            // 44 format byte describes: address 1000 and size 200 give 3400440000100000000200.
            String cmdline =  "34" + "00" + "44" + memad.PadLeft(8, '0') + memsz.PadLeft(8, '0');
            cmdline = cmdline.ToUpper();
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdline);
            int error;
            int _ret = rsp.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out error, 0x02, cmdline, rsp.hexaString);
            // Every failure path returns 0, the value _InnerDownloadProcess treats as a stop.
            if (_ret != 0)
            {
                if (rsp.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 0x01;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return 0;
                }
                BeginChangeStatus();
                m_Status.error_code = error;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(rsp.hexaString);
                return 0;
            }
            String hexastr = rsp.hexaString;
            if (!hexastr.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 0x02;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(rsp.hexaString);
                return 0;
            }
            // The digit after 74 counts the length bytes: reply 742000F2 gives count 2, and
            // characters 4 to 7, 00F2, parse as 242.
            int numOfLengthBytes = Convert.ToInt32(hexastr.Substring(2, 1), 16);
            int ECULength = -1;
            if (rsp.hexaString.Length > 4)
            {
                if (numOfLengthBytes > 0 && hexastr.Length >= 4 + numOfLengthBytes * 2)
                {
                    ECULength = Convert.ToInt32(rsp.hexaString.Substring(4, numOfLengthBytes * 2), 16);
                }
                // A zero count, or a reply shorter than the count says, falls back to parsing
                // everything after the fourth character.
                if (ECULength < 0)
                {
                    ECULength = Convert.ToInt32(rsp.hexaString.Substring(4), 16);
                }
            }
            // A zero count fails with code 0x74 even when a length was parsed.
            if (numOfLengthBytes <= 0)
            {
                _ChangeStatus(0x74, 0, "Download service request failed.", "Network problem or SAICMW not started.");
                return 0;
            }
            // A reply of four characters or fewer returns -1 when the count is nonzero.
            return ECULength;
        }

        protected override void _InnerDownloadProcess()
        {
            // A failed switch to PROG_VEH returns before the try, so the finally cleanup does not
            // run.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            GetODO("IPK", "IPK_11000300", "22B102", "62B102");

            m_strSoftwareNumber = "";
            GetVCISerialNumber();
            // A failed begin also returns without the finally.
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            // The finally runs on every exit from this try, the early returns and the success path
            // included.
            try
            {
                string cmd;
                int error, _ret;

                cmd = "1002";
                GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
                _ret = rsp.galberaResult;
                // 0xFE is only the fallback code; the status still reports SAICAPIREAD.
                CheckResponse.CheckResponseCompletely(ref _ret, out error, 0xFE, cmd, rsp.hexaString);
                if (_ret != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send " + cmd + " command failed", "");
                    return;
                }
                // Blocks the calling thread for ten seconds between the session change and the
                // seed-key setup.
                System.Threading.Thread.Sleep(10000);

                // Configures the middleware seed-key exchange with the 2705 seed request and 2706
                // key reply; a nonzero result stops with code 160.
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u, 4,
                                    "2705", "2706", 20).galberaResult != 0)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }
                //start download now
                int elapsed_frm = 0;
                // elapsed_frm counts bytes over all blocks of all files, so SendTransExit's
                // progress covers the whole download.
                foreach (FlashHexFile fileData in m_lstFlashFiles)
                {
                    foreach (int block in fileData.getBlocks().Keys)
                    {
                        int maxBlockLen = SendDownloadRequest(fileData.getBlocks()[block].Address.Substring(0, 8),
                                                               fileData.getBlocks()[block].Length.Substring(0, 8));
                        if (maxBlockLen == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                        // The ECU length is capped at 0xF2 and reduced by two for the 36 and
                        // counter bytes of each frame: 4095 becomes 242, leaving 240 data bytes.
                        maxBlockLen = Math.Min(maxBlockLen, 0xF2);
                        maxBlockLen -= 2;
                        int transfer_index = 0;
                        String tst_data;
                        int no_used_seq = 0;
                        long checkSum;
                        // Data is hex text, two characters per byte, so transfer_index counts
                        // bytes: 500 bytes at 240 per frame go out as 240, 240 and 20.
                        while (transfer_index * 2 < fileData.getBlocks()[block].Data.Length)
                        {
                            int transfer_count = Math.Min((fileData.getBlocks()[block].Data.Length - transfer_index * 2) / 2, maxBlockLen);
                            if (transfer_count <= 0)
                                break;
                            // The counter restarts at 1 for each block and wraps through % 0x100,
                            // so the frame after 36FF carries 00.
                            no_used_seq++;
                            tst_data = string.Format("36{0:X2}{1}", no_used_seq % 0x100,
                                                fileData.getBlocks()[block].Data.Substring(transfer_index * 2, transfer_count * 2));
                            System.Threading.Thread.Sleep(10);
                            if (!SendTransferData(tst_data, elapsed_frm))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }
                            elapsed_frm = elapsed_frm + transfer_count;
                            transfer_index = transfer_index + transfer_count;
                        }

                        //check sum affirm
                        checkSum = 999;

                        if (!SendTransExit(elapsed_frm, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }
                }
                String partNumber;
                // F-pads the part number and keeps its last ten characters; the first eight pass
                // through CommonFunction.BCDToAscii and the last two follow unchanged after F187.
                partNumber = String.Format("FFFFFFFFFF{0:X}", this.Conf.strPartNumber);
                int stat_len = partNumber.Length;
                String _str_part_and_date = partNumber.Substring(stat_len - 10);
                String _str_part1 = _str_part_and_date.Substring(0, 8);
                String _str_part2 = _str_part_and_date.Substring(8);
                _str_part1 = CommonFunction.BCDToAscii(_str_part1);
                cmd = "2EF187" + _str_part1 + _str_part2;
                // None of the writes from here on are checked; only exceptions, such as Substring
                // on a short 22F120 reply, reach the catch.
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
                cmd = "22F120";
                rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
                // Drops the 62F120 echo; the next 18 characters, nine bytes, go into F121.
                String mFlashOutStr = rsp.hexaString.Substring(6);
                cmd = "2EF110" + Conf.strPartNumber.PadLeft(10, '0')
                    + "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
                rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);

                cmd = "2EF121" + mFlashOutStr.Substring(0, 18) + "FFFFFFFFFFFFFF";
                rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);

                // Ends the session, sends 1101 functionally on PROG_VEH, then after 100 ms reopens
                // Vehicle and sends 1101 physically.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH);

                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1101");
                VDSCore.MiddleWare.GALBERACloseVehicle();
                System.Threading.Thread.Sleep(100);

                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle);
                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101");
                // Success is reported only after both resets; the finally then ends the
                // transaction and reopens Vehicle again.
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
                return;
            }
            catch (Exception)
            {
                // Any exception inside the try reports the generic failure with progress 0.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle);
            }
        }
    }
}
