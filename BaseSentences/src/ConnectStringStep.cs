/*
 * Builds a text value by joining two operands and stores it in a target data object (DOP) found by
 * reference. ImportChildNodes keeps the XML node and parses it, and Excute parses that same node
 * again before each run, so the node's attributes decide what runs, not values set through the
 * properties. Each operand is taken as a constant string, a DOP's current value or a resource
 * string, according to its assign type, and the two texts are joined A first. Check only verifies
 * that the target DOP can be found before deferring to the base checks.
 */
using System;
using System.Xml;

namespace BaseSentences
{
    /// <summary>
    /// 连接数据类型
    /// </summary>
    public class ConnectStringStep : Step
    {
        /// <summary>
        /// Node stored by ImportChildNodes; ParseXmlNode reads from it, so it must be set before
        /// Excute runs.
        /// </summary>
        private XmlNode _Node;
        private string _ValueARef = "";
        private string _Description = "";
        /// <summary>
        /// Both operand types start as DOP, which is also the fallback when the XML types cannot be
        /// parsed.
        /// </summary>
        private EnumAssignType _AssignTypeA = EnumAssignType.DOP;
        private EnumAssignType _AssignTypeB = EnumAssignType.DOP;
        private string _ValueBRef = "";
        private string _DOPRef = "";
        /// <summary>
        /// A值参考(数据)
        /// </summary>
        public string ValueARef
        {
            get { return _ValueARef; }
            set { _ValueARef = value; }
        }
        /// <summary>
        /// B值参考(数据)
        /// </summary>
        public string ValueBRef
        {
            get { return _ValueBRef; }
            set { _ValueBRef = value; }
        }
        /// <summary>
        /// 连接的DOP数据参考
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
        /// A值计算类型枚举
        /// </summary>
        public EnumAssignType AssignTypeA
        {
            get { return _AssignTypeA; }
            set { _AssignTypeA = value; }
        }
        /// <summary>
        /// B值计算类型枚举
        /// </summary>
        public EnumAssignType AssignTypeB
        {
            get { return _AssignTypeB; }
            set { _AssignTypeB = value; }
        }
        /// <summary>
        /// 循环添加步骤-连接数据类型
        /// </summary>
        /// <param name="keyWord"></param>
        /// <param name="xmlNodeName"></param>
        public ConnectStringStep(string keyWord, string xmlNodeName) : base(keyWord, xmlNodeName) { }



        /// <summary>
        /// 从XML文件中获取连接数据类型算法
        /// </summary>
        /// <returns></returns>
        private bool ParseXmlNode()
        {
            XmlNode node = _Node;
            // NewDOP-Ref, DOP-A-Ref and DOP-B-Ref are read without a null check, so a node lacking
            // any of them makes this method throw a NullReferenceException.
            DOPRef = node.Attributes["NewDOP-Ref"].Value;
            if (node.Attributes["Description"] != null)
            {
                Description = (node.Attributes["Description"].Value);
            }
            // Both types are parsed case-insensitively in one try block, so if either TypeA or
            // TypeB is missing or not an enum name, both fall back to DOP, even when TypeA alone
            // was valid.
            try
            {
                AssignTypeA = (EnumAssignType)(Enum.Parse(typeof(EnumAssignType), node.Attributes["TypeA"].Value.ToString(), true));
                AssignTypeB = (EnumAssignType)(Enum.Parse(typeof(EnumAssignType), node.Attributes["TypeB"].Value.ToString(), true));
            }
            catch
            {
                AssignTypeA = EnumAssignType.DOP;
                AssignTypeB = EnumAssignType.DOP;
            }
            ValueARef = node.Attributes["DOP-A-Ref"].Value;
            ValueBRef = node.Attributes["DOP-B-Ref"].Value;

            return true;
        }

        /// <summary>
        /// 执行并连接A、B值
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="NextStep"></param>
        /// <returns></returns>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // Re-reads the stored node on every run, overwriting any property values assigned
            // since import.
            ParseXmlNode();

            string valueA = "";
            string valueB = "";
            // An operand type other than Const, DOP or Resource leaves that operand's text empty.
            try
            {
                DOPStep dop;
                // For Const the reference string itself is the text, e.g. ValueARef "AB" yields
                // "AB".
                if (AssignTypeA == EnumAssignType.Const)
                {
                    if (ValueARef == null)
                    {
                        valueA = "";
                    }
                    else
                    {
                        valueA = ValueARef.ToString();
                    }
                }
                else if (AssignTypeA == EnumAssignType.DOP)
                {
                    // An unknown DOP reference or a DOP whose Value is null contributes an empty
                    // string rather than failing.
                    dop = FindDop(ValueARef);
                    if (dop != null)
                    {
                        if (dop.Value == null)
                        {
                            valueA = "";
                        }
                        else
                        {
                            valueA = dop.Value.ToString();
                        }
                    }
                }
                else if (AssignTypeA == EnumAssignType.Resource)
                {
                    valueA = RootStep.GetResourceString(ValueARef);
                }

                if (AssignTypeB == EnumAssignType.Const)
                {
                    if (ValueBRef == null)
                    {
                        valueB = "";
                    }
                    else
                    {
                        valueB = ValueBRef.ToString();
                    }
                }
                else if (AssignTypeB == EnumAssignType.DOP)
                {
                    dop = FindDop(ValueBRef);
                    if (dop != null)
                    {
                        if (dop.Value == null)
                        {
                            valueB = "";
                        }
                        else
                        {
                            valueB = dop.Value.ToString();
                        }
                    }
                }
                else if (AssignTypeB == EnumAssignType.Resource)
                {
                    valueB = RootStep.GetResourceString(ValueBRef);
                }

                // Example: A as Const "AB" and B as a DOP holding 12 give the target "AB12". If
                // the target cannot be found, dop is null and the assignment throws into the empty
                // catch.
                dop = FindDop(DOPRef);
                dop.Value = valueA + valueB;
            }
            catch
            {
            }
            // Reached whether or not the join succeeded: exceptions are swallowed, the target
            // keeps its earlier value, and the step still returns true.
            NextStep = FindNextStep();
            return true;
        }
        /// <summary>
        /// 从XML文件中获取连接数据类型步骤
        /// </summary>
        /// <param name="node"></param>
        public override void ImportChildNodes(System.Xml.XmlNode node)
        {
            _Node = node;
            ParseXmlNode();
        }

        /// <summary>
        /// 检查连接数据类型
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="nextstep"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            // Fails without setting ErrorMessage when the target DOP is missing; the operand
            // references are not checked here.
            if (FindDop(this.DOPRef) == null)
            {
                return false;
            }
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
    }
}
