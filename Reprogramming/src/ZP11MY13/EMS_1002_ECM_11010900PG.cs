/*
 * Adapts the NewDownload1 flow to an engine module: the constructor selects key algorithm 3, the
 * IPK name IPK_Prog and a buffer offset of -2. Erase runs one of three erase routines chosen by
 * index and accepts only a reply starting with 71. _PostWriteReprData reads the NCF reference and
 * serial number, then writes two padded records with 2EF110 and 2EF120. SendTransExit accepts the
 * 37 exit only when the reply starts with 77.
 */
using System;
using VDS.Utils;
using System.Threading;
using VDS.LogComponent;

namespace Reprogramming.ZP11MY13
{
    class EMS_1002_ECM_11010900PG : NewDownload1
    {
        public EMS_1002_ECM_11010900PG()
        {
            KeyAlgorithm( 3 );
            m_ipkName = "IPK_Prog";
            m_BufferOffset = -2;
        }

        /// <summary>
        /// Index 0 sends 3101FF01, 1 sends 3101FF02 and 2 sends 3101FF03. Any other index sends
        /// nothing and returns 0. A middleware error or a reply not starting with 71 returns -1,
        /// but only index 2 also sets a status, so for 0 and 1 the caller sees only the -1.
        /// </summary>
        protected override int Erase(int i)
        {//这里只实现EMS
            string request = "";
            switch (i)
            {
                case 0: request = "3101FF01";  //先擦代码
                    {
                        GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                        int error_code = hexa.galberaResult;
                        int cause;
                        CheckResponse.CheckResponseCompletely(ref error_code, out cause, -1, request, hexa.hexaString);
                        if (error_code != 0 || !hexa.hexaString.StartsWith("71"))
                            return -1;
                    }
                    break;
                //请不要修改擦除顺序
                case 1: request = "3101FF02";
                    {
                        GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                        int error_code = hexa.galberaResult;
                        int cause;
                        CheckResponse.CheckResponseCompletely(ref error_code, out cause, -1, request, hexa.hexaString);
                        if (error_code != 0 || !hexa.hexaString.StartsWith("71"))
                            return -1;
                    }
                    break;
                case 2: request = "3101FF03";  //最后擦flash
                    {
                        GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
                        int error_code = hexa.galberaResult;
                        int cause;
                        CheckResponse.CheckResponseCompletely(ref error_code, out cause, -1, request, hexa.hexaString);
                        if (error_code != 0 || !hexa.hexaString.StartsWith("71"))
                        {
                            this._ChangeStatus( cause, 0, "clear memory failed" );
                            return -1;
                        }
                    }
                    break;
                default: break;
            }

            return 0;
        }

        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(1000);//加一秒延长，避免前一个请求未被响应

            if (!GetNCRRefNumber())
                return false;

            if (!GetVCISerialNumber())
                return false;
            int error_code;
            int cause;
            // Fields are padded with F and cut from the right: part number to 10 characters,
            // serial number in hex to 12, ODO to 6, then FFFF. Example: part number 12345 gives
            // FFFFF12345, serial 0x1A2B gives FFFFFFFF1A2B, and ODO 0003E8 stays 0003E8.
            string command = string.Format("2EF110{0}{1}{2}FFFF", ("FFFFFFFFFFFF" + Conf.strPartNumber).Substring(("FFFFFFFFFFFF" + Conf.strPartNumber).Length - 10),
                ("FFFFFFFFFFFF" + string.Format("{0:X}", m_nVCISerialNumber)).Substring(("FFFFFFFFFFFF" + string.Format("{0:X}", m_nVCISerialNumber)).Length-12),
                ("FFFFFFFFFFFF" + m_strODOValue).Substring(("FFFFFFFFFFFF" + m_strODOValue).Length - 6));            
            GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                command, false);
            error_code = hexa.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out cause, (error_code != 0) ? error_code : -1, command, hexa.hexaString);
            // The test reads error_code after CheckResponseCompletely has had it by ref, and the
            // reported code is the cause.
            if (error_code != 0)
            {
                this._ChangeStatus( cause, 0, "Write reprogramming number failed");
                return false;
            }

            // The F120 record puts the NCF reference where F110 had the part number and keeps the
            // same serial and ODO fields, without a FFFF suffix.
            command = string.Format("2EF120{0}{1}{2}", ("FFFFFFFFFFFF" + m_strNCFRef).Substring(("FFFFFFFFFFFF" + m_strNCFRef).Length-10),
                ("FFFFFFFFFFFF" + string.Format("{0:X}", m_nVCISerialNumber)).Substring(("FFFFFFFFFFFF" + string.Format("{0:X}", m_nVCISerialNumber)).Length-12),
                ("FFFFFFFFFFFF" + m_strODOValue).Substring(("FFFFFFFFFFFF" + m_strODOValue).Length-6));
            hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                command, false);
            return true;
        }

        /// <summary>
        /// Sends 37. Success needs a zero middleware result and a reply starting with 77. An empty
        /// reply after a failed call gives error 1, another failed call gives the response-check
        /// cause, and a reply without 77 gives error 2.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int error_code;
            int cause;
            string request = "37";
            GALBERAHexaResult result = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            error_code = result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out cause, 2, request, result.hexaString);
            if (result.galberaResult != 0)
            {
                if (result.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength),
                        "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }

                this.BeginChangeStatus();
                this.m_Status.error_code = cause;
                this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                FormatTransExitErrorCode(result.hexaString);
                return false;
            }
            if (!result.hexaString.StartsWith("77"))
            {
                this.BeginChangeStatus();
                this.m_Status.error_code = 2;
                this.m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                this.EndChangeStatus();
                FormatTransExitErrorCode(result.hexaString);
                return false;
            }

            return true;
        }
    }
}
