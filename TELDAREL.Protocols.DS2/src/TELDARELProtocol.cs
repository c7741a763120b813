using System.Reflection;
using System.ComponentModel.Composition;
using TELDAREL.Kernel.Protocols;

namespace TELDAREL.Protocols.DS2 {
    /// <summary>
    /// Exported through MEF so the protocol loader can discover this plug-in; the loader
    /// instantiates the classes below by their fully qualified names, so each string must match a
    /// namespace and class name exactly.
    /// </summary>
    [Export(typeof(ITeldarelProtocol))]
    public class TELDARELProtocol : ITeldarelProtocol {
        #region Implementation of INDSProtocol
        /// <summary>
        /// The name of the ServiceClass that will be loaded by the protocol loader
        /// </summary>
        public string ServiceClass 
        { 
            get { return "TELDAREL.Protocols.DS2.Services.DS2Services"; } 
        }

        /// <summary>
        /// The name of the ProtocolClass that will be loaded by the protocol loader
        /// </summary>
        public string ProtocolClass
        { 
            get { return "TELDAREL.Protocols.DS2.Protocols.DS2Protocol"; } 
        }

        /// <summary>
        /// The name of the PhysicalLayerClass that will be loaded by the protocol loader
        /// </summary>
        public string PhysicalLayerClass
        { 
            get { return "TELDAREL.Protocols.DS2.Configuration.DS2LinkParameters"; } 
        }

        /// <summary>
        /// The name of the FaultCodeDecoderClass that will be loaded by the protocol loader
        /// </summary>
        public string FaultCodeDecoderClass
        {
            get { return "TELDAREL.Protocols.DS2.AppHandlers.DS2FaultHandler"; } 
        }

        /// <summary>
        /// The name of the protocol 
        /// </summary>
        public string ProtocolName
        { 
            get { return "DS2"; } 
        }

        /// <summary>
        /// The version of the protocol
        /// </summary>
        public string ProtocolVersion
        { 
            get { return "3.1.1.1";} 
        }

        /// <summary>
        /// The assembly that holds this protocol
        /// </summary>
        public Assembly ProtocolAssembly
        {
            // Returns the assembly this type is compiled into, which is where the loader resolves
            // the class names above.
            get { return System.Reflection.Assembly.GetExecutingAssembly();}
        }
        #endregion

    }
}
