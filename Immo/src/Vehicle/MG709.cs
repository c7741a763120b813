/*
 * Vehicle type that adds nothing to BP11; it only declares an empty constructor.
 */
using GALBERA.DataTypes;
using VDS.Common;
using VDS.Utils;

namespace Immo.Vehicle
{
    class MG709 : BP11
    {
        // Constructor
        public MG709()
        {
        }
    }
}
