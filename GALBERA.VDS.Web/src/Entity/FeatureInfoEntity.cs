namespace GALBERA.VDS.Web.Entity
{
    /// <summary>
    /// Holds one vehicle feature query keyed by VIN and language, with the request sent and the raw
    /// response text returned.
    /// </summary>
    public class FeatureInfoEntity
    {
        /// <summary>
        /// 车辆VIN
        /// </summary>
        public string VIN { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        public string Language { get; set; }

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

    }
}
