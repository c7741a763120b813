namespace NewWebLog
{
    /// <summary>
    /// 初始配置类
    /// </summary>
    public class InitialConfigurations
    {
        //配置参数
        public string ConfigurationParameter { get; set; }

        //配置参数值
        public string parameterValue { get; set; }
    }
}
