/*
 * Defines the transmit flags that PassThruChannel combines into its Tx flag value, registered
 * under the Flag code type with each value other than NONE a single distinct bit.
 */
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruTxFlags : TeldarelCodeType
    {
        public PassThruTxFlags() : base(TeldarelCodeTypes.Flag)
        {
            ParameterTypeFriendlyName = "PassThru Message - Transmit Flags";
        }

        protected override void SetupParameters()
        {
            // GetTxFlags in PassThruChannel parses these names as text, starting from NONE and
            // adding ISO15765_ADDR_TYPE, ISO15765_FRAME_PAD, CAN_29BIT_ID or WAIT_P3_MIN_ONLY
            // according to config.
            CreateParameter("NONE", 0, "No flags set");
            CreateParameter("SCI_TX_VOLTAGE", 0x00800000, "Apply Tx Voltage with SCI mode");
            CreateParameter("SCI_MODE", 0x00400000, "SCI communication mode");
            CreateParameter("WAIT_P3_MIN_ONLY", 0x00000200, "Use P3Min as maximum timeout");
            CreateParameter("CAN_29BIT_ID", 0x100, "Use 29bit addressing for CAN");
            CreateParameter("ISO15765_ADDR_TYPE", 0x80, "ISO 15765 Address Type");
            CreateParameter("ISO15765_FRAME_PAD", 0x40, "ISO 15765 Frame Padding");
        }
    }
}
