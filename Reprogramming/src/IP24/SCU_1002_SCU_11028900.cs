/*
 * Adapts the IP24 common download to an ECU that takes a 34 request with a four-byte address and
 * size. It accepts any 77 reply to 37 without comparing checksums and skips the integrity and
 * dependency checks. After the download it writes three identification records with 2E requests.
 * SendDownloadRequest resets m_maxTransferSize whenever the download reply carries two length
 * bytes, replacing the 256 set in the constructor.
 */
using System;

using VDS.Utils;
using static VDS.Utils.VDSCore;
using GALBERA.DataTypes;
using System.Threading;

namespace Reprogramming.IP24
{
    class SCU_1002_SCU_11028900 : IP24CommonDownload
    {
        public SCU_1002_SCU_11028900()
        {
            m_Request37 = "37";
            // Starting cap on the frame payload; SendDownloadRequest overwrites it when the reply
            // holds exactly two length bytes.
            m_maxTransferSize = 256;
            KeyAlgorithm(60);
        }
        /// <summary>
        /// Progress here is 100 * (elapsedFrs + 1) / TotalFirmwareLength over a single pass;
        /// checkSum is neither sent nor compared.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            string request = "37";
            GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            int galberaResult;
            int errorCode;
            galberaResult = hexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out errorCode, 2, request, hexaResult.hexaString);
            if (galberaResult != 0)
            {
                //if hexaResult is null, galberaResult will be 0, so notice the network
                if (hexaResult.hexaString.Length == 0)
                {
                    //Network and ECU's problem, should be handled differently in production.
                    this.BeginChangeStatus();
                    this.m_Status.error_code = 1;
                    this.m_Status.description = "Transfer data confirm failed.";
                    this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    this.m_Status.cause = "Network problem or SAICMW not started.";
                    this.EndChangeStatus();
                    return false;
                }
                else
                {
                    this.BeginChangeStatus();
                    this.m_Status.error_code = errorCode;
                    this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                    this.EndChangeStatus();
                    FormatTransExitErrorCode(hexaResult.hexaString);
                    return false;
                }
            }

            if (!hexaResult.hexaString.StartsWith("77"))
            {
                this.BeginChangeStatus();
                this.m_Status.error_code = 2;
                this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                FormatTransExitErrorCode(hexaResult.hexaString);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Both checks report success without sending a request.
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            return true;
        }
        protected override bool Check_Programming_Dependency()
        {
            return true;
        }
        /// <summary>
        /// Reads the NCR reference and VCI serial through inherited calls, then writes three
        /// records and checks none of the replies: 2EF187 with the part number, 2EF110 with the
        /// part number and records 2 to 4, and 2EF121 with records 1 to 4.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            System.Threading.Thread.Sleep(500);
            
            GetNCRRefNumber();
            GetVCISerialNumber();

            // Record 1 is the NCF reference padded with F and cut to its last ten characters.
            string colspanRecord1 = "FFFFFFFFFFFF" + m_strNCFRef;
            colspanRecord1 = colspanRecord1.Substring(colspanRecord1.Length - 10);

            // The serial in hex, filled with F and cut to its last twelve characters, so 0x1A2B
            // gives FFFFFFFF1A2B; a serial longer than twelve hex digits loses its leading digits.
            string colspanRecord2 = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            colspanRecord2 = colspanRecord2.Substring(colspanRecord2.Length - 12);

            // m_strODOValue cut to its last six characters, filled with F from the left when
            // shorter.
            string colspanRecord3 = "FFFFFFFFFFFF" + m_strODOValue;
            colspanRecord3 = colspanRecord3.Substring(colspanRecord3.Length - 6);

            // The part number keeps only its last ten characters, filled with F on the left when
            // shorter.
            string partNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            partNumber = partNumber.Substring(partNumber.Length - 10);
            string colspanRecord4 = "FFFF";

            string sWriteFingerPrint = string.Format("2EF187{0}", partNumber);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sWriteFingerPrint, false);
            sWriteFingerPrint = string.Format("2EF110{0}{1}{2}{3}", partNumber, colspanRecord2, colspanRecord3, colspanRecord4);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sWriteFingerPrint, false);
            sWriteFingerPrint = string.Format("2EF121{0}{1}{2}{3}", colspanRecord1, colspanRecord2, colspanRecord3, colspanRecord4);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sWriteFingerPrint, false);

            return true;
        }

        /// <summary>
        /// Builds 340044 with the address and size each left-padded with 0 to eight characters, cut
        /// to their first eight and uppercased. Returns the ECU's maximum block length, or 0 on a
        /// middleware error, a reply not starting with 74, or a parse failure.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string request = string.Format("340044{0}{1}", memad.PadLeft(8, '0').Substring(0, 8), memsz.PadLeft(8, '0').Substring(0, 8)).ToUpper();
            int galberaResult;
            int errorCode;
            GALBERAHexaResult hexaResult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            galberaResult = hexaResult.galberaResult;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out errorCode, 2, request, hexaResult.hexaString);
            if (hexaResult.galberaResult != 0)
            {
                //if hexaResult is null, galberaResult will be 0, so notice the network
                if (hexaResult.hexaString.Length == 0)
                {
                    this.BeginChangeStatus();
                    this.m_Status.error_code = 1;
                    this.m_Status.description = "Download service request failed";
                    this.m_Status.propotion = 0;
                    this.m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    this.EndChangeStatus();
                    return 0;
                }
                else
                {
                    this.BeginChangeStatus();
                    this.m_Status.error_code = 2;
                    this.m_Status.propotion = 0;
                    this.EndChangeStatus();
                    FormatDownloadErrorCode(hexaResult.hexaString);
                    return 0;
                }
            }
            if (!hexaResult.hexaString.StartsWith("74"))
            {
                this.BeginChangeStatus();
                this.m_Status.error_code = 2;
                this.m_Status.propotion = 0;
                this.EndChangeStatus();
                FormatDownloadErrorCode(hexaResult.hexaString);
                return 0;
            }
            try
            {
                // The digit after 74 gives how many bytes hold the length, which is read from
                // index 4. For example, 74200402 gives 2 bytes and a length of 0x0402 = 1026, and
                // because the reply is eight characters long, m_maxTransferSize becomes 1024.
                int lengthByteCount = Convert.ToInt32(hexaResult.hexaString.Substring(2, 1), 0x10);
                int maxBlockLength = Convert.ToInt32(hexaResult.hexaString.Substring(4, lengthByteCount * 2), 0x10);
                if (hexaResult.hexaString.Length == 8)
                {
                    m_maxTransferSize = Convert.ToInt32(hexaResult.hexaString.Substring(4, 4), 16) - 2;
                }
                return maxBlockLength;
            }
            catch (Exception exception)
            {
                return 0;
            }
        }
    }
}
