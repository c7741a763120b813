/*
 * Sets up one engine controller variant on the shared IP21MCE flow: 240-byte transfers, a plain 37
 * transfer exit and key algorithm 75. It adds its own erase routines and a post-write routine that
 * must pass before the F110 record is written. Erase and _PostWriteReprData accept a reply only if
 * the response check passes and the reply starts with 71, the positive routine-control response.
 */
using System.Threading;
using VDS.Utils.Type;
using VDS.Utils;
using static VDS.Utils.VDSCore;


namespace Reprogramming.IP21MCE
{
    class EMS_1002_ECM_11029300 : IP21MCEBase
    {
        public EMS_1002_ECM_11029300()
            : base()
        {
            m_maxTransferSize = 0xF0;
            m_Request37 = "37";
            m_keyAlgorithm = 75;
        }
        protected override int Erase(int i)
        {
            // 0.0.5.6 Erase flash memory
            string strCmd = "3101AE01";
            // Index 1 selects routine AE02; every other index, including 0, runs AE01.
            if (i == 1)
            {
                strCmd = "3101AE02";
            }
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
            return 0;
        }
        protected override bool _PostWriteReprData()
        {
            string strCmd = "3101AE03";
            GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);
            int galberaRes = result.galberaResult;
            int err;
            CheckResponse.CheckResponseCompletely(ref galberaRes, out err, -1, strCmd,
                                                     result.hexaString);
            if (galberaRes != (int)ExecResult.GALBERA_SUCCESS ||
               result.hexaString.StartsWith("71") == false)
            {
                _ChangeStatus(err, 0, "Check Programming Status failed", "");
                return false;
            }
            // After routine AE03 passes, waits 500 ms and reads the tool serial used in the record
            // below.
            Thread.Sleep(500);
            GetVCISerialNumber();

            string strVehicle_VIN = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            strVehicle_VIN = strVehicle_VIN.Substring(
                                             strVehicle_VIN.Length - 12);
            string odo = "FFFFFFFFFFFF" + m_strODOValue;
            odo = odo.Substring(odo.Length - 6);
            string strPartNumberOADD = "FFFFFFFFFF" + Conf.strPartNumber;
            strPartNumberOADD = strPartNumberOADD.Substring(strPartNumberOADD.Length - 10);
            string strVCISerialNumber = "FFFF";
            // The record holds the part number F-padded to 10 characters, the serial as hex in 12,
            // the odometer in 6, then FFFF. The method returns true once AE03 has passed, whatever
            // this write returns.
            strCmd = string.Format("2EF110{0}{1}{2}{3}", strPartNumberOADD, strVehicle_VIN, odo, strVCISerialNumber);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);
            return true;
        }
    }
}
