/*
 * Holds one logged exchange: a timestamp, trigger text, success text, an optional external
 * raw-data file path and an ordered list of items. Callers fill it through the constructors and
 * the item-list methods. XMLWriter later calls WriteToXml, which puts Time, Trigger and Successful
 * attributes on the Unit element and adds a Rawdata child. Rawdata holds one element per item,
 * plus an ExternalLogFilePath attribute when a path was set.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace VDS.LogComponent.LogStorage
{
    /// <summary>
    /// Unit实现
    /// </summary>
    class Unit : IUnit, IXMLWriter
    {
        /// <summary>
        /// The full DateTime is kept, but only the time of day reaches the XML, through TimeString.
        /// </summary>
        private DateTime time;
        private string trigger;
        private string successful;
        /// <summary>
        /// Stays null unless the path constructor or the setter assigns it; a null path means no
        /// ExternalLogFilePath attribute is written.
        /// </summary>
        private string rawdataPath;
        /// <summary>
        /// DateTime
        /// </summary>
        public DateTime Time
        {
            get
            {
                return time;
            }
            set
            {
                time = value;
            }
        }

        /// <summary>
        /// Time string
        /// </summary>
        public string TimeString
        {
            get
            {
                // Formats the time of day with fixed widths and drops the date: 9:05:03.007
                // becomes 09:05:03.007.
                return string.Format("{0}:{1}:{2}.{3}", time.Hour.ToString("D2"), time.Minute.ToString("D2"),
                time.Second.ToString("D2"), time.Millisecond.ToString("D3"));
            }
        }

        /// <summary>
        /// Trigger
        /// </summary>
        public string Trigger
        {
            get
            {
                return trigger;
            }
            set
            {
                trigger = value;
            }
        }

        /// <summary>
        /// Successful
        /// </summary>
        public string Successful
        {
            get
            {
                return successful;
            }
            set
            {
                successful = value;
            }
        }

        /// <summary>
        /// RawDataPath
        /// </summary>
        public string RawDataPath
        {
            get
            {
                return rawdataPath;
            }
            set
            {
                rawdataPath = value;
            }
        }

        /// <summary>
        /// Item的元素数量
        /// </summary>
        public int ItemCount
        {
            get
            {
                return m_lstItem.Count;
            }
        }

        /// <summary>
        /// 获取指定序号Item
        /// </summary>
        /// <param name="index">指定Item的序号(0开始)</param>
        /// <returns>指定Item</returns>
        public IItem GetItem(int index)
        {
            // The index is zero-based; List<T> throws ArgumentOutOfRangeException outside 0 to
            // ItemCount-1.
            return m_lstItem[index];
        }

        /// <summary>
        /// Item索引
        /// </summary>
        /// <param name="index">Item的序号(0开始)</param>
        /// <returns>Item索引</returns>
        public IItem this[int index]
        {
            get
            {
                return m_lstItem[index];
            }
            set
            {
                // Setting replaces the item at an existing index and cannot append one.
                m_lstItem[index] = value;
            }
        }

        /// <summary>
        /// 追加Item元素
        /// </summary>
        /// <param name="item">添加Item元素</param>
        public void AddItem(IItem item)
        {
            m_lstItem.Add(item);
        }

        /// <summary>
        /// 根据给定参数直接创建Item
        /// </summary>
        public void AddItem(ItemType type, string id, string command)
        {
            // Builds an Item from the parts and queues it at the end, like AddItem(IItem).
            IItem item = new Item(type, id, command);
            m_lstItem.Add(item);
        }

        /// <summary>
        /// 追加Item数组
        /// </summary>
        /// <param name="items">添加Item数组</param>
        public void AddItems(IItem[] items)
        {
            // Items keep their array order; List.AddRange throws ArgumentNullException when items
            // is null.
            m_lstItem.AddRange(items);
        }

        /// <summary>
        /// 获取Item元素在集合中的索引位置
        /// </summary>
        /// <param name="item">Item元素</param>
        /// <returns>Item元素在集合中的索引位置</returns>
        public int IndexOf(IItem item)
        {
            // Returns -1 when the item is absent; matching uses the item's Equals.
            return m_lstItem.IndexOf(item);
        }

        /// <summary>
        /// 删除Item元素
        /// </summary>
        /// <param name="item">Item元素</param>
        public void RemoveItem(IItem item)
        {
            // Removes only the first match and does nothing when the item is absent.
            m_lstItem.Remove(item);
        }

        /// <summary>
        /// 删除指定索引的Item <br/>
        /// </summary>
        /// <param name="index">Item元素索引(0开始)</param>
        public void RemoveAt(int index)
        {
            m_lstItem.RemoveAt(index);
        }

        /// <summary>
        /// 删除所有Item
        /// </summary>
        public void RemoveAllItem()
        {
            m_lstItem.Clear();
        }

        /// <summary>
        /// The order of this list is the order in which items are written under Rawdata.
        /// </summary>
        private List<IItem> m_lstItem = new List<IItem>();
                /// <summary>
        /// 构造传入参数. <c>time</c> , <paramref name="trigger"/> trigger.
        /// <paramref name="successful"/> success. . <paramref name="items"/> array.
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="trigger">触发动作或指令</param>
        /// <param name="successful">消息收发是否成功</param>
        /// <param name="items">IItem数组</param>
        public Unit(DateTime time, string trigger, string successful, IItem[] items)
        {
            Time = time;
            Trigger = trigger;
            Successful = successful;
            // Appends to the still-empty list, so the Unit starts with exactly the given items in
            // array order.
            AddItems(items);
        }
        public Unit(DateTime time, string trigger, string successful, string path)
        {
            // This constructor leaves the item list empty and records only the path for the
            // Rawdata element.
            Time = time;
            Trigger = trigger;
            Successful = successful;
            RawDataPath = path;
        }
        /// <summary>
        /// 构造传入参数. <c>time</c>, <paramref name="trigger"/>trigger.
        /// </summary>
        /// <param name="time">时间</param>
        /// <param name="trigger">触发动作或指令</param>
        public Unit(DateTime time, string trigger)
        {
            // Successful and RawDataPath stay null, and the item list starts empty.
            Time = time;
            Trigger = trigger;
        }


        /// <summary>
        /// 保存到XML文档
        /// </summary>
        /// <param name="nodeUnit">Unit结点</param>
        public void WriteToXml(XmlNode nodeUnit)
        {
            // A null node is ignored and nothing is written.
            if (nodeUnit == null)
            {
                return;
            }

            XmlAttribute attributeTime = nodeUnit.OwnerDocument.CreateAttribute("Time");
            XmlAttribute attributeTrigger = nodeUnit.OwnerDocument.CreateAttribute("Trigger");
            XmlAttribute attributeSuccess = nodeUnit.OwnerDocument.CreateAttribute("Successful");
            // Rawdata is always created, so a Unit with no items and no path still gets an empty
            // Rawdata element.
            XmlNode nodeRawdata = nodeUnit.OwnerDocument.CreateElement("Rawdata");
            nodeUnit.AppendChild(nodeRawdata);

            // Attribute values come from the property values at write time, not at construction.
            attributeTime.Value = TimeString;
            attributeTrigger.Value = Trigger;
            attributeSuccess.Value = Successful;

            nodeUnit.Attributes.Append(attributeTime);
            nodeUnit.Attributes.Append(attributeTrigger);
            nodeUnit.Attributes.Append(attributeSuccess);

            if (m_lstItem.Count > 0)
            {
                // Items are written in list order, and WriteItem picks each element name from the
                // item's type.
                foreach (Item item in m_lstItem)
                {
                    WriteItem(nodeRawdata, item);
                }
            }

            // An empty but non-null path still produces the attribute, with an empty value.
            if (rawdataPath != null)
            {
                XmlAttribute attributePath = nodeRawdata.OwnerDocument.CreateAttribute("ExternalLogFilePath");
                attributePath.Value = rawdataPath;
                nodeRawdata.Attributes.Append(attributePath);
            }
        }

        /// <summary>
        /// The typed element is attached to nodeRawdata before the item writes its own content into
        /// it.
        /// </summary>
        public void WriteItem(XmlNode nodeRawdata, Item item)
        {
            // The element name encodes the item type: ItemS for SOURCE, ItemT for TARGET and
            // ItemF for FILE. Other types are silently skipped.
            if (item.Type == ItemType.SOURCE)
            {
                XmlNode nodeItem = nodeRawdata.OwnerDocument.CreateElement("ItemS");
                nodeRawdata.AppendChild(nodeItem);
                item.WriteToXml(nodeItem);
            }
            else if (item.Type == ItemType.TARGET)
            {
                XmlNode nodeItem = nodeRawdata.OwnerDocument.CreateElement("ItemT");
                nodeRawdata.AppendChild(nodeItem);
                item.WriteToXml(nodeItem);
            }
            else if (item.Type == ItemType.FILE)
            {
                XmlNode nodeItem = nodeRawdata.OwnerDocument.CreateElement("ItemF");
                nodeRawdata.AppendChild(nodeItem);
                item.WriteToXml(nodeItem);
            }
        }
    }
}
