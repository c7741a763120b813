/*
 * Flashes one ECU over the GALBERA middleware. _InnerDownloadProcess first switches to the
 * programming vehicle, opens a transaction, enters a session and unlocks seed-key access. For each
 * block of each flash file it then calls SendDownloadRequest, streams the block through repeated
 * SendTransferData calls and closes the block with SendTransExit. The three helpers write any
 * failure into m_Status between BeginChangeStatus and EndChangeStatus and return 0 or false; the
 * caller then sets its own final status and stops. Once the transaction has begun, the finally
 * block ends it and reopens Vehicle on every path.
 */
using System;
using System.Linq;
using System.Threading;
using VDS.Utils;
using VDS.Common;

namespace Reprogramming.BP13
{
    class BCU_BCU_10028076 : ECUDownloadBase
    {
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            // The address and size are each left-padded with zeros and cut to their first 8 hex
            // characters, so both fields are 4 bytes; "1234" becomes "00001234". A value longer
            // than 8 characters keeps its leading 8, not its trailing 8.
            string exchangeData = string.Format("340044{0}{1}", memad.PadLeft(8, '0').Substring(0, 8), memsz.PadLeft(8, '0').Substring(0, 8)).ToUpper();
            int result, innerErrorCode;
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
            result = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 2, exchangeData, hexaRes.hexaString);
            if (hexaRes.galberaResult != 0)
            {
                // An empty reply with a failing status means no answer arrived, so the cause names
                // the link rather than an ECU refusal. Every failure path returns 0, which the
                // caller treats as the failure signal.
                if (hexaRes.hexaString.Length == 0)	// timeout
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
                FormatDownloadErrorCode(hexaRes.hexaString);
                return 0;
            }
            // A success status is not enough: the reply must also start with 74, the positive
            // answer matching the 34 request.
            if (!hexaRes.hexaString.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(hexaRes.hexaString);
                return 0;
            }

