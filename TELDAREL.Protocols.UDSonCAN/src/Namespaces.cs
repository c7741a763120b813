// Namespaces that the protocol's files import but from which this build uses no type.
namespace TELDAREL.Kernel.Utilities { }
