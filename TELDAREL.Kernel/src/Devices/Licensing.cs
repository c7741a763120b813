namespace TELDAREL.Kernel.Devices.Licensing
{
    /// <summary>
    /// Device parameters under licence; the drivers name the type, no member is used.
    /// </summary>
    public enum ConfigParameter
    {
    }
}
