/*
 * Shows the per-ECU outcome of a configuration write as a tree and sets an overall pass or fail
 * title from a result XML document. The main constructor prunes earlier VIN entries from the
 * caller's document, stores it, and calls InitForm. InitForm builds one root node per Vehicle/ECU
 * element, uses SetHexNode to attach read, write and read-again detail rows with OK or Error
 * icons, and then calls SummaryReport. SummaryReport publishes the overall outcome through the
 * static SaveConfig.writeOK. Selecting a node routes by its label to SummaryReport, ECUReport or
 * SingleReport. The resultTreeNode field is state shared by InitForm and SetHexNode.
 */
using System;
using System.Text;
using System.Xml;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Collections.Generic;
using VDS.Utils;
using VDS.Common.Forms;
using VDS.Print;
using VDS.Dico;
using VDS.ProgramAndCode;

namespace VDS.Forms
{
    /// <summary>
    /// Borderless dialog derived from BaseForm. The report methods all read the single XML document
    /// in _xmlResult and expect a Vehicle root whose ECU children carry a name attribute.
    /// </summary>
    public class WriteResultForm : BaseForm
    {
        /// <summary>
        /// Starts as an empty document and is replaced by the constructor argument. The
        /// parameterless constructor and the early-return path both leave it empty, so the report
        /// methods then find no Vehicle element.
        /// </summary>
        XmlDocument _xmlResult = new XmlDocument();
        string _reportName = string.Empty;
        /// <summary>
        /// The pass, fail and not-started texts are fetched once per instance, because field
        /// initializers run before either constructor body. GetLongName and SummaryReport compare
        /// element text against them by exact or prefix match.
        /// </summary>
        string strUnpass = VdsString.GetVdsString(158);
        string strPass = VdsString.GetVdsString(159);
        string strUnStart = VdsString.GetVdsString(700);
        private bool isResult;

        public XmlElement temp_xml_Element;

        /// <summary>
        /// Result node of the ECU currently being built. InitForm assigns it before each SetHexNode
        /// call, and SetHexNode dereferences it, so SetHexNode must not run before InitForm has
        /// created one.
        /// </summary>
        private System.Windows.Forms.TreeNode resultTreeNode;
        
        /// <summary>
        /// Only localizes the label and button captions. No document is loaded and InitForm is not
        /// called, so the tree stays empty.
        /// </summary>
        public WriteResultForm()
        {
            InitializeComponent();
            this.label1.Text = VdsString.GetVdsString(168);
            this.btnPrint.Text = VdsString.GetVdsString(90);
            this.btnSure.Text = VdsString.GetVdsString(24);
        }

        #region method

        public WriteResultForm(XmlDocument xmlResult, string reportName, bool result)
        {
            // This check happens before InitializeComponent. When the device status is false, the
            // instance hides with no controls created and keeps the empty document.
            if (false == VDSCore.DeviceStatus)
            {
                this.Hide();
                return;
            }
            isResult = result;
            InitializeComponent();
            this.label1.Text = VdsString.GetVdsString(168);
            this.btnPrint.Text = VdsString.GetVdsString(90);
            this.btnSure.Text = VdsString.GetVdsString(24);
            // JoinEmsVINSave changes the caller's document in place before it is stored. InitForm
            // and every later report therefore see the pruned tree.
            JoinEmsVINSave(xmlResult);
            _xmlResult = xmlResult;
            _reportName = reportName;
            InitForm();
        }

        /// <summary>
        /// For each ECU, walks its direct VIN children in order. Whenever a later VIN has more than
        /// two child nodes, the VIN seen just before it is marked for removal; a later VIN with two
        /// or fewer children leaves the earlier one in place. Example: VIN a, then VIN b with three
        /// children, then VIN c with one child removes only a, so b and c remain.
        /// </summary>
        private void JoinEmsVINSave(XmlDocument xmlResult)
        {
            // Selecting Vehicle first throws when the document has no Vehicle element. The
            // absolute path /Vehicle/ECU is then evaluated from the document root, whatever the
            // context node.
            var ecuNodes = xmlResult.SelectSingleNode("Vehicle").SelectNodes("/Vehicle/ECU");
            List<XmlNode> removeNodes = new List<XmlNode>();
            if (ecuNodes != null)
            {
                foreach (XmlNode ecuNode in ecuNodes)
                {
                    // Records only whether a first VIN has been seen in this ECU. It resets per
                    // ECU, so VIN entries are never compared across ECUs.
                    bool haveEms = false;
                    XmlNode saveVinNode = null;
                    if (ecuNode.ChildNodes!=null)
                    {
                        foreach (XmlNode vinNodeInner in ecuNode.ChildNodes)
                        {
                            if (vinNodeInner.Name == "VIN")
                            {
                                if (!haveEms)
                                {
                                    haveEms = true;
                                    saveVinNode = vinNodeInner;
                                }
                                else
                                {
                                    if (vinNodeInner.ChildNodes != null && vinNodeInner.ChildNodes.Count > 2)
                                    {
                                        removeNodes.Add(saveVinNode);
                                    }
                                    saveVinNode = vinNodeInner;
                                }
                            }
                        }
                    }
                }
                // Removal waits until every ECU has been scanned. ChildNodes is a live list, and
                // removing from it while it is being enumerated would shift the remaining entries.
                foreach (XmlNode removeNode in removeNodes)
                {
                    removeNode.ParentNode.RemoveChild(removeNode);
                }
            }
        }

