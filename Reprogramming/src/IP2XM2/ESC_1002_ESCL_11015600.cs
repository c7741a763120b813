/*
 * Reuses IP21MCE's ESCL_ECU_ESCL_11000100 download process unchanged under an IP2XM2 class name.
 */
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.IP2XM2
{
    class ESC_1002_ESCL_11015600:Reprogramming.IP21MCE.ESCL_ECU_ESCL_11000100
    {
    }
}
