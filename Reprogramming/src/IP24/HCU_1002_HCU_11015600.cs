/*
 * Uses IP24CommonDownload unchanged; its constructor only selects seed-key algorithm 0x35.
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
    class HCU_1002_HCU_11015600 : IP24CommonDownload
    {
        public HCU_1002_HCU_11015600()
        {
            KeyAlgorithm(0x35);
        }
    }
}
