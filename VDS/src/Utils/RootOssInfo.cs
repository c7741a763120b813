namespace VDS.Utils
{
    /// <summary>The upload service's answer (JSON): the OSS bucket and the temporary keys to put a log file with.</summary>
    public class RootOssInfo
    {
        public OssRetObj retObj;

        public class OssRetObj
        {
            public OssInfo ossInfo;
        }

        public class OssInfo
        {
            public string endPoint;

            public string accessKeyId;

            public string accessKeySecret;

            public string securityToken;

            public string bucketName;
        }
    }
}
