/*
 * Selects key algorithm 69 and otherwise reuses the inherited AP11 ABS download steps.
 */
namespace Reprogramming.AP11
{
    class ABS_1002_ABS_11029200 : AP11ABSCommonDownload
    {
        public ABS_1002_ABS_11029200()
            : base()
        {//key algorithm number
            KeyAlgorithm(69);
        }
    }
}
