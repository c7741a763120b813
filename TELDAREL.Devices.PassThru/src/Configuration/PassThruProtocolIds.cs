/*
 * Lists the link protocols a PassThru device supports, each registered by name, numeric id and
 * description under the Parameter code type through the SetupParameters override.
 */
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruProtocolIds : TeldarelCodeType
    {
        public PassThruProtocolIds() : base(TeldarelCodeTypes.Parameter)
        {
            ParameterTypeFriendlyName = "PassThru Device Supported Protocols";
        }

        protected override void SetupParameters()
        {
            // Fixed-pin links take ids 3 to 6, and their selectable-pin counterparts take 0x8002
            // to 0x8005 in the same order, from ISO9141 to ISO15765.
            CreateParameter("ISO9141", 3, "Fixed Pin 9141 type link");
            CreateParameter("ISO14230", 4, "Fixed Pin 14230 type link");
            CreateParameter("CAN", 5, "Fixed Pin CAN 2.0B type link");
            CreateParameter("ISO15765", 6, "Primary CAN 15765 transport link");
            CreateParameter("ISO9141_PS", 0x8002, "Selectable Pin 9141 type link");
            CreateParameter("ISO14230_PS", 0x8003, "Selectable Pin 14230 type link");
            CreateParameter("CAN_PS", 0x8004, "Selectable Pin CAN 2.0B type link");
            CreateParameter("ISO15765_PS", 0x8005, "Selectable Pin CAN 15765 transport link");
            // 0x8006 is not used, and the single-wire and UART links continue at 0x8007 to 0x8009.
            CreateParameter("SW_ISO15765_PS", 0x8007, "Selectable Pin Single Wire CAN 15765 transport link");
            CreateParameter("SW_CAN_PS", 0x8008, "Selectable Pin Single Wire CAN 2.0B link");
            CreateParameter("GM_UART_PS", 0x8009, "Selectable Pin serial link for General Motors protocols");
            // 37888 and 37889 are 0x9400 and 0x9401.
            CreateParameter("ISO15765_CH1", 37888, "Secondary CAN 15765 transport link");
            CreateParameter("ISO15765_CH2", 37889, "Tertiary CAN 15765 transport link");
        }
    }
}
