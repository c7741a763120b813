/*
 * Holds ten public static string keys for vehicle information texts. Each value is "Soft_"
 * followed by the field name, except VehicleBaseInfo. The fields are not readonly, so an
 * assignment anywhere changes the key for every reader.
 */
namespace SYRINEX.Commons
{
    /// <summary>
    /// 车辆信息的语言常量
    /// </summary>
    public class Resource_VehicleInfo
    {
        /// <summary>
        /// Its value is "Soft_VehicleInfo_BaseInfo" rather than "Soft_" plus the field name.
        /// </summary>
        public static string VehicleBaseInfo = "Soft_VehicleInfo_BaseInfo";
        public static string VehicleInfo_VIN = "Soft_VehicleInfo_VIN";
        public static string VehicleInfo_ODO = "Soft_VehicleInfo_ODO";
        public static string VehicleInfo_ODO_Value = "Soft_VehicleInfo_ODO_Value";
        public static string VehicleInfo_Plat = "Soft_VehicleInfo_Plat";
        public static string VehicleInfo_Style = "Soft_VehicleInfo_Style";
        public static string VehicleInfo_VCCode = "Soft_VehicleInfo_VCCode";
        public static string VehicleInfo_CarefulyInfo = "Soft_VehicleInfo_CarefulyInfo";
        public static string VehicleInfo_DgvTitle_Project = "Soft_VehicleInfo_DgvTitle_Project";
        public static string VehicleInfo_DgvTitle_Description = "Soft_VehicleInfo_DgvTitle_Description";
    }
}
