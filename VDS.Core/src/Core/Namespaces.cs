// Namespaces that IEcu.cs names in its using directives and that hold nothing it uses.
namespace VDS.Modules { }
namespace VDS.RDL { }
namespace VDS.Common.Interface { }
namespace VDS.Common.Constants
{
    internal static class ReprogrammingConstants { }
}
