/*
 * Adds nothing to the IP21 ESC class; IP22 uses its behavior unchanged.
 */
namespace Reprogramming.IP22
{
    class ESC_1002_ESCL_11002100 : IP21.ESC_1002_ESCL_11002100
    {
        public ESC_1002_ESCL_11002100()
        {
        }
    }
}
