/*
 * Reads a list of input fields from an XML step element, checks that everything they name exists,
 * and then shows a dialog for them. ImportChildNodes stores the node and ParseXmlNode turns each
 * non-comment child into a UserInputData. Each entry holds a data item reference resolved with
 * FindDop, a tip resource, an input type and the resource names of its choices. Check walks these
 * entries and requires InformationResource, each data item, each tip and each choice to exist,
 * stopping at the first that does not. Excute passes this step itself to the FrmUserInput dialog
 * through the mediator and continues only on OK.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;
using SYRINEX.Commons;

namespace BaseSentences
{
    /// <summary>
    /// 用户输入的类
    /// </summary>
    public class UserInputStep : Step
    {
        private XmlNode _Node;
        private string _InformationResource = "";
        /// <summary>
        /// Replaced by a new list on each parse, so importing again does not pile up entries; the
        /// order follows the XML children.
        /// </summary>
        private List<UserInputData> _Datas = new List<UserInputData>();
        /// <summary>
        /// 提示信息
        /// </summary>
        public string InformationResource
        {
            get { return _InformationResource; }
            set { _InformationResource = value; }
        } 
        /// <summary>
        /// 提示数据
        /// </summary>
        internal List<UserInputData> Datas
        {
            get { return _Datas; }
            set { _Datas = value; }
        }

        public UserInputStep() { }

        public UserInputStep(string keyWord, string xmlNodeName) : base(keyWord, xmlNodeName) { }

        /// <summary>
        /// 获取输入类型
        /// </summary>
        public enum EnumInputType
        {
            /// <summary>
            /// Same names and numbers as UIOperationExtStep.EnumInputType but a separate type;
            /// parsing matches the InputType attribute by name, ignoring case.
            /// </summary>
            TextBox = 0x0A,
            RadioBox = 0x14,
            CheckBox = 0x3C
        }
        /// <summary>
        /// 提取操作数据类的方法
        /// </summary>
        public class UserInputData
        {
            /// <summary>
            /// A new GUID for each entry; it has no setter, so it cannot be reassigned.
            /// </summary>
            private string _ID = System.Guid.NewGuid().ToString();
            private string _DOPRef = "";
            private string _TipResource = "";
            private EnumInputType _InputType = EnumInputType.TextBox;
            private List<string> _Values = new List<string>();

            public string ID
            {
                get { return _ID; }
            }
            public string DOPRef
            {
                get { return _DOPRef; }
                set { _DOPRef = value; }
            }
            public string TipResource
            {
                get { return _TipResource; }
                set { _TipResource = value; }
            }
            public EnumInputType InputType
            {
                get { return _InputType; }
                set { _InputType = value; }
            }
            public List<string> Values
            {
                get { return _Values; }
                set { _Values = value; }
            }
            /// <summary>
            /// Replaced during parsing by the FindDop result for DOPRef.
            /// </summary>
            private DOPStep _DOPStepRef = new DOPStep();
            public DOPStep DOPStepRef
            {
                get { return _DOPStepRef; }
                set { _DOPStepRef = value; }
            }
        }
        /// <summary>
        /// 执行步骤的方法
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="NextStep"></param>
        /// <returns></returns>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // The dialog type is passed by assembly and type name together with this step; only OK
            // moves on to the next step.
            DialogResult result = (DialogResult)Mediator.Publish(
                                    "SYRINEX_ECUFUNCTION/ShowStepDialog", new object[] {
                                        typeof(FrmUserInput).Assembly.FullName,
                                        typeof(FrmUserInput).FullName,
                                        this});
            if (result == DialogResult.OK)
            {
                NextStep = FindNextStep();
                return true;
            }
            // Any other result ends execution with no next step.
            NextStep = null;
            return false;
        }
        /// <summary>
        /// 检查方法   
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="nextstep"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            // Unlike UIOperationExtStep, InformationResource and every TipResource are required
            // and must exist as resources.
            if (!RootStep.HasResourceString(this.InformationResource))
            {
                ErrorMessage = "<UserInputStep> Can't Find Resources:" + InformationResource;
                return false;
            }
            // Each entry is checked in the order data item, tip, then choices, and the first
            // failure returns its message.
            foreach (UserInputData data in Datas)
            {
                // Looked up again by name, not through the stored DOPStepRef.
                if (FindDop(data.DOPRef) == null)
                {
                    ErrorMessage = "<UserInputStep> Can't find Dop:" + data.DOPRef;
                    return false;
                }
                if (!RootStep.HasResourceString(data.TipResource))
                {
                    ErrorMessage = "<UserInputStep> Can't find Resource:" + data.TipResource;
                    return false;
                }
                foreach (String value in data.Values)
                {
                    if (!RootStep.HasResourceString(value))
                    {
                        ErrorMessage = "<UserInputStep> Can't find Resources:" + value;
                        return false;
                    }
                }
            }
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
        /// <summary>
        /// 用于导入xml文件
        /// </summary>
        /// <param name="node"></param>
        public override void ImportChildNodes(System.Xml.XmlNode node)
        {
            _Node = node;
            ParseXmlNode();
        }
        /// <summary>
        /// 解析xml文件，获取提示数据
        /// </summary>
        /// <returns></returns>
        private bool ParseXmlNode()
        {
            XmlNode node = _Node;
            // InformationResource, DOP-Ref, TipResource and InputType are required; a missing one
            // throws out of ImportChildNodes, since there is no catch here.
            InformationResource = node.Attributes["InformationResource"].Value;
            // Cleared before the children are read, so entries from an earlier import are dropped.
            _Datas = new List<UserInputData>();
            XmlNodeList childnodes = node.ChildNodes;
            UserInputData data;
            foreach (XmlNode child in childnodes)
            {
                // Comment nodes are skipped; every other child is treated as an input field,
                // whatever its element name.
                if (child.Name == "#comment")
                {
                }
                else
                {
                    data = new UserInputData();
                    data.DOPRef = child.Attributes["DOP-Ref"].Value;
                    data.DOPStepRef = FindDop(data.DOPRef);
                    data.TipResource = child.Attributes["TipResource"].Value;
                    // For example InputType="radiobox" gives RadioBox; a name that matches no
                    // member throws out of the import.
                    data.InputType = (EnumInputType)(Enum.Parse(typeof(EnumInputType), child.Attributes["InputType"].Value.ToString(), true));

                    if (child.ChildNodes != null)
                    {
                        // A comment at this level is not skipped, but it has no children, so the
                        // inner loop adds nothing for it.
                        foreach (XmlNode childInput in child.ChildNodes)
                        {
                            // Children of every value group are collected into one list; comment
                            // nodes are skipped and every other one must have a Resource attribute.
                            foreach (XmlNode grandchild in childInput.ChildNodes)
                            {
                                if (grandchild.Name == "#comment")
                                    continue;
                                data.Values.Add(grandchild.Attributes["Resource"].Value);
                            }
                        }
                    }
                    // Added only after all its choices have been read, so an exception partway
                    // through leaves this entry out.
                    Datas.Add( data);
                }
            }
            return true;
        }


       
    }
}
