using System.Collections;
using VDS.Units;

namespace VDS.Utils
{
    /// <summary>VDSCenter's members for the programming pages: the assemblies known to reprogramming and the families' display names.</summary>
    public static partial class VDSCenter
    {
        /// <summary>The ECU assemblies, keyed "family#hardware number#features", each an ECUAssembly.</summary>
        public static Hashtable AssemblyColl { get; } = new Hashtable();

        /// <summary>The family's name as shown in the lists: its full name, or its name where it has none.</summary>
        public static string GetFullFamilyName(Family family)
        {
            return string.IsNullOrEmpty(family.FullName) ? family.Name : family.FullName;
        }
    }
}
