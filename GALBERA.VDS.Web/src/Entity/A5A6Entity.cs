namespace GALBERA.VDS.Web.Entity
{
    /// <summary>
    /// Carries one ECU reflash exchange for a vehicle: the request name and parameters sent, plus
    /// the response content and URL returned. All fields are strings and may stay null.
    /// </summary>
    public class A5A6Entity
    {
        /// <summary>
        /// 车辆VIN
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// 刷新ECU名称
        /// </summary>
        public string EcuName { get; set; }

        /// <summary>
        /// 硬件号
        /// </summary>
        public string HardWareNum { get; set; }

        /// <summary>
        /// 通道
        /// </summary>
        public string Channel { get; set; }

        /// <summary>
        /// vci
        /// </summary>
        public string Vci { get; set; }

        /// <summary>
        /// 请求办法
        /// </summary>
        public string RequestName { get; set; }

        /// <summary>
        /// 请求参数
        /// </summary>
        public string RequestPara { get; set; }

        /// <summary>
        /// 响应内容
        /// </summary>
        public string ResponseContent { get; set; }

        /// <summary>
        /// 响应URL
        /// </summary>
        public string URL { get; set; }
    }
}
