/*
 * Adds the settings and overrides for IPK_11015600: the odometer via B102, key algorithm 66 and
 * transfer exit request 3701. SendTransExit accepts a 77 reply only when the byte after it is 01.
 * _PrelogFunc puts BCM_11000200 into session 1002 before switching to PROG_VEH and reading the
 * odometer. GetNCRRefNumber fills m_strNCFRef from the reply to m_NCRNumRequest.
 */
using System;
using VDS.Utils.Type;
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.IP21MCE
{
    class IPK_1002_IPK_11015600 : NewDownload1
    {
        public IPK_1002_IPK_11015600()
            : base()
        {
            m_ipkFamily = "IPK_1002";
            m_ipkName = "IPK_11015600";
            //---------------------------------------
            m_odoRequest = "22B102";
            m_odoResponse = "62B102";
            m_keyAlgorithm = 66;
            m_Request37 = "3701";
        }

        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int pre;
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, m_Request37, false);
            int galberaRes = result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out pre, 2, m_Request37, result.hexaString);
            // This branch tests the raw result code, not galberaRes after the check; the stored
            // error code pre still comes from the check.
            if (result.galberaResult != (int)ExecResult.GALBERA_SUCCESS)
            {
                if (result.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = (int)ErrorCodes.RESPONSE_NOT_RECEIVED;
                    m_Status.description = ErroCodeDesciption.CONFIRM_FAILED;
                    // Progress uses the same formula as elsewhere, so elapsedFrs 99 of 400 gives
                    // 25.
                    m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = pre;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            if (!result.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ErrorCodes.WRONG_NEGATIVE_RESPONSE;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            
            //request Axle air pressure
            #region
            //01  :Apres air pressure has been transferred
            //other :Apres air pressure has not been transferred
            string strAxlePressureResponse = result.hexaString.Length >= 4 ? result.hexaString.Substring(2, 2) : string.Empty;
            // A reply shorter than 4 characters yields an empty string and fails this test. For
            // example, 7701 passes and 7700 fails, and a failure is reported as no response.
            if (!strAxlePressureResponse.StartsWith("01"))
            {
                BeginChangeStatus();
                m_Status.error_code = (int)ErrorCodes.RESPONSE_NOT_RECEIVED;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(strAxlePressureResponse);
                return false;
            }
            #endregion
            return true;
        }

        protected override bool _PrelogFunc()
        {
            // Opens the normal link, sends session request 1002 to BCM_11000200 in its own
            // transaction, then closes the link before the odometer read.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            VDSCore.MiddleWare.SAICECUBeginTransaction("BCM", "BCM_11000200");
            VDSCore.MiddleWare.GALBERAHexa("BCM", "BCM_11000200", "1002", false);
            VDSCore.MiddleWare._SAICECUEndTransaction("BCM", "BCM_11000200");
            VDSCore.MiddleWare.GALBERACloseVehicle();
            // 3.Get current ODO
            VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            int distance;
            // The distance value is discarded, and the method returns true whatever the read
            // gives.
            GetODO(m_odoRequest, out distance);
            return true;
        }

        protected override bool GetNCRRefNumber()
        {
            m_strNCFRef = "FFFFFFFFFF";
            int cur;
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, m_NCRNumRequest, false);
            int galberaRes = result.galberaResult;
            // When the request has already failed, its own code is passed to the check as the
            // default; otherwise -1 is passed.
            CheckResponse.CheckResponseCompletely(ref galberaRes, out cur, galberaRes != (int)ExecResult.GALBERA_SUCCESS ? galberaRes : -1, m_NCRNumRequest,
                                                     result.hexaString);
            // The reply must also start with the 6-character header in m_NCRNumResponse. Anything
            // else leaves the F default and returns false.
            if (galberaRes == (int)ExecResult.GALBERA_SUCCESS &&
                result.hexaString.Substring(0, 6) == m_NCRNumResponse)
            {
                // Keeps at most 10 characters after the header; a shorter value is kept as it is.
                m_strNCFRef = result.hexaString.Substring(6);
                if (m_strNCFRef.Length > 10)
                {
                    m_strNCFRef = m_strNCFRef.Substring(0, 10);
                }
                return true;
            }
            return false;
        }
    }
}
