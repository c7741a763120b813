namespace VDS.LogComponent.ComplexLogProcesser
{
    /// <summary>
    /// 复杂日志管理者
    /// </summary>
    public class DataBufferManager
    {

        /// <summary>
        /// 实例化复杂日志缓存对象
        /// </summary>
        /// <returns>实例化的复杂日志对象</returns>
        public static IDataBuffer CreatDataBuffer()
        {
            // Each call returns a new wrapper, but all wrappers share the DataFactory queue.
            return new DataBuffer();
        }

    }
}
