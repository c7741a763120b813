/*
 * Parses one child element of a service step's Status block into a reply status, a follow-up
 * action, and either an end-message key or a dialog flag. ServiceStep builds one per element and
 * keeps it only when ImportXmlNode returns true.
 */
using System;
using System.Xml;
using SYRINEX.Commons;
namespace BaseSentences
{
    /// <summary>
    /// Maps one reply status to an action: continue, end the process or end the subprocess. It also
    /// carries the end-message resource or the MIBENIX dialog flag.
    /// </summary>
    public class ResponseStatusProcess
    {
        private Response_Status m_Status = Response_Status.Positive;
        public Response_Status Status
        {
            get { return m_Status; }
            set { m_Status = value; }
        }
        private ServiceHandleEnum m_ServiceHandle = ServiceHandleEnum.Continue;
        public ServiceHandleEnum ServiceHandle
        {
            get { return m_ServiceHandle; }
            set { m_ServiceHandle = value; }
        }
        private string m_ResourseKey = string.Empty;
        public string ResourseKey
        {
            get { return m_ResourseKey; }
            set { m_ResourseKey = value; }
        }
        private bool m_ShowMIBENIXError = true;

        public bool ShowMIBENIXError
        {
            get { return m_ShowMIBENIXError; }
            set { m_ShowMIBENIXError = value; }
        }
        internal bool ImportXmlNode(XmlNode node)
        {
            // The element name picks the status case-insensitively, so <Negative> and <negative>
            // both match; any other name rejects the entry.
            string statusName = node.Name.ToLower();
            if (statusName == "positive")
            {
                m_Status = Response_Status.Positive;
            }
            else if (statusName == "negative")
            {
                m_Status = Response_Status.Negative;
            }
            else if (statusName == "comerror")
            {
                m_Status = Response_Status.ComError;
            }
            else if (statusName =="timeout")
            {
                m_Status = Response_Status.Timeout;
            }
            else
            {
                return false;
            }
            // Handle must be continue, endprocess or endsubprocess, in any letter case. Otherwise
            // the entry is rejected, although Status has already been set by then.
            statusName=CommonBaseSentences.LoadAttributeValue(node, "Handle").ToLower();
            if (statusName == "continue")
            {
                m_ServiceHandle = ServiceHandleEnum.Continue;
            }
            else if (statusName == "endprocess")
            {
                m_ServiceHandle = ServiceHandleEnum.EndProcess;
            }
            else if (statusName == "endsubprocess")
            {
                m_ServiceHandle = ServiceHandleEnum.EndSubProcess;
            }
            else
            {
                return false;
            }
            // A negative entry has no resource key; its message comes from the MIBENIX text instead.
            // Other statuses take their end message from EndInformationResource.
            if (m_Status != Response_Status.Negative)
            {
                m_ResourseKey = CommonBaseSentences.LoadAttributeValue(node, "EndInformationResource");
            }
            else
            {
                // An absent or empty ShowMIBENIXError keeps the dialog on. A present value must
                // parse as a bool; anything else, such as "yes", makes TryParse store false.
                string ResultValue = CommonBaseSentences.LoadAttributeValue(node, "ShowMIBENIXError");
                if (string.IsNullOrEmpty(ResultValue))
                {
                    m_ShowMIBENIXError = true;
                }
                else
                {
                    bool.TryParse(CommonBaseSentences.LoadAttributeValue(node, "ShowMIBENIXError"), out m_ShowMIBENIXError);
                }
               
            }
            return true;
        }
    }
}
