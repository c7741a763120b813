/*
 * Merges split log files in a directory on a worker thread, folding externally stored pieces back
 * into the XML logs and deleting those pieces. Merge starts the thread; MergeThreadWorker sorts
 * the directory's files into block logs, whose path contains _Block_, and other .xml logs, runs
 * TryMergeBlockLogFile on every block log and only then TryMergeLogFile on the others, and finally
 * sets the caller's wait handle. Because block logs go first, LogBlock content copied later into
 * combined logs already includes its merged ItemF and Rawdata pieces. Errors inside a file are
 * caught, so one bad file does not stop the rest.
 */
namespace VDS.LogComponent {
using System;    
using System.IO;
using System.Text;
using System.Xml;
using System.Threading;
using System.Collections.Generic;


/*************************************************
Function:       XMLLogMerger
Description:    XMLLogMerger类
Others:         无
*************************************************/
class XMLLogMerger
{
    /// <summary>
    /// Bundles the directory and the wait handle because a ParameterizedThreadStart takes a single
    /// object.
    /// </summary>
    private class MergeThreadWorkerParameter
    {
        public MergeThreadWorkerParameter(string strDirectory, EventWaitHandle waiter)
        {
            m_strDirectory = strDirectory;
            m_hWaiter = waiter;
        }
        public string m_strDirectory;
        public EventWaitHandle m_hWaiter;
    }

    private static XMLLogMerger g_XMLLogMerger = null;
    /// <summary>
    /// Creates the shared instance on the first call and returns that same instance afterwards; it
    /// holds no merge state, and each Merge call gets its own thread.
    /// </summary>
    public static XMLLogMerger GetInstance()
    {
        if (g_XMLLogMerger == null)
        {
            g_XMLLogMerger = new XMLLogMerger();
        }

        return g_XMLLogMerger;
    }

    /// <summary>
    /// Replaces a Rawdata node's content with the text of the file named by its ExternalLogFilePath
    /// attribute; the text must parse as XML content. Returns true only when the file was read,
    /// inserted and deleted; a missing attribute or file, or any exception, gives false.
    /// </summary>
    private bool UpdateRawdata(XmlNode nodeRawdata)
    {
        bool bRet = false;

        if (nodeRawdata != null &&
            nodeRawdata.Attributes != null)
        {
            XmlAttribute attrItemFPath = nodeRawdata.Attributes["ExternalLogFilePath"];
            if (attrItemFPath != null && File.Exists(attrItemFPath.Value))
            {
                try
                {
                    //Load external log info
                    StreamReader sr = new StreamReader(attrItemFPath.Value);
                    string strRawData = sr.ReadToEnd();
                    sr.Close();

                    // Removing the attribute keeps the node out of later
                    // //Rawdata[@ExternalLogFilePath] queries once its content is in place.
                    nodeRawdata.Attributes.Remove(attrItemFPath);
                    nodeRawdata.InnerXml = strRawData;

                    File.Delete(attrItemFPath.Value);

                    bRet = true;
                }
                catch (System.Exception)
                {
                }
            }
        }

        return bRet;
    }

