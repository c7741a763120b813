namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// 复杂日志数据缓存
    /// </summary>
    public class DataBuffer : IDataBuffer
    {
        /// <summary>
        /// 放置数据
        /// </summary>
        /// <param name="obj">需要放置入缓存的数据</param>
        public void SetData(object obj)
        {
            // Routes through the DataFactory singleton, so every DataBuffer instance shares one
            // parameter queue.
            DataFactory.Instance().SetDataToParameterList(obj);
        }

        /// <summary>
        /// 取出数据
        /// </summary>
        /// <returns>缓存中的数据</returns>
        public object GetData()
        {
            // Returns null when the shared queue is empty or its head is null.
            return DataFactory.Instance().GetDataFromParameterList();
        }
    }
}
