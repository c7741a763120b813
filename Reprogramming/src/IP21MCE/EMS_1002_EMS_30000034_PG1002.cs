/*
 * Adapts the shared IP21MCE flow to another engine controller with key algorithm 3 and 240-byte
 * transfers. Erase runs routine FF01 only for index 0, and the integrity check runs routine FF05.
 * _PostWriteReprData reads the reference and tool serial, trims them and writes the F110 record.
 */
using System.Threading;
using VDS.Utils.Type;
using VDS.Utils;
using static VDS.Utils.VDSCore;


namespace Reprogramming.IP21MCE
{
    class EMS_1002_EMS_30000034_PG1002 : IP21MCEBase
    {
        public EMS_1002_EMS_30000034_PG1002()
            : base()
        {
            m_keyAlgorithm = 3;
            m_maxTransferSize = 0xF0;
        }
        protected override int Erase(int i)
        {
            // 0.0.5.6 Erase flash memory
            if (i == 0)
            {
                // Only index 0 sends a request; any other index returns 0 with nothing sent.
                string strCmd = "3101FF01";
                GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);
                int galberaRes = result.galberaResult;
                int err;
                CheckResponse.CheckResponseCompletely(ref galberaRes, out err, -1, strCmd,
                                                         result.hexaString);
                if (galberaRes != (int)ExecResult.GALBERA_SUCCESS ||
                   result.hexaString.StartsWith("71") == false)
                {
                    _ChangeStatus(err, 0, "Check Programming Status failed", "");
                    return -1;
                }
            }

            return 0;
        }
        #region PGIntegrity
        /// <summary>
        /// Passes on a success code alone; unlike the erase, it does not look for a leading 71 in
        /// the reply.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            int err = -1;
            string strCmd = "3101FF05";
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);
            int galberaRes = result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out err, 11, strCmd,
                                                      result.hexaString);
            if (galberaRes != (int)ExecResult.GALBERA_SUCCESS)
            {
                _ChangeStatus(err, 0, "3101FF05 failed", "");
                return false;
            }
            return true;
        }
        #endregion

        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(500);
            GetNCRRefNumber();
            GetVCISerialNumber();

            // Keeps the last 10 characters of m_strNCFRef, so a 12-character 0012345678AB becomes
            // 12345678AB.
            m_strNCFRef = m_strNCFRef.Substring(m_strNCFRef.Length - 10);

            string strDownloadTimes = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            strDownloadTimes = strDownloadTimes.Substring(
                                             strDownloadTimes.Length - 12);
            // The odometer is F-padded and cut to its last 6 characters, so 12345 becomes F12345.
            string strOdoValue = "FFFFFFFFFF" + m_strODOValue;
            strOdoValue = strOdoValue.Substring(strOdoValue.Length - 6);
            string strPartNumberOADD = "FFFFFFFFFF" + Conf.strPartNumber;
            strPartNumberOADD = strPartNumberOADD.Substring(strPartNumberOADD.Length - 10);
            SetPartNumber();
            string strVCISeriaNumber = "FFFF";
            // Uses the same 38-character layout as the other F110 writes: part number 10, serial
            // 12, odometer 6, then FFFF. The method returns true regardless of the reply.
            string strCmd = string.Format("2EF110{0}{1}{2}{3}", strPartNumberOADD, strDownloadTimes, strOdoValue, strVCISeriaNumber);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);
            
            return true;
        }
    }
}