        /// <summary>
        /// 默认情况下所有ECU所有模块都成功，则生成结果报告成功，有一个失败则失败
        /// </summary>
        public void SummaryReport()
        {
            // Scans the ECUs and stops at the first one that fails. The title becomes the report
            // name followed by string 163 if any ECU failed, or string 162 otherwise, and the same
            // outcome is stored in SaveConfig.writeOK.
            StringBuilder strInfo = new StringBuilder();
            string result = string.Empty;

            XmlNodeList ecuNodes = _xmlResult.SelectSingleNode("Vehicle").SelectNodes("/Vehicle/ECU");
            // isUnpass is false at the top of each ECU iteration, because the loop breaks as soon
            // as it turns true. The plain assignments below therefore never discard an earlier
            // failure.
            bool isUnpass = false;
            if (ecuNodes != null)
            {
                foreach (XmlNode ecuNode in ecuNodes)
                {
                    // A VIN is inspected only if its combined descendant text contains the fail
                    // string. Then only the first child of ReadStatus is compared whole against
                    // strUnpass, and if that did not fail, the first child of WriteStatus.
                    // ReadStatusAgain is not consulted here, unlike in GetLongName.
                    XmlNode vinNode = ecuNode.SelectSingleNode("VIN");
                    if (vinNode != null && vinNode.InnerText.Contains(VdsString.GetVdsString(158)) && !string.IsNullOrEmpty(vinNode.InnerText))
                    {
                        if (vinNode.SelectSingleNode("ReadStatus") != null)
                        {
                            foreach (XmlNode node in vinNode.SelectSingleNode("ReadStatus"))
                            {
                                isUnpass = node.InnerText.Equals(strUnpass) ? true : false;
                                break;
                            }
                        }
                        if (!isUnpass)
                        {
                            if (vinNode.SelectSingleNode("WriteStatus") != null)
                            {
                                foreach (XmlNode node in vinNode.SelectSingleNode("WriteStatus"))
                                {
                                    isUnpass = node.InnerText.Equals(strUnpass) ? true : false;
                                    break;
                                }
                            }
                        }
                    }

                    if (!isUnpass)
                    {
                        // DataBlocks are checked only when the VIN did not already fail. Any block
                        // containing the fail string can set isUnpass through its first ReadStatus
                        // or WriteStatus child, but a passing block never clears it.
                        XmlNodeList dataBlockNodes = ecuNode.SelectNodes("Configure/DataBlock");
                        if (dataBlockNodes != null)
                        {
                            foreach (XmlNode dataBlockNode in dataBlockNodes)
                            {
                                if (dataBlockNode.InnerText.Contains(VdsString.GetVdsString(158)) && !string.IsNullOrEmpty(dataBlockNode.InnerText))
                                {
                                    if (dataBlockNode.SelectSingleNode("ReadStatus") != null)
                                    {
                                        foreach (XmlNode node in dataBlockNode.SelectSingleNode("ReadStatus"))
                                        {
                                            if (!node.InnerText.Equals(strUnpass)) break;
                                            isUnpass = true;
                                            break;
                                        }
                                    }

                                    if (!isUnpass)
                                    {
                                        if (dataBlockNode.SelectSingleNode("WriteStatus") != null)
                                        {
                                            foreach (XmlNode node in dataBlockNode.SelectSingleNode("WriteStatus"))
                                            {
                                                if (!node.InnerText.Equals(strUnpass)) break;
                                                isUnpass = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // An ECU's InnerText joins all its descendant text, so StartsWith tests the
                    // first text in document order. An ECU whose leading text begins with string
                    // 700, 157 or 158 fails here even when no status element was flagged.
                    if (ecuNode.InnerText.StartsWith(VdsString.GetVdsString(700)) || ecuNode.InnerText.StartsWith(VdsString.GetVdsString(157))
                        || ecuNode.InnerText.StartsWith(VdsString.GetVdsString(158)))
                    {
                        isUnpass = true;
                    }
                    if (isUnpass)
                    {
                        break;
                    }
                }
            }
            // Only the Chinese UI joins the report name and the outcome without a space; other
            // languages insert one.
            if (VDSCore.GetLanguage() == "ZH")
            {
                result = string.Format("{0}{1}", this._reportName, isUnpass ? VdsString.GetVdsString(163) : VdsString.GetVdsString(162));
            }
            else
            {
                result = string.Format("{0} {1}", this._reportName, isUnpass ? VdsString.GetVdsString(163) : VdsString.GetVdsString(162));
            }
            this.lblTitle.Text = result;
            // SaveConfig.writeOK is static shared state that InitForm's catch also clears. It
            // reflects whichever of the two ran last.
            if (!isUnpass)
            {
                SaveConfig.writeOK = true;
                return;
            }
            else
            {
                SaveConfig.writeOK = false;
                return;
            }
        }

        public void ECUReport(string ecuName)
        {
            // Finds the ECU whose name attribute equals ecuName, then classifies its FeatureKey,
            // VIN and each DataBlock. A node passes when its text starts with string 156 or is
            // empty, and fails otherwise; one failure outranks any number of passes. The text
            // lines and headline are kept in local variables. The only visible effect is the title
            // set when the ECU has none of those three kinds of element.
            StringBuilder strInfo = new StringBuilder();
            string result = string.Empty;

            XmlNode vehicleNode = _xmlResult.SelectSingleNode("Vehicle");
            XmlNode ecuNodeFind = null;
            XmlNodeList ecuNodes = vehicleNode.SelectNodes("/Vehicle/ECU");
            if (ecuNodes != null)
            {
                foreach (XmlNode ecuNode in ecuNodes)
                {
                    // An ECU element without a name attribute makes Attributes["name"] null, so
                    // this comparison throws before later ECUs are checked.
                    if (ecuNode.Attributes["name"].Value == ecuName)
                    {
                        ecuNodeFind = ecuNode;
                        break;
                    }
                }
                bool isPass = false;
                bool isUnPass = false;
                string strReport = string.Empty;
                if (ecuNodeFind != null)
                {
                    XmlNode featureKeyNode = ecuNodeFind.SelectSingleNode("FeatureKey");
                    if (featureKeyNode != null)
                    {
                        if (featureKeyNode.InnerText.StartsWith(VdsString.GetVdsString(156))
                            || featureKeyNode.InnerText == null || featureKeyNode.InnerText == string.Empty)
                        {
                            strInfo.Append("Feature Key - " + VdsString.GetVdsString(159) + "\r\n\r\n");
                            isPass = true;
                        }
                        else
                        {
                            strInfo.Append("Feature Key - " + VdsString.GetVdsString(158) + "\r\n\r\n");
                            isUnPass = true;
                        }
                    }

                    XmlNode vinNode = ecuNodeFind.SelectSingleNode("VIN");
                    if (vinNode != null)
                    {
                        if (vinNode.InnerText.StartsWith(VdsString.GetVdsString(156))
                            || vinNode.InnerText == null || vinNode.InnerText == string.Empty)
                        {
                            strInfo.Append("VIN - " + VdsString.GetVdsString(159) + "\r\n\r\n");
                            isPass = true;
                        }
                        else
                        {
                            strInfo.Append("VIN - " + VdsString.GetVdsString(158) + "\r\n\r\n");
                            isUnPass = true;
                        }
                    }

                    XmlNodeList dtNodes = ecuNodeFind.SelectNodes("Configure/DataBlock");
                    if (dtNodes != null)
                    {
                        foreach (XmlNode dtNode in dtNodes)
                        {
                            if (dtNode.InnerText.StartsWith(VdsString.GetVdsString(156))
                                || dtNode.InnerText == null || dtNode.InnerText == string.Empty)
                            {
                                strInfo.AppendFormat(VdsString.GetVdsString(167) + " {0} - " + VdsString.GetVdsString(159) + "\r\n\r\n",
                                    dtNode.Attributes["blockNo"].Value);
                                isPass = true;
                            }
                            else
                            {
                                strInfo.AppendFormat(VdsString.GetVdsString(167) + " {0} - " + VdsString.GetVdsString(158) + "\r\n\r\n",
                                    dtNode.Attributes["blockNo"].Value);
                                isUnPass = true;
                            }
                        }
                    }
                    // The middle part is string 160 when the report name equals that text, and
                    // string 161 otherwise. Example: with a failing VIN the headline is ecuName,
                    // then that part, then string 163, then three CRLF pairs.
                    if (isUnPass)
                    {
                        result = string.Format("{0}{1}{2}\r\n\r\n\r\n",
                            ecuName, this._reportName == VdsString.GetVdsString(160) ? VdsString.GetVdsString(160) : VdsString.GetVdsString(161),
                            VdsString.GetVdsString(163));
                    }
                    else if (isPass)
                    {
                        result = string.Format("{0}{1}{2}\r\n\r\n\r\n",
                            ecuName, this._reportName == VdsString.GetVdsString(160) ? VdsString.GetVdsString(160) : VdsString.GetVdsString(161),
                            VdsString.GetVdsString(162));
                    }
                    else
                    {
                        // Reached only when the ECU has no FeatureKey, VIN or DataBlock element.
                        // The title is overwritten, and the headline depends on whether the ECU's
                        // leading text starts with string 157.
                        this.lblTitle.Text = VdsString.GetVdsString(160) + VdsString.GetVdsString(163);
                        if (ecuNodeFind.InnerText.StartsWith(VdsString.GetVdsString(157)))
                        {
                            result = string.Format("{0}" + VdsString.GetVdsString(157) + "\r\n\r\n\r\n", ecuName);
                        }
                        else
                        {
                            result = string.Format("{0}" + VdsString.GetVdsString(158) + "\r\n\r\n\r\n", ecuName);
                        }
                    }
                }
            }
            else
            {
                // Taken only when SelectNodes yields no list at all. An ecuName that matches no
                // element instead leaves result empty.
                result = string.Format("{0}{1}{2}\r\n\r\n\r\n",
                    ecuName, this._reportName == VdsString.GetVdsString(160) ? VdsString.GetVdsString(160) : VdsString.GetVdsString(161),
                    VdsString.GetVdsString(163));
            }
        }

        public string SingleReport(string ecuName, int commandType, string blockNo)
        {
            // Returns the status line for one command of one ECU. commandType 1 reads FeatureKey,
            // 2 reads VIN, and any other value reads the DataBlock whose blockNo attribute equals
            // blockNo. The line is string 159 for a pass (text starting with string 156, or empty)
            // or string 158 otherwise, followed by a blank line. An unknown ECU, a missing element
            // or an unmatched block returns an empty string.
            StringBuilder strInfo = new StringBuilder();
            XmlNode vehicleNode = _xmlResult.SelectSingleNode("Vehicle");
            XmlNode ecuNodeFind = null;
            XmlNodeList ecuNodes = vehicleNode.SelectNodes("/Vehicle/ECU");
            if (ecuNodes != null)
            {
                foreach (XmlNode ecuNode in ecuNodes)
                {
                    if (ecuNode.Attributes["name"].Value == ecuName)
                    {
                        ecuNodeFind = ecuNode;
                        break;
                    }
                }

                if (ecuNodeFind != null)
                {
                    if (commandType == 1)
                    {
                        XmlNode featureKeyNode = ecuNodeFind.SelectSingleNode("FeatureKey");
                        if (featureKeyNode != null)
                        {
                            if (featureKeyNode.InnerText.StartsWith(VdsString.GetVdsString(156))
                                || featureKeyNode.InnerText == null || featureKeyNode.InnerText == string.Empty)
                            {
                                strInfo.Append(VdsString.GetVdsString(159) + "\r\n\r\n");
                            }
                            else
                            {
                                strInfo.Append(VdsString.GetVdsString(158) + "\r\n\r\n");
                            }
                        }
                    }
                    else if (commandType == 2)
                    {
                        XmlNode vinNode = ecuNodeFind.SelectSingleNode("VIN");
                        if (vinNode != null)
                        {
                            if (vinNode.InnerText.StartsWith(VdsString.GetVdsString(156))
                                || vinNode.InnerText == null || vinNode.InnerText == string.Empty)
                            {
                                strInfo.Append(VdsString.GetVdsString(159) + "\r\n\r\n");
                            }
                            else
                            {
                                strInfo.Append(VdsString.GetVdsString(158) + "\r\n\r\n");
                            }
                        }
                    }
                    else
                    {
                        XmlNodeList dtNodes = ecuNodeFind.SelectNodes("Configure/DataBlock");
                        if (dtNodes != null)
                        {
                            foreach (XmlNode dtNode in dtNodes)
                            {
                                if (dtNode.Attributes["blockNo"].Value == blockNo)
                                {
                                    if (dtNode.InnerText.StartsWith(VdsString.GetVdsString(156))
                                        || dtNode.InnerText == null || dtNode.InnerText == string.Empty)
                                    {
                                        // blockNo appears in the output only if the looked-up text
                                        // contains a {0} placeholder for AppendFormat to fill.
                                        strInfo.AppendFormat(VdsString.GetVdsString(159) + "\r\n\r\n", blockNo);
                                    }
                                    else
                                    {
                                        strInfo.AppendFormat(VdsString.GetVdsString(158) + "\r\n\r\n", blockNo);
                                    }
                                    // Stops at the first block with the matching number, so a
                                    // later block with the same blockNo is never reported.
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return strInfo.ToString();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            // Hides rather than closes, so the instance, its tree and _xmlResult stay alive and
            // the form can be shown again.
            this.Hide();
        }

        public void InitForm()
        {
            try
            {
                // The five images must be added in this order because icon indices are positional:
                // 0 summary, 1 ECU, 2 command record, 3 OK, 4 Error. SetHexNode relies on indices
                // 3 and 4. Paths are relative to the working directory, and a missing file throws
                // into the catch below.
                ImageList imageList = new ImageList();
                imageList.Images.Add(Image.FromFile(System.IO.Path.Combine("Data", "Resources", "Summary.JPG")));
                imageList.Images.Add(Image.FromFile(System.IO.Path.Combine("Data", "Resources", "ECU.JPG")));
                imageList.Images.Add(Image.FromFile(System.IO.Path.Combine("Data", "Resources", "Command.JPG")));
                imageList.Images.Add(Image.FromFile(System.IO.Path.Combine("Data", "Resources", "OK.gif")));
                imageList.Images.Add(Image.FromFile(System.IO.Path.Combine("Data", "Resources", "Error.gif")));

                treeView1.ImageList = imageList;
                // Clearing first means a second InitForm call rebuilds the tree instead of
                // duplicating it. The summary node is always the first root and keeps icon 0.
                treeView1.Nodes.Clear();
                TreeNode summaryNode = new TreeNode(VdsString.GetVdsString(165));
                summaryNode.ImageIndex = 0;
                summaryNode.SelectedImageIndex = 0;
                this.treeView1.Nodes.Add(summaryNode);
                XmlNode vehicleNode = _xmlResult.SelectSingleNode("Vehicle");
                // Returning here skips SummaryReport, so the title keeps its designer text and
                // SaveConfig.writeOK is left unchanged.
                if (vehicleNode == null) return;

                // The relative path ECU selects the direct children of Vehicle, the same set the
                // report methods reach through /Vehicle/ECU.
                XmlNodeList ecuNodes = vehicleNode.SelectNodes("ECU");
                if (ecuNodes != null)
                {
                    foreach (XmlNode ecuNode in ecuNodes)
                    {
                        // The label is the whole status line from GetLongName: family name, status
                        // and trailing line breaks, not the bare ECU name. The EMS-to-ECM swap and
                        // the ABS comparison apply to that whole line.
                        string ecuName = this.GetLongName(ecuNode);
                        if (ecuName.Contains("EMS"))
                        {
                            ecuName = ecuName.Replace("EMS", "ECM");
                        }
                        if (VDSCenter.Vehicle.InternalModel == "ZP11MY13" && ecuName == "ABS")                        {
                            ecuName = "SCS/ABS";
                        }
                        // Each ECU becomes a root-level node with two children: the command-record
                        // node, which holds one node per command, and the per-ECU result node
                        // whose icon SetHexNode updates.
                        TreeNode ecuTreeNode = new TreeNode(ecuName);
                        ecuTreeNode.ImageIndex = 1;
                        ecuTreeNode.SelectedImageIndex = 1;
                        this.treeView1.Nodes.Add(ecuTreeNode);

                        TreeNode cmdRecordTreeNode = new TreeNode(VdsString.GetVdsString(166));
                        cmdRecordTreeNode.ImageIndex = 2;
                        cmdRecordTreeNode.SelectedImageIndex = 2;
                        ecuTreeNode.Nodes.Add(cmdRecordTreeNode);

                        // The field is replaced for every ECU before SetHexNode runs, and
                        // SetHexNode sets its icon on each call. Once any command of the ECU shows
                        // Error, the result node keeps the Error icon.
                        resultTreeNode = new TreeNode(VdsString.GetVdsString(1285));
                        resultTreeNode.ImageIndex = 0;
                        resultTreeNode.SelectedImageIndex = 0;
                        ecuTreeNode.Nodes.Add(resultTreeNode);
                        // FeatureKey and VIN nodes are created only when the element exists, and
                        // they are filled by SetHexNode before being attached. DataBlock nodes are
                        // attached first and filled afterwards, which yields the same tree.
                        XmlNode featureKeyNode = ecuNode.SelectSingleNode("FeatureKey");
                        TreeNode featureKeyTreeNode = null;
                        if (featureKeyNode != null)
                        {
                            featureKeyTreeNode = new TreeNode("Feature Key");
                            this.SetHexNode(featureKeyNode, featureKeyTreeNode);
                            cmdRecordTreeNode.Nodes.Add(featureKeyTreeNode);
                        }

                        XmlNode vinNode = ecuNode.SelectSingleNode("VIN");
                        TreeNode vinTreeNode = null;
                        if (vinNode != null)
                        {
                            vinTreeNode = new TreeNode("VIN");
                            this.SetHexNode(vinNode, vinTreeNode);
                            cmdRecordTreeNode.Nodes.Add(vinTreeNode);
                        }

                        XmlNode configureNode = ecuNode.SelectSingleNode("Configure");
                        if (configureNode != null)
                        {
                            XmlNodeList dtNodes = configureNode.SelectNodes("DataBlock");
                            if (dtNodes != null)
                            {
                                foreach (XmlNode dtNode in dtNodes)
                                {
                                    // A DataBlock without a blockNo attribute throws here, which
                                    // sends the rest of the tree build into the catch.
                                    string dtNo = dtNode.Attributes["blockNo"].Value;
                                    TreeNode dtTreeNode = new TreeNode(string.Format(VdsString.GetVdsString(167) + " {0}", dtNo));
                                    cmdRecordTreeNode.Nodes.Add(dtTreeNode);
                                    this.SetHexNode(dtNode, dtTreeNode);
                                }
                            }
                        }
                    }
                }

                // The summary runs last, so its title and SaveConfig.writeOK are set only after
                // the whole tree was built without an exception.
                this.SummaryReport();
            }
            catch (Exception ex)
            {
                // Any failure while building is written to the console and to VDSCore.Log, the
                // title is set to string 163 and SaveConfig.writeOK is cleared. Nodes added before
                // the exception stay in the view.
                Console.WriteLine(ex.ToString());
                VDSCore.Log.Append(ex.ToString());
                this.lblTitle.Text = VdsString.GetVdsString(163);
                SaveConfig.writeOK = false;
            }
        }

        private void SetHexNode(XmlNode xmlNode, TreeNode treeNode)
        {
            // Fills one command node with detail rows and chooses its icon and the ECU result
            // icon. The value row and the three read rows are added; the write rows only when
            // WriteStatus exists, and the read-again rows only when ReadStatusAgain exists. Each
            // row label is a looked-up prefix followed by the element text or an attribute value.
            TreeNode valueTN = null;
            TreeNode readReadTN = null;
            TreeNode gotReadTN = null;
            TreeNode writeReqTN = null;
            TreeNode gotWriteTN = null;
            TreeNode readReqAgainTN = null;
            TreeNode gotReadAgainTN = null;
            TreeNode resultReadTn = null;
            TreeNode resultWriteTn = null;
            TreeNode resultReadAgainTn = null;

            XmlNode readNode = null;
            XmlNode writeNode = null;
            XmlNode readAgainNode = null;
            // Results default to the fail text. A missing status element therefore counts as
            // failed in the icon rules below, unless a rule ignores that element.
            string resultRead = VdsString.GetVdsString(158);
            string resultWrite = VdsString.GetVdsString(158);
            string resultReadAgain = VdsString.GetVdsString(158);

            if (null == treeNode) return;

            // With a null element the read, write and read-again rows are built from the fail text
            // and No Data. InitForm itself checks each element before calling, so it never passes
            // null.
            if (null == xmlNode)
            {
                resultReadTn = new TreeNode(VdsString.GetVdsString(1647) + VdsString.GetVdsString(158));
                readReadTN = new TreeNode(VdsString.GetVdsString(1648) + "No Data");
                gotReadTN = new TreeNode(VdsString.GetVdsString(1649) + "No Data");
                resultWriteTn = new TreeNode(VdsString.GetVdsString(1650) + VdsString.GetVdsString(158));
                writeReqTN = new TreeNode(VdsString.GetVdsString(1651) + "No Data");
                gotWriteTN = new TreeNode(VdsString.GetVdsString(1652) + "No Data");
                resultReadAgainTn = new TreeNode(VdsString.GetVdsString(1653) + VdsString.GetVdsString(158));
                readReqAgainTN = new TreeNode(VdsString.GetVdsString(1654) + "No Data");
                gotReadAgainTN = new TreeNode(VdsString.GetVdsString(1655) + "No Data");
            }
            else
            {
                XmlNode valueNode = xmlNode.SelectSingleNode("realValue");
                string strValue = "";
                if (valueNode != null)
                {
                    strValue = valueNode.InnerText;
                }
                readNode = xmlNode.SelectSingleNode("ReadStatus");
                writeNode = xmlNode.SelectSingleNode("WriteStatus");
                readAgainNode = xmlNode.SelectSingleNode("ReadStatusAgain");

                string strReadReq = "No Data";
                string strGotRead = "No Data";
                if (readNode != null)
                {
                    // readReq and readRes are required once ReadStatus exists: a missing attribute
                    // gives null and .Value throws, which InitForm catches. Empty values fall back
                    // to the fail text for the result and to No Data for request and response. The
                    // write and read-again blocks below follow the same rules.
                    strReadReq = readNode.Attributes["readReq"].Value;
                    strGotRead = readNode.Attributes["readRes"].Value;
                    resultRead = readNode.InnerText.ToString();
                    if (resultRead == "") resultRead = VdsString.GetVdsString(158);
                    if (strGotRead == "") strGotRead = "No Data";
                    if (strReadReq == "") strReadReq = "No Data";
                }

                string strWriteReq = "No Data";
                string strGotWrite = "No Data";
                if (writeNode != null)
                {
                    strWriteReq = writeNode.Attributes["writeReq"].Value;
                    strGotWrite = writeNode.Attributes["writeRes"].Value;
                    resultWrite = writeNode.InnerText.ToString();
                    if (resultWrite == "") resultWrite = VdsString.GetVdsString(158);
                    if (strWriteReq == "") strWriteReq = "No Data";
                    if (strGotWrite == "") strGotWrite = "No Data";
                }

                string strReadReqAgain = "No Data";
                string strGotReadAgain = "No Data";
                if (readAgainNode != null)
                {
                    strReadReqAgain = readAgainNode.Attributes["readReqAgain"].Value;
                    strGotReadAgain = readAgainNode.Attributes["readResAgain"].Value;
                    resultReadAgain = readAgainNode.InnerText.ToString();
                    if (resultReadAgain == "") resultReadAgain = VdsString.GetVdsString(158);
                    if (strGotReadAgain == "") strGotReadAgain = "No Data";
                    if (strReadReqAgain == "") strReadReqAgain = "No Data";
                }

                valueTN = new TreeNode(VdsString.GetVdsString(1656) + strValue);
                resultReadTn = new TreeNode(VdsString.GetVdsString(1647) + resultRead);
                readReadTN = new TreeNode(VdsString.GetVdsString(1648) + strReadReq);
                gotReadTN = new TreeNode(VdsString.GetVdsString(1649) + strGotRead);
                resultWriteTn = new TreeNode(VdsString.GetVdsString(1650) + resultWrite);
                writeReqTN = new TreeNode(VdsString.GetVdsString(1651) + strWriteReq);
                gotWriteTN = new TreeNode(VdsString.GetVdsString(1652) + strGotWrite);
                resultReadAgainTn = new TreeNode(VdsString.GetVdsString(1653) + resultReadAgain);
                readReqAgainTN = new TreeNode(VdsString.GetVdsString(1654) + strReadReqAgain);
                gotReadAgainTN = new TreeNode(VdsString.GetVdsString(1655) + strGotReadAgain);
            }

            // The icon rules apply in order. A read-again result equal to the pass text gives OK.
            // A ReadStatusAgain whose text is the fail text, or empty, gives Error. Otherwise a
            // passing read gives OK if the write also passed or there is no WriteStatus, and Error
            // in every other case. Example: a passing ReadStatus with no WriteStatus or
            // ReadStatusAgain gives OK, but the same with a WriteStatus holding other text gives
            // Error.
            if (resultReadAgain == VdsString.GetVdsString(159))
            {
                treeNode.ImageIndex = 3;
                treeNode.SelectedImageIndex = 3;
                if (resultTreeNode.ImageIndex != 4)
                {
                    resultTreeNode.ImageIndex = 3;
                    resultTreeNode.SelectedImageIndex = 3;
                }
            }
            else
            {
                // A ReadStatusAgain holding text other than the pass or fail string falls through
                // to the read and write checks, just like a missing ReadStatusAgain.
                if (readAgainNode != null && resultReadAgain == VdsString.GetVdsString(158))
                {
                    treeNode.ImageIndex = 4;
                    treeNode.SelectedImageIndex = 4;
                    resultTreeNode.ImageIndex = 4;
                    resultTreeNode.SelectedImageIndex = 4;
                }
                else if (resultRead == VdsString.GetVdsString(159))
                {
                    if (resultWrite == VdsString.GetVdsString(159) || null == writeNode)
                    {
                        treeNode.ImageIndex = 3;
                        treeNode.SelectedImageIndex = 3;
                        if (resultTreeNode.ImageIndex != 4)
                        {
                            resultTreeNode.ImageIndex = 3;
                            resultTreeNode.SelectedImageIndex = 3;
                        }
                    }
                    else
                    {
                        treeNode.ImageIndex = 4;
                        treeNode.SelectedImageIndex = 4;
                        resultTreeNode.ImageIndex = 4;
                        resultTreeNode.SelectedImageIndex = 4;
                    }
                }
                else
                {
                    treeNode.ImageIndex = 4;
                    treeNode.SelectedImageIndex = 4;
                    resultTreeNode.ImageIndex = 4;
                    resultTreeNode.SelectedImageIndex = 4;
                }
            }

            // Detail rows show image 1, the ECU picture; only ImageIndex is set on them.
            valueTN.ImageIndex = 1;
            resultReadTn.ImageIndex = 1;
            readReadTN.ImageIndex = 1;
            gotReadTN.ImageIndex = 1;
            resultWriteTn.ImageIndex = 1;
            writeReqTN.ImageIndex = 1;
            gotWriteTN.ImageIndex = 1;
            resultReadAgainTn.ImageIndex = 1;
            readReqAgainTN.ImageIndex = 1;
            gotReadAgainTN.ImageIndex = 1;

            // Row order is fixed: value, read result, read request, read response, then the write
            // triple and the read-again triple when present.
            treeNode.Nodes.Add(valueTN);
            treeNode.Nodes.Add(resultReadTn);
            treeNode.Nodes.Add(readReadTN);
            treeNode.Nodes.Add(gotReadTN);
            if(writeNode != null)
            {
                treeNode.Nodes.Add(resultWriteTn);
                treeNode.Nodes.Add(writeReqTN);
                treeNode.Nodes.Add(gotWriteTN);
            }
            if(readAgainNode != null)
            {
                treeNode.Nodes.Add(resultReadAgainTn);
                treeNode.Nodes.Add(readReqAgainTN);
                treeNode.Nodes.Add(gotReadAgainTN);
            }
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Routes the selection by its label text. Command nodes sit under the command-record
            // node, two levels below their ECU node, hence Parent.Parent; the command-record
            // node's own parent is the ECU node. The summary label calls SummaryReport. Any other
            // label, including ECU nodes, result nodes and detail rows, is passed to ECUReport as
            // an ECU name.
            string selectText = this.treeView1.SelectedNode.Text;
            string ecuName = string.Empty;
            int commandType;
            string blockNo = string.Empty;
            if ((selectText == "Feature Key") || (selectText == "VIN")
                || selectText.StartsWith(VdsString.GetVdsString(167)))
            {
                ecuName = this.treeView1.SelectedNode.Parent.Parent.Text;
                if (selectText == "Feature Key")
                {
                    commandType = 1;
                }
                else if (selectText == "VIN")
                {
                    commandType = 2;
                }
                else
                {
                    commandType = 3;
                    // The DataBlock label is string 167, a space, then blockNo. Removing two
                    // characters and trimming recovers blockNo when that prefix is one or two
                    // characters long; for example, "B 12" becomes "12".
                    blockNo = selectText.Remove(0, 2).Trim();
                }
                this.SingleReport(ecuName, commandType, blockNo);
            }
            else if (selectText == VdsString.GetVdsString(166))
            {
                ecuName = this.treeView1.SelectedNode.Parent.Text;
                this.ECUReport(ecuName);
            }
            else if (selectText == VdsString.GetVdsString(165))
            {
                this.SummaryReport();
            }
            else
            {
                ecuName = this.treeView1.SelectedNode.Text;
                this.ECUReport(ecuName);
            }
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Expanding every node first puts the tree in its fully opened state before
                // PrintTree receives it. The current title text becomes the print heading.
                this.treeView1.ExpandAll();
                PrintUtility printUtility = new PrintUtility(true);
                string headName = this.lblTitle.Text;
                printUtility.PrintTree(this.treeView1, headName);
            }
            catch (InvalidPrinterException)
            {
                // InvalidPrinterException from System.Drawing.Printing shows message 1596; any
                // other exception is not caught here.
                VDSCore.ShowVDSMessageBox(VdsString.GetVdsString(1596));
            }

        }

        /// <summary>
        /// 获取ECU名称
        /// </summary>
        /// <param name="ecuNode"></param>
        /// <returns></returns>
        private string GetLongName(XmlNode ecuNode)
        {
            // Returns a tree label rather than a bare name: the family name from
            // Dataset.GetFamilyNameByECUName, then " - ", a status text and two line breaks. The
            // status is strUnStart when the ECU's leading text starts with it. Otherwise it is
            // strUnpass when the leading text starts with strUnpass, strUnStart when the text is
            // empty, strUnpass when a check below failed, and strPass in all remaining cases.
            StringBuilder strInfo = new StringBuilder();
            string result = string.Empty;

            XmlNode vehicleNode = _xmlResult.SelectSingleNode("Vehicle");
            XmlNodeList ecuNodes = vehicleNode.SelectNodes("/Vehicle/ECU");
            if (ecuNodes != null)
            {
                bool isPass = false;
                bool isUnPass = false;
                string strReport = string.Empty;

                XmlNode featureKeyNode = ecuNode.SelectSingleNode("FeatureKey");

                // Unlike SummaryReport, this also checks the first child of ReadStatusAgain. A VIN
                // whose text lacks strUnpass counts as passing without its status elements being
                // read.
                XmlNode vinNode = ecuNode.SelectSingleNode("VIN");
                if (vinNode != null)
                {
                    if (!vinNode.InnerText.Contains(strUnpass) || vinNode.InnerText == null || vinNode.InnerText == string.Empty)
                    {
                        isPass = true;
                    }
                    else
                    {
                        if (vinNode.SelectSingleNode("ReadStatus") != null)
                        {
                            foreach (XmlNode node in vinNode.SelectSingleNode("ReadStatus"))
                            {
                                isUnPass = node.InnerText.Equals(strUnpass) ? true : false;
                                break;
                            }
                        }
                        if (!isUnPass)
                        {
                            if (vinNode.SelectSingleNode("WriteStatus") != null)
                            {
                                foreach (XmlNode node in vinNode.SelectSingleNode("WriteStatus"))
                                {
                                    isUnPass = node.InnerText.Equals(strUnpass) ? true : false;
                                    break;
                                }
                            }
                        }
                        if (!isUnPass)
                        {
                            if (vinNode.SelectSingleNode("ReadStatusAgain") != null)
                            {
                                foreach (XmlNode node in vinNode.SelectSingleNode("ReadStatusAgain"))
                                {
                                    isUnPass = node.InnerText.Equals(strUnpass) ? true : false;
                                    break;
                                }
                            }
                        }
                    }
                }

                // DataBlocks are scanned only when the VIN did not fail. Within them a status
                // check can only set isUnPass, never clear it.
                if (!isUnPass)
                {
                    XmlNodeList dataBlockNodes = ecuNode.SelectNodes("Configure/DataBlock");
                    if (dataBlockNodes != null)
                    {
                        foreach (XmlNode dataBlockNode in dataBlockNodes)
                        {
                            if (!dataBlockNode.InnerText.Contains(strUnpass) || dataBlockNode.InnerText == null || dataBlockNode.InnerText == string.Empty)
                            {
                                isPass = true;
                            }
                            else
                            {
                                if (dataBlockNode.SelectSingleNode("ReadStatus") != null)
                                {
                                    foreach (XmlNode node in dataBlockNode.SelectSingleNode("ReadStatus"))
                                    {
                                        if (!node.InnerText.Equals(strUnpass)) break;
                                        isUnPass = true;
                                        break;
                                    }
                                }
                                if (!isUnPass)
                                {
                                    if (dataBlockNode.SelectSingleNode("WriteStatus") != null)
                                    {
                                        foreach (XmlNode node in dataBlockNode.SelectSingleNode("WriteStatus"))
                                        {
                                            if (!node.InnerText.Equals(strUnpass)) break;
                                            isUnPass = true;
                                            break;
                                        }
                                    }
                                }
                                if (!isUnPass)
                                {
                                    if (dataBlockNode.SelectSingleNode("ReadStatusAgain") != null)
                                    {
                                        foreach (XmlNode node in dataBlockNode.SelectSingleNode("ReadStatusAgain"))
                                        {
                                            if (!node.InnerText.Equals(strUnpass)) break;
                                            isUnPass = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // The checks on the ECU's leading text take precedence over the element checks
                // above. Example: an ECU that failed a VIN check but whose first text starts with
                // strUnStart is labelled strUnStart.
                if (ecuNode.InnerText.StartsWith(strUnStart))
                {
                    strReport = strUnStart;
                }
                else
                {
                    if (ecuNode.InnerText.StartsWith(strUnpass))
                    {
                        strReport = strUnpass;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(ecuNode.InnerText) || ecuNode.InnerText.StartsWith(strUnStart))
                        {
                            strReport = strUnStart;
                        }
                        else
                        {
                            if (isUnPass)
                            {
                                strReport = strUnpass;
                            }
                            else if (isPass)
                            {
                                strReport = strPass;
                            }
                            else
                            {
                                strReport = strPass;
                            }
                        }
                    }
                }
                // The name attribute is required here too. The lookup uses
                // VDSCenter.Vehicle.InternalModel, so the label depends on the vehicle currently
                // selected.
                var longName = Dataset.GetFamilyNameByECUName(VDSCenter.Vehicle.InternalModel, ecuNode.Attributes["name"].Value);
                strInfo.AppendFormat("{0} - {1}\r\n\r\n", longName, strReport);
            }

            return strInfo.ToString();
        }

        /// <summary>
        /// 获取ECU名称短名
        /// </summary>
        /// <param name="longName"></param>
        /// <returns></returns>
        private string GetShortName(string longName)
        {
            // Returns the text before the first '-', trimmed, or the whole input trimmed when it
            // has no dash; for example, "EMS - Pass" gives "EMS". A null longName throws on
            // Contains.
            string Sname = longName;
            if (longName.Contains('-'))
            {
                string[] sArr = longName.Split('-');
                if (sArr.Length > 0)
                {
                    Sname = sArr[0];//短名：EMS
                }
            }
            return Sname.Trim();
        }

        #endregion method

        #region Winform 布局代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer, and the call always passes on to the base class.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnSure = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeView1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.treeView1.Location = new System.Drawing.Point(137, 72);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(571, 461);
            this.treeView1.TabIndex = 5;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // btnSure
            // 
            this.btnSure.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Right));
            this.btnSure.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSure.Location = new System.Drawing.Point(668, 577);
            this.btnSure.Name = "btnSure";
            this.btnSure.Size = new System.Drawing.Size(75, 30);
            this.btnSure.TabIndex = 3;
            this.btnSure.Text = "确定";
            this.btnSure.UseVisualStyleBackColor = true;
            this.btnSure.Click += new System.EventHandler(this.btnSure_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.btnPrint.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPrint.Location = new System.Drawing.Point(97, 577);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(75, 30);
            this.btnPrint.TabIndex = 4;
            this.btnPrint.Text = "打印";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(372, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 21);
            this.label1.TabIndex = 6;
            this.label1.Text = "配置报告";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.BackColor = System.Drawing.Color.Transparent;
            this.lblTitle.Font = new System.Drawing.Font("Microsoft YaHei", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTitle.ForeColor = System.Drawing.Color.Black;
            this.lblTitle.Location = new System.Drawing.Point(372, 48);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(74, 21);
            this.lblTitle.TabIndex = 7;
            this.lblTitle.Text = "配置成功";
            // 
            // WriteResultForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::VDS.Properties.Resources.Dlg1000X688;
            this.ClientSize = new System.Drawing.Size(857, 688);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.btnSure);
            this.Controls.Add(this.btnPrint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WriteResultForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WriteResultForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion code

        /// <summary>
        /// Designer container. InitializeComponent never assigns it, so it stays null and Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Its AfterSelect event, wired in InitializeComponent, drives the per-node reports.
        /// </summary>
        private TreeView treeView1;
        private Button btnSure;
        private Button btnPrint;
        private Label label1;
        /// <summary>
        /// Holds the outcome text written by SummaryReport, by ECUReport and by InitForm's catch,
        /// and serves as the heading when printing.
        /// </summary>
        private Label lblTitle;

        #endregion Winform 布局代码
    }
}
