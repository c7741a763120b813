using System.Collections.Generic;

namespace VDS.Units
{
    /// <summary>
    /// A group of ECUs reprogrammed together (the reprogramming file's FlashGroup): its id, the FK
    /// condition (index, mask, value) under which it applies, and its families.
    /// </summary>
    public class FlashGroup
    {
        public string GroupID { get; set; }
        public string FKIndexStr { get; set; }
        public string FKMaskStr { get; set; }
        public string FKEqualStr { get; set; }
        public List<FlashGroupFamily> Familys { get; } = new List<FlashGroupFamily>();
    }

    /// <summary>A family of a flash group and its ECUs.</summary>
    public class FlashGroupFamily
    {
        public string FamilyName { get; set; }
        public List<FlashGroupECU> ECUs { get; } = new List<FlashGroupECU>();
    }

    /// <summary>
    /// An ECU of a flash group: the request and response that read its part number, where the part
    /// number sits in the response (index, length), the part number expected, its link and hardware numbers.
    /// </summary>
    public class FlashGroupECU
    {
        public string ECUName { get; set; }
        public string PartReq { get; set; }
        public string PartRes { get; set; }
        public string PartIndex { get; set; }
        public string PartLength { get; set; }
        public string PartNumber { get; set; }
        public string link { get; set; }
        public List<string> HardwareNumbers { get; set; }
        /// <summary>The family the ECU stands in, set when its group is checked for a forced flash.</summary>
        public string FamilyName { get; set; }
        /// <summary>The part number read from the vehicle (null where it could not be read).</summary>
        public string ReadPartNumber { get; set; }
        public bool flashed { get; set; }
        public bool haveBid { get; set; }
        public string targetSoftwareVersionNumbe { get; set; }
        public string targetCalibrationNumber { get; set; }
        public string targetPartNumber { get; set; }
    }
}
