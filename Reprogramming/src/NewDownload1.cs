/*
 * Confirms the end of a firmware data transfer by sending request "37" through the middleware,
 * then turns the reply into the download status that status readers poll. Each failing check
 * writes m_Status between BeginChangeStatus and EndChangeStatus, the same mutex GetDownloadStatus
 * takes, and then returns false. Both SendTransExit versions first check the middleware result and
 * then require the reply to start with "77". Only the public override also checks the two digits
 * after "77".
 */
using System;
using VDS.Utils;

namespace Reprogramming
{
    class NewDownload1 : NewDownload
    {
        public NewDownload1()
        {
            // The parameterless SendTransExit overload sends this request.
            m_Request37 = "37";
        }

        /// <summary>
        /// Same check sequence as the base SendTransExit, including the 00 status in the digits
        /// after "77".
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {           
            string request = "37";
            var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);

            int galberaResult = galberaHexaResult.galberaResult;
            // The 2 is the fallback ECU code handed to the check. The non-empty failure branch
            // below reports the resulting nEcuRet.
            CheckResponse.CheckResponseCompletely(ref galberaResult, out int nEcuRet, 2, request, galberaHexaResult.hexaString);

            if (galberaHexaResult.galberaResult != 0)
            {
                // An empty reply means nothing came back, so this branch reports a fixed code 1
                // and a network cause instead of an ECU code.
                if (galberaHexaResult.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data confirm failed.";
                    // Progress counts the current frame as done. For example, elapsedFrs 49 with a
                    // total of 200 gives 100 * 50 / 200 = 25, computed in float and truncated to
                    // an int.
                    m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = nEcuRet;
                    m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(galberaHexaResult.hexaString);
                    return false;
                }
            }

            if (!galberaHexaResult.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                // A reply that does not start with "77" is reported with the fixed code 2 rather
                // than the ECU code.
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(galberaHexaResult.hexaString);
                return false;
            }

            // For "7712" the digits are "12", which fails below with code 1 and passes "12" on to
            // FormatTransExitErrorCode. "7700" passes. A reply shorter than four characters, such
            // as "77", counts as "00" and passes.
            string nServiceId = galberaHexaResult.hexaString.Length >= 4 ? galberaHexaResult.hexaString.Substring(2, 2) : "00";

            if (!nServiceId.StartsWith("00"))
            {
                BeginChangeStatus();
                m_Status.error_code = 1;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(nServiceId);
                return false;
            }
            return true;
        }

        protected bool SendTransExit(int elapsedFrs)
        {
            var galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, m_Request37, false);

            int galberaResult = galberaHexaResult.galberaResult;
            int nEcuRet = 2;
            // nEcuRet starts at 2 and is passed as the fallback code before the response check
            // overwrites it.
            CheckResponse.CheckResponseCompletely(ref galberaResult, out nEcuRet, nEcuRet, m_Request37, galberaHexaResult.hexaString);

            if (galberaResult != 0)
            {
                if (galberaHexaResult.hexaString.Length == 0)
                {
                    // Unlike the override, this path reports through _ChangeStatus, which ends the
                    // transaction and reopens the vehicle before publishing. It also reports
                    // nEcuRet instead of a fixed code.
                    _ChangeStatus(nEcuRet, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength),
                            "Transfer data confirm failed",
                            "Network problem or SAICMW not started.");

                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = nEcuRet;
                    m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(galberaHexaResult.hexaString);
                    return false;
                }
            }

            // This overload accepts any reply starting with "77" without looking at the status
            // byte.
            if (!galberaHexaResult.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                // This overload reports the ECU code from the response check, where the override
                // uses the fixed code 2.
                m_Status.error_code = nEcuRet;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(galberaHexaResult.hexaString);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This variant skips the integrity routine and always reports success.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            return true;
        }

        /// <summary>
        /// This variant skips the dependency routine and always reports success.
        /// </summary>
        protected override bool Check_Programming_Dependency()
        {
            return true;
        }
    }
}
