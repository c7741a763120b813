/*
 * Drives TCU reprogramming on top of BCMCommon. _InnerDownloadProcess switches to PROG_VEH and
 * reads the ODO, opens a transaction, sends 1002 and unlocks security access with a seed/key pair
 * chosen by variant. It then sends every block with a UDS 34 request, counted 36 frames and a 37
 * exit. SendDownloadRequest and SendTransExit replace the base versions to build the 34 frame and
 * read the granted frame size.
 */
using System;
using System.Linq;
using System.Threading;
using GALBERA.DataTypes;
using VDS.Utils;

namespace Reprogramming.BP12
{
    class TCU_1002_TCU_10016614_PG1002 : ZP11.BCMCommon
    {
		#region Private member functions
		/// <summary>
		/// Opens a transaction and sends 1082 as a functional request; it ignores both results and
		/// always returns true.
		/// </summary>
		protected override bool _PrelogFunc()
        {
            VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            VDS.Utils.VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            return true;
        }

        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
            GALBERAResult galberaResult = VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            if (galberaResult.galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            int m_iDownloadODO;
            GetODO("22E101", out m_iDownloadODO);
            // For this one vehicle/variant, the ODO is still read on PROG_VEH, but the rest of the
            // download runs on the Vehicle configuration.
            if (Vehicle == "BP13" && Conf.strFamily == "TCU" && Conf.strVariant == "TCU_10043542")
            {
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                galberaResult = VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                if (galberaResult.galberaResult != 0)
                {
                    _ChangeStatus(-1, 0, "switch vehicle failed", "");
                    return;
                }
            }
            try
            {
                if (!_PrelogFunc())
                {
                    _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                    return;
                }
                else
                {
                    galberaResult = VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                    if (galberaResult.galberaResult != 0)
                    {
                        _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                        return;
                    }

                    string hexa = "1002";
                    GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, hexa, false);
                    int galberaRes = res.galberaResult;
                    // The out parameter replaces the ODO value that GetODO stored in
                    // m_iDownloadODO.
                    CheckResponse.CheckResponseCompletely(ref galberaRes, out m_iDownloadODO, 0xFE, hexa, res.hexaString);
                    if (galberaRes != 0)
                    {
                        _ChangeStatus(SAICAPIREAD, 0, "send 1002 command failed", "");
                        return;
                    }
                    Thread.Sleep(10000);
                    

                    // Variant TCU_11000200_PG1002 uses 2701/2702 with algorithm 0x1F; every other
                    // variant uses 2705/2706 with 0x11.
                    if (Conf.strVariant == "TCU_11000200_PG1002")
                    {
                        // added since TBOX firstly add len check for the key 
                        galberaResult = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2701", "2702", 0x1F);
                    }
                    else if (Conf.strVariant == "TCU_10043542")
                    {
                        // added since TBOX firstly add len check for the key 
                        galberaResult = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0x11);
                    }
                    else
                    {
                        galberaResult = VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0x11);
                    }

