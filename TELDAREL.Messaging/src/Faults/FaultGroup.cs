namespace TELDAREL.Messaging.Faults
{
    public enum FaultGroup
    {
        Powertrain, Chassis, Body, Network, Unknown
    }
}
