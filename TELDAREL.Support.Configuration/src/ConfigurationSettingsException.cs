/*
 * Internal exception for configuration-settings failures; each constructor passes its message and
 * optional inner exception unchanged to ApplicationException.
 */
using System;

namespace TELDAREL.Support.Configuration
{
    internal class ConfigurationSettingsException : ApplicationException
    {
        public ConfigurationSettingsException() : base() { }

        public ConfigurationSettingsException(string message) : base(message) { }

        public ConfigurationSettingsException(string message, Exception innerException) : base(message, innerException) { }
    }
}
