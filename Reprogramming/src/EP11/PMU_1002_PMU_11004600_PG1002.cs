/*
 * NewDownload flash job whose only customization is key algorithm 68.
 */
using VDS.Common;

namespace Reprogramming.EP11
{
    class PMU_1002_PMU_11004600_PG1002 : NewDownload
    {
        public PMU_1002_PMU_11004600_PG1002()
        {
            KeyAlgorithm(68);
        }
    }
}
