/*
 * Implements ECU reprogramming for several controllers of one vehicle line: a BCM class that reads
 * the odometer, an EMS class with integrity and dependency routines and traceability writes, an
 * EMS class that runs the whole flash sequence, and a TCU class with erase, counted data frames
 * and CRC. All requests are hex strings sent through the middleware and answered with hex strings,
 * and a positive reply is recognised by its service byte plus 0x40 (31→71, 34→74, 37→77, 22→62).
 * m_strODOValue is shared state. GetODO fills it on the Vehicle connection before flashing, and
 * _PostWriteReprData later writes it back into the ECU. Each step that fails records an error code
 * in m_Status and returns a failure value, which stops the caller's sequence.
 */
using System;
using System.Threading;
using GALBERA.VDS.DataTypes;
using GALBERA.MetaSystem.Util;
using VDS.Utils;
using static VDS.Utils.VDSCore;
using VDS.LogComponent;

namespace Reprogramming.IS12_18T
{
    /// <summary>
    /// BCM;Reprogramming features of IS12_18T-PG1002
    /// </summary>
    internal class BCM_1002_BCM_10020258_PG1002 : NewDownload1
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public BCM_1002_BCM_10020258_PG1002()
        {
            // m_ipkFamily and m_ipkName are what GetODO passes to the middleware for its own
            // transaction. Flashing requests use Conf.strFamily and Conf.strVariant instead.
            m_keyAlgorithm = 9;
            m_ipkFamily = "BCM";
			m_ipkName = "BCM_11005900";
		}
		#region Private methods to override

		/// <summary>
		/// Get ODO value of current vehicle
		/// </summary>
		/// <returns>
		/// true:Successfully
		/// false:Failed</returns>
        protected override bool GetODO(string psRQ, string pspResponse)
        {
            // The arguments are replaced on the next lines by a fixed read of identifier E101 and
            // its positive reply prefix 62E101. The odometer starts at FFFFFF, so every failure
            // path leaves that filler value in place.
            bool retValue = false;
            psRQ = "22E101";
            pspResponse = "62E101";
            m_strODOValue = "FFFFFF";
            // The odometer is read on the Vehicle connection, so the current connection is closed
            // first. PROG_VEH is reopened before returning, whether or not the transaction could
            // be started.
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            if (0 == MiddleWare.SAICECUBeginTransaction(m_ipkFamily, m_ipkName).galberaResult)
            {
                GALBERAHexaResult ret = MiddleWare.GALBERAHexa(m_ipkFamily, m_ipkName, psRQ, false);
                if (0 == ret.galberaResult)
                {
                    // Only a reply with the expected prefix updates the value. For the reply
                    // 62E10100123A, the six hex characters after the prefix give 00123A, which is
                    // three bytes.
                    if (ret.hexaString.StartsWith(pspResponse))
                    {
                        m_strODOValue = ret.hexaString.Substring(pspResponse.Length);
                        m_strODOValue = m_strODOValue.Substring(0, 6);
                    }
                    // True only says the middleware call succeeded. A reply with another prefix
                    // still returns true, with FFFFFF kept.
                    retValue = true;
                }
                else
                {
                    retValue = false;
                }

                // The transaction is ended only on the path where it was begun.
                MiddleWare.SAICECUEndTransaction(m_ipkFamily, m_ipkName);
            }
            // Restores the programming connection so that later flashing requests in the caller go
            // over PROG_VEH again.
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);

            return retValue;
        }
        #endregion
    }
}
namespace Reprogramming.IS12_18T
{
    /// <summary>
    /// EMS;Reprogramming features of IS12_18T-PG1002
    /// </summary>
    internal class EMS_1002_EMS_30000034_PG1002 : NewDownload
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public EMS_1002_EMS_30000034_PG1002()
        {
            // Because GetODO uses m_ipkFamily and m_ipkName, this EMS still reads its odometer
            // through the BCM identity. 2705 and 2706 are the SecurityAccess (0x27) seed and key
            // requests stored for this ECU, and key algorithm 3 goes with them.
            m_ipkFamily = "BCM";
            m_ipkName = "BCM_11005900";
            m_seedRequest = "2705";
            m_keyRequest = "2706";
            m_keyAlgorithm = 3;
        }

		#region Private methods to override

