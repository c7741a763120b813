namespace VDS.Units
{
    /// <summary>The Family.Status values that the configuration write sets: 1 not read, 2 faults, 3 no faults.</summary>
    public static class EcuStatus
    {
        public const int unread = 1;
        public const int hasDTC = 2;
        public const int noDTC = 3;
    }

    /// <summary>The same values as the rescan after a configuration write names them.</summary>
    public enum ECUScanStatus
    {
        Normal = 1,
        RTDCompareHaveDTC = 2,
        RTDCompareNoDTC = 3,
    }
}
