/*
 * Names the bit values for the flags argument that PassThruLibrary.PassThruConnect hands, as a
 * Value, to the native connect call.
 */
using TELDAREL.Kernel.Configuration;
using System;

namespace TELDAREL.Devices.PassThru.Configuration
{
    public class PassThruConnectionFlags : TeldarelCodeType
    {
        public PassThruConnectionFlags()
            : base(TeldarelCodeTypes.Mask)
        {
            ParameterTypeFriendlyName = "PassThru Connection Flags";
        }

        protected override void SetupParameters()
        {
            CreateParameter("NONE", 0x00, "No flags set");
            // Each non-zero entry is one separate bit, so they OR together without overlap: 0x100
            // | 0x800 = 0x900.
            CreateParameter("CAN_29BIT_ID", 0x100, "29bit CAN Addressing");
            CreateParameter("ISO9141_NO_CHECKSUM", 0x200, "No checksum calculation");
            CreateParameter("CAN_ID_BOTH", 0x800, "Standard and Extended addresses allowed");
            CreateParameter("ISO9141_K_LINE_ONLY", 0x1000, "Single bi-directional comms line only");
        }
    }
}
