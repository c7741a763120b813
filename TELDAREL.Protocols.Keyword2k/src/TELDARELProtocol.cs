#region using

using System.Reflection;
using TELDAREL.Kernel.Protocols;
using System.ComponentModel.Composition;

#endregion

namespace TELDAREL.Protocols.Keyword2k
{
    /// <summary>
    /// Defines extended information about the Keyword2000 protocol for runtime consumption.
    /// This class is exported by MEF for discovery and consumption at run-time.
    /// </summary>
    [Export(typeof (ITeldarelProtocol))]
    public class TELDARELProtocol : ITeldarelProtocol
    {
        #region Public Properties

        /// <summary>
        /// The TELDAREL service class
        /// </summary>
        public string ServiceClass
        {
            // Each class path is resolved by name at run time, so it must match the namespace and
            // type name exactly; renaming or moving a class without updating this string breaks
            // its discovery.
            get { return "TELDAREL.Protocols.Keyword2k.Services.KW2kServices"; }
        }

        /// <summary>
        /// Protocol shared object class path
        /// </summary>
        public string ProtocolClass
        {
            get { return "TELDAREL.Protocols.Keyword2k.Protocols.KW2kProtocol"; }
        }

        /// <summary>
        /// Physical layer configurator class path
        /// </summary>
        public string PhysicalLayerClass
        {
            get { return "TELDAREL.Protocols.Keyword2k.Configuration.KW2kLinkParameters"; }
        }

        /// <summary>
        /// Fault code decoding class path
        /// </summary>
        public string FaultCodeDecoderClass
        {
            get { return "TELDAREL.Protocols.Keyword2k.AppHandlers.KW2kFaultHandler"; }
        }

        /// <summary>
        /// Friendly protocol name
        /// </summary>
        public string ProtocolName
        {
            get { return "Keyword2000"; }
        }

        /// <summary>
        /// Version
        /// </summary>
        public string ProtocolVersion
        {
            get { return "3.1.1.1"; }
        }

        /// <summary>
        /// Assembly information for reflection
        /// </summary>
        public Assembly ProtocolAssembly
        {
            // Reflection looks up the class paths above in this plugin's own assembly, so the
            // classes must live in the same assembly as this exporter.
            get { return Assembly.GetExecutingAssembly(); }
        }

        #endregion
    }
}
