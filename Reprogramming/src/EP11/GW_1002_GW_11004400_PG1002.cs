/*
 * NewDownload flash job whose only customization is key algorithm 80.
 */
namespace Reprogramming.EP11
{
    class GW_1002_GW_11004400_PG1002 : NewDownload
    {
        public GW_1002_GW_11004400_PG1002()
        {
            KeyAlgorithm(80);
        }
    }
}
