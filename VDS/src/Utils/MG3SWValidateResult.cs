namespace VDS.Utils
{
    /// <summary>
    /// VDS与MG3SW端进行OBD响应验证结果
    /// </summary>
    public enum MG3SWValidateResult : int
    {
        /// <summary>
        /// Numeric values are fixed explicitly so stored or passed codes keep their meaning if
        /// members are reordered.
        /// </summary>
        OK = 0,           //验证OK
        NoResponse = 1,   //无响应
        Error7F = 2,      //否定响应0x7F
        ErrorCommon = 3,  //响应不正确
    }
}
