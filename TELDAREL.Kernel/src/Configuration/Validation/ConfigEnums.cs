namespace TELDAREL.Kernel.Configuration.Validation
{
    /// <summary>
    /// The kind of comms device a configuration or a device belongs to.
    /// </summary>
    public enum ConfigDeviceClass
    {
        Generic = 0, CommsNone, CommsDevice, Computational, Simulator, Sim, PassThru = 7,
        // A D-PDU API device (a modular VCI), which answers with payloads: the drivers name it
        // CommsDevice (the D-PDU API driver) or TestBox (its simulator), the kernel and protocols
        // PDU, and the D-PDU API driver looks its modules up as VCI_Device.
        PDU = CommsDevice, TestBox = CommsDevice, VCI_Device = CommsDevice
    }

    public enum ConfigLayer
    {
        NonSpecific = 0
    }

    /// <summary>
    /// Text values that configuration items compare against (wake-up and keep-alive modes).
    /// </summary>
    public enum ConfigParamEnums
    {
        None = 0, Enabled, NormalComms, FastInit, StandardWakeup, DS2Comms, Cyclic, SFKeepAwake
    }
}
