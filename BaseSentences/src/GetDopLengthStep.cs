/*
 * Stores in a target DOP the length of a value taken from a constant, another DOP or a resource
 * string. ImportChildNodes keeps the XML node and parses it. Excute parses that same node again,
 * so ImportChildNodes must run first. Excute then writes the length according to AssignType and
 * advances to the next step. Check only confirms that the target DOP exists before deferring to
 * the base check.
 */
using System;
using System.Xml;

namespace BaseSentences
{
    public class GetDopLengthStep : Step
    {
        private string _DOPRef = "";
        private string _Description = "";
        private EnumAssignType _AssignType = EnumAssignType.DOP;
        private string _Value = "";
        private XmlNode _Node;

        /// <summary>
        /// DOP名称
        /// </summary>
        public string DOPRef
        {
            get { return _DOPRef; }
            set { _DOPRef = value; }
        }

        /// <summary>
        /// 描述
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// 类型
        /// </summary>
        public EnumAssignType AssignType
        {
            get { return _AssignType; }
            set { _AssignType = value; }
        }

        /// <summary>
        /// 计算依据
        /// </summary>
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        private bool ParseXmlNode()
        {
            XmlNode xmlNode = _Node;

            // SaveLengthOfDOP-Ref and GetDOP-Ref are required: if either attribute is missing, the
            // indexer yields null and reading Value throws.
            DOPRef = xmlNode.Attributes["SaveLengthOfDOP-Ref"].Value;

            if (xmlNode.Attributes["Description"] != null)
            {
                Description = xmlNode.Attributes["Description"].Value;
            }

            // A missing or unrecognised LengthType makes this throw, and the catch falls back to
            // DOP; matching ignores case.
            try
            {
                AssignType = (EnumAssignType)Enum.Parse(typeof(EnumAssignType), xmlNode.Attributes["LengthType"].Value.ToString(), true);
            }
            catch
            {
                AssignType = EnumAssignType.DOP;
            }

            Value = xmlNode.Attributes["GetDOP-Ref"].Value;
            return true;
        }


        public GetDopLengthStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        { }

        public override bool Excute(ExcuteControl excuteControl,ref Step NextStep)
        {
            // Re-parsing overwrites anything assigned through the public properties since import,
            // so the stored XML node always decides what runs.
            ParseXmlNode();
            switch (AssignType)
            {
                case EnumAssignType.Const:
                    {
                        try
                        {
                            if (this.Value != null)
                            {
                                // For Const the character count of the literal Value text is
                                // stored as a number, e.g. "ABCD" gives 4. If the target DOP is
                                // not found, the empty catch swallows the failure.
                                FindDop(DOPRef).Value = Value.Length;
                            }
                            else
                            {
                                FindDop(DOPRef).Value = "0";
                            }
                        }
                        catch
                        { }
                        break;
                    }
                case EnumAssignType.DOP:
                    {
                        DOPStep dop = FindDop(DOPRef);
                        DOPStep valueRef = FindDop(Value);
                        if (dop != null && valueRef != null)
                        {
                            try
                            {
                                // The DOP case writes only when the target DOP has type UINT;
                                // otherwise the target is left unchanged. The length is that of
                                // the source value's string form, so a source value "1234" stores
                                // "4".
                                if (FindDop(DOPRef).Type.Equals(VariableType.UINT))
                                {
                                    if (FindDop(Value).Value != null)
                                    {
                                        FindDop(DOPRef).Value = FindDop(Value).Value.ToString().Length.ToString();
                                    }
                                    else
                                    {
                                        FindDop(DOPRef).Value = "0";
                                    }
                                }
                            }
                            catch
                            { }
                        }
                        break;
                    }
                case EnumAssignType.Resource:
                    {
                        try
                        {
                            // The resource named by Value is looked up and its character count
                            // stored; a resource that comes back null stores "0".
                            if (RootStep.GetResourceString(_Value) != null)
                            {
                                FindDop(DOPRef).Value = RootStep.GetResourceString(_Value).Length;
                            }                            
                            else
                            {
                                FindDop(DOPRef).Value = "0";
                            }
                        }
                        catch
                        { }
                        break;
                    }
            }
            // Every branch, including failures swallowed by the catches, ends here and returns
            // true, so this step never halts the flow.
            NextStep = this.FindNextStep();
            return true;
        }

        public override void ImportChildNodes(XmlNode node)
        {
            _Node = node;
            ParseXmlNode();
        }

        public override bool Check(ExcuteControl excuteControl,ref Step nextstep, ref string ErrorMessage)
        {
            // Only the target DOP is checked here; the source DOP or resource is not verified.
            if (this.FindDop(this.DOPRef) == null)
            {
                return false;
            }
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
    }
}
