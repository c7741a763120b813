/*
 * Flashes a unit over a middleware session in four stages: vehicle switching, an extended session
 * with seed-key setup, one 34/36/37 download cycle per block of each flash file, then a routine
 * request and a reset. SendDownloadRequest returns the block length the unit accepts, or 0 on
 * failure. SendTransferData and SendTransExit return a bool. All three write m_Status between
 * BeginChangeStatus and EndChangeStatus before they return, so on failure the caller only stops.
 * Progress in every status is a running byte count, elapsedFrs, divided by TotalFirmwareLength.
 * Once the transaction has started, every exit goes through a finally block that ends it and
 * reopens the caller's vehicle.
 */
using System;
using System.Threading;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.BP13
{
   /// <summary>
   /// Same flashing sequence as the HCU class, with no mileage read and a different final seed-key
   /// argument.
   /// </summary>
   class MCU_MCU_10028074 : ECUDownloadBase
   {
        /// <summary>
        /// Builds the 34 request from the block's address and size strings. For memad "8000" and
        /// memsz "1F40" the body is "3400440000800000001F40".
        /// </summary>
        protected virtual int SendDownloadRequest(string memad, string memsz)
        {
            // Address and size are padded and truncated to 8 hex digits each. Size 0x44 fixes the
            // four-byte fields.
            string body = string.Format("340044{0}{1}", memad.PadLeft(8, '0').Substring(0, 8), memsz.PadLeft(8, '0').Substring(0, 8)).ToUpper();
            int nGalberaResult;
            int nRprResCode;
            GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, body, false);
            nGalberaResult = resultInfo.galberaResult;
            // The branch below tests resultInfo.galberaResult, the middleware's own result, not
            // the value that CheckResponseCompletely may have rewritten through ref.
            CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 2, body, resultInfo.hexaString);
            if (resultInfo.galberaResult != 0)
            {
                // Error code 1 means no reply came back at all. Error code 2 means a reply came
                // back but it was a rejection.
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

                // The status is closed before FormatDownloadErrorCode runs, and the raw reply is
                // passed to it unchanged.
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(resultInfo.hexaString);

                return 0;
            }

            // A positive download reply must start with 74. Anything else is a rejection.
            if (!resultInfo.hexaString.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(resultInfo.hexaString);

                return 0;
            }

            // Parsing sits inside try because a short reply throws. A bare "74" fails when index 2
            // is read, and the exception text ends up in the status as error 1.
            try
            {
                int nLengthFormatIdentifier = 0;
                // The high nibble of the second reply byte gives the size of the length field.
                // Unrecognised characters leave it 0.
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
                // Reads the indicated byte count when the reply is long enough, otherwise the rest
                // of the reply.
                if (resultInfo.hexaString.Length - 4 > nLengthFormatIdentifier * 2)
                {
                    // For "7420040055" the nibble is 2 and 6 characters follow, so only "0400" is
                    // read, giving 1024. For "74200400" the else branch reads the same "0400".
                    nPackageSize = System.Convert.ToInt32(resultInfo.hexaString.Substring(4, nLengthFormatIdentifier * 2), 16);
                }
                else
                {
                    nPackageSize = System.Convert.ToInt32(resultInfo.hexaString.Substring(4), 16);
                }

                // A return value of 0 is read by the caller as failure.
                return nPackageSize;
            }
            catch (Exception e)
            {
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
        /// tranData must already be a complete frame: "36", a two-digit sequence byte, then the
        /// payload hex. The reply must match the expected value exactly, and the comparison is
        /// case-sensitive.
        /// </summary>
        protected virtual bool SendTransferData(string tranData, int elapsedFrs)
        {
            int nGalberaResult;
            int nRprResCode;
            // The expected reply echoes the sequence byte after 76.
            string retResult = "76" + tranData.Substring(2, 2);
            retResult = retResult.ToUpper();
            string request = tranData;
            GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            nGalberaResult = resultInfo.galberaResult;
            CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 2, request, resultInfo.hexaString);
            // Any reply other than the echo fails, whatever the middleware status.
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

                // On a rejected frame the error code is the one CheckResponseCompletely produced,
                // and progress is reported one byte past elapsedFrs.
                BeginChangeStatus();
                m_Status.error_code = nRprResCode;
                // TotalFirmwareLength must be nonzero for these percentages.
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransferErrorCode(resultInfo.hexaString);
                return false;
            }
            // Payload bytes are the frame length less the service and sequence bytes.
            string transfer_message = string.Format("Transferring data on {0}{1}", elapsedFrs + tranData.Length / 2 - 2, TotalFirmwareLength);
            // With elapsedFrs at 0, a 254-byte payload and TotalFirmwareLength 1016, progress is
            // 100 * 254 / 1016 = 25.
            BeginChangeStatus();
            m_Status.error_code = 0;
            m_Status.description = transfer_message;
            m_Status.cause = "";
            m_Status.propotion = (int)(100.0f * (elapsedFrs + tranData.Length / 2 - 2) / TotalFirmwareLength);
            EndChangeStatus();

            return true;
        }

        /// <summary>
        /// checkSum is not included in the 37 request.
        /// </summary>
        public virtual bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int nGalberaResult;
            int nRprResCode;
            string request = "37";
            GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            nGalberaResult = resultInfo.galberaResult;
            CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 2, request, resultInfo.hexaString);
            // As in SendDownloadRequest, the raw middleware result decides this branch.
            if (resultInfo.galberaResult != 0)
            {
                if (resultInfo.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data confirm failed.";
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

            // A reply that arrives but does not start with 77 is reported as error 2.
            if (!resultInfo.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(resultInfo.hexaString);
                return false;
            }

            // A reply of exactly "77" is taken as 00. Only 00 is accepted.
            string subRetMsg = resultInfo.hexaString.PadRight(4, '0').Substring(2, 2);
            // For "7701" the byte "01" fails with error 1, and only those two characters reach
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

            // Success writes no status, so the last transfer status stays in place.
            return true;
        }

        /// <summary>
        /// Unlike the HCU, the result of opening BP13 is not checked here. The transaction start
        /// catches the failure instead.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // These early returns come before the try, so neither the transaction end nor the
            // vehicle restore in finally runs for them.
            MiddleWare.GALBERACloseVehicle();
            if (MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            // Silent mode is set while the programming vehicle is still open, before the switch to
            // BP13.
            SetGlobalSlientMode2();
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle("BP13", 1);

            // A failed transaction start also returns before the try.
            if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }

            try
            {
                string request = "1002";
                int nGalberaResult;
                int nRprResCode;
                GALBERAHexaResult resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                nGalberaResult = resultInfo.galberaResult;
                // Success here is judged by nGalberaResult after CheckResponseCompletely has run
                // with the 0xfe flag.
                CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 0xfe, request, resultInfo.hexaString);
                if (nGalberaResult != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send 1002 command failed", "");
                    return;
                }
                // Lets the extended session settle before the seed-key exchange.
                Thread.Sleep(10000);
                // Gives the middleware the 2705 and 2706 requests for the seed-key step. On
                // failure the status is 160, and the return passes through finally.
                if (MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 41).galberaResult != 0)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }
                Thread.Sleep(250);


                // This flag stays true in the code shown, so every file in m_lstFlashFiles is
                // processed.
                bool fBreakOuter = true;
                // elapsedFrs is the byte offset into the whole firmware. It is passed to every
                // transfer and exit call to compute progress.
                int elapsedFrs = 0;
                foreach (FlashHexFile file in m_lstFlashFiles)
                {
                    // Each block key gets its own download request, transfer frames and transfer
                    // exit.
                    foreach (int galberaAdress in file.getBlocks().Keys)
                    {
                        // The truncated address and length strings must have 8 characters.
                        int packSize = SendDownloadRequest(file.getBlocks()[galberaAdress].Address.Substring(0, 8), file.getBlocks()[galberaAdress].Length.Substring(0, 8));
                        if (packSize == 0)
                        {
                            return;
                        }
                        long checkSum = 999;
                        // The unit's block length is capped at 256, then 2 header bytes are
                        // removed from each payload.
                        packSize = Math.Min(packSize, 0x100);
                        // If the unit reports 0x80, each payload is 126 bytes. A report of 1 or 2
                        // leaves packSize at -1 or 0, so the loop breaks before sending anything
                        // and the block goes straight to the 37 exit.
                        packSize = packSize - 0x2;
                        int flashDataIndex = 0;

                        string transferExitRequest;
                        int trasnSN = 0;// transfer
                        // The index counts bytes over a hex-character string, hence the factor of
                        // 2.
                        while ((flashDataIndex * 2) < file.getBlocks()[galberaAdress].Data.Length)
                        {
                            // For a 300-byte block with packSize 254, the frames carry 254 bytes,
                            // then 46. If the hex string has an odd number of characters, the last
                            // one is never sent, because the remaining count halves to 0.
                            int dataLengthThisTime = Math.Min(((file.getBlocks()[galberaAdress].Data.Length - flashDataIndex * 2) / 2), packSize);
                            // means the data transfer is complete
                            if (dataLengthThisTime <= 0) break;
                            // A block with 300 frames sends 00 as the sequence byte of frame 256.
                            trasnSN++;
                            // The sequence byte restarts at 1 for each block and wraps modulo 256.
                            transferExitRequest = string.Format("36{0:X2}{1}", trasnSN % 256, file.getBlocks()[galberaAdress].Data.Substring(flashDataIndex * 2, dataLengthThisTime * 2));
                            // The generic status set here replaces the more specific one
                            // SendTransferData wrote.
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
                // Only the 0xfe check judges this routine request. No part of the reply payload is
                // parsed.
                resultInfo = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                nGalberaResult = resultInfo.galberaResult;
                CheckResponse.CheckResponseCompletely(ref nGalberaResult, out nRprResCode, 0xfe, request, resultInfo.hexaString);
                if (nGalberaResult != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send programming dependency checking command failed", "");
                    return;
                }

                Thread.Sleep(100);
                // Nothing here tests the outcome of ResetECU before success is reported.
                ResetECU();

                Thread.Sleep(100);

                // A status of 101 marks overall success.
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");

                return;

            }
            catch (Exception)
            {
                // Any exception thrown inside the try lands here with a generic status. That
                // includes a Substring call on an address or length string shorter than 8
                // characters.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Always ends the transaction and restores the caller's vehicle, whichever path
                // exits.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                // Vehicle is reopened even when the switch to BP13 failed, because opening BP13 is
                // not checked.
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);

            }
        }
    }
}
