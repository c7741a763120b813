namespace MessagePool
{
    /// <summary>
    /// 连接状态定义
    /// </summary>
    public enum ClientState
    {
        /// <summary>
        /// 不可用的
        /// </summary>
        Dead = 0,

        /// <summary>
        /// 空闲的
        /// </summary>
        Free = 1,

        /// <summary>
        /// 忙碌的
        /// </summary>
        Busy = 2,

        /// <summary>
        /// 已关闭
        /// </summary>
        Close = 3
    }
}
