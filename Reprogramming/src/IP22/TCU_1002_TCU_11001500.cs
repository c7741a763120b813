/*
 * Adds nothing to the IP21 TCU class; IP22 uses its behavior unchanged.
 */
namespace Reprogramming.IP22
{
    class TCU_1002_TCU_11001500 : IP21.TCU_1002_TCU_11001500
    {
        public TCU_1002_TCU_11001500()
        {
        }
    }
}
