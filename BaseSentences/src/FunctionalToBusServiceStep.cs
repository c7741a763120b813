/*
 * A ServiceStep flagged as a function-to-bus request. It imports like its base but then drops its
 * status processes, and executing it does nothing except move on to the next step.
 */
using System.Xml;
using System.Windows.Forms;

namespace BaseSentences
{
    class FunctionalToBusServiceStep : ServiceStep
    {
        public FunctionalToBusServiceStep(string keyword, string xmlNodeName)
            : base(keyword, xmlNodeName)
        {
            base.m_RequestType = ServiceType.FunctionToBus;
        }
        public override void ImportChildNodes(XmlNode node)
        {

            base.ImportChildNodes(node);
            // Clearing after the base import means status processes declared in the XML have no
            // effect for this step.
            this.StatuProcesses.Clear();
        }
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            NextStep = this.FindNextStep();
            return true;
        }
    }

}
