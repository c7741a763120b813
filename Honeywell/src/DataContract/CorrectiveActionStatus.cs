/*
 * Upper-case status strings; const values are copied into calling assemblies, so changing one
 * requires rebuilding them.
 */
namespace Honeywell.DataContract
{
    public static class CorrectiveActionStatus
    {
        public const string Performed = "PERFORMED";
        public const string NotPerformed = "NOT_PERFORMED";
        public const string NotFixed = "NOT_FIXED";
    }
}
