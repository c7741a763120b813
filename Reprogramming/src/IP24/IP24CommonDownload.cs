/*
 * Base class for IP24 downloads built on NewDownload. Its constructor only sets the IPK family and
 * name, m_odoRequest 22B101 and its expected reply m_odoResponse 62B101; every protocol step comes
 * from NewDownload.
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
using VDS.Utils;
using VDS.Utils.Constant;
using VDS.Utils.CsWrapFunc;

namespace Reprogramming.IP24
{
    class IP24CommonDownload : NewDownload
    {
        public IP24CommonDownload()
        {
            this.m_ipkFamily = "IPK_1002";
            this.m_ipkName = "IPK_11016400";
            this.m_odoRequest = "22B101";
            this.m_odoResponse = "62B101";
        }
    }
}
