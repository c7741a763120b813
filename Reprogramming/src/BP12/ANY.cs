/*
 * Adds nothing of its own; all behavior comes from BCM_1002_BCM_10008570_PG1002.
 */
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.BP12
{
    class ANY : BCM_1002_BCM_10008570_PG1002
    {
    }
}
