/*
 * Runs a group of child steps as a sub-process. On first execution it runs the base range logic
 * and then jumps to the first child. When it runs again with LastStep among its children, it
 * continues after the sub-process.
 */
using System;
using System.Xml;

namespace BaseSentences
{
    public class SubProcessStep : FunctionaryRange
    {
        public SubProcessStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        { }

        public override bool Excute(ExcuteControl excuteControl,ref Step NextStep)
        {

            if (base.ChildSteps.Contains(excuteControl.LastStep))
            {
                NextStep = this.FindNextStep();
                return true;
            }

            // Whatever NextStep the base sets is overwritten by the first child step.
            base.Excute(excuteControl, ref NextStep);
            NextStep = this.FindFirstChildStep();
            return true;
        }

        public override void ImportChildNodes(XmlNode node)
        {
            base.ImportChildNodes(node);
        }

        public override bool Check(ExcuteControl excuteControl,ref Step nextstep, ref string ErrorMessage)
        {
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
    }
}
