/*
 * NewDownload flash job with key algorithm 62, m_BufferOffset -2 and m_Request37 "37".
 */
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.EP11
{
    class EPS_1002_EPS_11004300_pg_1002 : NewDownload
    {
        public EPS_1002_EPS_11004300_pg_1002()
        {
            KeyAlgorithm(62);
            m_BufferOffset = -2;
            m_Request37 = "37";
        }
    }
}
