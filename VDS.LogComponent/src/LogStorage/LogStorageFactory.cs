/*
 * Hands out one shared XMLLogStorage, which is created on the first call.
 */
namespace VDS.LogComponent.LogStorage
{
    /// <summary>
    /// VDS功能类型对应的日志处理工厂类实现
    /// </summary>
    class LogStorageFactory
    {
        private static ILogStorage m_Instance = null;
        public static ILogStorage CreateLogStroage()
        {
            // Later calls return the same instance, together with its open log state.
            if (m_Instance == null)
            {
                m_Instance = new XMLLogStorage();
            }

            return m_Instance;
        }
    }
}
