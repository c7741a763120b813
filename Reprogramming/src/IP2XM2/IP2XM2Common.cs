/*
 * Shared base for IP2XM2 downloads on NewDownload1. The constructor sets the IPK name, a 3701
 * transfer exit request and the 22E101/62E101 odometer pair. SendTransExit drops the checksum and
 * defers to the one-argument overload. The dependency and integrity checks start routines FF01 and
 * DFFF with 3101 and accept only a positive echo ending in status 00. An empty failing reply
 * counts as a transmission fault, and any other bad reply is decoded as an ECU error.
 * _PostWriteReprData builds and sends the F187, F110 and F121 writes from the part number, NCF
 * reference, VCI serial and odometer text.
 */
using System;
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using GALBERA.zLib;
using VDS.Common;
using VDS.Utils;

namespace Reprogramming.IP2XM2
{
    class IP2XM2Common:Reprogramming.NewDownload1
    {
        public IP2XM2Common()
        {
            m_ipkName = "IPK_11001700";
            // The transfer exit request is service 37 with the single parameter byte 01.
            m_Request37 = "3701";
            m_odoRequest = "22E101";
            m_odoResponse = "62E101";
        }
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            // checkSum is dropped and the one-argument base overload handles the exit.
            return SendTransExit(elapsedFrs);
        }
        /// <summary>
        /// The routine must answer exactly 7101FF0100: the positive echo 71, then 01 FF01, then
        /// status 00. None of the failure branches set a progress value.
        /// </summary>
        protected override bool Check_Programming_Dependency()
        {
            int error;
            string requestString = "3101FF01";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            int galberaResult = hexaRes.galberaResult;
            // 0x02 is passed as the default error code. The branches test the raw
            // hexaRes.galberaResult, and only error is taken from the call.
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error, 0x02, requestString, hexaRes.hexaString);
            if (hexaRes.galberaResult != 0)
            {
                // Here an empty response is reported as a transmission failure.
                // Other ones are decoded as an ECU error.
                if ((hexaRes.hexaString.Length == 0))
                {
                    BeginChangeStatus();
                    m_Status.error_code = (int)ResponseErrorCode.TRANSMISSIONFAILED;
                    m_Status.description = "Check Programming Dependency failed.";
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = error;
                    EndChangeStatus();
                    FormatTransExitErrorCode(hexaRes.hexaString);
                    return false;
                }
            }
            else if (!hexaRes.hexaString.StartsWith("7101FF0100"))
            {
                BeginChangeStatus();
                m_Status.error_code = error;
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);

                return false;
            }
            return true;
        }
        /// <summary>
        /// This check follows the same pattern for routine DFFF and needs the reply to start with
        /// 7101DFFF00.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            int error;
            string requestString = "3101DFFF";
            GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);
            int galberaResult = hexaRes.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error, 0x02, requestString, hexaRes.hexaString);

            if (hexaRes.galberaResult != 0)
            {
                if (hexaRes.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = (int)ResponseErrorCode.TRANSMISSIONFAILED;
                    m_Status.description = "Check Programming Integrity failed.";
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = error;
                    EndChangeStatus();
                    FormatTransExitErrorCode(hexaRes.hexaString);
                    return false;
                }
            }
            else if (!hexaRes.hexaString.StartsWith("7101DFFF00"))
            {
                BeginChangeStatus();
                m_Status.error_code = error;
                EndChangeStatus();
                FormatTransExitErrorCode(hexaRes.hexaString);
                return false;
            }
            return true;
        }


        protected override bool _PostWriteReprData()
        {
            // After 500 ms, the NCR reference and VCI serial are refreshed, because all three
            // payloads depend on them.
            System.Threading.Thread.Sleep(500);

            GetNCRRefNumber();
            GetVCISerialNumber();

            // Twelve F's are prepended but only the last 10 characters are kept. For example, NCF
            // "AB12" gives FFFFFFAB12.
            string strNCFRef = "FFFFFFFFFFFF" + this.m_strNCFRef;
            strNCFRef = strNCFRef.Substring(strNCFRef.Length - 10);
            // Needs m_strNCFRef to be at least 10 characters long.
            m_strNCFRef = this.m_strNCFRef.Substring(m_strNCFRef.Length - 10);

            // The VCI serial is written in hex and left-filled with F to 12 characters.
            string strProgDate = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            strProgDate = strProgDate.Substring(strProgDate.Length - 12);

            // Only the last 6 characters of the odometer text are kept, and shorter text is
            // F-filled. For example, "1234" gives FF1234.
            string strOdoValue = "FFFFFFFFFFFF" + m_strODOValue;
            strOdoValue = strOdoValue.Substring(strOdoValue.Length - 6);

            // This fixed 4-character tail ends both the F110 and the F121 records.
            string strPartReg = "FFFF";

            string strTempPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            strTempPartNumber = strTempPartNumber.Substring(strTempPartNumber.Length - 10);
            // F187 gets the F-padded part number as it is, with no BCD conversion.
            string sRequest = string.Format("2EF187{0}", strTempPartNumber);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);

            // F110 is laid out as part number (10), date field (12), odometer (6) and FFFF, making
            // 32 characters.
            sRequest = string.Format("2EF110{0}{1}{2}{3}", strTempPartNumber, strProgDate, strOdoValue, strPartReg);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);

            // F121 uses the same layout, with the 10-character NCF reference in place of the part
            // number.
            sRequest = string.Format("2EF121{0}{1}{2}{3}", strNCFRef, strProgDate, strOdoValue, strPartReg);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);
            return true;
        }
    }
}
