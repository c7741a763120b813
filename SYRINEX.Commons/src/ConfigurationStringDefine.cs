/*
 * Holds the fixed text keys reported for configuration failures. Most values begin with
 * "Soft_ERR_Common_Config_" or "Soft_RS_ERR_Common_", and code matching on them must use the exact
 * value text.
 */
namespace SYRINEX.Commons
{
    public class ConfigurationStringDefine
    {
        public const string ConfigurationFileLack = "Soft_ERR_Common_Config_FILENOTEXIST";
        public const string ConfigurationInvalid = "Soft_ERR_Common_Config_FILEINVALID";
        public const string ConfigurationEcuInvalid = "Soft_ERR_Common_Config_ECUINVALID";
        public const string ConfigurationSecurityAccessFailed = "Soft_ERR_Common_Config_SA";
        public const string ConfigurationGetFCMDFailed = "Soft_Configuration_GetFCMD_Failed";
        public const string ConfigurationDidInvalid = "Soft_Configuration_Did_Invalid";
        /// <summary>
        /// The value has a space after "Soft_", unlike the underscore-joined keys around it, and
        /// must be matched with that space.
        /// </summary>
        public const string Stop_by_User = "Soft_Stop by User";
        public const string Write_Data_Identifier_Error = "Soft_RS_ERR_Common_Config_WriteDID";
        public const string Read_Data_Identifier_Error = "Soft_RS_ERR_Common_Config_ReadDID";
        public const string ConfigurationDSCError = "Soft_RS_ERR_Common_Config_DSC";
        public const string ConfigurationSACaculate = "Soft_RS_ERR_Common_Config_SACaculate";
        public const string ConfigurationOther = "Soft_RS_ERR_Common_Other";

    }
}
