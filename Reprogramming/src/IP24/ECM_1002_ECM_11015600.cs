/*
 * Reprograms an ECU with the NewDownload1 flow, replacing its erase, integrity-check and
 * transfer-exit steps. Erase(0) runs routine FF01 once, and later block indexes send nothing.
 * Checka_Programming_Integrity runs routines DFFF and FF01, each needing one exact reply, and then
 * reads four identifiers whose replies are discarded. SendTransExit sends 3701 and accepts any
 * reply starting with 77.
 */
using System;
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
    class ECM_1002_ECM_11015600 : NewDownload1
    {
        public ECM_1002_ECM_11015600()
        {
            KeyAlgorithm(0x03);
            this.m_ipkFamily = "IPK_1002";
            this.m_ipkName = "IPK_11016400";
            this.m_odoRequest = "22B101";
            this.m_odoResponse = "62B101";
        }

        protected override bool Checka_Programming_Integrity()
        {
            int galberaResult, error_code;
            string requestStr = "3101DFFF";
            GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            galberaResult = hexaRes.galberaResult;
            // The reply must equal "7101DFFF00" exactly. A different trailing byte or any extra
            // bytes fail the check, which reports the CheckResponseCompletely error code.
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, -1, requestStr, hexaRes.hexaString);
            if (galberaResult != (int)GALBERAErrors.GALBERA_RES_OK || hexaRes.hexaString != "7101DFFF00")
            {
                _ChangeStatus(error_code, 0, "3101DFFF failed", "");
                return false;
            }

            // This routine runs only after the first one passed, and it likewise needs the exact
            // reply "7101FF0100".
            requestStr = "3101FF01";
            hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, -1, requestStr, hexaRes.hexaString);
            if (galberaResult != (int)GALBERAErrors.GALBERA_RES_OK || hexaRes.hexaString != "7101FF0100")
            {
                _ChangeStatus(error_code, 0, "3101FF01 failed", "");
                return false;
            }

            // The replies to these four reads are not inspected, so they cannot fail the check.
            requestStr = ("22AFFC");
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            requestStr = ("22AFFD");
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            requestStr = ("22AFFE");
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            requestStr = ("22AFFF");
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            return true;
        }

        /// <summary>
        /// Only the first call (i == 0) talks to the ECU; a reply not starting with 71 returns -1.
        /// Every other index returns 0 without sending anything.
        /// </summary>
        protected override int Erase(int i)
        {
            if (i == 0)
            {
                string requestStr = "3101FF01";
                GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
                int galberaResult = hexaRes.galberaResult;
                int error_code;
                CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, -1, requestStr, hexaRes.hexaString);
                if (galberaResult != (int)GALBERAErrors.GALBERA_RES_OK || !hexaRes.hexaString.StartsWith("71"))
                {
                    _ChangeStatus(error_code, 0, "Check Programming Status failed", "");
                    return -1;
                }
            }
            return 0;
        }

        /// <summary>
        /// The request carries the parameter 01. Progress is (elapsedFrs + 1) * 100 /
        /// TotalFirmwareLength; for example, elapsedFrs 499 of 1000 gives 50.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int galberaResult, error_code;
            string requestStr = "3701";
            GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, 2, requestStr, hexaRes.hexaString);
            if (hexaRes.galberaResult != (int)GALBERAErrors.GALBERA_RES_OK)
            {
                // A failed result with an empty reply means no ECU answer and reports error code
                // 1. A non-empty reply keeps the parsed code.
                if (hexaRes.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100f * (elapsedFrs + 1) /
                        TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }

                BeginChangeStatus();
                m_Status.error_code = error_code;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }
            // A successful result must still start with 77; otherwise it fails with error code 2.
            if (!hexaRes.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }
            return true;
        }
    }//class
}
