/*
 * Replaces the inherited IP21MCE BCM download with its own block-by-block transfer.
 * _InnerDownloadProcess switches to PROG_VEH, reads the odometer, refreshes the VCI serial and
 * opens a transaction. It then requests session 1002 and sets up seed-key access with 2705/2706.
 * For each flash file it sends every block as a download request, 36 frames and a transfer exit.
 * Afterwards it reads F120, writes F187, F110 and F121, and sends 1101 on both vehicles before
 * reporting progress 101. _PostWriteReprData is a separate override that is not called from
 * _InnerDownloadProcess.
 */
using System;
using System.Linq;
using Vector.Vts.ApiWrapper;
using Vector.Vts.Edf;
using VDS.Common;
using VDS.Utils;
using System.Threading;

namespace Reprogramming.IP2XMY13
{
    class BCM_1002_BCM_10020258_PG1002 : Reprogramming.IP21MCE.BCM_BCM_11000200
    {
        protected override void _InnerDownloadProcess()
        {
            // No PreWriteReprData or _PrelogFunc step runs here. The transaction below opens on
            // PROG_VEH.
            VDSCore.MiddleWare.GALBERACloseVehicle();

            GALBERAResult sr = VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
            if (sr.galberaResult != 0)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;

            }

            // The odometer is read from IPK/IPK_11000300 using the 22B102/62B102 pair given here.
            GetODO("IPK", "IPK_11000300", "22B102", "62B102");
            m_strSoftwareNumber = "";
            GetVCISerialNumber();
            // This start and the vehicle switch above sit outside try, so their failures return
            // without the finally cleanup.
            GALBERAResult result = VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            if (result.galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }

