// Namespaces that the simulator's files import but from which this build uses no type.
namespace TELDAREL.Kernel.Devices.Filters { }
namespace TELDAREL.Kernel.Devices.TraceLog { }
namespace TELDAREL.Messaging.Filters { }
namespace TELDAREL.Messaging.DataTypes { }
namespace TELDAREL.Configuration.Support { }
