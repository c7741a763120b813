/*
 * Hybrid IP24 download that keeps IP24HybridDownload's GEN_7DF_CANHY614 setting and only selects
 * seed-key algorithm 0x37.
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

namespace Reprogramming.IP24
{
    class ISC_1002_ISC_11015600 : IP24HybridDownload
    {
        public ISC_1002_ISC_11015600()
        {
            KeyAlgorithm(0x37);
        }
    }
}
