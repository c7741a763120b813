/*
 * Flashes the instrument cluster. The pre-write step reads mileage and sends a functional 1082.
 * The download step switches to the programming vehicle, opens a transaction, waits, unlocks
 * security access, and streams each block of each flash file as 36 frames between a download
 * request and a transfer exit. It then writes a fixed F110 record, runs the post-write step and
 * reports success. Once the try is entered, the finally block ends the transaction and reopens the
 * normal vehicle.
 */
using System;
using System.Linq;
using VDS.Utils;

namespace Reprogramming.ZP11
{
    /// <summary>
    /// Instrument-cluster flashing. It uses the shared block loop but has its own key variant, a
    /// longer settle time and a fixed F110 record.
    /// </summary>
    class IPK_1002_IPK_10022322_PG1002 : BCMCommon
    {
        /// <summary>
        /// The 256-byte preview size matches the cap the transfer loop applies to blockLen.
        /// </summary>
        protected override void PreviewSentData(  )
        {
            this._PreviewSentData(256);
        }

        protected override bool _PrelogFunc()
        {
            int error_code = -1;
            // A failed mileage read is only reported. The method still returns true, so the
            // download goes on.
            if (!GetODO("22D974",out error_code))
            {
                this._ChangeStatus(error_code, 0 , "Get mileage from IPK failed");
            }
            // The transaction and the functional 1082 are sent whether or not the mileage read
            // succeeded.
            MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            return true;
        }

        protected override void _InnerDownloadProcess()
        {
            // Nothing has been closed yet at this point, so after this failure the normal vehicle
            // stays open.
            if (!PreWriteReprData())
            {
                this._ChangeStatus( -1, 0, "PrelogFunc invoking failed");
                return ;
            }

            
            MiddleWare.GALBERACloseVehicle();

            // Failures here and at the transaction start return before the try, so the finally
            // block does not reopen the normal vehicle.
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
                // The cluster gets 15 s instead of the 10 s used for the body controller before
                // unlocking.
                System.Threading.Thread.Sleep( 15000 );
                // This is the same 2705/2706 seed and key exchange as the body controller, but
                // with key variant 0xC instead of 0x9.
                if (MiddleWare.GALBERASetSKVConf( Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0xC).galberaResult != 0)
                {
                    this._ChangeStatus( 160, 0, "Validate seed key failed!");
                    return ;
                }
                System.Threading.Thread.Sleep( 250 );
                bool bContinue = true;
                // elapsedFrs counts the data bytes sent across all files and blocks, and it is
                // passed on for progress reporting.
                int elapsedFrs = 0;
                foreach (FlashHexFile file in m_lstFlashFiles)
                {
                    foreach (int blockid in file.getBlocks().Keys)
                    {
                        // Address and length keep only their first 8 hex characters, which is 4
                        // bytes each. A returned length of 0 is treated as failure.
                        int blockLen = this.SendDownloadRequest(file.getBlocks()[blockid].Address.Substring(0, 8),
                            file.getBlocks()[blockid].Length.Substring(0, 8));
                        if (blockLen == 0)
                        {
                            this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                            return ;
                        }

                        // The same fixed value is passed to every transfer exit.
                        long checkSum = 999;
                        blockLen = Math.Min(blockLen, 256);

                        int index = 0;
                        int index_ts = 0;
                        while (index * 2 < file.getBlocks()[blockid].Data.Length)
                        {
                            // Example: 600 hex characters are 300 bytes. With blockLen 256, the
                            // first frame holds 256 bytes and the second holds 44. Then index*2
                            // reaches 600 and the loop ends.
                            int length = Math.Min((file.getBlocks()[blockid].Data.Length - index*2)/2, blockLen);
                            if (length <= 0)
                                break;
                            index_ts++;
                            // index_ts is reset for each block, so the first frame of every block
                            // carries counter 01.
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
                        
                    }
                    if (!bContinue) break;
                }
                // This F110 record is a fixed string, not built from the part number, date or
                // mileage.
                string request = "2EF110151515151500204A9FECC2000000FFFF";
                GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                int error_code = hexa.galberaResult;
                int cause;
                CheckResponse.CheckResponseCompletely(ref error_code, out cause, 5, request, hexa.hexaString);
                // A failed record write is reported and ends the download before the post-write
                // step and the final success status.
                if (error_code != 0 )
                {
                    this._ChangeStatus( cause, 0, "HEX OF 2EF110151515151500204A9FECC2000000FFFF failed" );
                    return ;
                }
                this._PostWriteReprData();

                // Unlike the body-controller flow, no 1101 reset follows the success status.
                this._ChangeStatus( 0, 101, "Congratulations! All transferring succeed" );
                return ;
            }
            catch (Exception )
            {
                // Any exception inside the try gets the same status as a communication failure,
                // and the finally block still runs.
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
