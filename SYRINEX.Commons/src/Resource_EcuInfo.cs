namespace SYRINEX.Commons
{
    #region VehicleInfo

    /// <summary>
    /// ecuInfo的语言常量
    /// </summary>
    public class Resource_EcuInfo
    {
        /// <summary>
        /// 刷新成功提示信息
        /// </summary>
        public static string EcuInfo_RefreshMsg = "Soft_EcuInfo_RefreshMsg";
        /// <summary>
        /// 刷新失败提示信息
        /// </summary>
        public static string EcuInfo_RefreshMsgErr = "Soft_EcuInfo_RefreshMsgErr";
        /// <summary>
        /// 刷新数据时，请等待
        /// </summary>
        public static string EcuInfo_UpdateWaitMsg = "Soft_EcuInfo_UpdateWaitMsg";
        /// <summary>
        /// 刷新按钮
        /// </summary>
        public static string EcuInfo_RefreshBtn = "Soft_EcuInfo_RefreshBtn";

        #region EcuDataUI 

        /// <summary>
        /// SN
        /// </summary>
        public static string EcuInfo_DGH_SN = "Soft_EcuInfo_DGH_SN";
        /// <summary>
        /// TagName
        /// </summary>
        public static string EcuInfo_DGH_Project = "Soft_EcuInfo_DGH_Project";
        /// <summary>
        ///控件董亲
        /// </summary>
        public static string EcuInfo_DGH_ControlInfo = "Soft_EcuInfo_DGH_ControlInfo";
        /// <summary>
        ///从数据库获取
        /// </summary>
        public static string EcuInfo_DGH_DBInfo = "Soft_EcuInfo_DGH_DBInfo";
        /// <summary>
        /// 描述
        /// </summary>
        public static string EcuInfo_DGH_Describle = "Soft_EcuInfo_DGH_Describle";
        /// <summary>
        /// 匹配结果
        /// </summary>
        public static string EcuInfo_DGH_Match = "Soft_EcuInfo_DGH_Match";


        #endregion
    }
    #endregion
}
