/*
 * Writes the same firmware once for each entry of MBBAddress (eight passes), with its own erase,
 * transfer, security-access and finishing steps. _InnerDownloadProcess first runs _PrelogFunc's
 * fixed set of preparatory requests. Each pass then opens a special transaction, requests the
 * programming session, unlocks with Security_Access and calls DownloadStart. DownloadStart erases
 * the whole flash span, streams every block as 36 frames, ends each block with 37 and then runs
 * Check_Programming_Dependency, which sends 1101 and then that pass's MBBAddress entry on the _SP
 * variant. ecuOrder is the pass index shared by the progress formulas, DownloadFinished and the
 * dependency step.
 */
using MBBFlash.Responses;
using MBBFlash;
using System;
using System.Linq;
using GALBERA.DataTypes;
using VDS.Utils;
using static VDS.Utils.VDSCore;
using System.Threading;

namespace Reprogramming.IP24
{
    class MBB_MBB_11043000 : IP24CommonDownload
    {
        /// <summary>
        /// Zero-based index of the current pass into MBBAddress; set by _InnerDownloadProcess and
        /// read by the progress formulas and Check_Programming_Dependency.
        /// </summary>
        private int ecuOrder;
        /// <summary>
        /// Start address and span of the erase request, worked out by Erase over all blocks of all
        /// files.
        /// </summary>
        private long forCheckStart;
        private long forCheckLength;

        /// <summary>
        /// One entry per pass. The loop count, the progress denominators and the request sent after
        /// each pass all come from this array, so its length sets how many times the firmware is
        /// written.
        /// </summary>
        private string[] MBBAddress = { "2EFD000007", "2EFD000000", "2EFD000003", "2EFD000004", "2EFD000005", "2EFD000002", "2EFD000001", "2EFD000006" };

        /// <summary>
        /// Security_Access sends the seed request 2701 and the key request 2702; 37 closes each
        /// block transfer.
        /// </summary>
        public MBB_MBB_11043000()
        {
            m_Request37 = "37";
            KeyAlgorithm(12901);

            m_seedRequest = "2701";
            m_keyRequest = "2702";
        }

        /// <summary>
        /// Reports success without any request, as do GetNCRRefNumber, _PostWriteReprData, ResetECU
        /// and Checka_Programming_Integrity below.
        /// </summary>
        protected override bool GetODO(string psRQ, String pResponse)
        {
            return true;
        }

        protected override bool GetNCRRefNumber()
        {
            return true;
        }

        protected override bool _PostWriteReprData()
        {
            return true;
        }
        