            try
            {
                // The digit after 74 gives how many bytes hold the maximum block length, and those
                // bytes start at character 4. For "74200102" the digit is 2, so the next 4
                // characters "0102" give 258. A short or non-hex reply throws and is turned into
                // 0, the same failure value.
                int length_DataFormatIdentifier = Convert.ToInt32(hexaRes.hexaString.Substring(2, 1), 16);

                return Convert.ToInt32(hexaRes.hexaString.Substring(4, length_DataFormatIdentifier*2), 16);
            }
            catch (Exception ex)
            {
                return 0;
            }
        }

        protected virtual bool SendTransferData(string tranData, int elapsedFrs)
        {
            int result, innerErrorCode;
            // The expected reply is 76 followed by the request's counter byte, so "3605AB..." must
            // be answered with exactly "7605". The whole string is compared, so any extra reply
            // bytes also fail.
            string exptData = ("76" + tranData.Substring(2, 2)).ToUpper();
            string request = tranData;
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request);
            result = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 2, request, hexaRes.hexaString);
            // Any reply other than the expected echo fails, whatever the middleware status.
            if (hexaRes.hexaString != exptData)
            {
                if (hexaRes.hexaString.Length == 0) //timeout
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
                m_Status.error_code = innerErrorCode;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransferErrorCode(hexaRes.hexaString);
                return false;
            }
            // The payload bytes in this request are its hex length halved, minus the 36 and
            // counter bytes; a 512-character request adds 254 to elapsedFrs. The proportion is
            // that running total as a percentage of TotalFirmwareLength.
            string desc = string.Format("Transferring data on {0}/{1}", elapsedFrs + tranData.Length / 2 - 2, TotalFirmwareLength);
            BeginChangeStatus();
            m_Status.error_code = 0;
            m_Status.description = desc;
            m_Status.cause = "";
            m_Status.propotion = (int)(100.0f * (elapsedFrs + tranData.Length / 2 - 2) / TotalFirmwareLength);
            EndChangeStatus();
            return true;
        }

        /// <summary>
        /// Ends a block with a bare 37 request. elapsedFrs only feeds the progress figure on
        /// failure, and checkSum is not placed in the request.
        /// </summary>
        public virtual bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int result, innerErrorCode;
            string cmdExit = "37";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, cmdExit);
            result = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 2, cmdExit, hexaRes.hexaString);
            if (hexaRes.galberaResult != 0)
            {
                if (hexaRes.hexaString.Length == 0)  // timeout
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
                m_Status.error_code = innerErrorCode;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }

            if (!hexaRes.hexaString.StartsWith("77"))		// fail
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }
            // The byte after 77 is read as the transfer status. A bare "77" is padded to "7700",
            // so it reads as 00 and passes. Any other value is passed on its own to
            // FormatTransExitErrorCode.
            var statusByte = hexaRes.hexaString.PadRight(4, '0').Substring(2, 2);
            if (!statusByte.StartsWith("00")) //数据传输失败
            {
                BeginChangeStatus();
                m_Status.error_code = 1;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(statusByte);
                return false;
            }
            return true;
        }

        protected override void _InnerDownloadProcess()
        {
            // The programming vehicle is opened only to set silent mode, and Vehicle is reopened
            // before the ECU transaction begins. If opening PROG_VEH fails, nothing else runs and
            // the finally block is never reached.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            SetGlobalSlientMode2();
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
                return;
            }
            try
            {
                int result, innerErrorCode;
                string exchangeData = "1002";
                GALBERAHexaResult reverseHexaRes;

                reverseHexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
                result = reverseHexaRes.galberaResult;
                CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 0xFE, exchangeData, reverseHexaRes.hexaString);
                if (result != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send 1002 command failed", ""); //建立通讯失败
                    return;
                }
                // The ECU gets a fixed ten seconds after the session request before seed-key
                // unlocking. The delay does not depend on any reply.
                Thread.Sleep(10000);
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285, 4, "2705", "2706", 43).galberaResult != 0)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }
                Thread.Sleep(250);
                bool isNeedContinue = true;
                int flsRomCpltFrs = 0;
                foreach (var hexFile in m_lstFlashFiles)
                {
                    foreach (var blkIndex in hexFile.getBlocks().Keys)
                    {
                        int maxNumberOfBlockLength = SendDownloadRequest(hexFile.getBlocks()[blkIndex].Address.Substring(0, 8), hexFile.getBlocks()[blkIndex].Length.Substring(0, 8));
                        if (maxNumberOfBlockLength == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
                            return;
                        }
                        var maxSingleTranLen = maxNumberOfBlockLength;
                        long checkSum = 999;

                        // The ECU's limit counts the whole request, so the cap of 256 is reduced
                        // by 2 for the 36 and counter bytes. A reported 4095 gives 254 data bytes
                        // per request, and a reported 100 gives 98.
                        maxSingleTranLen = Math.Min(256, maxSingleTranLen);
                        maxSingleTranLen -= 2;
                        // startCutStringPos counts bytes while Data is a hex string, hence the
                        // doubling when slicing. The counter restarts at zero for every block.
                        int startCutStringPos = 0;
                        int transactionCounter = 0;
                        string hexString = null;
                        while (startCutStringPos * 2 < (hexFile.getBlocks()[blkIndex].Data.Length))
                        {
                            int len = Math.Min((hexFile.getBlocks()[blkIndex].Data.Length - startCutStringPos * 2) / 2, maxSingleTranLen);
                            if (len <= 0)
                            {
                                break;
                            }
                            transactionCounter++;
                            // The counter is written as two hex digits modulo 256, so the first
                            // request of a block carries 01 and the counter wraps from FF to 00.
                            hexString = string.Format("36{0:X2}{1}", transactionCounter % 256, hexFile.getBlocks()[blkIndex].Data.Substring(startCutStringPos * 2, len * 2));

                            if (!SendTransferData(hexString, flsRomCpltFrs))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
                                return;
                            }

                            // flsRomCpltFrs accumulates across all blocks and files, so the
                            // progress passed to SendTransferData and SendTransExit covers the
                            // whole firmware, not one block.
                            flsRomCpltFrs += len;
                            startCutStringPos += len;
                        }

                        if (!SendTransExit(flsRomCpltFrs, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
                            return;
                        }
                    }
                    if (!isNeedContinue)
                    {
                        break;
                    }
                }
                // Runs only after every block has been closed. If it fails, the run stops before
                // ResetECU, so the ECU is not reset.
                exchangeData = "3101FF01440000000000000000";
                reverseHexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, exchangeData);
                result = reverseHexaRes.galberaResult;
                CheckResponse.CheckResponseCompletely(ref result, out innerErrorCode, 0xFE, exchangeData, reverseHexaRes.hexaString);
                if (result != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send programming dependency checking command failed", "");
                    return;
                }
                Thread.Sleep(100);
                ResetECU();
                Thread.Sleep(100);
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", ""); // 传输成功
            }
            catch (Exception e)
            {
                // Any exception ends with this same generic status. That includes a block Address
                // or Length shorter than 8 characters, which makes the Substring calls above
                // throw.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); //建立通讯失败
            }
            finally
            {
                // Also runs after each early return inside the try, so every path that began the
                // transaction ends it and switches back to Vehicle.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
    }
}
