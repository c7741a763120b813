namespace VDS.Utils
{
    /// <summary>
    /// How one data identifier of a DTC's snapshot record is read (from the ECU's snapshot
    /// description file, see DTCInfoForm): its identifier, name, length in bytes, scale and unit.
    /// </summary>
    public class SnapshotParse
    {
        public string Did { get; set; }
        public string Name { get; set; }
        public int Length { get; set; }
        public double Factor { get; set; } = 1;
        public double Offset { get; set; }
        public string Unit { get; set; } = "";
    }
}
