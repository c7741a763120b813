/*
 * Base for IP2XMY13 downloads on NewDownload1. The constructor sets the IPK family and name,
 * m_7DFCanEcu and the 22E101/62E101 odometer pair. SendTransExit sends a bare 37, ignores the
 * checksum and accepts only a reply starting with 77.
 */
using System;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using VDS.Utils;
using VDS.Common;
using GALBERA.zLib;




namespace Reprogramming.IP2XMY13
{
    class IP2XMY13Base : NewDownload1 {
        public IP2XMY13Base()
        {
            m_ipkFamily = "IPK";
            m_ipkName = "IPK_11001700";
            m_7DFCanEcu = "GEN_7DF_CANHS614";
            m_odoRequest = "22E101";
            m_odoResponse = "62E101";
        }

        /// <summary>
        /// On failure, progress is (elapsedFrs + 1) * 100 / TotalFirmwareLength. An empty failing
        /// reply counts as a transmission fault. A non-empty one is decoded by
        /// FormatTransExitErrorCode with the error from CheckResponseCompletely.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int error;
            string requestString = "37";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            int galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error, 0x02, requestString, hexaRes.hexaString);

            if (hexaRes.galberaResult != 0)
            {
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
    }
}
