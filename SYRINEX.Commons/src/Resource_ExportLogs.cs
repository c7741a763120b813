namespace SYRINEX.Commons
{
    /// <summary>
    /// Language keys for the log export dialog. Most values carry the "Soft_" prefix.
    /// Resource_ExportLogs_ExitImage is the exception: it is the bare resource name "Exit" for an
    /// image, so it can't be renamed to follow the pattern without renaming the resource as well.
    /// </summary>
    public class Resource_ExportLogs
    {
        /// <summary>
        /// 提取日志标题
        /// </summary>
        public static string Resource_ExportLogs_Title = "Soft_Resource_ExportLogs_Title";
        /// <summary>
        /// VIN
        /// </summary>
        public static string Resource_ExportLogs_Tip = "Soft_Resource_ExportLogs_Tip";
        /// <summary>
        ///  提取日志标题
        /// </summary>
        public static string Resource_ExportLogs_Time = "Soft_Resource_ExportLogs_Time";
        /// <summary>
        ///  至
        /// </summary>
        public static string Resource_ExportLogs_To = "Soft_Resource_ExportLogs_To";
        /// <summary>
        /// 诊断记录选取
        /// </summary>
        public static string Resource_ExportLogs_Choose = "Soft_Resource_ExportLogs_Choose";
        /// <summary>
        /// ID 
        /// </summary>
        public static string Resource_ExportLogs_ID = "Soft_Resource_ExportLogs_ID";
        /// <summary>
        /// 生成时间
        /// </summary>
        public static string Resource_ExportLogs_BornTime = "Soft_Resource_ExportLogs_BornTime";
        /// <summary>
        /// 文件大小
        /// </summary>
        public static string Resource_ExportLogs_FileSize = "Soft_Resource_ExportLogs_FileSize";
        /// <summary>
        /// 查询
        /// </summary>
        public static string Resource_ExportLogs_Serch = "Soft_Resource_ExportLogs_Serch";
        /// <summary>
        /// 导出
        /// </summary>
        public static string Resource_ExportLogs_Export = "Soft_Resource_ExportLogs_Export";
        /// <summary>
        ///  取消
        /// </summary>
        public static string Resource_ExportLogs_Cancel = "Soft_Resource_ExportLogs_Cancel";
        /// <summary>
        /// VIN
        /// </summary>
        public static string Resource_ExportLogs_Vin = "Soft_Resource_ExportLogs_Vin";
        /// <summary>
        ///  VIN不能为空
        /// </summary>
        public static string Resource_ExportLogs_ErrorTip = "Soft_Resource_ExportLogs_ErrorTip";
        /// <summary>
        /// 开始时间大于当前时间
        /// </summary>
        public static string Resource_ExportLogs_ErrorStTime = "Soft_Resource_ExportLogs_ErrorStTime";
        /// <summary>
        /// 结束时间大于当前时间
        /// </summary>
        public static string Resource_ExportLogs_ErrorEdTime = "Soft_Resource_ExportLogs_ErrorEdTime";
        /// <summary>
        /// 起始时间大于结束时间
        /// </summary>
        public static string Resource_ExportLogs_ErrorTimeSpan = "Soft_Resource_ExportLogs_ErrorTimeSpan";

        /// <summary>
        /// 没有选择日志
        /// </summary>
        public static string Soft_Resource_ExportLogs_ErrorSelectChoice = "Soft_Resource_ExportLogs_ErrorSelectChoice";
        /// <summary>
        /// 导出失败
        /// </summary>
        public static string Resource_ExportLogs_ExportLogError = "Soft_Resource_ExportLogs_ExportLogError";
        /// <summary>
        /// 退出图片
        /// </summary>
        public static string Resource_ExportLogs_ExitImage = "Exit";
    }
}
