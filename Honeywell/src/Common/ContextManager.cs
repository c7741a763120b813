namespace Honeywell.Common
{
    /// <summary>
    /// What the service calls of one fault case share: the model it was opened for, its vehicle
    /// type and the LDI id the service gives for that type.
    /// </summary>
    public class ContextManager
    {
        public ContextManager(IHoneywellModel model)
        {
            Model = model;
            VehicleType = model.VehicleType;
        }

        public IHoneywellModel Model { get; }
        public string VehicleType { get; set; }
        public int LDIId { get; set; }
    }
}
