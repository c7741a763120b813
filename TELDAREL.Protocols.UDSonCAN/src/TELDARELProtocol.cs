/*
 * Advertises the UDS-over-CAN protocol to a MEF host through an ITeldarelProtocol export. It
 * supplies the protocol name, version and assembly, plus the class names the host needs. Those
 * class names are plain strings, so renaming a type is not caught by the compiler and must be
 * matched here by hand.
 */
namespace TELDAREL.Protocols.UDSonCAN
{
    using System.ComponentModel.Composition;
    using System.Reflection;

    using TELDAREL.Kernel.Protocols;

    /// <summary>
    /// The Export attribute lets a MEF container discover this class as an ITeldarelProtocol
    /// without a direct reference to it.
    /// </summary>
    [Export(typeof(ITeldarelProtocol))]
    public class TELDARELProtocol : ITeldarelProtocol
    {
        #region Private const Members

        private const string TELDARELProtocolName = "UDSonCAN";

        private const string TELDARELProtocolVersion = "3.1.1.1";

        #endregion

        #region Public Properties

        #region Common Properties

        public Assembly ProtocolAssembly
        {
            get
            {
                return Assembly.GetExecutingAssembly();
            }
        }

        #region Assembly Class Properties

        public string ServiceClass
        {
            get
            {
                return "TELDAREL.Protocols.UDSonCAN.Services.UdsServices";
            }
        }

        public string ProtocolClass
        {
            get
            {
                return "TELDAREL.Protocols.UDSonCAN.Protocols.UdsProtocol";
            }
        }

        public string PhysicalLayerClass
        {
            get
            {
                return "TELDAREL.Protocols.UDSonCAN.Configuration.UdsLinkParameters";
            }
        }

        public string FaultCodeDecoderClass
        {
            get
            {
                return "TELDAREL.Protocols.UDSonCAN.AppHandlers.UdsFaultHandler";
            }
        }

        #endregion

        /// <summary>
        /// Matches the CommsProtocolName set in UdsLinkParameters, so both name the protocol
        /// UDSonCAN.
        /// </summary>
        public string ProtocolName
        {
            get
            {
                return TELDARELProtocolName;
            }
        }

        public string ProtocolVersion
        {
            get
            {
                return TELDARELProtocolVersion;
            }
        }
        #endregion

        #endregion
    }
}
