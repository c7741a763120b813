using System;

namespace SYRINEX.ProcessEcuConfiguration
{
    /// <summary>
    /// 向用户界面委托存储用户交互信息的文本文件
    /// </summary>
    /// <param name="logInformation">需记录的信息</param>
    public delegate void ReportLogDelegate(String logInformation);
}
