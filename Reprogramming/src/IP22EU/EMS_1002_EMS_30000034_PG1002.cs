/*
 * Adjusts the inherited engine-module flash sequence. The constructor sets a 256-byte transfer cap
 * and the IPK name and odometer fields. DownloadStart waits 10 s, then erases by file position and
 * sends each block as a download request, a run of 36 frames and a transfer exit carrying a CRC16
 * of the block's Data string. The integrity and dependency overrides return true.
 * _PostWriteReprData reads the NCF reference and VCI serial and writes three records built from
 * them, the odometer and the part number. Replies and exceptions are ignored there.
 */
using Reprogramming.IP21_HU_IP2X_30000034.TransferProgramme;
using System;
using System.Linq;
using System.Threading;
using VDS.Utils;

namespace Reprogramming.IP22EU
{
    class EMS_1002_EMS_30000034_PG1002 : Reprogramming.IP21MCE.EMS_1002_EMS_30000034_PG1002
    {
        public EMS_1002_EMS_30000034_PG1002()
        {
            m_maxTransferSize = 256;
            m_ipkName = "IPK_11001700";
            m_odoRequest = "22E101";
            // The expected reply is the request with its leading 2 changed to 6, which gives
            // 62E101.
            m_odoResponse = "6" + m_odoRequest.Substring(1);
        }
        
        /// <summary>
        /// Returns 0 on success. Failures return -1 for erase, -4 for a zero package size, -5 for a
        /// transfer frame and -6 for a transfer exit; -8 and -9 cannot occur because both checks
        /// return true.
        /// </summary>
        public override int DownloadStart()
        {
            Thread.Sleep(10000);
            bool isOk = true;
            int iTransPos = 0;

            int key = 0;
            foreach (FlashHexFile flashHexFile in m_lstFlashFiles)
            {
                // key counts files. Erase maps file 0 and file 1 to erase routines and treats file
                // 2 as needing no erase.
                if (Erase(key++) != 0)
                {
                    isOk = false;
                    return -1;
                }

                foreach (int dataIndex in flashHexFile.getBlocks().Keys)
                {
                    int iPackageSize = SendDownloadRequest(flashHexFile.getBlocks()[dataIndex].Address.Substring(0, 8), flashHexFile.getBlocks()[dataIndex].Length.Substring(0, 8));
                    if (iPackageSize == 0) { return -4; }

                    // The ECU size is capped at 256, and 2 is removed, so each frame carries at
                    // most 254 data bytes.
                    iPackageSize = Math.Min(iPackageSize, m_maxTransferSize);
                    iPackageSize -= 2; //减去2个protocal的2个字节

                    int transDataBlockIndex = 0;
                    int blockSequence = 0;
                    // With <= alone the loop would run once more at the end. The break on
                    // item_lenth <= 0 is what stops it when no bytes remain.
                    while ((2 * transDataBlockIndex) <= flashHexFile.getBlocks()[dataIndex].Data.Length)
                    {
                        int item_lenth = Math.Min(((flashHexFile.getBlocks()[dataIndex].Data.Length - 2 * transDataBlockIndex) / 2), iPackageSize);
                        if (item_lenth <= 0) { break; }
                        blockSequence++;
                        // X2 keeps the counter two hex digits. The % 0x100 wraps 256 back to 00.
                        string transferRequest = "36" + ((blockSequence % 0x100).ToString("X2")) + flashHexFile.getBlocks()[dataIndex].Data.Substring(2 * transDataBlockIndex, item_lenth * 2);

                        //发送数据(TransFerdata)并下载(Download)
                        Thread.Sleep(10);//平衡速度与稳定性
                        if (SendTransferData(transferRequest, iTransPos) == false) { return -5; }

                        iTransPos += item_lenth;
                        transDataBlockIndex += item_lenth;
                    }

                    // The CRC is taken over the block's Data string with start value 0xFFFF. It is
                    // sent in the transfer exit that closes this block.
                    ushort crc16 = CRC16_CCITT.CRC16(flashHexFile.getBlocks()[dataIndex].Data, 0xFFFF);

                    //发送TransferExit
                    if (SendTransExit(iTransPos, crc16) == false) { return -6; }
                }
                if (isOk == false) { break; }
            }

            if (Checka_Programming_Integrity() == false) { return -8; }
            if (Check_Programming_Dependency() == false) { return -9; }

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

        /// <summary>
        /// Position 0 sends 3101FF01, position 1 sends 3101FF02, and position 2 returns 0 without
        /// sending anything.
        /// </summary>
        protected override int Erase(int filePosition)
        {
            string requestCmd = "", responseCmd;
            switch (filePosition++)
            {
                case 0: requestCmd = "3101FF01"; break;
                case 1: requestCmd = "3101FF02"; break;
                case 2: return 0;
            }
            responseCmd = "7" + requestCmd.Substring(1);

            var ret = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, requestCmd);
            int resultVariable, pRecErrCode;
            resultVariable = ret.galberaResult;
            CheckResponse.CheckResponseCompletely(ref resultVariable, out pRecErrCode, 0x02, requestCmd, ret.hexaString);
            // Success needs a zero checked result and a reply exactly equal to the request with
            // its leading 3 changed to 7, as in 7101FF01.
            if (resultVariable == 0 && responseCmd == ret.hexaString)
            {
                return 0;
            }
            return (-1);
        }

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
                // Each value is left-padded with F, and only its rightmost characters are kept:
                // NCF reference 10, VCI serial 12, odometer 6, part number 10. Longer values lose
                // their leftmost characters. Example: serial 0x1A3 becomes FFFFFFFFF1A3.
                strSeriNo = strSeriNo.Substring(strSeriNo.Length - 10);
                strConut = strConut.Substring(strConut.Length - 12);
                strODO = strODO.Substring(strODO.Length - 6);
                strOriginalPartNum = strOriginalPartNum.Substring(strOriginalPartNum.Length - 10);

                // F110 gets part number, serial, odometer and FFFF. F121 gets the same fields with
                // the NCF reference in place of the part number. F187 gets the part number alone.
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
            // Returns true after any outcome, because send results are not read and exceptions are
            // swallowed.
            return true;
        }
    }
}
