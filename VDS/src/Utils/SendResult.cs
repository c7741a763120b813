namespace VDS.Common
{
    /// <summary>The result code of a request that got its answer (GALBERAHexaResult.galberaResult).</summary>
    public static class SendResult
    {
        public const int NONE = 0;
    }
}
