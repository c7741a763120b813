using System;

namespace VDS.LogComponent
{
    /// <summary>
    /// 单元接口
    /// </summary>
    interface IUnit
    {
        /// <summary>
        /// 时间属性
        /// </summary>
        DateTime Time { get; set; }

        /// <summary>
        /// 触发属性
        /// </summary>
        string Trigger { get; set; }

        /// <summary>
        /// 功能执行结果属性
        /// </summary>
        string Successful { get; set; }

        /// <summary>
        /// 用于存储Raw数据的文件的路径属性
        /// </summary>
        string RawDataPath { get; set; }

        /// <summary>
        /// 内部元素数量
        /// </summary>
        int ItemCount { get; }

        /// <summary>
        /// 根据索引获得元素
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>获得的元素</returns>
        IItem GetItem(int index);

        /// <summary>
        /// 索引器，根据索引获得使用索引器语法的元素
        /// </summary>
        /// <param name="index">索引</param>
        /// <returns>索引器语法的元素</returns>
        IItem this[int index] { get; set; }

        /// <summary>
        /// 增加元素
        /// </summary>
        /// <param name="item">元素</param>
        void AddItem(IItem item);

        /// <summary>
        /// 增加元素
        /// </summary>
        /// <param name="type">元素类型</param>
        /// <param name="id">元素ID</param>
        /// <param name="command">元素Command</param>
        void AddItem(ItemType type, string id, string command);

        /// <summary>
        /// 增加元素集
        /// </summary>
        /// <param name="items">元素集</param>
        void AddItems(IItem[] items);

        /// <summary>
        /// 返回指定元素所在索引
        /// </summary>
        /// <param name="item">指定元素</param>
        /// <returns>指定元素所在索引</returns>
        int IndexOf(IItem item);

        /// <summary>
        /// 移除指定元素
        /// </summary>
        /// <param name="item">指定元素</param>
        void RemoveItem(IItem item);
        
        /// <summary>
        /// 移除指定索引的元素
        /// </summary>
        /// <param name="index">指定索引</param>
        void RemoveAt(int index);

        /// <summary>
        /// 移除全部元素
        /// </summary>
        void RemoveAllItem();
    }
}
