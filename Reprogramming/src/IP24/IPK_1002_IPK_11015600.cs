/*
 * NewDownload-based download that sets m_7DFCanEcu to GEN_7DF_CANHS311 and seed-key algorithm
 * 0x42. It inherits NewDownload directly rather than IP24CommonDownload, so it sets the IPK and
 * m_odo strings itself.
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
    class IPK_1002_IPK_11015600 : NewDownload
    {
        public IPK_1002_IPK_11015600()
        {
            this.m_ipkFamily = "IPK_1002";
            this.m_ipkName = "IPK_11016400";
            this.m_odoRequest = "22B101";
            this.m_odoResponse = "62B101";
            this.m_7DFCanEcu = "GEN_7DF_CANHS311";
            KeyAlgorithm(0x42);
        }
    }
}