		/// <summary>
		/// Get ODO value of current vehicle
		/// </summary>
		/// <returns>
		/// true:Successfully
		/// false:Failed</returns>
        protected override bool GetODO(string psRQ, string pspResponse)
        {
            // Same read as the BCM variant: request 22E101 on Vehicle, FFFFFF as default, and
            // PROG_VEH reopened at the end whatever the outcome.
            bool retValue = false;
            psRQ = "22E101";
            pspResponse = "62E101";
            m_strODOValue = "FFFFFF";
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            if (0 == MiddleWare.SAICECUBeginTransaction(m_ipkFamily, m_ipkName).galberaResult)
            {
                GALBERAHexaResult ret = MiddleWare.GALBERAHexa(m_ipkFamily, m_ipkName, psRQ, false);
                if (0 == ret.galberaResult)
                {
                    if (ret.hexaString.StartsWith(pspResponse))
                    {
                        // The payload after 62E101 is cut to its first six hex characters, so any
                        // data past three bytes is dropped.
                        m_strODOValue = ret.hexaString.Substring(pspResponse.Length);
                        m_strODOValue = m_strODOValue.Substring(0, 6);
                    }
                    retValue = true;
                }
                else
                {
                    retValue = false;
                }

                MiddleWare.SAICECUEndTransaction(m_ipkFamily, m_ipkName);
            }
            MiddleWare.GALBERACloseVehicle();
            MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1);

            return retValue;
        }


        /// <summary>
        /// Check Programming Integrity
        /// </summary>
        protected override bool Checka_Programming_Integrity()
        {
            int internalErrorCode;
            int Result;
            // Starts routine DFFF with RoutineControl 0x31 subfunction 01 on the ECU being
            // flashed. Success needs the reply 7101DFFF followed by the status byte 00.
            string strRequest = "3101DFFF";
            GALBERAHexaResult hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
            Result = hr.galberaResult;
            // CheckResponseCompletely can change Result and supplies internalErrorCode. The branch
            // below tests hr.galberaResult, and internalErrorCode is what gets stored when the ECU
            // did send a reply.
            CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, 0x02, strRequest, hr.hexaString);

            if (hr.galberaResult != 0)
            {
                // An empty reply means nothing came back and is reported as error 1 with a network
                // cause. Otherwise the checked code is stored, and FormatTransExitErrorCode
                // interprets the reply.
                if (hr.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Check Programming Integrity failed.";
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = internalErrorCode;
                    EndChangeStatus();
                }
                FormatTransExitErrorCode(hr.hexaString);
                return false;
            }

            // A middleware success still fails unless the routine reports status 00. For example,
            // 7101DFFF01 is rejected with the checked error code.
            if (!hr.hexaString.StartsWith("7101DFFF00"))
            {
                BeginChangeStatus();
                m_Status.error_code = internalErrorCode;
                EndChangeStatus();
                FormatTransExitErrorCode(hr.hexaString);
                return false;
            }

            return true;
        }



        /// <summary>
        /// Check Programming Dependency
        /// </summary>
        protected override bool Check_Programming_Dependency()
        {
            int internalErrorCode;
            int Result;
            // Routine FF01 is the dependency check. Success needs exactly the prefix 7101FF0100.
            string strRequest = "3101FF01";
            GALBERAHexaResult hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
            Result = hr.galberaResult;
            CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, 0x02, strRequest, hr.hexaString);

            if (hr.galberaResult != 0)
            {
                if (hr.hexaString.Length > 5)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Check Programming Dependency failed.";
                    m_Status.cause = "Network problem or SAICMW not started.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = internalErrorCode;
                    EndChangeStatus();
                }
                FormatTransExitErrorCode(hr.hexaString);
                return false;
            }

            // As with the integrity check, a reply the middleware accepted but whose status byte
            // is not 00 is stored as a failure through FormatTransExitErrorCode.
            if (!hr.hexaString.StartsWith("7101FF0100"))
            {
                BeginChangeStatus();
                m_Status.error_code = internalErrorCode;
                EndChangeStatus();
                FormatTransExitErrorCode(hr.hexaString);
                return false;
            }

            return true;
        }

        protected override bool _PostWriteReprData()
        {
            // Waits 500 ms before the traceability writes. The values built below come from
            // m_strNCFRef and m_nVCISerialNumber, which are read right after these two calls.
            System.Threading.Thread.Sleep(500);
            GetNCRRefNumber();
            GetVCISerialNumber();
            // Each field is padded on the left with F and then cut to a fixed width from the
            // right. A reference of 12345 gives FFFFF12345 (10 characters), and a longer reference
            // keeps only its last ten characters.
            string strTraceabilityFormat = "FFFFFFFFFFFF" + m_strNCFRef;
            strTraceabilityFormat = strTraceabilityFormat.Substring(strTraceabilityFormat.Length - 10);
            // Despite its name, strFormattedOdometer holds the VCI serial number in hex, padded to
            // 12 characters. Serial 4660 becomes 1234, then FFFFFFFF1234.
            string strFormattedOdometer = string.Format("{0:X}", this.m_nVCISerialNumber);
            strFormattedOdometer = "FFFFFFFFFFFF" + strFormattedOdometer;
            strFormattedOdometer = strFormattedOdometer.Substring(strFormattedOdometer.Length - 12);
            // The odometer field is the six hex characters from GetODO, or FFFFFF when that read
            // failed or never ran.
            string strODOValue = "FFFFFFFFFFFF" + m_strODOValue;
            strODOValue = strODOValue.Substring(strODOValue.Length - 6);

            string strRes = "FFFF";
            // Part number 12345678 becomes FF12345678. The same 10-character value opens both the
            // F187 and F110 records.
            string strPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            strPartNumber = strPartNumber.Substring(strPartNumber.Length - 10);

            // 2E is WriteDataByIdentifier. F187 gets the part number alone. F110 gets the part
            // number, serial, odometer and FFFF. F121 gets the traceability reference in place of
            // the part number.
            string strRequest = string.Format("2EF187{0}", strPartNumber);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);

            strRequest = string.Format("2EF110{0}{1}{2}{3}", strPartNumber, strFormattedOdometer, strODOValue, strRes);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);

            strRequest = string.Format("2EF121{0}{1}{2}{3}", strTraceabilityFormat, strFormattedOdometer, strODOValue, strRes);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
            // None of the three replies is checked, so this step reports success even if a write
            // was refused.
            return true;
        }
        #endregion
    }
}

