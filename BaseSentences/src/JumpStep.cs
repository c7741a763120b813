/*
 * Moves execution to a named label anywhere under the same root step. The label name comes from
 * the Label attribute, and Check verifies beforehand that it resolves.
 */
using System.Xml;
namespace BaseSentences
{
    public class JumpStep : Step
    {
        private string m_LableName = string.Empty;
        public JumpStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
            
        }
        public override bool Excute(ExcuteControl excuteControl,ref Step NextStep)
        {
          // The label is looked up by name on each run; if none is found, it returns false and
          // leaves NextStep unchanged.
          Step step= FindLabel(m_LableName);
          
          
          if (step == null)
          {
              return false;
          }
          NextStep = step;
          return true;
        }

        public override void ImportChildNodes(XmlNode node)
        {
            // The Label attribute is required; without it the indexer yields null and this line
            // throws.
            m_LableName = node.Attributes["Label"].Value.ToString();
            base.ImportChildNodes(node);
        }

        public override bool Check(ExcuteControl excuteControl,ref Step nextstep, ref string ErrorMessage)
        {
            if (FindLabel(m_LableName) == null)
            {
                ErrorMessage = "<LabelStep> Cant Find Label:"+m_LableName;
                return false;
            }
            return base.Check(excuteControl,ref nextstep, ref ErrorMessage);
        }
    }
}
