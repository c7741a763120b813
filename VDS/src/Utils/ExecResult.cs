namespace VDSCommon
{
    /// <summary>The middleware's result codes (GALBERAHexaResult.galberaResult).</summary>
    public static class ExecResult
    {
        public const int NoError = 0;
    }
}
