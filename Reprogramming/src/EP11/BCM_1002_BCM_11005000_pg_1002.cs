/*
 * NewDownload1 flash job using key algorithm 9, with m_Request37 set to "37".
 */
using VDS.Common;
using VDS.Common.Status;
using VDS.LogComponent;
using VDS.Utils;

namespace Reprogramming.EP11
{
    internal class BCM_1002_BCM_11005000_pg_1002 : NewDownload1
    {
        public BCM_1002_BCM_11005000_pg_1002()
        {
            KeyAlgorithm(9);
            m_Request37 = "37";
        }
    }
}
