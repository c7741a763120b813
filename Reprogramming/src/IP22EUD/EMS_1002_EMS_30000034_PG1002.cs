/*
 * Sets up the NewDownload1 engine-module flash. The constructor calls KeyAlgorithm with 0x4B and
 * sets a 240-byte cap and the odometer fields. Erase runs routine AE01 or AE02. _PostWriteReprData
 * runs routine AE03 and, only if it succeeds, writes part number, VCI serial and odometer to F110.
 */
using Reprogramming.IP21_HU_IP2X_30000034.TransferProgramme;
using GALBERA.VDS.Reprogramming.ECU;
using System;
using System.Threading;
using VDS.Log;
using VDS.Utils;
using static Reprogramming.IP21MCE.Vehicle;

namespace Reprogramming.IP22EUD
{
    class EMS_1002_EMS_30000034_PG1002 : NewDownload1
    {
        public EMS_1002_EMS_30000034_PG1002()
        {
            KeyAlgorithm(0x4B);//75
            m_ipkName = "IPK_11001700";
            m_maxTransferSize = 240;
            m_odoRequest = "22E101";
            m_odoResponse = "62E101";
        }

        /// <summary>
        /// Only i == 1 selects AE02; 0 and any other value send AE01. It fails on a non-zero
        /// checked result or a reply not starting with 71.
        /// </summary>
        protected override int Erase(int i)
        {
            string requestCmd = "3101AE01";
            if (i == 1)
            {
                requestCmd = "3101AE02";
            }
            var ret = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestCmd);
            int resultVariable, pRecErrCode;
            resultVariable = ret.galberaResult;
            CheckResponse.CheckResponseCompletely(ref resultVariable, out pRecErrCode, -1, requestCmd, ret.hexaString);
            if (resultVariable != 0 || !ret.hexaString.StartsWith("71"))
            {
                _ChangeStatus(pRecErrCode, 0, "Check Programming Status failed", "");
                return -1;
            }
            return 0;
        }

        protected override bool _PostWriteReprData()
        {
            string request = "3101AE03";
            GALBERAHexaResult ret = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request);
            int resultVariable, pRecErrCode;
            resultVariable = ret.galberaResult;
            CheckResponse.CheckResponseCompletely(ref resultVariable, out pRecErrCode, -1, request, ret.hexaString);
            // If AE03 fails, false is returned and nothing is written.
            if (resultVariable != 0 || !ret.hexaString.StartsWith("71"))
            {
                _ChangeStatus(pRecErrCode, 0, "Check Programming Status failed", "");
                return false;
            }

            Thread.Sleep(500);
            GetVCISerialNumber();

            // Example: serial 0x1A3 becomes FFFFFFFFF1A3 once the last 12 characters are kept. The
            // odometer keeps 6 characters and the part number 10.
            string vciSerial = $"FFFFFFFFFFFF{m_nVCISerialNumber:X}";
            vciSerial = vciSerial.Substring(vciSerial.Length - 12);
            string odo = $"FFFFFFFFFFFF{m_strODOValue}";
            odo = odo.Substring(odo.Length - 6);
            string partNumber, filler;
            partNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            partNumber = partNumber.Substring(partNumber.Length - 10);
            filler = "FFFF";

            request = $"2EF110{partNumber}{vciSerial}{odo}{filler}";
            // The reply to this write is not checked, so true is returned once AE03 has passed.
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request);

            return true;
        }
    }
}
