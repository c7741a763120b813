namespace WELDEMEX
{
    /// <summary>
    /// One fault code read from an ECU. Raw fields hold protocol values and label fields hold
    /// display text.
    /// </summary>
    public class Job_DTC
    {
        public string DTC_CodeRawData; // 协议DTC编码
        public string DTC_StatusRawData; // 协议DTC状态
        public string DTC_Code; // 协议DTC编码 + FTB码
        public string DTC_Status; // 协议DTC状态
        public string DTC_Group; // DTC组
        public string DTC_Name; // 协议DTC故障名称
        public string DTC_NameLabelCode; // 资料号
        public string DTC_NameLabel; // 多语言DTC故障名称
        /// <summary>
        /// Starts as an empty string, while the other fields start as null.
        /// </summary>
        public string DTC_FTB = ""; // 故障子类型
        public string DTC_StatusLabelCode; // 资料号
        public string DTC_StatusLabel; // 多语言DTC状态
        public string LocalTime; // 诊断仪本地时间
    }
}
