namespace NewWebLog
{
    using System;

    /// <summary>
    /// 搜索车辆日志模型
    /// </summary>
    public class LogForvehicleIdentify
    {
        /// <summary>
        /// 时间
        /// </summary>
        public string dateTime { get; set; }

        /// <summary>
        /// 动作名称
        /// </summary>
        public string actionName { get; set; }

        /// <summary>
        /// 子功能
        /// </summary>
        public string subfunction { get; set; }

        /// <summary>
        /// VDS打包时间
        /// </summary>
        public bool packingTime { get; set; }

        /// <summary>
        /// VDS型号
        /// </summary>
        public string vdsModel { get; set; }

        /// <summary>
        /// 诊断模式
        /// </summary>
        public string diagnosisMode { get; set; }

        /// <summary>
        /// VDS打包时间
        /// </summary>
        public string VDSPackTime { get; set; }

        /// <summary>
        /// 操作系统
        /// </summary>
        public string OSVersion
        {
            get
            {
                try
                {
                    // Takes the first character and the character at index 2 of the version
                    // string, e.g. "6.2.9200.0" gives "6" and "2". A major version of 10 gives
                    // "1", so it falls to the default case.
                    string majorDigit = Environment.OSVersion.Version.ToString().Substring(0, 1);
                    string minorDigit = Environment.OSVersion.Version.ToString().Substring(2, 1);
                    switch (majorDigit)
                    {
                        case "5":
                            // The returned names keep a trailing space, except for "Unknown
                            // System".
                            return "Windows XP ";
                        case "6":
                            // The framework reports 6.2 on Windows 8 and later when the app
                            // declares no newer support. Only 6.2 is labelled Windows 10; every
                            // other 6.x is labelled Windows 7.
                            if (minorDigit == "2")
                            {
                                return "Windows 10 ";
                            }

                            return "Windows 7 ";
                        default:
                            return "Unknown System";
                    }
                }
                catch (Exception ex)
                {
                    // The exception is written to the console, and the getter then returns
                    // "Unknown System".
                    Console.WriteLine(ex.ToString());
                }

                return "Unknown System";
            }
        }

        /// <summary>
        /// VDS打包版本
        /// </summary>
        public string VDSVersion { get; set; }

        /// <summary>
        /// VDI版本
        /// </summary>
        public string VDIVersion { get; set; }

        /// <summary>
        /// VDI连接是否正常
        /// </summary>
        public string VDIConnect { get; set; }

        /// <summary>
        /// 年款
        /// </summary>
        public string modelYear { get; set; }

        /// <summary>
        /// 品牌
        /// </summary>
        public string Brand { get; set; }

        /// <summary>
        /// 平台
        /// </summary>
        public string Platform { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        public string country { get; set; }

        /// <summary>
        /// 发动机
        /// </summary>
        public string engine { get; set; }

        /// <summary>
        /// 变速箱
        /// </summary>
        public string Gearbox { get; set; }

        /// <summary>
        /// 车型
        /// </summary>
        public string vehicleType { get; set; }

        /// <summary>
        /// 用户名
        /// </summary>
        public string userName { get; set; }

        /// <summary>
        /// 车间名
        /// </summary>
        public string workshopName { get; set; }

        /// <summary>
        /// 车辆里程
        /// </summary>
        public int VehicleMileage { get; set; }

        /// <summary>
        /// 车辆配置版本
        /// </summary>
        public string carconfigutation { get; set; }

        /// <summary>
        /// 识别方式
        /// </summary>
        public string identifyingMode { get; set; }

        /// <summary>
        /// 请求报文
        /// </summary>
        public string request { get; set; }

        /// <summary>
        /// 响应报文
        /// </summary>
        public string response { get; set; }

        /// <summary>
        /// 是否搜索到车辆
        /// </summary>
        public string result { get; set; }

        /// <summary>
        /// 会话类型
        /// </summary>
        public string session { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string failReason { get; set; }

        /// <summary>
        /// 车架号
        /// </summary>
        public string vin { get; set; }
    }
}
