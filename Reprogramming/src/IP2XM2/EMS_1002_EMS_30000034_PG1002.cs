/*
 * Reuses IP21MCE's ECM_1002_ECM_11015600 download process unchanged under an IP2XM2 class name.
 */
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Utils;
using VDS.Common;

namespace Reprogramming.IP2XM2
{
    class EMS_1002_EMS_30000034_PG1002 : Reprogramming.IP21MCE.ECM_1002_ECM_11015600
    {
    }
}
