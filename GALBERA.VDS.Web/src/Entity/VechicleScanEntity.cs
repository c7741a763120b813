using System.Collections.Generic;

namespace GALBERA.VDS.Web.Entity
{
    /// <summary>
    /// Scan result for one vehicle model; the spellings protocal and Vechicle are kept as they
    /// stand.
    /// </summary>
    public class VechicleScanEntity
    {
        /// <summary>
        /// 车型
        /// </summary>
        public string name { get; set; }

        /// <summary>
        /// label
        /// </summary>
        public string label { get; set; }

        public string protocal { get; set; }

        /// <summary>
        /// 车辆ECU信息
        /// </summary>
        public List<ECU> EcuInfo { get; set; }
    }

    /// <summary>
    /// One ECU found in a scan with its parameter, identifier and component list; IOCs may be null
    /// when none are set.
    /// </summary>
    public class ECU
    {
        /// <summary>
        /// ECU 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public string parameter { get; set; }
        /// <summary>
        /// 组件IOC's
        /// </summary>
        public List<IOC> IOCs { get; set; }

        public string identifier { get; set; }

    }
    /// <summary>
    /// The field is spelled lable, not label, so serialized names follow that spelling.
    /// </summary>
    public class IOC
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string name { get; set; }
        /// <summary>
        /// label
        /// </summary>
        public string lable { get; set; }
        /// <summary>
        /// 组件类型
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 是否主动上发
        /// </summary>
        public string automatic { get; set; }
    }
}
