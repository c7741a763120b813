namespace VDS.Units
{
    /// <summary>A family's scan state as Family.Status holds it (1: not read, 2: faults, 3: no faults).</summary>
    public enum Status
    {
        HirogeDTC = 2,
        NoDTC = 3,
    }

    /// <summary>The middleware's result code for success.</summary>
    public enum Result
    {
        GALBERA_SUCCESS = 0,
    }

    public static class ConstantDefine
    {
        public const int VIN_LENGTH = 17;
    }
}
