/*
 * Sets key algorithm 34 and reads the odometer from IPK_11000300 through E101. Erase(0) computes
 * one address range over the flash blocks, stores it in forCheckStart and forCheckLength and
 * erases it with routine FF00. _PostWriteReprData sends the same two fields to routine FF01, so it
 * relies on Erase(0) having run first; otherwise both stay 0.
 */
using System;
using VDS.Utils;
using VDS.Utils.Type;
using static VDS.Utils.VDSCore;

namespace Reprogramming.IP21MCE
{
    class ESCL_ECU_ESCL_11000100 : NewDownload1
    {
        /// <summary>
        /// Start and length of the range shared by the erase and the post-write check.
        /// </summary>
        long forCheckStart = 0, forCheckLength = 0;
        public ESCL_ECU_ESCL_11000100()
        {
            KeyAlgorithm(34);
            //---------------------------------------
            m_ipkName = "IPK_11000300";
            m_odoRequest = "22E101";
            m_odoResponse = "62E101";
        }
        protected override int Erase(int i)
        {
            // 0.0.5.6 Erase flash memory
            if (i == 0)
            {
                bool firstBlock = true;
                foreach (FlashHexFile file in m_lstFlashFiles)
                {
                    foreach (int addr in file.getBlocks().Keys)
                    {
                        // Addresses and lengths are hex strings, and Convert.ToInt32 with base 16
                        // throws on anything else.
                        long longStartAddress = Convert.ToInt32(file.getBlocks()[addr].Address, 16);
                        long longLength = Convert.ToInt32(file.getBlocks()[addr].Length, 16);
                        // The first block iterated sets the start of the range.
                        if (firstBlock)
                        {
                            forCheckStart = longStartAddress;
                            firstBlock = false;
                        }
                        // Recomputed for each block, so the length runs from the first block's
                        // start to the end of the last block visited. Blocks 0x1000+0x200 then
                        // 0x3000+0x100 give start 0x1000 and length 0x2100.
                        forCheckLength = longStartAddress + longLength - forCheckStart;
                    }
                }
                // Routine FF00 with format 44 takes eight hex digits of start, then eight of
                // length.
                string strCmd = string.Format("3101FF00" + "44{0:X8}{1:X8}", forCheckStart, forCheckLength);

                GALBERAHexaResult result = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strCmd, false);
                int galberaRes = result.galberaResult;
                int err;
                CheckResponse.CheckResponseCompletely(ref galberaRes, out err, -1, strCmd,
                                                         result.hexaString);
                if (galberaRes != (int)ExecResult.GALBERA_SUCCESS ||
                    result.hexaString.StartsWith("71") == false)
                {
                    _ChangeStatus(err, 0, "clear memory failed", "");
                    return -1;
                }
            }
            return 0;
        }

        #region PG

        protected override bool _PostWriteReprData()
        {
            // Sends the same range as the erase to routine FF01, and the reply must start with 71.
            string strCmd = string.Format("3101FF01" + "44{0:X8}{1:X8}", forCheckStart, forCheckLength);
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
            return true;
        }
        #endregion
    }
}
