/*
 * Base class for the per-function writers. Add calls store a Unit, an attribute dictionary, an ECU
 * list, a single ECU and a parameter list, each replacing the earlier value of its kind. A
 * subclass builds its element path and passes the innermost node to WriteToXml. That node receives
 * the dictionary as attributes, then ECUInfo children, a ParameterList and last a Unit element.
 * Afterwards the dictionary and both lists are emptied, and because Add keeps the caller's objects
 * by reference, the caller sees them empty too.
 */
using System.Collections.Generic;
using System.Xml;

namespace VDS.LogComponent.LogStorage
{
    /// <summary>
    /// XMLWriter
    /// </summary>
    abstract class XMLWriter:IXMLWriter
    {
        //可能不需要String索引的集合类型。
        private Dictionary<string, string> dic;
        /// <summary>
        /// Must be set through Add before WriteToXml runs, because the Unit element is always
        /// written from it.
        /// </summary>
        private Unit unit;
        private List<ECUInfo> lstECUInfo;
        private List<Parameter> lstParameter;
        /// <summary>
        /// This is cleared once attached. A second WriteToXml on the same writer with an empty
        /// parameter list appends no ParameterList.
        /// </summary>
        private XmlNode parameterListNode;
        private ECUInfo ecuInfo;

        /// <summary>
        /// Constructor
        /// </summary>
        public XMLWriter()
        {
            // Collections start empty, so no attributes, ECUInfo or ParameterList are written
            // unless Add supplies them.
            dic = new Dictionary<string, string>();
            lstECUInfo = new List<ECUInfo>();
            lstParameter = new List<Parameter>();
            ecuInfo = null;
        }

        /// <summary>
        /// 增加一个Unit日志数据
        /// </summary>
        /// <param name="unit">日志数据对象</param>
        /// <returns>处理结果</returns>
        public int Add(Unit unit)
        {
            // Keeps the reference and replaces any Unit added earlier; always returns 0.
            this.unit = unit;
            return 0;
        }

        /// <summary>
        /// 增加一个Dictionary类型的值
        /// </summary>
        /// <param name="dic">Dictionary对象</param>
        /// <returns>处理结果</returns>
        public int Add(Dictionary<string, string> dic)
        {
            // The dictionary is held by reference and cleared after writing, so the caller's
            // dictionary ends up empty.
            this.dic = dic;
            return 0;
        }

        /// <summary>
        /// 增加一个ECUInfo
        /// </summary>
        /// <param name="ecuInfo">ECUInfo</param>
        /// <returns>处理结果</returns>
        public int Add(ECUInfo ecuInfo)
        {
            // Only one ECUInfo is held, and a later call overwrites it.
            this.ecuInfo = ecuInfo;
            return 0;
        }

        /// <summary>
        /// 增加ECUInfo
        /// </summary>
        /// <param name="lstECUInfo">ECUInfo列表</param>
        /// <returns>处理结果</returns>
        public int Add(List<ECUInfo> lstECUInfo)
        {
            // Replaces rather than merges: after Add(listA) and then Add(listB), only listB is
            // written.
            this.lstECUInfo = lstECUInfo;
            return 0;
        }

        /// <summary>
        /// 增加Parameters
        /// </summary>
        /// <param name="lstParameter">Parameter列表</param>
        /// <returns>处理结果</returns>
        public int Add(List<Parameter> lstParameter)
        {
            this.lstParameter = lstParameter;
            return 0;
        }

