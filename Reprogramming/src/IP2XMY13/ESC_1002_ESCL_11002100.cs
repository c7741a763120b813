/*
 * Adjusts the inherited IP21MCE ESCL download in two places. GetNCRRefNumber sets m_strNCFRef to
 * ten F's and takes the software number from the F120 reply. _PostWriteReprData rereads F120 and
 * writes F187, F110 and F121, returning false at the first request that fails.
 */
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;
using System.Threading;

namespace Reprogramming.IP2XMY13
{
    class ESC_1002_ESCL_11002100 : Reprogramming.IP21MCE.ESCL_ECU_ESCL_11000100
    {
        /// <summary>
        /// Returns false if the F120 read fails, with m_strNCFRef still set to F's. Substring(0,
        /// 18) needs at least 24 reply characters: 6 for the echo plus 18.
        /// </summary>
        protected override bool GetNCRRefNumber()
        {
            m_strNCFRef = "FFFFFFFFFF";
            string strType = "22F120";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

            if (hexaRes.galberaResult == 0)
            {
                m_strSoftwareNumber = hexaRes.hexaString.Substring(6);
                m_strSoftwareNumber = m_strSoftwareNumber.Substring(0, 18);
                return true;
            }
            return false;
        }

        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(500);

            string strHex = "";
            string strType = "22F120";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

            if (hexaRes.galberaResult == 0)
            {
                // Skips the 6-character echo and keeps up to 18 characters, so a shorter reply
                // passes through whole.
                strHex = hexaRes.hexaString.Substring(6);
                if (strHex.Length > 18)
                    strHex = strHex.Substring(0, 18);
            }
            else
                return false;

            string strTempPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            strTempPartNumber = strTempPartNumber.Substring(strTempPartNumber.Length - 10);

            strType = "2EF187" + strTempPartNumber;
            hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);
            if (hexaRes.galberaResult != 0)
                return false;
            // F110 zero-pads the part number, while F187 above F-pads it.
            strType = "2EF110" + Conf.strPartNumber.PadLeft(10, '0') + "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
            hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);
            if (hexaRes.galberaResult != 0)
                return false;

            strType = "2EF121" + strHex + "FFFFFFFFFFFFFF";
            hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

            // The result comes only from the F121 write.
            return hexaRes.galberaResult == 0;
        }
    }
}
