namespace TELDAREL.Messaging.InfoStrings
{
    /// <summary>
    /// Texts of the messages that the kernel logs and reports.
    /// </summary>
    public static class LogStrings
    {
        public static class DataFormatStrings
        {
            public const string DataCannotBeNull = "Data cannot be null";
            public const string BoundsError = "Data is outside the allowed bounds";
            public const string MinLengthNotSatisfied = "Data is shorter than the minimum length";
            public const string FixedLengthTypeTooShort = "Data is too short for the fixed length type";
            public const string LengthExceedsMaximum = "Data length exceeds the maximum";
            public const string DataNotSet = "Data has not been set";
            public const string MixedDataArrayBoundsError = "Mixed data is outside the array bounds";
            public const string InvalidData_n_Hex_n_AsciiChar = "DID 0x{0:X}: invalid ASCII character 0x{1:X2}, shown as '{2}'";
            public const string Did_n_Invalid_n_AsciiChars = "DID 0x{0:X}: {1} invalid ASCII characters";
        }

        public static class KernelFunctions
        {
            public const string CreateGlobalConf_n = "Creating global configuration {0}";
            public const string UnableToCreateConfig = "Unable to create the configuration";
        }
    }
}
