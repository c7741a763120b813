/*
 * Replaces the inherited transfer exit with a 3701 request whose reply must be a 77 answer
 * carrying a 00 routine status; any other outcome records an error status with progress and
 * returns false.
 */
using System;

namespace Reprogramming.AP11
{
    /// <summary>
    /// Body unit variant that sends 3701 for the transfer exit and checks the routine status byte.
    /// </summary>
    class BCM_1003_BCM_11027600 : AP12.BCM_1002_BCM_10020258_PG1002
    {
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int err_code, _nGalberaRes;
            // Only elapsedFrs is used, for progress; checkSum is not read in this method.
            string strSID = "3701";
            GALBERAHexaResult ret = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, strSID, false);

            _nGalberaRes = ret.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref _nGalberaRes, out err_code, 2, strSID, ret.hexaString);
            if (ret.galberaResult != 0)
            {
                if (ret.hexaString.Length == 0)
                {
                    // An empty reply is recorded as error code 1, with description and cause
                    // written inside the same status update.
                    BeginChangeStatus();
                    m_Status.error_code = 1; //communication error
                    m_Status.description = "Transfer data confirm failed.";
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = err_code; //ecu respond an error code
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(ret.hexaString);
                    return false;
                }
            }
            if (!ret.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ProgKeyCode.eXO_ProgCode_ErrTransExitResp;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(ret.hexaString);
                return false;
            }
            //check the result of the programming routine
            string strStatus = ret.hexaString.PadRight(4, '0').Substring(2, 2);
            if (!strStatus.StartsWith("00"))
            {
                BeginChangeStatus();
                m_Status.error_code = 1;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                // Only the status byte, not the full reply, goes to FormatTransExitErrorCode, and
                // the error code is fixed at 1.
                FormatTransExitErrorCode(strStatus);
                return false;
            }
            return true;
        }
    }
}
