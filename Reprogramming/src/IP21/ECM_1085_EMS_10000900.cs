/*
 * Reflashes an engine control unit through the GALBERA middleware. It switches the interface to
 * programming mode and reads an odometer value from a separate instrument unit. It then opens a
 * transaction, sends the fixed session request and configures seed-key access. Each flash file is
 * started with a routine request chosen by its position, and each of its blocks goes out as a
 * download request, a run of transfer requests of at most 0xBF bytes, and a transfer exit. After
 * the check and restart requests, _PostWriteReprData reads back two identifiers and writes two
 * records that combine them with the interface serial number and the odometer value.
 */
using System;
using System.Linq;
using static VDS.Utils.VDSCore;
using VDS.Utils;
using GALBERA.DataTypes;

namespace Reprogramming.IP21
{
    class ECM_1085_EMS_10000900 : ECUDownloadBase
    {
        /// <summary>
        /// Runs the whole sequence and stops at the first failure, reporting it through
        /// _ChangeStatus. The returns before the try block skip the finally block, so no ECU
        /// transaction is open at those points.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            // Closing first means the reopen with PROG_VEH starts from a known state, whatever
            // vehicle was open before.
            MiddleWare.GALBERACloseVehicle();
            if (MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)//switch vehicle release mode、VCI communication mode
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
            int wsRet;
            // Fills m_strODOValue, which step 8 writes into both records; if the read fails, the
            // value stays "FFFFFF". It runs before the ECU transaction opens because it begins and
            // ends its own transaction on another unit.
            GetODO("22E101", out wsRet);
            if (!_PrelogFunc())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
            // From here on, every return inside the try block passes through finally, which ends
            // this transaction.
            if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            try
            {

                #region step 1: enter programming session
                string strReqStr = "1085060028A0";
                int nRetCode;
                GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strReqStr, false);
                nRetCode = rc.galberaResult;
                // nRetCode is passed by ref and may be rewritten from the response text, so the
                // test below uses it rather than rc.galberaResult.
                CheckResponse.CheckResponseCompletely(ref nRetCode, out wsRet, 254, strReqStr, rc.hexaString);
                if (nRetCode != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "HEXA[" + strReqStr + "] failed", "");
                    return;
                }
                MiddleWare.RaiseProgramRate(PROG_VEH, Conf.strFamily, Conf.strVariant);
                // The seed-key parameters are fixed constants passed through unchanged, and a
                // failure is reported with error code 160.
                if (MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 785233285u, 4, "2703", "2704", 15).galberaResult != 0)
                {
                    _ChangeStatus(160, 0, "Validate seed key failed!", "");
                    return;
                }
                #endregion // step 1: enter programming session

                #region step 5: download process
                // elapsedFrames counts payload bytes sent across all files and blocks and drives
                // every progress percentage; flashStep counts files.
                bool found_erased_area = true;
                int elapsedFrames = 0;
                int flashStep = 0;
                foreach (FlashHexFile flashFile in m_lstFlashFiles)
                {
                    string reqReverseSegment="";
                    int flashStepIndex = flashStep++;
                    // The first file uses "3101", the second "3102" and the third "310A".
                    switch (flashStepIndex)
                    {
                        case 0:
                            {
                                reqReverseSegment = "3101";//CalCoreSegments 
                                break;
                            }
                        case 1:
                            {
                                reqReverseSegment = "3102";//CalCoreSegments 
                                break;
                            }
                        case 2:
                            {
                                reqReverseSegment = "310A";//Re-Programming 
                                break;
                            }
                    }


                    // The expected reply is "7" followed by the request minus its first character,
                    // for example "3101" gives "7101". It is compared with the whole response, so
                    // a reply with extra bytes also fails.
                    string reqReverseResp = "7" + reqReverseSegment.Substring(1);
                     rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqReverseSegment, false);
                    nRetCode = rc.galberaResult;
                    CheckResponse.CheckResponseCompletely(ref nRetCode, out wsRet, 254, reqReverseSegment, rc.hexaString);
                    if (nRetCode != 0 || reqReverseResp != rc.hexaString)
                    {
                        // Progress is 100 × (bytes sent + 1) / total, truncated; for example, 499
                        // bytes sent of 1000 gives 50.
                        _ChangeStatus(wsRet, (int)(100f * (elapsedFrames + 1) / TotalFirmwareLength), "Hex file begin failed", "");
                        return;
                    }
                    
                    // Each block gets its own download request, transfer run and transfer exit, in
                    // that order.
                    foreach (int idx in flashFile.getBlocks().Keys)
                    {
                        var curBlock = flashFile.getBlocks()[idx];
                        int nMaxBlocklen = SendDownloadRequest(curBlock.Address, curBlock.Length);
                        // SendDownloadRequest returns 0 on any failure after writing a detailed
                        // m_Status, and that status is then replaced by the generic one below.
                        if (nMaxBlocklen == 0)
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }

                        long checkSum = 999;
                        // The ECU's advertised length is capped at 0xBF (191) bytes, so a reply
                        // offering 0xC0 (192) still yields 191-byte chunks.
                        nMaxBlocklen = Math.Min(nMaxBlocklen, 0xBF);

                        // i counts bytes, while curBlock.Data is hex text with two characters per
                        // byte, hence the i * 2 offsets.
                        int i = 0;

                        while ((i * 2) < curBlock.Data.Length)
                        {
                            // Example: 500 hex characters (250 bytes) with a cap of 191 gives a
                            // first chunk of 191 bytes (i becomes 191), then (500 − 382) / 2 = 59
                            // bytes (i becomes 250), and the loop ends.
                            int blocklen = Math.Min((curBlock.Data.Length - i * 2) / 2, nMaxBlocklen);
                            // With an odd-length hex string, the last single character gives a
                            // length of 0 and the loop stops without sending it.
                            if (blocklen <= 0)
                            {
                                break;
                            }
                            // Each transfer request is "36" followed by the chunk's hex
                            // characters.
                            string transdata = string.Format("36{0}", curBlock.Data.Substring(i * 2, blocklen * 2));
                            if (!SendTransferData(transdata, elapsedFrames))
                            {
                                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                                return;
                            }
                            elapsedFrames += blocklen;
                            i += blocklen;
                        }

                        // Closes the block's transfer once all its chunks are sent.
                        if (!SendTransExit(elapsedFrames, checkSum))
                        {
                            _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                            return;
                        }
                    }
                    if (!found_erased_area) break;
                }
                #endregion //DOWNLOAD PROCESS

                #region Step 6. Check ECU
                // Sent once, after every file and block has been transferred.
                strReqStr = "3103";  //CHECK DEPENDENCIES
                rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strReqStr, false);
                nRetCode = rc.galberaResult;
                CheckResponse.CheckResponseCompletely(ref nRetCode, out wsRet, 254, strReqStr, rc.hexaString);
                if (nRetCode != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "HEXA [" + strReqStr + "] FAILED", "");
                    return;
                }

                #endregion // Step 6

                #region Step 7 restart ECU Application entered
                strReqStr = "3105";  //RESTART APPLICATION
                rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strReqStr, false);
                nRetCode = rc.galberaResult;
                CheckResponse.CheckResponseCompletely(ref nRetCode, out wsRet, 254, strReqStr, rc.hexaString);
                if (nRetCode != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "HEXA [" + strReqStr + "] FAILED", "");
                    return;
                }
                #endregion // check appliation

                #region step 8 post WriteReprData
                // Does the readbacks and record writes and reports its own failures through
                // _ChangeStatus.
                _PostWriteReprData();
                #endregion // step 8

                #region step 9 enter default session
                // The reply to this request is not examined; completion is then reported with
                // proportion 101.
                MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101", false);//ecu reset
                _ChangeStatus(0, 101, "Congratulations! All transferring succeed", "");
                #endregion // step 9

            }
            catch (Exception)
            {
                // Any exception thrown in the steps above becomes this single generic status.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs after every return inside try and after the catch. It ends the ECU
                // transaction and reopens the interface with Vehicle instead of PROG_VEH.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                //after programming
                MiddleWare.GALBERACloseVehicle();//VCI exit communication mode
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);//switch vehicle type
            }
        }

        /// <summary>
        /// Uses the fixed "IPK"/"IPK_11001700" pair rather than Conf. A response longer than six
        /// characters yields its characters 6–11; for example, "AABBCC123456" gives "123456".
        /// pwsRet becomes SAICAPIREAD only when the transaction cannot begin; a failed read leaves
        /// it at 0 and returns false.
        /// </summary>
        protected override bool GetODO(string psRQ, out int pwsRet)
        {
            bool ret = false;
            int errdes = 0;
            m_strODOValue = "FFFFFF";
           
            if (MiddleWare.SAICECUBeginTransaction("IPK", "IPK_11001700").galberaResult == 0)//start communication
            {
                GALBERAHexaResult rc = MiddleWare.GALBERAHexa("IPK", "IPK_11001700", psRQ, false);
                if (rc.galberaResult == 0 && rc.hexaString.Length > 6)
                {
                    ret = true;
                    m_strODOValue = rc.hexaString.Substring(6);
                    m_strODOValue = m_strODOValue.Substring(0, 6);
                }
                else
                {
                    ret = false;
                }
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
        /// Sends a bare "37" request. Failure is judged on the raw rc.galberaResult: an empty reply
        /// gives error source 1, and any other failed reply gives errsrc from
        /// CheckResponseCompletely plus FormatTransExitErrorCode. A reply must also start with "77"
        /// to count as success.
        /// </summary>
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int errsrc, errdes;
            string strReqStr = "37";
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                strReqStr, false);
            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc, 2, strReqStr, rc.hexaString);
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
        /// Builds "34" + 3-byte address + "00" + 3-byte size. Values longer than six characters
        /// keep their last six, and shorter even-length values are left-padded with "00" pairs. For
        /// example, address "1234" and size "100" → "3400123400" + "100", since (6 − 3) / 2 adds
        /// one pair to give "00100".
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string strmemad = memad;
            if (memad.Length > 6)
            {
                strmemad = memad.Substring(memad.Length - 6);
            }

            for (int i = 0; i < (6 - memad.Length) / 2; i++)
            {
                strmemad = "00" + strmemad;
            }

            string addAndSize = memsz;
            if (memsz.Length > 6)
            {
                addAndSize = memsz.Substring(memsz.Length - 6);
            }
            for (int i = 0; i < (6 - memsz.Length) / 2; i++)
            {
                addAndSize = "00" + addAndSize;
            }

            string strReqStr = "34" + strmemad + "00" + addAndSize;
            strReqStr = strReqStr.ToUpper();
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                strReqStr, false);

            int errsrc, errdes;

            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc
                , 253, strReqStr, rc.hexaString);

            // An empty reply means nothing came back from the ECU, so a fixed description and
            // cause are set; otherwise the status takes errsrc and the reply is decoded by
            // FormatDownloadErrorCode.
            if (errdes != 0)
            {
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

            // A reply that does not start with "74" counts as a negative result, with error source
            // 2.
            if (!strRet.StartsWith("74"))
            {
                BeginChangeStatus();

                m_Status.error_code = 2;/*ERRSRCRESPONSERESULT*/
                m_Status.propotion = 0;

                EndChangeStatus();

                FormatDownloadErrorCode(rc.hexaString);
                return 0;
            }
            // Returns the reply's second byte read as hex, which the caller uses as the maximum
            // chunk length; for example, "74C0" gives 192.
            return Convert.ToInt32(strRet.Substring(2, 2), 16);
        }


        /// <summary>
        /// On failure, an empty reply gives a fixed status with proportion 0, and any other failed
        /// reply keeps progress and is decoded by FormatTransferErrorCode.
        /// </summary>
        protected override bool SendTransferData(string transdata, int elapsedFrs)
        {
            int errsrc, errdes;
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                transdata, false);
            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc,
                                                2, transdata, rc.hexaString);
            if (errdes != 0)
            {
                if (rc.hexaString.Length == 0)
                {
                    BeginChangeStatus();

                    m_Status.error_code = 1;/*ERRSRCINTERNALSYSTEM*/
                    m_Status.description = "Transfer data failed.";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";

                    EndChangeStatus();
                    return false;
                }

                BeginChangeStatus();

                m_Status.error_code = errsrc;
                m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
                

                EndChangeStatus();

                FormatTransferErrorCode(rc.hexaString);

                return false;
            }

            BeginChangeStatus();

            m_Status.error_code = 0;
            // transdata.Length / 2 is the chunk length plus one for the "36" prefix, so the first
            // figure is the zero-based index of the chunk's last byte; for example, 0 bytes sent
            // and a 191-byte chunk show 190.
            m_Status.description = string.Format("Transferring data on {0:d}/{1:d}",
                                                    elapsedFrs + transdata.Length / 2 - 2,
                                                    TotalFirmwareLength);
            m_Status.propotion = (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength);
            m_Status.cause = "";

            EndChangeStatus();

            return true;
        }

        protected override void PreviewSentData()
        {
            // 0xbf matches the chunk cap used in the download loop.
            _PreviewSentData(0xbf);
        }

        /// <summary>
        /// Keeps 10 characters starting at offset 6 of the reply. On failure, m_strCaliPartNumber
        /// keeps "FFFFFFFFFF" and the failure is reported.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            m_strCaliPartNumber = "FFFFFFFFFF";
            string reqStr = "21A1";
            int errsrc, errdes;
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqStr, false);
            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc, -1, reqStr, rc.hexaString);
            if (errdes == 0)
            {
                m_strCaliPartNumber = rc.hexaString.Substring(6);
                m_strCaliPartNumber = m_strCaliPartNumber.Substring(0, 10);
                return true;
            }
            else
            {
                _ChangeStatus(errsrc, 0, "GetCaliOrSoftNumber failed", "");
                return false;
            }
        }

        /// <summary>
        /// Keeps 10 characters starting at offset 4. The third argument to CheckResponseCompletely
        /// is the raw result when it is nonzero, otherwise −1.
        /// </summary>
        protected override bool GetNCRRefNumber()
        {
            m_strNCFRef = "FFFFFFFFFF";
            //ncfrefnum = 212A
            int errdes, errsrc;
            string reqStr = "212A";
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqStr, false);
            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc, errdes != 0 ? errdes : -1, reqStr, rc.hexaString);
            if (errdes == 0 && rc.hexaString.Length > 4)
            {
                // The value goes into m_strNCFRef, which is what the record writes.
                m_strNCFRef = rc.hexaString.Substring(4);
                m_strNCFRef = m_strNCFRef.Substring(0, 10);
                return true;
            }
            else
            {
                _ChangeStatus(errsrc, 0, "GetNCRRefNumber failed", "");
                return false;
            }
        }
        /// <summary>
        /// Reads the calibration number, pauses one second, then reads the reference number and the
        /// interface serial number. Any failed read returns false before either record is written.
        /// </summary>
        protected override bool _PostWriteReprData()
        {
            if (!GetCaliOrSoftNumber())
            {
                return false;
            }
            System.Threading.Thread.Sleep(1000);
            if (!GetNCRRefNumber())
            {
                return false;
            }
            if (!GetVCISerialNumber())
            {
                return false;
            }
            // Left-pads with F and keeps the last 10 characters; for example, "1234" gives
            // "FFFFFF1234", and a value longer than 10 keeps its tail.
            string CaliOrSoftwareNumber = "FFFFFFFFFFFF" + m_strCaliPartNumber;
            CaliOrSoftwareNumber = CaliOrSoftwareNumber.Substring(CaliOrSoftwareNumber.Length - 10);

            string ncfrefnum = "FFFFFFFFFFFF" + m_strNCFRef;
            ncfrefnum = ncfrefnum.Substring(ncfrefnum.Length - 10);

            // The serial number is formatted as uppercase hex and fitted to 12 characters; for
            // example, 0x1A2B gives "FFFFFFFF1A2B".
            string sn = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            sn = sn.Substring(sn.Length - 12);

            string odovalue = "FFFFFFFFFFFF" + m_strODOValue;
            // Fitted to 6 characters, so the default "FFFFFF" and a 6-character reading both pass
            // through unchanged.
            odovalue = odovalue.Substring(odovalue.Length - 6);

            string partnum = "FFFFFFFFFF" + Conf.strPartNumber;
            partnum.Substring(partnum.Length - 10);

            //3B1A      CAL/SOFTWARE ID         VCISN(SN)           ODO VALUE           AREA
            //2EF110    FIRST PART NUMBER      CMUSN(DID-0xF18C)    KM(DID-0xF190)      FFFF
            //2EF121    SECOND PART NUMBER     VCISN(SN)            ODOVALUE            FFFF
            string reqStr = string.Format("3B1A{0}{1}{2}FFFF", CaliOrSoftwareNumber, sn, odovalue);
            int errdes, errsrc;
            // The first record is 4 + 10 + 12 + 6 + 4 = 36 hex characters.
            GALBERAHexaResult rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqStr, false);
            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc, errdes != 0 ? errdes : -1, reqStr, rc.hexaString);
            // Success is judged on the raw middleware result, not on errdes after
            // CheckResponseCompletely.
            if (rc.galberaResult != 0)
            {
                _ChangeStatus(errsrc, 0, "3B1A failed", "");
                return false;
            }

            // Same layout as the first record, with the reference number in place of the
            // calibration number.
            reqStr = string.Format("3B2A{0}{1}{2}FFFF", ncfrefnum, sn, odovalue);
            rc = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, reqStr, false);
            errdes = rc.galberaResult;
            CheckResponse.CheckResponseCompletely(ref errdes, out errsrc, errdes != 0 ? errdes : -1, reqStr, rc.hexaString);
            if (rc.galberaResult != 0)
            {
                _ChangeStatus(errsrc, 0, "3B2A failed", "");
                return false;
            }
            return true;
        }
    }
}
