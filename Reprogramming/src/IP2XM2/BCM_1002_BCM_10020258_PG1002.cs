/*
 * Reuses IP21MCE's BCM_BCM_11000200 download unchanged under an IP2XM2 class name.
 */
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.IP2XM2
{
    class BCM_1002_BCM_10020258_PG1002 : Reprogramming.IP21MCE.BCM_BCM_11000200
    {
    }
}
