/*
 * Base class for the end-of-flow steps. It holds the resource key of the message to show at the
 * end and the kind of end, both read from the step's XML node before the base class imports the
 * rest. EndProcess and EndSubProcess read these fields in their Excute.
 */
using System;
using System.Xml;
using SYRINEX.Commons;
using SYRINEX.Resource;
using EventBus;

namespace BaseSentences
{
    /// <summary>
    /// 流程结束步骤, 只能作为流转过程中的结束。
    /// 若配置不存在后续步骤，则仍运行End流程
    /// </summary>
    public class End : Step
    {
        public string EndInformationResourse
        {
            get { return _EndInformationResourse; }
            set { _EndInformationResourse = value; }
        }

        public EndEnum EndType
        {
            get { return _EndType; }
            set { _EndType = value; }
        }

        protected string _EndInformationResourse = string.Empty;
        protected EndEnum _EndType = EndEnum.Normal;

        public End(string keyWord, string xmlNodeName)
            : base(keyWord, xmlNodeName)
        {
        }

        public override void ImportChildNodes(XmlNode node)
        {
            _EndInformationResourse = CommonBaseSentences.LoadAttributeValue(node, "EndInformationResource");
            // The text is upper-cased and then parsed with ignoreCase true, so any casing of a
            // member name maps. An unknown name makes Enum.Parse throw ArgumentException.
            _EndType = (EndEnum)Enum.Parse(typeof(EndEnum), CommonBaseSentences.LoadAttributeValue(node, "EndType").ToUpper(), true);
            base.ImportChildNodes(node);
        }
    }
}
