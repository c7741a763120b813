/*
 * A flat record of one remote-control key coding operation: who ran it, the vehicle and ECU, key
 * and PIN values, authorization code, exchanged request and response, and the outcome with any
 * failure reason. Every member is a plain string auto-property with no validation.
 */
namespace NewWebLog
{
    /// <summary>
    ///遥控器编码日志
    /// </summary>
    public class LogForProgrammingCodeRemoteControl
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

        //钥匙信息
        public string keyInfo { get; set; }

        //请求报文
        public string rPIN { get; set; }

        //Ecu名称
        public string ecuname { get; set; }

        /// <summary>
        /// Has no descriptive comment of its own; like its neighbours it is a plain string set as
        /// given.
        /// </summary>
        public string PINSave { get; set; }

        //导入的PIN
        public string importPIN { get; set; }

        //授权码
        public string authorizationCode { get; set; }

        //结果
        public string result { get; set; }

        //失败原因
        public string failReason { get; set; }

        //请求
        public string request { get; set; }

        //响应
        public string response { get; set; }
    }
}
