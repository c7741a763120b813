/*
 * Variant of IP24CommonDownload that changes only m_7DFCanEcu, to GEN_7DF_CANHY614. The BMS and
 * ISC subclasses add just a seed-key algorithm on top.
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
    class IP24HybridDownload : IP24CommonDownload
    {
        public IP24HybridDownload()
        {
            this.m_7DFCanEcu = "GEN_7DF_CANHY614";
        }
    }
}
