/*
 * NewDownload flash job whose only customization is key algorithm 55.
 */
namespace Reprogramming.EP11
{
    class MCU_1002_MCU_11004500_PG1002 : NewDownload
    {
        public MCU_1002_MCU_11004500_PG1002()
        {
            KeyAlgorithm(55);
        }
    }
}
