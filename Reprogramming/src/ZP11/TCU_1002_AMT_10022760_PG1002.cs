/*
 * Flashes a transmission module. _InnerDownloadProcess switches to PROG_VEH, opens a transaction,
 * waits 15 s and passes its own seed-key configuration to GALBERASetSKVConf. For each block of
 * each hex file it starts routine FF00 and fetches its result, sends a download request with
 * 6-character address and length, streams 36 frames of at most 144 bytes and sends the transfer
 * exit. It then starts routine FF01 and fetches that result. A failure in the FF01 pair stops all
 * remaining work, other failures return at once, and every exit from the try ends the transaction
 * and reopens Vehicle.
 */
using System;
using System.Linq;
using VDS.Utils;
using VDS.LogComponent;
using System.Threading;
using VDS.Event;

namespace Reprogramming.ZP11
{
    class TCU_1002_AMT_10022760_PG1002 : Reprogramming.BP12.TCU_1002_TCU_10016614_PG1002
    {
        /// <summary>
        /// The empty body means nothing is configured at this hook. The seed-key setup for this
        /// class is the GALBERASetSKVConf call in _InnerDownloadProcess.
        /// </summary>
        protected override void SetSKConf()
        {
            
        }
        
        /// <summary>
        /// A failed mileage read is reported but does not stop the flow: 1082 is still sent
        /// functionally and true is returned. No transaction is begun here before the 1082.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            int error_code = -1;
            if (!GetODO("22D974", out error_code))
            {
                this._ChangeStatus( error_code, 0 , "Get mileage from IPK failed");
            }
            MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            return true;
        }

        protected override void PreviewSentData(  )
        {
            // 144 matches the frame cap applied in _InnerDownloadProcess.
            this._PreviewSentData(144);
        }

        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                this._ChangeStatus( -1, 0, "PrelogFunc invoking failed");
                return ;
            }
            MiddleWare.GALBERACloseVehicle();//设置进编程模式，编程时无法读数据
            if (MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
            {
                this._ChangeStatus( -1, 0, "switch vehicle failed");
                return;
            }

            if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                this._ChangeStatus( SAICAPIREAD, 0, "start communication failed");
                return;
            }
            try
            {
                Thread.Sleep( 15000 );
                if (MiddleWare.GALBERASetSKVConf( Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0x6).galberaResult != 0)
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
                        int error_code;
                        int cause;
                        // The request is 3101FF00 and 44, followed by the address and then the
                        // length. Each takes characters 2 to 7 of its string, left-padded with 0
                        // to 8 digits, so 12345678 becomes 00345678. Strings shorter than 8
                        // characters make Substring throw, and the catch reports that as a
                        // communication failure.
                        string request = "3101FF0044" + file.getBlocks()[blockid].Address.Substring(2, 6).PadLeft(8, '0')
                            + file.getBlocks()[blockid].Length.Substring(2, 6).PadLeft(8, '0');
                        GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                        error_code = hexa.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref error_code, out cause, -3, request, hexa.hexaString);

                        // The test reads error_code as CheckResponseCompletely left it through
                        // ref. Progress before any data is 100 / TotalFirmwareLength, which is 0
                        // for any total above 100.
                        if (error_code != 0)
                        {
                            this._ChangeStatus( cause, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), "PreRequest_1 failed");
                            return ;
                        }

                        request = "3103FF0044" + file.getBlocks()[blockid].Address.Substring(2, 6).PadLeft(8, '0')
                            + file.getBlocks()[blockid].Length.Substring(2, 6).PadLeft(8, '0');
                        hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                        error_code = hexa.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref error_code, out cause, -3, request, hexa.hexaString);

                        if (error_code != 0)
                        {
                            this._ChangeStatus( cause, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), "PreRequest_2 failed");
                            return ;
                        }


                        // Unlike the routine requests, the download request receives the same 6
                        // characters without padding.
                        int blockLen = this.SendDownloadRequest(file.getBlocks()[blockid].Address.Substring(2, 6),
                            file.getBlocks()[blockid].Length.Substring(2, 6));
                        if (blockLen == 0)
                        {
                            this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                            return ;
                        }

                        long checkSum = 999;
                        // No 2 is subtracted here, unlike the engine flow, so frames carry the
                        // full 144 bytes.
                        blockLen = Math.Min(blockLen, 144);

                        int index = 0;
                        int index_ts = 0;
                        // A 300-byte block gives frames of 144, 144 and 12 bytes, numbered 01 to
                        // 03. Numbering restarts for each block and wraps from FF to 00.
                        while (index * 2 < file.getBlocks()[blockid].Data.Length)
                        {
                            int length = Math.Min((file.getBlocks()[blockid].Data.Length - index*2)/2, blockLen);
                            if (length <= 0)
                                break;
                            index_ts++;
                            string data = string.Format("36{0:X2}{1}", index_ts % 256,
                                file.getBlocks()[blockid].Data.Substring(index*2, length*2));
                            if (!this.SendTransferData(data, elapsedFrs))
                            {
                                this._ChangeStatus( SAICAPIREAD, 0, "start communication failed");
                                return;
                            }
                            elapsedFrs += length;
                            index += length;
                        }

                        if (!SendTransExit(elapsedFrs, checkSum))
                        {
                            this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                            return ;
                        }
                        // FF01 is started and its result fetched after each block. A failure stops
                        // all remaining blocks and files. The method then reports the failure and
                        // skips the post-write step.
                        request = "3101FF0144" + file.getBlocks()[blockid].Address.Substring(2, 6).PadLeft(8, '0')
                            + file.getBlocks()[blockid].Length.Substring(2, 6).PadLeft(8, '0');
                        hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                        error_code = hexa.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref error_code, out cause, -3, request, hexa.hexaString);
                        if (error_code != 0)
                        {
                            this._ChangeStatus( cause, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), "PostRequest_1 failed");
                            bContinue = false;
                            break;
                        }
                        request = "3103FF0144" + file.getBlocks()[blockid].Address.Substring(2, 6).PadLeft(8, '0')
                            + file.getBlocks()[blockid].Length.Substring(2, 6).PadLeft(8, '0');
                        hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                        error_code = hexa.galberaResult;
                        CheckResponse.CheckResponseCompletely(ref error_code, out cause, -3, request, hexa.hexaString);
                        if (error_code != 0)
                        {
                            this._ChangeStatus( cause, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), "PostRequest_2 failed");
                            bContinue = false;
                            break;
                        }

                    }
                    if (!bContinue) break;
                }
                if (!bContinue)
                    return ;
                // The return value of _PostWriteReprData does not change what follows: status 101
                // is reported next either way.
                this._PostWriteReprData();
                this._ChangeStatus( 0, 101, "Congratulations! All transferring succeed" );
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
    }
}
