/*
 * Reuses IP21MCE's TCU_1002_AMT_10022760_PG1002 download process unchanged in IP2XMY13.
 */
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.IP2XMY13
{
    class TCU_1002_AMT_10022760_PG1002 : Reprogramming.IP21MCE.TCU_1002_AMT_10022760_PG1002
    {

    }
}