        /// <summary>
        /// 序列化到XML
        /// </summary>
        /// <param name="parentNode">XML父节点</param>
        public virtual void WriteToXml(XmlNode parentNode)
        {
            // A null parent writes nothing and leaves the stored data uncleared.
            if (parentNode == null)
            {
                return;
            }

            // Keys become attributes on parentNode itself, so {"Result":"OK"} on an Active node
            // gives Active Result="OK". Appending a name the node already carries replaces that
            // attribute.
            if (dic != null && dic.Count > 0)
            {
                foreach (string key in dic.Keys)
                {
                    XmlAttribute attribute = parentNode.OwnerDocument.CreateAttribute(key);
                    if (attribute != null)
                    {
                        attribute.Value = dic[key];
                        parentNode.Attributes.Append(attribute);
                    }
                }
            }

            // Adds one ECUInfo child per list entry, with ECUName and FamilyName attributes, in
            // list order.
            if (lstECUInfo != null && lstECUInfo.Count > 0)
            {
                foreach (ECUInfo entity in lstECUInfo)
                {
                    XmlNode ecuNode = parentNode.OwnerDocument.CreateElement("ECUInfo");
                    XmlAttribute nameAttr = parentNode.OwnerDocument.CreateAttribute("ECUName");
                    XmlAttribute familyAttr = parentNode.OwnerDocument.CreateAttribute("FamilyName");
                    if (nameAttr != null)
                    {
                        nameAttr.Value = entity.ECUName;
                        ecuNode.Attributes.Append(nameAttr);
                    }
                    if (familyAttr != null)
                    {
                        familyAttr.Value = entity.FamilyName;
                        ecuNode.Attributes.Append(familyAttr);
                    }
                    if (ecuNode != null)
                    {
                        parentNode.AppendChild(ecuNode);
                    }
                }
            }

            if (lstParameter != null && lstParameter.Count > 0)
            {
                // ParameterList is only built here and is attached further down, so it follows
                // every ECUInfo element.
                parameterListNode = parentNode.OwnerDocument.CreateElement("ParameterList");
                foreach (Parameter entity in lstParameter)
                {
                    XmlNode parameterNode = parentNode.OwnerDocument.CreateElement("Parameter");
                    XmlAttribute nameAttr = parentNode.OwnerDocument.CreateAttribute("Name");
                    XmlAttribute showNameAttr = parentNode.OwnerDocument.CreateAttribute("ShowName");
                    if (nameAttr != null)
                    {
                        nameAttr.Value = entity.Name;
                        parameterNode.Attributes.Append(nameAttr);
                    }
                    if (showNameAttr != null)
                    {
                        showNameAttr.Value = entity.ShowName;
                        parameterNode.Attributes.Append(showNameAttr);
                    }
                    if (parameterNode != null)
                    {
                        parameterListNode.AppendChild(parameterNode);
                    }
                }
            }

            // The single ECUInfo from Add(ECUInfo) is appended after the list entries.
            if (ecuInfo != null)
            {
                XmlNode ecuNode = parentNode.OwnerDocument.CreateElement("ECUInfo");
                XmlAttribute nameAttr = parentNode.OwnerDocument.CreateAttribute("ECUName");
                XmlAttribute familyAttr = parentNode.OwnerDocument.CreateAttribute("FamilyName");
                if (nameAttr != null)
                {
                    nameAttr.Value = ecuInfo.ECUName;
                    ecuNode.Attributes.Append(nameAttr);
                }
                if (familyAttr != null)
                {
                    familyAttr.Value = ecuInfo.FamilyName;
                    ecuNode.Attributes.Append(familyAttr);
                }
                if (ecuNode != null)
                {
                    parentNode.AppendChild(ecuNode);
                }
            }

            // Empties the stored collections, so writing the same writer again repeats only the
            // single ECUInfo and the Unit.
            if (dic != null)
            {
                dic.Clear();
            }
            if (lstECUInfo != null)
            {
                lstECUInfo.Clear();
            }
            if (lstParameter != null)
            {
                lstParameter.Clear();
            }

            // The Unit element always comes last under parentNode and is filled by
            // Unit.WriteToXml.
            XmlNode unitNode = parentNode.OwnerDocument.CreateElement("Unit");
            if (parameterListNode != null)
            {
                parentNode.AppendChild(parameterListNode);
                parameterListNode = null;
            }
            parentNode.AppendChild(unitNode);
            unit.WriteToXml(unitNode);
        }
    }
}
