namespace SIPS.ProcessConfiguration
{
    // The maker's process-configuration library that ModelConfig.cs imports; none of its types is
    // used here, only the namespace.
}

namespace ConfingModule
{
    /// <summary>
    /// Strings of Resource.resx: configuration is the step list InitialModule reads.
    /// </summary>
    internal class Resource
    {
        private static readonly global::System.Resources.ResourceManager resourceMan =
            new global::System.Resources.ResourceManager("ConfingModule.Resource", typeof(Resource).Assembly);

        internal static string configuration
        {
            get { return resourceMan.GetString("configuration"); }
        }
    }
}
