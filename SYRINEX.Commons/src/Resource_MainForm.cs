using System;

namespace SYRINEX.Commons
{
    /// <summary>
    /// 主界面
    /// </summary>
    public class Resource_MainForm
    {
        /// <summary>
        /// VIN
        /// </summary>
        public static String MainForm_VIN = "Soft_MainForm_VIN";
        /// <summary>
        /// 说明
        /// </summary>
        public static String MainForm_Description = "Soft_MainForm_Description";
        /// <summary>
        /// 操作员
        /// </summary>
        public static String MainForm_User = "Soft_MainForm_User";
        /// <summary>
        /// 安装路径
        /// </summary>
        public static String MainForm_Path = "Soft_MainForm_Path";
        /// <summary>
        /// 版本
        /// </summary>
        public static String MainForm_Version = "Soft_MainForm_Version";
        /// <summary>
        /// 返回桌面标题
        /// </summary>
        public static String MainForm_GoHome_Title = "Soft_MainForm_GoHome_Title";
        /// <summary>
        /// 当前动作可能退出当前车辆的修复，确定退出吗？
        /// </summary>
        public static String MainForm_GoHome_Msg = "Soft_MainForm_GoHome_Msg";

        /// <summary>
        /// 设备未连接
        /// </summary>
        public static string SYRINEX_MainForm_NoConnect = "SYRINEX_MainForm_NoConnect";
        /// <summary>
        /// 无线连接
        /// </summary>
        public static string SYRINEX_MainForm_WiFi_Connect = "SYRINEX_MainForm_WiFi_Connect";
        /// <summary>
        /// USB连接
        /// </summary>
        public static string SYRINEX_MainForm_USB_Connect = "SYRINEX_MainForm_USB_Connect";


        /// <summary>
        /// 返回桌面的提示
        /// </summary>
        public static string SYRINEX_MainForm_GoHome_Tip = "SYRINEX_MainForm_GoHome_Tip";

        /// <summary>
        /// 打开VDI
        /// </summary>
        public static string SYRINEX_MainForm_Open_VDI_Tip = "SYRINEX_MainForm_Open_VDI_Tip";

        /// <summary>
        /// 用户帮助
        /// </summary>
        public static string SYRINEX_MainForm_HelpPdf_Tip = "SYRINEX_MainForm_HelpPdf_Tip";

        /// <summary>
        /// 公司信息、版本
        /// </summary>
        public static String SYRINEX_MainForm_Version_Tip = "SYRINEX_MainForm_Version_Tip";

        /// <summary>
        /// 打印
        /// </summary>
        public static string SYRINEX_MainForm_Printf_Tip = "SYRINEX_MainForm_Printf_Tip";

        /// <summary>
        /// 收集日志
        /// </summary>
        public static string SYRINEX_MainForm_ExportLogs_Tip = "SYRINEX_MainForm_ExportLogs_Tip";

        /// <summary>
        /// 最小化
        /// </summary>
        public static string SYRINEX_MainForm_Min_Tip = "SYRINEX_MainForm_Min_Tip";


        /// <summary>
        /// 退出
        /// </summary>
        public static string SYRINEX_MainForm_Exit_Tip = "SYRINEX_MainForm_Exit_Tip";

        /// <summary>
        /// Unlike the other entries this names an image resource, not a text string; it has no
        /// "Soft_" prefix, so it must match the image resource name exactly.
        /// </summary>
        public static string SYRINEX_MainForm_aboutDg_Bk_Image = "SYRINEX_MainForm_aboutDg_Bk_Image";
    }
}
