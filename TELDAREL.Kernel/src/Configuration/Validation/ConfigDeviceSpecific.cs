using System.Collections.Generic;

namespace TELDAREL.Kernel.Configuration.Validation
{
    /// <summary>
    /// An abstract class providing an interface to TELDAREL global configuration segmentation and a means of accessing the native configuration file for a specific serial driver type.
    /// </summary>

    public abstract class ConfigDeviceSpecific
    {
        /// <summary>
        /// An instance of a class of type TeldarelConfig that contains the global configuration.
        /// </summary>
        protected TeldarelConfig _globalConfig;

        /// <summary>
        /// Virtual Read Only Property exposing _globalConfig.
        /// </summary>
        public virtual TeldarelConfig GlobalConfig
        {
            // This returns the field directly, so a subclass that sets _globalConfig changes what
            // every caller sees. It is null until a subclass assigns it.
            get { return _globalConfig; }
        }

        /// <summary>
        /// Virtual Read Only proptety that returns all the configuration parameters for a given serial driver "link endpoint" type.
        /// </summary>
        public virtual Dictionary<string, string> GetNativeConfigParameters
        {
            // Only subclasses can assign this. It stays null until one does, and callers get the
            // dictionary instance itself, not a copy.
            get;
            protected set;
        }

    }
}
