/*
 * Reflashes a controller: the interface is reopened under PROG_VEH, the odometer is read from the
 * IPK, the controller enters the 1002 session and is unlocked with seed and key, then every block
 * of every flash file goes through a 34 request, numbered 36 frames and a 37 exit, after which 2E
 * records are written and the unit is reset. The override helpers build the requests and parse the
 * replies, and they report a failure by filling m_Status and returning 0 or false.
 * _InnerDownloadProcess checks those returns and stops at the first failure. Once the try is
 * entered, its finally block ends the transaction and restores the Vehicle type on every exit.
 */
using System;
using System.Linq;
using static VDS.Utils.VDSCore;
using VDS.Utils;
using System.Xml.Serialization;
using GALBERA.DataTypes;

namespace Reprogramming.IP21
{
/// <summary>
/// Flashes the transmission controller with standard 10/27/34/36/37 services and writes the record
/// with 2E writes instead of 3B.
/// </summary>
class TCU_1002_TCU_11001500 : ECUDownloadBase
    {

        /// <summary>
        /// Opens the transaction and sends two functional requests with no reply checks. The
        /// comment on 280301 says it stops normal message broadcast; the second request is 1082.
        /// Always returns true.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "280301");//停止发播报文
            MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            // Because this never returns false, the "PrelogFunc invoking failed" branch in
            // _InnerDownloadProcess cannot be taken for this class.
            return true;
        }

        /// <summary>
        /// Reads the odometer over the IPK channel. pwsRet is SAICAPIREAD only when the IPK
        /// transaction cannot open, and a rejected or short reply still leaves it 0.
        /// </summary>
        protected override bool GetODO(string psRQ, out int pwsRet)
        {
            bool ret = false;
            int errdes = 0;
            // This default stays on any failure, so the record then carries "FFFFFF" as its
            // odometer field.
            m_strODOValue = "FFFFFF";

            if (MiddleWare.SAICECUBeginTransaction("IPK", "IPK_11001700").galberaResult == 0)//start communication
            {
                GALBERAHexaResult rc = MiddleWare.GALBERAHexa("IPK", "IPK_11001700", psRQ, false);
                // At least 12 hex characters are needed for Substring(6) followed by Substring(0,
                // 6): a 12-character reply yields its last 6 characters.
                if (rc.galberaResult == 0 && rc.hexaString.Length >= 12)
                {
                    ret = true;
                    m_strODOValue = rc.hexaString.Substring(6);
                    m_strODOValue = m_strODOValue.Substring(0, 6);
                }
                else
                {
                    ret = false;
                }
                // End is called only on the branch where begin succeeded.
                MiddleWare.SAICECUEndTransaction("IPK", "IPK_11001700");//end communication
            }
            else
            {
                ret = false;
                errdes = SAICAPIREAD;//OPERATIONFAILED
            }
            pwsRet = errdes;
            return ret;
        }

        /// <summary>
        /// Each step reports its own status and returns at the first failure. Only the final line
        /// sets proportion 101.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // The early returns before the try skip the finally block, so the switch back to
            // Vehicle does not run for them.
            MiddleWare.GALBERACloseVehicle();
            if (MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)//switch vehicle release mode、VCI communication mode
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            // Extended session is requested before the odometer read; its reply is not checked.
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1003", false);//extended session

            int wsRet;
            // The result is ignored and wsRet is overwritten by the later response checks. This
            // opens and ends an IPK transaction while the one opened above is still open.
            GetODO("22E101", out wsRet);


            

