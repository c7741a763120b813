/*
 * Builds the chain of Mode 01 supported-PID requests. Each call reads the previous reply's 32-bit
 * bitmap into the ECU object's Mode 1 list and returns the next request, or an empty list when the
 * chain ends. The reply to PID 0x00 also marks the ECU as OBD-capable, which OBDECU checks before
 * it matches Mode 02 parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GALBERA.VDS.Bussiness.OBD
{
    internal class Mode01
    {
        //http://www.emutalk.net/attachments/obd-ii_pids-pdf.27901/
        //https://en.wikipedia.org/wiki/OBD-II_PIDs
        /// <summary>
        /// Get OBD II Shared Information Service SID ScanTool Response for Mode 01: 0x01
        /// </summary>
        public List<byte> GetSupportPIDRequestData(bool isFirstRequest,List<byte> lastResponseData, ResponseStatus status, OBDECU OBDHandle)
        {
            List<byte> requestData = new List<byte>();
            if (isFirstRequest)//Check 0x0100
            {
                requestData.Add(_ModeSID);
                requestData.Add(0);
                return requestData;
            }
            if (status == ResponseStatus.NoResponse || status == ResponseStatus.Negative)//Return Empty List
            {
                return requestData;
            }
            // A usable reply is exactly six bytes: 0x41, the echoed PID and four bitmap bytes.
            if (lastResponseData.Count != 6 || lastResponseData[0] != _ModeRSID)//Return Empty List
            {
                return requestData;
            }
            uint requestPID = lastResponseData[1];
            if (requestPID == 0)
            {
                OBDHandle._IsSupportOBD = true;
            }
            else
            {
                if (requestPID % 32 != 0)
                {
                    return requestData;
                }
            }
            uint value = (((uint)(lastResponseData[2]) << 24) +
                          ((uint)(lastResponseData[3]) << 16) +
                          ((uint)(lastResponseData[4]) << 8) +
                          lastResponseData[5]);
            // Bitmap bits run from the most significant down, so bit 31 means PID requestPID+1 and
            // bit 0 means requestPID+32. For example, 0x80000001 after PID 0x00 adds PIDs 1 and
            // 0x20.
            for (uint i = 1; i <= 32; i++)
            {
                int lowBit = 1;
                int offsetBit = 32 - (int)i;
                if (((lowBit << offsetBit) & (int)value) != 0)
                {
                    OBDHandle.Mode1_ECUSupportPIDs.Add(i + requestPID);
                }
            }
            // The chain goes on only while the last bit of a range is set, because that bit is the
            // next range's supported-PID query.
            if (OBDHandle.Mode1_ECUSupportPIDs.Contains(requestPID + 32))
            {
                requestData.Add(_ModeSID);
                requestData.Add((byte)(requestPID + 32));
            }
            return requestData;
        }

        private byte _ModeSID = 0x01;
        private byte _ModeRSID = 0x41;
    }
}
