/*
 * Class tree for vehicle scan data: a root (VichiclescanEntity, or the same-shaped Vehicle) lists
 * Family entries, each with layout sizes, a position, a protocol and a list of ECU entries. Each
 * ECU carries an IOCs wrapper of IOCitem entries, Screen entries of labelled parameters, and a
 * SecurityAccess block with seed and key settings for four areas. All members are auto-properties
 * with no initializers, so every list and nested object stays null until assigned.
 */
using System.Collections.Generic;

namespace VDS3.Controls.Entity
{
    public class VichiclescanEntity
    {
        public List<Family> Family { get; set; }
        public string name { get; set; }

    }
    /// <summary>
    /// Has the same two members as VichiclescanEntity, but the two types share no base, so a value
    /// of one cannot be assigned to the other.
    /// </summary>
    public class Vehicle
    {
        public List<Family> Family { get; set; }
        public string name { get; set; }
    }
    public class Family
    {
        /// <summary>
        /// Four sizes and an X/Y location, all plain ints; no units, ranges or non-negative checks
        /// are applied here.
        /// </summary>
        public int bmpHeight { get; set; }
        public int bmpWidth { get; set; }
        public List<ECU> ECU { get; set; }
        public int ecuHeight { get; set; }
        public int ecuWidth { get; set; }
        public string label { get; set; }
        public int locationX { get; set; }
        public int locationY { get; set; }
        public string name { get; set; }
        public string protocol { get; set; }
    }
    public class ECU
    {
        public string identifier { get; set; }
        /// <summary>
        /// IOCs is only a wrapper whose IOC list holds IOCitem values, and it is unrelated to the
        /// IOC class under SecurityAccess, which holds seed and key settings.
        /// </summary>
        public IOCs IOCs { get; set; }
        public string name { get; set; }
        public string parameter { get; set; }
        public List<Screen> Screen { get; set; }
        public SecurityAccess SecurityAccess { get; set; }

    }
    public class IOCs
    {
        public List<IOCitem> IOC { get; set; }
    }

    public class IOCitem
    {
        public bool automatic { get; set; }
        public string info { get; set; }
        public string label { get; set; }
        /// <summary>
        /// Limits are kept as strings beside their display labels, so callers must parse them;
        /// nothing here checks that min lies below max.
        /// </summary>
        public string max { get; set; }
        public string maxLabel { get; set; }
        public string min { get; set; }
        public string minLabel { get; set; }
        public string name { get; set; }
        public List<IOCStep> StepIOC { get; set; }

    }
    public class IOCStep
    {
        public string label { get; set; }
        public string name { get; set; }
        public string value { get; set; }
    }

    public class Screen
    {
        public string name { get; set; }
        public List<Parameter> Parameter { get; set; }


    }
    public class Parameter
    {
        public string label { get; set; }
        public string name { get; set; }
        public string unit { get; set; }
    }
    /// <summary>
    /// Its four members use four separately declared classes with identical fields, so one routine
    /// cannot accept all of them without a shared type.
    /// </summary>
    public class SecurityAccess
    {
        public DTC DTC { get; set; }
        public ECUINF ECUINF { get; set; }
        public IOC IOC { get; set; }
        public RTD RTD { get; set; }

    }
    public class DTC
    {
        /// <summary>
        /// Numeric-looking settings such as the delay and seed length are strings; only logic is
        /// typed, as bool.
        /// </summary>
        public string algrithmNum { get; set; }
        public string beforSeedDelay { get; set; }
        public bool logic { get; set; }
        public string reqSeed { get; set; }
        public string seedLength { get; set; }
        public string sendKey { get; set; }

    }
    public class ECUINF
    {
        public string algrithmNum { get; set; }
        public string beforSeedDelay { get; set; }
        public bool logic { get; set; }
        public string reqSeed { get; set; }
        public string seedLength { get; set; }
        public string sendKey { get; set; }

    }
    public class IOC
    {
        public string algrithmNum { get; set; }
        public string beforSeedDelay { get; set; }
        public bool logic { get; set; }
        public string reqSeed { get; set; }
        public string seedLength { get; set; }
        public string sendKey { get; set; }
    }
    public class RTD
    {
        public string algrithmNum { get; set; }
        public string beforSeedDelay { get; set; }
        public bool logic { get; set; }
        public string reqSeed { get; set; }
        public string seedLength { get; set; }
        public string sendKey { get; set; }
    }
}
