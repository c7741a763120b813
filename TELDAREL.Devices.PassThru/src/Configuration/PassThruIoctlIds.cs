/*
 * Holds the I/O control ids for the PassThruLibrary.PassThruIoctl overloads; each overload checks
 * the given code with IsDefined, throws ArgumentException for one not listed here, and otherwise
 * passes its Value to the native call.
 */
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruIoctlIds : TeldarelCodeType
    {
        public PassThruIoctlIds() : 
            base(TeldarelCodeTypes.ParameterCollection) 
        {
            ParameterTypeFriendlyName = "PassThru IO Control Values";
        }

        protected override void SetupParameters()
        {
            CreateParameter("GET_CONFIG", 0x00000001, "Retrieve link configuration");
            CreateParameter("SET_CONFIG", 0x00000002, "Apply link configuration");
            CreateParameter("READ_VBATT", 0x00000003, "Read J1962 Voltage");
            CreateParameter("FIVE_BAUD_INIT", 0x00000004, "Five Baud Wake Up Sequence");
            CreateParameter("FAST_INIT", 0x00000005, "Fast Wake Up Sequence");
            // No entry has value 0x06; the ids jump from FAST_INIT at 0x05 to 0x07 here.
            CreateParameter("CLEAR_TX_BUFFER", 0x00000007, "Clear Transmit Buffers");
            CreateParameter("CLEAR_RX_BUFFER", 0x00000008, "Clear Receive Buffers");
            CreateParameter("CLEAR_PERIODIC_MSGS", 0x00000009, "Configure Periodic Messages");
            CreateParameter("CLEAR_MSG_FILTERS", 0x0000000A, "Clear All Link Filters");
        }
    }
}
