namespace TELDAREL.Kernel.Devices
{
    public static class DelimiterCharacters
    {
        // Appended to the series for display purposes
        public static char DeviceSeries = '▪';
        /// <summary>
        /// Public, non-readonly fields: changing them at runtime changes every name built after
        /// that.
        /// </summary>
        public static char DeviceClass = '▫';

        public static char DeviceNotAvailable = '!';
    }
}
