using System.Collections.Generic;
using System.Xml;

namespace BaseSentences
{
    /// <summary>
    /// A step that opens a scope (the process or a sub-process): it owns the DOP variables its
    /// steps read and write (FindDop searches the enclosing ranges outward) and the labels.
    /// The variables are declared in the step's XML as DOPs/DOP (Name, Type, DefaultValue,
    /// Description) and are read before the child steps are built.
    /// </summary>
    public class FunctionaryRange : Step
    {
        protected List<LableStep> m_LabelStep = new List<LableStep>();
        private List<DOPStep> m_Dops = new List<DOPStep>();

        public List<DOPStep> Dops
        {
            get { return m_Dops; }
        }

        public FunctionaryRange(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }

        public override void ImportChildNodes(XmlNode node)
        {
            foreach (XmlNode dopNode in node.SelectNodes("DOPs/DOP"))
            {
                DOPStep dop = new DOPStep();
                dop.ImportXmlNode(dopNode);
                Dops.Add(dop);
            }
            base.ImportChildNodes(node);
        }
    }
}
