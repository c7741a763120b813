/*
 * Holds the default link settings for UDS over CAN, on top of DefaultParameters. The constructor
 * runs the base constructor first and then assigns its own addressing, padding, timing and session
 * values. Inherited fields set here therefore end up with these values rather than the base
 * defaults.
 */
namespace TELDAREL.Protocols.UDSonCAN.Configuration
{
    using TELDAREL.Kernel.Configuration;
    using TELDAREL.Kernel.LogicalLink;
    using TELDAREL.Kernel.Utilities;

    public class UdsLinkParameters : DefaultParameters
    {
        protected bool CommsCanFramePadding;
        protected int? CommsBlockSizeOverride;
        protected int? CommsBlockSize;
        protected int TimingCanEcuScan;
        protected bool TimingUsingFastEcuScan;
        protected int? TimingCanStMin;
        protected int? TimingCanStMinOverride;
        protected int TimingCanTxDelay;
        protected string LinkEndPointType;
        protected string NodeVerificationMessage;

        protected bool NodeExtendedAddressing;
        protected int? NodeExtendedEcuAddress;
        protected int? NodeExtendedTesterAddress;

 
        /// <summary>
        /// These are declared with new, so they hide the base fields of the same name. Code in
        /// DefaultParameters still reads its own copies; only code that uses this class sees the
        /// value 1000.
        /// </summary>
        protected new int TimingCanRxProcessTime = 1000;
        protected new int TimingCanTxProcessTime = 1000;

        public UdsLinkParameters()
            : base()
        {
            this.LinkEndPointType = "PowertrainCan";
            this.CommsProtocolName = "UDSonCAN";
            // The request, response and functional addresses are 0x7E0, 0x7E8 and 0x7DF, the usual
            // 11-bit OBD-II diagnostic identifiers.
            this.NodeEcuAddress = 0x07E0;
            this.NodeTesterAddress = 0x07E8;
            this.NodeFunctionalAddress = 0x07DF;

            this.CommsCanFramePadding = true;
            this.CommsBlockSizeOverride = 0xFFFF;
            this.CommsBlockSize = 0;

            this.TimingCanStMin = 0;
            this.TimingCanStMinOverride = 0xFFFF;
            this.TimingCanEcuScan = 1500;	//ms.
            this.TimingUsingFastEcuScan = true;
            // Value 3 is the same number as ExtendedSession in UdsServices.DiagnosticSession.
            this.StartCommsSession = 3;
            this.NodeVerificationMessage = null;
            this.StartCommsType = "NormalComms";

            this.NodeExtendedAddressing = false;
            this.NodeExtendedEcuAddress = 0x00;
            this.NodeExtendedTesterAddress = 0x00;

            this.TimingCanTxDelay = 1000;
        }
    }
}
