namespace NewWebLog
{
    /// <summary>
    /// Dtc模型
    /// </summary>
    public class Dtcs
    {
        //Dtc代码
        public string DTCCode { get; set; }

        //Dtc描述
        public string DTCDescribe { get; set; }
    }
}
