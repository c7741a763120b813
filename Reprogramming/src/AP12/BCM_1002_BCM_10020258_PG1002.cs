/*
 * Flashes this BCM through the GALBERA middleware. _InnerDownloadProcess switches to the PROG_VEH
 * configuration, reads the ODO, runs _PrelogFunc and opens a transaction. It then unlocks security
 * access with requests 2705/2706 and streams every block of every flash file through
 * SendDownloadRequest, SendTransferData and SendTransExit. Each failing step reports through
 * _ChangeStatus and returns.
 */
using System;
using System.Threading;
using GALBERA.DataTypes;
using VDS.Utils;

namespace Reprogramming.AP12
{
    class BCM_1002_BCM_10020258_PG1002 : ECUDownloadBase
    {
        #region Private member functions
        protected override void _InnerDownloadProcess()
        {

            // The return value is not checked, so the download continues even if this step fails.
            PreWriteReprData();
            VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            int m_iDownloadODO;
            // Reads the ODO while PROG_VEH is open; this method does not use the value afterwards.
            GetODO("22E102", out m_iDownloadODO);
            _PrelogFunc();
            if (VDS.Utils.VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                
                return;
            }
            // The early returns above happen before this try, so the finally below does not run
            // for them.
            try
            {
                Thread.Sleep(10000);
                if (VDS.Utils.VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0x09).galberaResult != 0)
                {
                    _ChangeStatus(0xa0, 0, "Validate seed key failed!", "");
                    
                    return;
                }
                Thread.Sleep(250);
                bool bFlag = true;
                // iTotleDownloadPos keeps growing across all blocks and files and serves only as
                // the progress position.
                int iTotleDownloadPos = 0;
                long checksum = 999;//do not care
                foreach (FlashHexFile flashFile in m_lstFlashFiles)
                {
                    foreach (int iBlockIndex in flashFile.getBlocks().Keys)
                    {
                        //request download
                        int iFrameBlock = SendDownloadRequest((flashFile.getBlocks()[iBlockIndex].Address).Substring(0, 8), (flashFile.getBlocks()[iBlockIndex].Length).Substring(0, 8));
                        // SendDownloadRequest receives the first 8 hex digits of the block address
                        // and length. It returns the frame size the ECU allows, and 0 means the
                        // request failed.
                        if (0 == iFrameBlock)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            
                            return;
                        }
                        // Caps each frame's payload at 0x100 bytes, however large a size the ECU
                        // grants.
                        iFrameBlock = Math.Min(iFrameBlock, 0x100);//modified on 2011/7/11

                        //transfer data
                        int nPosOffset = 0;
                        string szTransData;
                        int eft = 0;
                        // nPosOffset counts bytes while Data holds two hex digits per byte, hence
                        // the doubling. For 1000 digits (500 bytes) and a 256-byte frame, the
                        // slices are 256 and then 244, after which 500*2 is no longer below 1000.
                        while (nPosOffset * 2 < flashFile.getBlocks()[iBlockIndex].Data.Length)
                        {
                            int iSliceBlock = Math.Min((flashFile.getBlocks()[iBlockIndex].Data.Length - nPosOffset * 2) / 2, iFrameBlock);
                            if (iSliceBlock <= 0)
                            {
                                break;
                            }
                            eft++;

                            // eft is the per-block sequence counter. It starts at 1, is written as
                            // two hex digits modulo 0x100, and so the 256th frame carries 00.
                            szTransData = string.Format("36{0:X2}{1}", eft % 0x100, flashFile.getBlocks()[iBlockIndex].Data.Substring(nPosOffset * 2, iSliceBlock * 2));
                            if (!SendTransferData(szTransData, iTotleDownloadPos))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                
                                return;
                            }
                            iTotleDownloadPos += iSliceBlock;
                            nPosOffset += iSliceBlock;//change on 2011/07/11 from 626
                        }

                        if (!SendTransExit(iTotleDownloadPos, checksum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            
                            return;
                        }
                    }

                    if (!bFlag) { break; }

                }
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");

                return;
            }
            catch (Exception)
            {
                // Any exception during the transfer is reported with the same status as a
                // communication failure.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                
                return;
            }
            finally
            {
                // Runs after every exit from the try, including the early returns. It ends the
                // transaction and switches the middleware back from PROG_VEH to the Vehicle
                // configuration.
                VDS.Utils.VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDS.Utils.VDSCore.MiddleWare.GALBERACloseVehicle();
                VDS.Utils.VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }

        }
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

		protected override void _ReverseSegments()
		{
		}

		#endregion
    }
}
