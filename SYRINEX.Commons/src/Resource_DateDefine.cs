/*
 * Holds text keys of the form "Soft_CommunicationStatu_" followed by the field's own suffix, one
 * public static string field for each of nine outcomes. The fields are neither const nor readonly,
 * so any code can reassign one, and every later reader then sees the new text.
 */
namespace SYRINEX.Commons
{
    /// <summary>
    /// Has only static fields, so it is used through the class name and never needs an instance.
    /// </summary>
    public class Resource_DateDefine
    {
        /// <summary>
        /// 正常
        /// </summary>
        public static string CommunicationStatu_Normal = "Soft_CommunicationStatu_Normal";
        /// <summary>
        /// 异常
        /// </summary>
        public static string CommunicationStatu_Fault = "Soft_CommunicationStatu_Fault";
        /// <summary>
        /// 硬件不一致
        /// </summary>
        public static string CommunicationStatu_HardWareNotEqual = "Soft_CommunicationStatu_HardWareNotEqual";
        /// <summary>
        /// 识别VIN与VIN不相同
        /// </summary>
        public static string CommunicationStatu_VinNotRiht = "Soft_CommunicationStatu_VinNotRiht";
        /// <summary>
        /// 硬件无法读取
        /// </summary>
        public static string CommunicationStatu_CanNotReadHardWare = "Soft_CommunicationStatu_CanNotReadHardWare";
        /// <summary>
        /// VIN无法读取
        /// </summary>
        public static string CommunicationStatu_CanNotReadVin = "Soft_CommunicationStatu_CanNotReadVin";
        /// <summary>
        /// 新装模块
        /// </summary>
        public static string CommunicationStatu_NewModule = "Soft_CommunicationStatu_NewModule";
        /// <summary>
        /// VIN与系统记忆VIN不一致，并且该模块不是新装模块!
        /// </summary>
        public static string CommunicationStatu_VinNotEqual = "Soft_CommunicationStatu_VinNotEqual";
        /// <summary>
        /// 网络错误
        /// </summary>
        public static string CommunicationStatu_NetError = "Soft_CommunicationStatu_NetError";
    }
}
