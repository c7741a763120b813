using System;
using System.Collections.Generic;
using System.Linq;

namespace GALBERA.VDS.Bussiness.OBD
{
   /// <summary>
   /// Builds Mode 02 freeze-frame requests and decodes the replies. Every request ends with frame
   /// number 0x00.
   /// </summary>
   internal class Mode02
    {
        internal List<byte> GetRequestDataForReadPID(PIDParameter pID)
        {
            List<byte> requestData = new List<byte>() { _ModeSID, (byte)pID.PID, 0x00 };
            return requestData;
        }
        internal void SetPIDValue(List<byte> lastResponseData, PIDParameter pID)
        {
            // The first three bytes are the response SID, the PID and the frame number. The value
            // bytes follow them.
            if (lastResponseData.Count <= 3)//Mode(1Byte) PID(1Byte) and at least one data byte
            {
                return;
            }
            if (lastResponseData[0] != _ModeRSID)
            {
                return;
            }
            if (lastResponseData[1] != pID.PID)
            {
                return;
            }
            List<byte> DataBytes = new List<byte>();
            DataBytes.AddRange(lastResponseData);
            // Drops the SID, PID and frame bytes, so ByteStart 1 in the configuration points at
            // the first value byte.
            DataBytes.RemoveRange(0, 3);
            pID.SetValue(DataBytes);
        }

        /// <summary>
        /// PID 0x02 of frame 0 returns the code that caused the freeze frame to be stored.
        /// </summary>
        internal List<byte> GetReadDTCRequestData()
        {
            return new List<byte>() { _ModeSID, 0x02, 0x00 };
        }

        internal string AnalysisDTCData(List<byte> responseData, ResponseStatus status)
        {
            if (status != ResponseStatus.Positive)
            {
                return null;
            }
            // The expected reply is 42 02 00 followed by two code bytes. Any other shape yields no
            // code.
            if (responseData.Count != 5 || responseData[0] != _ModeRSID || responseData[1] != 0x02 || responseData[2] != 0x00)
            {
                return null;
            }
            uint DTCValue = ((uint)(responseData[3]) << 8) + responseData[4];
            // A code of 0000 means no freeze frame is stored, and the method returns null.
            if (DTCValue == 0)
            {
                return null;
            }
            // The top two bits choose the letter and the low 14 bits are printed as four hex
            // digits. For example, 0x0133 gives "P0133" and 0xC123 gives "U0123".
            uint DTC_P = DTCValue >> 14;
            DTCValue = DTCValue & 0x3FFF;
            string pDTCCode = string.Empty;
            if (DTC_P == 0)
            {
                pDTCCode = "P";
            }
            else if (DTC_P == 1)
            {
                pDTCCode = "C";
            }
            else if (DTC_P == 2)
            {
                pDTCCode = "B";
            }
            else if (DTC_P == 3)
            {
                pDTCCode = "U";
            }
            return pDTCCode + DTCValue.ToString("X4");
        }
        /// <summary>
        /// Get OBD II Shared Information Service SID ScanTool Response for Mode 02: 0x02
        /// </summary>
        public List<byte> GetSupportPIDRequestData(bool isFirstRequest, List<byte> lastResponseData, ResponseStatus status, OBDECU OBDHandle)
        {
            List<byte> requestData = new List<byte>();
            // Starting a new scan discards the support list from the previous scan.
            if (isFirstRequest)//Check 0x0200
            {
                OBDHandle.Mode_ECUSupportPIDs.Clear();//Clear Last time result
                requestData.Add(_ModeSID);
                requestData.Add(0x00);
                requestData.Add(0x00);//Frame Number For Freeze-Frame data :Set 0x00 for query supported PIDs request.
                return requestData;
            }
            if (status == ResponseStatus.NoResponse || status == ResponseStatus.Negative)//Return Empty List
            {
                return requestData;
            }
            // A Mode 02 reply is 7 bytes because it carries a frame-number byte before the 4-byte
            // bitmap.
            if (lastResponseData.Count != 7 || lastResponseData[0] != _ModeRSID)//Return Empty List
            {
                return requestData;
            }
            uint requestPID = lastResponseData[1];
            if (requestPID % 32 != 0)
            {
                return requestData;
            }
            // The bitmap starts at index 3 here, not 2, because index 2 holds the frame number.
            uint value = (((uint)(lastResponseData[3]) << 24) +
                          ((uint)(lastResponseData[4]) << 16) +
                          ((uint)(lastResponseData[5]) << 8) +
                          lastResponseData[6]);
            for (uint i = 1; i <= 32; i++)
            {
                int lowBit = 1;
                int offsetBit = 32 - (int)i;
                if (((lowBit << offsetBit) & (int)value) != 0)
                {
                    OBDHandle.Mode_ECUSupportPIDs.Add(i + requestPID);
                }
            }
            // Continues with the next bitmap PID only when the current bitmap flags it. Otherwise
            // the returned list is empty.
            if (OBDHandle.Mode_ECUSupportPIDs.Contains(requestPID + 32))
            {
                //If VDS's Mode 02 do not support the  support pid (0x20), we should not add it to Return List, otherwise the vehicle will reject Mode 02
                //the software must check if the Mode 02 support the Support Pid (0x20). if no , the software should not send the request to the vehicle.
                requestData.Add(_ModeSID);
                requestData.Add((byte)(requestPID + 32));
                requestData.Add(0x00);//Frame Number For Freeze-Frame data :Set 0x00 for query supported PIDs request.
            }
            return requestData;
        }
        /// <summary>
        /// PidNumber is cast to a byte. LoadXml rejects PIDs above 0xFF, so the cast never
        /// truncates a configured PID.
        /// </summary>
        internal List<byte> GetReadFreezeMessage(uint PidNumber)
        {
            return new List<byte> { _ModeSID, (byte)PidNumber, 0x00 };
        }
        private byte _ModeSID = 0x02;
        private byte _ModeRSID = 0x42;
    }
}
