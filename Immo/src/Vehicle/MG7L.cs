/*
 * Vehicle type that inherits everything from BP11; only an empty constructor is added.
 */
using VDS.Common;
using VDS.Utils;

namespace Immo.Vehicle
{
    class MG7L : BP11
    {
        public MG7L()
        {
        }
    }
}
