namespace NewWebLog
{
    /// <summary>
    /// Frame 模型
    /// </summary>
    public class Frames
    {
        //冻结帧参数   
        public string frameParameter { get; set; }

        //冻结帧值
        public string parameterValue { get; set; }

        //冻结帧单位
        public string parameteUnit { get; set; }
    }
}
