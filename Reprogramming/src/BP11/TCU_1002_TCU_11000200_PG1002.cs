/*
 * Inherits the whole BP12 TCU download unchanged.
 */
using GALBERA.DataTypes;
using VDS.Utils;

namespace Reprogramming.BP11
{
    class TCU_1002_TCU_11000200_PG1002 : Reprogramming.BP12.TCU_1002_TCU_10016614_PG1002
    {
    }
}
