namespace VDS.Utils
{
    /// <summary>The vehicle interface (VCI) the middleware is connected to.</summary>
    public static class VCIManager
    {
        /// <summary>The connected VCI's version as the middleware names its hardware; "" with no VCI.</summary>
        public static string GetETASVCIVersion()
        {
            return VDSCore.MiddleWare.GetVDIHardwareName() ?? "";
        }
    }
}
