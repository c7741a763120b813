/*
 * Extends IP21MCE's TCU_1002_AMT_10022760_PG1002 with two overrides. The 3701 transfer exit must
 * get a reply starting with 77. The integrity check runs routine DFFF and then FF01. Unlike the
 * SYRINEX override, the transfer exit branches on the result after CheckResponseCompletely. It
 * also records description and cause for an empty reply.
 */
using System;
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.IP2XM2
{
    class TCU_1002_AMT_10022760_PG1002 : Reprogramming.IP21MCE.TCU_1002_AMT_10022760_PG1002
    {

        /// <summary>
        /// checkSum is not used. error starts at 0x02 and is passed both as the default and as the
        /// out target, so the call sets its final value.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            string strRequestTransfExit = "3701";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequestTransfExit);
            int error = 0x02;
            int galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error, error, strRequestTransfExit, hexaRes.hexaString);

            // The test uses galberaResult as CheckResponseCompletely left it. A result that call
            // clears goes on to the 77 test.
            if (galberaResult != 0)
            {
                if (hexaRes.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = (int)ResponseErrorCode.TRANSMISSIONFAILED;
                    m_Status.description = "Transfer data confirm failed.";
                    // Progress is (elapsedFrs + 1) * 100 / TotalFirmwareLength, truncated. For
                    // example, 49 of 100 gives 50.
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = error;
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(hexaRes.hexaString);
                    return false;
                }
            }
            else if (!hexaRes.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ResponseErrorCode.GENERALREJECT;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each routine needs a good result and a reply starting with 71. FF01 is sent only after
        /// DFFF passes. A failure reports the derived error, which defaults to -1, with zero
        /// progress.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            int galberaRet;
            int error;
            string requestString = "3101DFFF";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            galberaRet = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRet, out error, -1, requestString, hexaRes.hexaString);
            if ((galberaRet != 0) || (hexaRes.hexaString.Substring(0, 2) != "71"))
            {
                _ChangeStatus(error, 0, "3101DFFF failed", "");
                return false;
            }
            requestString = "3101FF01";
            hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            galberaRet = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRet, out error, -1, requestString, hexaRes.hexaString);
            if ((galberaRet != 0) || (hexaRes.hexaString.Substring(0, 2) != "71"))
            {
                _ChangeStatus(error, 0, "3101FF01 failed", "");
                return false;
            }
            return true;

        }
    }


}
