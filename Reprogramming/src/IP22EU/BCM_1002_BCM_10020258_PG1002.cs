/*
 * Reflashes the BCM through the GALBERA middleware. _InnerDownloadProcess reopens the vehicle as
 * PROG_VEH, reads the odometer and the VCI serial, opens a transaction, sends 1002 and registers
 * the seed-key exchange. It then sends every block of each flash file as a download request, a run
 * of 36 frames and a transfer exit. Afterwards it copies part of the 22F120 reply and the part
 * number into two writes, then sends 1101 twice: first functionally under PROG_VEH, then
 * physically under Vehicle. Any return or exception inside the try still passes through the
 * finally block, which ends the transaction and leaves the vehicle open as Vehicle.
 */
using System;
using System.Linq;
using System.Threading;
using GALBERA.VDS.Reprogramming.ECU;
using VDS.Utils;
using System.Diagnostics.Eventing.Reader;
using static Reprogramming.IP21_BCM_10020218.TransferProgramme;
using static Reprogramming.IP21_BCM_11000200.TransferProgramme;

namespace Reprogramming.IP22EU
{
    /// <summary>
    /// Keeps the inherited BCM members and replaces the download process and the download request.
    /// </summary>
    class BCM_1002_BCM_10020258_PG1002 : IP21MCE.BCM_BCM_11000200
    {
        /// <summary>
        /// All outcomes are reported only through _ChangeStatus, because the method returns void;
        /// code 0 with progress 101 is the success report.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // Closing first makes the PROG_VEH open start from a fresh connection. A failure here,
            // or at the transaction start, returns before the try, so no cleanup runs.
            VDSCore.MiddleWare.GALBERACloseVehicle();
            if (VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH).galberaResult != 0) { _ChangeStatus(-1, 0, "switch vehicle failed", ""); return; }

            //获取记里鼓里程值
            this.GetODO("IPK", "IPK_11001700", "22B102", "62B102");

            m_strSoftwareNumber = "";
            //获取VCI vci序列号
            GetVCISerialNumber();

