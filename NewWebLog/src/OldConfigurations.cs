namespace NewWebLog
{
    /// <summary>
    /// 旧配置类
    /// </summary>
    public class OldConfigurations
    {
        //配置参数
        public string ConfigurationParameter { get; set; }

        //配置参数值
        public string parameterValue { get; set; }
    }
}
