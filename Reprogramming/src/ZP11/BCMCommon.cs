/*
 * Flashes a module by switching the middleware to PROG_VEH, opening a transaction and setting the
 * seed-key configuration. It then streams every block of every loaded hex file as a download
 * request, numbered 36 frames of at most 256 bytes, and a transfer exit. _PrelogFunc reads mileage
 * through GetODO and sends 1082 before this, and PreviewSentData uses the same 256-byte frame
 * size. On success the post-write hook runs, status 101 is reported and 1101 is sent. The finally
 * block ends the transaction and reopens Vehicle. BCM_1002_BCM_10020258_PG1002 reuses the whole
 * flow with a post-write step that only returns true.
 */
using System;
using System.Linq;
using VDS.Utils;
using System.Threading;
using VDS.LogComponent;

namespace Reprogramming.ZP11
{
    class BCMCommon : ECUDownloadBase
    {
        /// <summary>
        /// Any exception inside the try is caught and reported as "start communication failed".
        /// That includes the ArgumentOutOfRangeException that Substring(0, 8) throws for an Address
        /// or Length shorter than 8 characters. Every exit from the try then passes through the
        /// finally block.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return ;
            }
            
            // The current vehicle is closed before PROG_VEH is opened, and the finally block
            // reverses this by closing again and reopening Vehicle.
            MiddleWare.GALBERACloseVehicle();
            if( MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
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
                Thread.Sleep( 10000 );
                if (MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0x9).galberaResult != 0)//BCM PG
                {
                    this._ChangeStatus( 160, 0, "Validate seed key failed!");
                    return ;
                }
                Thread.Sleep( 250 );
                bool bContinue = true;
                int elapsedFrs = 0;
                foreach (FlashHexFile file in m_lstFlashFiles)
                {
                    foreach (int blockid in file.getBlocks().Keys)
                    {
                        // The value returned here is used as the largest frame payload in bytes,
                        // and 0 counts as failure for the block.
                        int blockLen = this.SendDownloadRequest(file.getBlocks()[blockid].Address.Substring(0, 8),
                            file.getBlocks()[blockid].Length.Substring(0, 8));
                        if (blockLen == 0)
                        {
                            this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                            return ;
                        }

                        long checkSum = 999;
                        // The cap keeps frames in step with PreviewSentData: a reported size of
                        // 1024 still gives 256-byte frames.
                        blockLen = Math.Min(blockLen, 256);

                        int index = 0;
                        int index_ts = 0;
                        // Data is a hex string with two characters per byte, so index counts bytes
                        // and index * 2 is the character offset. Example: 600 characters (300
                        // bytes) with blockLen 256 give frames of 256 and 44 bytes.
                        while (index * 2 < file.getBlocks()[blockid].Data.Length)
                        {
                            int length = Math.Min((file.getBlocks()[blockid].Data.Length - index * 2) / 2, blockLen);
                            if (length <= 0)
                                break;
                            // index_ts restarts at 1 for each block and is written modulo 256, so
                            // the 256th frame carries 00 and the 257th carries 01.
                            index_ts++;
                            string data = string.Format("36{0:X2}{1}", index_ts % 256,
                                file.getBlocks()[blockid].Data.Substring(index * 2, length * 2));
                            if (!this.SendTransferData(data, elapsedFrs))
                            {
                                this._ChangeStatus(SAICAPIREAD, 0, "start communication failed");
                                return;
                            }
                            // elapsedFrs counts bytes across all files and blocks, and
                            // SendTransferData and SendTransExit receive it for their progress
                            // figures.
                            elapsedFrs += length;
                            index += length;
                        }
                        if (!SendTransExit(elapsedFrs, checkSum))
                        {
                            this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                            return;
                        }
                        
                    }
                    if (!bContinue) break;
                }
                _PostWriteReprData();
                this._ChangeStatus( 0, 101, "Congratulations! All transferring succeed" );
                // 1101 is sent only after the success status, and the 1.5 s pause runs before the
                // finally block ends the transaction.
                MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101", false);
                Thread.Sleep( 1500 );
                return ;
            }
            catch (Exception )
            {
                this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                return ;
            }
            finally
            {
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        
        /// <summary>
        /// If GetODO fails, its error code is reported and false is returned. Otherwise a
        /// transaction is begun and 1082 is sent functionally, and the method returns true whatever
        /// those two calls give back.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            int error_code = -1;
            if (!GetODO("22D974",out error_code))
            {
                _ChangeStatus(error_code, 0 , "Get mileage from IPK failed");
                return false;
            }
            MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            return true;
        }

        /// <summary>
        /// 256 matches the frame cap in _InnerDownloadProcess, so the preview and the frames
        /// actually sent have the same size.
        /// </summary>
        protected override void PreviewSentData(  )
        {
            this._PreviewSentData(256);
        }
    }

    /// <summary>
    /// Runs the BCMCommon flow unchanged, except that its post-write step writes nothing and
    /// reports success.
    /// </summary>
    class BCM_1002_BCM_10020258_PG1002 : BCMCommon
    {
        protected override bool _PostWriteReprData()
        {
            return true;
        }
    }
}
