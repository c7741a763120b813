// Namespaces that the protocol's files import but from which this build uses no type.
namespace TELDAREL.Kernel.Node { }
namespace TELDAREL.Kernel.Comms { }
namespace TELDAREL.Kernel.Database.Enums { }
