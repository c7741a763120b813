using TELDAREL.Messaging;
using TELDAREL.Messaging.Results;

namespace TELDAREL.Kernel.LogicalLink
{
    /// <summary>
    /// This interface defines a port with some minimal functionality for defining and describing a port's purpose and
    /// has inherent support for the physical layer's used comms settings, and this port's layer ID as assigned during
    /// link initialization.
    /// </summary>
    public interface IBasicPort
    {
        /// <summary>
        /// Gets a numeric identifier assigned during link initialization.
        /// <para>This identifier is used to identify the unique communication path linked to this instance.</para>
        /// </summary>
        /// <value>The numeric identifier for this logical link.</value>
        int LinkLayerId { get; }

        /// <summary>
        /// Gets a comment string describing the purpose of this port.
        /// </summary>
        /// <value>The use description of this port.</value>
        string PortUseDescription { get; }

        /// <summary>
        /// Gets this port's currently used comms settings.
        /// </summary>
        /// <value>The physical settings of this port.</value>
        LogicalLinkPhysicalSettings PhysicalSettings { get; }
    }
}
