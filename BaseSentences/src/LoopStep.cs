/*
 * Step that evaluates comparison subconditions joined by AND/OR signs and, when the combined
 * result is true, enters a nested chain of steps; otherwise it falls through to the following
 * step. ImportChildNodes builds the conditions, the signs and the linked chain from XML. Check
 * verifies each condition's parameters. Excute evaluates through GetResultLast, which needs
 * exactly one fewer sign than conditions. Excute only chooses NextStep; the class itself does not
 * repeat anything.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using SYRINEX.Commons;
using EventBus;

namespace BaseSentences
{
    public class LoopStep : Step
    {
        /// <summary>
        /// Parallel lists: Condition[i] and Condition[i+1] are joined by ConnectString[i], so a
        /// valid step has n conditions and n-1 signs.
        /// </summary>
        public List<SubCondition> Condition = new List<SubCondition>();
        public List<string> ConnectString = new List<string>();
        public List<Step> CorrectStep = new List<Step>();

        public LoopStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {

        }

        public override void ImportChildNodes(XmlNode node)
        {
            Condition.Clear();
            XmlNodeList condtions = node.SelectNodes("Condition/SubCondition");
            XmlNodeList connsigns = node.SelectNodes("Condition/ConnectSign");
            foreach (XmlNode childnodeCondtion in condtions)
            {
                SubCondition condition = new SubCondition(this);
                condition.ImportXmlNode(childnodeCondtion);
                Condition.Add(condition);
            }
            foreach (XmlNode childnodeConString in connsigns)
            {
                // The sign is the Value attribute (AND / OR), as in IfStep.
                ConnectString.Add(LoadAttributeValue(childnodeConString, "Value"));
            }
            // The ConditionIsCorrect element must be present. Each child is turned into a step by
            // its node name, names the config cannot build are skipped, and the rest are linked
            // through NextStep in document order before their own children are imported.
            XmlNode ConditionIsCorrect = node.SelectSingleNode("ConditionIsCorrect");
            Step correctLastStep = null;
            foreach (XmlNode subnode in ConditionIsCorrect.ChildNodes)
            {
                Step step = (Step)ConfingModule.ModelConfig.BuildStepByNodeName(subnode.Name);
                if (step != null)
                {
                    if (correctLastStep != null)
                    {
                        correctLastStep.NextStep = step;
                    }
                    SetTmpStepRelation(step);
                    step.ImportChildNodes(subnode);
                    CorrectStep.Add(step);
                    correctLastStep = step;
                }
            }
            base.ImportChildNodes(node);
        }

        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // Evaluation works on a separate list object holding the same conditions, not on the
            // field itself.
            List<SubCondition> sub = new List<SubCondition>();
            foreach (SubCondition item in Condition)
            {
                sub.Add(item);
            }
            if (GetResultLast(ConnectString, sub))
            {
                // With an empty chain, a true result behaves like false and execution continues at
                // the following step. Otherwise only the chain's head is chosen, and its own
                // NextStep links carry execution on from there.
                if (CorrectStep.Count == 0)
                {
                    NextStep = FindNextStep();
                }
                else
                {
                    NextStep = CorrectStep[0];
                }
            }
            else
            {
                NextStep = FindNextStep();
            }
            return true;
        }

        /// <summary>
        /// Matches Symbol against CompareSymbol names. Ordered comparisons parse both values as
        /// decimal, so non-numeric text throws. Equal and NotEqual compare the ToString forms, so
        /// "1.0" and "1" are unequal. Contains expects a List&lt;string&gt; on the left and looks
        /// for the right value's text in it. An unknown symbol yields false.
        /// </summary>
        public bool GetResult(SubCondition condition)
        {
            string smbStr = condition.Symbol;
            if (smbStr == CompareSymbol.Great.ToString())
            {
                if (decimal.Parse(condition.LeftParam.Value.ToString()) > decimal.Parse(condition.RightParam.Value.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            else if (smbStr == CompareSymbol.GreatEqual.ToString())
            {
                if (decimal.Parse(condition.LeftParam.Value.ToString()) >= decimal.Parse(condition.RightParam.Value.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            else if (smbStr == CompareSymbol.NotEqual.ToString())
            {
                if (condition.LeftParam.Value.ToString() != condition.RightParam.Value.ToString())
                {
                    return true;
                }
                else
                    return false;

            }
            else if (smbStr == CompareSymbol.Equal.ToString())
            {
                if (condition.LeftParam.Value.ToString() == condition.RightParam.Value.ToString())
                {
                    return true;
                }
                else
                    return false;
            }
            else if (smbStr == CompareSymbol.LittleEqual.ToString())
            {
                if (decimal.Parse(condition.LeftParam.Value.ToString()) <= decimal.Parse(condition.RightParam.Value.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            else if (smbStr == CompareSymbol.Little.ToString())
            {
                if (decimal.Parse(condition.LeftParam.Value.ToString()) < decimal.Parse(condition.RightParam.Value.ToString()))
                {
                    return true;
                }
                else
                    return false;
            }
            else if (smbStr == CompareSymbol.Contains.ToString())
            {
                if ((condition.LeftParam.Value as List<string>).Contains(condition.RightParam.Value.ToString()) == true)
                {
                    return true;
                }
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// Throws when there are no conditions or when conditions do not equal signs + 1; for
        /// example, three conditions need two signs. Every condition is evaluated first. A single
        /// condition then returns its own result, and two or more are combined by
        /// CommonEvent.GetAndOrrel from the signs and the result list.
        /// </summary>
        public bool GetResultLast(List<string> ConString, List<SubCondition> condition)
        {
            if (condition.Count == 0)
            {
                throw new Exception("Loop Error!");
            }
            if (!(condition.Count - ConString.Count == 1))
            {
                throw new Exception("Loop Error!");
            }
            List<bool> boollist = new List<bool>();
            foreach (SubCondition item in condition)
            {
                boollist.Add(GetResult(item));
            }
            if (ConString.Count == 0)
            {
                return GetResult(condition[0]);
            }
            else if (ConString.Count > 0 && condition.Count >= 2)
            {
                return CommonEvent.GetAndOrrel(ConString, boollist);
            }
            else
                throw new Exception("Loop Error!");
        }

        /// <summary>
        /// Fails on the first condition whose left name has no DOP through FindDop, whose right
        /// parameter is missing, or whose two parameters differ in Type, and writes that reason to
        /// ErrorMessage. Only when every condition passes does base.Check run.
        /// </summary>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            foreach (var item in this.Condition)
            {
                if (FindDop(item.LeftParam.Name) == null)
                {
                    ErrorMessage = string.Format("<LoopStep> Cant Find Dop:{0}", item.LeftParam.Name);
                    return false;
                }
                if (item.RightParam == null)
                {
                    ErrorMessage = string.Format("<LoopStep> Cant Find RightParam, LeftParam:{0}", item.LeftParam.Name);
                    return false;
                }
                if (item.LeftParam.Type != item.RightParam.Type)
                {
                    ErrorMessage = string.Format("<LoopStep> LeftParam:{0}Type not equal" +
                        "RightParam:{1}", item.LeftParam.Name, item.RightParam.Name);
                    return false;
                }
            }
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
    }
}
