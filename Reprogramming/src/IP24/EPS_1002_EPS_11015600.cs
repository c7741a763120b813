/*
 * Sets up a NewDownload1 download with seed-key algorithm 0x3E, the shared IP24 IPK and m_odo
 * strings, a maximum transfer size of 0x103 (259) and a buffer offset of -2.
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
    class EPS_1002_EPS_11015600 : NewDownload1
    {
        public EPS_1002_EPS_11015600()
        {
            KeyAlgorithm(0x3E);
            this.m_ipkFamily = "IPK_1002";
            this.m_ipkName = "IPK_11016400";
            this.m_odoRequest = "22B101";
            this.m_odoResponse = "62B101";
            m_maxTransferSize = 0x103;
            m_BufferOffset = -2;
        }
    }
}
