/*
 * Runs the IP24 common download unchanged and only passes 68 to KeyAlgorithm.
 */
namespace Reprogramming.IP24
{
    class PMU_1002_PMU_11015600 : IP24CommonDownload
    {
        public PMU_1002_PMU_11015600()
        {
            KeyAlgorithm(68);
        }
    }
}
