using System.Collections.Generic;

namespace VDS.LogComponent
{
    /// <summary>
    /// 日志处理器接口
    /// </summary>
    interface ILogProcessor
    {
        /// <summary>
        /// 清除全部Raw数据
        /// </summary>
        void ClearAllRawData();

        /// <summary>
        /// 追加Raw数据
        /// </summary>
        /// <param name="ecu">ECU的信息</param>
        /// <param name="data">数据</param>
        void AppendRawData(ECUInfo ecu, ICollection<string> data);

        /// <summary>
        /// 获得记录
        /// </summary>
        /// <param name="rawDataLog">记录组(获得的改变)</param>
        void GetAllRawDataLog(ref List<IItem> rawDataLog);
    }

    /// <summary>
    /// 日志处理器类型
    /// </summary>
    enum LogProcessorType
    {
        /// <summary>
        /// Selects which log processor handles raw data.
        /// </summary>
        Simple,   // 简单日志
        BigData,  // 大数据日志
        Complex,  // 复杂日志
    }
}
