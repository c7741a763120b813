/*
 * Flashes firmware into one ECU through the middleware using the UDS download services. It
 * switches vehicle configurations, opens a transaction, enters session 02 and passes security
 * access. Then, for each block of each loaded hex file, it sends RequestDownload (34), a run of
 * TransferData (36) frames sized from the ECU's reply, and RequestTransferExit (37).
 * SendDownloadRequest, SendTransferData and SendTransExit each issue one request, check its reply
 * and record failures in m_Status between BeginChangeStatus and EndChangeStatus.
 * _InnerDownloadProcess calls them in that order, stops at the first failure, and finishes with a
 * routine-control check and an ECU reset.
 */
using System;
using System.Threading;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.BP13
{
   class HCU_HCU_10028069 : ECUDownloadBase
   {
        /// <summary>
        /// Returns the largest block length, in bytes, that the ECU accepts per TransferData
        /// request, or 0 on any failure. The caller treats 0 as a stop signal, so a reply that
        /// itself gives size 0 also ends the download.
        /// </summary>
        protected virtual int SendDownloadRequest(string memad, string memsz)
        {
            // Builds 34 00 44: data format 00, then 44 for four address bytes and four size bytes.
            // That is why each argument is left-padded with zeros and cut to eight hex digits, so
            // "1000" becomes "00001000".
            string body = string.Format("340044{0}{1}", memad.PadLeft(8, '0').Substring(0, 8), memsz.PadLeft(8, '0').Substring(0, 8)).ToUpper();
            int nGalberaResult;
            int nRprResCode;
            GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, body, false);
            nGalberaResult = resultInfo.galberaResult;
            CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 2, body, resultInfo.hexaString);
            if (resultInfo.galberaResult != 0)
            {
                // A failing status with an empty reply means no response data came back, so a
                // transport-level cause is recorded instead of a decoded response.
                if (resultInfo.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return 0;
                }

                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(resultInfo.hexaString);

                return 0;
            }

            // The middleware can succeed yet return something other than the 74 positive response;
            // that case is handled like a failure with data.
            if (!resultInfo.hexaString.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(resultInfo.hexaString);

                return 0;
            }

            try
            {
                int nLengthFormatIdentifier = 0;
                // The high nibble of the byte after 74 tells how many bytes encode the block
                // length. It is parsed by hand from one hex character and stays 0 if that
                // character is not a hex digit. A reply of just "74" makes index 2 out of range,
                // and the catch below turns that into an error status.
                if (resultInfo.hexaString[2] >= '0' && resultInfo.hexaString[2] <= '9')
                {
                    nLengthFormatIdentifier = System.Convert.ToInt32(resultInfo.hexaString[2]) - '0';
                }
                else if (resultInfo.hexaString[2] >= 'a' && resultInfo.hexaString[2] <= 'f')
                {
                    nLengthFormatIdentifier = System.Convert.ToInt32(resultInfo.hexaString[2]) - 'a' + 10;
                }
                else if (resultInfo.hexaString[2] >= 'A' && resultInfo.hexaString[2] <= 'F')
                {
                    nLengthFormatIdentifier = System.Convert.ToInt32(resultInfo.hexaString[2]) - 'A' + 10;
                }

                int nPackageSize = 0;
                // Reads that many bytes after the four-character header, or everything after the
                // header if the reply is no longer. For "7420010000" the nibble is 2 and 6 > 4, so
                // "0100" gives 256. For "74200FFA", 4 is not greater than 4, so the rest, "0FFA",
                // gives 4090.
                if (resultInfo.hexaString.Length - 4 > nLengthFormatIdentifier * 2)
                {
                    nPackageSize = System.Convert.ToInt32(resultInfo.hexaString.Substring(4, nLengthFormatIdentifier * 2), 16);
                }
                else
                {
                    nPackageSize = System.Convert.ToInt32(resultInfo.hexaString.Substring(4), 16);
                }

                return nPackageSize;
            }
            catch (Exception e)
            {
                // Covers a short reply or non-hex digits during parsing; the caller sees 0 and
                // stops.
                BeginChangeStatus();
                m_Status.error_code = 1;
                m_Status.description = "Download service request failed";
                m_Status.propotion = 0;
                m_Status.cause = "Exception:" + e.ToString();
                EndChangeStatus();
                return 0;
            }
        }

        /// <summary>
        /// Sends one prebuilt frame (36, counter byte, data) and succeeds only if the reply is 76
        /// followed by the same counter. elapsedFrs, the number of data bytes sent before this
        /// frame, is used only for progress.
        /// </summary>
        protected virtual bool SendTransferData(string tranData, int elapsedFrs)
        {
            int nGalberaResult;
            int nRprResCode;
            // Characters 2 and 3 of the request are the block sequence counter, so the expected
            // reply to "3601…" is "7601".
            string retResult = "76" + tranData.Substring(2, 2);
            retResult = retResult.ToUpper();
            string request = tranData;
            GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            nGalberaResult = resultInfo.galberaResult;
            CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 2, request, resultInfo.hexaString);
            // This fails whenever the reply differs from the expected echo, whatever the
            // middleware status. A matching echo still counts as success.
            if (resultInfo.hexaString != retResult)
            {
                if (resultInfo.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data failed.";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }

                BeginChangeStatus();
                // With a non-empty mismatched reply, the code produced by CheckResponseCompletely
                // becomes the error code.
                m_Status.error_code = nRprResCode;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransferErrorCode(resultInfo.hexaString);
                return false;
            }
            string transfer_message = string.Format("Transferring data on {0}{1}", elapsedFrs + tranData.Length / 2 - 2, TotalFirmwareLength);
            BeginChangeStatus();
            m_Status.error_code = 0;
            m_Status.description = transfer_message;
            m_Status.cause = "";
            // Progress includes this frame's data: length/2 bytes minus the two header bytes. With
            // elapsedFrs 0 and a 256-byte frame, 254 bytes are done; against a total of 1016 that
            // is 25 percent.
            m_Status.propotion = (int)(100.0f * (elapsedFrs + tranData.Length / 2 - 2) / TotalFirmwareLength);
            EndChangeStatus();
            return true;
        }

        /// <summary>
        /// Ends the transfer of one block and accepts only a 77 reply whose next byte is 00.
        /// </summary>
        public virtual bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int nGalberaResult;
            int nRprResCode;
            string request = "37";
            GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            nGalberaResult = resultInfo.galberaResult;
            CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 2, request, resultInfo.hexaString);
            if (resultInfo.galberaResult != 0)
            {
                if (resultInfo.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data confirm failed.";
                    // Failures report progress from elapsedFrs + 1, the bytes sent before this
                    // exit request.
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }

                BeginChangeStatus();
                m_Status.error_code = nRprResCode;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(resultInfo.hexaString);
                return false;
            }

            if (!resultInfo.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(resultInfo.hexaString);
                return false;
            }

            // Only a 00 byte after 77 is accepted. A reply of exactly "77" is taken as 00.
            string subRetMsg = resultInfo.hexaString.PadRight(4, '0').Substring(2, 2);
            // A nonzero byte is passed on its own, without the 77 prefix, to
            // FormatTransExitErrorCode.
            if (!subRetMsg.StartsWith("00"))
            {
                BeginChangeStatus();
                m_Status.error_code = 1;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(subRetMsg);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs the whole flash sequence and returns nothing; the outcome is only what the last
        /// status call recorded.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // First switches to PROG_VEH to read the odometer with 22E101, then to BP13 for
            // flashing.
            MiddleWare.GALBERACloseVehicle();
            if (MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }

            int nRprResCode;
            GetODO("22E101", out nRprResCode);
            

            SetGlobalSlientMode2();
            MiddleWare.GALBERACloseVehicle();
            // A failed switch or transaction start here returns before the try, so the finally
            // block that restores Vehicle does not run.
            if (MiddleWare.GALBERAOpenVehicle("BP13", 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }

            if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }

            try
            {
                // Requests diagnostic session 02, the UDS programming session, before security
                // access and download.
                string request = "1002";
                int nGalberaResult;
                int nRprResCode_CheckResponse_1;
                GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                nGalberaResult = resultInfo.galberaResult;
                CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode_CheckResponse_1, 0xfe, request, resultInfo.hexaString);
                // Tests the value left by CheckResponseCompletely, which takes it by ref and may
                // change it based on the reply.
                if (nGalberaResult != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send 1002 command failed", "");
                    return;
                }

                // wait for 10 seconds
                Thread.Sleep(10000);

                // step 1 : validated seed and key
                if (MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 30).galberaResult != 0)
                {
                    // Security access uses the 27 05 / 27 06 seed and key pair; any nonzero result
                    // aborts with code 160.
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }

                Thread.Sleep(250);

                bool fBreakOuter = true;
                // Running count of data bytes across all blocks and files, so progress covers the
                // whole firmware rather than one block.
                int elapsedFrs = 0;
                foreach (FlashHexFile file in m_lstFlashFiles)
                {
                    foreach (int galberaAdress in file.getBlocks().Keys)
                    {
                        // Address and Length are hex strings, and only their first eight
                        // characters are passed on. A 0 result means SendDownloadRequest has
                        // already recorded the failure in m_Status.
                        int packSize = SendDownloadRequest(file.getBlocks()[galberaAdress].Address.Substring(0, 8), file.getBlocks()[galberaAdress].Length.Substring(0, 8));
                        if (packSize == 0)
                        {
                            return;
                        }

                        long checkSum = 999;
                        // Caps the block length at 256 bytes, then subtracts 2 for the 36 service
                        // byte and counter, leaving the data bytes per frame; a reply of 4090
                        // becomes 254.
                        packSize = Math.Min(packSize, 0x100);
                        packSize = packSize - 0x2;
                        // flashDataIndex counts bytes while Data holds hex text, hence the
                        // doubling whenever it indexes into Data.
                        int flashDataIndex = 0;

                        string transferExitRequest;
                        int trasnSN = 0;// transfer
                        // For a 300-byte block (600 hex characters) at 254 bytes per frame: frame
                        // 01 carries 254 bytes, then (600 - 508) / 2 = 46 gives frame 02, and the
                        // index reaches 300, which ends the loop.
                        while ((flashDataIndex * 2) < file.getBlocks()[galberaAdress].Data.Length)
                        {
                            int dataLengthThisTime = Math.Min(((file.getBlocks()[galberaAdress].Data.Length - flashDataIndex * 2) / 2), packSize);
                            // means the data transfer is complete
                            if (dataLengthThisTime <= 0) break;
                            // The counter restarts at 01 for each block and wraps from FF to 00
                            // because of % 256.
                            trasnSN++;
                            transferExitRequest = string.Format("36{0:X2}{1}", trasnSN % 256, file.getBlocks()[galberaAdress].Data.Substring(flashDataIndex * 2, dataLengthThisTime * 2));
                            // On failure a further status is set through _ChangeStatus, and the
                            // remaining frames and blocks are not sent.
                            if (!SendTransferData(transferExitRequest, elapsedFrs))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }

                            elapsedFrs = elapsedFrs + dataLengthThisTime;
                            flashDataIndex = flashDataIndex + dataLengthThisTime;
                        }


                        // transfer exit 
                        if (!SendTransExit(elapsedFrs, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }

                    if (!fBreakOuter) break;
                }

                // programming dependency checking use specific configuration
                request = "3101FF01440000000000000000";
                // Reached only after every block of every file has been sent and exited, because
                // the loops leave early only by returning.
                resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                nGalberaResult = resultInfo.galberaResult;
                CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode_CheckResponse_1, 0xfe, request, resultInfo.hexaString);
                if (nGalberaResult != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send programming dependency checking command failed", "");
                    return;
                }

                Thread.Sleep(100);
                // Short pauses around ResetECU, then success is recorded.
                ResetECU();

                Thread.Sleep(100);

                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");

                return;

            }
            catch (Exception)
            {
                // Any exception in the sequence is recorded as this generic failure; the finally
                // block still runs afterwards.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs on every exit from the try, including early returns. It ends the
                // transaction, then switches back to the configuration held in Vehicle.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);

            }
        }
    }
}
