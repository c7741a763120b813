/*
 * Vehicle type that adds nothing to BP11; its empty constructor keeps all inherited behavior.
 */
using GALBERA.DataTypes;
using VDS.Common;
using VDS.Utils;

#region ImmoMG708

namespace Immo.Vehicle
{
    class MG708 : BP11
    {
        public MG708()
        {
        }
    }
}

#endregion
