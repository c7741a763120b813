namespace TELDAREL.Kernel.Configuration.Validation
{
    /// <summary>
    /// The kind of comms device a configuration or a device belongs to.
    /// </summary>
    public enum ConfigDeviceClass
    {
        Generic = 0, CommsNone, CommsDevice, Computational, Simulator, Sim, PDU, PassThru, VCI_Device, TestBox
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
