namespace VDS.Utils
{
    /// <summary>The upload service's answer (JSON) with the log account and the upload folder.</summary>
    public class LogUploadInfoEntity
    {
        public LogUploadRetObj retObj;

        public class LogUploadRetObj
        {
            public string vdsUserName;

            public string vdsPassWord;

            public string vdsUploadPath;
        }
    }
}
