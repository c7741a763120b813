/*
 * Sets up a BCM download with key algorithm 9, the IPK names and the odo read strings. It
 * overrides the NCR number read and the post-write step so that both only return true.
 */
using Rush;

namespace Reprogramming.AP11
{
    class BCM_1002_BCM_10020258_PG1002 : NewDownload1
    {
        public BCM_1002_BCM_10020258_PG1002()
            : base()
        {//key algorithm number
            KeyAlgorithm(9);
            m_ipkFamily = "IPK";
            m_ipkName = "IPK_Prog";
            m_odoRequest = "22E102";
            m_odoResponse = "62E102";
        }

        protected override bool GetNCRRefNumber()
        {
            return true;
        }

        protected override bool _PostWriteReprData()
        {
            return true;
        }
    }
}
