using System.Collections.Generic;

namespace VDS.LogComponent.LogStorage
{
    /// <summary>
    /// 日志存储接口
    /// </summary>
    interface ILogStorage
    {
        /// <summary>
        /// 创建日志
        /// </summary>
        /// <param name="strCreation">执行创建的名称</param>
        /// <param name="header">头部信息</param>
        /// <returns>创建结果</returns>
        int Create(string strCreation, Header header);

        /// <summary>
        /// 写没有数据的日志
        /// </summary>
        /// <param name="type">功能类型</param>
        /// <param name="unit">单元</param>
        /// <returns>写入结果</returns>
        int Write(FunctionType type, IUnit unit);

        /// <summary>
        /// 仅仅写ECU信息的日志
        /// </summary>
        /// <param name="type">功能类型</param>
        /// <param name="unit">单元</param>
        /// <param name="lstECUInfo">ECU信息集</param>
        /// <returns>写入结果</returns>
        int Write(FunctionType type, IUnit unit, List<ECUInfo> lstECUInfo);

        /// <summary>
        /// 写一般数据的日志
        /// </summary>
        /// <param name="type">功能类型</param>
        /// <param name="unit">单元</param>
        /// <param name="eucInfo">ECU信息</param>
        /// <param name="lstParameter">参数集</param>
        /// <returns>写入结果</returns>
        int Write(FunctionType type, IUnit unit, ECUInfo eucInfo, List<Parameter> lstParameter);

        /// <summary>
        /// 仅仅写键值对数据的日志
        /// </summary>
        /// <param name="type">功能类型</param>
        /// <param name="unit">单元</param>
        /// <param name="dic">键值对</param>
        /// <returns>写入结果</returns>
        int Write(FunctionType type, IUnit unit, Dictionary<string, string> dic);

        /// <summary>
        /// 写键值对和ECU信息数据的日志
        /// </summary>
        /// <param name="type">功能类型</param>
        /// <param name="unit">单元</param>
        /// <param name="dic">键值对</param>
        /// <param name="lstECUInfo">ECU信息集</param>
        /// <returns>写入结果</returns>
        int Write(FunctionType type, IUnit unit, Dictionary<string, string> dic, List<ECUInfo> lstECUInfo);

        /// <summary>
        /// 保存日志
        /// </summary>
        /// <returns>保存结果</returns>
        int Save();

        /// <summary>
        /// 关闭日志
        /// </summary>
        /// <returns>关闭结果</returns>
        int Close();
    }
}
