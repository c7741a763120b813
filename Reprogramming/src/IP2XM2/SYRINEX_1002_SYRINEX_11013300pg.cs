/*
 * Extends IP21MCE's SYRINEX_SYRINEX_11000100 with two overrides. SendTransExit sends 3701 and
 * needs a reply beginning 77. Checka_Programming_Integrity runs routine DFFF and then FF01 and
 * stops at the first one whose reply isn't positive.
 */
using System;
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.IP2XM2
{
    class SYRINEX_1002_SYRINEX_11013300pg:Reprogramming.IP21MCE.SYRINEX_SYRINEX_11000100
    {

        /// <summary>
        /// checkSum is unused. On failure, progress is (elapsedFrs + 1) * 100 /
        /// TotalFirmwareLength, truncated. For example, 9 of 200 frames gives 5.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int error;
            string requestString = "3701";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            int galberaResult = hexaRes.galberaResult;
            // 0x02 is the default error code. The branches test hexaRes.galberaResult, not the ref
            // value this call may rewrite.
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error, 0x02, requestString, hexaRes.hexaString);

            if (hexaRes.galberaResult != 0)
            {
                // A failure with an empty reply is reported as a transmission problem. Other
                // failing replies go through FormatTransExitErrorCode.
                if (hexaRes.hexaString.Length == 0)
                {
                    _ChangeStatus((int)ResponseErrorCode.TRANSMISSIONFAILED, (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength), "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = error;
                    m_Status.propotion = (int)(100.0f * ((elapsedFrs + 1)) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(hexaRes.hexaString);
                    return false;
                }
            }
            else if (!hexaRes.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ResponseErrorCode.GENERALREJECT;
                m_Status.propotion = (int)(100.0f * ((elapsedFrs + 1)) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);

                return false;
            }

            return true;
        }

        /// <summary>
        /// Both routines must pass. Each failure reports the code CheckResponseCompletely derived,
        /// which defaults to -1, with zero progress.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            int galberaRet;
            int error;
            string requestString = "3101DFFF";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            galberaRet = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRet, out error, -1, requestString, hexaRes.hexaString);
            // Because || short-circuits, the reply is only checked for a leading 71 when the
            // result code is 0.
            if ((galberaRet != 0) || (hexaRes.hexaString.Substring(0, 2) != "71"))
            {
                _ChangeStatus(error, 0, "3101DFFF failed", "");
                return false;
            }
            // FF01 is sent only after DFFF has passed.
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
