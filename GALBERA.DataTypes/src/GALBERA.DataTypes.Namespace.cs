namespace GALBERA.DataTypes
{
    /// <summary>
    /// Gives the GALBERA.DataTypes namespace that callers import (using GALBERA.DataTypes;); the
    /// data classes of this assembly stay in the global namespace, where their callers find them.
    /// </summary>
    internal static class NamespaceDoc
    {
    }
}
