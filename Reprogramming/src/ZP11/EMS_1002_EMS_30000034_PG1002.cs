/*
 * Reprograms an engine module. _InnerDownloadProcess switches to PROG_VEH, opens a transaction,
 * runs _PrelogFunc again and sets the seed-key configuration. Then, for each of up to three hex
 * files, it starts the routine matching the file's position and streams each block as a download
 * request, 36 frames of at most 240 bytes and a 37 exit checked by SendTransExit.
 * _PostWriteReprData then reads the software number, NCF reference and serial number, writes two
 * padded records through 2EF110 and 2EF120, and sends 1101. Exceptions inside the try are reported
 * as a communication failure, and every exit from the try ends the transaction and reopens
 * Vehicle.
 */
using System;
using System.Linq;
using System.Threading;
using VDS.Utils;
using VDS.LogComponent;

namespace Reprogramming.ZP11
{
    class EMS_1002_EMS_30000034_PG1002 : ECUDownloadBase
    {
        /// <summary>
        /// Returns true whatever GetODO reports, so a failed mileage read neither stops the flow
        /// nor sets a status. _InnerDownloadProcess calls this a second time once PROG_VEH is open.
        /// </summary>
        protected override bool _PrelogFunc()
        {
            int error_code = -1;
            this.GetODO("22D974", out error_code);
            MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant);
            MiddleWare.GALBERAHexaFunctional(Conf.strFamily, Conf.strVariant, "1082");
            return true;
        }

        /// <summary>
        /// Sends 37 and returns true only when the middleware call returns 0 and the reply starts
        /// with 77. A failed call with an empty reply sets error 1 with a network cause. A failed
        /// call with a non-empty reply sets the cause from CheckResponseCompletely, and a reply not
        /// starting with 77 sets error 2. Progress is (int)(100f * (elapsedFrs + 1) /
        /// TotalFirmwareLength), e.g. 499 of 1000 bytes gives 50.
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
        

        /// <summary>
        /// 240 is the frame size _InnerDownloadProcess sends: the 242-byte cap minus 2.
        /// </summary>
        protected override void PreviewSentData(  )
        {
            this._PreviewSentData(240);
        }

