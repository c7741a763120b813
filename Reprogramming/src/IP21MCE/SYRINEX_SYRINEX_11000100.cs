/*
 * Reflashes an ECU through VDSCore.MiddleWare using UDS-style hex commands, as an ECUDownloadBase
 * variant. _InnerDownloadProcess reads the odometer and VCI serial and begins a transaction on
 * PROG_VEH, then on Vehicle unless it is IP2XM2. It enters 1002 and sets up seed-key access, then
 * for each block of each flash file pairs SendDownloadRequest, 36 frames through the base
 * SendTransferData and SendTransExit. Checka_Programming_Integrity must then pass before
 * part-number identifiers are written and the ECU is reset. Errors go into the shared m_Status and
 * stop the run; _PostWriteReprData and GetCaliOrSoftNumber are not called from
 * _InnerDownloadProcess.
 */
using System;
using System.Linq;
using VDS.Utils;
using VDS.Utils.DataStruct;

namespace Reprogramming.IP21MCE
{
    /// <summary>
    /// SYRINEX reprogramming
    /// </summary>
    class SYRINEX_SYRINEX_11000100 : ECUDownloadBase
    {
        /// <summary>
        /// send transfer exit command
        /// </summary>
        public override Boolean SendTransExit(int elapsedFrs, long checkSum)
        {
            // Sends 3701 and succeeds only when the call succeeds and the reply starts with 77,
            // the positive answer to 37. On failure, progress is
            // 100*(elapsedFrs+1)/TotalFirmwareLength, truncated: 499 bytes done of 1000 gives 50.
            int _Error, _Result;
            String cmd = "3701";
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);

            _Result = rsp.galberaResult;

            // Runs before the result is tested so that _Error carries the decoded code. The raw
            // galberaResult, not _Result, still decides the branch.
            CheckResponse.CheckResponseCompletely(ref _Result, out _Error, 0x02, cmd, rsp.hexaString);
            if (rsp.galberaResult != 0)
            {
                // With no reply text there is nothing to decode, so code 1 and a fixed cause are
                // set in one call.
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
            // A successful call with a reply other than 77 still fails, with the fixed code 2.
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
            // Ten F characters remain the value whenever the read fails.
            m_strCaliPartNumber = "FFFFFFFFFF";
            string cmd = "22F1A1";
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            int _ret = rsp.galberaResult;
            int _error = -1;
            // _error starts at -1 and is passed as its own fallback; the by-ref _ret decides
            // success.
            CheckResponse.CheckResponseCompletely(ref _ret, out _error, _error, cmd, rsp.hexaString);
            if (_ret == 0)
            {
                // Skips the six-character 62F1A1 echo and keeps ten characters; a reply under 16
                // characters makes Substring throw.
                m_strCaliPartNumber = rsp.hexaString.Substring(6);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }
            _ChangeStatus(_error, 0, "GetCaliOrSoftNumber failed", "");
            return false;
        }

