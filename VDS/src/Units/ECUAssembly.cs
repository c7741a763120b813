namespace VDS.Units
{
    /// <summary>
    /// An ECU's assembly from the reprogramming data: the family, hardware number and feature
    /// condition it applies to, its range ("A0", "M"), numbers and files.
    /// </summary>
    public class ECUAssembly
    {
        public string EcuType { get; set; }
        public string FK { get; set; }
        public string HwNum { get; set; }
        public string Range { get; set; }
        public string AssemblyNumber { get; set; }
        public string VinFrom { get; set; }
        public string VinTo { get; set; }
        public string VolcanoAssemblyNumber { get; set; }
        public string SoftwareNumber { get; set; }
        public string CalibrerNumber { get; set; }
        public @file[] AssemblyFiles { get; set; }
    }

    /// <summary>One file of an assembly: its name, description, part number and type (software, data or network).</summary>
    public class @file
    {
        public string Description { get; set; }
        public string filename { get; set; }
        public string partNumber { get; set; }
        public string fileType { get; private set; }

        public void AssignAttribute_FileType(string type)
        {
            fileType = type;
        }
    }
}