            // _PrelogFunc here always returns true and opens a transaction of its own.
            if (!_PrelogFunc())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            // Opened again after _PrelogFunc already opened one, with no end call in between.
            if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            try
            {

                #region step 1: enter programming session
                string strReqStr = "1002";
                int nRetCode;
                GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strReqStr, false);
                nRetCode = rc.galberaResult;
                // 254 is the value nRetCode takes when the reply check fails, so any rejected
                // reply ends the flash before the unlock.
                CheckResponse.CheckResponseCompletely(ref nRetCode, out wsRet, 254, strReqStr, rc.hexaString);
                if (nRetCode != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "HEXA[" + strReqStr + "] failed", "");
                    return;
                }
                // Fixed 10-second wait after the programming-session request before unlocking.
                System.Threading.Thread.Sleep(10000);
                #endregion // step 1: enter programming session

                #region step 4: Security Access 解锁ECU
                // Unlock uses 2701/2702; the last argument is 31, where the ECM passes 15.
                if (MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u, 4, "2701", "2702", 31).galberaResult != 0)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }
                #endregion // step 4. ECU Security Access unlock ECU

                #region step 5: download process
                // Stays true throughout, so the break after each file never fires.
                bool found_erased_area = true;
                int elapsedFrames = 0;

                // No per-file routine request is sent here, so the files differ only in their
                // blocks and addresses.
                foreach (FlashHexFile flashFile in m_lstFlashFiles)
                {
                    foreach (int idx in flashFile.getBlocks().Keys)
                    {
                        var curBlock = flashFile.getBlocks()[idx];
                        // On failure SendDownloadRequest has already filled m_Status, and the
                        // _ChangeStatus below overwrites it with SAICAPIREAD.
                        int nMaxBlocklen = SendDownloadRequest(curBlock.Address, curBlock.Length);
                        if (nMaxBlocklen == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }

                        // Passed to SendTransExit, which does not read it.
                        long checkSum = 999;
                        // Chunks are capped at 0x100 bytes and leave room for the two 36 header
                        // bytes within the limit parsed from the reply.
                        nMaxBlocklen = Math.Min(nMaxBlocklen - 2, 0x100);

                        int i = 0;
                        string transdata;
                        // The block sequence counter restarts at 1 for every block and wraps
                        // modulo 0x100: frames numbered 01..FF, then 00.
                        int idd = 0;
                        // Data is a hex string, so i counts bytes. Example: 1000 hex characters
                        // with a reply limit of 0x0FFF gives min(4093, 0x100) = 256, so frames of
                        // 256 and 244 bytes.
                        while ((i * 2) < curBlock.Data.Length)
                        {
                            // Integer division drops an odd trailing hex digit, and a block with
                            // under two characters left sends nothing.
                            int blocklen = Math.Min((curBlock.Data.Length - i * 2) / 2, nMaxBlocklen);
                            if (blocklen <= 0)
                            {
                                break;
                            }
                            idd++;
                            // X2 keeps the counter at two digits. The 256th frame of a block gets
                            // idd 256, which is sent as "00".
                            transdata = string.Format("36{0:X2}{1}", idd % 0x100, curBlock.Data.Substring(i * 2, blocklen * 2));
                            if (!SendTransferData(transdata, elapsedFrames))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }
                            // Counts data bytes, not frames, across all blocks and files, so
                            // progress is measured against TotalFirmwareLength for the whole
                            // firmware.
                            elapsedFrames += blocklen;
                            i += blocklen;
                        }

                        // Every block is closed with 37 before the next block's 34 request.
                        if (!SendTransExit(elapsedFrames, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }
                    if (!found_erased_area) break;
                }
                #endregion //DOWNLOAD PROCESS

                #region step 10 post WriteReprData
                // Its result is ignored. The 500 ms pause separates the record writes from the
                // reset.
                _PostWriteReprData();
                System.Threading.Thread.Sleep(500);
                // ResetECU's result is not checked, and the success status follows regardless.
                ResetECU();
                #endregion // step 10

                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
            }
            catch (Exception)
            {
                // Any exception also ends here, such as a Substring on a short reply in the
                // helpers.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs after every return inside the try and after the catch.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);//end communication
                MiddleWare.GALBERACloseVehicle();//VCI exit communication mode
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }

        /// <summary>
        /// Returns the unit's maximum block length parsed from the 74 reply, or 0 after filling
        /// m_Status on any failure.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string strmemad = memad;
            if (memad.Length > 6)
            {
                strmemad = memad.Substring(memad.Length - 6);
            }

            // PadLeft also handles odd-length values, e.g. "ABC" -> "000ABC".
            if (strmemad.Length < 6)
            {
                strmemad = strmemad.PadLeft(6, '0');
            }

            string addAndSize = memsz;
            if (memsz.Length > 6)
            {
                addAndSize = memsz.Substring(memsz.Length - 6);
            }
            if (addAndSize.Length < 6)
            {
                addAndSize = addAndSize.PadLeft(6, '0');
            }

            // Format byte 00 and length-format byte 33 (3-byte size, 3-byte address), then the
            // padded address and size, e.g. address "1234" -> "001234".
            string strReqStr = "340033" + strmemad + addAndSize;
            strReqStr = strReqStr.ToUpper();
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                strReqStr, false);

            int errsrc, errdes;

            errdes = rc.galberaResult;
            // 2 is the value errdes takes when the reply check rejects the reply.
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc
                , 2, strReqStr, rc.hexaString);

            if (errdes != 0)
            {
                // An empty reply means nothing came back, so the cause is set to communication
                // rather than to a negative response.
                if (rc.hexaString.Length == 0)
                {
                    BeginChangeStatus();

                    m_Status.error_code = 1;/*ERRSRCINTERNALSYSTEM*/
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";

                    EndChangeStatus();
                    return 0;
                }

                BeginChangeStatus();

                m_Status.error_code = errsrc;
                m_Status.propotion = 0;


                EndChangeStatus();

                FormatDownloadErrorCode(rc.hexaString);
                return 0;
            }

            string strRet = rc.hexaString;

            if (!strRet.StartsWith("74"))
            {
                BeginChangeStatus();

                m_Status.error_code = 2;/*ERRSRCRESPONSERESULT*/
                m_Status.propotion = 0;

                EndChangeStatus();

                FormatDownloadErrorCode(rc.hexaString);
                return 0;
            }
            // The high digit after "74" gives how many bytes hold the limit, e.g. "74200FFF" -> 2
            // bytes -> 0x0FFF = 4095.
            int leng = Convert.ToInt32(strRet.Substring(2, 1), 16);
            // A reply shorter than 4 + 2*leng characters throws here, which the caller's catch
            // reports as a communication failure.
            return Convert.ToInt32(strRet.Substring(4, 2 * leng), 16);
        }

        /// <summary>
        /// Sends 37 to close a block. checkSum is unused, and only a reply starting with "77"
        /// counts as success.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int errsrc, errdes;
            string strReqStr = "37";
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                strReqStr, false);
            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc, 2, strReqStr, rc.hexaString);
            // Tests the raw middleware result, so a reply rejected only by the check still goes on
            // to the "77" test.
            if (rc.galberaResult != 0)
            {
                if (rc.hexaString.Length == 0)
                {
                    _ChangeStatus(1/*ERRSRCINTERNALSYSTEM*/, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength),
                        "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                BeginChangeStatus();
                m_Status.error_code = errsrc;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(rc.hexaString);
                return false;
            }

            // Any other reply, such as a negative response, fails and is formatted by
            // FormatTransExitErrorCode.
            if (!rc.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;/*ERRSRCRESPONSERESULT*/
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();

                FormatTransExitErrorCode(rc.hexaString);
                return false;
            }
            return true;
        }


        /// <summary>
        /// Empty here; subclasses may override it.
        /// </summary>
        protected virtual void _ReverseSegments()
        { }


        protected override void PreviewSentData()
        {
            // 0x100 matches the chunk cap in the transfer loop, so the preview shows the same
            // frame sizes.
            _PreviewSentData(0x100);
        }

        /// <summary>
        /// Reads DID F1A2 and keeps 10 hex characters after the 6-character response header. The
        /// length check of 16 makes both Substring calls in range.
        /// </summary>
        protected override bool GetNCRRefNumber()
        {
            m_strNCFRef = "FFFFFFFFFF";

            int errdes, errsrc;
            string reqStr = "22F1A2";
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqStr, false);

            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc, errdes != 0 ? errdes : -1, reqStr, rc.hexaString);
            
            if (errdes == 0 && rc.hexaString.Length >= 16)
            {
                m_strNCFRef = rc.hexaString.Substring(6);
                m_strNCFRef = m_strNCFRef.Substring(0, 10);
                return true;
            }
            else
            {
                // Unlike the ECM version, no status is set on failure, and "FFFFFFFFFF" stays in
                // m_strNCFRef.
                return false;
            }
        }

        /// <summary>
        /// Failed reads are ignored and the F-filled defaults are written. m_strCaliPartNumber is
        /// never read in this class. Neither 2E reply is checked, so this always returns true.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            // Pause before the reads that follow the transfer.
            System.Threading.Thread.Sleep(1000);
            GetNCRRefNumber();
            GetVCISerialNumber();
            // Padded on the left with F and cut to the last 10 characters, e.g. "ABC" ->
            // "FFFFFFFABC". This class does not assign m_strCaliPartNumber.
            string CaliOrSoftwareNumber = "FFFFFFFFFFFF" + m_strCaliPartNumber;
            CaliOrSoftwareNumber = CaliOrSoftwareNumber.Substring(CaliOrSoftwareNumber.Length - 10);

            string ncfrefnum = "FFFFFFFFFFFF" + m_strNCFRef;
            ncfrefnum = ncfrefnum.Substring(ncfrefnum.Length - 10);

            // The serial is formatted as uppercase hex and keeps its last 12 characters, so a
            // longer hex value loses its leading digits.
            string sn = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            sn = sn.Substring(sn.Length - 12);

            string odovalue = "FFFFFFFFFFFF" + m_strODOValue;
            // Keeps 6 characters, so the "FFFFFF" default passes through unchanged.
            odovalue = odovalue.Substring(odovalue.Length - 6);

            string partnum = "FFFFFFFFFF" + Conf.strPartNumber;
            // The trimmed string is discarded, and partnum goes into neither write.
            partnum.Substring(partnum.Length - 10);

            //3B1A      CAL/SOFTWARE ID         VCISN(SN)           ODO VALUE           AREA
            //2EF110    FIRST PART NUMBER      CMUSN(DID-0xF18C)    KM(DID-0xF190)      FFFF
            //2EF121    SECOND PART NUMBER     VCISN(SN)            ODOVALUE            FFFF
            string reqStr = string.Format("2EF110{0}{1}{2}FFFF", CaliOrSoftwareNumber, sn, odovalue);
            // Writes DID F110 with the calibration field, serial, odometer and FFFF. The reply is
            // not checked.
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqStr, false);

            // Writes DID F121 with the F1A2 reference in place of the calibration field. The same
            // serial and odometer are reused.
            reqStr = string.Format("2EF121{0}{1}{2}FFFF", ncfrefnum, sn, odovalue);
            rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqStr, false);
            return true;
        }
    }
}
