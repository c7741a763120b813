/*
 * Static helpers that move data between XML and other forms: files, strings, XPath-addressed nodes
 * and attributes, string dictionaries, and plain objects read and written through reflection. Path
 * helpers join string segments with "//" into one XPath, and WriteAttrbValue also builds any
 * missing levels from simple [@name='value'] predicates before it sets the attribute. Object
 * mapping writes properties as attributes or child elements and reads them back by matching names
 * while ignoring case, recursing into nested classes and List<T> properties; CopyObject applies
 * the same rules from one object to another. Dictionary helpers flatten one element's attributes
 * and first-level child text into string pairs, and turn pairs back into elements or attributes.
 * Schema validation reports its last error through a static field that every caller shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.XPath;

using System.IO;
using System.Reflection;

using SYMELOR.Support.Utilty.Data;

namespace SYMELOR.Support.Utilty.Xml
{
    /// <summary>
    /// Apart from ErrString and WarningList, every member is static. Those two are instance
    /// properties over static fields, so reading them needs an instance even though every instance
    /// returns the same shared values.
    /// </summary>
    public class Xml
    {
        /// <summary>
        /// 删除指定节点
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <param name="PathElements"></param>
        public static void DelXmlNode(XmlDocument xmlfile, string[] PathElements)
        {
            // Joins the segments with "//", which is a descendant step, so each segment may match
            // at any depth below the previous one. Example: {"Root", "Item"} gives "Root//Item",
            // which matches Item elements anywhere under the Root document element.
            // SelectSingleNode takes the first match in document order. When nothing matches,
            // xmlToDel is null and the removal throws NullReferenceException.
            string onexml = "";
            for (int i = 0; i <= PathElements.Length - 1; i++)
            {
                onexml = onexml + PathElements[i];
                // No separator is added after the last segment, so a one-element array yields just
                // that segment.
                if (i != PathElements.Length - 1)
                {
                    onexml = onexml + @"//";
                }
            }
            //获取要删除的节点
            XmlNode xmlToDel = xmlfile.SelectSingleNode(onexml);
            //删除节点
            xmlToDel.ParentNode.RemoveChild(xmlToDel);
        }

        /// <summary>
        /// 获取属性值
        /// </summary>
        /// <param name="xmlfile"></param>
        /// <param name="PathElements"></param>
        /// <param name="AttrbName"></param>
        /// <returns></returns>
        public static string GetAttrbValue(XmlDocument xmlfile, string[] PathElements, string AttrbName)
        {
            // Builds the same "//"-joined expression as DelXmlNode.
            string onexml = "";
            for (int i = 0; i <= PathElements.Length - 1; i++)
            {
                onexml = onexml + PathElements[i];
                if (i != PathElements.Length - 1)
                {
                    onexml = onexml + @"//";
                }
            }
            // Reads only the first matching node. Throws NullReferenceException when no node
            // matches or when that node lacks the attribute, because Attributes[AttrbName] is then
            // null.
            return xmlfile.SelectSingleNode(onexml).Attributes[AttrbName].Value;
        }

        /// <summary>
        /// 获取指定节点属性的多个值,如果有多个节点,则有多个属性返回。
        /// </summary>
        /// <param name="xmlfile">XML DOC</param>
        /// <param name="PathElements">XPATH</param>
        /// <param name="AttrbName">属性名称</param>
        /// <returns>属性值</returns>
        public static string[] GetAttrbValues(XmlDocument xmlfile, string[] PathElements, string AttrbName)
        {
            // Builds the same "//"-joined expression as DelXmlNode.
            string onexml = "";
            for (int i = 0; i <= PathElements.Length - 1; i++)
            {
                onexml = onexml + PathElements[i];
                if (i != PathElements.Length - 1)
                {
                    onexml = onexml + @"//";
                }
            }
            // SelectNodes returns every match in document order, so the result array follows
            // document order and is empty when nothing matches.
            XmlNodeList nodes = xmlfile.SelectNodes(onexml);
            string[] retv = new string[nodes.Count];
            int j = 0;

            foreach (XmlNode n in nodes)
            {
                // Each matched node must carry the attribute. A single node without it makes
                // Attributes[AttrbName] null, and the call throws without returning a partial
                // result.
                retv[j] = n.Attributes[AttrbName].Value;
                j++;
            }
            return retv;
        }

        /// <summary>
        /// 读取XML文件并转换成XmlDocOBject
        /// </summary>
        /// <param name="XmlFilePath">XML文件相对路径</param>
        /// <returns>XmlDocument object</returns>
        public static XmlDocument GetXml(string XmlFilePath)
        {
            XmlDocument xmldoc = new XmlDocument();
            // With no resolver, external DTDs and entities that the file references are not
            // fetched while it loads.
            xmldoc.XmlResolver = null;
            // Malformed XML throws XmlException and an unreadable path throws; nothing is caught
            // here.
            xmldoc.Load(XmlFilePath);
            return xmldoc;
        }

        /// <summary>
        /// 创建新的XML DoM
        /// </summary>
        /// <param name="root">根节点名称</param>
        /// <returns>XmlDocument Object</returns>
        public static XmlDocument NewBlkXml(string root)
        {
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldecl;
            // The declaration names GB2312, and XmlDocument.Save(string) writes the file in the
            // encoding that its declaration names. A document built here and saved through SaveXml
            // is therefore written as GB2312.
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "GB2312", null);
            xmldoc.AppendChild(xmldecl);

            XmlNode rootnode;
            // The root element is appended after the declaration. XmlDocument allows only one
            // document element, so all further content must go under this node.
            rootnode = xmldoc.CreateElement(root);
            xmldoc.AppendChild(rootnode);
            return xmldoc;
        }

        /// <summary>
        /// 保存XmlDocument Doc Object
        /// </summary>
        /// <param name="xmlfile">XmlDocument Doc Object</param>
        /// <param name="XmlFilePath">XML文件保存路径</param>
        public static void SaveXml(XmlDocument xmlfile, string XmlFilePath)
        {
            // Overwrites any existing file at the path.
            xmlfile.Save(XmlFilePath);
        }

        /// <summary>
        ///写属性值
        /// </summary>
        /// <param name="xmlfile">XmlDocument Doc Object</param>
        /// <param name="PathElements">XPATH</param>
        /// <param name="AttrbName">属性名称</param>
        /// <param name="AttrbValue">属性值</param>
        public static void WriteAttrbValue(XmlDocument xmlfile, string[] PathElements, string AttrbName, string AttrbValue)
        {
            int i;

            // levelXPaths[i] is the "//"-joined prefix up to segment i. Example: {"Config",
            // "Item[@name='a']"} gives levelXPaths[0] = "Config" and levelXPaths[1] =
            // "Config//Item[@name='a']"; the last entry addresses the node that is written.
            // PathElements must not be empty, or indexing [0] throws.
            string[] levelXPaths = new string[PathElements.Length];
            levelXPaths[0] = PathElements[0];

            for (i = 1; i <= PathElements.Length - 1; i++)
            {
                levelXPaths[i] = levelXPaths[i - 1] + @"//" + PathElements[i];
            }

            // These three arrays split each segment into an element name, a predicate attribute
            // name and a predicate value. A missing element can then be created in a form that its
            // own predicate will later match.
            string[] OnePath = new string[PathElements.Length];

            string[] OneAttrbName = new string[PathElements.Length];
            string[] OneAttrbValue = new string[PathElements.Length];


            i = 0;
            while (i <= PathElements.Length - 1)
            {
                try
                {
                    // The name is the text before "[". With no "[", IndexOf gives -1 and
                    // Substring(0, -1) throws, so the catch falls back to the whole segment.
                    OnePath[i] = PathElements[i].Substring(0, PathElements[i].IndexOf("["));
                }
                catch
                {
                    OnePath[i] = PathElements[i];
                }
                try
                {
                    // The attribute name lies between "@" and "=". For "Item[@name='a']", "@" is
                    // at 5 and "=" at 10, giving Substring(6, 4) = "name". A segment with neither
                    // character gives a length of -1, which throws, and the name becomes "".
                    OneAttrbName[i] = PathElements[i].Substring(PathElements[i].IndexOf("@") + 1, PathElements[i].IndexOf("=") - PathElements[i].IndexOf("@") - 1);
                }
                catch
                {
                    OneAttrbName[i] = "";
                }
                try
                {
                    // The value lies between the first and last single quote. Quotes at 11 and 13
                    // give Substring(12, 1) = "a". Only single-quoted predicates are read; with no
                    // quote the length is -1 and the value becomes "".
                    OneAttrbValue[i] = PathElements[i].Substring(PathElements[i].IndexOf("'") + 1, PathElements[i].LastIndexOf("'") - PathElements[i].IndexOf("'") - 1);
                }
                catch
                {
                    OneAttrbValue[i] = "";
                }

                i++;
            }


            // Index 0 of these arrays is never filled, because the loop below starts at 1.
            XmlElement[] OneElement = new XmlElement[PathElements.Length];
            XmlAttribute[] OneAttribute = new XmlAttribute[PathElements.Length];

            // The loop starts at 1, so the first segment is never created and must already match;
            // otherwise the parent lookup for level 1 returns null and AppendChild throws. Levels
            // are visited in order, so each level's parent either already existed or was appended
            // on the previous pass.
            for (i = 1; i <= PathElements.Length - 1; i++)
            {
                // Because each prefix uses "//", a matching element at any depth counts as
                // present, and nothing is created for that level.
                if (xmlfile.SelectSingleNode(levelXPaths[i]) == null)
                {
                    OneElement[i] = xmlfile.CreateElement(OnePath[i]);
                    // The new element gets the predicate's attribute and value, so its own
                    // levelXPaths entry now selects it. Only the single @name='value' form is
                    // rebuilt on the created element.
                    if (OneAttrbName[i] != "")
                    {
                        OneAttribute[i] = xmlfile.CreateAttribute(OneAttrbName[i]);
                        OneElement[i].Attributes.Append(OneAttribute[i]);
                        OneElement[i].Attributes[OneAttrbName[i]].Value = OneAttrbValue[i];
                    }
                    // Appends under the first node that the previous prefix matches.
                    xmlfile.SelectSingleNode(levelXPaths[i - 1]).AppendChild(OneElement[i]);

                }
            }
            // The full path is evaluated again after the creation pass, so this finds either the
            // node that already existed or the one just built.
            XmlNode xmlToEdit = xmlfile.SelectSingleNode(levelXPaths[PathElements.Length - 1]);
            XmlAttribute[] NewAttribute = new XmlAttribute[1];
            // The attribute is created only when it is absent; an existing attribute keeps its
            // position and only its value changes.
            if (xmlToEdit.Attributes[AttrbName] == null)
            {
                NewAttribute[0] = xmlfile.CreateAttribute(AttrbName);
                xmlToEdit.Attributes.Append(NewAttribute[0]);
            }
            xmlToEdit.Attributes[AttrbName].Value = AttrbValue;

        }

        /// <summary>
        /// 写入元素内容值
        /// </summary>
        /// <param name="xmlfile">XmlDocument Doc Object</param>
        /// <param name="Attrb1Value"></param>
        /// <param name="Attrb2Value"></param>
        public static void WriteElement(System.Xml.XmlWriter xmlfile, string Attrb1Value, string Attrb2Value)
        {
            // Writes one self-contained Message element. The writer must be at a point where an
            // element is allowed, such as inside an open parent, and the caller still owns
            // flushing and closing it.
            xmlfile.WriteStartElement("Message");

            xmlfile.WriteAttributeString("Request", Attrb1Value);
            
            xmlfile.WriteAttributeString("Response", Attrb2Value);

            // MatchType and ResponseStatus are fixed, so each call yields <Message Request="…"
            // Response="…" MatchType="Contain" ResponseStatus="Positive" />.
            xmlfile.WriteAttributeString("MatchType", "Contain");
            xmlfile.WriteAttributeString("ResponseStatus", "Positive");

            xmlfile.WriteEndElement();
        }

        /// <summary>
        /// 使用一个Xsd预结构文件验证xml文件是否符合该xsd结构逻辑
        /// </summary>
        /// <param name="xmlPath">Xml文件</param>
        /// <param name="xsdPath">Xsd文件</param>
        /// <returns>true成功 false验证失败</returns>
        public static bool CheckXmlValidate(string xmlPath, string xsdPath) //验证合法性
        {
            bool isValidated;
            // A missing schema file returns false below, before any reading, and leaves
            // m_ErrString as it was. A schema that fails to load throws from Schemas.Add, which
            // sits outside the try.
            XmlReaderSettings settings = new XmlReaderSettings();

            //如果验证文件不存在则无法验证(返回验证失败)
            if (!File.Exists(xsdPath)) return false;


            //读xsd文件
            settings.Schemas.Add(null, xsdPath);//也可以添加严整的此对象，XmlSchema,而不是直接这个XSD文件的路径．．
            // Schema validation runs as the reader advances. Because a handler is attached,
            // problems are raised through the handler instead of being thrown.
            settings.ValidationType = ValidationType.Schema;
            // With warnings reported, warnings reach the same handler. The handler does not check
            // severity, so a warning also makes the result false.
            settings.ValidationFlags = XmlSchemaValidationFlags.ReportValidationWarnings;

            isValidated = true;
            // The lambda captures the local isValidated and writes the message to the static
            // m_ErrString, so ErrString shows the last message from any caller.
            settings.ValidationEventHandler += ((object sender, ValidationEventArgs e) =>
                {
                    m_ErrString = e.Message;
                    isValidated = false;
                });


            // 创建一个XMLReader，读取并验证xml文件
            using (XmlReader xmlReader = XmlReader.Create(xmlPath, settings))
            {
                try
                {
                    // The flag is checked after every Read, so validation stops at the first
                    // reported problem. Returning inside the using block still disposes the
                    // reader.
                    while (xmlReader.Read())
                    {
                        if (isValidated == false)
                        {
                            return isValidated;
                        }
                    }
                }
                catch (XmlException error)
                {
                    // A malformed document records its message and is reported as not valid.
                    m_ErrString = error.Message;
                    isValidated = false;
                }
            }


            // Reached when the whole document reads without a reported problem, or after an
            // XmlException. A true result leaves m_ErrString holding any message from an earlier
            // call, because the field is not cleared here.
            return isValidated;
        }
        /// <summary>
        /// Static, so one value is shared by all threads and all callers of CheckXmlValidate.
        /// </summary>
        private static string m_ErrString = string.Empty;
        private static List<string> m_WarningList = new List<string>();
        /// <summary>
        /// Instance property over the static field, so each instance returns the same last message.
        /// </summary>
        public string ErrString
        {
            get { return m_ErrString; }
        }
        public List<string> WarningList
        {
            get { return m_WarningList; }
        }

        /// <summary>
        /// 通过xmlnode获取您在其的Xmldocument
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        public static XmlDocument GetXmlDocument(XmlNode xmlNode)
        {
            XmlDocument xmlDocument = xmlNode.OwnerDocument;
            // Starts from the node's owner document, so a detached node still finds it, then walks
            // up through the parents until it reaches the document. The document itself has no
            // owner and returns null.
            for (; xmlNode.ParentNode != null; xmlNode = xmlNode.ParentNode)
            {
                if (xmlNode.ParentNode is XmlDocument)
                {
                    xmlDocument = xmlNode.ParentNode as XmlDocument;
                    break;
                }
            }
            return xmlDocument;
        }

        /// <summary>
        /// 获取xml结点的值
        /// </summary>
        /// <param name="xmlString">xml字符串</param>
        /// <param name="nodeName">结点名</param>
        /// <returns>结点的值</returns>
        public static string FindXmlNodeValue(string xmlString, string nodeName)
        {
            // Here XmlDataDocument serves only as a parsed document; no DataSet is attached.
            // External resources are not fetched because the resolver is null.
            XmlDataDocument xmlDoc = new XmlDataDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlString);
            XmlNode node = xmlDoc.DocumentElement.SelectSingleNode("/*/" + nodeName);
            // When the name as given matches nothing, the lookup is retried once with
            // nodeName.FirstLowCase(). A node that is still not found is passed on as null, and
            // GetXmlNodeTextValue returns "".
            if (node == null)
                node = xmlDoc.DocumentElement.SelectSingleNode("/*/" + nodeName.FirstLowCase());
            // Only the first direct text child of the node is returned.
            return GetXmlNodeTextValue(node);
        }

        /// <summary>
        /// 获取xml结点的值
        /// </summary>
        /// <param name="parentXmlNode">父结点</param>
        /// <param name="nodeName">结点名</param>
        /// <returns>结点的值</returns>
        public static string FindXmlNodeValue(XmlNode parentXmlNode, string nodeName)
        {
            // The lookup is relative to parentXmlNode, so nodeName is an XPath from that node; a
            // bare name means a direct child.
            XmlNode node = parentXmlNode.SelectSingleNode(nodeName);
            if (node == null)
                node = parentXmlNode.SelectSingleNode(nodeName.FirstLowCase());
            // Returns "" for a missing node or for a node without a text child.
            return GetXmlNodeTextValue(node);
        }

        /// <summary>
        /// 获取xml结点属性的值
        /// </summary>
        /// <param name="xmlString">xml字符串</param>
        /// <param name="nodeName">结点名</param>
        /// <param name="attributeName">结点属性名</param>
        /// <returns>结点属性的值</returns>
        public static string FindXmlNodeValue(string xmlString, string nodeName, string attributeName)
        {
            // Uses the same parse settings as the two-argument string overload.
            XmlDataDocument xmlDoc = new XmlDataDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.LoadXml(xmlString);
            return FindXmlNodeValue(xmlDoc.DocumentElement, nodeName, attributeName);
        }

        /// <summary>
        /// 获取xml结点属性的值
        /// </summary>
        /// <param name="parentXmlNode">父结点</param>
        /// <param name="nodeName">结点名</param>
        /// <param name="attributeName">结点属性名</param>
        /// <returns>结点属性的值</returns>
        public static string FindXmlNodeValue(XmlNode parentXmlNode, string nodeName, string attributeName)
        {
            // Uses the same parent-relative lookup as the two-argument overload. If neither name
            // matches, node is null and GetXmlValue throws.
            XmlNode node = parentXmlNode.SelectSingleNode(nodeName);
            if (node == null)
                node = parentXmlNode.SelectSingleNode(nodeName.FirstLowCase());

            // GetXmlValue first looks for an attribute named attributeName on the found node, then
            // for a child element of that name.
            return GetXmlValue(node, attributeName);
        }

        /// <summary>
        /// 拷贝对象
        /// </summary>
        /// <param name="source">拷贝的来源</param>
        /// <param name="target">拷贝的目标</param>
        public static void CopyObject(object source, object target)
        {
            // Both objects must be non-null. Every source property is compared with every target
            // property by name, ignoring case through ToUpper, so a source property Name fills a
            // target property NAME, and each target whose name matches receives the value.
            Type sourceType = source.GetType();
            Type targetType = target.GetType();
            PropertyInfo[] sourceProps = sourceType.GetProperties();
            PropertyInfo[] targetProps = targetType.GetProperties();


            foreach (PropertyInfo sourceProp in sourceProps)
            {
                foreach (PropertyInfo targetProp in targetProps)
                {
                    // Read-only target properties are skipped.
                    if (!targetProp.CanWrite) continue;

                    if (sourceProp.Name.ToUpper() == targetProp.Name.ToUpper())
                    {
                        // Branch order matters: List<T> is tested before the general class test
                        // because List<T> is itself a class and would otherwise be filled property
                        // by property.
                        if (targetProp.PropertyType.IsGenericType && targetProp.PropertyType.GetGenericTypeDefinition().Equals(typeof(List<>)))
                        {
                            //以处理List
                            object expertCollection = null;
                            ConstructorInfo[] CtorList = targetProp.PropertyType.GetConstructors();
                            foreach (ConstructorInfo ci in CtorList)
                            {
                                // A type has at most one parameterless constructor, so this body
                                // runs at most once. The target always gets a fresh list; any list
                                // it already held is replaced rather than appended to.
                                if (ci.GetParameters().Length == 0)
                                {
                                    expertCollection = ci.Invoke(null);
                                    targetProp.SetValue(target, expertCollection, null);
                                }
                            }

                            object sourceItemValue = sourceProp.GetValue(source, null);

                            // Throws when the source list is null. ToArray is found by name, and
                            // its items are read as objects, so lists of value types work too.
                            MethodInfo[] methodInfos = sourceItemValue.GetType().GetMethods();
                            // For a List<T> source this finds its single public ToArray, so the
                            // copy is a snapshot of the source list at this moment.
                            foreach (MethodInfo methodInfo in methodInfos)
                            {
                                if (methodInfo.Name == "ToArray")
                                {
                                    object[] itemArray = ToObjectArray(methodInfo.Invoke(sourceItemValue, null));
                                    // A null or empty array leaves the new, empty target list in
                                    // place.
                                    if (itemArray == null)
                                        continue;
                                    if (itemArray.Length == 0)
                                        continue;

                                    foreach (object sourceItem in itemArray)
                                    {
                                        // A value-type item is converted to the element type. Any
                                        // other item is built as a new element-type instance and
                                        // filled property by property. Items are copied member by
                                        // member, not shared with the source list.
                                        bool isValueItem = sourceItem.GetType().IsValueType;
                                        object targetValue = isValueItem ? Data.DataTypes.ObjectToValue(targetProp.PropertyType.GetGenericArguments()[0], sourceItem) : Data.DataTypes.GetObject(targetProp.PropertyType.GetGenericArguments()[0]);
                                        if (!isValueItem)
                                            CopyObject(sourceItem, targetValue);

                                        // Add is resolved for the element type and invoked on the
                                        // new list once per item, so the copied items keep the
                                        // source order.
                                        MethodInfo miAdd = targetProp.PropertyType.GetMethod("Add", new[] { targetProp.PropertyType.GetGenericArguments()[0] });
                                        miAdd.Invoke(expertCollection, new[] { targetValue });
                                    }
                                }
                            }
                        }
                        else if (targetProp.PropertyType.IsClass && targetProp.PropertyType.IsEnum == false && !targetProp.PropertyType.Equals(typeof(string)))
                        {
                            //当是类时
                            ConstructorInfo[] CtorList = targetProp.PropertyType.GetConstructors();
                            foreach (ConstructorInfo ci in CtorList)
                            {
                                if (ci.GetParameters().Length == 0)
                                {
                                    object targetTypeValue = ci.Invoke(null);

                                    targetProp.SetValue(target, targetTypeValue, null);
                                    // The new object is assigned before it is filled, so the
                                    // target holds the same instance that the recursion populates.
                                    CopyObject(sourceProp.GetValue(source, null), targetTypeValue);
                                }
                            }
                        }
                        else
                        {
                            // Value types, enums and strings go through DataTypes.ObjectToValue
                            // with the target property's type, and the source value is passed as
                            // read.
                            targetProp.SetValue(target, Support.Utilty.Data.DataTypes.ObjectToValue(targetProp.PropertyType, sourceProp.GetValue(source, null)), null);
                        }
                    }
                }
            }
        }

        private static object[] ToObjectArray(object value)
        {
            // Returns null for any value that is not enumerable; otherwise each item is boxed into
            // an object array. Example: int[] {1, 2} becomes object[] {1, 2}.
            System.Collections.IEnumerable items = value as System.Collections.IEnumerable;
            return items == null ? null : items.Cast<object>().ToArray();
        }

        /// <summary>
        /// 拷贝XML
        /// </summary>
        /// <param name="sourceNode">拷贝的来源</param>
        /// <param name="targetNode">拷贝的目标</param>
        public static void CopyXmlNode(XmlNode sourceNode, XmlNode targetNode)
        {
            // Attributes are copied only when the target is an element. SetAttribute overwrites a
            // target attribute of the same name, so source values win.
            if (targetNode is XmlElement && sourceNode.Attributes != null)
            {
                foreach (XmlAttribute attribute in sourceNode.Attributes)
                {
                    (targetNode as XmlElement).SetAttribute(attribute.Name, attribute.Value);
                }
            }

            // Only direct children are iterated here; deeper levels are handled by the recursive
            // call on each new element.
            foreach (XmlNode childNode in sourceNode.ChildNodes)
            {
                // Comments are skipped by node name, which is "#comment" for every XmlComment.
                if(childNode.Name == "#comment")
                    continue;

                // Text nodes are copied as new text in the target's document. The target must
                // belong to a document: an XmlDocument used as the target has no OwnerDocument, so
                // the call would throw.
                if (childNode is XmlText)
                {
                    XmlText xmlText=targetNode.OwnerDocument.CreateTextNode((childNode as XmlText).Value);
                    targetNode.AppendChild(xmlText);
                }
                else
                {
                    // Every other child becomes an element named by EncodeName of its Name. A
                    // CDATA section, whose name is "#cdata-section", becomes an element named
                    // "_x0023_cdata-section" because "#" is not allowed in names. Namespaces are
                    // not carried over.
                    XmlElement xmlElement = targetNode.OwnerDocument.CreateElement(XmlConvert.EncodeName(childNode.Name));
                    // The new element is filled before it is appended, so the subtree is complete
                    // when it joins the target.
                    CopyXmlNode(childNode, xmlElement);

                    targetNode.AppendChild(xmlElement);
                }
            }
        }



        /// <summary>
        /// 拷贝xml文档到对象
        /// </summary>
        /// <param name="xmlString">xml字符串</param>
        /// <param name="target">目标对象</param>
        public static void CopyXmlToObject(string xmlString, object target)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // Parsing uses no resolver, and malformed input throws XmlException before the target
            // is touched.
            xmlDocument.LoadXml(xmlString);
            CopyXmlDocumentToObject(xmlDocument, target);
        }

        /// <summary>
        /// 拷贝xml文档到对象
        /// </summary>
        /// <param name="xmlDocument">xml文档</param>
        /// <param name="target">目标对象</param>
        public static void CopyXmlDocumentToObject(XmlDocument xmlDocument, object target)
        {
            XmlElement xmlElement = xmlDocument.DocumentElement;
            // The root element's own name is not matched to anything; only its attributes and
            // children are mapped onto the target's properties.
            CopyXmlElementToObject(xmlElement, target);
        }

        /// <summary>
        /// 拷贝xml元素到对象
        /// </summary>
        /// <param name="xmlElement">xml元素</param>
        /// <param name="target">目标对象</param>
        public static void CopyXmlElementToObject(XmlNode xmlElement, object target)
        {
            // target must be non-null because it is used before the null check on xmlElement. The
            // node must also have a non-null Attributes collection, which rules out text nodes.
            Type targetType = target.GetType();
            PropertyInfo[] targetProps = targetType.GetProperties();

            #region 通过节点赋值    

            // A null node or a comment leaves the target unchanged.
            if (xmlElement == null) return;
            if (xmlElement.Name == "#comment") return;


            //根节点的属性赋值

            foreach (XmlAttribute sorceAttr in xmlElement.Attributes)
            {
                // Attribute names are matched to property names ignoring case. The break stops at
                // the first writable match, so each attribute fills only one property.
                foreach (PropertyInfo targetProp in targetProps)
                {
                    if (!targetProp.CanWrite) continue;
                    if (sorceAttr.Name.ToUpper() != targetProp.Name.ToUpper()) continue;

                    // Attribute text is converted to the property type through
                    // DataTypes.ObjectToValue. Attributes are applied before child elements, so a
                    // child element with the same name overwrites the value set here.
                    targetProp.SetValue(target, Support.Utilty.Data.DataTypes.ObjectToValue(targetProp.PropertyType, sorceAttr.Value), null);
                    break;
                }
            }

            //遍历子节点
            foreach (XmlNode sorceNode in xmlElement.ChildNodes)
            {
                if(sorceNode.Name=="#comment")
                    continue;

                // This loop has no break, so every writable property whose name matches this
                // child, ignoring case, is filled from it.
                foreach (PropertyInfo targetProp in targetProps)
                {
                    if (!targetProp.CanWrite) continue;

                    if (sorceNode.Name.ToUpper() != targetProp.Name.ToUpper()) continue;


                    // List<T> is tested before the general class case, for the same reason as in
                    // CopyObject.
                    if (targetProp.PropertyType.IsGenericType && targetProp.PropertyType.GetGenericTypeDefinition().Equals(typeof(List<>)))
                    {
                        //以处理List
                        object expertCollection = null;
                        ConstructorInfo[] CtorList = targetProp.PropertyType.GetConstructors();
                        foreach (ConstructorInfo ci in CtorList)
                        {
                            // A new list is created for each matching child element, so two
                            // sibling elements that both carry the list's name leave only the
                            // later one's items.
                            if (ci.GetParameters().Length == 0)
                            {
                                expertCollection = ci.Invoke(null);
                                targetProp.SetValue(target, expertCollection, null);
                                break;
                            }
                        }

                        // Each non-comment child becomes one item, whatever its element name.
                        // Example: <Items><Item Id="1"/><Item Id="2"/></Items> gives a list of two
                        // new items filled from those attributes. A text child here has no
                        // Attributes collection, so the recursive call throws.
                        foreach (XmlNode item in sorceNode.ChildNodes)//对象数组
                        {
                            if(item.Name== "#comment") continue;
                            // Each item is built with DataTypes.GetObject for the element type and
                            // filled before Add.
                            object targetValue = Data.DataTypes.GetObject(targetProp.PropertyType.GetGenericArguments()[0]);
                            CopyXmlElementToObject(item, targetValue);

                            MethodInfo miAdd = targetProp.PropertyType.GetMethod("Add", new[] { targetProp.PropertyType.GetGenericArguments()[0] });
                            miAdd.Invoke(expertCollection, new[] { targetValue });
                        }
                    }
                    else if (targetProp.PropertyType.IsClass && targetProp.PropertyType.IsEnum == false && !targetProp.PropertyType.Equals(typeof(string)))
                    {
                        //当是类时
                        //属性内再嵌套属性
                        ConstructorInfo[] CtorList = targetProp.PropertyType.GetConstructors();
                        foreach (ConstructorInfo ci in CtorList)
                        {
                            // This loop has no break, but a type has only one parameterless
                            // constructor, so the body runs at most once. Without such a
                            // constructor, the property stays as it was.
                            if (ci.GetParameters().Length == 0)
                            {
                                object targetTypeValue = ci.Invoke(null);
                                targetProp.SetValue(target, targetTypeValue, null);
                                CopyXmlElementToObject(sorceNode, targetTypeValue);
                            }
                        }
                    }
                    else
                    {
                        //否则 按可赋值型 对象赋值
                        foreach (XmlNode item in sorceNode.ChildNodes)
                        {
                            if (item.Name == "#comment") continue;
                            targetProp.SetValue(target, Support.Utilty.Data.DataTypes.ObjectToValue(targetProp.PropertyType, item.Value), null);
                            break;
                        }
                    }
                }
            }
            #endregion
            return;

        }

        /// <summary>
        /// 复制xml字符串到字典
        /// </summary>
        /// <param name="xmlString">xml字符串</param>
        /// <param name="dicTarget">目标字典</param>
        public static void CopyXmlStringToDictionary(string xmlString, Dictionary<string, string> dicTarget)
        {
            // Null filters mean every attribute and child is copied.
            CopyXmlStringToDictionary(xmlString, dicTarget, null, null);
        }

        /// <summary>
        /// 复制xml字符串到字典
        /// </summary>
        /// <param name="xmlString">xml字符串</param>
        /// <param name="dicTarget">目标字典</param>
        /// <param name="attributesNames">属性名列表</param>
        /// <param name="excludeAttributesNames">排除属性名列表</param>
        public static void CopyXmlStringToDictionary(string xmlString, Dictionary<string, string> dicTarget, List<string> attributesNames, string[] excludeAttributesNames)
        {
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;
            // Malformed input throws XmlException, and dicTarget is left untouched.
            xmlDocument.LoadXml(xmlString);
            CopyXmlElementToDictionary(xmlDocument.DocumentElement, dicTarget, attributesNames, excludeAttributesNames);
        }

        /// <summary>
        /// 复制xml元素到字典
        /// </summary>
        /// <param name="xmlElement">xml元素</param>
        /// <param name="dicTarget">目标字典</param>
        public static void CopyXmlElementToDictionary(XmlNode xmlElement, Dictionary<string, string> dicTarget)
        {
            CopyXmlElementToDictionary(xmlElement, dicTarget, null, null);
        }

        /// <summary>
        /// 复制xml元素到字典
        /// </summary>
        /// <param name="xmlElement">xml元素</param>
        /// <param name="dicTarget">目标字典</param>
        /// <param name="attributesNames">属性名列表</param>
        /// <param name="excludeAttributesNames">排除属性名列表</param>
        public static void CopyXmlElementToDictionary(XmlNode xmlElement, Dictionary<string, string> dicTarget, List<string> attributesNames, string[] excludeAttributesNames)
        {
            // emptyValue defaults to false, so childless elements are not added.
            CopyXmlElementToDictionary(xmlElement, dicTarget, attributesNames, excludeAttributesNames, false);
        }

        /// <summary>
        /// 复制xml元素到字典
        /// </summary>
        /// <param name="xmlElement">xml元素</param>
        /// <param name="dicTarget">目标字典</param>
        /// <param name="attributesNames">属性名列表</param>
        /// <param name="excludeAttributesNames">排除属性名列表</param>
        public static void CopyXmlElementToDictionary(XmlNode xmlElement, Dictionary<string, string> dicTarget, List<string> attributesNames, string[] excludeAttributesNames,bool emptyValue)
        {
            // Attributes go in first, then children, under their plain names. dicTarget.Add throws
            // ArgumentException on a duplicate key, so an attribute and a child with the same
            // name, repeated child elements, or a key already in dicTarget stop the copy partway
            // through.
            foreach (XmlAttribute attribute in xmlElement.Attributes)
            {
                // Filters are case-sensitive. The include list applies only when it has entries,
                // and the exclude list is checked after it, so a name in both lists is excluded.
                if (attributesNames != null && attributesNames.Count > 0 && !attributesNames.Contains(attribute.Name)) continue;
                if (excludeAttributesNames != null && excludeAttributesNames.Length > 0 && excludeAttributesNames.Contains(attribute.Name)) continue;

                dicTarget.Add(attribute.Name, DataTypes.objectToText(attribute.Value));
            }

            foreach (XmlNode node in xmlElement.ChildNodes)
            {
                // The same two filters apply to child element names.
                if (node.Name == "#comment") continue;
                if (attributesNames != null && attributesNames.Count > 0 && !attributesNames.Contains(node.Name)) continue;
                if (excludeAttributesNames != null && excludeAttributesNames.Length > 0 && excludeAttributesNames.Contains(node.Name)) continue;

                // A childless element such as <Note/> is added with "" only when emptyValue is
                // true and is skipped otherwise. An element that holds only comments has children,
                // so it adds nothing even with emptyValue true.
                if (node.ChildNodes.Count == 0)
                {
                    if (emptyValue == true)
                    {
                        dicTarget.Add(node.Name, "");
                    }
                }
                else
                {
                    // Only the first non-comment child is read. <Name>Ann</Name> maps "Name" to
                    // the text through DataTypes.objectToText. <Addr><City>X</City></Addr> passes
                    // City's Value, which is null for an element, so deeper levels are not
                    // flattened.
                    foreach (XmlNode cNode in node.ChildNodes)
                    {
                        if(cNode.Name == "#comment")continue;
                        dicTarget.Add(node.Name, DataTypes.objectToText(cNode.Value));
                        break;//默认第一层，儿子节点
                    }
                }
            }


        }

        /// <summary>
        /// 创建XmlValue从对象
        /// </summary>
        /// <param name="rootNodeName">根结点名</param>
        /// <param name="source">拥有的属性列表</param>
        /// <returns>xml字符串</returns>
        public static string CreateXmlFromObject(string rootNodeName, object source)
        {
            // Empty lists disable both filters.
            return CreateXmlStringFromObject(rootNodeName, source, new List<string>(), new List<string>());
        }

        /// <summary>
        /// 创建XmlValue从对象
        /// </summary>
        /// <param name="rootNodeName">根结点名</param>
        /// <param name="source">拥有的属性列表</param>
        /// <returns>xml字符串</returns>
        public static string CreateXmlStringFromObject(string rootNodeName, object source, List<string> attributesNames, List<string> excludeAttributesNames)
        {
            string xmlString = "";
            XmlDocument xmlDocument = new XmlDocument();
            // The root name is encoded, so a name such as "My Root" becomes "My_x0020_Root"
            // instead of throwing.
            XmlElement xmlElement = xmlDocument.CreateElement(XmlConvert.EncodeName(rootNodeName));
            xmlDocument.AppendChild(xmlElement);

            CopyObjectToXmlNode(source, xmlElement, attributesNames, excludeAttributesNames);
            // OuterXml contains no XML declaration and no indentation.
            xmlString = xmlDocument.OuterXml;

            return xmlString;
        }

        public static string GetFormmatXmlString(XmlDocument xmlDocument)
        {
            // Writes the document indented as UTF-8 into memory, then reads those bytes back as a
            // string.
            MemoryStream memoryStream = new MemoryStream();
            XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
            xmlWriter.Formatting = Formatting.Indented;
            xmlDocument.Save(xmlWriter);

            // The writer leaves the stream positioned at its end; without this seek, ReadToEnd
            // would start at the end and read nothing.
            memoryStream.Seek(0, SeekOrigin.Begin);
            StreamReader streamReader = new StreamReader(memoryStream);
            string xmlString = streamReader.ReadToEnd();
            memoryStream.Dispose();
            return xmlString;
        }

        public static string GetFormmatXmlString(string xmlString)
        {
            // A null input gives the literal text "<null>", which is distinct from the "" returned
            // for empty input.
            if (xmlString == null)
                return "<null>";

            if (xmlString.Length == 0)
                return "";

            // Any failure while parsing or writing, such as text that is not XML, is caught and
            // the input is returned unchanged.
            try
            {
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.LoadXml(xmlString);
                MemoryStream memoryStream = new MemoryStream();
                XmlTextWriter xmlWriter = new XmlTextWriter(memoryStream, Encoding.UTF8);
                xmlWriter.Formatting = Formatting.Indented;
                xmlDocument.Save(xmlWriter);

                memoryStream.Seek(0, SeekOrigin.Begin);
                StreamReader streamReader = new StreamReader(memoryStream);
                xmlString = streamReader.ReadToEnd();
                memoryStream.Dispose();
                return xmlString;
            }
            catch
            {
                return xmlString;
            }
        }

        /// <summary>
        /// 获取Xml值
        /// </summary>
        /// <param name="xmlNode">结点Node</param>
        /// <param name="AttributeName">属性名</param>
        /// <returns>字符串</returns>
        public static string GetXmlValue(XmlNode xmlNode, string AttributeName)
        {
            // An attribute wins over a child element of the same name. Example: for <User
            // Name="a"><Name>b</Name></User>, asking for "Name" returns "a". xmlNode must be
            // non-null and have an Attributes collection.
            if (xmlNode.Attributes[AttributeName] != null)
                return xmlNode.Attributes[AttributeName].Value;

            // Falls back to the text of the child that AttributeName selects, or "" when there is
            // none.
            return GetXmlNodeChildTextValue(xmlNode, AttributeName);
        }

        public static string GetXmlNodeTextValue(XmlNode xmlNode)
        {
            // Returns "" rather than null for a missing node.
            if (xmlNode == null) return "";
            if (xmlNode.ChildNodes == null) return "";

            // Returns only the first XmlText child and skips other children, so <A><B/>hi</A>
            // gives "hi". CDATA sections and whitespace nodes are not XmlText, so
            // <A><![CDATA[x]]></A> gives "".
            foreach (XmlNode childNode in xmlNode.ChildNodes)
            {
                if (childNode is XmlText)
                {
                    return childNode.Value;
                }
            }
            return "";
        }

        public static string GetXmlNodeChildTextValue(XmlNode parentNode, string NodeName)
        {
            // NodeName is a relative XPath from parentNode; no match yields "".
            XmlNode childNode = parentNode.SelectSingleNode(NodeName);
            return GetXmlNodeTextValue(childNode);
        }

        /// <summary>
        /// 拷贝对象到Xml结点
        /// </summary>
        /// <param name="source">对象</param>
        /// <param name="parentNode">父结点</param>
        public static void CopyObjectToXmlNode(object source, XmlNode parentNode)
        {
            // Empty lists disable filtering. The recursive calls inside the four-argument overload
            // go through this overload, so filters apply only to the top object's own properties.
            CopyObjectToXmlNode(source, parentNode, new List<string>(), new List<string>());
        }

        public static void CopyStringToXmlNode(string strValue, XmlNode parentNode, string nodeName)
        {
            // Wraps the value in one-element arrays, producing a single <nodeName>text</nodeName>
            // child.
            CopyArrayToXmlNode(new object[] { strValue }, parentNode, new string[] { nodeName });
        }
        public static void CopyArrayToXmlNode(object[] objs, XmlNode parentNode, string[] nodeNames)
        {
            // The range is taken from nodeNames, so names beyond the length of objs are ignored
            // and objs beyond the number of names are not written.
            CopyArrayToXmlNode(objs, parentNode, nodeNames, 0, nodeNames.Length - 1);
        }
        public static void CopyArrayToXmlNode(object[] objs, XmlNode parentNode, string[] nodeNames,int startIndex,int endIndex)
        {
            // nCount walks nodeNames from 0, independent of startIndex. Example: objs {a, b, c},
            // names {"X", "Y"}, startIndex 1 and endIndex 2 give <X>b</X><Y>c</Y>.
            int nCount=0;
            for (int i = startIndex; i <= endIndex; i++)
            {
                // An index outside objs is skipped without using up a name.
                if(i <0 || i >= objs.Length ) continue;


                string text = DataTypes.objectToText(objs[i]);
                // parentNode must belong to a document, because its OwnerDocument creates the
                // nodes. nodeNames needs at least as many names as there are in-range indexes, or
                // indexing throws.
                XmlElement xmlElement = parentNode.OwnerDocument.CreateElement(XmlConvert.EncodeName(nodeNames[nCount]));
                nCount++;
                XmlText xmlText = parentNode.OwnerDocument.CreateTextNode(text);
                xmlElement.AppendChild(xmlText);
                parentNode.AppendChild(xmlElement);
            }
        }
        /// <summary>
        /// 拷贝对象到Xml结点
        /// </summary>
        /// <param name="source">对象</param>
        /// <param name="parentNode">父结点</param>
        /// <param name="attributesNames">属性名</param>
        /// <param name="excludeAttributesNames">排除属性名</param>
        public static void CopyObjectToXmlNode(object source, XmlNode parentNode, List<string> attributesNames, List<string> excludeAttributesNames)
        {
            // source must be non-null. Properties are written in the order GetProperties returns
            // them, and reflection does not guarantee that order.
            Type sourceType = source.GetType();
            PropertyInfo[] sourceProps = sourceType.GetProperties();
            foreach (PropertyInfo prop in sourceProps)
            {
                // Write-only properties are skipped.
                if (!prop.CanRead) continue;
                // The include and exclude filters are case-sensitive and apply only at this level;
                // null or empty lists disable them.
                if (attributesNames != null && attributesNames.Count > 0 && !attributesNames.Contains(prop.Name)) continue;
                if (excludeAttributesNames != null && excludeAttributesNames.Count > 0 && excludeAttributesNames.Contains(prop.Name)) continue;

                // Dictionary<string, string> is checked before the list and class branches. It
                // becomes one element named after the property, with one element per key. A null
                // dictionary throws inside CopyDictionaryToXmlNode.
                if (prop.PropertyType == typeof(Dictionary<string, string>))//如果是一个字典
                {
                    XmlElement xmlElement = parentNode.OwnerDocument.CreateElement(XmlConvert.EncodeName(prop.Name));
                    parentNode.AppendChild(xmlElement);

                    CopyDictionaryToXmlNode(prop.GetValue(source, null) as Dictionary<string, string>, xmlElement);

                    continue;
                }

                // Each List<T> becomes a wrapper element named after the property, with one child
                // per item. A null list throws at sourceItemValue.GetType().
                if (prop.PropertyType.IsGenericType && prop.PropertyType.GetGenericTypeDefinition().Equals(typeof(List<>)))
                {
                    //当是泛型时
                    XmlElement xmlElement = GetXmlDocument(parentNode).CreateElement(XmlConvert.EncodeName(prop.Name));
                    parentNode.AppendChild(xmlElement);

                    //取出数组
                    object sourceItemValue = prop.GetValue(source, null);
                    MethodInfo[] methodInfos = sourceItemValue.GetType().GetMethods();
                    foreach (MethodInfo methodInfo in methodInfos)
                    {
                        if (methodInfo.Name == "ToArray")
                        {
                            object[] itemArray = ToObjectArray(methodInfo.Invoke(sourceItemValue, null));

                            if (itemArray == null)
                            {
                                // A null array removes the element that was just added.
                                parentNode.RemoveChild(xmlElement);
                                continue;
                            }
                            //如数组无数据则操作下一个属性字段
                            if (itemArray.Length == 0)
                            {
                                //获取是否强制要求属性必须有数据
                                bool bIsXmlOptional = false;
                                // An empty list keeps its empty wrapper element unless the
                                // property carries IsXmlOptionalAttribute with IsXmlOptional true,
                                // in which case the wrapper is removed.
                                if (Attribute.IsDefined(prop, typeof(IsXmlOptionalAttribute)))
                                {
                                    bIsXmlOptional = ((IsXmlOptionalAttribute)Attribute.GetCustomAttribute(prop, typeof(IsXmlOptionalAttribute))).IsXmlOptional;
                                    if (bIsXmlOptional == true)
                                    {

                                        parentNode.RemoveChild(xmlElement);
                                        continue;
                                    }
                                }
                            }
                            foreach (object item in itemArray)
                            {
                                // Item elements are named by the item's runtime type with a
                                // trailing "Model" removed: OrderModel gives <Order>, Order stays
                                // <Order>, and an int gives <Int32>.
                                string typeName = item.GetType().Name;
                                if (typeName.EndsWith("Model"))
                                {
                                    typeName = typeName.Substring(0, typeName.Length - "Model".Length);
                                }
                                XmlElement itemElement = GetXmlDocument(parentNode).CreateElement(XmlConvert.EncodeName(typeName));
                                xmlElement.AppendChild(itemElement);

                                // Value-type items become text; all other items recurse through
                                // the unfiltered overload.
                                if (item.GetType().IsValueType)
                                    itemElement.AppendChild(GetXmlDocument(parentNode).CreateTextNode(DataTypes.objectToText(item)));
                                else
                                    CopyObjectToXmlNode(item, itemElement);
                            }
                        }
                    }
                }
                else if (prop.PropertyType.IsClass && prop.PropertyType.IsEnum == false && !prop.PropertyType.Equals(typeof(string)))
                {
                    //是类时，若不是字典的类
                    object targetTypeValue = prop.GetValue(source, null);

                    XmlElement xmlElement = GetXmlDocument(parentNode).CreateElement(XmlConvert.EncodeName(prop.Name));
                    parentNode.AppendChild(xmlElement);

                    CopyObjectToXmlNode(targetTypeValue, xmlElement);
                }
                else
                {
                    //按文本类型

                    string text = DataTypes.objectToText(prop.GetValue(source, null));
                    // Without IsXmlNodeAttribute a scalar becomes an XML attribute. bIsNode holds
                    // the inverse of IsNode, so IsNode true sends the value to a child element.
                    // Example: a plain Id = 5 and a Name = "x" marked IsNode true give <Root
                    // Id="5"><Name>x</Name></Root>.
                    bool bIsNode = true;
                    if (Attribute.IsDefined(prop, typeof(IsXmlNodeAttribute)))
                    {
                        bIsNode = !((IsXmlNodeAttribute)Attribute.GetCustomAttribute(prop, typeof(IsXmlNodeAttribute))).IsNode;
                    }


                    if (!bIsNode)
                    {
                        XmlElement xmlElement = GetXmlDocument(parentNode).CreateElement(XmlConvert.EncodeName(prop.Name));

                        // Empty text adds no text child, which gives an empty element such as
                        // <Name />.
                        if (!string.IsNullOrEmpty(text))
                        {
                            XmlText xmlText = GetXmlDocument(parentNode).CreateTextNode(text);
                            xmlElement.AppendChild(xmlText);
                        }
                        parentNode.AppendChild(xmlElement);

                    }
                    else
                    {
                        // The cast requires parentNode to be an XmlElement, and SetAttributeNode
                        // replaces any existing attribute of the same name.
                        XmlAttribute xmlAttribute = GetXmlDocument(parentNode).CreateAttribute(XmlConvert.EncodeName(prop.Name));
                        xmlAttribute.Value = text;
                        ((XmlElement)parentNode).SetAttributeNode(xmlAttribute);
                    }

                }
            }
        }

        /// <summary>
        /// 拷贝对象到Xml节点的属性
        /// </summary>
        /// <param name="source">对象</param>
        /// <param name="parentNode">父结点</param>
        /// <param name="attributesNames">属性名</param>
        /// <param name="excludeAttributesNames">排除属性名</param>
        public static void CopyObjectToXmlNodeAttribute(object source, XmlNode parentNode, List<string> attributesNames, List<string> excludeAttributesNames)
        {
            // Builds one new element, named after the runtime type of source, under parentNode and
            // puts its readable properties on it as attributes. Nested objects and lists are
            // written as text through DataTypes.objectToText rather than expanded.
            Type sourceType = source.GetType();
            PropertyInfo[] sourceProps = sourceType.GetProperties();
            XmlElement xmlElement = parentNode.OwnerDocument.CreateElement(XmlConvert.EncodeName(sourceType.Name));
            parentNode.AppendChild(xmlElement);

            foreach (PropertyInfo prop in sourceProps)
            {
                if (attributesNames != null && attributesNames.Count > 0 && !attributesNames.Contains(prop.Name)) continue;
                if (excludeAttributesNames != null && excludeAttributesNames.Count > 0 && excludeAttributesNames.Contains(prop.Name)) continue;

                // Dictionary properties are the exception: each entry becomes a child element of
                // the new element.
                if (prop.PropertyType == typeof(Dictionary<string, string>))//如果是一个字典
                {
                    CopyDictionaryToXmlNode(prop.GetValue(source, null) as Dictionary<string, string>, xmlElement);

                    continue;
                }
                else if (prop.CanRead)
                {
                    string text = DataTypes.objectToText(prop.GetValue(source, null));
                    // Attribute names are used without EncodeName; attribute order follows
                    // GetProperties.
                    XmlAttribute xmlAttribute = parentNode.OwnerDocument.CreateAttribute(prop.Name);
                    xmlAttribute.Value = text;
                    xmlElement.SetAttributeNode(xmlAttribute);
                }
            }
        }

        public static string CreateXmlStringFromDictionary(Dictionary<string, string> dictionary, string rootNodeName)
        {
            // The root name is encoded, and the entries become child elements in dictionary
            // enumeration order.
            XmlDocument xmlDocument = new XmlDocument();
            XmlElement xmlElement = xmlDocument.CreateElement(XmlConvert.EncodeName(rootNodeName));
            xmlDocument.AppendChild(xmlElement);

            // The declaration is inserted before a root that was already appended, so OuterXml
            // starts with <?xml version="1.0" encoding="UTF-8"?> even though the result is a .NET
            // string.
            XmlDeclaration xmlDeclaration = xmlDocument.CreateXmlDeclaration("1.0", null, null);
            xmlDeclaration.Encoding = "UTF-8";
            xmlDocument.InsertBefore(xmlDeclaration, xmlElement);

            CopyDictionaryToXmlNode(dictionary, xmlDocument.DocumentElement);
            return xmlDocument.OuterXml;
        }

        public static void CopyDictionaryToXmlNode(Dictionary<string, string> dictionary, XmlNode parentNode)
        {
            // Empty lists disable both filters.
            CopyDictionaryToXmlNode(dictionary, parentNode, new List<string>(), new List<string>());
        }

        public static void CopyDictionaryToXmlNode(Dictionary<string, string> dictionary, XmlNode parentNode, List<string> attributesNames, List<string> excludeAttributesNames)
        {
            // dictionary must be non-null. The filters are case-sensitive and apply to keys.
            foreach (string name in dictionary.Keys)
            {
                if (attributesNames != null && attributesNames.Count > 0 && !attributesNames.Contains(name)) continue;
                if (excludeAttributesNames != null && excludeAttributesNames.Count > 0 && excludeAttributesNames.Contains(name)) continue;

                // Values pass through DataTypes.objectToText before they become text.
                string text = DataTypes.objectToText(dictionary[name]);
                // The key passes through EncodeName twice; a key that is already a valid name,
                // such as "Price", is unchanged by both passes.
                XmlElement xmlElement = GetXmlDocument(parentNode).CreateElement(XmlConvert.EncodeName(XmlConvert.EncodeName(name)));
                XmlText xmlText = GetXmlDocument(parentNode).CreateTextNode(text);
                xmlElement.AppendChild(xmlText);
                // Elements are appended after existing children, so repeated calls add duplicate
                // entries rather than replacing them.
                parentNode.AppendChild(xmlElement);
            }
        }

        public static void CopyDictionaryToXmlAttribute(Dictionary<string, string> dictionary, XmlElement parentNode)
        {
            // Empty lists disable both filters.
            CopyDictionaryToXmlAttribute(dictionary, parentNode, new List<string>(), new List<string>());
        }

        public static void CopyDictionaryToXmlAttribute(Dictionary<string, string> dictionary, XmlElement parentNode, List<string> attributesNames, List<string> excludeAttributesNames)
        {
            foreach (string name in dictionary.Keys)
            {
                if (attributesNames != null && attributesNames.Count > 0 && !attributesNames.Contains(name)) continue;
                if (excludeAttributesNames != null && excludeAttributesNames.Count > 0 && excludeAttributesNames.Contains(name)) continue;

                string text = DataTypes.objectToText(dictionary[name]);
                // Keys are used as attribute names without EncodeName, and SetAttribute overwrites
                // any attribute of the same name already on parentNode.
                parentNode.SetAttribute(name, text);
            }
        }
    }
}
