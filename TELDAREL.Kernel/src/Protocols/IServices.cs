using TELDAREL.Messaging.EcuIdent;

namespace TELDAREL.Kernel.Protocols
{
    /// <summary>
    /// Defines enumeratins used to classify PLUGIN assemblies when they are installed and registered with TELDAREL.Kernel.
    /// </summary>
    public enum AssemblyUseType
    {
        /// <summary>
        /// Undefined assembly use
        /// </summary>
        Undefined = 0,

        /// <summary>
        /// Indicates this is a protocol handler assembly type.
        /// </summary>
        ProtocolHandler = 1,

        /// <summary>
        /// Indicates this is a device handler assembly type.
        /// </summary>
        DeviceHandler = 2,

        /// <summary>
        /// Indicates this is a flash handler assembly type.
        /// </summary>
        FlashHandler = 3,

        /// <summary>
        /// Indicates this is a control module assembly type.
        /// </summary>
        ControlModuleHandler = 4
    }

    /// <summary>
    /// Describes a loaded protocol plugin through read-only members. The service, protocol,
    /// physical layer and fault decoder are given as class names in strings, not as instances, and
    /// there are no setters, so the implementing type fixes every value. ProtocolVersion is also a
    /// string, so ordering versions requires parsing it first.
    /// </summary>
    public interface ITeldarelProtocol
    {
        /// <summary>
        /// Gets the name of the supporting service class.
        /// </summary>
        string ServiceClass { get; }

        /// <summary>
        /// Gets the name of the protocol handler class.
        /// </summary>
        string ProtocolClass { get; }

        /// <summary>
        /// Gets the name of the supporting physical layer class.
        /// </summary>
        string PhysicalLayerClass { get; }

        /// <summary>
        /// Gets the name of the supporting fault decoder class.
        /// </summary>
        string FaultCodeDecoderClass { get; }

        /// <summary>
        /// Gets the name of the protocol handler.
        /// </summary>
        string ProtocolName { get; }

        /// <summary>
        /// Gets the version of the diagnostic protocol handler.
        /// </summary>
        string ProtocolVersion { get; }

        /// <summary>
        /// Gets the loaded TELDAREL protocol assembly.
        /// </summary>
        System.Reflection.Assembly ProtocolAssembly { get; }
    }
}
