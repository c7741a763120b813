/*
 * Same download as BMS_1002_BMS_11015600, which it inherits. Its own constructor sets the same
 * seed-key algorithm 0x3A again.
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
    class BMS_BMS_11043000 : BMS_1002_BMS_11015600
    {
        public BMS_BMS_11043000()
        {
            KeyAlgorithm(0x3A);
        }
    }
}
