/*
 * Sets up the inherited NewDownload flow with key algorithm 17, an IPK name, and
 * request/expected-response pairs for two reads.
 */
using VDS.Utils;

namespace Reprogramming.AP11
{
    class TCU_1002_AMT_11006900_PG1002 : NewDownload
    {

        public TCU_1002_AMT_11006900_PG1002()
        {
            KeyAlgorithm(17);
            m_ipkName = "IPK_Prog";
            m_odoRequest = "22E102";
            m_odoResponse = "62E102";
            m_NCRNumRequest = "22F1A2";
            m_NCRNumResponse = "62F1A2";
        }
    }
}
