/*
 * Customizes IP21MCEBase reflashing with key algorithm 45 and three overrides. The transfer exit
 * sends 3701 and must be answered with 77. After programming, identification records are written
 * to F110 and F121. The integrity check requires exact routine replies before reading AFFC to
 * AFFF. Failures set m_Status or call _ChangeStatus and return false, while the post-write step
 * always returns true.
 */
using System;
using System.Windows.Forms;
using VDS.Common;
using VDS.LogComponent;
using System.Threading;
using VDS.Utils;
using VDS.Common.FileRead;
using VDS.Common.Status;
using VDSAPI;

namespace Reprogramming.IP21MCE
{
    class TCU_1002_AMT_10022760_PG1002 : IP21MCEBase
    {
        /// <summary>
        /// Assigns m_keyAlgorithm directly instead of calling KeyAlgorithm as the EP11 classes do.
        /// </summary>
        public TCU_1002_AMT_10022760_PG1002()
        {
            m_keyAlgorithm = 45;

        }

        /// <summary>
        /// Sends 3701 and resolves the reply like the TCM variant: an empty reply gives error 1,
        /// another failure gives the step from CheckResponseCompletely (starting at 2), and a reply
        /// not starting with 77 gives error 2. Progress example: elapsedFrs 99 with
        /// TotalFirmwareLength 400 gives 25.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            const string TRANS_EXIT = "3701";
            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, TRANS_EXIT);

            int nErrStep = 2;
            int resultCode = galberaHexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref resultCode, out nErrStep, nErrStep, TRANS_EXIT, galberaHexaResult.hexaString);
            galberaHexaResult.galberaResult = resultCode;
            if (galberaHexaResult.galberaResult != SAICMW.GALBERA_SUCCESS)
            {
                if (galberaHexaResult.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data confirm failed.";
                    m_Status.propotion = (int)((float)(elapsedFrs + 1) * 100 / TotalFirmwareLength);
                    m_Status.cause =
                        "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }

                BeginChangeStatus();
                m_Status.error_code = nErrStep;
                m_Status.propotion = (int)((float)(elapsedFrs + 1) * 100 / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(galberaHexaResult.hexaString);
                return false;
            }

            if (!galberaHexaResult.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)((float)(elapsedFrs + 1) * 100 / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(galberaHexaResult.hexaString);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Waits 500 ms and refreshes the NCF reference and VCI serial without checking the
        /// results. It then writes F110 (part number, VCI serial, ODO, FFFF) and F121 (NCF
        /// reference, VCI serial, ODO, FFFF). The write replies are not checked, so the method
        /// always returns true.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(500);

            GetNCRRefNumber();
            GetVCISerialNumber();

            // Fields are F-prefixed, then cut to their rightmost 10, 12 or 6 characters; for
            // example, NCF reference ABC becomes FFFFFFFABC.
            const string BP4_CALI_PARTNUMBER = "FFFFFFFFFFFF";
            string calipartnumber = BP4_CALI_PARTNUMBER + m_strCaliPartNumber;
            calipartnumber = calipartnumber.Substring(calipartnumber.Length - 10);

            string strNCFRefNumber = BP4_CALI_PARTNUMBER + m_strNCFRef;
            strNCFRefNumber = strNCFRefNumber.Substring(strNCFRefNumber.Length - 10);

            string vciSN = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            vciSN = vciSN.Substring(vciSN.Length - 12);

            string odo = BP4_CALI_PARTNUMBER + m_strODOValue;
            odo = odo.Substring(odo.Length - 6);

            // F110 carries Conf.strPartNumber padded the same way, and SetPartNumber runs before
            // either write.
            string partNumber = BP4_CALI_PARTNUMBER + Conf.strPartNumber;
            partNumber = partNumber.Substring(partNumber.Length - 10);

            SetPartNumber();

            string requestString = string.Format("2EF110{0}{1}{2}FFFF", partNumber,
                vciSN, odo);

            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);

            requestString = string.Format("2EF121{0}{1}{2}FFFF", strNCFRefNumber,
                vciSN, odo);

            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestString);

            return true;
        }

        /// <summary>
        /// Runs the same two exact-match routine checks as TCM_TCU_11000800, then four unchecked
        /// reads; it returns false only when a routine check fails.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            int error_code;

            #region 3101DFFF

            string strRequest = "3101DFFF";
            GALBERAHexaResult galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            error_code = galberaHexaResult.galberaResult;
            int nErrStep;
            CheckResponse.CheckResponseCompletely(ref error_code, out nErrStep, -1, strRequest, galberaHexaResult.hexaString);

            if (error_code != SAICMW.GALBERA_SUCCESS || galberaHexaResult.hexaString != "7101DFFF00")
            {
                _ChangeStatus(nErrStep, 0, "3101DFFF failed", "");
                return false;
            }

            #endregion

            #region 3101FF01

            strRequest = "3101FF01";
            galberaHexaResult = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            error_code = galberaHexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out nErrStep, -1, strRequest, galberaHexaResult.hexaString);

            if (error_code != SAICMW.GALBERA_SUCCESS || galberaHexaResult.hexaString != "7101FF0100")
            {
                _ChangeStatus(nErrStep, 0, "3101FF01 failed", "");
                return false;
            }

            #endregion

            #region Check Frimware

            strRequest = "22AFFC";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            strRequest = "22AFFD";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            strRequest = "22AFFE";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            strRequest = "22AFFF";
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest);
            #endregion

            return true;
        }
    }
}
