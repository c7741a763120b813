namespace NewWebLog
{
    /// <summary>
    ///编程码和标定字日志模型
    /// </summary>
    public class LogForProgramCodeCalibration
    {
        /// <summary>
        ///  时间
        /// </summary>
        public string dateTime { get; set; }

        /// <summary>
        ///  用户名
        /// </summary>
        public string userName { get; set; }

        /// <summary>
        ///  车架号
        /// </summary>
        public string vin { get; set; }

        /// <summary>
        ///  VDS型号
        /// </summary>
        public string vdsModel { get; set; }

        /// <summary>
        ///  诊断模式
        /// </summary>
        public string diagnosisMode { get; set; }

        /// <summary>
        ///  车辆类型
        /// </summary>
        public string vehicleType { get; set; }

        /// <summary>
        ///  动作名称
        /// </summary>
        public string actionName { get; set; }

        /// <summary>
        ///  子功能名称
        /// </summary>
        public string Subfunction { get; set; }

        /// <summary>
        ///  硬件零件号
        /// </summary>
        public string hardwareNumber { get; set; }

        /// <summary>
        ///  Ecu名称
        /// </summary>
        public string ecuname { get; set; }

        /// <summary>
        /// 目标标定字号（客户手动输入的标定字号）
        /// </summary>
        public string targetCalibrationNumber { get; set; }

        /// <summary>
        /// 已导出编程码或标定字信息请求文件名称
        /// </summary>
        public string exportedRequesFileName { get; set; }

        /// <summary>
        ///  正在编程的标定字文件名称
        /// </summary>
        public string CalibrationFileName { get; set; }

        /// <summary>
        ///  请求报文
        /// </summary>
        public string request { get; set; }

        /// <summary>
        ///  响应报文
        /// </summary>
        public string response { get; set; }

        /// <summary>
        ///  编程结果
        /// </summary>
        public string result { get; set; }

        /// <summary>
        ///  失败原因
        /// </summary>
        public string failReason { get; set; }
    }
}
