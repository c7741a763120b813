namespace VDS.LogComponent
{
    /// <summary>
    /// 元素接口
    /// </summary>
    interface IItem
    {
        /// <summary>
        /// 类型属性
        /// </summary>
        ItemType Type { get; }
        
        /// <summary>
        /// ID属性
        /// </summary>
        string ID { get; }
        
        /// <summary>
        /// Command属性
        /// </summary>
        string Command { get; }
    }

    /// <summary>
    /// 元素类型
    /// </summary>
    enum ItemType
    {
        /// <summary>
        /// Kind of an item, stored with its ID and Command.
        /// </summary>
        SOURCE,
        TARGET,
        FILE,
    }
}
