/*
 * Builds the on-disk folder layout for log uploading. Everything hangs off a fixed workspace root:
 * an UploadLog folder, then tobe, .ing, .failure. and finish subtrees, with separate folders per
 * user and per log. Almost every getter checks whether its folder exists and creates it before
 * returning the path. Reading a property or calling a method can therefore create directories and
 * raise the usual IO exceptions. Overloads taking a SyrinexLogJson read the user name, short log
 * name and original file path from its BaseInfo (a null BaseInfo throws NullReferenceException).
 * Parameterless overloads use the shared "all" folder in place of a user name.
 */
using Microsoft.Win32;
using System.IO;
using EventBus;

namespace obsania
{
    public class GlobalVar
    {
        /// <summary>
        /// Root of every derived path. It is a public static field rather than a const, so each
        /// getter reads whatever value it holds at call time. Paths are built by plain string
        /// concatenation, so separators come only from the literals appended to it.
        /// </summary>
        public static string workSpacePath = @"C:\ZALVAREL_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport";
        /// <summary>
        /// Nothing in this class reads this path.
        /// </summary>
        public static string Tempdownfile = @"C:\ZALVAREL_DIAG_WORKSHOPVDS2\Data\VDSTrace\overall\VDS_ScanReport\TempDownloadFiles";

        /// <summary>
        /// Name a registry hive, a key path under it and two value names. This class only declares
        /// them and never opens the registry.
        /// </summary>
        public const string userRoot = "HKEY_LOCAL_MACHINE";
        public const string subkey = "SOFTWARE\\GALBERA\\VDS";
        public const string keyName = "Language";
        public const string workSpacePathKey = "WorkSpacePath";
        /// <summary>
        /// These begin and end with a backslash so they can sit between a folder and a file name in
        /// a plain concatenation. Nothing in this class uses them.
        /// </summary>
        public const string jsonDirName = "\\xml\\";
        public const string logDirName = "\\log\\";

        /// <summary>
        /// Folder name used by the parameterless overloads in place of a user name. A record whose
        /// UserName is "all" therefore lands in the same folders as those overloads.
        /// </summary>
        private const string allUser = "all";


        /// <summary>
        /// Unlike the other getters this one does not create the folder; LogFile.getStreamWriterLog
        /// creates it before opening the log.
        /// </summary>
        public static string LogDir
        {
            get { return workSpacePath + "jsonlogs\\"; }
        }

        /// <summary>
        /// Checks and creates the folder on every read. Directory.CreateDirectory also creates any
        /// missing parent folders, and does nothing if the folder already exists.
        /// </summary>
        public static string UploadLogDir
        {
            get
            {
                if (!Directory.Exists(workSpacePath + "UploadLog\\"))
                {
                    Directory.CreateDirectory(workSpacePath + "UploadLog\\");
                }
                return workSpacePath + "UploadLog\\";
            }
        }

        /// <summary>
        /// This and the next three properties only build file paths, but each read still creates
        /// the UploadLog folder through UploadLogDir.
        /// </summary>
        public static string sftpConfigFileName
        {
            get { return UploadLogDir + "sftpConfig.info"; }
        }

        public static string sftpConfigFileNameOld
        {
            get { return UploadLogDir + "sftpConfig.bin"; }
        }

        public static string SyrinexUploadLogUsersFileName
        {
            get { return UploadLogDir + "syrinexUploadLogUsers.info"; }
        }

        public static string SyrinexUploadLogUsersFileNameOld
        {
            get { return UploadLogDir + "syrinexUploadLogUsers.bin"; }
        }

        /// <summary>
        /// Every read goes through UploadLogDir three times, so a single access performs several
        /// existence checks on disk.
        /// </summary>
        public static string TobeDir
        {
            get
            {
                if (!Directory.Exists(GlobalVar.UploadLogDir + "tobe\\"))
                {
                    Directory.CreateDirectory(GlobalVar.UploadLogDir + "tobe\\");
                }
                return GlobalVar.UploadLogDir + "tobe\\";
            }
        }

