namespace Honeywell.Common
{
    /// <summary>
    /// What the service calls of one fault case share: the vehicle type and the LDI id the
    /// service gives for it.
    /// </summary>
    public class ContextManager
    {
        public string VehicleType { get; set; }
        public int LDIId { get; set; }
        public string UserName { get; set; }
    }
}