        protected override Boolean _PostWriteReprData()
        {
            // The three reads must succeed in order, with a one-second pause after the first; any
            // failure returns false.
            if (!GetCaliOrSoftNumber()) return false;
            System.Threading.Thread.Sleep(1000);
            if (!GetNCRRefNumber()) return false;
            if (!GetVCISerialNumber()) return false;
            // Each field is F-padded and keeps its last characters, giving widths of 10, 10, 12
            // and 6: an odometer text of 1A2B becomes FFFFFFFFFFFF1A2B, cut to FF1A2B.
            String mCaliPart = "FFFFFFFFFFFF" + m_strCaliPartNumber;
            mCaliPart = mCaliPart.Substring(mCaliPart.Length - 10);
            String mNCFRef = "FFFFFFFFFFFF" + m_strNCFRef;
            mNCFRef = mNCFRef.Substring(mNCFRef.Length - 10);
            String mSerialNo = String.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            mSerialNo = mSerialNo.Substring(mSerialNo.Length - 12);
            String mODO = "FFFFFFFFFFFF" + m_strODOValue;
            mODO = mODO.Substring(mODO.Length - 6);
            // 2EF110 is followed by 32 characters: cali part, serial, odometer and FFFF.
            String cmd = string.Format("2EF110{0}{1}{2}FFFF", mCaliPart, mSerialNo, mODO);
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            int _ret = rsp.galberaResult;
            int _error;
            // The fallback code is the raw result when nonzero, else -1. Success is still judged
            // on rsp.galberaResult.
            CheckResponse.CheckResponseCompletely(ref _ret, out _error, _ret != 0 ? _ret : -1, cmd, rsp.hexaString);
            if (rsp.galberaResult != 0)
            {
                _ChangeStatus(_error, 0, "2EF110 failed", "");
                return false;
            }
            // Written only after F110 succeeds, with the NCF reference in the first field.
            cmd = string.Format("2EF121{0}{1}{2}FFFF", mNCFRef, mSerialNo, mODO);
            rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            _ret = rsp.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out _error, _ret != 0 ? _ret : -1, cmd, rsp.hexaString);
            if (rsp.galberaResult != 0)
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
            // Address and size are zero-padded to eight hex digits, the four bytes each that 44
            // describes: address 8000 and size 400 give 3400440000800000000400.
            String cmdline = "34" + "00" + "44" + memad.PadLeft(8, '0') + memsz.PadLeft(8, '0');
            cmdline = cmdline.ToUpper();
            GALBERAHexaResult rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdline);
            int error;
            int _ret = rsp.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out error, 0x02, cmdline, rsp.hexaString);
            // Every failure path returns 0, the value _InnerDownloadProcess treats as a stop.
            if (_ret != 0)
            {
                // An empty reply gets code 1 with description and cause set directly, without
                // reply decoding.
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
            // A successful call whose reply does not start with 74 is code 2.
            if (!hexastr.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 0x02;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(rsp.hexaString);
                return 0;
            }
            // The digit after 74 counts the length bytes: 742000F0 gives count 2, and 00F0 parses
            // as 240.
            int numOfLengthBytes = Convert.ToInt32(hexastr.Substring(2, 1), 16);
            int ECULength = -1;
            if (rsp.hexaString.Length > 4)
            {
                if (numOfLengthBytes > 0 && hexastr.Length >= 4 + numOfLengthBytes * 2)
                {
                    ECULength = Convert.ToInt32(rsp.hexaString.Substring(4, numOfLengthBytes * 2), 16);
                }
                // A zero count, or a reply too short for it, falls back to parsing everything
                // after the fourth character.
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
            // Replies of four characters or fewer return -1 when the count is nonzero.
            return ECULength;
        }

        /// <summary>
        /// run the programming integrity routines and read back the programming status
        /// </summary>
        protected override Boolean Checka_Programming_Integrity()
        {
            // Starts two routines in order and stops at the first whose call fails or whose reply
            // does not start with 71, the positive answer to 31. A zero result with a reply under
            // two characters makes Substring throw instead.
            int error;
            String cmd = "3101DFFF";
            GALBERAHexaResult rsp =
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            int _ret = rsp.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out error, -1, cmd, rsp.hexaString);
            if (_ret != 0 || rsp.hexaString.Substring(0, 2) != "71")
            {
                _ChangeStatus(error, 0, "3101DFFF failed", "");
                return false;
            }
            cmd = "3101FF01";
            rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            _ret = rsp.galberaResult;
            CheckResponse.CheckResponseCompletely(ref _ret, out error, -1, cmd, rsp.hexaString);
            if (_ret != 0 || rsp.hexaString.Substring(0, 2) != "71")
            {
                _ChangeStatus(error, 0, "3101FF01 failed", "");
                return false;
            }
            // The four reads AFFC to AFFF are sent without checking replies, so only the two
            // routines decide the result.
            cmd = "22AFFC";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            cmd = "22AFFD";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            cmd = "22AFFE";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            cmd = "22AFFF";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
            return true;
        }

        protected override void _InnerDownloadProcess()
        {
            // The odometer and serial are read before the switch, on whatever vehicle is open when
            // the method starts.
            GetODO("IPK", "IPK_11000300", "22B102", "62B102");

            m_strSoftwareNumber = "";
            GetVCISerialNumber();

            // switch to programming vehicle
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH);

            // begin transaction
            VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            // Sent functionally on PROG_VEH; neither this call nor the begin above is checked.
            VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");

            // switch to target ECU
            if (Vehicle != "IP2XM2")
            {
                // Reached only when Vehicle is not IP2XM2; otherwise everything below runs on
                // PROG_VEH.
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle);
            }
            // Only this begin is checked, and a failure returns before the try, so the finally
            // cleanup does not run.
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            // The finally runs on every exit from this try, including early returns and the
            // success path, ending the transaction and reopening Vehicle.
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
                                    "2705", "2706", 49).galberaResult != 0)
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
                        // Only the first eight characters of the block address and length are
                        // sent; a return of 0 ends the run.
                        int maxBlockLen = SendDownloadRequest(fileData.getBlocks()[block].Address.Substring(0, 8),
                                                               fileData.getBlocks()[block].Length.Substring(0, 8));
                        if (maxBlockLen == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                        // Takes two off the ECU length for the 36 and counter bytes each frame
                        // adds, with no upper cap: 240 leaves 238 data bytes per frame.
                        maxBlockLen -= 2;
                        int transfer_index = 0;
                        String tst_data;
                        int no_used_seq = 0;
                        long checkSum;
                        // transfer_index counts bytes of the hex Data, two characters each: 500
                        // bytes at 238 per frame go out as 238, 238 and 24.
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

                        // Runs once per block, after its last frame.
                        if (!SendTransExit(elapsed_frm, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }
                }

                // The integrity routines run once, after every block, and must pass before any
                // identifier is written.
                if (!Checka_Programming_Integrity())
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                String partNumber;
                // F-pads the part number and keeps its last ten characters for F187.
                partNumber = String.Format("FFFFFFFFFFFF{0:X}", this.Conf.strPartNumber);
                cmd = "2EF187" + partNumber.Substring(partNumber.Length - 10);
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
                cmd = "22F120";
                rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);
                // Drops the six-character 62F120 echo; the first ten characters of the rest go
                // into F121.
                String mFlashOutStr = rsp.hexaString.Substring(6);
                // The serial goes through the X specifier and keeps 12 characters for both writes.
                String mSerialNo = String.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
                mSerialNo = mSerialNo.Substring(mSerialNo.Length - 12);

                // F187, F110 and F121 are written unchecked; only exceptions, such as Substring on
                // a short reply, reach the catch.
                cmd = "2EF110" + Conf.strPartNumber.PadLeft(10, '0') + mSerialNo + "FFFFFFFFFF";
                rsp = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmd);

                cmd = "2EF121" + mFlashOutStr.Substring(0, 10) + mSerialNo + "FFFFFFFFFF";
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
                // Success is reported after both resets; the finally then ends the transaction and
                // reopens Vehicle again.
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
                return;
            }
            catch (Exception)
            {
                // Any exception in the try reports the generic failure with progress 0.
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
