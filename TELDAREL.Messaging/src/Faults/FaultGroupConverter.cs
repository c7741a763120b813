using System;
using System.Text;

namespace TELDAREL.Messaging.Faults
{
    /// <summary>
    /// Splits a 16-bit fault code: bits 15-14 give the group, bits 13-12 a digit, and bits 11-0 the
    /// fault number.
    /// </summary>
    public class FaultGroupConverter
    {
        /// <summary>
        /// Function that converts the PBCU Vehicle reported Group into an actual group.
        /// </summary>
        /// <param name="faultCode">Vehicle reported group</param>
        /// <returns>Group as an number from the FaultGroup Enumeration</returns>
        public FaultGroup GroupFromPBCU(int faultCode)
        {
            // Masking with 0xC000 leaves only four possible values, so the Unknown branch is never
            // reached.
            if ((faultCode & 0xC000) == 0x0000)
            {
                return FaultGroup.Powertrain;
            }
            else if ((faultCode & 0xC000) == 0x4000)
            {
                return FaultGroup.Chassis;
            }
            else if ((faultCode & 0xC000) == 0x8000)
            {
                return FaultGroup.Body;
            }
            else if ((faultCode & 0xC000) == 0xC000)
            {
                return FaultGroup.Network;
            }
            else
                return FaultGroup.Unknown;
        }

        /// <summary>
        /// Function that converts the PBCU reported Group Identifier, index of mnemonic and fault number into a
        /// friendly user display string.
        /// </summary>
        /// <param name="faultCode">Group identifier (2 bits), a group mnemonic index (2 bits) a fault number (12-bits) ushort.</param>
        /// <returns>A Friendly display version of the Group Identifier and fault Code</returns>
        public string DisplayFromHex(int faultCode)
        {
            StringBuilder fault = new StringBuilder();

            if ((faultCode & 0xC000) == 0x0000)
            {
                fault.Append("P");
            }

            if ((faultCode & 0xC000) == 0x4000)
            {
                fault.Append("C");
            }

            if ((faultCode & 0xC000) == 0x8000)
            {
                fault.Append("B");
            }

            if ((faultCode & 0xC000) == 0xC000)
            {
                fault.Append("U");
            }

            // Example: 0x9ABC gives B, then (0x1000 >> 12) = 1, then "ABC", which makes "B1ABC".
            // 0x4123 gives "C0123".
            int groupBits = faultCode & 0x3000;
            int groupDigit = groupBits >> 12;
            fault.Append(groupDigit);

            int dtncCd = faultCode & 0x0FFF;
            // Padding to three upper-case hex digits keeps the code at five characters; for
            // example, 0x00F becomes "00F".
            fault.Append(Convert.ToString(dtncCd, 16).PadLeft(3, '0').ToUpper());

            return fault.ToString();
        }

        public string GetStatus(byte faultStatus)
        {
            // Only bits 3-2 of the status byte are used. Example: 0x0C gives "Present" and 0x04
            // gives "Pending".
            int statusBits = faultStatus & 0x0C;
            switch (statusBits)
            {
                case 0x00:
                    return "Historic";

                case 0x04:
                    return "Pending";

                case 0x08:
                    return "Confirmed";

                default:
                    return "Present";
            }
        }
    }
}
