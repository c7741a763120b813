namespace NewWebLog
{
    /// <summary>
    /// 实时数据模型
    /// </summary>
    public class EcuParameters
    {
        //实时数据
        public string ecuParameter { get; set; }

        //实时数据值
        public string parameterValue { get; set; }
    }
}
