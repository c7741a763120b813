namespace NewWebLog
{
    /// <summary>
    /// 错误信息模型
    /// </summary>
    public class LogForErrorMessage
    {
        /// <summary>
        /// 时间
        /// </summary>
        public string dateTime { get; set; }

        /// <summary>
        /// 子功能名
        /// </summary>
        public string subfunction { get; set; }

        /// <summary>
        /// 异常子功能名
        /// </summary>
        public string exceptionSubfunctionName { get; set; }

        /// <summary>
        /// 异常信息
        /// </summary>
        public string exceptionInformation { get; set; }

        /// <summary>
        /// VDS型号
        /// </summary>
        public string vdsModel { get; set; }

        /// <summary>
        /// 诊断模式
        /// </summary>
        public string diagnosisMode { get; set; }

        /// <summary>
        /// 车辆类型
        /// </summary>
        public string vehicleType { get; set; }
    }
}
