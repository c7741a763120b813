/*
 * Turns an XML step element into a configurable dialog description and shows it through the
 * mediator. ImportChildNodes stores the node and ParseXmlNode builds the Operations list in
 * document order: messages, line breaks, input fields, input validations and hyperlinks. It also
 * reads the button visibility strings and a font size chosen by the current language. Check
 * reports any error that parsing recorded, then verifies that the data items and resources named
 * by input fields and messages exist. Excute hands this step itself to the dialog, and
 * GetResourceString turns a message item into its display text. Import has to run first, because
 * Check and Excute only read what parsing left behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using SYRINEX.Commons;
using System.Reflection;

namespace BaseSentences
{
    /// <summary>
    /// 可配置式的消息窗口，可以用来出示警告、错误、说明消息、采集诊断仪操作员数据
    /// </summary>
    public class UIOperationExtStep : Step
    {
        /// <summary>
        /// The element kept by ImportChildNodes; ParseXmlNode reads attributes and children only
        /// from this field, never from a parameter.
        /// </summary>
        private XmlNode _Node;
        /// <summary>
        /// Stays Information until a parse reaches the OperationType attribute; a failed parse
        /// before that point leaves the previous value.
        /// </summary>
        private EnumOperationType _OperationType = EnumOperationType.Information;
        /// <summary>
        /// Replaced by a fresh list on each successful pass through ParseXmlNode, so parsing again
        /// does not add duplicates; items keep the order of the XML children.
        /// </summary>
        private List<MessageAndInput> _Operations = new List<MessageAndInput>();
        /// <summary>
        /// Kept as text and never parsed here; it changes only when the attribute for the current
        /// language is present.
        /// </summary>
        private string _FontSize = "9";   //直接配置字体大小
        private string _InformationResource = "";
        /// <summary>
        /// 窗口类型
        /// </summary>
        public EnumOperationType OperationType
        {
            get { return _OperationType; }
            set { _OperationType = value; }
        }
        public string FontSize
        {
            get { return _FontSize; }
            set { _FontSize = value; }
        }             
        /// <summary>
        /// 具体显示内容
        /// </summary>
        public List<MessageAndInput> Operations
        {
            get { return _Operations; }
            set { _Operations = value; }
        }
        /// <summary>
        /// 显示中文注解
        /// </summary>
        public string InformationResource
        {
            get { return _InformationResource; }
            set { _InformationResource = value; }
        }
        #region 为了参数标定的订货号，需要新增几个属性
        /// <summary>
        /// The three button flags are copied from the attributes as raw text with no bool parsing
        /// or case change, so any value written in the XML reaches the dialog unchanged; without
        /// the attribute the text stays "FALSE".
        /// </summary>
        private string _NextButtonInvisible = "FALSE";
        /// <summary>
        /// 是否不要下一步按钮
        /// </summary>
        public string NextButtonInvisible
        {
            get { return _NextButtonInvisible; }
            set { _NextButtonInvisible = value; }
        }

        private string _PringButtonInvisible = "FALSE";
        /// <summary>
        /// 是否不要打印按钮
        /// </summary>
        public string PringButtonInvisible
        {
            get { return _PringButtonInvisible; }
            set { _PringButtonInvisible = value; }
        }
        
        private string _ExitButtonInvisible = "FALSE";
        /// <summary>
        /// 是否不要退出按钮
        /// </summary>
        public string ExitButtonInvisible
        {
            get { return _ExitButtonInvisible; }
            set { _ExitButtonInvisible = value; }
        }  
        #endregion   

        public UIOperationExtStep() { }

        public UIOperationExtStep(string keyWord, string xmlNodeName) : base(keyWord, xmlNodeName) { }

        /// <summary>
        /// 可以显示的类型
        /// </summary>
        public enum EnumMessageAndInputType
        {
            /// <summary>
            /// 信息
            /// </summary>
            Message = 0x0A,
            /// <summary>
            /// 分行
            /// </summary>
            NewLine = 0x14,
            /// <summary>
            /// 用户数据输入
            /// </summary>
            InputData = 0x1E,
            /// <summary>
            /// 输入验证
            /// </summary>
            VaildateInput = 0x28,
            /// <summary>
            /// 链接按钮
            /// </summary>
            HyperLink = 0x32
        }
        /// <summary>
        /// 屏显类型
        /// </summary>
        public enum EnumOperationType
        {
            /// <summary>
            /// 提示
            /// </summary>
            Information = 0x0A,
            /// <summary>
            /// 警告
            /// </summary>
            Warning = 0x14,
            /// <summary>
            /// 错误
            /// </summary>
            Error = 0x1E
        }
        /// <summary>
        /// 文本样式
        /// </summary>
        public enum EnumMessageStyle
        {
            /// <summary>
            /// 普通
            /// </summary>
            Normal = 0x0A,
            /// <summary>
            /// 注意
            /// </summary>
            Note = 0x14,
            /// <summary>
            /// 强调
            /// </summary>
            Attention = 0x1E
        }
        /// <summary>
        /// 输入类型
        /// </summary>
        public enum EnumInputType
        {
            /// <summary>
            /// 文本框 
            /// </summary>
            TextBox = 0x0A,
            /// <summary>
            /// 单选钮
            /// </summary>
            RadioBox = 0x14,
            /// <summary>
            /// 复选框
            /// </summary>
            CheckBox = 0x3C
        }
        /// <summary>
        /// 消息
        /// </summary>
        public class MessageAndInput
        {
            /// <summary>
            /// Base default only; each subclass constructor sets its own kind, and Check and the
            /// parse switch branch on this value rather than on the runtime type.
            /// </summary>
            private EnumMessageAndInputType _MessageAndInputType = EnumMessageAndInputType.NewLine;

            public EnumMessageAndInputType MessageAndInputType
            {
                get { return _MessageAndInputType; }
                set { _MessageAndInputType = value; }
            }

            /// <summary>
            /// Each item gets a new GUID when it is created, so two items built from identical XML
            /// still have distinct IDs.
            /// </summary>
            private string _ID = System.Guid.NewGuid().ToString();

            public virtual string ID
            {
                get { return _ID; }
                set { _ID = value; }
            }  
        }
        /// <summary>
        /// 分行控制符
        /// </summary>
        public class UINewLine : MessageAndInput
        {
            public UINewLine()
            {
                MessageAndInputType = EnumMessageAndInputType.NewLine;
            }
        }
        /// <summary>
        /// 消息类型
        /// </summary>
        public class UIMessage : MessageAndInput
        {
            /// <summary>
            /// True unless the XML says otherwise; when false, Resource names a data item and
            /// GetResourceString reads that item's value instead of a resource.
            /// </summary>
            private bool _IsResource = true;
            private string _Resource = "";
            /// <summary>
            /// Held as text; ParseXmlNode only checks that a non-empty value is an int and does not
            /// convert it.
            /// </summary>
            private string _PreBlank = "";
            private EnumMessageStyle _Style = EnumMessageStyle.Normal;
            private string _Text = "";

            public bool IsResource
            {
                get { return _IsResource; }
                set { _IsResource = value; }
            }
            public string Resource
            {
                get { return _Resource; }
                set { _Resource = value; _Text = value; }
            }
            public string PreBlank
            {
                get { return _PreBlank; }
                set { _PreBlank = value; }
            }
            public EnumMessageStyle Style
            {
                get { return _Style; }
                set { _Style = value; }
            }
            public string Text
            {
                get { return _Text; }
                set { _Text = value; }
            }

            public UIMessage()
            {
                MessageAndInputType = EnumMessageAndInputType.Message;
            }
        }
        /// <summary>
        /// 输入控制符
        /// </summary>
        public class UIInputData : MessageAndInput
        {
            /// <summary>
            /// This class keeps its own GUID field, and the ID override below returns it instead of
            /// the inherited one.
            /// </summary>
            private string _ID = System.Guid.NewGuid().ToString();
            private string _DOPRef = "";
            private string _TipResource = "";
            private EnumInputType _InputType = EnumInputType.TextBox;
            private List<string> _Values = new List<string>();
            /// <summary>
            /// Starts as a new DOPStep and is replaced during parsing by whatever FindDop returns
            /// for DOPRef.
            /// </summary>
            private DOPStep _DOPStepRef = new DOPStep();
            /// <summary>
            /// Empty unless one of the value groups under the input element carries a
            /// DefaultValue_Resource attribute.
            /// </summary>
            private string _DefaultValue_Resource = "";

            public string DefaultValue_Resource
            {
                get { return _DefaultValue_Resource; }
                set { _DefaultValue_Resource = value; }
            }  

            public override string ID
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
            public DOPStep DOPStepRef
            {
                get { return _DOPStepRef; }
                set { _DOPStepRef = value; }
            }

            public UIInputData()
            {
                MessageAndInputType = EnumMessageAndInputType.InputData;
            }
        }
        /// <summary>
        /// 超链接按钮
        /// </summary>
        public class UIHyperLink : MessageAndInput
        {
            private string resourceName = string.Empty;
            private string tipResource = string.Empty;

            /// <summary>
            /// Button is used only until parsing, which always sets HyperType from the required
            /// Type attribute.
            /// </summary>
            private UIHyperLinkType hyperType = UIHyperLinkType.Button;

            public UIOperationExtStep.UIHyperLinkType HyperType
            {
                get { return hyperType; }
                set { hyperType = value; }
            }

            public string TipResource
            {
                get { return tipResource; }
                set { tipResource = value; }
            }

            public string ResourceName
            {
                get { return resourceName; }
                set { resourceName = value; }
            }

            public UIHyperLink()
            {
                MessageAndInputType = EnumMessageAndInputType.HyperLink;
            }
        }
        /// <summary>
        /// 输入验证
        /// </summary>
        public class UIVaildateInput : MessageAndInput
        {
            /// <summary>
            /// Both data item references are resolved from their names at parse time, so they
            /// reflect the items that exist when the step is imported.
            /// </summary>
            private DOPStep _dopFirstInputStep;
            private DOPStep _dopLastInputStep;
            /// <summary>
            /// Zero until parsing sets it from the required Length attribute.
            /// </summary>
            private int _length;
            private string _dopFirstInput = string.Empty;
            private string _dopLastInput = string.Empty;
            private bool _transferUpper = false;
            /// <summary>
            /// 验证输入
            /// </summary>
            public UIVaildateInput()
            {
                MessageAndInputType = EnumMessageAndInputType.VaildateInput;
            }
            /// <summary>
            /// 结果值大写转换
            /// </summary>
            public bool TransferUpper
            {
                get { return _transferUpper; }
                set { _transferUpper = value; }
            }
            public int Length
            {
                get { return _length; }
                set { _length = value; }
            }
            public DOPStep DopLastInputStep
            {
                get { return _dopLastInputStep; }
                set { _dopLastInputStep = value; }
            }

            public DOPStep DopFirstInputStep
            {
                get { return _dopFirstInputStep; }
                set { _dopFirstInputStep = value; }
            }

            public string DopLastInput
            {
                get { return _dopLastInput; }
                set { _dopLastInput = value; }
            }

            public string DopFirstInput
            {
                get { return _dopFirstInput; }
                set { _dopFirstInput = value; }
            }
        }
        /// <summary>
        /// Parsing matches the Type attribute to these names case-insensitively; for example
        /// "linklabel" gives LinkLabel, and an unknown word rejects the whole step.
        /// </summary>
        public enum UIHyperLinkType
        {
            Button=0,
            LinkLabel=1
        }

        /// <summary>
        /// Empty means the last import found nothing wrong; otherwise it holds the most recent
        /// error text, which Check returns before any other check.
        /// </summary>
        private string ParseXmlError = "";
        /// <summary>
        /// 从XML文件获取数据
        /// </summary>
        /// <returns></returns>
        private bool ParseXmlNode()
        {
            // Cleared first so that parsing the same step again does not keep an error from an
            // earlier pass.
            ParseXmlError = "";
            try
            {
                XmlNode n = _Node;

                // The button flags and font size are optional; any exception in this block is
                // swallowed and parsing goes on with whatever values were already set.
                try
                {
                    if (n.Attributes["NextButtonInvisible"] != null)
                    {
                        _NextButtonInvisible = n.Attributes["NextButtonInvisible"].Value;
                    }
                    if (n.Attributes["PringButtonInvisible"] != null)
                    {
                        _PringButtonInvisible = n.Attributes["PringButtonInvisible"].Value;
                    }
                    if (n.Attributes["ExitButtonInvisible"] != null)
                    {
                        _ExitButtonInvisible = n.Attributes["ExitButtonInvisible"].Value;
                    }
                    //增加多语言显示控制
                    if (SYRINEX.Resource.ModuleLoad.GetLanguage == "th")//泰语时候的字体大小
                    {
                        // Only the branch for the current language can match; for example under
                        // "zh-cn" with ChinaFontSize="12", FontSize becomes "12", and under a
                        // language with no branch it stays "9".
                        if (n.Attributes["ThFontSize"] != null)
                        {
                            FontSize = n.Attributes["ThFontSize"].Value;
                        }
                    }

                    if (SYRINEX.Resource.ModuleLoad.GetLanguage == "zh-cn")//国语时候的字体大小
                    {
                        if (n.Attributes["ChinaFontSize"] != null)
                        {
                            FontSize = n.Attributes["ChinaFontSize"].Value;
                        }
                    }
                    if (SYRINEX.Resource.ModuleLoad.GetLanguage == "en")//英文时候的字体大小
                    {
                        if (n.Attributes["EnFontSize"] != null)
                        {
                            FontSize = n.Attributes["EnFontSize"].Value;
                        }
                    }
                }
                catch { }

                // OperationType is read outside the inner try, so a missing or unknown
                // OperationType attribute falls to the outer catch: the whole node is rejected and
                // the Operations list stays empty.
                OperationType = (EnumOperationType)(Enum.Parse(typeof(EnumOperationType), n.Attributes["OperationType"].Value, true));
                // Reset only after OperationType has parsed, so a bad OperationType keeps the
                // earlier list.
                _Operations = new List<MessageAndInput>();
                XmlNodeList nodes = n.ChildNodes;
                UIMessage message;
                bool isResource;
                UINewLine newLine;
                UIInputData input;
                UIVaildateInput vaInput;
                UIHyperLink link;
                foreach (XmlNode t in nodes)
                {
                    if (t.Name == "#comment")
                    {
                    }
                    else
                    {
                        // Every child element except comments must be named after an
                        // EnumMessageAndInputType member, case-insensitive; an unknown name throws
                        // and the outer catch marks the whole step as bad XML.
                        switch ((EnumMessageAndInputType)(Enum.Parse(typeof(EnumMessageAndInputType), t.Name, true)))
                        {
                            case EnumMessageAndInputType.Message:
                                message = new UIMessage();
                                // LoadAttributeValue is used for Style, but the result still goes
                                // through Enum.Parse, so a missing or unknown style throws.
                                message.Style = (EnumMessageStyle)(Enum.Parse(typeof(EnumMessageStyle), CommonBaseSentences.LoadAttributeValue(t, "Style"), true));
                                // PreBlank is required; reading Value on a missing attribute
                                // throws and the outer catch rejects the step.
                                message.PreBlank = t.Attributes["PreBlank"].Value;
                                // An empty PreBlank is accepted; a non-empty one that is not an
                                // int only records an error, and parsing goes on to the next
                                // elements.
                                if (message.PreBlank.Length > 0)
                                {
                                    if (!DOPStep.IsInt32(message.PreBlank))
                                    {
                                        ParseXmlError = "<UIOperationExtSetp> PreBlank:" + message.PreBlank + " is not int";                                        
                                    }
                                }
                                // Setting Resource also overwrites Text, so Text keeps the raw
                                // Resource value that GetResourceString shows when the data item
                                // cannot be found.
                                message.Resource = t.Attributes["Resource"].Value;
                                isResource = true;
                                // A missing IsResource is recorded as an error while the message
                                // is still added with IsResource true; an unparsable value makes
                                // TryParse set it to false.
                                if (t.Attributes["IsResource"] == null)
                                {
                                    ParseXmlError = "<UIOperationExtSetp> have not IsResource";
                                }
                                else
                                {
                                    bool.TryParse(CommonBaseSentences.LoadAttributeValue(t, "IsResource"), out isResource);
                                }
                                message.IsResource = isResource;
                                Operations.Add(message);
                                break;
                            // A line break carries no attributes; only its position in the list
                            // matters.
                            case EnumMessageAndInputType.NewLine:
                                newLine = new UINewLine();
                                Operations.Add(newLine);
                                break;

                            case EnumMessageAndInputType.InputData:
                                input = new UIInputData();
                                // DOP-Ref is required; a missing attribute throws to the outer
                                // catch.
                                input.DOPRef = t.Attributes["DOP-Ref"].Value;
                                // The data item is resolved while parsing, so it has to be defined
                                // before this step is imported or DOPStepRef ends up with whatever
                                // FindDop returns for a missing item.
                                input.DOPStepRef = FindDop(input.DOPRef);
                                input.TipResource = CommonBaseSentences.LoadAttributeValue(t, "TipResource");                               
                                // InputType must name an EnumInputType member, ignoring case; for
                                // example "checkbox" gives CheckBox.
                                input.InputType = (EnumInputType)(Enum.Parse(typeof(EnumInputType), t.Attributes["InputType"].Value.ToString(), true));

                                if (t.ChildNodes != null)
                                {
                                    foreach (XmlNode child in t.ChildNodes)
                                    {
                                        if (child.Name == "#comment")
                                        {
                                           
                                        }
                                        else
                                        {
                                            // When several value groups give a
                                            // DefaultValue_Resource, the last one wins; the
                                            // Resource values of all their children are gathered
                                            // into one list in document order.
                                            if (child.Attributes["DefaultValue_Resource"] != null)
                                            {
                                                input.DefaultValue_Resource = child.Attributes["DefaultValue_Resource"].Value;
                                            }

                                            foreach (XmlNode grandchild in child.ChildNodes)
                                            {
                                                // Comments are skipped; every other grandchild must
                                                // carry a Resource attribute, or it throws and
                                                // rejects the whole step.
                                                if (grandchild.Name == "#comment")
                                                {
                                                    continue;
                                                }
                                                input.Values.Add(grandchild.Attributes["Resource"].Value);
                                            }
                                        }
                                            
                                    }
                                }

                                Operations.Add(input);
                                break;
                            case EnumMessageAndInputType.VaildateInput:
                                vaInput = new UIVaildateInput();
                                // Both names are required and are resolved with FindDop a few
                                // lines below, after the flag and length have parsed.
                                vaInput.DopFirstInput = t.Attributes["DOPFirstInput"].Value;
                                vaInput.DopLastInput = t.Attributes["DOPLastInput"].Value;
                                // TransferUpper and Length must be present and parsable;
                                // bool.Parse and int.Parse throw otherwise, and the step is
                                // rejected.
                                vaInput.TransferUpper = bool.Parse(t.Attributes["TransferUpper"].Value);
                                vaInput.Length = int.Parse(t.Attributes["Length"].Value);
                                vaInput.DopFirstInputStep = FindDop(vaInput.DopFirstInput);
                                vaInput.DopLastInputStep = FindDop(vaInput.DopLastInput);

                                Operations.Add(vaInput);
                                break;
                            case EnumMessageAndInputType.HyperLink:
                                link = new UIHyperLink();
                                // ResourceName and Type are required, while TipResource goes
                                // through LoadAttributeValue.
                                link.ResourceName = t.Attributes["ResourceName"].Value;
                                link.TipResource = CommonBaseSentences.LoadAttributeValue(t, "TipResource");
                                link.HyperType = (UIHyperLinkType)(Enum.Parse(typeof(UIHyperLinkType), t.Attributes["Type"].Value, true));
                                Operations.Add(link);
                                break;

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the stack trace is logged; Check reports this fixed message, which takes
                // the place of any earlier PreBlank or IsResource error.
                ParseXmlError = "<UIOperationExtSetp> xml file bad";
                // The report's second argument is false here, while LogStep passes true when it
                // reports its entries.
                RootStep.ReportLog(ex.StackTrace, false);
                // ImportChildNodes discards this false, so the failure shows up only through
                // ParseXmlError when Check runs.
                return false;
            }
            return true;
        }

        /// <summary>
        /// The dialog is shown through the mediator, so the form type is passed by assembly and
        /// type name along with this step; any result other than OK ends the procedure with no next
        /// step.
        /// </summary>
        public override bool Excute(ExcuteControl excuteControl, ref  Step NextStep)
        {
            // Find ShowMessageDialog belong to Same DotNet
            System.Windows.Forms.DialogResult result = (System.Windows.Forms.DialogResult)SYRINEX.Commons.Mediator.Publish(
                                    "SYRINEX_ECUFUNCTION/ShowStepDialog", new object[] {
                                        typeof(FrmUIOperationExt).Assembly.FullName,
                                        typeof(FrmUIOperationExt).FullName,
                                        this});
            // Only OK continues the chain; Cancel, Abort or any other result stops it.
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                NextStep = FindNextStep();
                return true;
            }
            else
            {
                // A null next step together with false ends execution at this step.
                NextStep = null;
                return false;
            }
        }



        /// <summary>
        /// Checks run in order: the parse error, then each item in list order, stopping at the
        /// first failure. Only InputData and Message items are inspected; line breaks, validations
        /// and hyperlinks pass without checks here.
        /// </summary>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            // Errors found while importing are reported here, because ImportChildNodes ignores
            // ParseXmlNode's result.
            if (ParseXmlError.Length > 0)
            {
                ErrorMessage = ParseXmlError;
                return false;
            }
            foreach (MessageAndInput t in Operations)
            {
                switch (t.MessageAndInputType)
                {
                    case EnumMessageAndInputType.InputData:
                        UIInputData input = t as UIInputData;
                        // The data item is looked up again by name instead of trusting DOPStepRef,
                        // so an item that was missing at import but exists now still passes.
                        if (FindDop(input.DOPRef) == null)
                        {
                            ErrorMessage = "<UIOperationExt> Can't find Dop:" + input.DOPRef;
                            return false;
                        }
                        // TipResource is optional for input fields, but every value listed must
                        // exist as a resource.
                        if (input.TipResource.Length > 0 && !RootStep.HasResourceString(input.TipResource))
                        {
                            ErrorMessage = "<UIOperationExt> Can't find Resource:" + input.TipResource;
                            return false;
                        }
                        foreach (String value in input.Values)
                        {
                            if (!RootStep.HasResourceString(value))
                            {
                                ErrorMessage = "<UIOperationExt> Can't find Resources:" + value;
                                return false;
                            }
                        }
                        break;
                    case EnumMessageAndInputType.Message:
                        UIMessage messageItem = t as UIMessage;
                        // If IsResource is false, Resource holds the name of a data item instead
                        // of a resource key.
                        if (messageItem.IsResource)
                        {
                            // Message resources are looked up directly in AllResourses by key,
                            // while the InputData branch above uses HasResourceString.
                            var ResouceSentence = RootStep.AllResourses.Where(p => p.Key == messageItem.Resource).FirstOrDefault();
                            if (ResouceSentence == null)
                            {
                                ErrorMessage = "<UIOperationExt> Can't Find Resource:" + messageItem.Resource;
                                return false;
                            }
                        }
                        else
                        {
                            DOPStep dop = FindDop(messageItem.Resource);

                            if (dop == null)
                            {
                                ErrorMessage = "<ShowMessageStep> Can't Find Dop Resource:" + messageItem.Resource;
                                return false;
                            }
                        }
                        break;

                }
            }
            // The base check runs only after every item has passed.
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
        
        /// <summary>
        /// 从XML文件中获取显示内容
        /// </summary>
        /// <param name="node"></param>
        public override void ImportChildNodes(System.Xml.XmlNode node)
        {
            // Node first, then parse, because ParseXmlNode reads _Node; the bool it returns is not
            // used.
            _Node = node;
            ParseXmlNode();
        }

        /// <summary>
        /// Accessible within this assembly. It reads the data item's value at the moment it is
        /// called, so a value changed by earlier steps shows its current content rather than the
        /// value at import.
        /// </summary>
        internal string GetResourceString(UIMessage messageItem)
        {
            if (messageItem.IsResource)
            {
                return RootStep.GetResourceString(messageItem.Resource);
            }
            else
            {
                DOPStep dop = FindDop(messageItem.Resource);
                if (dop != null)
                {
                    // A List<string> value is joined with ";", for example ["A","B","C"] gives
                    // "A;B;C"; any other value uses ToString.
                    if (dop.Value.GetType() == typeof(List<string>))
                    {
                        string result = "";
                        List<string> Strs = dop.Value as List<string>;
                        for (int j = 0; j < Strs.Count; j++)
                        {
                            // The separator goes before every element but the first, so an empty
                            // list returns "" and a single element returns just that element.
                            if (j > 0) { result += ";"; }
                            result += Strs[j];
                        }
                        return result;
                    }
                    else
                    {
                        return dop.Value.ToString();
                    }
                }
                else
                {
                    // This is the fallback when the data item is missing at display time: the raw
                    // name followed by a marker, for example "VIN No defined Data".
                    return messageItem.Text + " No defined Data";
                }
            }
        }
    }
}
