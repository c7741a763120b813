/*
 * Defines three pieces of the step flow: a label step that only passes control on, an If step that
 * evaluates a chain of comparisons and enters one of two nested step lists, and SubCondition,
 * which holds one comparison. IfStep's import builds its SubConditions, which resolve DOPs through
 * the owning step. It also builds each branch's steps and links them in order. Excute jumps to the
 * first step of the chosen branch. When the IfStep runs again with LastStep from one of its
 * branches, it continues after the If.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Windows.Forms;


namespace BaseSentences
{
    public class LableStep : Step
    {        
        string m_LabelName = string.Empty;

        public LableStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        { }
        public override void ImportChildNodes(XmlNode node)
        {
            // Name is a required attribute; if it is missing, the indexer yields null and import
            // throws.
            this.m_LabelName = node.Attributes["Name"].Value.ToString();
            base.ImportChildNodes(node);
        }
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // Executing a label only advances, so it just marks a position in the flow.
            NextStep = this.FindNextStep();
            return true;
        }
    }

    public class IfStep : Step
    {
        /// <summary>
        /// Conditions are combined left to right by GetResultLast, with ConnectString[i] joining
        /// the running result to the next condition.
        /// </summary>
        public List<SubCondition> Condition = new List<SubCondition>();
        public List<string> ConnectString = new List<string>();
        public List<Step> CorrectStep = new List<Step>();
        public List<Step> NotCorrectStep = new List<Step>();
        public IfStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        { }

        public override void ImportChildNodes(XmlNode node)
        {
            // Only Condition is cleared, so ConnectString, CorrectStep and NotCorrectStep keep
            // entries from any earlier import and a repeated import appends to them.
            this.Condition.Clear();
            this.Description = LoadAttributeValue(node, "Description");

            XmlNodeList conditions = node.SelectNodes("Condition/SubCondition");
            XmlNodeList connectSigns = node.SelectNodes("Condition/ConnectSign");
            foreach (XmlNode condition in conditions)
            {
                // Each SubCondition receives this step so it can resolve DOP names and resources
                // through it.
                SubCondition Subcondition = new SubCondition(this);
                Subcondition.ImportXmlNode(condition);
                this.Condition.Add(Subcondition);
            }
            foreach (XmlNode connectSign in connectSigns)
            {
                this.ConnectString.Add(LoadAttributeValue(connectSign, "Value"));
            }

            XmlNode ConditionIsCorrect = node.SelectSingleNode("ConditionIsCorrect");
            XmlNode ConditionIsNotCorrect = node.SelectSingleNode("ConditionIsNotCorrect");
            if (ConditionIsCorrect != null)
            {
                Step lastStep = null;
                foreach (XmlNode item in ConditionIsCorrect.ChildNodes)
                {
                    // Child elements for which no step is built are skipped without breaking the
                    // chain: the previous built step links directly to the next built one.
                    Step _step = (Step)ConfingModule.ModelConfig.BuildStepByNodeName(item.Name);
                    if (_step != null)
                    {
                        if (lastStep != null)
                        {
                            // Linking each step to its successor lets the branch run as a chain
                            // once its first step is chosen; the last step's NextStep is not set
                            // here.
                            lastStep.NextStep = _step;
                        }
                        // This runs before the child's own ImportChildNodes, so whatever relation
                        // it sets is already in place while the child imports.
                        this.SetTmpStepRelation(_step);
                        _step.ImportChildNodes(item);
                        this.CorrectStep.Add(_step);
                        lastStep = _step;
                    }
                }
            }

            if (ConditionIsNotCorrect != null)
            {
                Step lastStep = null;
                foreach (XmlNode item in ConditionIsNotCorrect.ChildNodes)
                {
                    // Built and linked exactly as the correct branch above.
                    Step _step = (Step)ConfingModule.ModelConfig.BuildStepByNodeName(item.Name);
                    if (_step != null)
                    {
                        if (lastStep != null)
                        {
                            lastStep.NextStep = _step;
                        }
                        this.SetTmpStepRelation(_step);
                        _step.ImportChildNodes(item);
                        this.NotCorrectStep.Add(_step);
                        lastStep = _step;
                    }
                }
            }
        }
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
           
            // Arriving here with LastStep from either branch means a branch has finished, so the
            // conditions are not evaluated again and control moves past the If.
            if (this.CorrectStep.Contains(excuteControl.LastStep) || this.NotCorrectStep.Contains(excuteControl.LastStep))
            {
                NextStep =  this.FindNextStep();
                return true;
            }

            // A copy is passed because GetResultLast removes items from the list it receives;
            // passing Condition itself would empty it after one evaluation.
            List<SubCondition> _temp = new List<SubCondition>();
            foreach (SubCondition item in this.Condition)
            {
                _temp.Add(item);
            }
            if (this.GetResultLast(this.ConnectString, _temp))
            {
                // An empty branch falls straight through to the step after the If.
                if (this.CorrectStep.Count == 0)
                {
                    NextStep = this.FindNextStep();
                }
                else
                {
                    NextStep = this.CorrectStep[0];
                }

            }
            else
            {
                if (this.NotCorrectStep.Count == 0)
                {
                    NextStep = this.FindNextStep();
                }
                else
                {
                    NextStep = this.NotCorrectStep[0];
                }
            }
            return true;
        }

        /// <summary>
        /// 判断当前条件是否成立
        /// </summary>
        /// <param name="condition">条件</param>
        /// <returns></returns>
        public bool GetResult(SubCondition condition, string m_Symbol)
        {
            // Both sides are first parsed as hex, after spaces are removed: "1A" and "0F" give 26
            // > 15, and "10" counts as 16. If either side fails, both are parsed again as decimal,
            // and a side that still fails becomes 0.
            uint left = 0;
            uint right = 0;
            string LeftValue = condition.LeftParam.Value.ToString().Replace(" ", "");
            string RightValue = condition.RightParam.Value.ToString().Replace(" ", "");
            if (!(uint.TryParse(LeftValue, System.Globalization.NumberStyles.HexNumber,
                    System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out left) && uint.TryParse(RightValue, 
                    System.Globalization.NumberStyles.HexNumber,System.Globalization.CultureInfo.CurrentCulture.NumberFormat, out right)))
            {
                uint.TryParse(LeftValue, out left);
                uint.TryParse(RightValue, out right);
            }
            if (m_Symbol == CompareSymbol.Great.ToString())
            {
                if (left > right)
                {
                    return true;
                }
                else
                    return false;
            }
            else if (m_Symbol == CompareSymbol.GreatEqual.ToString())
            {
                if (left >= right)
                {
                    return true;
                }
                else
                    return false;
            }
            else if (m_Symbol == CompareSymbol.NotEqual.ToString())
            {
                // Equal and NotEqual compare the raw string forms, spaces included, not the parsed
                // numbers, so "0A" and "A" count as unequal.
                if (condition.LeftParam.Value.ToString() != condition.RightParam.Value.ToString())
                {
                    return true;
                }
                else
                    return false;
            }
            else if (m_Symbol == CompareSymbol.Equal.ToString())
            {
                if (condition.LeftParam.Value.ToString() == condition.RightParam.Value.ToString())
                {
                    return true;
                }
                else
                    return false;
            }
            else if (m_Symbol == CompareSymbol.LittleEqual.ToString())
            {
                if (left <= right)
                {
                    return true;
                }
                else
                    return false;
            }
            else if (m_Symbol == CompareSymbol.Little.ToString())
            {
                if (left < right)
                {
                    return true;
                }
                else
                    return false;
            }
            else if (m_Symbol == CompareSymbol.Contains.ToString())
            {
                // Contains expects the left DOP's value to be a List<string>; any other type makes
                // the cast yield null and the call throw.
                if ((condition.LeftParam.Value as List<string>).Contains(condition.RightParam.Value.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            else return false;
        }

        /// <summary>
        /// With no connectors, only the first condition is evaluated, and an empty list throws.
        /// With connectors but fewer than two conditions, the result is false. Otherwise the
        /// connectors apply strictly left to right, with no AND-over-OR precedence. After each
        /// connector the head of the list is removed, so condition[1] is always the next unused
        /// condition. For example, A OR B AND C yields (A || B) &amp;&amp; C. The list needs at
        /// least ConString.Count + 1 conditions.
        /// </summary>
        public bool GetResultLast(List<string> ConString, List<SubCondition> condition)
        {
            bool IsPass = false;
            if (ConString.Count == 0)
            {
                return  GetResult(condition[0], condition[0].Symbol);
            }
            else
            {
                if (ConString.Count > 0 && condition.Count >= 2)
                {
                    for (int index = 0; index < ConString.Count; index++)
                    {
                        // A connector that is neither "OR" nor "AND" leaves IsPass unchanged but
                        // still drops a condition. Because || and && short-circuit, the next
                        // condition may not be evaluated at all.
                        if (ConString[index] == "OR")
                        {
                            if (index == 0)
                                IsPass = GetResult(condition[0], condition[0].Symbol) || GetResult(condition[1], condition[1].Symbol);
                            else IsPass = IsPass || GetResult(condition[1], condition[1].Symbol);
                        }
                        else if (ConString[index] == "AND")
                        {
                            if (index == 0)
                                IsPass = GetResult(condition[0], condition[0].Symbol) && GetResult(condition[1], condition[1].Symbol);
                            else IsPass = IsPass && GetResult(condition[1], condition[1].Symbol);
                        }
                        condition.RemoveRange(0, 1);
                    }
                }
                return IsPass;
            }
        }
        public override bool Check(ExcuteControl excutecontrol,ref Step nextstep, ref string ErrorMessage)
        {
            foreach (SubCondition item in this.Condition)
            {
                // The left DOP must be resolvable by name from this step.
                if (FindDop(item.LeftParam.Name) == null)
                {
                    ErrorMessage = "<If> LeftParam cant't find:" + item.LeftParam.Name;
                    return false;
                }
                if (item.RightParam == null)
                {
                    ErrorMessage = "<If> RightParam cant't find, LeftParam:" + item.LeftParam.Name;
                    return false;
                }
                // For literal or resource right sides this always holds, because import copies the
                // left side's type onto the temporary DOP.
                if (item.RightParam.Type != item.LeftParam.Type)
                {
                    ErrorMessage = "<If> LeftParam:" + item.LeftParam.Name + "!=RightParam" + item.RightParam.Name;
                    return false;
                }
            }
            // The base Check still runs, but this method returns true once every condition has
            // passed, whatever that base result is.
            base.Check(excutecontrol, ref nextstep, ref ErrorMessage);
            return true;
        }
    }


    /// <summary>
    /// One comparison: a left DOP, a symbol name matched against the CompareSymbol names, and a
    /// right DOP that is either a real DOP or a temporary one holding a literal or resource value.
    /// </summary>
    public class SubCondition
    {
        protected DOPStep m_LeftParam;
        protected string m_Symbol;
        protected DOPStep m_RightParam;

        public DOPStep LeftParam
        {
            get { return m_LeftParam; }
            set { m_LeftParam = value; }
        }
        public string Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }
        public DOPStep RightParam
        {
            get { return m_RightParam; }
            set { m_RightParam = value; }
        }
        /// <summary>
        /// The owning step, used to look up DOPs and resources during import.
        /// </summary>
        Step _CurrentStep = null;

        public SubCondition(Step item)
        {
            _CurrentStep = item;

        }



        #region Import

        internal void ImportXmlNode(XmlNode xmlNode)
        {

            XmlNode LeftParameter = xmlNode.SelectSingleNode("LeftParameter");
            string value = CommonBaseSentences.LoadAttributeValue(LeftParameter, "Parameter");
            this.LeftParam = this._CurrentStep.FindDop(value);

            this.Symbol = CommonBaseSentences.LoadAttributeValue(xmlNode.SelectSingleNode("CompareSymbol"), "Value");

            // Spaces are stripped from ParameterType, so "D O P" still counts as DOP; any value
            // other than "DOP" or "Resource" is taken as a literal.
            string type = CommonBaseSentences.LoadAttributeValue(xmlNode.SelectSingleNode("RightParameter"), "ParameterType").Replace(" ","");
            string paravalue = CommonBaseSentences.LoadAttributeValue(xmlNode.SelectSingleNode("RightParameter"), "Parameter");
            if (type == "DOP")
            {
                this.m_RightParam = this._CurrentStep.FindDop(paravalue);
            }
            else
            {
                // A non-DOP right side is wrapped in a temporary DOP named "tmpDop" with the left
                // side's type, so GetResult and Check can treat both sides alike. This requires
                // LeftParam to have been resolved.
                this.m_RightParam = new DOPStep();
                this.m_RightParam.Type = this.LeftParam.Type;
                this.m_RightParam.Name = "tmpDop";
                if (type == "Resource")
                {
                    // The resource text is fetched once at import, so later comparisons use this
                    // stored value.
                    this.m_RightParam.Value = this._CurrentStep.GetResourceString(paravalue);
                }
                else
                {
                    this.m_RightParam.Value = paravalue;
                }

            }
        }

        #endregion

    }
}
