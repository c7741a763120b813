/*
 * NewDownload flash job whose only customization is key algorithm 58.
 */
namespace Reprogramming.EP11
{
    internal class BMS_1002_BMS_11004100_pg_1002 : NewDownload
    {
        public BMS_1002_BMS_11004100_pg_1002()
        {
            KeyAlgorithm(58);
        }
    }
}