            //启动通讯
            if (VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0) { _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); return; }
            try
            {
                string req = $"1002";
                var res = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req, false);
                int ret, pRecErrCode;
                ret = res.galberaResult;
                // CheckResponseCompletely folds the raw result and the reply into ret, with 0xFE
                // as its extra argument. It also sets pRecErrCode, and any non-zero ret stops the
                // flow before the seed-key setup.
                CheckResponse.CheckResponseCompletely(ref ret, out pRecErrCode, 0xFE, req, res.hexaString);
                if (ret != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send 1002 command failed", "");
                    return;
                }

                // Registers the seed-key parameters for the 2705/2706 exchange with the
                // middleware. If registration fails, status 160 is reported.
                if (VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0x14).galberaResult != 0)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }

                //刷写
                bool isOk = true;
                // sendByteTotal is never reset between blocks or files. It is the running byte
                // offset passed to SendTransferData and SendTransExit.
                int sendByteTotal = 0;
                int loopIndex = 0;
                foreach (FlashHexFile flashHexFile in m_lstFlashFiles)
                {
                    string eraseRequest = "";
                    // The post-increment pairs each flash file with a routine request by its
                    // position in m_lstFlashFiles: 0 gets FF01, 1 gets FF02 and 2 gets FF0A.
                    switch (loopIndex++)
                    {
                        case 0:
                            eraseRequest = "3101FF01";
                            break;
                        case 1:
                            eraseRequest = "3101FF02";
                            break;
                        case 2:
                            eraseRequest = "3101FF0A";
                            break;
                    }

                    var result = 1;
                    string erase_response = "7" + eraseRequest.Substring(1);
                    if (result == 0)
                    {
                        _ChangeStatus(pRecErrCode, (int)(100.0f * ((sendByteTotal + 1) * 1.0f / TotalFirmwareLength)), "Hex file begin failed", "");
                        return;
                    }

                    foreach (int index in flashHexFile.getBlocks().Keys)
                    {
                        //flash download request
                        int iPackageSize = SendDownloadRequest(flashHexFile.getBlocks()[index].Address.Substring(0, 8), flashHexFile.getBlocks()[index].Length.Substring(0, 8));
                        if (iPackageSize == 0) { _ChangeStatus(SAICAPIREAD, 0, "start communication failed", ""); return; }

                        // Worked example: if the ECU offers 0x400, Math.Min gives 242, and the
                        // next line leaves 240 data bytes per frame.
                        iPackageSize = Math.Min(iPackageSize, 0xF2);//VCI限制
                        iPackageSize -= 2; //减去2个protocal的2个字节

                        //transfer data
                        int transDataBlockIndex = 0;
                        int blockSequence = 0;
                        // Data holds hex text at two characters per byte, so doubling the byte
                        // offset gives the character position. The loop ends once every character
                        // has been sent.
                        while ((2 * transDataBlockIndex) < flashHexFile.getBlocks()[index].Data.Length)
                        {
                            // Example: Data of 1000 characters (500 bytes) with 240-byte frames
                            // gives chunks of 240, 240 and 20.
                            int item_lenth = Math.Min(((flashHexFile.getBlocks()[index].Data.Length - 2 * transDataBlockIndex) / 2), iPackageSize);
                            if (item_lenth <= 0) { break; }

                            blockSequence++;
                            // The counter restarts at 1 for each block and wraps to 00 after FF.
                            // PadLeft keeps it two hex digits, as in "0A".
                            string transferRequest = "36" + ((blockSequence % 0x100).ToString("X")).PadLeft(2, '0') + flashHexFile.getBlocks()[index].Data.Substring(2 * transDataBlockIndex, item_lenth * 2);

                            //发送数据(TransFerdata)并下载(Download)
                            Thread.Sleep(10);//平衡速度与稳定性
                            // The offset passed here is the total before this frame is added.
                            if (SendTransferData(transferRequest, sendByteTotal) == false)
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }

                            sendByteTotal += item_lenth;
                            transDataBlockIndex += item_lenth;
                        }

                        long long_checksum = 999L;

                        //发送TransferExit
                        if (SendTransExit(sendByteTotal, long_checksum) == false)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }
                    if (isOk == false) { break; }
                }

                { //21会签日期
                    req = "22F120";
                    //读取数据 主要是包含了年月日
                    res = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req);
                    // The first 6 hex characters of the reply are dropped. A reply shorter than
                    // that throws, and the catch reports the failure.
                    string test = res.hexaString.Substring(6);

                    //写入日期
                    req = "2EF110" + (Conf.strPartNumber).PadLeft(10, '0')
                        
                        + "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
                    // The part number is padded to at least 10 characters and followed by fixed F
                    // filler. The reply is not checked.
                    res = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req);
                    
                    // 年月日
                    req = "2EF121" + test.Substring(0, 18)

                        + "FFFFFFFFFFFFFF";
                    // Writes the first 18 characters of the 22F120 data (9 bytes) followed by 7 F
                    // bytes. A reply shorter than 24 characters throws at the Substring.
                    res = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, req);
                }
                {
                    // The session is rebuilt twice so that 1101 goes out first functionally under
                    // PROG_VEH, then, after 100 ms, physically under Vehicle. No result is
                    // checked, so the success report follows even if a reset fails.
                    VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                    VDSCore.MiddleWare.GALBERACloseVehicle();
                    VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH);
                    VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                    VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1101");
                    VDSCore.MiddleWare.GALBERACloseVehicle();
                    Thread.Sleep(100);
                    VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle);
                    VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                    VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101", false);
                }

                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
            }
            catch (Exception)
            {
                // Any exception inside the try, including a too-short reply, is reported with the
                // same communication-failure status.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                //退出 编程会话
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                // This also runs after success, so the transaction begun for the final reset is
                // ended and the vehicle is left open as Vehicle.
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle);
            }
        }

        /// <summary>
        /// Sends the download request through SendDownloadRequestVDS. The returned package size
        /// must be non-zero for the transfer to go on.
        /// </summary>
        override protected int SendDownloadRequest(string memad, string memsz)
        {
            return SendDownloadRequestVDS(memad, memsz);
        }
    }


}
