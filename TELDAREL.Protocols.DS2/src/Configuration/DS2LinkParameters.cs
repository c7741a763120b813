/*
 * Supplies DS2 link defaults on top of DefaultParameters: ECU address zero, endpoint, protocol and
 * comms-start names set to DS2, a single-line UART with even parity, no node verification message,
 * and checksum handling switched off, all assigned in the constructor.
 */
using TELDAREL.Kernel.Configuration;

namespace TELDAREL.Protocols.DS2.Configuration 
{
    public class DS2LinkParameters : DefaultParameters 
    {
        protected bool?  LinkUARTSingleLine;
        protected string LinkUARTParity;
        protected bool   CommsHandleChecksum;
        protected string LinkEndPointType;
        protected string NodeVerificationMessage;

        public DS2LinkParameters() 
        {
            NodeEcuAddress           = 0x00;
            LinkEndPointType         = "DS2";
            CommsProtocolName        = "DS2";
            StartCommsType           = "DS2Comms";
            LinkUARTSingleLine       = true;
            LinkUARTParity           = "Even";
            NodeVerificationMessage  = null;
            CommsHandleChecksum      = false;

        }
    }
}
