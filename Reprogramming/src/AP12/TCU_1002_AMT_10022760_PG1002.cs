/*
 * Replaces only the transfer exit of the inherited AP11 TCU download. SendTransExit sends 37 01
 * and needs a successful middleware result, a reply starting with 77, and 00 as the byte after 77.
 * Each failure fills m_Status with an error code and progress before returning false.
 */
using System;

namespace Reprogramming.AP12
{
    class TCU_1002_AMT_10022760_PG1002 : AP11.TCU_1002_AMT_11006900_PG1002
    {
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int err_code, _nGalberaRes;
            // The 01 after service 37 is sent as request data, and the reply is then read as 77
            // followed by a status byte.
            string strSID = "3701";
            GALBERAHexaResult ret = VDS.Utils.VDSCore.MiddleWare.GALBERAHexa(Rush.Data.DataContainer.Conf.strFamily,
                Rush.Data.DataContainer.Conf.strVariant, strSID, false);
            _nGalberaRes = ret.galberaResult;
            VDS.Utils.CheckResponse.CheckResponseCompletely(ref _nGalberaRes, out err_code, 2, strSID, ret.hexaString);
            if (ret.galberaResult != 0)
            {
                // No reply text is reported as communication error 1 with a cause; otherwise
                // err_code from the check is used and the reply is decoded.
                if (ret.hexaString.Length == 0)
                {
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
            //Routine failure reason
            string strReason = ret.hexaString.PadRight(4, '0').Substring(2, 2);
            // strReason is the second reply byte. 7700 passes, while 7701 fails with error 1 and
            // passes 01 to FormatTransExitErrorCode. A bare 77 is padded to 7700 and passes.
            if (!strReason.StartsWith("00"))
            {
                BeginChangeStatus();
                m_Status.error_code = 1;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(strReason);
                return false;
            }

            return true;
        }
    }
}
