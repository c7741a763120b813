/*
 * Holds three text keys for programming file errors, each prefixed with "Soft_Programming_".
 */
namespace SYRINEX.Commons
{
    public class ResourseStringDefine
    {
        public const string PPFFileLack = "Soft_Programming_PPFFile_Lack";
        public const string PPFFileInvalid = "Soft_Programming_PPFFile_Invalid";

        public const string PPFFailed = "Soft_Programming_PPF_Failed";
    }
}
