/*
 * Keeps logs in two XML documents. One is an index saved at the path given to Create, with one
 * LogBlock per block that names the block file in ExternalLogFilePath. The other is a block
 * document, VDSLog/LogBlock, that receives a header and the entries. Calls run Create, then
 * Writes, then Save or Close; Write only queues a writer, and SaveBlock builds the XML. Create
 * keeps the open block for the same path and an equal header, opens a new block for a changed
 * header, and starts over for a different path.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;

namespace VDS.LogComponent.LogStorage
{
    /// <summary>
    /// 使用XML文件保存日志数据
    /// </summary>
    class XMLLogStorage : ILogStorage
    {
        /// <summary>
        /// The index document and its VDSLog root get one LogBlock child per block; the document is
        /// saved to logPathTotal.
        /// </summary>
        private XmlDocument xmlDocTotal;      //para initialize
        private XmlNode rootNodeTotal;        //para initialize
        private XmlNode nodeLogBlockTotal;    //para initialize
        /// <summary>
        /// The path last passed to Create; later calls to Create compare against it to decide
        /// whether to keep the open log.
        /// </summary>
        private string logPathTotal;          //para initialize
        private XmlNode rootNode;               // XML文件的根
        private XmlNode nodeLogBlock;           // LogBlock结点
        private XmlDocument xmlDoc;             // XML 对象
        /// <summary>
        /// The block file path, which Create derives from the Create path and the header time.
        /// </summary>
        private string logPath;                 // 日志路径
        /// <summary>
        /// Writers queued by Write since the last SaveBlock; they run in queue order.
        /// </summary>
        private List<XMLWriter> lstXMLWriter;   // 日志编写器集合
        /// <summary>
        /// Once set, the flag stays true for later blocks of the same index; only the new-index
        /// paths of Create reset it.
        /// </summary>
        private bool bNeedMergeLog;             // 需要合并日志的标记
        /// <summary>
        /// Create compares headerCurrent with each new header; headerPre receives the previous
        /// headerCurrent whenever a new block starts.
        /// </summary>
        private XMLHeader headerPre;
        private XMLHeader headerCurrent;

        /// <summary>
        /// 构造
        /// </summary>
        public XMLLogStorage()
        {
            xmlDocTotal = null;
            rootNodeTotal = null;
            nodeLogBlockTotal = null;
            logPathTotal = null;

            xmlDoc = null;
            rootNode = null;
            nodeLogBlock = null;
            logPath = null;
            lstXMLWriter = null;
            bNeedMergeLog = false;
            headerPre = null;
            headerCurrent = null;
        }

        /// <summary>
        /// 设置需要合并日志的标记。
        /// </summary>
        private void SetNeedMergeLogFlag(Unit unit)
        {
            if (bNeedMergeLog)
            {
                //已经为true了，则不处理。
                return;
            }

            if (unit == null)
            {
                //传入参数无效，则不处理。
                return;
            }

            // A non-empty RawDataPath is enough to set the flag. Otherwise the loop sets it at the
            // first FILE item, and a unit with neither leaves the flag unchanged.
            if (unit.RawDataPath != null && unit.RawDataPath.Length > 0)
            {
                bNeedMergeLog = true;
                return;
            }

            for (int i = 0; i < unit.ItemCount; i++)
            {
                IItem item = unit.GetItem(i);
                if (item.Type == ItemType.FILE)
                {
                    bNeedMergeLog = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 把需要合并日志的标记写入XML的根结点中。
        /// </summary>
        private void WriteNeedMergeLogFlag()
        {
            if (bNeedMergeLog)
            {
                XmlAttribute attributeMergeLog = null;
                // Reuses an existing NeedMergeLog attribute so that repeated saves do not add a
                // second one; a false flag writes nothing.
                if (rootNode.Attributes.Count > 0)
                {
                    attributeMergeLog = rootNode.Attributes["NeedMergeLog"];
                }

                if (attributeMergeLog == null)
                {
                    attributeMergeLog = xmlDoc.CreateAttribute("NeedMergeLog");
                    rootNode.Attributes.Append(attributeMergeLog);
                }
                attributeMergeLog.Value = "True";
            }
        }
                /// <summary>
        /// 创建新的 LogBlock 结点
        /// </summary>
        /// <returns>创建成功则返回0，失败则返回非0值。</returns>
        private int CreateNewBlock(string path)
        {
            // Starts with the index side: a new LogBlock whose ExternalLogFilePath is the current
            // logPath field, so logPath must be set before this call.
            nodeLogBlockTotal = xmlDocTotal.CreateElement("LogBlock");      //总文件新建LogBlock
            rootNodeTotal.AppendChild(nodeLogBlockTotal);
            XmlAttribute attributelogPath = xmlDocTotal.CreateAttribute("ExternalLogFilePath");
            attributelogPath.Value = logPath;
            nodeLogBlockTotal.Attributes.Append(attributelogPath);

            // Replaces the block document with an empty VDSLog/LogBlock tree; unsaved content in
            // the old document is dropped, so the header-change path calls CloseBlock first.
            xmlDoc = new XmlDocument();
            xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes");
            rootNode = xmlDoc.CreateElement("VDSLog");
            xmlDoc.AppendChild(rootNode);
            nodeLogBlock = xmlDoc.CreateElement("LogBlock");
            rootNode.AppendChild(nodeLogBlock);
            return 0;
        }

        /// <summary>
        /// 创建XML格式的日志文件。
        /// </summary>
        /// <param name="strCreation">创建指令。</param>
        /// <param name="header">XML头结点。</param>
        /// <returns>XML格式日志文件创建结果</returns>
        public int Create(string strCreation, Header header)
        {
            // Starts a new index when none is open, when one was dropped, or when the path differs
            // from the last Create; Close first saves and releases the old documents.
            // headerCurrent is not reset here, so headerPre still receives it.
            if (logPathTotal == null || logPathTotal.CompareTo(strCreation) != 0 ||
                xmlDocTotal == null || rootNodeTotal == null)
            {
                //关闭此次缓存，并初始化重要结点
                Close();
                xmlDocTotal = new XmlDocument();
                xmlDocTotal.CreateXmlDeclaration("1.0", "utf-8", "yes");
                rootNodeTotal = null;
                nodeLogBlockTotal = null;

                xmlDoc = null;
                rootNode = null;
                nodeLogBlock = null;
                bNeedMergeLog = false;
            }              //释放之前每次连接日志文件的xml对象


            // Only the text before the first '.' in the file name is kept. Dots in directory
            // names are left as they are.
            String[] names = { Path.Combine(Path.GetDirectoryName(strCreation), Path.GetFileName(strCreation).Split(".".ToCharArray())[0]) };                                                  //创建总日志的LogBlock子文件

            DateTime date = header.Date;
            // Adds the header's time of day: logs\run at 09:05:03 gives logs\run_Block_090503.log.
            // The date is not used, so blocks started at the same clock second on different days
            // get the same name.
            logPath = names[0] + string.Format("_Block_{0}{1}{2}.log",
                                               date.Hour.ToString("D2"),
                                               date.Minute.ToString("D2"),
                                               date.Second.ToString("D2"));            //更改总日志路径

            // Either the index file is already on disk or an index is still cached from an earlier
            // Create.
            if (File.Exists(strCreation) || rootNodeTotal != null) // 文件已经存在或已在缓存中
            {
                //本次创建的日志文件连接之前创建的日志文件，则不覆盖之前的合并继续插入日志
                if (logPathTotal != null && string.Compare(logPathTotal, strCreation, true) == 0
                    && xmlDocTotal != null && rootNodeTotal != null)
                {
                    //判断头或者日期是否发生变化。 
                    if (headerCurrent != null && !headerCurrent.Equals(header))
                    {
                        // A new block begins only when headerCurrent is non-null and differs by
                        // XMLHeader's Equals; otherwise the open block stays in use. CloseBlock
                        // runs first so that queued writers are flushed and the block is saved
                        // before CreateNewBlock replaces it.
                        CloseBlock();
                        CreateNewBlock(logPath);
                        headerPre = headerCurrent;
                        // The cast requires header to be an XMLHeader; any other Header type
                        // throws InvalidCastException.
                        headerCurrent = (XMLHeader)(object)header;
                        headerCurrent.WriteToXml(nodeLogBlock);
                    }
                }
                //创建与之前不同的日志文件，则覆盖之前的日志
                else
                {
                    // Reuses a VDSLog root already in the index document, or appends a new one;
                    // the file on disk is not read here.
                    if (xmlDocTotal.SelectSingleNode("VDSLog") != null)                           //加载指定xml
                        rootNodeTotal = xmlDocTotal.SelectSingleNode("VDSLog");
                    else
                    {
                        rootNodeTotal = xmlDocTotal.CreateElement("VDSLog"); //创建xml
                        xmlDocTotal.AppendChild(rootNodeTotal);
                    }

                    CreateNewBlock(logPath);
                    bNeedMergeLog = false;
                    // The merge flag restarts as false and is set only from a NeedMergeLog
                    // attribute on the block root, compared case-insensitively with TRUE.
                    if (rootNode.Attributes.Count > 0)
                    {
                        XmlAttribute attributeMergeLog = rootNode.Attributes["NeedMergeLog"];
                        if (attributeMergeLog != null)
                        {
                            bNeedMergeLog = (attributeMergeLog.Value.ToUpper().CompareTo("TRUE") == 0);
                        }
                    }

                    headerPre = headerCurrent;
                    headerCurrent = (XMLHeader)(object)header;
                    headerCurrent.WriteToXml(nodeLogBlock);
                }
            }
            else // 文件不存在，可以创建
            {
                // With no file on disk and no cached index, this builds a new index root and the
                // first block.
                rootNodeTotal = xmlDocTotal.CreateElement("VDSLog");                //创建xml
                xmlDocTotal.AppendChild(rootNodeTotal);

                CreateNewBlock(logPath);
                bNeedMergeLog = false;

                headerPre = headerCurrent;
                headerCurrent = (XMLHeader)(object)header;
                headerCurrent.WriteToXml(nodeLogBlock);
            }

            // Stored after the branches, so the checks above always compare against the previous
            // path.
            logPathTotal = strCreation;                //记录上次连接的总日志文件名

            // A fresh queue is created on each Create; Write adds to this list, so Create must be
            // called before any Write.
            lstXMLWriter = new List<XMLWriter>();
            return 0;
        }

        #region Write()方法

        /// <summary>
        /// 写日志
        /// </summary>
        /// <param name="type">功能类型。</param>
        /// <param name="iunit">接口，封装了Unit。</param>
        /// <returns>写日志的结果，0 is success or 1 is failure</returns>
        public int Write(FunctionType type, IUnit iunit)
        {
            // iunit must be a Unit or null, because the cast throws InvalidCastException for other
            // IUnit types. Each call queues its own new writer, and nothing reaches the XML until
            // SaveBlock.
            Unit unit = (Unit)(object)iunit;
            XMLWriter writer = null;
            writer = XMLWriterFactory.CreateWriter(type);
            // Returns 1 only when the factory has no writer for the type; a null unit still queues
            // the writer and returns 0.
            if (writer != null)
            {
                lstXMLWriter.Add(writer);
                if (unit != null)
                {
                    writer.Add(unit);
                    // The unit is checked once, when it is queued, to update the sticky merge
                    // flag.
                    SetNeedMergeLogFlag(unit);
                }
            }
            else
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Adds an ECU list to the basic form, attached only when it is non-null and non-empty.
        /// </summary>
        public int Write(FunctionType type, IUnit iunit, List<ECUInfo> lstECUInfo)
        {
            Unit unit = (Unit)(object)iunit;
            XMLWriter writer = null;
            writer = XMLWriterFactory.CreateWriter(type);
            if (writer != null)
            {
                lstXMLWriter.Add(writer);
                if (unit != null)
                {
                    writer.Add(unit);
                    SetNeedMergeLogFlag(unit);
                }
                if (lstECUInfo != null && lstECUInfo.Count > 0)
                {
                    writer.Add(lstECUInfo);
                }
            }
            else
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// eucInfo becomes the writer's single ECUInfo element and the parameters become its
        /// ParameterList; null or empty inputs are skipped.
        /// </summary>
        public int Write(FunctionType type, IUnit iunit, ECUInfo eucInfo, List<Parameter> lstParameter)
        {
            Unit unit = (Unit)(object)iunit;
            XMLWriter writer = null;
            writer = XMLWriterFactory.CreateWriter(type);
            if (writer != null)
            {
                lstXMLWriter.Add(writer);
                if (unit != null)
                {
                    writer.Add(unit);
                    SetNeedMergeLogFlag(unit);
                }
                if (eucInfo != null)
                {
                    writer.Add(eucInfo);
                }
                if (lstParameter != null && lstParameter.Count > 0)
                {
                    writer.Add(lstParameter);
                }
            }
            else
            {
                return 1;
            }

            return 0;
        }

        /// <summary>
        /// Dictionary entries become attributes on the writer's innermost element, and the writer
        /// clears this same dictionary when it is saved.
        /// </summary>
        public int Write(FunctionType type, IUnit iunit, Dictionary<string, string> dic)
        {
            Unit unit = (Unit)(object)iunit;
            XMLWriter writer = null;
            writer = XMLWriterFactory.CreateWriter(type);
            if (writer != null)
            {
                lstXMLWriter.Add(writer);
                if (unit != null)
                {
                    writer.Add(unit);
                    SetNeedMergeLogFlag(unit);
                }
                if (dic != null && dic.Count > 0)
                {
                    writer.Add(dic);
                }
            }
            else
            {
                return 1;
            }
            return 0;
        }

        public int Write(FunctionType type, IUnit iunit, Dictionary<string, string> dic, List<ECUInfo> lstECUInfo)
        {
            Unit unit = (Unit)(object)iunit;
            XMLWriter writer = null;
            writer = XMLWriterFactory.CreateWriter(type);
            if (writer != null)
            {
                lstXMLWriter.Add(writer);
                if (unit != null)
                {
                    writer.Add(unit);
                    SetNeedMergeLogFlag(unit);
                }
                if (dic != null && dic.Count > 0)
                {
                    writer.Add(dic);
                }
                if (lstECUInfo != null && lstECUInfo.Count > 0)
                {
                    writer.Add(lstECUInfo);
                }
            }
            else
            {
                return 1;
            }

            return 0;
        }
        /// <summary>
        /// The fullest form: dictionary, ECU list and parameter list, each skipped when null or
        /// empty. The Add order does not matter, because each call fills its own field.
        /// </summary>
        public int Write(FunctionType type, IUnit iunit, Dictionary<string, string> dic, List<ECUInfo> lstECUInfo, List<Parameter> lstParameter)
        {
            Unit unit = (Unit)(object)iunit;
            XMLWriter writer = null;
            writer = XMLWriterFactory.CreateWriter(type);
            if (writer != null)
            {
                lstXMLWriter.Add(writer);
                if (unit != null)
                {
                    writer.Add(unit);
                    SetNeedMergeLogFlag(unit);
                }
                if (dic != null && dic.Count > 0)
                {
                    writer.Add(dic);
                }
                if (lstECUInfo != null && lstECUInfo.Count > 0)
                {
                    writer.Add(lstECUInfo);
                }
                if (lstParameter != null && lstParameter.Count > 0)
                {
                    writer.Add(lstParameter);
                }
            }
            else
            {
                return 1;
            }

            return 0;
        }
        #endregion

        /// <summary>
        /// 保存 LogBlock 结点到XML。
        /// </summary>
        /// <returns>保存成功则返回0，失败则返回非0值。</returns>
        private int SaveBlock()
        {
            // The merge flag goes onto the block root first; then each queued writer writes into
            // nodeLogBlock in Write order.
            WriteNeedMergeLogFlag();

            if (lstXMLWriter != null)
            {
                foreach (XMLWriter writer in lstXMLWriter)
                {
                    writer.WriteToXml(nodeLogBlock);
                }
                // Clearing the queue keeps a second Save from writing the same entries again.
                lstXMLWriter.Clear();
            }

            // The block file is saved only when logPath is set; XmlDocument.Save overwrites an
            // existing file.
            if (logPath != null && logPath.Length > 0)
            {
                xmlDoc.Save(logPath);
            }

            return 0;
        }

        /// <summary>
        /// 保存日志文件。对应保存按钮或诊断菜单下的Log logging功能。
        /// </summary>
        /// <returns>保存结果</returns>
        public int Save()
        {
            // Saves the block file, then the index; SaveBlock's result is ignored and 0 is always
            // returned.
            SaveBlock();

            if (logPathTotal != null && logPathTotal.Length > 0)
            {
                xmlDocTotal.Save(logPathTotal);
            }

            return 0;
        }

        private int CloseBlock()
        {
            // Returns -1 when no block document is open; otherwise SaveBlock's 0 is returned and
            // the block document is released.
            int result = -1;

            if (xmlDoc != null)
            {
                result =SaveBlock();

                xmlDoc.RemoveAll();
                nodeLogBlock = null;
                rootNode = null;
                xmlDoc = null;

            }
           return result;
        }
        /// <summary>
        /// 关闭日志文件。
        /// </summary>
        /// <returns>关闭结果</returns>
        public int Close()
        {
            // Returns -1 when no index is open; otherwise both documents are saved through Save
            // and all node references are dropped, so the next Create starts fresh.
            int result = -1;

            
            if (xmlDocTotal != null)
            {
                result = Save();

                xmlDoc.RemoveAll();
                nodeLogBlock = null;
                rootNode = null;
                xmlDoc = null;                                  //释放xml 防止内存泄漏

                xmlDocTotal.RemoveAll();
                nodeLogBlockTotal = null;
                rootNodeTotal = null;
                xmlDocTotal = null;
            }
				return result;
        }
    }
}
