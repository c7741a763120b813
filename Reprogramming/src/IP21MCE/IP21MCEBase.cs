/*
 * Sets this platform's shared defaults for the instrument cluster, functional address and odometer
 * read, and replaces the transfer-exit step. SendTransExit sends service 37 and runs the shared
 * response check on a copy of the result code. A failure is reported through the status fields in
 * one of three ways: no reply at all, a failed exchange carrying the checked code, or a reply that
 * does not begin with 77. The checkSum argument is not used.
 */
using System;
using VDS.Utils.Type;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.IP21MCE
{
    /// <summary>
    /// Shared setup for this platform: cluster name, functional address and the odometer request
    /// pair.
    /// </summary>
    class IP21MCEBase : NewDownload1
    {
        public IP21MCEBase()
            : base()
        {
            m_ipkFamily = "IPK";
            m_ipkName = "IPK_11000300";
            m_7DFCanEcu = "GEN_7DF_CANHS614";
            //---------------------------------------
            m_odoRequest = "22B102";
            // The expected reply prefix is the request's service byte 22 plus 40, followed by the
            // same identifier.
            m_odoResponse = "62B102";
        }
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            string strCmd = "37";
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);
            // The value 2 is passed as the default error code; the out parameter then overwrites
            // it.
            int nPreOrCur = 2;
            int galberaRes = result.galberaResult;
            
            CheckResponse.CheckResponseCompletely(ref galberaRes, out nPreOrCur, nPreOrCur, strCmd,
                                                 result.hexaString);
            // Unlike the engine override, this tests the result code after the response check.
            if (galberaRes != (int)ExecResult.GALBERA_SUCCESS)
            {
                // An empty reply means nothing arrived, so a not-received error with a network
                // cause is reported instead of a decoded code.
                if (result.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = (int)ErrorCodes.RESPONSE_NOT_RECEIVED;
                    m_Status.description = ErroCodeDesciption.CONFIRM_FAILED;
                    // Progress counts the bytes sent plus one against the firmware size; for
                    // example, 1999 of 8000 gives (int)(100 * 2000 / 8000) = 25.
                    m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = nPreOrCur;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            // A successful exchange without the 77 prefix is treated as a wrong response, not
            // accepted.
            if (!result.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ErrorCodes.WRONG_NEGATIVE_RESPONSE;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            return true;
        }
    }
}
