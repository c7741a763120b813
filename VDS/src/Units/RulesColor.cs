namespace VDS.Units
{
    /// <summary>The scan colour a family's Status takes (see Status): not read, faults, no faults.</summary>
    public static class RulesColor
    {
        public const int Blue = 1;
        public const int Yellow = (int)Status.HirogeDTC;
        public const int Green = (int)Status.NoDTC;
    }
}

namespace VDS.Units
{
    /// <summary>A family's Status before its scan.</summary>
    public static class ScanStatus
    {
        public const int NOTDONE = RulesColor.Blue;
    }
}