namespace Reprogramming.IS12_18T
{
    /// <summary>
    /// EMS;Reprogramming features of IS12_18T-Prog
    /// </summary>
    internal class EMS_1085_EMS_10002000_Prog : BCM_1002_BCM_10020258_PG1002
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public EMS_1085_EMS_10002000_Prog()
        {
            // The base constructor runs first, so these values replace what the BCM parent set. In
            // particular, key algorithm 9 becomes 3, and the seed/key pair becomes 2703/2704.
            m_seedRequest = "2703";
            m_keyRequest = "2704";
            m_keyAlgorithm = 3;
        }
        #region Private methods to override

        protected override int DownloadFinished()
        {
            string strRoutineControl;
            // 1101 is ECUReset with hard reset. The reply is not checked, status code 0 is
            // reported with a completion message, and 0 is returned.
            strRoutineControl = "1101";
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRoutineControl, false);//reboot
            _ChangeStatus(0, 105, "Congratulations! All transferring succeed", "");
            return 0;
        }
        
        /// <summary>
        /// Intent to control the download process
        /// </summary>
        /// <returns>Return 0 if succeed,otherwise,return a value to indicate what's wrong.</returns>
        public override int DownloadStart()
        {
        	// Flashes the files of m_lstFlashFiles in list order. For each file, a routine request
        	// chosen by the file's position comes first; then, for each block, a download request
        	// (34), data frames (36) sized by the ECU's reply, and a transfer exit (37).
        	// elapsedFrs counts bytes across all files and blocks. It drives both progress and the
        	// 32000-byte pacing. The return value is 0 on success, or -2 for a routine, -4 for a
        	// download request, -5 for a frame, -6 for an exit failure.
        	System.Threading.Thread.Sleep(250);
            bool result = true;
            int elapsedFrs = 0;
            int j = 0;
            string strRequest;
            bool ret;
            string strResp;
            GALBERAHexaResult r;
            int Result, intErrCode;
            foreach(FlashHexFile file in m_lstFlashFiles)
            {
                strRequest = "";
                // File 0 sends 3101, file 1 sends 3102, and file 2 sends 310A.
                switch (j++)
                {
                    case 0:
                        strRequest = "3101";
                        break;
                    case 1:
                        strRequest = "3102";
                        break;
                    case 2:
                        strRequest  = "310A";
                        break;
                    default:
                        break;
                }
                // The expected reply is the request with its first digit changed to 7, the
                // positive form of 0x31. The strings are compared whole, so 3102 must get exactly
                // 7102, and a reply with extra bytes counts as failure.
                strResp = "7" + strRequest.Substring(1);
                r = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
                Result = r.galberaResult;
                CheckResponse.CheckResponseCompletely(ref Result, out intErrCode, 0x02, strRequest, r.hexaString);
                if (0 == Result) { ret = (strResp == r.hexaString); }
                else { ret = false; }
                if (false == ret)
                {
                    return -2;
                }

                // Blocks go out in the key order of getBlocks. Address and Length are hex strings,
                // and Data is a hex string with two characters per byte.
                foreach (int addr in file.getBlocks().Keys)
                {
                    string Address = file.getBlocks()[addr].Address;
                    string Length = file.getBlocks()[addr].Length;
                    // A result of 0 means the download request failed. SendDownloadRequest has
                    // already stored the error status.
                    int maxLen = SendDownloadRequest(Address, Length);
                    if (maxLen == 0)
                    {
                        return -4;
                    }

                    // The length announced by the ECU is capped by m_maxTransferSize, then
                    // m_BufferOffset is added. For example, ECU 128, cap 256 and offset 0 give
                    // frames of up to 128 data bytes.
                    maxLen = Math.Min(maxLen, m_maxTransferSize);
                    maxLen += m_BufferOffset;
                    int offset = 0;

                    string requestData;

                    bool pauseArmed = true;
                    int frameCount = 1;
                    while (offset * 2 < file.getBlocks()[addr].Data.Length)
                    {
                        // Range is the number of bytes left in the block, capped at maxLen. offset
                        // counts bytes, hence the *2 when indexing the hex string. Unless pacing
                        // shortens a frame, a 300-byte block with maxLen 128 goes out as 128, 128
                        // and 44 bytes.
                        int Range = Math.Min((file.getBlocks()[addr].Data.Length - offset * 2) / 2, maxLen);
                        if (Range <= 0)
                        {
                            break;
                        }
                        // When this frame would reach or cross a multiple of 32000 bytes sent, the
                        // frame is capped at 10 bytes and the transfer pauses once for 1 s. For
                        // example, with elapsedFrs 31990 and Range 64, 31990 + 64 >= 32000, so
                        // only 10 bytes go out and the sender sleeps. pauseArmed allows only one
                        // pause per crossing and is re-armed once a frame stays below the
                        // boundary.
                        if (elapsedFrs % 32000 + Range >= 32000)
                        {
                            Range = Range > 10 ? 10 : Range;
                            if (pauseArmed)
                            {
                                pauseArmed = false;
                                Thread.Sleep(1000);
                            }
                        }
                        else
                        {
                            pauseArmed = true;
                        }
                        frameCount++;
                        // Frames here carry no block sequence counter. The request is 36 followed
                        // directly by the data hex.
                        requestData = string.Format("36{0}", file.getBlocks()[addr].Data.Substring(offset * 2, Range * 2));
                        if (!SendTransferData(requestData, elapsedFrs))
                        {
                            return -5;
                        }
                        // elapsedFrs and offset advance only after a frame is accepted, so
                        // progress on a failed frame reflects only the bytes already confirmed.
                        elapsedFrs += Range;
                        offset += Range;
                        // Pauses 50 ms every tenth frame. frameCount starts at 1, so the first
                        // pause comes after nine frames.
                        if (frameCount % 10 == 0)
                        {
                            Thread.Sleep(50);
                        }
                    }

                    // Each block is closed with 37 before the next download request, with checksum
                    // 0 passed. elapsedFrs is not reset, so progress keeps rising across blocks.
                    if (!SendTransExit(elapsedFrs, 0))
                    {
                        return -6;
                    }

                }
                if (!result)
                {
                    break;
                }
            }

            return 0;
        }

        protected override bool _PostWriteReprData()
        {
            // This ECU takes 3B requests (write by local identifier) with identifiers A9 and 10,
            // where the parent class uses 2E with F187, F110 and F121.
            System.Threading.Thread.Sleep(500);

            GetVCISerialNumber();
            // m_strNCFRef is shortened in place to its last ten characters. The shared field keeps
            // that shorter value after this method.
            m_strNCFRef = m_strNCFRef.Substring(m_strNCFRef.Length - 10);
            // Padding and hex formatting happen in one format string. Serial 4660 gives
            // FFFFFFFFFFFF1234, and the last 12 characters, FFFFFFFF1234, remain.
            string strFormattedOdometer = string.Format("FFFFFFFFFFFF{0:X}", this.m_nVCISerialNumber);
            strFormattedOdometer = strFormattedOdometer.Substring(strFormattedOdometer.Length - 12);
            string strODOValue = "FFFFFFFFFFFF" + m_strODOValue;
            strODOValue = strODOValue.Substring(strODOValue.Length - 6);
            string strPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            strPartNumber = strPartNumber.Substring(strPartNumber.Length - 10);

            string strRequest = string.Format("3BA9{0}", strPartNumber);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);

            // Record 10 is the part number, serial, odometer, and the serial again. Like A9, its
            // reply is not checked, and the method returns true.
            strRequest = string.Format("3B10{0}{1}{2}{3}", strPartNumber, strFormattedOdometer, strODOValue, strFormattedOdometer);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);

            return true;
        }

        /// <summary>
        /// Builds 34, a three-byte address, 00 and a three-byte size. It returns the single byte
        /// after 74 in the reply as the maximum frame length, or 0 on any failure.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string MemAddress = memad;
            // Longer values keep their last six hex digits. Shorter ones get one 00 pair prepended
            // per two missing digits: 1234 becomes 001234 and 12 becomes 000012. An odd length
            // such as 12345 gets (6-5)/2 = 0 pairs and stays five digits.
            if (memad.Length > 6)
            {
                MemAddress = memad.Substring(memad.Length - 6);
            }
            for (int i = 0; i < (6 - memad.Length) / 2; i++)
            {
                MemAddress = "00" + MemAddress;
            }

            string MemSize = memsz;
            if (memsz.Length > 6)
            {
                MemSize = memsz.Substring(memsz.Length - 6);
            }
            for (int i = 0; i < (6 - memsz.Length) / 2; i++)
            {
                MemSize = "00" + MemSize;
            }

            string strRequest = "34" + MemAddress + "00" + MemSize;

            // Upper-casing makes any lowercase hex from the flash file match the form used
            // elsewhere in the request.
            strRequest = strRequest.ToUpper();

            GALBERAHexaResult hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);

            int Result = hr.galberaResult;
            int internalErrorCode;
            CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, 0x02, strRequest, hr.hexaString);

            if (Result != 0)
            {
                // An empty reply is reported as error 1 with a network cause. A non-empty one
                // stores the checked code and lets FormatDownloadErrorCode describe it. Both paths
                // return 0 and reset progress to 0.
                if (hr.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return 0;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = internalErrorCode;
                    m_Status.propotion = 0;
                    EndChangeStatus();
                    FormatDownloadErrorCode(hr.hexaString);
                    return 0;
                }
            }

            string strDownloadResponse = hr.hexaString;
            // A reply that passed the middleware check but is not a positive 74 response is stored
            // as error 2.
            if (!strDownloadResponse.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(hr.hexaString);
                return 0;
            }
            // Only hex characters 2 and 3 are read. The reply 7480 yields 0x80 = 128 bytes. A byte
            // of 00 there yields 0, which DownloadStart treats as a failed request.
            return Convert.ToInt32(strDownloadResponse.Substring(2, 2), 16);
        }

        protected override bool SendTransferData(string transdata, int elapsedFrs)
        {
            int Result, internalErrCode;
            // Sends one 36 frame and updates the status. It returns false after storing an error
            // code when the middleware or the ECU's reply reports a failure.
            GALBERAHexaResult r = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, transdata, false);
            Result = r.galberaResult;
            CheckResponse.CheckResponseCompletely(ref Result, out internalErrCode, 0x02, transdata, r.hexaString);
            if (Result != 0)
            {
                // With no reply at all, progress is set to 0. When the ECU answered with an error,
                // progress keeps the percentage reached so far.
                if (r.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Transfer data failed.";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = internalErrCode;
                    // Progress is a whole percentage of TotalFirmwareLength. For 499 bytes sent of
                    // 1000, (int)(100 * 500 / 1000) = 50.
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransferErrorCode(r.hexaString);
                }
                return false;
            }
            else
            {
                BeginChangeStatus();
                m_Status.error_code = 0;
                // For frames of 36 plus data, transdata.Length / 2 - 2 is one less than the
                // frame's data bytes. With elapsedFrs 0 and 64 data bytes, the status shows 63 of
                // the total.
                m_Status.description = string.Format("Transferring data on {0:d}/{1:d}", elapsedFrs + transdata.Length / 2 - 2, TotalFirmwareLength);
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                m_Status.cause = "";
                EndChangeStatus();
            }

            return true;
        }


        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            // The request is 37 alone. Success needs Result to be 0 after CheckResponseCompletely
            // and a reply starting with 77.
            string strRequest = "37";
            GALBERAHexaResult hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
            int Result = hr.galberaResult;

            int internalErrorCode;
            int errnumber = 2;
            CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, errnumber, strRequest, hr.hexaString);

            if (Result != 0)
            {
                // With no reply, the status is set through _ChangeStatus with error 1 and the
                // current progress. When the ECU answered, error 1 is stored with progress 0
                // before the reply is formatted.
                if (hr.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength),
                        "Transfer data confirm failed", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.propotion = 0;
                    EndChangeStatus();
                    FormatTransExitErrorCode(hr.hexaString);
                }
                return false;
            }

            // A reply the middleware accepted but that lacks 77 stores the checked error code and
            // the progress at this point.
            if (!hr.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = internalErrorCode;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hr.hexaString);
                return false;
            }

            return true;
        }

        protected override bool _PrelogFunc()
        {
            // Reads the odometer into m_strODOValue before flashing, so that _PostWriteReprData
            // can write it afterwards. GetODO's result is ignored, so a failed read leaves FFFFFF
            // and this method still returns true.
            GetODO("22E101", "62E101");
            return true;
        }

       
        protected override void _InnerDownloadProcess()
        {
            // Runs the whole sequence. The steps are pre-write data, switching to PROG_VEH,
            // reading the odometer, opening the transaction, the 1085 request, raising the rate,
            // seed/key setup, DownloadStart, routine 3105, post-write, then reset. Each failure
            // sets a status code and message and stops the sequence.
            if (!PreWriteReprData())
            {
                _ChangeStatus(-1, 0, "PrelogFunc invoking failed", "");
                return;
            }
        
            // GetODO in _PrelogFunc switches to Vehicle and back again, so PROG_VEH is open again
            // when the transaction starts.
            MiddleWare.GALBERACloseVehicle();
            if (0 != MiddleWare.GALBERAOpenVehicle(PROG_VEH, 1).galberaResult)
            {
                _ChangeStatus(-1, 0, "switch vehicle failed", "");
                return;
            }
           
            _PrelogFunc();


            // This return and the ones above happen before the try block. The finally that ends
            // the transaction and reopens Vehicle does not run for them.
            if (0 != MiddleWare.SAICECUBeginTransaction(Conf.strFamily, Conf.strVariant).galberaResult)
            {
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
           

            try
            {
                // Waits one second after the transaction opens before sending 1085. A checked
                // failure stops the sequence with status -1.
                System.Threading.Thread.Sleep(1000);
                int Result, internalErrorCode;
                string strRequest = "1085";
                GALBERAHexaResult hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
                Result = hr.galberaResult;
                CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, 0xFD, strRequest, hr.hexaString);
                if (Result != 0)
                {
                    _ChangeStatus(-1, 0, "HEXA " + strRequest + " FAILED", "");
                    return;
                }

                // The rate is raised only after the 1085 request has succeeded.
                MiddleWare.RaiseProgramRate(PROG_VEH, Conf.strFamily, Conf.strVariant);

                // The seed/key configuration uses m_seedRequest, m_keyRequest and m_keyAlgorithm
                // as set in the constructor (2703, 2704, 3). A failure is retried once with the
                // same arguments, and status 160 is reported only if both attempts fail.
                if (0 != MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult)
                {
                    if (0 != MiddleWare.GALBERASetSKVConf(Conf.strFamily, Conf.strVariant, "zhb", 0x2ECDB585, 4, m_seedRequest, m_keyRequest, m_keyAlgorithm).galberaResult)
                    {
                        _ChangeStatus(160, 0, "Validate seed key failed!", "");
                        return;
                    }
                }

                // Any nonzero code from DownloadStart (-2 to -6) ends the sequence here, before
                // routine 3105.
                if (DownloadStart() != 0)
                {
                    _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                    return;
                }

                // Routine 3105 runs only after every file has been transferred. If it fails, the
                // post-write and the reset are skipped.
                strRequest = "3105";
                hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
                Result = hr.galberaResult;
                CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, 0xFD, strRequest, hr.hexaString);
                if (Result != 0)
                {
                    _ChangeStatus(-1, 0, "HEXA " + strRequest + " FAILED", "");
                    return;
                }

                // The traceability write's result is ignored. DownloadFinished then sends the
                // reset and reports completion.
                _PostWriteReprData();

                DownloadFinished();
                return;
            }
            catch (Exception)
            {
                // An exception from any step in the try block is reported as a communication
                // failure, and the finally still runs.
                _ChangeStatus(SAICAPIREAD, 0, "start communication failed", "");
                return;
            }
            finally
            {
                // Runs after every return and catch inside the try. It closes the transaction and
                // reopens the Vehicle connection, undoing the switch to PROG_VEH made earlier.
                MiddleWare.SAICECUEndTransaction(Conf.strFamily, Conf.strVariant);
				MiddleWare.GALBERACloseVehicle();
                MiddleWare.GALBERAOpenVehicle(Vehicle, 1);
            }
        }
        #endregion
    }
}
namespace Reprogramming.IS12_18T
{
    /// <summary>
    /// TCU;Reprogramming features of IS12_18T-PG1002
    /// </summary>
    internal class TCU_1002_AMT_11006900_PG1002 : BCM_1002_BCM_10020258_PG1002
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public TCU_1002_AMT_11006900_PG1002()
        {
            // Only the key algorithm is changed here, through the inherited KeyAlgorithm method.
            // GetODO and the BCM identity come from the parent constructor.
            KeyAlgorithm(27);
        }
        #region Private methods to override

