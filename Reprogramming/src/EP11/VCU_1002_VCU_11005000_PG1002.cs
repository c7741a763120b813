/*
 * NewDownload flash job whose only customization is key algorithm 53.
 */
namespace Reprogramming.EP11
{
    class VCU_1002_VCU_11005000_PG1002 : NewDownload
    {
        public VCU_1002_VCU_11005000_PG1002()
        {
            KeyAlgorithm(53);
        }
    }
}
