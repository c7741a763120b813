namespace NewWebLog
{
    using System.Collections.Generic;
    /// <summary>
    ///诊断汽车配置模型
    /// </summary>
    public class LogForVehicleDiagnosis
    {
        /// <summary>
        /// 时间
        /// </summary>
        public string dateTime { get; set; }

        //用户名
        public string userName { get; set; }

        //车架号
        public string vin { get; set; }

        //VDS型号
        public string vdsModel { get; set; }

        //诊断模式
        public string diagnosisMode { get; set; }

        //车辆类型
        public string vehicleType { get; set; }

        //动作名称
        public string actionName { get; set; }

        //子功能
        public string Subfunction { get; set; }

        //Ecu名称
        public string ecuname { get; set; }

        //硬件号
        public string HardwareNumber { get; set; }

        //动作标志
        public string actionFlag { get; set; }

        //值类型
        public string valueType { get; set; }

        //单位
        public string unit { get; set; }

        //值
        public string value { get; set; }

        //请求报文
        public string request { get; set; }

        //响应报文
        public string response { get; set; }

        /// <summary>
        /// Ecu参数集合
        /// </summary>
        public List<EcuParameters> ecuParameters { get; set; }

        /// <summary>
        ///  Dtc集合
        /// </summary>
        public List<Dtcs> dtcs { get; set; }

        /// <summary>
        /// Frame集合
        /// </summary>
        public List<Frames> frames { get; set; }

        //结果
        public string result { get; set; }
    }

}
