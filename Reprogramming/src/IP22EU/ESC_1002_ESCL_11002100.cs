/*
 * Flashes the ESCL by erasing address ranges inside DownloadStart rather than through Erase. For
 * each flash file it first spans the blocks to find a start address and a length, then runs
 * routine FF00 over that range. Each block then goes out as a download request, a run of 36 frames
 * and a transfer exit. After all files, routine FF01 checks the range from the first file's start
 * to the end of the last file's span. The Erase, integrity and dependency overrides only succeed.
 * _PostWriteReprData writes three F-padded records and always returns true.
 */
using IP21_Esc_Reprogramming.IP21_Esc_11000100.TransferProgramme;
using GALBERA.VDS.Reprogramming.ECU;
using System;
using System.Linq;
using System.Threading;
using VDS.Log;
using VDS.Utils;
using static Reprogramming.IP21_ESCL_ECU.TransferProgramme;
using static Reprogramming.IP21_MCE_1002_DC.Vehicle;
using static Reprogramming.IP21MCE.Vehicle;

namespace Reprogramming.IP22EU
{
    class ESC_1002_ESCL_11002100 : IP21MCE.ESCL_ECU_ESCL_11000100
    {
        public ESC_1002_ESCL_11002100()
        {
            m_maxTransferSize = 256;
            m_ipkName = "IPK_11001700";
            m_odoRequest = "22E101";
            m_odoResponse = "6" + m_odoRequest.Substring(1);
        }

        public override int DownloadStart()
        {
            Thread.Sleep(10000);
            bool isOk = true;
            int iTransPos = 0;

            long start = 0;
            long len = 0;
            long checkStart = -1;
            int KeyIndex = 0;
            string checkRequest = "";
            GALBERAHexaResult ret;
            foreach (FlashHexFile flashHexFile in m_lstFlashFiles)
            {
                string request = "";

                // First cycle get min/max block values.
                start = -1;
                foreach (int index in flashHexFile.getBlocks().Keys)
                {
                    // Addresses and lengths are parsed as base-16 from their first 8 characters.
                    long blockStart = Convert.ToInt64(flashHexFile.getBlocks()[index].Address.Substring(0, 8), 16);
                    long blockLen = Convert.ToInt64(flashHexFile.getBlocks()[index].Length.Substring(0, 8), 16);

                    // -1 marks start as unset, so even address 0 can become start. len is
                    // rewritten on every block, so it ends as the last block's end minus start.
                    // Example: 0x8000/0x100 then 0x9000/0x200 gives start 0x8000 and len 0x1200.
                    if (start < 0)
                        start = blockStart;
                    len = (blockStart + blockLen) - start;
                }

                // checkStart is taken from the first file only and is kept for the final check.
                if (checkStart < 0)
                    checkStart = start;
                // 44 comes before the 8-digit start and length fields. A non-zero result or a
                // reply not starting with 71 aborts with -1 before any block is written.
                request = $"3101FF0044{start:X8}{len:X8}";
                ret = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request);
                if (ret.galberaResult != 0 || !ret.hexaString.StartsWith("71"))
                {
                    _ChangeStatus(KeyIndex, 0, "clear memory failed", "");
                    return -1;
                }

                // Second cycle do writing.
                foreach (int index in flashHexFile.getBlocks().Keys)
                {
                    int iPackageSize = SendDownloadRequest(flashHexFile.getBlocks()[index].Address.Substring(0, 8), flashHexFile.getBlocks()[index].Length.Substring(0, 8));
                    if (iPackageSize == 0) { return -4; }

                    // The payload is capped at 256 minus 2, so at most 254 bytes go in each frame.
                    iPackageSize = Math.Min(iPackageSize, m_maxTransferSize);
                    iPackageSize -= 2; //减去2个protocal的2个字节

                    int transDataBlockIndex = 0;
                    int blockSequence = 0;
                    // Data is hex text, so byte offsets are doubled. The item_lenth break ends the
                    // loop when the block is exhausted.
                    while ((2 * transDataBlockIndex) <= flashHexFile.getBlocks()[index].Data.Length)
                    {
                        int item_lenth = Math.Min(((flashHexFile.getBlocks()[index].Data.Length - 2 * transDataBlockIndex) / 2), iPackageSize);
                        if (item_lenth <= 0) { break; }
                        blockSequence++;
                        // The counter restarts at 01 for each block and wraps after FF.
                        string transferRequest = "36" + ((blockSequence % 0x100).ToString("X2")) + flashHexFile.getBlocks()[index].Data.Substring(2 * transDataBlockIndex, item_lenth * 2);

                        //发送数据(TransFerdata)并下载(Download)
                        Thread.Sleep(10);//平衡速度与稳定性
                        // iTransPos runs across all files and blocks and is passed before this
                        // frame is added.
                        if (SendTransferData(transferRequest, iTransPos) == false) { return -5; }

                        iTransPos += item_lenth;
                        transDataBlockIndex += item_lenth;
                    }

                    UInt16 crc16 = 0;

                    //发送TransferExit
                    if (SendTransExit(iTransPos, crc16) == false) { return -6; }
                }
                if (isOk == false) { break; }
            }

            // The length is measured from the first file's start to the last file's end. Example:
            // first file at 0x8000, last spanning 0xA000 plus 0x800, gives length 0x2800.
            checkRequest = $"3101FF0144{checkStart:X8}{start + len - checkStart:X8}";
            ret = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, checkRequest);
            if (ret.galberaResult != 0 || !ret.hexaString.StartsWith("71"))
            {
                _ChangeStatus(KeyIndex, 0, "check memory failed", "");
                // Any failure of the check routine returns -99.
                return -99;
            }

            return 0;
        }

        protected override int SendDownloadRequest(string memad, string memsz)
        {
            return SendDownloadRequestVDS(memad, memsz);
        }

        protected override bool Checka_Programming_Integrity()
        {
            return true;
        }

        protected override bool Check_Programming_Dependency()
        {
            return true;
        }

        protected override int Erase(int filePosition)
        {
            // Erase succeeds without sending anything, because DownloadStart already erases each
            // file's range.
            return 0;
        }
        /// <summary>
        /// Each value is left-padded with F and cut to its rightmost 10, 12, 6 or 10 characters.
        /// F110 and F121 share serial and odometer, and F187 gets the part number alone. Replies go
        /// unread and exceptions are swallowed.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            //写重编程次数
            Thread.Sleep(500);

            try
            {
                GetNCRRefNumber();
                GetVCISerialNumber();

                string strSeriNo = "FFFFFFFFFFFF" + m_strNCFRef;
                string strConut = "FFFFFFFFFFFF" + m_nVCISerialNumber.ToString("X2");
                string strODO = "FFFFFFFFFFFF" + m_strODOValue;
                string strOriginalPartNum = "FFFFFFFFFF" + Conf.strPartNumber;
                strSeriNo = strSeriNo.Substring(strSeriNo.Length - 10);
                strConut = strConut.Substring(strConut.Length - 12);
                strODO = strODO.Substring(strODO.Length - 6);
                strOriginalPartNum = strOriginalPartNum.Substring(strOriginalPartNum.Length - 10);

                string request = "2EF110" + strOriginalPartNum + strConut + strODO + "FFFF";
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request);

                request = "2EF121" + strSeriNo + strConut + strODO + "FFFF";
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request);

                request = "2EF187" + strOriginalPartNum;
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request);
            }
            catch (Exception)
            {
            }
            return true;
        }
    }
}
