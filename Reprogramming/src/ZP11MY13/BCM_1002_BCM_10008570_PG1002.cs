/*
 * Configures a body-module variant of ZP11EU.EMS_1002_ECM_11010900PG: the constructor sets the IPK
 * name to IPK_Prog, the exit request to 3701 and key algorithm 9. The post-write step writes
 * nothing.
 */
using VDS.Utils;
using VDS.LogComponent;

namespace Reprogramming.ZP11MY13
{
    class BCM_1002_BCM_10008570_PG1002 : ZP11EU.EMS_1002_ECM_11010900PG
    {
        public BCM_1002_BCM_10008570_PG1002()
        {
            m_ipkName="IPK_Prog";
            m_Request37 = "3701";
            KeyAlgorithm( 9 );
        }

        protected override bool _PostWriteReprData()
        {
            return true;
        }

        /// <summary>
        /// m_strODOValue stays FFFFFF unless the reply starts with pResponse. True is returned
        /// whenever the middleware call succeeds, even on a prefix mismatch. Fewer than 6
        /// characters after the prefix make Substring(0, 6) throw. The transaction is ended only if
        /// it was begun.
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
