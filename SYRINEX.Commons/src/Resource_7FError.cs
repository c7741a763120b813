namespace SYRINEX.Commons
{
    #region CommunicationError

    /// <summary>
    /// 7f错误常量类
    /// </summary>
    public class Resource_7FError
    {
        /// <summary>
        /// 超时
        /// </summary>
        public static string MIBENIX10 = "Soft_MIBENIX10";
        /// <summary>
        /// 不支持的诊断服务
        /// </summary>
        public static string MIBENIX11 = "Soft_MIBENIX11";
        /// <summary>
        /// 子功能诊断服务不支持
        /// </summary>
        public static string MIBENIX12 = "Soft_MIBENIX12";
        /// <summary>
        /// 消息长度或格式变化
        /// </summary>
        public static string MIBENIX13 = "Soft_MIBENIX13";
        /// <summary>
        /// 无响应
        /// </summary>
        public static string MIBENIX14 = "Soft_MIBENIX14";
        /// <summary>
        ///  规定时间内请求重发
        /// </summary>
        public static string MIBENIX21 = "Soft_MIBENIX21";
        /// <summary>
        /// 条件不正确...
        /// </summary>
        public static string MIBENIX22 = "Soft_MIBENIX22";
        /// <summary>
        /// 请求序列错误...
        /// </summary>
        public static string MIBENIX24 = "Soft_MIBENIX24";
        /// <summary>
        /// 请求序列错误...
        /// </summary>
        public static string MIBENIX26 = "Soft_MIBENIX26";
        /// <summary>
        /// 参数超范围...
        /// </summary>
        public static string MIBENIX31 = "Soft_MIBENIX31";
        /// <summary>
        /// 安全访问锁死...
        /// </summary>
        public static string MIBENIX33 = "Soft_MIBENIX33";
        /// <summary>
        /// 安全访问密钥不正确...
        /// </summary>
        public static string MIBENIX35 = "Soft_MIBENIX35";
        /// <summary>
        /// 安全访问密钥尝试次数超限...
        /// </summary>
        public static string MIBENIX36 = "Soft_MIBENIX36";
        /// <summary>
        /// 安全访问需额外等待时间...
        /// </summary>
        public static string MIBENIX37 = "Soft_MIBENIX37";
        /// <summary>
        /// 不支持这个模式...
        /// </summary>
        public static string MIBENIX72 = "Soft_MIBENIX72";
        /// <summary>
        /// 系统反应，ECU需额外等待时间...
        /// </summary>
        public static string MIBENIX78 = "Soft_MIBENIX78";
        /// <summary>
        /// 当前会话不支持此服务...
        /// </summary>
        public static string MIBENIX7E = "Soft_MIBENIX7E";
        /// <summary>
        /// 当前载波不支持此服务...
        /// </summary>
        public static string MIBENIX7F = "Soft_MIBENIX7F";
        /// <summary>
        /// 传输时间超时...
        /// </summary>
        public static string MIBENIX83 = "Soft_MIBENIX83";
        /// <summary>
        /// 接收数据中断...
        /// </summary>
        public static string MIBENIX84 = "Soft_MIBENIX84";
        /// <summary>
        /// 系统繁忙...
        /// </summary>
        public static string MIBENIX90 = "Soft_MIBENIX90";
        /// <summary>
        /// 由于一个条件电压阀值不正确,响应操作需额外等待时间...
        /// </summary>
        public static string MIBENIX92 = "Soft_MIBENIX92";

        /// <summary>
        /// 由于温度过高(阈值小于或正常操作超过限)气温反应，操作需额外等待时间...
        /// </summary>
        public static string MIBENIX93 = "Soft_MIBENIX93";
    }
    #endregion
}