    /// <summary>
    /// Splices the elements stored in the file named by an ItemF's Command attribute into the
    /// ItemF's parent, in file order, then removes the ItemF, drops the parent's
    /// ExternalLogFilePath and deletes the file; returns true only when all of this finished.
    /// </summary>
    private bool MergeItemF(XmlNode nodeItemF)
    {
        bool bRet = false;

        XmlNode nodeItemDevice = nodeItemF.ParentNode;
        if (nodeItemF != null &&
            nodeItemF.Attributes != null &&
            nodeItemDevice != null)
        {
            XmlAttribute attrItemFPath = nodeItemF.Attributes["Command"];
            if (attrItemFPath != null && File.Exists(attrItemFPath.Value))
            {
                try
                {
                    XmlDocument logDoc = nodeItemDevice.OwnerDocument;

                    XmlDocument fileDoc = new XmlDocument();
                    StringBuilder sbBuffer = new StringBuilder();
                    // The file holds a series of sibling elements with no single root, so it is
                    // wrapped in Root to parse as one document.
                    sbBuffer.AppendLine("<Root>");

                    //Load external log info
                    StreamReader sr = new StreamReader(attrItemFPath.Value);
                    string strRawData = sr.ReadToEnd();
                    sr.Close();

                    sbBuffer.Append(strRawData);
                    sbBuffer.Append("</Root>");

                    fileDoc.LoadXml(sbBuffer.ToString());

                    for (int nIndex = 0; nIndex < fileDoc.DocumentElement.ChildNodes.Count; nIndex++)
                    {
                        XmlNode fileNode = fileDoc.DocumentElement.ChildNodes[nIndex];
                        // Only the first two attributes of each element are copied, so each
                        // element needs at least two.
                        XmlAttribute attr0 = fileNode.Attributes[0];
                        XmlAttribute attr1 = fileNode.Attributes[1];

                        // Nodes from fileDoc cannot be inserted into logDoc directly, so each one is
                        // rebuilt in logDoc with its name, content and first two attributes.
                        XmlNode nodeItem = logDoc.CreateElement(fileNode.Name);
                        nodeItem.InnerXml = fileNode.InnerXml;

                        XmlAttribute attrItem0 = logDoc.CreateAttribute(attr0.Name);
                        attrItem0.Value = attr0.Value;
                        nodeItem.Attributes.Append(attrItem0);

                        XmlAttribute attrItem1 = logDoc.CreateAttribute(attr1.Name);
                        attrItem1.Value = attr1.Value;
                        nodeItem.Attributes.Append(attrItem1);

                        // Each copy goes before the ItemF, so after the loop the copies stand in
                        // file order where the ItemF was.
                        nodeItemDevice.InsertBefore(nodeItem, nodeItemF);
                    }

                    fileDoc.RemoveAll();

                    nodeItemDevice.RemoveChild(nodeItemF);

                    XmlAttribute attrRawExternalFile = nodeItemDevice.Attributes["ExternalLogFilePath"];
                    if (attrRawExternalFile != null)
                    {
                        nodeItemDevice.Attributes.Remove(attrRawExternalFile);
                    }

                    File.Delete(attrItemFPath.Value);

                    bRet = true;
                }
                catch (System.Exception)
                {
                }
            }
        }

        return bRet;
    }

    /// <summary>
    /// Replaces every Rawdata/ItemF in the log with the text of the file its Command names,
    /// deleting each file used; an ItemF whose file is missing is removed instead. Returns true
    /// when at least one file was merged, which tells the caller to save; bNeedMergeLog is set
    /// false only when every ItemF was resolved without an exception.
    /// </summary>
    private bool MergeAllItemF(XmlNode nodeVDSLOG, ref Boolean bNeedMergeLog)
    {
        bool bRet = false;
        try
        {
            bool bCanEraseNeedMergeLog = true;

            XmlNodeList nodeItemFList = nodeVDSLOG.SelectNodes("//Rawdata/ItemF");
            int nTotalCount = nodeItemFList.Count;
            int nUpdateCount = 0;
            // Each pass removes the first ItemF, by splicing or by RemoveChild, and the list is
            // queried again because setting the parent's InnerXml replaces all its children and
            // stales the old list.
            while (nodeItemFList != null && nodeItemFList.Count > 0)
            {
                XmlNode nodeItemF = nodeItemFList[0];
                XmlNode nodeItemDevice = nodeItemF.ParentNode;
                if (nodeItemF != null &&
                    nodeItemF.Attributes != null &&
                    nodeItemDevice != null)
                {
                    XmlAttribute attrItemFPath = nodeItemF.Attributes["Command"];
                    if (attrItemFPath != null && File.Exists(attrItemFPath.Value))
                    {
                        //Load external log info
                        StringBuilder sbBuffer = new StringBuilder();
                        using (TextReader srSubFile = new StreamReader(attrItemFPath.Value))
                        {
                            string strSubFileContent = srSubFile.ReadToEnd();
                            srSubFile.Close();
                            sbBuffer.Append(strSubFileContent);
                        }

                        // A text replacement on the parent's markup: an ItemF element with
                        // Command="a.log" becomes the raw text of a.log, for example a few ItemS
                        // and ItemT lines; every identical ItemF under the same parent is replaced
                        // at once.
                        string strFinalContent = nodeItemDevice.InnerXml.Replace(nodeItemF.OuterXml, sbBuffer.ToString());
                        nodeItemDevice.InnerXml = strFinalContent;

                        File.Delete(attrItemFPath.Value);

                        bRet = true;
                    }
                    else
                    {
                        // Removed so the loop moves on; this pass then leaves NeedMergeLog
                        // unchanged.
                        nodeItemDevice.RemoveChild(nodeItemF);

                        bCanEraseNeedMergeLog = false;
                    }
                }
                else
                {
                    bCanEraseNeedMergeLog = false;
                }

                nodeItemFList = nodeVDSLOG.SelectNodes("//Rawdata/ItemF");

                nTotalCount = nodeItemFList.Count;
                nUpdateCount += 1;
            }

            if (bCanEraseNeedMergeLog)
            {
                bNeedMergeLog = false;

            }
        }
        catch (System.Exception)
        {
        }

        return bRet;
    }

