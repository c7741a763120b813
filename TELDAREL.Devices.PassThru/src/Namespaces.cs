// Namespaces that the pass-through files import but from which this build uses no type.
namespace TELDAREL.Messaging.Operations { }