        /// <summary>
        /// m_strSoftwareNumber starts as FFFFFFFFFF, so it still holds a value on failure. A reply
        /// longer than 6 characters has its first 6 skipped and the next 10 kept. A reply of 7 to
        /// 15 characters makes Substring(0, 10) throw, which the catch in _InnerDownloadProcess
        /// reports.
        /// </summary>
        protected override bool GetCaliOrSoftNumber()
        {
            this.m_strSoftwareNumber = "FFFFFFFFFF";
            int error_code;
            int cause;
            string request = "22F1A1";
            GALBERAHexaResult result = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, request, false);
            error_code = result.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out cause, (error_code != 0) ? error_code : -1, request, result.hexaString);
            if (error_code == 0 && result.hexaString.Length > 6)
            {
                this.m_strSoftwareNumber = result.hexaString.Substring(6);
                this.m_strSoftwareNumber = this.m_strSoftwareNumber.Substring(0, 10);
                return true;
            }
            this._ChangeStatus( cause, 0, "GetCaliOrSoftNumber failed" );

            return false;
        }

        protected override bool _PostWriteReprData()
        {

            // Each getter reports its own failure. The first false stops the writes and goes back
            // to _InnerDownloadProcess, which then skips the success status.
            if (!GetCaliOrSoftNumber())
                return false;
            Thread.Sleep(1000);//加一秒延长，避免前一个请求未被响应
            if (!GetNCRRefNumber())
                return false;

            if (!GetVCISerialNumber())
                return false;

            // Each field is left-padded with F and cut to a fixed width by keeping its right end.
            // A part number 12345 becomes FFFFF12345, a longer value loses its leftmost
            // characters, and an empty value becomes all F.
            string caliPartNumber = "FFFFFFFFFFFF" + m_strCaliPartNumber;
            caliPartNumber = caliPartNumber.Substring(caliPartNumber.Length - 10);
            string ncfRef = "FFFFFFFFFFFF" + m_strNCFRef;
            ncfRef = ncfRef.Substring(ncfRef.Length - 10);
            // The serial number is written as upper-case hex before padding, so 6699 (0x1A2B)
            // gives FFFFFFFF1A2B.
            string dateNumber = string.Format("FFFFFFFFFFFF{0:X}", m_nVCISerialNumber);
            dateNumber = dateNumber.Substring(dateNumber.Length - 12);
            string odoValue = "FFFFFFFFFFFF" + m_strODOValue;
            odoValue = odoValue.Substring(odoValue.Length - 6);
            // The payload after 2EF110 is 10 + 12 + 6 characters followed by FFFF. The F120 record
            // below reuses the date and ODO fields with ncfRef in place of the part number.
            string command = string.Format("2EF110{0}{1}{2}FFFF", caliPartNumber, dateNumber, odoValue);
            GALBERAHexaResult hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                command, false);
            int error_code = hexa.galberaResult;
            int cause;
            CheckResponse.CheckResponseCompletely(ref error_code, out cause, (error_code!=0)?error_code:-1, command, hexa.hexaString);
            // Success is decided by hexa.galberaResult, while the reported code is the cause that
            // CheckResponseCompletely produced.
            if (hexa.galberaResult != 0)
            {
                this._ChangeStatus( cause, 0, "Write reprogramming number failed");
                return false;
            }

            command = string.Format("2EF120{0}{1}{2}FFFF", ncfRef, dateNumber, odoValue);

            hexa = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant,
                    command, false);
            error_code = hexa.galberaResult;
            CheckResponse.CheckResponseCompletely(ref error_code, out cause, (error_code != 0) ? error_code : -1, command, hexa.hexaString);
            if (hexa.galberaResult != 0)
            {
                this._ChangeStatus(cause, 0, "Write assembly number failed");
                return false;
            }

            // 1101 goes out only after both records are accepted, and its result does not change
            // the return value.
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, "1101", false);
            Thread.Sleep(15000);//重启后延时15秒避免通信不上
            return true;
        }

        /// <summary>
        /// Unlike BCMCommon, the vehicle switch and transaction start sit inside the try, so their
        /// failures also pass through the finally block.
        /// </summary>
        protected override void _InnerDownloadProcess()
        {
            if (!PreWriteReprData())
            {
                this._ChangeStatus( -1, 0, "PrelogFunc invoking failed");
                return ;
            }

            try
            {
                MiddleWare.GALBERACloseVehicle();

                if (MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult != 0)
                {
                    this._ChangeStatus( -1, 0, "switch vehicle failed");
                    return;
                }
                
                if (MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult != 0)
                {
                    this._ChangeStatus( SAICAPIREAD, 0, "start communication failed");
                    return;
                }

                Thread.Sleep( 10000 );
                // The second run repeats the mileage read, the transaction start and 1082 while
                // PROG_VEH is open. Its return value does not affect the flow.
                this._PrelogFunc();

                if (MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, "2705", "2706", 0x3).galberaResult != 0)
                {
                    this._ChangeStatus( 160, 0, "Validate seed key failed!");
                    return ;
                }
                Thread.Sleep( 250 );

                bool bContinue = true;
                int elapsedFrs = 0;
                int i = 0;
                foreach (FlashHexFile file in m_lstFlashFiles)
                {
                    string area = "";
                    // The file's position picks the routine: first FF01, second FF02, third FF0A.
                    // A fourth file leaves area empty, area.Substring(1) then throws, and the
                    // catch reports a communication failure.
                    switch (i++)
                    {
                        case 0: area = "3101FF01"; break;
                        case 1: area = "3101FF02"; break;
                        case 2: area = "3101FF0A"; break;
                    }

                    // The expected reply swaps the leading 3 for 7, so 3101FF02 expects 7101FF02
                    // at index 0 of the reply. A middleware or response-check failure also fails
                    // the file.
                    string preresponse = "7" + area.Substring(1);
                    GALBERAHexaResult preresult = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, area, false);
                    int preerror_code = preresult.galberaResult;
                    int precause;
                    CheckResponse.CheckResponseCompletely(ref preerror_code, out precause, 2, area, preresult.hexaString);
                    bool bprecontinue;
                    if (preerror_code == 0)
                        bprecontinue = preresult.hexaString.IndexOf(preresponse) == 0;
                    else bprecontinue = false;

                    if (!bprecontinue)
                    {
                        this._ChangeStatus( precause, (int)(100f * (elapsedFrs + 1) / TotalFirmwareLength), "Hex file begin failed");
                        return ;
                    }

                    foreach (int blockid in file.getBlocks().Keys)
                    {
                        int blockLen = this.SendDownloadRequest(file.getBlocks()[blockid].Address.Substring(0, 8),
                            file.getBlocks()[blockid].Length.Substring(0, 8));
                        if (blockLen == 0)
                        {
                            this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                            return ;
                        }

                        // Example: a reported size of 1026 is capped to 242 and then reduced to
                        // 240, matching PreviewSentData. A reported 1 or 2 leaves 0 or less, so
                        // the loop below breaks at once and only the 37 exit is sent for that
                        // block.
                        blockLen = Math.Min(blockLen, 242);//为降低停车掉电导致停在编程的发生减小每个数据帧
                        //底层会默认加2
                        blockLen -= 2;
                        
                        int index = 0;
                        int index_ts = 0;
                        while (index * 2 < file.getBlocks()[blockid].Data.Length)
                        {
                            // length is the smaller of the remaining bytes and blockLen. A
                            // 500-byte block with blockLen 240 gives frames of 240, 240 and 20
                            // bytes, numbered 01 to 03.
                            int length = Math.Min((file.getBlocks()[blockid].Data.Length - index*2)/2, blockLen);
                            if (length <= 0)
                                break;
                            index_ts++;
                            string data = string.Format("36{0:X2}{1}", index_ts % 256,
                                file.getBlocks()[blockid].Data.Substring(index*2, length*2));
                            // The 10 ms pause comes before every frame, including the first frame
                            // of each block.
                            System.Threading.Thread.Sleep(10);
                            if (!this.SendTransferData(data, elapsedFrs))
                            {
                                this._ChangeStatus( SAICAPIREAD, 0, "start communication failed");
                                return;
                            }
                            elapsedFrs += length;
                            index += length;
                        }

                        long checkSum = 999;
                        if (!SendTransExit(elapsedFrs, checkSum))
                        {
                            this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                            return;
                        }                      
                    }
                    if (!bContinue) break;
                }
                // A false from _PostWriteReprData returns with the status that method set, so
                // status 101 is only reported once both records are written.
                if (!this._PostWriteReprData())
                    return ;
                this._ChangeStatus( 0, 101, "Congratulations! All transferring succeed" );
                return ;
            }
            catch (Exception )
            {
                this._ChangeStatus( SAICAPIREAD, 0, "start communication failed" );
                return ;
            }
            finally
            {
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
                MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
    }
}
