namespace BaseSentences
{
    /// <summary>
    /// 总线类型
    /// </summary>
    public enum BUSTYPE
    {   
        CANBUS = 1,
        KLine = 2
    }
}
