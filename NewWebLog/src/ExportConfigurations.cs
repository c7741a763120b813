namespace NewWebLog
{
    /// <summary>
    /// 导出配置类
    /// </summary>
    public class ExportConfigurations
    {
        //配置参数
        public string ConfigurationParameter { get; set; }

        //配置参数值
        public string parameterValue { get; set; }
    }
}
