/*
 * Sends a VIN, TUN and PUN triple to the mediator topic "DataService/CommitVTPrelationship" and
 * stores the integer it returns in a response DOP. ImportChildNodes must run before Excute. It
 * resolves the three input DOPs from attributes and the result DOP from the ResponseCode child's
 * Value attribute. Any DOP that FindDop does not resolve is replaced by a fresh DOPStep. Excute
 * then moves on to FindNextStep whatever code comes back.
 */
using System.Xml;
using SYRINEX.Commons;

namespace BaseSentences
{
    /// <summary>
    /// 执行DCT250-DSP与发动机进行V-T-P匹配。
    /// </summary>
    public class DCT250BindVTPStep:Step
    {
        public DCT250BindVTPStep(string keyword, string xmlNodeName)
            : base(keyword, xmlNodeName)
        {
        }


        /// <summary>
        /// 获取返回状态的DOP
        /// </summary>
        public DOPStep ResponseCode
        {
            get { return _responseCode; }
            internal set { _responseCode = value; }
        }

        public DOPStep DOPVIN
        {
            get { return _dopVIN; }
            internal set { _dopVIN = value; }
        }

        public DOPStep DOPTUN
        {
            get { return _dopTUN; }
            internal set { _dopTUN = value; }
        }

        public DOPStep DOPPUN
        {
            get { return _dopPUN; }
            internal set { _dopPUN = value; }
        }
        
        private DOPStep _dopVIN;        
        private DOPStep _dopPUN;
        private DOPStep _dopTUN;
        private DOPStep _responseCode;
               


        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            // The parameters are positional: VIN, TUN, PUN. Reordering this array changes what
            // each slot carries to the handler.
            object[] parameter = new object[] { DOPVIN.Value, DOPTUN.Value, DOPPUN.Value};
            int rsp = (int)Mediator.Publish("DataService/CommitVTPrelationship", parameter);
            // The result is only recorded and the step does not branch on it. A later step has to
            // test the ResponseCode DOP to react to a failure.
            ResponseCode.Value = rsp;
            NextStep = FindNextStep();
            return true;
        }

        public override void ImportChildNodes(System.Xml.XmlNode node)
        {
            DOPVIN = FindDop(LoadAttributeValue(node, "DOPVIN"));
            DOPTUN  = FindDop(LoadAttributeValue(node, "DOPTUN"));
            DOPPUN = FindDop(LoadAttributeValue(node, "DOPPUN"));
            XmlNode responceCode = node.SelectSingleNode("ResponseCode");
            ResponseCode = FindDop(LoadAttributeValue(responceCode, "Value"));

            // Placeholder DOPs let Excute read and write all four references without null checks
            // when an attribute is missing or names no known DOP.
            if (DOPVIN == null)
                DOPVIN = new DOPStep();
            if (DOPTUN == null)
                DOPTUN = new DOPStep();
            if (DOPPUN == null)
                DOPPUN = new DOPStep();

            if (ResponseCode == null)
                ResponseCode = new DOPStep();

            base.ImportChildNodes(node);
        }
    }
}
