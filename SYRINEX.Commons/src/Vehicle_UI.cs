namespace SYRINEX.Commons
{
    #region VehicleInfo

    /// <summary>
    /// 改写数据池信息
    /// </summary>
    public class Vehicle_UI
    {
        /// <summary>
        /// 项目信息语言资源
        /// </summary>
        public static string Vehicle_UI_BaseInfo = "Vehicle_UI_BaseInfo";
        /// <summary>
        /// ecu信息语言资源
        /// </summary>
        public static string Vehicle_UI_EcuInfo = "Vehicle_UI_EcuInfo";
        /// <summary>
        /// 编程数据语言资源
        /// </summary>
        public static string Vehicle_UI_ProgramingInfo = "Vehicle_UI_ProgramingInfo";


        /// <summary>
        /// 项目信息语言资源
        /// </summary>
        public static string Vehicle_UI_BaseInfo_Select = "Vehicle_UI_BaseInfo_Select";
        /// <summary>
        /// ecu信息语言资源
        /// </summary>
        public static string Vehicle_UI_EcuInfo_Select = "Vehicle_UI_EcuInfo_Select";
        /// <summary>
        /// 编程数据语言资源
        /// </summary>
        public static string Vehicle_UI_ProgramingInfo_Select = "Vehicle_UI_ProgramingInfo_Select";



    }

    #endregion
}
