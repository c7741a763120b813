using System;

namespace SYRINEX.Commons
{
    /// <summary>
    /// 表示车辆
    /// </summary>
    public class BussinessStringDefined
    {
        //信息池的静态常量
        #region 车辆静态字符串
        /// <summary>
        /// VIN
        /// </summary>
        public static String Vehicle_VIN = "VIN";
        /// <summary>
        /// PIN
        /// </summary>
        public static String Vehicle_PIN = "PIN";
        /// <summary>
        /// ODO
        /// </summary>
        public static String Vehicle_ODO = "Odometer";
        /// <summary>
        /// ODO
        /// </summary>
        public static String Vehicle_Odometer = "ODO";
        /// <summary>
        /// HW
        /// </summary>
        public static String TesterReferenceNumber = "TesterReferenceNumber";
        /// <summary>
        /// PartNumber
        /// </summary>
        public static String ECUPartNumber = "ECUBaseModePartNumber";
        /// <summary>
        /// 当前系统时间
        /// </summary>
        public static String SystemTime = "SystemDate";
        /// <summary>
        /// 提取日志时的选取文件
        /// </summary>
        public static String FeatureCodeList = "FeatureCodeList";
        #endregion 

    }

    /// <summary>
    /// 登录时的界面元素资源文件
    /// </summary>
    public class ApplicationLogin
    {
        /// <summary>
        /// 登录界面图片资源路径
        /// </summary>
        public static string ApplicationLogin_Image = "ApplicationLogin_Image";
        /// <summary>
        /// 登录界面按钮图片资源路径
        /// </summary>
        public static string ApplicationLoginBtn_Image = "ApplicationLoginBtn_Image";
    }
    /// <summary>
    /// 信息池携带的常量
    /// </summary>
    public class SignalName
    {
        /// <summary>
        /// VIN
        /// </summary>
        public static String VIN = "VIN";
        /// <summary>
        /// ECU零件号
        /// </summary>
        public static String ECUPartNumber = "ECU End Mode Part Number";
        /// <summary>
        /// ECU硬件号
        /// </summary>
        public static String ECUHardwareNumber = "ECU Base Mode Part Number";

    }


    /// <summary>
    /// Holds the single log record for the current repair session. Every caller writes to the same
    /// static instance, so InitData must run before a new vehicle is started, or functions from the
    /// previous session are carried over.
    /// </summary>
    public class GlobalData
    {
        /// <summary>
        /// Static and replaced as a whole by InitData. Code that cached this reference keeps
        /// writing into the old record after a reset.
        /// </summary>
        public static EventBus.SyrinexLogJson syrinexLogJson = new EventBus.SyrinexLogJson();
        //识别方式
        public static string VehicleIdentify
        {
            // Write-only. It forwards straight into the current log record, so a value set before
            // InitData is lost when the record is recreated; use one of the constants below.
            set
            {
                syrinexLogJson.VehicleIdentify.IdentifyType = value;
            }
        }
        /// <summary>
        ///自动识别
        /// </summary>
        public const string AUTOIDENTIFY = "Auto Identify";

        /// <summary>
        /// 半自动识别
        /// </summary>
        public const string HALFINDENTIFY = "Half Indentify";

        /// <summary>
        /// 手动识别
        /// </summary>
        public const string HANDINDENTIFY = "Hand Indentify";

        /// <summary>
        /// 重新创建日志数据
        /// </summary>
        public static void InitData()
        {
            // Replaces the whole record, not only its function list. This resets the start time,
            // the identify type back to Auto Identify, and the current function and flow to null.
            syrinexLogJson = new EventBus.SyrinexLogJson(); 
        }

    }
}
