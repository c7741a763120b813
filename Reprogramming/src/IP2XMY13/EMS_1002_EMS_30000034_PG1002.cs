/*
 * Reuses IP21MCE's EMS_1002_EMS_30000034_PG1002 download process unchanged in IP2XMY13.
 */
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.IP2XMY13
{
    class EMS_1002_EMS_30000034_PG1002 : Reprogramming.IP21MCE.EMS_1002_EMS_30000034_PG1002
    {

    }
}
