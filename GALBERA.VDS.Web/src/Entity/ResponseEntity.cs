namespace GALBERA.VDS.Web.Entity
{
    /// <summary>
    /// RetObj is typed object, so consumers must cast or deserialize it according to retCode.
    /// </summary>
    public class ResponseEntity
    {
        /// <summary>
        /// 响应结果
        /// </summary>
        public string retCode { get; set; }
        /// <summary>
        /// 响应数据
        /// </summary>
        public object retObj { get; set; }
    }
}
