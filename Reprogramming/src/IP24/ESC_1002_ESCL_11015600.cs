/*
 * Reprograms an ECU with NewDownload1, using one address range that covers all flash blocks for
 * both the erase routine and the integrity routine. Erase(0) computes forCheckStart and
 * forCheckLength from the blocks in m_lstFlashFiles and sends them with routine FF00.
 * Checka_Programming_Integrity later sends the same pair with routine FF01, so Erase(0) must run
 * first on the same instance. _PostWriteReprData writes the part-number and serial identifiers.
 */
using System;
using System.Threading;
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
using VDS.Utils.CsWrapFunc;
using VDS.Utils.Constant;

namespace Reprogramming.IP24
{
    class ESC_1002_ESCL_11015600 : NewDownload1
    {
        /// <summary>
        /// Start address and span of the whole flash image; a start of zero means none has been
        /// recorded yet. Only Erase(0) sets these fields, and nothing resets them.
        /// </summary>
        long forCheckStart = 0;
        long forCheckLength = 0;

        public ESC_1002_ESCL_11015600()
        {
            this.m_ipkFamily = "IPK_1002";
            this.m_ipkName = "IPK_11016400";
            this.m_7DFCanEcu = "GEN_7DF_CANHS311";
            this.m_odoRequest = "22B101";
            this.m_odoResponse = "62B101";
            this.m_NCRCharCount = 18;
            KeyAlgorithm(0x22);
        }

        protected override int Erase(int i)
        {
            if (i == 0)
            {
                foreach (FlashHexFile item in m_lstFlashFiles)
                {
                    foreach (int it in item.getBlocks().Keys)
                    {
                        // Block addresses and lengths are hexadecimal strings. The first nonzero
                        // start is kept, and the span runs to the end of the last block visited,
                        // including any gaps. For example, blocks at 8000 (length 1000) and A000
                        // (length 200) give start 0x8000 and length 0xA000 + 0x200 - 0x8000 =
                        // 0x2200.
                        long m_start = Convert.ToInt32(item.getBlocks()[it].Address, 16);
                        long m_length = Convert.ToInt32(item.getBlocks()[it].Length, 16);
                        if (forCheckStart == 0)
                        {
                            forCheckStart = m_start;
                        }
                        forCheckLength = m_start + m_length - forCheckStart;
                    }
                }
                // Each value is written as 8 hex digits, so the example gives 3101FF0044 +
                // 00008000 + 00002200. A reply not starting with 71 fails the erase with -1.
                string requestStr = (string.Format("3101FF0044{0:X8}{1:X8}", this.forCheckStart, this.forCheckLength));
                GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
                int galberaResult = hexaRes.galberaResult;
                int error_code;
                CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, -1, requestStr, hexaRes.hexaString);
                if (galberaResult != (int)GALBERAErrors.GALBERA_RES_OK || !hexaRes.hexaString.StartsWith("71"))
                {
                    _ChangeStatus(error_code, 0, "clear memory failed", "");
                    return -1;
                }
            }
            return 0;
        }

        protected override bool Checka_Programming_Integrity()
        {
            // Uses the range saved by Erase(0); if Erase(0) has not run, both values are still 0.
            string requestStr = (string.Format("3101FF0144{0:X8}{1:X8}", this.forCheckStart, this.forCheckLength));
            GALBERAHexaResult hexaRes = MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, requestStr, false);
            int galberaResult = hexaRes.galberaResult;
            int error_code;
            CheckResponse.CheckResponseCompletely(ref galberaResult, out error_code, -1, requestStr, hexaRes.hexaString);
            if (galberaResult != (int)GALBERAErrors.GALBERA_RES_OK || !hexaRes.hexaString.StartsWith("71"))
            {
                _ChangeStatus(error_code, 0, "check memory failed", "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// This is the same identification write as BCM_BCM_11003100.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(500);

            GetNCRRefNumber();
            GetVCISerialNumber();

            // The serial is cut to 18 characters and the part number to 10, and only the first 8
            // part characters pass through BCDToAscii.
            string serial_number = "FFFFFFFFFFFFFFFFFFFFFFFF" + m_strNCFRef;
            serial_number = serial_number.Substring(serial_number.Length - 18);

            string part_number = "FFFFFFFFFF" + this.Conf.strPartNumber;
            part_number = part_number.Substring(part_number.Length - 10);
            string part_pre8 = part_number.Substring(0, 8);
            string part_last2 = part_number.Substring(8);

            string step_1 = (string.Format("2EF187{0}{1}", CommonFunction.BCDToAscii(part_pre8), part_last2));
            // The write replies are not checked, and the method returns true in every case.
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, step_1, false);

            step_1 = (string.Format("2EF110{0}FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", part_number));
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, step_1, false);

            step_1 = (string.Format("2EF121{0}FFFFFFFFFFFFFF", serial_number));
            MiddleWare.GALBERAHexa(this.Conf.strFamily, this.Conf.strVariant, step_1, false);

            return true;
        }
    }
}
