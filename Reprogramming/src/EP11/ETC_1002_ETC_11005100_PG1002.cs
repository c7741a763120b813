/*
 * NewDownload flash job with key algorithm 73 and m_BufferOffset set to zero.
 */
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.EP11
{
    class ETC_1002_ETC_11005100_PG1002 : NewDownload
    {
        public ETC_1002_ETC_11005100_PG1002()
        {
            KeyAlgorithm(73);
            m_BufferOffset = 0;
        }
    }
}