        /// <summary>
        /// Sends 37 and accepts a reply that starts with 77. Progress spreads over all passes as
        /// 100 * (elapsedFrs + TotalFirmwareLength * ecuOrder) / TotalFirmwareLength / 8, so on
        /// pass 2 with half the firmware sent it reads 31.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, m_Request37, false);
            int galberaResult;
            int errorCode;
            galberaResult = hexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out errorCode, 2, m_Request37, hexaResult.hexaString);
            if (hexaResult.galberaResult != 0)
            {
                //if hexaResult is null, galberaResult will be 0, so notice the network
                if (hexaResult.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100f * (elapsedFrs + TotalFirmwareLength * ecuOrder) / TotalFirmwareLength / MBBAddress.Length), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    this.BeginChangeStatus();
                    this.m_Status.error_code = errorCode;
                    this.m_Status.propotion = (int)(100f * (elapsedFrs + TotalFirmwareLength * ecuOrder) / TotalFirmwareLength / MBBAddress.Length);
                    this.EndChangeStatus();
                    FormatTransExitErrorCode(hexaResult.hexaString);
                    return false;
                }
            }

            if (!hexaResult.hexaString.StartsWith("77"))
            {
                this.BeginChangeStatus();
                this.m_Status.error_code = 2;
                this.m_Status.propotion = (int)(100f * (elapsedFrs + TotalFirmwareLength * ecuOrder) / TotalFirmwareLength / MBBAddress.Length);
                this.EndChangeStatus();
                FormatTransExitErrorCode(hexaResult.hexaString);
                return false;
            }
            // The four hex characters after 77 are read as the ECU's checksum, and a reply shorter
            // than six characters throws here. A mismatch with checkSum is only written to the
            // console; the method returns true either way.
            Int32 checkSum0 = Convert.ToInt32(hexaResult.hexaString.Substring(2, 2 * 2), 16);
            if (checkSum != checkSum0)
            {
                Console.WriteLine("SendTransExit 77" + checkSum.ToString("X2"));
                return true;
            }
            return true;
        }

        /// <summary>
        /// Erases only on the call for the first file, with one 3101FF00 request covering every
        /// block of every file from the first block's address to the end of the last block visited.
        /// For example, blocks at 00010000 with length 00000200 and at 00020000 with length
        /// 00000100 give start 00010000 and length 00010100. Calls for later files return 0 without
        /// a request.
        /// </summary>
        protected override int Erase(int i)
        {
            if (i == 0)
            {
                foreach (FlashHexFile ihex in m_lstFlashFiles)
                {
                    foreach (int key in ihex.getBlocks().Keys)
                    {
                        Int64 startAddress = Convert.ToInt32(ihex.getBlocks()[key].Address, 16);
                        Int64 stopAddress = Convert.ToInt32(ihex.getBlocks()[key].Length, 16);

                        // forCheckStart is a field, so later passes keep the first pass's value.
                        // An address of 0 counts as unset and is replaced by the next block's
                        // address.
                        if (forCheckStart == 0)
                            forCheckStart = startAddress;

                        forCheckLength = startAddress + stopAddress - forCheckStart;
                    }
                }
                string request = $"3101FF00{forCheckStart:X8}{forCheckLength:X8}";
                GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                int galberaResult;
                int errorCode;
                galberaResult = hexaResult.galberaResult;
                CheckResponse.CheckResponseCompletely(ref galberaResult, out errorCode, -1, request, hexaResult.hexaString);
                if (galberaResult != 0 || !hexaResult.hexaString.StartsWith("71"))
                {
                    _ChangeStatus(errorCode, 0, "clear memory failed", "");
                    return -1;
                }
            }
            return 0;
        }

        #region chanin

        /// <summary>
        /// Sends two requests to the BMS_99999999 variant, then switches to PROG_VEH and sends six
        /// functional requests through GEN_7DF, in this fixed order. No reply is checked and the
        /// method always returns true. It leaves the link on Vehicle, where the download
        /// transactions then run.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            MiddleWare.SAICECUBeginTransaction("BMS", "BMS_99999999");
            Thread.Sleep(1000);
            MiddleWare.GALBERAHexa("BMS", "BMS_99999999", "1003", false);
            MiddleWare.GALBERAHexa("BMS", "BMS_99999999", "280301", false);
            MiddleWare.SAICECUEndTransaction("BMS", "BMS_99999999");
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);

            MiddleWare.SAICECUBeginTransaction("GEN_7DF", "GEN_7DF_CANHS614");
            MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "1083");
            MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "8582");
            MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "288301");
            MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "3181F0F1");
            MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "3181F0F0");
            MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "1082");
            MiddleWare.SAICECUEndTransaction("GEN_7DF", "GEN_7DF_CANHS614");
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(Vehicle, 1);

            return true;
        }

        /// <summary>
        /// Each loop pass programs one MBBAddress entry. Any failure sets the status and breaks
        /// out, leaving ecuOrder at the failed pass; the method then returns normally, and finally
        /// ends the special transaction and reopens Vehicle.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            #region Prog
            try
            {
                _PrelogFunc();

                // Reset before the loop so that progress and MBBAddress indexing start at the
                // first entry.
                ecuOrder = 0;
                while(ecuOrder < MBBAddress.Length)
                {
                    Thread.Sleep(500);
                    // Opened once per pass; Check_Programming_Dependency ends it in mid-pass, so
                    // the next pass opens it again.
                    GALBERAResult result = MiddleWare.SAICECUBeginTransactionSpecial(Conf.strFamily, Conf.strVariant, Conf.strVariant, null);
                    if (result.galberaResult != 0)
                    {
                        _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                        break;
                    }

                    string request = "1002";
                    // The session reply is stored but not checked.
                    GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                    // Security_Access is tried twice, one second apart; only a second failure
                    // reports status 160.
                    if (Security_Access().galberaResult != 0)
                    {
                        Thread.Sleep(1000);
                        if (Security_Access().galberaResult != 0)
                        {
                            _ChangeStatus(160, 0, "Validate seed key failed!", "");
                            break;
                        }
                    }

                    if (DownloadStart() != 0)
                    {
                        _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                        break;
                    }

                    _PostWriteReprData();

                    DownloadFinished();

                    ecuOrder++;
                }
                return;
            }
            catch (Exception)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                MiddleWare.SAICECUEndTransactionSpecial(Conf.strFamily, Conf.strVariant, Conf.strVariant);
                //Close & Open CANBox to make it works
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
            #endregion
        }

        /// <summary>
        /// Progress after a pass is 100 * (ecuOrder + 1) / 8 in integer arithmetic, so it is 50
        /// after the fourth pass (ecuOrder 3); the last pass reports 105 instead.
        /// </summary>
        protected override int DownloadFinished()
        {
            ResetECU();
            int proportion = 100 * (ecuOrder + 1) / MBBAddress.Length;
            if (ecuOrder >= MBBAddress.Length - 1)
            {
                proportion = 105;
            }
            _ChangeStatus(0, proportion, "Congratulations! All transferring succeed", "");
            return 0;
        }

        protected override bool ResetECU()
        {
            return true;
        }

        protected override bool Checka_Programming_Integrity()
        {
            return true;
        }

        /// <summary>
        /// Runs the 3101FF01 routine; on success it sends 1101 without checking the reply, waits a
        /// second and moves onto the _SP variant to send this pass's MBBAddress entry. It returns
        /// false when the routine, the _SP open or the _SP request fails. An exception during the
        /// _SP exchange is logged, and the method still returns true.
        /// </summary>
        protected override bool Check_Programming_Dependency()
        {
            int galberaResult;
            int errorCode;
            string request = "3101FF01";
            GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            galberaResult = hexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out errorCode, 2, request, hexaResult.hexaString);
            if (galberaResult != 0)
            {
                // An empty reply is reported as a network fault. Other ones go through the
                // error-code formatter.
                if (hexaResult.hexaString.Length == 0)
                {
                    //Network and ECU's problem, should be handled differently in production.
                    this.BeginChangeStatus();
                    this.m_Status.error_code = 1;
                    this.m_Status.description = "Check Programming Dependency failed.";
                    this.m_Status.cause = "Network problem or SAICMW not started.";
                    this.EndChangeStatus();
                    return false;
                }
                else
                {
                    this.BeginChangeStatus();
                    this.m_Status.error_code = errorCode;
                    this.EndChangeStatus();
                    FormatTransExitErrorCode(hexaResult.hexaString);
                    return false;
                }
            }
            //if flash done send 0x1101 to restart the ecu to fbl mode, do not wait
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101", false);
            Thread.Sleep(1000);
            
            // The normal special transaction is ended here so that the _SP one can open. Each _SP
            // outcome ends its own transaction, except when the open itself fails.
            MiddleWare.SAICECUEndTransactionSpecial(Conf.strFamily, Conf.strVariant, Conf.strVariant);
            try
            {
                if(MiddleWare.SAICECUBeginTransactionSpecial(Conf.strFamily, Conf.strVariant, Conf.strVariant + "_SP", MBBAddress[ecuOrder]).galberaResult != 0)
                {
                    Log.AppendLine();
                    Log.Append("MBB_MBB_11043000 Check_Programming_Dependency Start Communication Failed");
                    return false;
                }
                else if (MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant + "_SP", MBBAddress[ecuOrder], false).galberaResult != 0)
                {
                    Log.AppendLine();
                    Log.Append("MBB_MBB_11043000 Check_Programming_Dependency GALBERAHexaWithoutResponse Exception");
                    MiddleWare.SAICECUEndTransactionSpecial(Conf.strFamily, Conf.strVariant, Conf.strVariant + "_SP");
                    return false;
                }
                else
                {
                    MiddleWare.SAICECUEndTransactionSpecial(Conf.strFamily, Conf.strVariant, Conf.strVariant + "_SP");
                }
            }
            catch (Exception)
            {
                Log.AppendLine();
                Log.Append("MBB_MBB_11043000 Check_Programming_Dependency GALBERAHexaWithoutResponse Exception");
                MiddleWare.SAICECUEndTransactionSpecial(Conf.strFamily, Conf.strVariant, Conf.strVariant + "_SP");
            }
            // Written straight into m_Status, without BeginChangeStatus, as 100 * (ecuOrder + 1) /
            // 8.
            m_Status.propotion = 100 * (ecuOrder + 1) / MBBAddress.Length;
            return true;
        }

        /// <summary>
        /// Requests a seed and, unless the seed bytes are all zero, answers with a key computed by
        /// SecurityCRC16 from the seed and m_keyAlgorithm, sent as access type 2. Only middleware
        /// errors are returned as failure; the content of the key reply is not examined.
        /// </summary>
        public GALBERAResult Security_Access()
        {
            GALBERAResult result = new GALBERAResult();
            GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, m_seedRequest, false);

            if (hexaResult.galberaResult != 0)
            {
                result.galberaResult = hexaResult.galberaResult;
                result.message = hexaResult.message;
                return result;
            }
            byte[] receiveByte = MWStub.GalberaMW.ToByteArray(hexaResult.hexaString);
            // A reply longer than two bytes whose bytes from index 2 onward are all zero needs no
            // key, so 67010000 returns success without a key request. Replies of two bytes or
            // fewer go on to parsing.
            if (receiveByte.Length > 2)
            {
                bool isSingleStep = true;
                for (int i = 2; i < receiveByte.Length; i++)
                {
                    if (receiveByte[i] != 0)
                    {
                        isSingleStep = false;
                        break;
                    }
                }
                if (isSingleStep)
                {
                    return result;
                }
            }
            SecurityAccessResponse securityResp = new SecurityAccessResponse(receiveByte);
            SecurityAccess secureAccess = new SecurityAccess();
            secureAccess.setAccessType(2);
            secureAccess.setKey(SecurityCRC.SecurityCRC16(securityResp.getSeed(), m_keyAlgorithm));
            byte[] keyRequest = secureAccess.toSend();
            string keyRequestHex = "";
            // Builds the request as uppercase hex, two digits per byte.
            foreach (byte by in keyRequest)
            {
                keyRequestHex += by.ToString("X2");
            }
            hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, keyRequestHex, false);
            if (hexaResult.galberaResult != 0)
            {
                result.galberaResult = hexaResult.galberaResult;
                result.message = hexaResult.message;
                return result;
            }
            return result;
        }

        /// <summary>
        /// Same stages and return codes as the inherited DownloadStart, but two bytes come off the
        /// ECU's block length, and every frame is sent at full size up to that cap, with no
        /// shortened frames.
        /// </summary>
        public override int DownloadStart()
        {
            bool isReady = true;
            int hasTransferredLength = 0;
            int i = 0;
            foreach (FlashHexFile ihex in m_lstFlashFiles)
            {
                if (Erase(i++) != 0)
                {
                    isReady = false;
                    break;
                }
                foreach (int key in ihex.getBlocks().Keys)
                {
                    int maxNumberOfBlockLength = SendDownloadRequest(ihex.getBlocks()[key].Address.Substring(0, 8), ihex.getBlocks()[key].Length.Substring(0, 8));
                    // Leaves room for the 36 byte and the counter before m_maxTransferSize and
                    // m_BufferOffset apply; a reported length of 258 allows 256 payload bytes per
                    // frame.
                    maxNumberOfBlockLength -= 2;
                    if (maxNumberOfBlockLength == 0)
                    {
                        return -4;
                    }
                    maxNumberOfBlockLength = Math.Min(maxNumberOfBlockLength, m_maxTransferSize);
                    maxNumberOfBlockLength = maxNumberOfBlockLength + m_BufferOffset;
                    int offset = 0;
                    string sTransferData = "";
                    int blockSequenceCounter = 0;
                    while (offset * 2 <= ihex.getBlocks()[key].Data.Length)
                    {
                        int singleTransferLength = Math.Min((ihex.getBlocks()[key].Data.Length - offset * 2) / 2, maxNumberOfBlockLength);
                        if (singleTransferLength <= 0)
                        {
                            break;
                        }
                        blockSequenceCounter++;
                        sTransferData = string.Format("36{0:X2}{1}", blockSequenceCounter % 256, ihex.getBlocks()[key].Data.Substring(offset * 2, singleTransferLength * 2));
                        if (!SendTransferData(sTransferData, hasTransferredLength))
                        {
                            return -5;
                        }
                        hasTransferredLength += singleTransferLength;
                        offset += singleTransferLength;
                    }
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

        /// <summary>
        /// Sends one 36 frame and treats an empty reply as a network fault with zero progress. On
        /// success the payload is the frame's byte length minus two (36 and the counter), and
        /// progress is 100 * (elapsedFrs + ecuOrder * TotalFirmwareLength + payload) / (8 *
        /// TotalFirmwareLength). For example, pass 0, nothing sent yet, a 256-byte payload and 1024
        /// total bytes give 3.
        /// </summary>
        protected override bool SendTransferData(string tranData, int elapsedFrs)
        {
            string expectedReply = "7601";
            string request = tranData;
            int galberaResult;
            int errorCode;
            GALBERAHexaResult hexResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            galberaResult = hexResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out errorCode, 2, request, hexResult.hexaString);
            if (galberaResult != 0 || (hexResult.hexaString != expectedReply))
            {
                //if hexaResult is null, galberaResult will be 0, so notice the network
                if (hexResult.hexaString.Length == 0)
                {
                    this.BeginChangeStatus();
                    this.m_Status.error_code = 1;
                    this.m_Status.description = "Transfer data failed.";
                    this.m_Status.propotion = 0;
                    this.m_Status.cause = "Network problem or SAICMW not started.";
                    this.EndChangeStatus();
                    return false;
                }
                this.BeginChangeStatus();
                this.m_Status.error_code = errorCode;
                // On a rejected frame the progress leaves out this frame's payload.
                this.m_Status.propotion = (int)(100f * (elapsedFrs + ecuOrder * TotalFirmwareLength - 2L) / (MBBAddress.Length * TotalFirmwareLength));
                this.EndChangeStatus();
                FormatTransferErrorCode(hexResult.hexaString);
                return false;
            }
            string progressText = string.Format("Transferring data on {0}{1}", elapsedFrs + tranData.Length / 2 - 2, TotalFirmwareLength);
            this.BeginChangeStatus();
            this.m_Status.error_code = 0;
            this.m_Status.description = progressText;
            this.m_Status.cause = "";
            this.m_Status.propotion = (int)(100f * (elapsedFrs + ecuOrder * TotalFirmwareLength + tranData.Length / 2 - 2L) / (MBBAddress.Length * TotalFirmwareLength));
            this.EndChangeStatus();
            return true;
        }

        #endregion chanin
    }
}
