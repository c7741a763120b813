/*
 * Drives a complete TCU reflash over the SAIC middleware, overriding ECUDownloadBase steps with
 * this ECU's request formats. _InnerDownloadProcess is the entry point: it reads ODO and VCI data,
 * sends a functional 1082 on PROG_VEH, and opens a transaction on Vehicle. It then enters 1002 and
 * passes seed/key, and for every block of every hex file calls SendDownloadRequest, streams 36
 * frames through SendTransferData and closes with SendTransExit. Afterwards
 * Checka_Programming_Integrity runs the two routine checks, identification records are written,
 * and resets go out functionally and then physically. Each failing step sets status through
 * m_Status or _ChangeStatus, and its caller returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using VDS.Common;
using VDS.LogComponent;
using System.Threading;
using VDS.Utils;
using VDS.Common.FileRead;
using VDS.Common.Status;
using VDSAPI;

namespace Reprogramming.IP21MCE
{
    class TCM_TCU_11000800 : ECUDownloadBase
    {
        /// <summary>
        /// Sends the bare 37 transfer-exit request and returns true only when the middleware
        /// succeeds and the reply starts with 77. An empty reply is reported as error 1 with a
        /// network cause. Any other failure uses nErrStep from CheckResponseCompletely (default
        /// step 2) plus FormatTransExitErrorCode. Progress is (elapsedFrs + 1) * 100 /
        /// TotalFirmwareLength; for example, elapsedFrs 499 and TotalFirmwareLength 1000 give 50.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int error_code, nErrStep;
            const string TRANS_EXIT = "37";

            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, TRANS_EXIT);
            int resultCode = galberaHexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref resultCode, out nErrStep, 2, TRANS_EXIT, galberaHexaResult.hexaString);
            if (galberaHexaResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                if (galberaHexaResult.hexaString.Length == 0)
                {
                    _ChangeStatus(1,
                        (int)((float)(elapsedFrs + 1) * 100 / TotalFirmwareLength), "Transfer data confirm failed.",
                        "Network problem or SAICMW not started.");
                    return false;
                }

                BeginChangeStatus();
                m_Status.error_code = nErrStep;
                m_Status.propotion = (int)((float)(elapsedFrs + 1) * 100 / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(galberaHexaResult.hexaString);
                return false;
            }

            // Reached only on middleware success; a reply without the 77 prefix still counts as
            // rejected and gets error code 2.
            if (!galberaHexaResult.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)((float)(elapsedFrs + 1) * 100 / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(galberaHexaResult.hexaString);
                return false;
            }
            return true;
        }

        // 240, $0F0 
        protected override void PreviewSentData()
        {
            _PreviewSentData(0xF0);
        }

        /// <summary>
        /// Reads identifier F1A1 into m_strCaliPartNumber, which stays FFFFFFFFFF on failure.
        /// CheckResponseCompletely may rewrite resultCode, so the value is copied back before it is
        /// tested. On success the first six hex characters (62 plus the echoed identifier) are
        /// skipped and the next ten kept; for example, reply 62F1A10123456789AB yields 0123456789.
        /// The reply therefore needs at least 16 characters. Failure reports nErrStep, which starts
        /// from -1.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            m_strCaliPartNumber = "FFFFFFFFFF";
            const string GET_CALI_NUMBER = "22F1A1";
            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, GET_CALI_NUMBER);
            int resultCode = galberaHexaResult.galberaResult;
            int nErrStep = -1;
            CheckResponse.CheckResponseCompletely(ref resultCode, out nErrStep, nErrStep, GET_CALI_NUMBER, galberaHexaResult.hexaString);
            galberaHexaResult.galberaResult = resultCode;
            if (galberaHexaResult.galberaResult == SAICMW.GALBERA_SUCCESS)
            {
                m_strCaliPartNumber = galberaHexaResult.hexaString.Substring(6);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }

            _ChangeStatus(nErrStep, 0, "GetCaliOrSoftNumber failed", "");
            return false;
        }

        /// <summary>
        /// Reads the calibration number, NCF reference and VCI serial, stopping at the first read
        /// that returns false. It then writes F110 with the calibration number and F121 with the
        /// NCF reference, each followed by the VCI serial, ODO and FFFF. F121 is written only after
        /// F110 succeeded.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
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
            // Each field is prefixed with F and cut to its rightmost characters, so short values
            // are left-padded and long ones truncated. For example, calibration 12345 becomes
            // FFFFF12345, VCI serial 0x1A2B becomes FFFFFFFF1A2B, and the ODO keeps its last six
            // characters.
            const string BP4_CALI_PARTNUMBER = "FFFFFFFFFFFF";
            string calipartnumber = BP4_CALI_PARTNUMBER + m_strCaliPartNumber;
            calipartnumber = calipartnumber.Substring(calipartnumber.Length - 10);

            string strNCFRefNumber = BP4_CALI_PARTNUMBER + m_strNCFRef;
            strNCFRefNumber = strNCFRefNumber.Substring(strNCFRefNumber.Length - 10);

            string vciSN = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            vciSN = vciSN.Substring(vciSN.Length - 12);

            string odo = BP4_CALI_PARTNUMBER + m_strODOValue;
            odo = odo.Substring(odo.Length - 6);

            // After 2EF110 the payload is 10 + 12 + 6 + 4 = 32 hex characters, i.e. 16 data bytes.
            string requestString = string.Format("2EF110{0}{1}{2}FFFF", calipartnumber,
               vciSN, odo);

            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            int resultCode = galberaHexaResult.galberaResult;
            int nErrStep;
            // The default step passed in is -1 when the middleware succeeded, otherwise the raw
            // result code itself.
            CheckResponse.CheckResponseCompletely(ref resultCode, out nErrStep, (resultCode == SAICMW.GALBERA_SUCCESS) ? -1 : resultCode, requestString, galberaHexaResult.hexaString);
            if (galberaHexaResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                _ChangeStatus(nErrStep, 0, "2EF110 failed", "");
                return false;
            }

            requestString = string.Format("2EF121{0}{1}{2}FFFF", strNCFRefNumber,
                vciSN, odo);

            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            resultCode = galberaHexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref resultCode, out nErrStep, (resultCode == SAICMW.GALBERA_SUCCESS) ? -1 : resultCode, requestString, galberaHexaResult.hexaString);
            if (galberaHexaResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                _ChangeStatus(nErrStep, 0, "2EF121 failed", "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds 340044 + 8-digit address + 8-digit size, zero-padded on the left and upper-cased;
        /// for example, address 1a000 and size 400 give 3400440001A00000000400. Returns the block
        /// length the ECU allows, or 0 after setting status on a failure; _InnerDownloadProcess
        /// treats 0 as fatal.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string requestString = "340044" + memad.PadLeft(8, '0') + memsz.PadLeft(8, '0');
            requestString = requestString.ToUpper();

            int error_code, nErrStep;
            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            int resultCode = galberaHexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref resultCode, out nErrStep, 2, requestString, galberaHexaResult.hexaString);
            galberaHexaResult.galberaResult = resultCode;
            if (galberaHexaResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                // An empty reply means nothing came back and is reported as error 1 with a network
                // cause; otherwise the step from CheckResponseCompletely (default 2) is used.
                if (galberaHexaResult.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause =
                        "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return 0;
                }

                BeginChangeStatus();
                m_Status.error_code = nErrStep;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(galberaHexaResult.hexaString);
                return 0;
            }
            string responsemessage = galberaHexaResult.hexaString;
            // A successful call whose reply lacks the 74 prefix is still rejected with error code
            // 2.
            if (!responsemessage.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(galberaHexaResult.hexaString);
                return 0;
            }
            //   Normal response message format:    74 [20 0080]
            //                                     [20] = Max LengthFormatIdentifierCode
            //                                     [0080] = MaxNumberOfBlockLength   ( 128 = 0x0080 )
            int MaxLengthFormatIdentifier = Convert.ToInt32(responsemessage.Substring(2, 1), 16);
            // BlockLength is read from index 4 using MaxLengthFormatIdentifier bytes (twice as
            // many hex characters) when the reply is long enough. Otherwise everything after index
            // 4 is parsed as one number; for example, 74400080 needs twelve characters, so the
            // fallback parses 0080 as 128. A reply of four characters or fewer leaves BlockLength
            // at -1.
            int BlockLength = -1;
            if (galberaHexaResult.hexaString.Length > 4)
            {
                if (MaxLengthFormatIdentifier > 0 && responsemessage.Length >= 4 + MaxLengthFormatIdentifier * 2)
                {
                    BlockLength = Convert.ToInt32(galberaHexaResult.hexaString.Substring(4, MaxLengthFormatIdentifier * 2), 16);
                }
                if (BlockLength < 0)
                {
                    // to be compatible with earlier version
                    BlockLength = Convert.ToInt32(galberaHexaResult.hexaString.Substring(4), 16);
                }
            }
            // An identifier of 0 is rejected with code 116, even if the fallback parsed a length.
            if (MaxLengthFormatIdentifier <= 0)
            {
                _ChangeStatus(116, 0, "Download service request failed.",
                    "Network problem or SAICMW not started.");
                return 0;
            }
            return BlockLength;
        }

        /// <summary>
        /// Runs two routine requests in order, and each reply must equal 7101DFFF00 and 7101FF0100
        /// exactly (case-sensitive string compare). Either mismatch reports its step and returns
        /// false. The four reads 22AFFC to 22AFFF follow and their replies are not examined, so
        /// once both routines pass the method returns true.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            string strRequest = "";
            GALBERAHexaResult galberaHexaResult;

            int error_code, nErrStep;

            #region 3101DFFF

            strRequest = "3101DFFF";
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            error_code = galberaHexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out nErrStep, -1, strRequest, galberaHexaResult.hexaString);

            if (error_code != SAICMW.GALBERA_SUCCESS || galberaHexaResult.hexaString != "7101DFFF00")
            {
                _ChangeStatus(nErrStep, 0, "3101DFFF failed", "");
                return false;
            }

            #endregion

            #region 3101ff01

            strRequest = "3101FF01";
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            error_code = galberaHexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out nErrStep, -1, strRequest, galberaHexaResult.hexaString);

            if (error_code != SAICMW.GALBERA_SUCCESS || galberaHexaResult.hexaString != "7101FF0100")
            {
                _ChangeStatus(nErrStep, 0, "3101FF01 failed", "");
                return false;
            }

            #endregion

            #region Check Frimware

            strRequest = "22AFFC";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);

            strRequest = "22AFFD";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);

            strRequest = "22AFFE";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            strRequest = "22AFFF";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            #endregion

            return true;
        }

        /// <summary>
        /// A failure to open the transaction returns before the try block, so only later exits
        /// reach the finally cleanup.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // The ODO and VCI serial are read before the vehicle switch; m_strODOValue and
            // m_nVCISerialNumber feed the F110 and F121 writes at the end.
            GetODO("IPK", "IPK_11000300", "22B102", "62B102");

            m_strSoftwareNumber = "";
            GetVCISerialNumber();
            // A functional 1082 goes out on the PROG_VEH configuration, and that connection is
            // closed before the TCU is opened on Vehicle.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            VDSCore.MiddleWare.GALBERACloseVehicle();

            VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult !=
                SAICMW.GALBERA_SUCCESS)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            try
            {
                #region 切换到提升模式

                const string UPMODE_TCU = "1002";
                int error_code, nErrStep;

                GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, UPMODE_TCU);
                error_code = galberaHexaResult.galberaResult;
                // 254 is the default step given to CheckResponseCompletely; any non-success here
                // stops before the seed/key exchange.
                CheckResponse.CheckResponseCompletely(ref error_code, out nErrStep, 254, UPMODE_TCU, galberaHexaResult.hexaString);

                if (error_code != SAICMW.GALBERA_SUCCESS)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send 1002 command failed", "");
                    return;
                }

                Thread.Sleep(10 * 1000); // 10s
                // After a 10 s wait, seed/key uses fixed requests 2705 and 2706 with algorithm 45,
                // and a failure is not retried.
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705",
                    "2706", 45).galberaResult != SAICMW.GALBERA_SUCCESS)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }


                #endregion

                // framesum counts data bytes across all files and blocks, and it feeds
                // SendTransferData and SendTransExit as progress.
                bool conti = true;
                int framesum = 0;
                foreach (FlashHexFile hexfile in m_lstFlashFiles)
                {
                    foreach (int memindex in hexfile.getBlocks().Keys)
                    {
                        // Address and length are cut to their first eight characters, and a zero
                        // block length from the download request aborts the job.
                        int nPerFramesz = SendDownloadRequest(hexfile.getBlocks()[memindex].Address.Substring(0, 8),
                            hexfile.getBlocks()[memindex].Length.Substring(0, 8));
                        if (nPerFramesz == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                        // The frame payload is capped at 0x80, with two bytes kept for the 36
                        // service byte and the counter; an ECU limit of 0x0FFA still gives 126
                        // data bytes.
                        nPerFramesz = Math.Min(nPerFramesz, 0x80);
                        nPerFramesz -= 2;
                        int offset = 0;
                        string transferdata;
                        int framecounter = 0;
                        // Data is a hex string, so byte offsets are doubled to give character
                        // positions; a 300-byte block goes out as 126, 126 and 48 bytes.
                        while (offset * 2 < hexfile.getBlocks()[memindex].Data.Length) //计算帧的发送情况
                        {
                            int dlength = Math.Min((hexfile.getBlocks()[memindex].Data.Length - offset * 2) / 2,
                                nPerFramesz);

                            if (dlength <= 0)
                                break;
                            // The counter restarts at 1 for every block and wraps from FF to 00
                            // through % 0x100.
                            framecounter++;
                            transferdata = string.Format("36{0:X2}{1}", (framecounter % 0x100),
                                hexfile.getBlocks()[memindex].Data.Substring(offset * 2, dlength * 2));
                            System.Threading.Thread.Sleep(10);
                            if (!SendTransferData(transferdata, framesum))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }

                            framesum += dlength;
                            offset += dlength;
                        }
                        long checkSum = 999;
                        // Each block gets its own transfer exit before the next download request
                        // is sent.
                        if (!SendTransExit(framesum, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }
                    if (!conti)
                        break;
                }
                // The integrity checks run once, after all files have been sent.
                if (!Checka_Programming_Integrity())
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                // F187 gets Conf.strPartNumber left-padded with F to ten characters, or its last
                // ten characters; for example, 12345 becomes FFFFF12345.
                const string DID_5A = "FFFFFFFFFF";
                string StrDidValue = DID_5A + Conf.strPartNumber;
                string strDid = "2EF187" + StrDidValue.Substring(StrDidValue.Length - 10);
                GALBERAHexaResult f187Reply = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strDid);
                strDid = "22F120";

                // F120 is read back, and the ten characters after its first six are reused as the
                // first F121 field.
                GALBERAHexaResult f120Reply = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strDid);
                string vcivalue = f120Reply.hexaString.Substring(6);
                const string BP4_DID5A = "FFFFFFFFFFFF";
                string slzValue = string.Format(BP4_DID5A + "{0:X}", m_nVCISerialNumber);

                slzValue = slzValue.Substring(slzValue.Length - 12);
                // Here the part number is padded with '0' through PadLeft, which does not shorten
                // longer values, and the ODO is appended unchanged.
                strDid = "2EF110" + Conf.strPartNumber.PadLeft(10, '0') + slzValue + m_strODOValue;
                GALBERAHexaResult f110Reply = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strDid);
                strDid = "2EF121" + vcivalue.Substring(0, 10) + slzValue + m_strODOValue;
                GALBERAHexaResult f121Reply = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strDid);
                // Ends the TCU transaction, sends a functional 1101 on PROG_VEH, waits 100 ms,
                // then sends 1101 physically on Vehicle before reporting prgfinished.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1101");
                VDSCore.MiddleWare.GALBERACloseVehicle();
                Thread.Sleep(100);
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101");
                _ChangeStatus(0, (int)ProgressStatus.prgfinished, "Congratulations! All transferring succeed", "");
            }
            catch (Exception e)
            {
                // Any exception in the sequence is reported as SAICAPIREAD.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
            }
            finally
            {
                // On success this ends the transaction opened for the final physical 1101; on
                // every exit it leaves Vehicle open.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

    }
}
