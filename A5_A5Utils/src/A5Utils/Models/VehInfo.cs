namespace A5Utils.Models
{
    /// <summary>
    /// 车辆信息
    /// </summary>
    public class VehInfo
    {
        /// <summary>
        /// 车辆
        /// </summary>
        public string product { set; get; }

        /// <summary>
        ///年份
        /// </summary>
        public string modelYear { set; get; }

        /// <summary>
        /// 车型
        /// </summary>
        public string familyName { set; get; }
    }
}