            try
            {

                #region programming

                string strType = "1002";
                GALBERAHexaResult hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);
                int iRes = hexaRes.galberaResult;
                int error;
                // 0xfe is the default code handed to CheckResponseCompletely. iRes, as that call
                // leaves it, decides failure.
                CheckResponse.CheckResponseCompletely(ref iRes, out error, 0xfe, strType, hexaRes.hexaString);
                if (iRes != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "send 1002 command failed", "");
                    return;
                }
                // After 10 s, seed-key setup runs with fixed 2705/2706 requests and algorithm
                // 0x14. There is no retry.
                Thread.Sleep(10000);
                GALBERAResult skvResult = VDSCore.MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant,
                    "zhb", 0x2ECDB585, 0x04, "2705", "2706", 0x14);
                if (skvResult.galberaResult != 0)
                {
                    _ChangeStatus(SAICAPIREAD + DEFAULTRESPONSE, 0, "Validate seed key failed!", "");
                    return;
                }

                bool bOk = true;
                int iSentSize = 0;
                int iOrder = 0;
                foreach (FlashHexFile hexfile in m_lstFlashFiles)
                {

                    string strSE = "";
                    switch (iOrder++)
                    {
                        case 0:
                            strSE = "3101FF01";
                            break;
                        case 1:
                            strSE = "3101FF02";
                            break;
                        case 2:
                            strSE = "3101FF0A";
                            break;
                    }

                    int ipeRes = 1;//Preset mode .
                    if (ipeRes == 0)
                    {
                        _ChangeStatus(error, (int)(100.0f * (iSentSize + 1) / TotalFirmwareLength), "Hex file begin failed", "");
                        return;
                    }


                    // For each block, the flow sends a download request with the first 8
                    // characters of address and length, then the data frames, then a transfer
                    // exit.
                    foreach (int iKey in hexfile.getBlocks().Keys)
                    {

                        // SendDownloadRequest returns the frame size to use, and 0 means the
                        // request failed.
                        int bufferSize = SendDownloadRequest(hexfile.getBlocks()[iKey].Address.Substring(0, 8), hexfile.getBlocks()[iKey].Length.Substring(0, 8));

                        if (bufferSize == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                        // The size is capped at 0xF2, then reduced by 2 to leave room for the 36
                        // byte and the sequence counter. For example, an offer of 0x400 gives
                        // 0xF0, which is 240 data bytes per frame.
                        bufferSize = Math.Min(bufferSize, 0xf2);


                        bufferSize -= 2;
                        int iData = 0;
                        int iSeq = 0;
                        // Data is a hex string with two characters per byte. So iData counts
                        // bytes, and iData * 2 indexes characters.
                        while (iData * 2 < hexfile.getBlocks()[iKey].Data.Length)
                        {
                            // The last frame takes what remains. For example, 500 bytes at 240 per
                            // frame are sent as 240, 240 and 20.
                            int curIDataSize = Math.Min((hexfile.getBlocks()[iKey].Data.Length - iData * 2) / 2, bufferSize);
                            // With an odd character count, the final lone character gives 0 here
                            // and ends the loop.
                            if (curIDataSize <= 0)
                            {
                                break;
                            }

                            ++iSeq;
                            // The sequence counter starts at 1 and wraps with % 0x100, so frame
                            // 256 uses 00 and frame 257 uses 01. It restarts for every block.
                            string strTransferRequest = string.Format("36{0:X2}{1}", iSeq % 0x100, hexfile.getBlocks()[iKey].Data.Substring(iData * 2, curIDataSize * 2));
                            System.Threading.Thread.Sleep(10);
                            if (!SendTransferData(strTransferRequest, iSentSize))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }
                            // iSentSize runs across all blocks and files and feeds the progress
                            // percentage.
                            iSentSize += curIDataSize;
                            iData += curIDataSize;
                        }
                        // A transfer exit follows every block, and the checksum argument is the
                        // constant 999.
                        long lCheckSum = 999;
                        if (!SendTransExit(iSentSize, lCheckSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }

                    if (!bOk)
                        break;
                }
                #endregion


                // From the F120 reply, the first 6 characters are skipped and at most 18 are kept.
                // If the read fails, strHex stays empty and F121 gets only the F fill.
                string strHex = "";
                strType = "22F120";
                hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

                if (hexaRes.galberaResult == 0)
                {
                    strHex = hexaRes.hexaString.Substring(6);
                    if (strHex.Length > 18)
                        strHex = strHex.Substring(0, 18);
                }

                string strTempPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
                strTempPartNumber = strTempPartNumber.Substring(strTempPartNumber.Length - 10);

                // F187 gets the F-padded last 10 characters, while F110 pads with 0. For example,
                // "12345678" gives FF12345678 for F187 and 0012345678 for F110.
                strType = "2EF187" + strTempPartNumber;
                VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);
                strType = "2EF110" + Conf.strPartNumber.PadLeft(10, '0') + "FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF";
                hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

                strType = "2EF121" + strHex + "FFFFFFFFFFFFFF";
                hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strType);

                // The replies to these writes are not checked. The transaction is closed, then
                // 1101 is sent functionally on PROG_VEH, then physically on Vehicle after 100 ms.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();

                VDSCore.MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);
                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1101");
                VDSCore.MiddleWare.GALBERACloseVehicle();

                Thread.Sleep(100);


                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
                VDSCore.MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
                hexaRes = VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101");
                // Success is reported with error code 0 and progress 101.
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
                return;

            }
            catch (Exception err)
            {
                // Every exception is reported as a communication failure, including one from
                // Substring on an F120 reply shorter than 6 characters.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // This also runs after the success path, so the transaction is ended again and
                // Vehicle is closed and reopened.
                VDSCore.MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                VDSCore.MiddleWare.GALBERACloseVehicle();
                VDSCore.MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        /// <summary>
        /// Refreshes the NCR reference and VCI serial and calls SetPartNumber. It then writes F110
        /// with the F-padded part number and F121 with the NCF reference, and always returns true.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            Thread.Sleep(500);

            GetNCRRefNumber();
            GetVCISerialNumber();

            string strNCFRef = "FFFFFFFFFFFF" + this.m_strCaliPartNumber;
            strNCFRef = strNCFRef.Substring(strNCFRef.Length - 10);

            // Missing leading characters of the NCF reference become F, for example "ABCDEF" gives
            // 12 F's followed by ABCDEF.
            strNCFRef = "FFFFFFFFFFFF" + this.m_strNCFRef;
            // strNCFRef is trimmed to its last 18 characters, which needs m_strNCFRef to be at
            // least 6 long. Missing leading characters become F.
            strNCFRef = strNCFRef.Substring(strNCFRef.Length - 18);

            string strProgDate = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            strProgDate = strProgDate.Substring(strProgDate.Length - 12);

            string strOdoValue = "FFFFFFFFFFFF" + m_strODOValue;
            strOdoValue = strOdoValue.Substring(strOdoValue.Length - 6);

            // The part number is F-padded and cut to its last 10 characters for F110.
            string strTempPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            strTempPartNumber = strTempPartNumber.Substring(strTempPartNumber.Length - 10);

            SetPartNumber();

            string sRequest = string.Format("2EF110{0}FFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF", strTempPartNumber);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);

            sRequest = string.Format("2EF121{0}FFFFFFFFFFFFFF", strNCFRef);
            VDSCore.MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, sRequest);

            return true;
        }
    }
}
