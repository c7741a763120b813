/*
 * Declares the configuration settings a PassThru device accepts, each registered as a name, a
 * numeric id and a description under the Parameter code type. The base type invokes the
 * SetupParameters override, and each entry is a single CreateParameter call, so declaration order
 * carries no meaning and ids need not be contiguous.
 */
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruParameterIds : TeldarelCodeType
    {
        /// <summary>
        /// Uses the Parameter code type, as PassThruProtocolIds does, whereas PassThruRxFlags and
        /// PassThruTxFlags use Flag.
        /// </summary>
        public PassThruParameterIds() : base(TeldarelCodeTypes.Parameter)
        {
            ParameterTypeFriendlyName = "PassThru Device Configuration Parameters";
        }

        /// <summary>
        /// Names are the strings that Parse looks up on a code type, as PassThruChannel does with
        /// the Tx flag names, so renaming an entry breaks any lookup that uses the old text.
        /// </summary>
        protected override void SetupParameters()
        {
            // Ids skip 2: DATA_RATE is 1 and LOOPBACK is 3.
            CreateParameter("DATA_RATE", 1, "Link Baud Rate");
            CreateParameter("LOOPBACK", 3, "Transmit message echo");
            CreateParameter("NODE_ADDRESS", 4, "J1850 PWM specific address");
            CreateParameter("NETWORK_LINE", 5, "J1850 PWM physical layer");
            // The P1 to P4 timings take ids 6 to 13 in min/max pairs, so each MIN id is even and
            // its MAX id is the next odd number.
            CreateParameter("P1_MIN", 6, "ECU response message minimum inter-byte time");
            CreateParameter("P1_MAX", 7, "ECU response message maximum inter-byte time");
            CreateParameter("P2_MIN", 8, "Minimum time between tester request and ECU response");
            CreateParameter("P2_MAX", 9, "Maximum time between tester request and ECU response");
            CreateParameter("P3_MIN", 10, "Minimum time between ECU response and new tester request");
            CreateParameter("P3_MAX", 11, "Maximum time between ECU response and new tester request");
            CreateParameter("P4_MIN", 12, "Tester request message minimum inter-byte time");
            CreateParameter("P4_MAX", 13, "Tester request message maximum inter-byte time");
            // W0 takes id 25, out of sequence with W1 to W5, which take 14 to 18.
            CreateParameter("W0", 25, "Minimum idle time before sending address byte for ISO9141 protocol");
            CreateParameter("W1", 14, "Maximum time between address byte and synchronization pattern");
            CreateParameter("W2", 15, "Maximum time between synchronization pattern and key byte 1");
            CreateParameter("W3", 16, "Maximum time between key bytes 1 and 2");
            CreateParameter("W4", 17, "Maximum time between key bytes 2 inversion pattern");
            CreateParameter("W5", 18, "Minimum idle time before sending address byte for ISO14230 protocol");
            CreateParameter("TIDLE", 19, "Minimum idle time before sending fast initialize sequence");
            CreateParameter("TINIL", 20, "Duration of the low pulse for fast initialization sequences");
            CreateParameter("TWUP", 21, "Duration of the wake up pulse for fast initialization sequences");
            CreateParameter("PARITY", 22, "UART Link parity");
            CreateParameter("BIT_SAMPLE_POINT", 23, "Desired bit sample point as a percentage of bit time");
            CreateParameter("SYNC_JUMP_WIDTH", 24, "Desired synchronization jump width as a percentage of bit time");
            CreateParameter("T1_MAX", 26, "SCI protocol specific (T1)");
            CreateParameter("T2_MAX", 27, "SCI protocol specific (T2)");
            CreateParameter("T4_MAX", 28, "SCI protocol specific (T3)");
            CreateParameter("T5_MAX", 29, "SCI protocol specific (T4)");
            CreateParameter("ISO15765_BS", 30, "Block size for receiving segmented transfers");
            CreateParameter("ISO15765_STMIN", 31, "Separation time for receiving segmented transfers");
            // BS_TX and STMIN_TX (34, 35) are declared before DATA_BITS and FIVE_BAUD_MOD (32,
            // 33), and no entry takes 36.
            CreateParameter("BS_TX", 34, "Block size for transmitting segmented transfers");
            CreateParameter("STMIN_TX", 35, "Separation time for transmitting segmented transfers");
            CreateParameter("DATA_BITS", 32, "UART Link data bits size");
            CreateParameter("FIVE_BAUD_MOD", 33, "Initialization sequence type");
            CreateParameter("ISO15765_WFT_MAX", 37, "Maximum number of WAIT frames allowed in segmented transfers");
            // 0x8001 is 32769, far above every other id here.
            CreateParameter("J1962_PINS", 0x8001, "Pins to be used for the links physical connection");
        }
    }
}
