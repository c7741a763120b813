/*
 * Inherits every member of Reprogramming.IP21MCE.ESCL_ECU_ESCL_11000100 without overriding any.
 */
namespace Reprogramming.IP21
{
    class ESC_1002_ESCL_11002100 : Reprogramming.IP21MCE.ESCL_ECU_ESCL_11000100
    {
    }
}
