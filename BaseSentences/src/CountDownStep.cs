using System.Windows.Forms;
using System.Xml;
using SYRINEX.Commons;

namespace BaseSentences
{
    /// <summary>
    /// Shows FrmCountDown: the information text and a countdown of DelayTime seconds, after which
    /// Next goes on with the process; Quit ends it.
    /// </summary>
    public class CountDownStep : Step
    {
        public string InformationResource = "";
        public string DelayTime = "0";

        public CountDownStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }

        public override void ImportChildNodes(XmlNode node)
        {
            InformationResource = LoadAttributeValue(node, "InformationResource");
            DelayTime = LoadAttributeValue(node, "DelayTime");
            base.ImportChildNodes(node);
        }

        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            DialogResult result = (DialogResult)Mediator.Publish(EventStrings.SYRINEX_ECUFUNCTION_ShowStepDialog, new object[] {
                typeof(FrmCountDown).Assembly.FullName,
                typeof(FrmCountDown).FullName,
                this});
            if (result == DialogResult.OK)
            {
                NextStep = FindNextStep();
                return true;
            }
            NextStep = null;
            return false;
        }

        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            if (InformationResource.Length > 0 && !RootStep.HasResourceString(InformationResource))
            {
                ErrorMessage = "<CountDownStep> Can't Find Resource:" + InformationResource;
                return false;
            }
            nextstep = FindNextStep();
            return true;
        }
    }
}
