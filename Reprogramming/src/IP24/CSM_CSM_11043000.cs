/*
 * Reprograms an ECU on top of MBB_MBB_11043000, with seed and key requests 2701/2702 and algorithm
 * 0x5B37. _InnerDownloadProcess stays on the current vehicle, opens a transaction, enters session
 * 1002 and runs Security_Access with one retry before DownloadStart. During the transfer,
 * SendTransferData checks each reply against the request's second byte and updates progress.
 * Check_Programming_Dependency runs routine FF01, sends 1101, and briefly switches to PROG_VEH for
 * a functional write. DownloadFinished sends no reset, because ResetECU here only returns true.
 */
using System;
using System.Threading;
using VDS.Utils.Log;
using VDS.Common;
using VDS.Common.VehicleInfo;
using VDS.Common.FlashHexFile;
using VDS.Reprogramming.Algorithm;
using VDS.Reprogramming;
using VDS.Hex;
using Microsoft.Win32;

using static VDS.Utils.VDSCore;
using VDS.Utils.CommFunc;
using VDS.Utils;

namespace Reprogramming.IP24
{
    class CSM_CSM_11043000 : MBB_MBB_11043000
    {
        public CSM_CSM_11043000()
        {
            KeyAlgorithm(0x5B37);
            m_seedRequest = "2701";
            m_keyRequest = "2702";
        }

        /// <summary>
        /// Sends nothing, so DownloadFinished reports success without a reset request. The only
        /// 1101 in this class is sent from Check_Programming_Dependency.
        /// </summary>
        protected override bool ResetECU()
        {
            return true;
        }

        protected override bool SendTransferData(string tranData, int elapsedFrs)
        {
            int galberaResult, error_code;
            // The expected reply is 76 followed by request characters 2-3; for example, "3605AABB"
            // expects "7605". Any other reply, or a failed result, fails the block.
            string keyStr = ("76" + tranData.Substring(2, 2)).ToUpper();
            string requestStr = tranData;
            GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, 2, requestStr, hexaRes.hexaString);
            if (galberaResult != (int)GALBERAErrors.GALBERA_RES_OK || hexaRes.hexaString != keyStr)
            {
                // An empty reply is a link failure, and progress is reset to 0. Otherwise progress
                // reflects the failed block, and FormatTransferErrorCode works from the reply.
                if (hexaRes.hexaString.Length == 0)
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
                m_Status.error_code = error_code;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransferErrorCode(hexaRes.hexaString);
                return false;
            }

            // Progress counts the bytes sent including this block, minus its two header bytes.
            // With elapsedFrs 0 and a 516-character tranData (258 bytes), that gives 256; with
            // TotalFirmwareLength 1024, the proportion is 25.
            string description = string.Format("Transferring data on {0}{1}",
                (elapsedFrs + tranData.Length / 2 - 2), TotalFirmwareLength);
            BeginChangeStatus();
            m_Status.error_code = 0;
            m_Status.description = description;
            m_Status.cause = "";
            m_Status.propotion = (int)(100f * (elapsedFrs + tranData.Length / 2 - 2) / TotalFirmwareLength);
            EndChangeStatus();
            return true;
        }

        /// <summary>
        /// Does nothing, so the call in _InnerDownloadProcess has no effect. Unlike
        /// BCM_BCM_11003100, no switch to PROG_VEH happens before the transaction.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            return true;
        }

        protected override void _InnerDownloadProcess()
        {
            if (!this.PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            try
            {
                _PrelogFunc();
                Thread.Sleep(500);
                GALBERARes res = MiddleWare.SAICECUBeginTransaction(this.Conf.strFamily, this.Conf.strVariant);
                if (res.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                // The session reply is not checked; Security_Access decides whether the flow goes
                // on.
                string sessionData = "1002";
                MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, sessionData, false);
                if (this.Security_Access().galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    //Und  1.2 If Security Access fails,  Retry(1time) from Und 1.     
                    System.Threading.Thread.Sleep(1000);
                    if (this.Security_Access().galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                }
                if (DownloadStart() != (int)GALBERAErrors.GALBERA_RES_OK)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }
                // _PostWriteReprData runs only after a successful DownloadStart, and its result is
                // ignored.
                this._PostWriteReprData();
                DownloadFinished();
                return;
            }
            catch (Exception ex)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs on every exit, so the transaction is closed and Vehicle reopened even after
                // a failed begin or an exception.
                MiddleWare.SAICECUEndTransaction(this.Conf.strFamily, this.Conf.strVariant);
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        /// <summary>
        /// On success, the method sends 1101 (reply ignored) and ends the ECU transaction, which is
        /// not reopened here. After a 1 s wait it opens PROG_VEH and sends 2EFD0100BF functionally
        /// to GEN_7DF / GEN_7DF_CANHS614 in a separate transaction. It then returns to Vehicle.
        /// </summary>
        protected override bool Check_Programming_Dependency()
        {
            int galberaResult, error_code;
            string requestStr = "3101FF01";

            GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, 2, requestStr, hexaRes.hexaString);
            // A failure returns false before any reset or vehicle switch. An empty reply is
            // reported as a link problem with error code 1.
            if (galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
            {
                if (hexaRes.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Check Programming Dependency failed.";
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = error_code;
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }

            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, "1101", false);
            MiddleWare.SAICECUEndTransaction(this.Conf.strFamily, this.Conf.strVariant);
            System.Threading.Thread.Sleep(1000);
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            MiddleWare.SAICECUBeginTransaction("GEN_7DF", "GEN_7DF_CANHS614");
            MiddleWare.GALBERAHexaFunctional("GEN_7DF", "GEN_7DF_CANHS614", "2EFD0100BF");
            MiddleWare.SAICECUEndTransaction("GEN_7DF", "GEN_7DF_CANHS614");
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            return true;
        }

        protected override int DownloadFinished()
        {
            // ResetECU sends nothing here; the value 105 is then passed as the final progress.
            ResetECU();
            int percent = 105;
            _ChangeStatus(0, percent, "Congratulations! All transferring succeed", "");
            return 0;
        }
    }
}
