namespace NewWebLog
{
    using System.Collections.Generic;
        
    /// <summary>
    ///汽车配置模型
    /// </summary>
    public class LofForVehicleConfiguration
    {
        //时间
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

        //BCM初始配置
        public List<InitialConfigurations> initialConfigurations { get; set; }

        //导入BCM配置
        public List<ImportConfigurations> importConfigurations { get; set; }

        //导出BCM配置
        public List<ExportConfigurations> exportConfigurations { get; set; }

        //BCM旧配置
        public List<OldConfigurations> oldConfigurations { get; set; }

        /// <summary>
        /// 旧pin特征码
        /// </summary>
        public string oldFK { get; set; }

        /// <summary>
        /// 新pin特征码
        /// </summary>
        public string newFK { get; set; }

        /// <summary>
        /// 导出特征码
        /// </summary>
        public string exportFK { get; set; }

        /// <summary>
        /// 请求报文
        /// </summary>
        public string request { get; set; }

        /// <summary>
        /// 响应报文
        /// </summary>
        public string response { get; set; }

        //结果
        public string result { get; set; }

        /// <summary>
        /// 失败原因
        /// </summary>
        public string failReason { get; set; }
    }
}
