/*
 * Writes a log entry built from a header text plus a list of DOP values and resource strings read
 * from the step's XML. ImportChildNodes parses the node into LogResourse, Description and the
 * ordered Resources list. Excute walks that list to build a shown text and a full log text, writes
 * the full text to the text log and reports the shown text through RootStep. Check verifies that
 * every non-DOP entry names a resource RootStep can find.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using EventBus;
using SYRINEX.Commons;
using System.Data;

namespace BaseSentences
{
    public class LogStep : Step
    {
        private XmlNode _Node;
        private string _LogResourse = "";
        private string _Description = "";
        /// <summary>
        /// Entries pair the IsDop flag with the name, in document order.
        /// </summary>
        private List<KeyValuePair<bool, string>> _Resources = new List<KeyValuePair<bool, string>>();
        /// <summary>
        /// 存储的日志类型
        /// </summary>
        public string LogResourse
        {
            get { return _LogResourse; }
            set { _LogResourse = value; }
        }        
        public List<KeyValuePair<bool, string>> Resources
        {
            get { return _Resources; }
            set { _Resources = value; }
        }

        private bool ParseXmlNode()
        {
            XmlNode node = _Node;
            if (node.Attributes["LogInformation"] != null)
            {
                this.LogResourse = node.Attributes["LogInformation"].Value;
            }
            if (node.Attributes["Description"] != null)
            {
                this.Description = DOPStep.ConvertToString(node.Attributes["Description"].Value);
            }

            XmlNode showNode = node.SelectSingleNode("ShowLogs");
            if (showNode != null)
            {
                XmlNodeList showNodes = showNode.SelectNodes("Resource");
                foreach (XmlNode every in showNodes)
                {
                    // IsDop defaults to true when the attribute is absent, but a present value
                    // that bool.TryParse rejects, such as "yes", sets it to false and makes the
                    // entry a resource.
                    bool isDop = true;
                    string value = string.Empty;

                    if (every.Attributes["IsDop"] != null)
                    {
                        bool.TryParse(every.Attributes["IsDop"].Value, out isDop);
                    }
                    if (every.Attributes["Value"] != null)
                    {
                        value = every.Attributes["Value"].Value;
                    }

                    // The list is appended to, not cleared, so importing a node twice repeats its
                    // entries.
                    Resources.Add(new KeyValuePair<bool, string>(isDop, value));
                }
            }
            return true;
        }

        public LogStep() { }

        public LogStep(string keyWord, string xmlNodeName) : base(keyWord, xmlNodeName) { }

        /// <summary>
        /// 输入输出日志数据
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="NextStep"></param>
        /// <returns></returns>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            string show = string.Empty;
            // allLog starts with the header and a line break, while show collects only the entry
            // texts.
            string allLog = LogResourse + "\r\n";

            foreach (KeyValuePair<bool, string> resource in Resources)
            {
                if (resource.Key)
                {
                    // Whatever RootStep.FindDop returns is appended through string concatenation.
                    show += RootStep.FindDop(resource.Value);
                    // The whole running show text, not just this entry, is appended each time:
                    // entries giving "x" then "y" leave show as "xy" but allLog as header + "x" +
                    // "xy".
                    allLog += show;
                }
                else
                {
                    // A resource RootStep cannot find adds nothing to show, though the unchanged
                    // show is still appended to allLog.
                    if (RootStep.FindResource(resource.Value))
                    {
                        show += CommonEvent.GetString(resource.Value);
                    }
                    allLog += show;
                }
            }

            CommonEvent.WriteLog((int)LogType.ControlDLL, allLog, LogKind.TextLog, null);

            // Only the entry texts are reported, without the header.
            RootStep.ReportLog(show, true);

            NextStep = FindNextStep();
            return true;
        }
        /// <summary>
        /// 读取XML文件中的数据
        /// </summary>
        /// <param name="node"></param>
        public override void ImportChildNodes(System.Xml.XmlNode node)
        {
            _Node = node;
            ParseXmlNode();
        }
        /// <summary>
        /// 检查方法
        /// </summary>
        /// <param name="excuteControl"></param>
        /// <param name="nextstep"></param>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {
            // DOP entries are skipped; the first missing resource sets ErrorMessage and ends the
            // check with false.
            foreach (KeyValuePair<bool, string> resource in Resources)
            {
                if (!resource.Key)
                {
                    if (!RootStep.FindResource(resource.Value))
                    {
                        ErrorMessage = "<LogStep> Cant Find Resources:" + resource.Value;
                        return false;
                    }
                }
            }

            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }
        
    }
}
