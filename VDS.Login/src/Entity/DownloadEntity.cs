/*
 * Holds data only: each class is a set of auto-properties with no logic, constructors or
 * validation, so every reference and list property stays null until it is assigned. The types nest
 * into a tree. Vehicle and VichiclescanEntity each name a model and hold a list of Family, and
 * each Family holds ECU entries. Each ECU holds Screen lists of Parameter, a SecurityAccess with
 * four sections, and an IOCs wrapper of IOCitem entries with IOCStep children. DownloadEntity
 * stands apart as a flat set of strings ending in a local path.
 */
using System.Collections.Generic;

namespace VDS.Login.Entity
{
    /// <summary>
    /// Flat record of selection strings plus LocalPath; none of its properties refer to the tree
    /// types below.
    /// </summary>
    public class DownloadEntity
    {
        /// <summary>
        /// 车辆VIN码
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// 国家编码
        /// </summary>
        public string Countries { get; set; }

        /// <summary>
        /// 品牌编码
        /// </summary>
        public string Brands { get; set; }

        /// <summary>
        /// 车系
        /// </summary>
        public string Models { get; set; }

        /// <summary>
        /// 排量
        /// </summary>
        public string Engines { get; set; }

        /// <summary>
        /// 变速箱
        /// </summary>
        public string GearBox { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        public string Platform { get; set; }

        /// <summary>
        /// 本地ECU路径
        /// </summary>
        public string LocalPath { get; set; }
    }
    /// <summary>
    /// Same two properties as Vehicle but a separate type, so an instance of one cannot be assigned
    /// to a variable of the other.
    /// </summary>
    public class VichiclescanEntity
    {
        /// <summary>
        /// 车型名称
        /// </summary>
        public string name { get; set; }
        public List<Family> Family { get; set; }
    }
    public class RTD
    {
        /// <summary>
        /// The four section classes share this exact shape; delay and seed length are kept as
        /// strings, so any numeric use needs parsing.
        /// </summary>
        public bool logic { get; set; }
        public string beforSeedDelay { get; set; }
        public string seedLength { get; set; }
        public string reqSeed { get; set; }
        public string sendKey { get; set; }
        public string algrithmNum { get; set; }
    }
    public class IOC
    {
        public bool logic { get; set; }
        public string beforSeedDelay { get; set; }
        public string seedLength { get; set; }
        public string reqSeed { get; set; }
        public string sendKey { get; set; }
        public string algrithmNum { get; set; }
    }
    public class DTC
    {
        public bool logic { get; set; }
        public string beforSeedDelay { get; set; }
        public string seedLength { get; set; }
        public string reqSeed { get; set; }
        public string sendKey { get; set; }
        public string algrithmNum { get; set; }
    }
    public class ECUINF
    {
        public bool logic { get; set; }
        public string beforSeedDelay { get; set; }
        public string seedLength { get; set; }
        public string reqSeed { get; set; }
        public string sendKey { get; set; }
        public string algrithmNum { get; set; }
    }
    /// <summary>
    /// Groups one instance of each section type; any of them can be null, since nothing here
    /// creates them.
    /// </summary>
    public class SecurityAccess
    {
        public RTD RTD { get; set; }
        public IOC IOC { get; set; }
        public DTC DTC { get; set; }
        public ECUINF ECUINF { get; set; }
    }

    public class Parameter
    {
        public string name { get; set; }
        public string label { get; set; }
        public string unit { get; set; }
    }
    public class Screen
    {
        public string name { get; set; }
        public List<Parameter> Parameter { get; set; }
    }

    /// <summary>
    /// Wraps the item list so it sits one level below an ECU's IOCs property.
    /// </summary>
    public class IOCs
    {
        public List<IOCitem> IOC { get; set; }
    }
    public class IOCitem
    {
        public string name { get; set; }
        public string label { get; set; }
        public string info { get; set; }
        /// <summary>
        /// max, min and their labels are plain strings; nothing here enforces any ordering between
        /// min and max.
        /// </summary>
        public string max { get; set; }
        public string maxLabel { get; set; }
        public string min { get; set; }
        public string minLabel { get; set; }
        public bool automatic { get; set; }
        /// <summary>
        /// A List keeps its steps in the order they were added.
        /// </summary>
        public List<IOCStep> StepIOC { get; set; }
    }
    public class IOCStep
    {
        public string name { get; set; }
        public string value { get; set; }
        public string label { get; set; }
    }

    public class ECU
    {
        public string name { get; set; }
        public string parameter { get; set; }
        public string identifier { get; set; }
        /// <summary>
        /// Screen, SecurityAccess and IOCs are independent of each other, so an ECU may carry any
        /// mix of them as null.
        /// </summary>
        public List<Screen> Screen { get; set; }
        public SecurityAccess SecurityAccess { get; set; }
        public IOCs IOCs { get; set; }
    }

    public class Family
    {
        /// <summary>
        /// 模块名称
        /// </summary>
        public string name { get; set; }
        public string label { get; set; }
        public string protocol { get; set; }
        /// <summary>
        /// Position and size are plain ints with no range check, so zero or negative values pass
        /// through unchanged.
        /// </summary>
        public int locationX { get; set; }
        public int locationY { get; set; }
        public int bmpWidth { get; set; }
        public int bmpHeight { get; set; }
        public int ecuWidth { get; set; }
        public int ecuHeight { get; set; }
        public List<ECU> ECU { get; set; }
    }

    public class Vehicle
    {
        /// <summary>
        /// 车型名称
        /// </summary>
        public string name { get; set; }
        public List<Family> Family { get; set; }
    }

}
