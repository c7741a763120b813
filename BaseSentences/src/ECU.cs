/*
 * Holds one ECU's name and parameter dictionaries, loaded from an XML node by ImportXmlNode, and
 * announces the end of communication for that ECU through the event mediator.
 */
using System.Collections.Generic;
using System.Xml;
using SYRINEX.Commons;
using EventBus;

namespace BaseSentences
{
    public class ECU
    {
        private string m_ECUName = string.Empty;
        /// <summary>
        /// Filled by ImportXmlNode; the setter replaces the whole dictionary, so a caller can swap
        /// in its own instance.
        /// </summary>
        private Dictionary<string, string> m_SpecialParameters = new Dictionary<string, string>();

        public string ECUName
        {
            get
            {
                return m_ECUName;
            }
        }
        public Dictionary<string, string> SpecialParameters
        {
            get
            {
                return m_SpecialParameters;
            }
            set
            {
                m_SpecialParameters = value;
            }
        }
        /// <summary>
        /// Nothing in this class fills it; it starts empty and is only exposed for callers to read
        /// or replace.
        /// </summary>
        private Dictionary<string, string> m_CurrentParameters = new Dictionary<string, string>();
        public Dictionary<string, string> CurrentParameters
        {
            get
            {
                return m_CurrentParameters;
            }
            set
            {
                m_CurrentParameters = value;
            }
        }
        /// <summary>
        /// 通讯完成后关闭服务
        /// </summary>
        public void Close()
        {
            // The ECU name is the event payload, so ImportXmlNode should have run first, otherwise
            // the name sent is empty.
            Mediator.Publish(SYRINEX.Commons.EventStrings.SYRINEX_DataDefine_StopCommunicate, ECUName);
        }

        internal void ImportXmlNode(XmlNode node)
        {
            m_ECUName = CommonBaseSentences.LoadAttributeValue(node, "Name");
            XmlNodeList varEcusSpecialParaNodes = node.SelectNodes("ECUParameter");
            if (varEcusSpecialParaNodes != null)
            {
                foreach (System.Xml.XmlNode child in varEcusSpecialParaNodes)
                {
                        // Each child of every ECUParameter element is read as a Name/Value pair;
                        // when a name repeats, the first value is kept and later ones are ignored.
                        foreach (XmlNode ecu in child.ChildNodes)
                        {
                            string var = CommonBaseSentences.LoadAttributeValue(ecu, "Name");
                            string value = CommonBaseSentences.LoadAttributeValue(ecu, "Value");
                            if (!m_SpecialParameters.ContainsKey(var))
                            {
                                m_SpecialParameters.Add(var, value);
                            }
                        }
                }
            }
        }
    }
}