        /// <summary>
        /// Intent to control the download process
        /// </summary>
        /// <returns>Return 0 if succeed,otherwise,return a value to indicate what's wrong.</returns>
        public override int DownloadStart()
        {
            // Each file is first erased by calling Erase with its position (0, 1, ...), and a
            // nonzero erase code is returned unchanged. Blocks then go out as 34, 36 and 37. After
            // all files, the integrity and dependency checks must pass, or the result is -8 or -9.
            System.Threading.Thread.Sleep(250);
            bool result = true;
            int elapsedFrs = 0;
            int j = 0;
            foreach (FlashHexFile file in m_lstFlashFiles)
            {
                int eraseRet = Erase(j++);
                if (0 != eraseRet)
                {
                    result = false;
                    return eraseRet;
                }
                foreach (int addr in file.getBlocks().Keys)
                {
                    int maxLen = SendDownloadRequest(file.getBlocks()[addr].Address, file.getBlocks()[addr].Length);
                    if (maxLen == 0)
                    {
                        return -4;
                    }

                    maxLen = Math.Min(maxLen, m_maxTransferSize);
                    maxLen += m_BufferOffset;
                    int offset = 0;

                    string requestData;

                    // jj is the block sequence counter. It restarts at 1 for each block and is
                    // written as two hex digits after 36. Because of jj % 256, frame 256 carries
                    // 00 and frame 257 carries 01.
                    int jj = 0;
                    while (offset * 2 <= file.getBlocks()[addr].Data.Length)
                    {
                        // Range is in bytes and capped at maxLen. A block of 200 bytes with maxLen
                        // 128 is sent as frames 01 and 02 with 128 and 72 bytes.
                        int Range = Math.Min((file.getBlocks()[addr].Data.Length - offset * 2) / 2, maxLen);
                        if (Range <= 0)
                        {
                            break;
                        }
                        jj++;
                        requestData = string.Format("36{0:X2}{1}", jj % 256, file.getBlocks()[addr].Data.Substring(offset * 2, Range * 2));
                        if (!SendTransferData(requestData, elapsedFrs))
                        {
                            return -5;
                        }
                        elapsedFrs += Range;
                        offset += Range;
                    }

                    // A CRC16 over the block's hex data string, seeded with 0xFFFF, is handed to
                    // SendTransExit together with the running byte count.
                    UInt16 checkSum = CRC16_CCITT.CRC16(file.getBlocks()[addr].Data, 0xFFFF);

                    if (!SendTransExit(elapsedFrs, checkSum))
                    {
                        return -6;
                    }

                }
                if (!result)
                {
                    break;
                }
            }
            if (!Checka_Programming_Integrity())
            {
                return -8;
            }
            if (!Check_Programming_Dependency())
            {
                return -9;
            }
            return 0;
        }

