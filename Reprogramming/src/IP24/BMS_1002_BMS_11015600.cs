/*
 * Hybrid IP24 download that only selects seed-key algorithm 0x3A. Everything else, including
 * m_7DFCanEcu GEN_7DF_CANHY614, comes from IP24HybridDownload.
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
    class BMS_1002_BMS_11015600 : IP24HybridDownload
    {
        public BMS_1002_BMS_11015600()
        {
            KeyAlgorithm(0x3A);
        }
    }
}
