using System;

namespace BaseSentences
{
    /// <summary>
    /// Callback type codes. The explicit values 0x01 to 0x05 match the Type numbers used in the
    /// callbacks, so they must not be renumbered.
    /// </summary>
    public enum CALLBACKTYPE
    {
        /// <summary>
        /// 整段报文发送
        /// </summary>
        DiagnosticRequest = 0x01,
        /// <summary>
        /// 单个服务发送
        /// </summary>
        IOCtrl = 0x02,
        /// <summary>
        /// 获取UDS诊断DLL的解锁输入参数，解锁手段是定义在服务的诊断描述里面，该回调返回时通知UDS程序调用解锁DLL的解锁函数
        /// </summary>
        CalculateSecurityAccessKey = 0x03,
        /// <summary>
        /// 报文输出，上位机纯透传功能，只进行报文输出而不发送，输出报文采用过程量形式。
        /// </summary>
        Output = 0x04,
        /// <summary>
        /// 每应答一条正响应就回报发送了多少字节，可能一条请求里面有多个请求服务，
        /// 回调里面的发送长度是一条请求服务里面数据段的个数。这个回调（Type=0x05）
        /// 用于将每一个服务发送的字节数反馈给上位机程序，通知进度条刷新
        /// </summary>
        ReportTransferDataSize = 0x05
    }
}
