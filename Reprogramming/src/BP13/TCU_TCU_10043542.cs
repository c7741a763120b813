/*
 * Adds nothing; it behaves exactly like its base, BP12.TCU_1002_TCU_10016614_PG1002.
 */
using VDS.Utils;
using static VDS.Utils.VDSCore;

namespace Reprogramming.BP13
{
    class TCU_TCU_10043542 : BP12.TCU_1002_TCU_10016614_PG1002
    {
    }
}
