using System.Collections.Generic;

namespace VDS.LogComponent
{
    /// <summary>
    /// 日志管理接口
    /// </summary>
    public interface ILogManager
    {
        /// <summary>
        /// 创建XML日志文件
        /// </summary>
        /// <param name="path">XML日志文件路径</param>
        /// <param name="header">XML日志文件头部信息</param>
        /// <returns>XML日志文件创建结果。0 - 成功；1 - 失败</returns>
        int CreateXMLLog(string path, Header header);

        /// <summary>
        /// 开始功能日志
        /// </summary>
        /// <param name="funType">功能事件</param>
        /// <param name="triggler">触发方式</param>
        /// <returns>开始功能日志结果。0 - 成功；1 - 失败</returns>
        int StartLog(FunctionType funType, string triggler);

        /// <summary>
        /// 写入目标ECU的识别信息
        /// </summary> 
        /// <param name="ecuInfo">ECU信息</param>  
        /// <returns>写入ECU信息结果。0 - 成功；1 - 失败</returns>
        int AppendData(ECUInfo ecuInfo);
        /// <summary>
        /// Writes identification information for several ECUs at once; returns 0 on success and 1
        /// on failure.
        /// </summary>
        int AppendData(ICollection<ECUInfo> ecuInfoList);

        /// <summary>
        /// 写入Key-Value值
        /// </summary>
        /// <param name="key">关键字</param>
        /// <param name="value">值</param>
        /// <returns>写入结果。0 - 成功；1 - 失败</returns>
        int AppendData(string key, string value);
        /// <summary>
        /// Writes several key-value pairs at once; returns 0 on success and 1 on failure.
        /// </summary>
        int AppendData(Dictionary<string, string> dict);
        /// <summary>
        /// 写入目标ECU功能数据
        /// </summary>
        /// <param name="ecuInfo">ECU信息</param>
        /// <param name="parameters">参数集</param>
        /// <returns>写入ECU功能数据结果。0 - 成功；1 - 失败</returns>
        int AppendData(ECUInfo ecuInfo, ICollection<Parameter> parameters);

        /// <summary>
        /// 写入目标ECU功能数据
        /// </summary>
        /// <param name="family">ECU Family名称</param>
        /// <param name="name">ECU Name名称</param>
        /// <param name="parameters">参数集</param>
        /// <returns>写入ECU功能数据结果。0 - 成功；1 - 失败</returns>
        int AppendData(string family, string name, ICollection<Parameter> parameters);

        /// <summary>
        /// 写入目标ECU用TP层截取的RawData
        /// </summary>
        /// <param name="ecuInfo">ECU信息</param>
        /// <param name="data">协议层数据集合</param>
        /// <returns>写入ECU用TP层截取的RawData结果。0 - 成功；1 - 失败</returns>
        int AppendRawData(ECUInfo ecuInfo, ICollection<string> data);

        /// <summary>
        /// 写入目标ECU用TP层截取的RawData
        /// </summary>
        /// <param name="family">ECU Family名称</param>
        /// <param name="name">ECU Name名称</param>
        /// <param name="data">协议层数据集合</param>
        /// <returns>写入ECU用TP层截取的RawData结果。0 - 成功；1 - 失败</returns>
        int AppendRawData(string family, string name, ICollection<string> data);

        /// <summary>
        /// 写入Raw数据文件路径
        /// </summary>
        /// <param name="path">Raw数据文件的绝对路径</param>
        /// <returns>写入Raw数据文件结果。0 - 成功；1 - 失败</returns>
        int AppendRawData(string path);

        /// <summary>
        /// 结束功能日志
        /// </summary>
        /// <param name="result">功能执行结果。true - 成功；false - 失败</param>
        /// <param name="saveLog">功能日志文件的保存行为</param>
        /// <returns>结束功能日志结果。0 - 成功；1 - 失败</returns>
        int StopLog(bool result);
        /// <summary>
        /// saveLog selects whether the function log file is saved when the log is stopped.
        /// </summary>
        int StopLog(bool result, bool saveLog);

        /// <summary>
        /// 保存所写数据到日志文件
        /// </summary>
        /// <returns>保存结果。0 - 成功；1 - 失败</returns>
        int Save();
    }
}