        public static string FinishDir
        {
            get
            {
                if (!Directory.Exists(GlobalVar.UploadLogDir + "finish\\"))
                {
                    Directory.CreateDirectory(GlobalVar.UploadLogDir + "finish\\");
                }
                return GlobalVar.UploadLogDir + "finish\\";
            }
        }

        /// <summary>
        /// Reading this also evaluates TobeDir several times. It yields the same folder as
        /// GetTobeIngDir, written with backslashes instead of forward slashes.
        /// </summary>
        public static string TobeIng
        {
            get
            {
                if (!Directory.Exists(GlobalVar.TobeDir + ".ing\\"))
                {
                    Directory.CreateDirectory(GlobalVar.TobeDir + ".ing\\");
                }
                return GlobalVar.TobeDir + ".ing\\";
            }
        }

        /// <summary>
        /// Creates the three nested levels one by one. Example: UserName "u1" and LogfileShortName
        /// "trace01" give TobeDir + "u1\split\trace01\", with a trailing separator so a file name
        /// can be appended directly. A null UserName concatenates as an empty string.
        /// </summary>
        public static string GetTobeSplitDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName);
            }
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\split\\"))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\split\\");
            }
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\split\\" + syrinexLogJson.BaseInfo.LogfileShortName + "\\"))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\split\\" + syrinexLogJson.BaseInfo.LogfileShortName + "\\");
            }
            return TobeDir + syrinexLogJson.BaseInfo.UserName + "\\split\\" + syrinexLogJson.BaseInfo.LogfileShortName + "\\";
        }

        /// <summary>
        /// The returned path has no trailing separator, so callers append one themselves, as
        /// GetTobeLogDir does with "/log/".
        /// </summary>
        public static string GetTobeDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName);
            }
            return TobeDir + syrinexLogJson.BaseInfo.UserName;
        }

        public static string GetTobeDir()
        {
            if (!Directory.Exists(TobeDir + allUser))
            {
                Directory.CreateDirectory(TobeDir + allUser);
            }
            return TobeDir + allUser;
        }

        /// <summary>
        /// Calls GetTobeDir three times, and each call may create the user folder. The result mixes
        /// separators, e.g. TobeDir + "u1/log/", which Windows path APIs accept.
        /// </summary>
        public static string GetTobeLogDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(GetTobeDir(syrinexLogJson) + "/log/"))
            {
                Directory.CreateDirectory(GetTobeDir(syrinexLogJson) + "/log/");
            }
            return GetTobeDir(syrinexLogJson) + "/log/";
        }

        public static string GetTobeLogDir()
        {
            if (!Directory.Exists(GetTobeDir() + "/log/"))
            {
                Directory.CreateDirectory(GetTobeDir() + "/log/");
            }
            return GetTobeDir() + "/log/";
        }

        public static string GetTobeIngDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(TobeDir + ".ing/"))
            {
                Directory.CreateDirectory(TobeDir + ".ing/");
            }
            return TobeDir + ".ing/";
        }

        public static string GetTobeIngDir()
        {
            if (!Directory.Exists(TobeDir + ".ing/"))
            {
                Directory.CreateDirectory(TobeDir + ".ing/");
            }
            return TobeDir + ".ing/";
        }

        /// <summary>
        /// FileInfo.Name keeps only the last path segment, so an original at X\Y\a.json maps to
        /// &lt;.ing&gt;\a.json. Two sources with the same file name map to the same target path. A
        /// null or empty path makes the FileInfo constructor throw.
        /// </summary>
        public static string GetTobeIngFile(SyrinexLogJson syrinexLogJson)
        {
            FileInfo fi = new FileInfo(syrinexLogJson.BaseInfo.JsonFileOriginal);
            return GetTobeIngDir(syrinexLogJson) + fi.Name;
        }

        public static string GetTobeIngFile(string uploadFullFileName)
        {
            FileInfo fi = new FileInfo(uploadFullFileName);
            return GetTobeIngDir() + fi.Name;
        }

        /// <summary>
        /// Starts and ends with a separator, so it is appended directly after a user name, e.g.
        /// TobeDir + "u1\.failure.\".
        /// </summary>
        public static string failureDir = "\\.failure.\\";

        /// <summary>
        /// Example: UserName "u1" gives TobeDir + "u1\.failure.\", creating the user folder and its
        /// failure folder in one CreateDirectory call if needed.
        /// </summary>
        public static string GetTobeFailureDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName + failureDir))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName + failureDir);
            }
            return TobeDir + syrinexLogJson.BaseInfo.UserName + failureDir;
        }

        public static string GetTobeFailureDir()
        {
            if (!Directory.Exists(TobeDir + allUser + failureDir))
            {
                Directory.CreateDirectory(TobeDir + allUser + failureDir);
            }
            return TobeDir + allUser + failureDir;
        }

        /// <summary>
        /// Keeps the original file name and places it in the user's failure folder, e.g.
        /// C:\in\a.json for user "u1" becomes TobeDir + "u1\.failure.\a.json".
        /// </summary>
        public static string GetTobeFailureFileName(SyrinexLogJson syrinexLogJson)
        {
            FileInfo fi = new FileInfo(syrinexLogJson.BaseInfo.JsonFileOriginal);
            return GetTobeFailureDir(syrinexLogJson) + fi.Name;
        }

        public static string GetTobeFailureFileName(string uploadFullFileName)
        {
            FileInfo fi = new FileInfo(uploadFullFileName);
            return GetTobeFailureDir() + fi.Name;
        }

        /// <summary>
        /// Same shape as GetTobeSplitDir but with a zip level. The returned path ends with a
        /// separator, unlike GetTobeDir.
        /// </summary>
        public static string GetTobeZipDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName);
            }
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\zip\\"))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\zip\\");
            }
            if (!Directory.Exists(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\zip\\" + syrinexLogJson.BaseInfo.LogfileShortName))
            {
                Directory.CreateDirectory(TobeDir + syrinexLogJson.BaseInfo.UserName + "\\zip\\" + syrinexLogJson.BaseInfo.LogfileShortName);
            }
            return TobeDir + syrinexLogJson.BaseInfo.UserName + "\\zip\\" + syrinexLogJson.BaseInfo.LogfileShortName + "\\";
        }

        /// <summary>
        /// The returned path has no trailing separator; GetFinishLogDir and GetFinishJsonDir append
        /// "/log/" or "/xml/" to it.
        /// </summary>
        public static string GetFinishDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(FinishDir + syrinexLogJson.BaseInfo.UserName))
            {
                Directory.CreateDirectory(FinishDir + syrinexLogJson.BaseInfo.UserName);
            }
            return FinishDir + syrinexLogJson.BaseInfo.UserName;
        }

        public static string GetFinishDir()
        {
            if (!Directory.Exists(FinishDir + allUser))
            {
                Directory.CreateDirectory(FinishDir + allUser);
            }
            return FinishDir + allUser;
        }

        public static string GetFinishLogDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(GetFinishDir(syrinexLogJson) + "/log/"))
            {
                Directory.CreateDirectory(GetFinishDir(syrinexLogJson) + "/log/");
            }
            return GetFinishDir(syrinexLogJson) + "/log/";
        }

        public static string GetFinishLogDir()
        {
            if (!Directory.Exists(GetFinishDir() + "/log/"))
            {
                Directory.CreateDirectory(GetFinishDir() + "/log/");
            }
            return GetFinishDir() + "/log/";
        }

        /// <summary>
        /// Example: UserName "u1" gives FinishDir + "u1/xml/". GetFinishDir runs three times, and
        /// each run rechecks the user folder.
        /// </summary>
        public static string GetFinishJsonDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(GetFinishDir(syrinexLogJson) + "/xml/"))
            {
                Directory.CreateDirectory(GetFinishDir(syrinexLogJson) + "/xml/");
            }
            return GetFinishDir(syrinexLogJson) + "/xml/";
        }

        public static string GetFinishJsonDir()
        {
            if (!Directory.Exists(GetFinishDir() + "/xml/"))
            {
                Directory.CreateDirectory(GetFinishDir() + "/xml/");
            }
            return GetFinishDir() + "/xml/";
        }

        /// <summary>
        /// Example: an original at C:\in\a.json for user "u1" becomes FinishDir + "u1/xml/a.json".
        /// Only the file name is kept, so equal names from different source folders share one
        /// target.
        /// </summary>
        public static string GetFinishJsonFileName(SyrinexLogJson syrinexLogJson)
        {
            FileInfo fi = new FileInfo(syrinexLogJson.BaseInfo.JsonFileOriginal);
            return GetFinishJsonDir(syrinexLogJson) + fi.Name;
        }

        public static string GetFinishJsonFileName(string uploadFullFileName)
        {
            FileInfo fi = new FileInfo(uploadFullFileName);
            return GetFinishJsonDir() + fi.Name;
        }

        /// <summary>
        /// Mirrors GetTobeSplitDir under FinishDir, giving FinishDir + "u1\split\trace01\" for the
        /// same example values.
        /// </summary>
        public static string GetFinishSplitDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(FinishDir + syrinexLogJson.BaseInfo.UserName))
            {
                Directory.CreateDirectory(FinishDir + syrinexLogJson.BaseInfo.UserName);
            }
            if (!Directory.Exists(FinishDir + syrinexLogJson.BaseInfo.UserName + "\\split\\"))
            {
                Directory.CreateDirectory(FinishDir + syrinexLogJson.BaseInfo.UserName + "\\split\\");
            }
            if (!Directory.Exists(FinishDir + syrinexLogJson.BaseInfo.UserName + "\\split\\" + syrinexLogJson.BaseInfo.LogfileShortName + "\\"))
            {
                Directory.CreateDirectory(FinishDir + syrinexLogJson.BaseInfo.UserName + "\\split\\" + syrinexLogJson.BaseInfo.LogfileShortName + "\\");
            }
            return FinishDir + syrinexLogJson.BaseInfo.UserName + "\\split\\" + syrinexLogJson.BaseInfo.LogfileShortName + "\\";
        }

        /// <summary>
        /// The returned path has no trailing separator, so callers must add one before a file name.
        /// </summary>
        public static string GetFinishZipDir(SyrinexLogJson syrinexLogJson)
        {
            if (!Directory.Exists(FinishDir + syrinexLogJson.BaseInfo.UserName))
            {
                Directory.CreateDirectory(FinishDir + syrinexLogJson.BaseInfo.UserName);
            }
            if (!Directory.Exists(FinishDir + syrinexLogJson.BaseInfo.UserName + "/log/"))
            {
                Directory.CreateDirectory(FinishDir + syrinexLogJson.BaseInfo.UserName + "/log/");
            }
            if (!Directory.Exists(FinishDir + syrinexLogJson.BaseInfo.UserName + "/zip/" + syrinexLogJson.BaseInfo.LogfileShortName))
            {
                Directory.CreateDirectory(FinishDir + syrinexLogJson.BaseInfo.UserName + "/zip/" + syrinexLogJson.BaseInfo.LogfileShortName);
            }
            return FinishDir + syrinexLogJson.BaseInfo.UserName + "/zip/" + syrinexLogJson.BaseInfo.LogfileShortName;
        }

        /// <summary>
        /// Starts false; nothing in this class reads or sets it.
        /// </summary>
        public static bool _ExitFlag = false;
    }
}
