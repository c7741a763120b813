/*
 * Defines the receive flags a PassThru message can carry, registered under the Flag code type.
 * Every value other than NONE is a single distinct bit, so the flags do not overlap.
 */
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruRxFlags : TeldarelCodeType
    {
        public PassThruRxFlags() : base(TeldarelCodeTypes.Flag)
        {
            ParameterTypeFriendlyName = "PassThru Message - Receive Flags";
        }

        protected override void SetupParameters()
        {
            CreateParameter("NONE", 0, "No flags set");
            CreateParameter("CAN_29BIT_ID", 0x100, "29bit addressing");
            // 0x20 and 0x40 are not used in this set.
            CreateParameter("ISO15765_ADDR_TYPE", 0x80, "Extended addressing");
            CreateParameter("ISO15765_PADDING_ERROR", 0x10, "Frame padding error");
            CreateParameter("TX_INDICATION", 0x8, "");
            CreateParameter("RX_BREAK", 0x4, "");
            CreateParameter("START_OF_MESSAGE", 0x2, "");
            CreateParameter("TX_MSG_TYPE", 0x1, "");
        }
    }
}
