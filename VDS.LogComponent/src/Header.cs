using System;

namespace VDS.LogComponent
{
    /// <summary>
    /// 日志头部信息接口
    /// </summary>
    public interface Header
    {
        /// <summary>
        /// 软件版本
        /// </summary>
        string VDSVersion { get; set; }

        /// <summary>
        /// 账号
        /// </summary>
        string Account { get; set; }

        /// <summary>
        /// 配置
        /// </summary>
        string Profile { get; set; }

        /// <summary>
        /// 有效期
        /// </summary>
        string Expiration { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        string Language { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        DateTime Date { get; set; }

        /// <summary>
        /// 诊断硬件名称
        /// </summary>
        string VDIHardwareName { get; set; }
    }
}
