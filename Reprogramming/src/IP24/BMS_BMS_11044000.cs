/*
 * A BMS module with no members of its own, so it flashes entirely through the inherited hybrid CAN
 * download flow.
 */
using VDS.Utils.Log;
using VDS.Common;
using VDS.Common.VehicleInfo;
using VDS.Common.FlashHexFile;
using VDS.Reprogramming.Algorithm;
using VDS.Reprogramming;
using VDS.Hex;
using Microsoft.Win32;

using static VDS.Utils.VDSCore;
using VDS.Utils.CommFunc;
using VDS.Utils.Constant;
using VDS.Utils.CsWrapFunc;

namespace Reprogramming.IP24
{
    /// <summary>
    /// Inherits everything from BMS_BMS_11043000, including key algorithm 0x3A.
    /// </summary>
    class BMS_BMS_11044000 : BMS_BMS_11043000
    {
        /// <summary>
        /// The empty body still runs the base constructors first, which set the 7DF ECU and key
        /// algorithm.
        /// </summary>
        public BMS_BMS_11044000()
        {
        }
    }
}