        /// <summary>
        /// Address and size are padded and truncated as in the EMS version. The request starts with
        /// 00 as data format and 33, the address-and-length format for a three-byte size and a
        /// three-byte address.
        /// </summary>
        protected override int SendDownloadRequest(string memad, string memsz)
        {
            string MemAddress = memad;
            if (memad.Length > 6)
            {
                MemAddress = memad.Substring(memad.Length - 6);
            }
            for (int i = 0; i < (6 - memad.Length) / 2; i++)
            {
                MemAddress = "00" + MemAddress;
            }

            string MemSize = memsz;
            if (memsz.Length > 6)
            {
                MemSize = memsz.Substring(memsz.Length - 6);
            }
            for (int i = 0; i < (6 - memsz.Length) / 2; i++)
            {
                MemSize = "00" + MemSize;
            }

            string strRequest = "340033" + MemAddress + MemSize;

            strRequest = strRequest.ToUpper();

            GALBERAHexaResult hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);

            int Result = hr.galberaResult;
            int internalErrorCode;
            CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, 0x02, strRequest, hr.hexaString);

            if (Result != 0)
            {
                // Both failure paths return 0, which DownloadStart turns into -4. An empty reply
                // is reported with a network cause, and otherwise FormatDownloadErrorCode
                // describes the reply.
                if (hr.hexaString.Length == 0)
                {
                    BeginChangeStatus();
                    m_Status.error_code = 1;
                    m_Status.description = "Download service request failed. ";
                    m_Status.propotion = 0;
                    m_Status.cause = "Network problem or SAICMW not started or ECU not exists.";
                    EndChangeStatus();
                    return 0;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = internalErrorCode;
                    m_Status.propotion = 0;
                    EndChangeStatus();
                    FormatDownloadErrorCode(hr.hexaString);
                }
                return 0;
            }

            string strDownloadResponse = hr.hexaString;
            if (!strDownloadResponse.StartsWith("74"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = 0;
                EndChangeStatus();
                FormatDownloadErrorCode(hr.hexaString);
                return 0;
            }
            // The high nibble of the byte after 74 says how many bytes hold the maximum block
            // length. The reply 74200FFF has nibble 2, so four hex characters from index 4, 0FFF,
            // give 4095.
            int TransferDataLengthLength = Convert.ToInt32(strDownloadResponse.Substring(2, 1), 16);
            return Convert.ToInt32(strDownloadResponse.Substring(4, 2 * TransferDataLengthLength), 16);

        }
        public override bool SendTransExit(int elapsedFrs, long checkSum)
        {
            int Result, internalErrorCode;
            string strRequest = "37";
            // The request is 37 alone. The failure branch tests hr.galberaResult, while
            // internalErrorCode from CheckResponseCompletely is what gets stored when the ECU
            // replied.
            GALBERAHexaResult hr = MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
            Result = hr.galberaResult;

            int errnumber = 2;
            CheckResponse.CheckResponseCompletely(ref Result, out internalErrorCode, errnumber, strRequest, hr.hexaString);
            if (hr.galberaResult != 0)
            {
                if (hr.hexaString.Length == 0)
                {
                    _ChangeStatus(1, (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength),
                        "Transfer data confirm failed.", "Network problem or SAICMW not started.");
                    return false;
                }
                else
                {
                    BeginChangeStatus();
                    m_Status.error_code = internalErrorCode;
                    m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                    EndChangeStatus();
                    FormatTransExitErrorCode(hr.hexaString);
                }
                return false;
            }
            // A reply the middleware accepted but without the 77 prefix is stored as error 2, with
            // the progress reached so far.
            if (!hr.hexaString.StartsWith("77"))
            {
                BeginChangeStatus();
                m_Status.error_code = 2;
                m_Status.propotion = (int)(100.0f * (elapsedFrs + 1) / TotalFirmwareLength);
                EndChangeStatus();
                FormatTransExitErrorCode(hr.hexaString);
                return false;
            }

            return true;
        }

        protected override bool _PostWriteReprData()
        {
            // Same padding and formatting as the EMS PG1002 write, but only records F110 and F121
            // are written. Part number, serial, odometer and FFFF keep the same widths.
            System.Threading.Thread.Sleep(500);
            GetNCRRefNumber();
            GetVCISerialNumber();
            string strTraceabilityFormat = "FFFFFFFFFFFF" + m_strNCFRef;
            strTraceabilityFormat = strTraceabilityFormat.Substring(strTraceabilityFormat.Length - 10);
            string strFormattedOdometer = string.Format("{0:X}", this.m_nVCISerialNumber);
            strFormattedOdometer = "FFFFFFFFFFFF" + strFormattedOdometer;
            strFormattedOdometer = strFormattedOdometer.Substring(strFormattedOdometer.Length - 12);
            string strODOValue = "FFFFFFFFFFFF" + m_strODOValue;
            strODOValue = strODOValue.Substring(strODOValue.Length - 6);

            string strRes = "FFFF";
            string strPartNumber = "FFFFFFFFFF" + Conf.strPartNumber;
            strPartNumber = strPartNumber.Substring(strPartNumber.Length - 10);

            string strRequest = string.Format("2EF110{0}{1}{2}{3}", strPartNumber, strFormattedOdometer, strODOValue, strRes);
            // Neither write's reply is checked, and the method returns true.
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);

            strRequest = string.Format("2EF121{0}{1}{2}{3}", strTraceabilityFormat, strFormattedOdometer, strODOValue, strRes);
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
            return true;
        }

        protected override bool ResetECU()
        {
            bool result = true;
            System.Threading.Thread.Sleep(500);
            // 1181 is ECUReset hard reset (01) with the 0x80 bit set, which asks the ECU to
            // suppress its positive reply. The reply is not checked, and true is returned after
            // the 500 ms wait.
            string strRequest = "1181";
            MiddleWare.GALBERAHexa(Conf.strFamily, Conf.strVariant, strRequest, false);
            return result;
        }
        #endregion
    }
}
namespace Reprogramming.IP2X_TT
{
    /// <summary>
    /// BCM;Reprogramming features of IP2X_TT
    /// </summary>
    internal class BCM_1002_BCM_10020258_PG1002 : IP2XMY13.BCM_1002_BCM_10020258_PG1002
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public BCM_1002_BCM_10020258_PG1002() : base()
        { }
    }
}
namespace Reprogramming.IP2X_TT
{
    /// <summary>
    /// EMS;Reprogramming features of IP2X_TT
    /// </summary>
    internal class EMS_1002_EMS_30000034_PG1002 : IP2XMY13.EMS_1002_EMS_30000034_PG1002
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public EMS_1002_EMS_30000034_PG1002() : base()
        { }
    }
}
namespace Reprogramming.IP2X_TT
{
    /// <summary>
    /// ESC;Reprogramming features of IP2X_TT
    /// </summary>
    internal class ESC_1002_ESCL_11002100 : IP2XMY13.ESC_1002_ESCL_11002100
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public ESC_1002_ESCL_11002100() : base()
        { }
    }
}
namespace Reprogramming.IP2X_TT
{
    /// <summary>
    /// TCU;Reprogramming features of IP2X_TT
    /// </summary>
    internal class TCU_1002_AMT_10022760_PG1002 : IP2XMY13.TCU_1002_AMT_10022760_PG1002
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public TCU_1002_AMT_10022760_PG1002() : base()
        { }
    }
}
namespace Reprogramming.IP2XMY13
{
    /// <summary>
    /// SYRINEX;Reprogramming features of IP2XMY13-PG
    /// </summary>
    internal class SYRINEX_1002_SYRINEX_11013300pg : IP21MCE.SYRINEX_SYRINEX_11000100
    {
        /// <summary>
        /// Construct function. Initialize parameters.
        /// </summary>
        public SYRINEX_1002_SYRINEX_11013300pg()
        { }
    }
}
