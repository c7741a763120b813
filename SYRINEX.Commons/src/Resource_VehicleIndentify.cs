namespace SYRINEX.Commons
{
    #region VehicleIndentify

    /// <summary>
    ///  VehicleIndentify的语言常量
    /// </summary>
    public class Resource_VehicleIndentify
    {
        /// <summary>
        /// 项目信息
        /// </summary>
        public static string Titile_MessageBox = "Soft_Title_VehicleIndentify";
        /// <summary>
        /// 通讯提示
        /// </summary>
        public static string Title_Communication = "Soft_Title_Communication";
        /// <summary>
        /// 识别失败
        /// </summary>
        public static string HalfIndentify_Msg = "Soft_HalfIndentify_Msg";
        /// <summary>
        /// 先输入需要识别的VIN
        /// </summary>
        public static string HandIndentify_InputVin = "Soft_HandIndentify_InputVin";
        /// <summary>
        /// 再次输入VIN
        /// </summary>
        public static string HandIndentify_InputVin_again = "Soft_HandIndentify_InputVin_again";
        /// <summary>
        /// 手动识别
        /// </summary>
        public static string HandIndentify_Titile = "Soft_HandIndentify_Titile";
        /// <summary>
        /// 自动识别失败
        /// </summary>
        public static string KeyModuleVin_Msg = "Soft_KeyModuleVin_Msg";
        /// <summary>
        ///  已读取到车辆的VIN
        /// </summary>
        public static string KeyModuleVin_VinCanRead = "Soft_KeyModuleVin_VinCanRead";
        /// <summary>
        /// VIN不正确
        /// </summary>
        public static string KeyModuleVin_VinNotRight = "Soft_KeyModuleVin_VinNotRight";
        /// <summary>
        /// 点击这里手动识别车辆
        /// </summary>
        public static string KeyModuleVin_GoToHand = "Soft_KeyModuleVin_GoToHand";
        /// <summary>
        /// 输入VIN
        /// </summary>
        public static string KeyModuleVin_InputVin = "Soft_KeyModuleVin_InputVin";
        /// <summary>
        /// 选择VIN
        /// </summary>
        public static string KeyModuleVin_ChooseVin = "Soft_KeyModuleVin_ChooseVin";
        /// <summary>
        /// Vin码识别成功
        /// </summary>
        public static string Success_Vin = "Soft_Success_Vin";
        /// <summary>
        /// Odo识别成功
        /// </summary>
        public static string Success_Odo = "Soft_Success_Odo";
        /// <summary>
        ///Year识别成功
        /// </summary>
        public static string Success_Year = "Soft_Success_Year";
        /// <summary>
        /// Style识别成功
        /// </summary>
        public static string Success_Style = "Soft_Success_Style";
        /// <summary>
        /// 发动机Style识别成功
        /// </summary>
        public static string Success_ECMstyle = "Soft_Success_ECMstyle";
        /// <summary>
        /// 传动轴Style识别成功
        /// </summary>
        public static string Success_TCMstyle = "Soft_Success_TCMstyle";
        /// <summary>
        /// VIN识别成功
        /// </summary>
        public static string Success_MSG = "Soft_Success_MSG";
        /// <summary>
        /// VDI初始化失败
        /// </summary>
        public static string Error_InitDeviceFail = "Soft_InitDeviceFail";
        /// <summary>
        /// 数据库没有该VIN的信息
        /// </summary>
        public static string Error_VinNotExitsInDataBase = "Soft_VinNotExitsInDataBase";
        /// <summary>
        /// 数据库该Vin码存在多条数据
        /// </summary>
        public static string Error_MoreVinInDataBase = "Error_MoreVinInDataBase";
        /// <summary>
        /// 获取车辆信息失败
        /// </summary>
        public static string Error_GetVehicleInfoFail = "Soft_GetVehicleInfoFail";
        /// <summary>
        /// 当前平台，系统需要的某个模块的信息没有 
        /// </summary>
        public static string Error_PlatFileNoKeyModulesInfo = "Soft_PlatFileNoKeyModulesInfo";
        /// <summary>
        /// 当前平台，数据不正确 
        /// </summary>
        public static string Error_PlatFileNotWork = "Soft_PlatFileNotWork";

        /// <summary>
        /// Vehicle文件不正常
        /// </summary>
        public static string Error_VehicleFileNotWork = "Soft_VehicleFileNotWork";
        /// <summary>
        /// 服务器没有下载该车辆的配置
        /// </summary>
        public static string Error_VehicleFileNotExits = "Soft_VehicleFileNotExits";

        /// <summary>
        /// 车辆的第一次识别的Vin不规范
        /// </summary>
        public static string Error_VinFirstNotRight = "Soft_VinFirstNotRight";

        /// <summary>
        /// VIN不一致。本次识别的VIN与记忆的不相等，需要是同一台车才能升级
        /// </summary>
        public static string Error_VinNotEqual = "Soft_VinNotEqual";
        /// <summary>
        /// VehicleIndentify文件不正常
        /// </summary>
        public static string Error_VehicleIndentifyFileNotWork = "Soft_VehicleIndentifyFileNotWork";
        /// <summary>
        /// 服务器没有下载该车辆配置信息
        /// </summary>
        public static string Error_VehicleIndentifyFileNotExits = "Soft_VehicleIndentifyFileNotExits";

        /// <summary>
        /// 车辆信息识别块提示没电不能修复，请插入电源适配器！
        /// </summary>
        public static string Error_NoPowerToFix = "Soft_NoPowerToFix";

        /// <summary>
        /// Resource key rather than display text: the shown string is looked up in the language
        /// resources, so renaming the value breaks the lookup while renaming the field breaks only
        /// callers.
        /// </summary>
        public static string Error_RS_Software_Com_DataError = "Soft_RS_Software_Com_DataError";

        /// <summary>
        /// 自动识别
        /// </summary>
        public static string Error_StartIndentify = "Soft_StartIndentify";

        /// <summary>
        /// Key looked up in the language resources; the field name and the key string differ, so
        /// keep both in step with the resource file when either changes.
        /// </summary>
        public static string Error_PlatFileNotExits = "Soft_PlatFileNotExits";

        /// <summary>
        /// 通讯错误
        /// </summary>
        public static string Error_CommunicationError = "Soft_CommunicationError";

        /// <summary>
        /// 输入VIN码与KeyModuleVin不相等
        /// </summary>
        public static string Error_InputVinNotEqualWithKeyVin = "Soft_InputVinNotEqualWithKeyVin";

        /// <summary>
        /// 全车的识别出VIN不一致，即被修改了。
        /// </summary>
        public static string AllKeyModuleVinNotSame_MSG = "Soft_AllKeyModuleVinNotSame_MSG";

        /// <summary>
        /// vehicleIndentify背景图
        /// </summary>
        public static string VehicleIndentify_Bk_Image = "VehicleIndentify_Bk_Image";
    }

    #endregion
}
