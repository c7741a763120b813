using System.Collections.Generic;

namespace GALBERA.VDS.Web.Entity
{
    /// <summary>
    /// Request body listing the ECUs read from a vehicle, tied to a session and VIN.
    /// </summary>
    public class WebServiceIn
    {
        /// <summary>
        /// session ID
        /// </summary>
        public string session { get; set; }
        /// <summary>
        /// 车辆的VIN码
        /// </summary>
        public string VIN { get; set; }
        /// <summary>
        /// 語言
        /// </summary>
        public string language { get; set; }
        /// <summary>
        /// ECU列表
        /// </summary>
        public Ecus ecus { get; set; }


    }

    /// <summary>
    /// Wraps the ECU list in its own object so the serialized form nests ecu inside ecus.
    /// </summary>
    public class Ecus
    {
        /// <summary>
        /// ECU列表
        /// </summary>
        public List<Ecu> ecu { get; set; }
    }

    public class Ecu
    {
        /// <summary>
        /// ECUName
        /// </summary>
        public string ecuName { get; set; }
        /// <summary>
        /// logistics
        /// </summary>
        public Logistics logistics { get; set; }
    }

    public class Logistics
    {
        /// <summary>
        /// 信号
        /// </summary>
        public Signal signal { get; set; }
    }

    /// <summary>
    /// Name is a public field, not a property, preset to the part number signal, so every new
    /// Signal reports that name unless overwritten.
    /// </summary>
    public class Signal
    {
        /// <summary>
        /// name
        /// </summary>
        public string name = "ECU Base Mode Part Number";
        /// <summary>
        /// value
        /// </summary>
        public string value { get; set; }
    }

}