                    if (galberaResult.galberaResult != 0)
                    {
                        _ChangeStatus(0xa0, 0, "Validate seed key failed!", "");
                        return;
                    }
                    Thread.Sleep(250);
                    bool bFlag = true;
                    int iTotleDownloadPos = 0;
                    foreach (FlashHexFile flashFile in m_lstFlashFiles)
                    {
                        foreach (int iBlockIndex in flashFile.getBlocks().Keys)
                        {
                            //request download
                            int iFrameBlock = SendDownloadRequest((flashFile.getBlocks()[iBlockIndex].Address).Substring(2, 6),
                                (flashFile.getBlocks()[iBlockIndex].Length).Substring(2, 6));
                            if (0 == iFrameBlock)
                            {
                                // SendDownloadRequest gets the address and length without their
                                // first two hex digits, e.g. 00080000 becomes 080000, which fits
                                // the 3-byte fields of its 34 frame.
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");

                                return;
                            }
                            // Caps each frame's payload at 0x100 bytes, matching the size given to
                            // _PreviewSentData.
                            iFrameBlock = Math.Min(iFrameBlock, 0x100);//modified on 2011/7/11

                            //transfer data
                            int nPosOffset = 0;
                            string szTransData;
                            int eft = 0;
                            // Slicing works as in the BCM download: nPosOffset counts bytes and
                            // Data holds two hex digits per byte.
                            while (nPosOffset * 2 < flashFile.getBlocks()[iBlockIndex].Data.Length)
                            {
                                int iSliceBlock = Math.Min((flashFile.getBlocks()[iBlockIndex].Data.Length - nPosOffset * 2) / 2, iFrameBlock);
                                if (iSliceBlock <= 0)
                                {
                                    break;
                                }
                                // The per-block sequence counter starts at 1 and wraps modulo
                                // 0x100, so frame 256 carries 00.
                                eft++;

                                szTransData = string.Format("36{0:X2}{1}", eft % 0x100, flashFile.getBlocks()[iBlockIndex].Data.Substring(nPosOffset * 2, iSliceBlock * 2));
                                Thread.Sleep(10);
                                if (!SendTransferData(szTransData, iTotleDownloadPos))
                                {
                                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                    return;
                                }
                                iTotleDownloadPos += iSliceBlock;
                                nPosOffset += iSliceBlock;//change on 2011/07/11 from 626
                            }

                            //finish download
                            long checksum = 999;
                            if (!SendTransExit(iTotleDownloadPos, checksum))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }
                        }

                        if (!bFlag) { break; }

                    }

                    // The result is ignored, so success is reported even if this step fails.
                    _PostWriteReprData();
                    _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
                    return;
                }
            }
            catch (Exception)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");

                return;
            }
            finally
            {
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        protected override int SendDownloadRequest(string memad, string memsz)
        {
            // Builds 34, data format 00 and address/length format 33, followed by the 3-byte
            // address and 3-byte size, e.g. 340033 080000 010000.
            string szRequest = string.Format("{0}{1}", "340033" +
                memad, memsz);
            szRequest = szRequest.ToUpper();
            int mibenix;
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, szRequest, false);
            int galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0x02, szRequest, res.hexaString);
            if (galberaRes != 0)
            {
                if (!res.hexaString.Any())
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = mibenix;
                    m_Status.propotion = 0;
                    EndChangeStatus();
                    FormatDownloadErrorCode(res.hexaString);
                }
                // Returning 0 marks failure, since _InnerDownloadProcess treats 0 as a refused
                // request.
                return 0;
            }
            string szResponse = res.hexaString;
            if (!(szResponse.StartsWith("74")))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(res.hexaString);
                return 0;
            }
            // The first hex digit after 74 gives how many bytes the size takes. For 74200402, that
            // is 2 bytes, 0402, so 1026 is returned and the caller caps it to 0x100.
            int nLengthBytes = Convert.ToInt32(szResponse.Substring(2, 1), 16);
            return Convert.ToInt32(szResponse.Substring(4, 2 * nLengthBytes), 16);
        }
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int mibenix;
            string hexa = "37";
            GALBERAHexaResult res = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, hexa, false);
            int galberaRes = res.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out mibenix, 0x02, hexa, res.hexaString);
            if (res.galberaResult != 0)
            {
                if (!res.hexaString.Any())
                {
                    _ChangeStatus(0x1, (int)(100.0F * (elapsedFrs + 1) / TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = mibenix;
                    m_Status.propotion = (int)(100.0F * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(res.hexaString);
                    return false;
                }
            }
            // A response that passes the check still has to start with 77; otherwise error code 2
            // is set.
            if (!res.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100.0F * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(res.hexaString);
                return false;
            }
            return true;
        }
		protected override void _ReverseSegments()
		{
		}

        protected override void PreviewSentData()
        {
            // Previews with the same 0x100 frame size that _InnerDownloadProcess uses.
            _PreviewSentData(0x100);
        }

        #endregion
    }
}