    /// <summary>
    /// Merges one block log whose root carries NeedMergeLog equal to TRUE in any letter case; logs
    /// without it are left untouched. A file that fails to load is replaced by an empty VDSLog
    /// document and saved.
    /// </summary>
    private void TryMergeBlockLogFile(string path)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            XmlNode nodeVDSLOG;
            XmlAttribute attrNeedMergeLog;
            try
            {
                doc.Load(path);
            }
            catch
            {
                /*如果文件不存在、或者文件不是有效的xml文件，则新创建一个新的log文件(xml文件)*/
                XmlDeclaration xmlDecl = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                XmlElement root = doc.CreateElement("VDSLog");
                doc.AppendChild(root);
                doc.Save(path);
            }

            nodeVDSLOG = doc.DocumentElement;
            attrNeedMergeLog = nodeVDSLOG.Attributes["NeedMergeLog"];

            if (attrNeedMergeLog != null &&
                attrNeedMergeLog.Value.ToUpper().CompareTo("TRUE") == 0)
            {
                bool bUpdated = false;

                try
                {
                    /*ItemF中命令也开始输出日志，所以输出日志的xcp摩擦的时候需要下面的做法*/
                    bool bNeedMergeLog = true;
                    // ItemF pieces are merged before the Rawdata attributes are read, and the flag
                    // becomes False when every ItemF was resolved.
                    bUpdated = MergeAllItemF(nodeVDSLOG, ref bNeedMergeLog);
                    if (!bNeedMergeLog)
                    {
                        attrNeedMergeLog.Value = "False";
                    }

                    XmlNodeList nodeRawdataList = nodeVDSLOG.SelectNodes("//Rawdata[@ExternalLogFilePath]");
                    if (nodeRawdataList != null && nodeRawdataList.Count > 0)
                    {
                        bool bCanEraseNeedMergeLog = true;
                        for (int nIndex = 0; nIndex < nodeRawdataList.Count; nIndex++)
                        {
                            // The &= operator does not short-circuit, so every Rawdata node is
                            // tried even after one fails; all must succeed for NeedMergeLog to
                            // become False.
                            bCanEraseNeedMergeLog &= UpdateRawdata(nodeRawdataList[nIndex]);
                        }


                        if (bCanEraseNeedMergeLog)
                        {
                            attrNeedMergeLog.Value = "False";
                        }

                        // Saving is asked for whenever such a Rawdata exists, even if none could
                        // be filled.
                        bUpdated = true;
                    }

                }
                finally
                {
                    // Saving in finally writes the merged content even when a later step throws,
                    // since the external files used are already deleted.
                    if (bUpdated)
                    {
                        doc.Save(path);
                    }
                }
            }
        }
        catch (System.Exception)
        {
        }
        finally
        {
            // Clears the document's nodes; the outer catch discards any error so the worker goes
            // on with the next file.
            doc.RemoveAll();
            doc = null;
        }
    }

    /// <summary>
    /// Fills one LogBlock of a combined log from the block file named by its ExternalLogFilePath:
    /// the inner XML of the LogBlock child of that file's root is copied in, the attribute removed
    /// and the file deleted. An empty block file is deleted and the LogBlock is left as is. Always
    /// returns true.
    /// </summary>
    private bool UpdateLogBlock(XmlNode nodeLogBlock)
    {
        if (nodeLogBlock != null &&
            nodeLogBlock.Attributes != null)
        {
            XmlAttribute attrLogBlockPath = nodeLogBlock.Attributes["ExternalLogFilePath"];
            if (attrLogBlockPath != null && File.Exists(attrLogBlockPath.Value))
            {
                FileStream st = System.IO.File.Open(attrLogBlockPath.Value, FileMode.Open);
                if (st != null)
                {
                    bool bBlockLogIsNull = (st.Length <= 0);
                    st.Close();

                    if (bBlockLogIsNull)
                    {
                        File.Delete(attrLogBlockPath.Value);
                    }
                }

                if (File.Exists(attrLogBlockPath.Value))
                {
                    XmlDocument doc = new XmlDocument();
                    try
                    {
                        doc.Load(attrLogBlockPath.Value);

                        XmlNode nodeLog = doc.DocumentElement;
                        // Only a LogBlock directly under the root is taken; without one, nothing
                        // is copied and both the file and the attribute stay.
                        XmlNode nodeFuncBlock = nodeLog.SelectSingleNode("LogBlock");
                        if (nodeFuncBlock != null)
                        {
                            nodeLogBlock.InnerXml = nodeFuncBlock.InnerXml;

                            XmlAttribute attrCurrentNeedMergeLog = nodeLog.Attributes["NeedMergeLog"];
                            // A block log still marked for merging passes NeedMergeLog=True to the
                            // LogBlock's parent in the combined log, adding the attribute if it is
                            // absent.
                            if (attrCurrentNeedMergeLog != null && attrCurrentNeedMergeLog.Value.ToUpper().CompareTo("TRUE") == 0)
                            {
                                XmlNode nodeParentLog = nodeLogBlock.ParentNode;
                                if (nodeParentLog != null)
                                {
                                    if (nodeParentLog.Attributes != null)
                                    {
                                        XmlAttribute attrParentNeedMergeLog = nodeParentLog.Attributes["NeedMergeLog"];
                                        if (attrParentNeedMergeLog == null)
                                        {
                                            attrParentNeedMergeLog = nodeLogBlock.OwnerDocument.CreateAttribute("NeedMergeLog");
                                            attrParentNeedMergeLog.Value = "True";

                                            nodeParentLog.Attributes.Append(attrParentNeedMergeLog);
                                        }
                                        else
                                        {
                                            if (attrParentNeedMergeLog.Value.ToUpper().CompareTo("TRUE") != 0)
                                            {
                                                attrParentNeedMergeLog.Value = "True";
                                            }
                                        }
                                    }
                                }
                            }

                            // The attribute is removed and the file deleted only after the content
                            // is copied, so a failure earlier leaves both for a later run.
                            nodeLogBlock.Attributes.Remove(attrLogBlockPath);

                            File.Delete(attrLogBlockPath.Value);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                    finally
                    {
                        doc.RemoveAll();
                        doc = null;
                    }
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Merges one combined log: every LogBlock anywhere in it that names an external file is filled
    /// by UpdateLogBlock, and the document is saved once if any such LogBlock was found, even when
    /// none changed. A file that fails to load is replaced by an empty VDSLog document.
    /// </summary>
    private void TryMergeLogFile(string path)
    {
        XmlDocument doc = new XmlDocument();
        try
        {
            try
            {
                doc.Load(path);
            }
            catch
            {
                /*如果文件不存在、或者文件不是有效的xml文件，则新创建一个新的log文件(xml文件)*/
                XmlDeclaration xmlDecl = doc.CreateXmlDeclaration("1.0", "utf-8", "yes");
                XmlElement root = doc.CreateElement("VDSLog");
                doc.AppendChild(root);
                doc.Save(path);
            }

            XmlNodeList nodeLogBlockList = doc.DocumentElement.SelectNodes("//LogBlock[@ExternalLogFilePath]");
            if (nodeLogBlockList != null && nodeLogBlockList.Count > 0)
            {
                try
                {
                    for (int nIndex = 0; nIndex < nodeLogBlockList.Count; nIndex++)
                    {
                        UpdateLogBlock(nodeLogBlockList[nIndex]);
                    }
                }
                finally
                {
                    doc.Save(path);
                }
            }
        }
        catch (System.Exception)
        {
        }
        finally
        {
            doc.RemoveAll();
            doc = null;
        }
    }

    private void MergeThreadWorker(object objParameter)
    {
        MergeThreadWorkerParameter paraMergeLog = (MergeThreadWorkerParameter)objParameter;

        if (paraMergeLog == null)
        {
            return;
        }

        List<string> lstFilesBlock = new List<string>();
        List<string> lstFilesTotal = new List<string>();

        GetFilesToMerge(paraMergeLog.m_strDirectory, lstFilesBlock, lstFilesTotal);

        for (int nIndex = 0; nIndex < lstFilesBlock.Count; nIndex++)
        {
            // Checked again because an earlier merge may already have deleted this file as another
            // log's external piece.
            if (File.Exists(lstFilesBlock[nIndex]))
            {
                TryMergeBlockLogFile(lstFilesBlock[nIndex]);
            }
        }

        for (int nIndex = 0; nIndex < lstFilesTotal.Count; nIndex++)
        {
            if (File.Exists(lstFilesTotal[nIndex]))
            {
                TryMergeLogFile(lstFilesTotal[nIndex]);
            }
        }

        if (paraMergeLog.m_hWaiter != null)
        {
            paraMergeLog.m_hWaiter.Set();
        }
    }

    /// <summary>
    /// 获取合并会用到的文件列表，区分Block日志、合并日志和其他日志
    /// </summary>
    /// <param name="dir"></param>
    /// <param name="lstFilesBlock"></param>
    /// <param name="lstFilesTotal"></param>
    /// <returns></returns>
    private string[] GetFilesToMerge(string dir, List<string> lstFilesBlock, List<string> lstFilesTotal)
    {
        // Only top-level files are listed, as full paths. A path containing _Block_ after its
        // first character counts as a block log whatever its extension, as
        // C:\logs\Run_Block_1.xml; remaining .xml files such as C:\logs\Run.xml are combined logs;
        // the rest are returned.
        string[] allFiles = Directory.GetFiles(dir);
        List<string> lstFilesOtherType = new List<string>();

        for (int nIndex = 0; nIndex < allFiles.Length; nIndex++)
        {
            if (allFiles[nIndex].IndexOf("_Block_", StringComparison.OrdinalIgnoreCase) > 0)
            {
                lstFilesBlock.Add(allFiles[nIndex]);
            }
            else if (allFiles[nIndex].EndsWith(".xml", StringComparison.OrdinalIgnoreCase))
            {
                lstFilesTotal.Add(allFiles[nIndex]);
            }
            else
            {
                lstFilesOtherType.Add(allFiles[nIndex]);
            }
        }

        return lstFilesOtherType.ToArray();
    }

    /// <summary>
    /// Returns at once when the directory is missing, after setting the wait handle if one is
    /// given.
    /// </summary>
    public void Merge(string strDirectory, EventWaitHandle waiter)
    {
        if (!Directory.Exists(strDirectory))
        {
            if (waiter != null)
            {
                waiter.Set();
            }
            return;
        }

        // A new thread per call; it is a foreground thread by default, so the process stays alive
        // until the merge ends.
        ParameterizedThreadStart pts = new ParameterizedThreadStart(MergeThreadWorker);
        Thread workThread = new Thread(pts);
        workThread.Name = "LogFileMerger";

        workThread.Start(new MergeThreadWorkerParameter(strDirectory, waiter));
    }
}
}
