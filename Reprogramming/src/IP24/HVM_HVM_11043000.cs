/*
 * Flashes one ECU over the diagnostic link, using the IP24 BMS class as its base but with its own
 * download sequence. _InnerDownloadProcess switches to the programming vehicle and opens a
 * transaction. It then requests the programming session, unlocks the ECU through GALBERASetSKVConf
 * and calls DownloadStart. DownloadStart erases each flash file and, for every block, sends a
 * download request, streams the data as 36 frames and closes the transfer with a CRC16. It then
 * runs the integrity and dependency checks. Once the sequence inside try is reached, the finally
 * block ends the transaction and reopens the normal vehicle, whatever the outcome.
 */
using GALBERA.DataTypes;
using System;
using System.Threading;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.IP24
{
    class HVM_HVM_11043000 : Reprogramming.IP24.BMS_BMS_11043000
    {
        private const string SkvUser = "tester";
        private const uint SkvKey = 0u; // set to the issued access key

        public HVM_HVM_11043000()
        {
            KeyAlgorithm(58);
        }

        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            #region Prog
            // These calls sit outside try, so a failed open returns without the finally block's
            // end, close and reopen.
            MiddleWare.GALBERACloseVehicle();
            GALBERAResult result = MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            if (result.galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            try
            {
                _PrelogFunc();
                Thread.Sleep(500);
                result = MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                // If the transaction cannot start on PROG_VEH, the link is moved to Vehicle and
                // the start is tried once more; only a second failure is reported.
                if (result.galberaResult != 0)
                {
                    MiddleWare.GALBERACloseVehicle();
                    MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                    result = MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                }
                if (result.galberaResult != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                // Waits five seconds after the transaction opens, then sends the session request
                // 1002 twice, 500 ms apart; neither reply is checked.
                Thread.Sleep(5000);
                string request = "1002";
                MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                Thread.Sleep(500);
                MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                Thread.Sleep(500);
                // Passes the seed and key requests, m_keyAlgorithm and the fixed user and key to
                // the middleware for security access. On failure it waits 15 seconds and tries
                // once more; a second failure reports status 160.
                result = MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, SkvUser, SkvKey, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm);
                if (result.galberaResult != 0)
                {
                    Thread.Sleep(15000);
                    result = MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, SkvUser, SkvKey, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm);
                }
                if (result.galberaResult != 0)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }
                // Any nonzero code from DownloadStart (-3, -4, -5, -6, -8 or -9) is reported as
                // the same communication failure, so the specific code is not passed on.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                _PostWriteReprData();

                DownloadFinished();
                return;
            }
            catch (Exception)
            {
                // Any exception thrown in the sequence, such as a Substring error on a short block
                // address, ends as this status.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs on every exit from try, including success, so the ECU transaction is ended
                // and the link is put back on Vehicle.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                //Close & Open CANBox to make it works
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
            #endregion
        }

        /// <summary>
        /// Returns 0 on success or a negative code for the stage that failed: -3 erase, -4 download
        /// request, -5 transfer, -6 transfer exit, -8 integrity check, -9 dependency check.
        /// hasTransferredLength counts payload bytes across every block and file and is used for
        /// progress.
        /// </summary>
        public virtual int DownloadStart()
        {
            Thread.Sleep(250);
            bool isReady = true;
            int hasTransferredLength = 0;
            int i = 0;
            foreach (FlashHexFile ihex in m_lstFlashFiles)
            {
                // Erase receives the file's position in m_lstFlashFiles; a nonzero result stops
                // before any of that file's blocks are sent and ends as -3.
                if (Erase(i++) != 0)
                {
                    isReady = false;
                    break;
                }
                foreach (int key in ihex.getBlocks().Keys)
                {
                    // Address and Length must each hold at least eight hex characters, and only
                    // the first eight are sent. A reply of 0 ends the download with -4.
                    int maxNumberOfBlockLength = SendDownloadRequest(ihex.getBlocks()[key].Address.Substring(0, 8), ihex.getBlocks()[key].Length.Substring(0, 8));
                    if (maxNumberOfBlockLength == 0)
                    {
                        return -4;
                    }
                    // The frame size is the ECU's limit capped by m_maxTransferSize, then widened
                    // by m_BufferOffset.
                    maxNumberOfBlockLength = Math.Min(maxNumberOfBlockLength, m_maxTransferSize);
                    maxNumberOfBlockLength = maxNumberOfBlockLength + m_BufferOffset;
                    int offset = 0;
                    string sTransferData = "";
                    int blockSequenceCounter = 0;
                    int lastBlockCounter = 0;
                    // Data is a hex string with two characters per byte, so offset counts bytes
                    // and offset * 2 indexes the string. The loop ends through the break once no
                    // whole byte is left.
                    while (offset * 2 <= ihex.getBlocks()[key].Data.Length)
                    {
                        int singleTransferLength = Math.Min((ihex.getBlocks()[key].Data.Length - offset * 2) / 2, maxNumberOfBlockLength);
                        if (singleTransferLength <= 0)
                        {
                            break;
                        }
                        // Frames shorter than the cap and longer than two bytes go out two bytes short,
                        // and a later, smaller frame gets the two bytes back. E.g. cap 256 and 300 bytes
                        // send 256, 42 and then 2.
                        if (singleTransferLength < m_maxTransferSize && singleTransferLength > 2)
                        {
                            singleTransferLength = singleTransferLength - 2;
                            // lastBlockCounter keeps the length of the first shortened frame; a
                            // later shortened frame smaller than that goes out at full size.
                            if (lastBlockCounter == 0)
                            {
                                lastBlockCounter = singleTransferLength;
                            }
                            if (singleTransferLength < lastBlockCounter && lastBlockCounter != 0)
                            {
                                singleTransferLength = singleTransferLength + 2;
                            }
                        }
                        blockSequenceCounter++;
                        // Each frame is 36, then the counter as two hex digits, then the payload.
                        // The counter restarts at 01 for each block and wraps from FF to 00, so
                        // the 256th frame carries 00.
                        sTransferData = string.Format("36{0:X2}{1}", blockSequenceCounter % 256, ihex.getBlocks()[key].Data.Substring(offset * 2, singleTransferLength * 2));
                        if (!SendTransferData(sTransferData, hasTransferredLength))
                        {
                            return -5;
                        }
                        hasTransferredLength += singleTransferLength;
                        offset += singleTransferLength;
                    }
                    // The CRC16 runs over the block's Data string with start value 0xFFFF and goes
                    // to SendTransExit together with the running byte count.
                    ushort checkSum = CRC16_CCITT.CRC16(ihex.getBlocks()[key].Data, 0xffff);
                    if (!SendTransExit(hasTransferredLength, checkSum))
                    {
                        return -6;
                    }
                }
                if (!isReady)
                {
                    break;
                }
            }
            if (!isReady)
            {
                return -3;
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
    }
}
