// Namespaces that the flash files import but from which this build uses no type.
namespace TELDAREL.Support.Functions { }
namespace TELDAREL.Support.Extensions { }
