namespace VDS.LogComponent
{
    /// <summary>
    /// 数据缓存接口
    /// </summary>
    public interface IDataBuffer
    {
        /// <summary>
        /// 取出数据
        /// </summary>
        object GetData();

        /// <summary>
        /// 放置数据
        /// </summary>
        /// <param name="FormatData">放入的数据</param>
        void SetData(object FormatData);
    }
}
