/*
 * Configures another body-module variant of ZP11EU.EMS_1002_ECM_11010900PG with exit request 37,
 * the IPK name IPK_Prog and key algorithm 9. SendTransExit additionally checks the byte that
 * follows 77 in the reply. The integrity, dependency and post-write hooks report success without
 * sending anything. GetODO reads six mileage characters from IPK_Prog inside its own transaction.
 */
using System;
using VDS.Utils;

namespace Reprogramming.ZP11MY13
{
    class BCM_1002_BCM_10020258_PG1002 : ZP11EU.EMS_1002_ECM_11010900PG
    {
        public BCM_1002_BCM_10020258_PG1002()
        {
            m_Request37 = "37";
            m_ipkName = "IPK_Prog";
            KeyAlgorithm( 9 );
        }

        /// <summary>
        /// Each failure writes its status fields between BeginChangeStatus and EndChangeStatus. The
        /// empty-reply case also fills description and cause directly. Progress is (int)(100f *
        /// (elapsedFrs + 1) / TotalFirmwareLength), e.g. 249 of 1000 bytes gives 25.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int error_code;
            int cause;
            string request = "37";
            GALBERAHexaResult result = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            error_code = result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out cause, 2, request, result.hexaString);
            if (result.galberaResult != 0)
            {
                if (result.hexaString.Length == 0)
                {
                    this.BeginChangeStatus();
                    this.m_Status.error_code = 1;
                    this.m_Status.description = "Transfer data confirm failed.";
                    this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    this.m_Status.cause = "Network problem or SAICMW not started.";
                    this.EndChangeStatus();
                    return false;
                }

                this.BeginChangeStatus();
                this.m_Status.error_code = cause;
                this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                FormatTransExitErrorCode(result.hexaString);
                return false;
            }

            // A positive reply must start with 77. If present, the next byte must also be 00, otherwise it is
            // reported with error code 1.
            if (!result.hexaString.StartsWith("77"))
            {
                this.BeginChangeStatus();
                this.m_Status.error_code = 2;
                this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            
            // A reply of exactly "77" carries no parameter bytes and is accepted.
            if (result.hexaString.Length < 4)
                return true;
            // Example: 7700 passes. 7731 sets error 1 and passes only 31, not the whole reply, to
            // FormatTransExitErrorCode.
            string sub = result.hexaString.Substring(2, 2);
            if (!sub.StartsWith("00"))
            {
                this.BeginChangeStatus();
                this.m_Status.error_code = 1;
                this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                this.FormatTransExitErrorCode(sub);
                return false;
            }
            
            return true;

        }
        /// <summary>
        /// Both checks return true unconditionally, so no integrity or dependency request is sent
        /// for this variant.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            return true;
        }

        protected override bool Check_Programming_Dependency()
        {
            return true;
        }
        protected override bool _PostWriteReprData()
        {
            return true;
        }

        /// <summary>
        /// FFFFFF stays when the call fails or the prefix does not match, yet true is returned
        /// whenever the middleware call succeeds. A reply with fewer than 6 characters after the
        /// prefix makes Substring(0, 6) throw.
        /// </summary>
        protected override bool GetODO(string psRQ, string pResponse)
        {
            bool bRet = false;
            m_strODOValue = "FFFFFF";
            if (MiddleWare.SAICECUBeginTransaction(m_ipkFamily, m_ipkName).galberaResult == 0)
            {
                GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(m_ipkFamily, m_ipkName, psRQ, false);
                if (hexa.galberaResult == 0)
                {
                    if (hexa.hexaString.StartsWith(pResponse))
                    {
                        m_strODOValue = hexa.hexaString.Substring(pResponse.Length);
                        m_strODOValue = m_strODOValue.Substring(0, 6);
                    }
                    bRet = true;
                }
                MiddleWare.SAICECUEndTransaction(m_ipkFamily, m_ipkName);
            }
            return bRet;
        }
    }
}
