using System;
using System.Collections.Generic;



namespace SYRINEX.ProcessEcuConfiguration
{
    /// <summary>
    /// 安全算法库委托
    /// </summary>
    /// <param name="ecuInfo">ecu信息</param>
    public delegate void IntialECUSessionAndSA(EcuInformationClass ecuInfo);
    /// <summary>
    /// 获取上传数据委托
    /// </summary>
    /// <param name="Did">标知符编号</param>
    /// <param name="DidLength">标知符长度</param>
    /// <param name="DidData">标知符数据</param>
    /// <returns>是否成功获取</returns>
    public delegate ResposneStatusType ReadDidDelegate(EcuInformationClass ecuInfo, uint Did, uint DidLength, ref List<Byte> DidData);
    /// <summary>
    /// 写入下载数据委托
    /// </summary>
    /// <param name="Did">标知符标记</param>
    /// <param name="DidData">标知符数据</param>
    /// <returns>返回写入成功</returns>
    public delegate ResposneStatusType WriteDidDelegate(EcuInformationClass ecuInfo, uint Did, List<Byte> DidData, ref List<Byte> responseData);

    /// <summary>
    /// 响应状态
    /// </summary>
    public enum ResposneStatusType
    {
        /// <summary>
        /// 响应数据为肯定响应
        /// </summary>
        Positive = 0,
        /// <summary>
        /// 响应为否定响应
        /// </summary>
        Negative = 1,
        /// <summary>
        /// 响应报文出错
        /// </summary>
        Error = 2
    }
    /// <summary>
    /// 写入范围
    /// </summary>
    public enum WriteScopeType
    {
        /// <summary>
        /// Scopes start at 1, so a zero or default value names no scope.
        /// </summary>
        ServiceOnly=1,
        /// <summary>
        /// Each value is a separate number and not a bit flag, so scopes cannot be combined with
        /// bitwise OR; the mixed case has its own value, 4.
        /// </summary>
        ManufacturingOnly=2,
        EngineeringOnly=3,
        ManufacturingAndServiceOnly=4,
        /// <summary>
        /// All is the highest value, 5, and code that compares scopes by number would read it as
        /// the widest scope; adding a scope above it changes that order.
        /// </summary>
        All=5
    }
}
