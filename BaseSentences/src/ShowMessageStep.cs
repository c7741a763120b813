/*
 * Step that holds message items read from XML and, when executed, asks a dialog host over the
 * event bus to show them with FrmShowMessage before moving on. ImportChildNodes stores the node
 * and parses the MessageType attribute plus one ShowMessage per non-comment child. A missing
 * IsResource attribute is recorded in ParseXmlError, which Check reports before it verifies that
 * each item's text source exists. GetResourceString turns an item into display text, taken either
 * from resource strings or from a DOP's current value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using SYRINEX.Commons;

namespace BaseSentences
{
    public class ShowMessageStep : Step
    {
        /// <summary>
        /// ImportChildNodes sets this right before ParseXmlNode reads it.
        /// </summary>
        XmlNode _Node = null;
        /// <summary>
        /// 显示信息类型
        /// </summary>
        public EnumMessageType OperationType
        {
            get { return _OperationType; }
            set { _OperationType = value; }
        }
        EnumMessageType _OperationType = EnumMessageType.Information;

        private List<ShowMessage> listMessage = new List<ShowMessage>();

        public List<ShowMessage> ListMessage
        {
            get { return listMessage; }
            set { listMessage = value; }
        }


        /// <summary>
        /// Only a missing IsResource attribute writes a message here. Exceptions are logged and
        /// make ParseXmlNode return false without setting this, so Check does not see them.
        /// </summary>
        string ParseXmlError = "";
        private bool ParseXmlNode()
        {
            ParseXmlError = "";
            try
            {
                XmlNode node = _Node;

                string messageType = CommonBaseSentences.LoadAttributeValue(node, "MessageType");
                // The parse ignores case. A missing or unknown MessageType throws into the catch
                // below before listMessage is replaced, so the previous items stay in place.
                OperationType = (EnumMessageType)Enum.Parse(typeof(EnumMessageType), messageType, true);

                // The field is replaced here, so if a later child throws, the items parsed before
                // it remain in the list.
                listMessage = new List<ShowMessage>();

                XmlNodeList messageList = node.ChildNodes;

                foreach (XmlNode childnode in messageList)
                {
                    // Only XML comments are skipped; every other child, text nodes included, must
                    // carry the attributes read below.
                    if (childnode.Name == "#comment")
                    {
                        continue;
                    }
                    ShowMessage messageItem = new ShowMessage();
                    messageItem.Style =
                        (EnumMessageStyle)Enum.Parse(typeof(EnumMessageStyle), CommonBaseSentences.LoadAttributeValue(childnode, "Style"), true);
                    // PreBlank and Resource must be present. A missing attribute or a non-integer
                    // PreBlank throws and ends parsing.
                    messageItem.PreBlank = childnode.Attributes["PreBlank"].Value;
                    int blanks = int.Parse(messageItem.PreBlank);
                    messageItem.Resource = childnode.Attributes["Resource"].Value;
                    // Without the attribute the item defaults to a resource lookup. A value
                    // TryParse cannot read sets isRes to false, so the item is treated as a DOP
                    // reference.
                    bool isRes = true;
                    if (childnode.Attributes["IsResource"] == null)
                    {
                        ParseXmlError = "<ShowMessageStep> have not IsResource";
                    }
                    else
                    {
                        bool.TryParse(CommonBaseSentences.LoadAttributeValue(childnode, "IsResource"), out isRes);
                    }
                    messageItem.IsResource = isRes;
                    listMessage.Add(messageItem);
                }
            }
            catch (Exception exc)
            {
                // Only the stack trace is logged, and ImportChildNodes does not use the false
                // result.
                RootStep.ReportLog(exc.StackTrace, false);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Resource items prefer the root step's own resource table and fall back to
        /// CommonEvent.GetString. DOP items return the DOP value as text, with a List&lt;string&gt;
        /// joined by semicolons, so ["A","B","C"] gives "A;B;C". An unknown DOP yields the item's
        /// Text followed by a notice.
        /// </summary>
        internal string GetResourceString(ShowMessage messageItem)
        {
            if (messageItem.IsResource)
            {
                if (RootStep.HasResourceString(messageItem.Resource))
                {
                    return RootStep.GetResourceString(messageItem.Resource);
                }
                else
                {
                    return EventBus.CommonEvent.GetString(messageItem.Resource);
                }
            }
            else
            {
                DOPStep dop = FindDop(messageItem.Resource);
                if (dop != null)
                {
                    if (dop.Value.GetType() == typeof(List<string>))
                    {
                        string joinedValues = "";
                        List<string> valueList = dop.Value as List<string>;
                        for (int j = 0; j < valueList.Count; j++)
                        {
                            if (j > 0)
                            {
                                joinedValues += ";";
                            }
                            joinedValues += valueList[j];
                        }
                        return joinedValues;
                    }
                    else
                    {
                        return dop.Value.ToString();
                    }
                }
                else
                {
                    return messageItem.Text + " No defined Data";
                }
            }
        }

        public ShowMessageStep()
        {

        }

        public ShowMessageStep(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {

        }

        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // Publishes the form's assembly name, its type name and this step, so a subscriber can
            // create the form and hand it the step. NextStep is set whatever the dialog does.
            Mediator.Publish("SYRINEX_ECUFUNCTION/ShowStepDialog", new object[]{
                typeof(FrmShowMessage).Assembly.FullName,
                typeof(FrmShowMessage).FullName,
                this});
            NextStep = FindNextStep();
            return true;
        }

        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            if (ParseXmlError.Length > 0)
            {
                ErrorMessage = ParseXmlError;
                return false;
            }
            foreach (ShowMessage messageItem in listMessage)
            {
                if (messageItem.IsResource)
                {
                    // Resource items must appear by key in RootStep.AllResourses; the CommonEvent
                    // fallback used for display is not consulted here.
                    if (RootStep.AllResourses.Where(p => p.Key == messageItem.Resource).FirstOrDefault() == null)
                    {
                        ErrorMessage = "<ShowMessageStep> Can't Find Resource:" + messageItem.Resource;
                        return false;
                    }
                }
                else
                {
                    DOPStep dopStep = FindDop(messageItem.Resource);
                    if (dopStep == null)
                    {
                        ErrorMessage = "<ShowMessageStep> Can't Find Dop Resource:" + messageItem.Resource;
                        return false;
                    }
                }
            }
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }


        public override void ImportChildNodes(XmlNode node)
        {
            _Node = node;
            ParseXmlNode();
        }
    }
}
