/*
 * Flashes firmware blocks into one control unit over the middleware's hex request channel, and
 * reports progress and errors through the inherited status fields. _InnerDownloadProcess drives
 * the run. It switches to the programming vehicle, opens a transaction, sends a session request
 * and sets up seed-key access. Then, for each block of each flash file, it calls
 * SendDownloadRequest, streams the block's data in numbered chunks and closes the block with
 * SendTransExit. Both helpers set m_Status themselves on failure and only signal it to the driver
 * by returning 0 or false, so the driver just stops.
 */
using System;
using VDS.Utils;
using GALBERA.DataTypes;
using VDS.Log;
using System.Threading;
using System.Linq;
using Reprogramming.ZP11;

namespace Reprogramming.AP11
{
    class TCU_1002_AMT_10022760_PG1002 : BCMCommon
    {
        protected override bool _PrelogFunc()
        {
            // Always returns true, because the results of both middleware calls here are not
            // inspected.
            VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            return true;
        }
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            // The address and size strings are appended as given after a fixed prefix, then
            // upper-cased so the whole request is uniform hex.
            string request = "340033" + memad + memsz;

            request = request.ToUpper();
            int std_ret, outer_ret;
            GALBERAHexaResult ivec_result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            outer_ret = ivec_result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref outer_ret, out std_ret, 2, request, ivec_result.hexaString);
            if (outer_ret != 0)
            {
                // An empty reply means nothing came back at all, so a fixed connection error is
                // reported; otherwise the reply's code is stored and FormatDownloadErrorCode
                // decodes the reply.
                if (ivec_result.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    // The caller treats 0 as failure and stops without setting status again.
                    return 0;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = std_ret;
                    m_Status.propotion = 0;
                    EndChangeStatus();
                    FormatDownloadErrorCode(ivec_result.hexaString);
                    return 0;
                }
            }

            string payload = ivec_result.hexaString;
            // Even a completed exchange fails unless the reply starts with "74"; error code 2
            // marks such an unexpected reply.
            if (!payload.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(ivec_result.hexaString);
                return 0;
            }

            // The hex digit at index 2 gives how many bytes encode the maximum block length, which
            // is read from index 4. For reply "74200102" the digit is '2', so the four characters
            // "0102" are read, giving 258.
            int nbyte_blockinfo = Convert.ToInt32(payload.Substring(2, 1), 16);
            int max_blocklength = Convert.ToInt32(payload.Substring(4, 2 * nbyte_blockinfo), 16);
            return max_blocklength;
        }
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int std_ret, outer_ret;
            string request = "37";
            GALBERAHexaResult ivec_result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            outer_ret = ivec_result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref outer_ret, out std_ret, 2, request, ivec_result.hexaString);
            if (ivec_result.galberaResult != 0)
            {
                if (ivec_result.hexaString.Length == 0)
                {
                    // Progress is 100*(elapsedFrs+1)/TotalFirmwareLength, computed in float and
                    // truncated; with 511 bytes sent of 1024 it is 50.
                    _ChangeStatus(1, (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = std_ret;
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(ivec_result.hexaString);
                    return false;
                }
            }

            // Only a reply starting with "77" confirms the block; any other reply is reported with
            // error code 2.
            if (!ivec_result.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(ivec_result.hexaString);
                return false;
            }
            return true;
        }

        protected virtual void _ReverseSegments()
        {
            //nothing implemented there
        }

        protected override void PreviewSentData()
        {
            // 256 equals the upper bound the download loop puts on each chunk's data bytes.
            _PreviewSentData(256);
        }

        protected override void _InnerDownloadProcess()
        {
            PreWriteReprData();

            // The link is reopened on PROG_VEH for programming; the finally block reopens Vehicle,
            // but only for exits from inside the try.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }

            if (!_PrelogFunc())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }

            // This is a second transaction start, after the one inside _PrelogFunc.
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }

            try
            {
                int std_ret, outer_ret;
                string request = "1002";

                GALBERAHexaResult ivec_result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                outer_ret = ivec_result.galberaResult;
                CheckResponse.CheckResponseCompletely(ref outer_ret, out std_ret, -2, request, ivec_result.hexaString);
                // A failed "1002" is recorded in status but does not stop the run, and the 10 s
                // pause after it runs either way.
                if (outer_ret != 0)
                {
                    _ChangeStatus(std_ret, 0, "send 1002 command failed", "");
                }

                Thread.Sleep(10000);

                // The seed-key setup is tried at most twice: the inner call runs only when the
                // first fails, and status 160 is set only if both fail.
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u, 4, "2705", "2706", 17).galberaResult != 0)
                    if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u, 4, "2705", "2706", 17).galberaResult != 0)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                Thread.Sleep(250);

                bool downloading_state = true;
                int elapsedFrs = 0;
                long checkSum = 999;
                foreach (FlashHexFile flash in m_lstFlashFiles)
                {
                    foreach (int key in flash.getBlocks().Keys)
                    {
                        // Characters 2 to 7 of the block's address and length strings are sent, so
                        // the two leading characters are skipped. A 0 return means
                        // SendDownloadRequest has already set the failure status.
                        int maxSgdtBlockSzForEachFRs = SendDownloadRequest(flash.getBlocks()[key].Address.Substring(2, 6), flash.getBlocks()[key].Length.Substring(2, 6));
                        if (maxSgdtBlockSzForEachFRs == 0)
                            return;

                        // Two bytes are taken off the reported length, and chunks are capped at
                        // 256 data bytes: a reported 258 gives 256, and 100 gives 98.
                        maxSgdtBlockSzForEachFRs = Math.Min(maxSgdtBlockSzForEachFRs - 2, 256);
                        int blockOffset = 0;
                        string dataTransfer;
                        int blockSequenceCounter = 0;
                        // blockOffset and frs count bytes while Data is a hex string, hence the
                        // factor 2. A 600-byte block with a 256 cap goes out as 256, 256 and 88
                        // bytes.
                        while (blockOffset * 2 < flash.getBlocks()[key].Data.Length)
                        {
                            int frs = Math.Min((flash.getBlocks()[key].Data.Length - blockOffset * 2) / 2, maxSgdtBlockSzForEachFRs);
                            // With one hex character left, 1/2 is 0, so the loop ends instead of
                            // repeating forever.
                            if (frs <= 0)
                                break;
                            // The sequence counter starts at 1 and wraps through %256, so the
                            // chunk after FF is numbered 00.
                            blockSequenceCounter++;
                            dataTransfer = String.Format("36{0:X2}{1}", blockSequenceCounter % 256, flash.getBlocks()[key].Data.Substring((blockOffset) * 2, frs * 2));
                            Thread.Sleep(10);

                            if (!SendTransferData(dataTransfer, elapsedFrs))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }
                            // elapsedFrs keeps running across all blocks and files, so progress
                            // covers the whole firmware.
                            elapsedFrs += frs;
                            blockOffset += frs;
                        }

                        if (!SendTransExit(elapsedFrs, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }
                    if (!downloading_state) break;
                }
                // A proportion of 101 marks the finished run.
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
                return;
            }
            catch (Exception)
            {
                // Any exception is reported as a communication failure, and finally still runs
                // afterwards.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // This runs on every exit from the try, ending the transaction and switching back
                // from the programming vehicle to Vehicle.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
    }
}
