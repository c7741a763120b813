/*
 * Runs one diagnostic service exchange as a step in the step tree, then picks the next step from
 * how the reply turned out. ImportChildNodes reads from XML the service byte, the reply-status
 * handlers, an optional MIBENIX22 sub-code table and three PARAM signal lists. Excute builds the
 * request bytes and passes them to Request, which sends them by the chosen ServiceType through the
 * root step. Response then writes the reply into the enclosing range's DOP variables, and the
 * first handler whose status matches decides where control goes. Check runs before execution and
 * verifies that each handler's end-message resource exists. SpecialCode and MIBENIX22 are plain
 * holders for the sub-code table.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using SYRINEX.Commons;
namespace BaseSentences
{
    public class ServiceStep : Step
    {
        private string m_ServiceName = string.Empty;
        private byte m_ServiceID = 0;
        /// <summary>
        /// Request signals append their bytes after ServiceID in list order; positive and negative
        /// signals read their values back out of the reply.
        /// </summary>
        private List<Signal> m_RequestSignals = new List<Signal>();
        private List<Signal> m_PositiveSignals = new List<Signal>();
        private List<Signal> m_NegativeSignals = new List<Signal>();
        /// <summary>
        /// Chooses the send path in Request; the default Physical falls through to the last
        /// StartECUSession branch.
        /// </summary>
        protected ServiceType m_RequestType = ServiceType.Physical;
        private string m_EcuName = string.Empty;
        public string ServiceName
        {
            get { return m_ServiceName; }
            set { m_ServiceName = value; }
        }
        public byte ServiceID
        {
            get { return m_ServiceID; }
            set { m_ServiceID = value; }
        }
        public List<Signal> RequestSignals
        {
            get { return m_RequestSignals; }
            set { m_RequestSignals = value; }
        }
        public List<Signal> PositiveSignals
        {
            get { return m_PositiveSignals; }
            set { m_PositiveSignals = value; }
        }
        public List<Signal> NegativeSignals
        {
            get { return m_NegativeSignals; }
            set { m_NegativeSignals = value; }
        }
        public ServiceType RequestType
        {
            get { return m_RequestType; }
            set { m_RequestType = value; }

        }
        public string EcuName
        {
            get { return m_EcuName; }
            set { m_EcuName = value; }
        }
        private bool _isFunction;
        public bool isFunction
        {
            get { return _isFunction; }
            set { _isFunction = value; }
        }
        /// <summary>
        /// Holds the LinkEndPointType attribute; Request passes it to SendRequest only on the
        /// FunctionToBus path.
        /// </summary>
        public string m_PinNumbers = "";
        public string PinNumbers
        {
            get { return m_PinNumbers; }
            set { m_PinNumbers = value; }
        }
        private bool _isVehicle;

        public bool isVehicle
        {
            get { return _isVehicle; }
            set { _isVehicle = value; }
        }
        private bool _ShowMIBENIXError = true;

        public bool ShowMIBENIXError
        {
            get { return _ShowMIBENIXError; }
            set { _ShowMIBENIXError = value; }
        }
        /// <summary>
        /// Holds the sub-codes that are looked up when a negative reply carries code 0x22. It is
        /// filled only from Status entries whose ShowMIBENIXError is true.
        /// </summary>
        public MIBENIX22 MIBENIX = new MIBENIX22();
        /// <summary>
        /// Handlers are kept in XML order. Excute takes the first whose Status equals the reply
        /// status, so a later entry for the same status is never reached.
        /// </summary>
        private List<ResponseStatusProcess> m_StatuProcesses = new List<ResponseStatusProcess>();
        public List<ResponseStatusProcess> StatuProcesses
        {
            get { return m_StatuProcesses; }
            set { m_StatuProcesses = value; }
        }
        public ServiceStep(string keyword, string xmlNodeName)
            : base(keyword, xmlNodeName)
        {
        }

        public override void ImportChildNodes(XmlNode node)
        {
            if (CommonBaseSentences.HasAttribute(node, "ECU"))
            {
                m_EcuName = CommonBaseSentences.LoadAttributeValue(node, "ECU");
            }
            // ServiceID is read as hex without a prefix, so "2E" gives 0x2E; if parsing fails,
            // TryParse writes 0 into m_ServiceID.
            byte.TryParse(CommonBaseSentences.LoadAttributeValue(node, "ServiceID"), System.Globalization.NumberStyles.HexNumber, null, out m_ServiceID);
            if (CommonBaseSentences.HasAttribute(node, "IsFunction"))
            {
                // A value that does not parse as a bool makes TryParse write false.
                bool.TryParse(CommonBaseSentences.LoadAttributeValue(node, "IsFunction"), out _isFunction);
            }
            XmlNode statusNode = node.SelectSingleNode("Status");
            if (statusNode != null)
            {
                // Each child element of Status becomes one handler; children whose name or Handle
                // value ResponseStatusProcess does not recognise are dropped.
                foreach (XmlNode n in statusNode.ChildNodes)
                {
                    ResponseStatusProcess rsp = new ResponseStatusProcess();
                    if (rsp.ImportXmlNode(n))
                    {
                        if (rsp.ShowMIBENIXError)
                        {
                            // Sub-code entries from every Status child with the flag set are
                            // appended to the one step-wide table, and a later OtherCode replaces
                            // an earlier one.
                            XmlNode MIBENIX22Node = n.SelectSingleNode("MIBENIX22");
                            if (MIBENIX22Node != null)
                            {
                                foreach (XmlNode n22 in MIBENIX22Node.ChildNodes)
                                {
                                    if (n22.Name == "SpecialCode")
                                    {
                                        SpecialCode sp = new SpecialCode();
                                        byte.TryParse(CommonBaseSentences.LoadAttributeValue(n22, "Value"), System.Globalization.NumberStyles.HexNumber, null, out sp.value);
                                        sp.ErrorResource = CommonBaseSentences.LoadAttributeValue(n22, "ErrorResource");
                                        MIBENIX.SpCode.Add(sp);
                                    }
                                    else if (n22.Name == "OtherCode")
                                    {
                                        MIBENIX.OtherCode = CommonBaseSentences.LoadAttributeValue(n22, "ErrorResource");
                                    }
                                }
                            }
                            // This only sets the step flag to true; it never clears it. So a
                            // handler with ShowMIBENIXError false leaves the step's own default of
                            // true in place.
                            ShowMIBENIXError = true;
                        }
                        m_StatuProcesses.Add(rsp);
                    }
                }
            }
            if (CommonBaseSentences.HasAttribute(node, "LinkEndPointType"))
            {
                PinNumbers = CommonBaseSentences.LoadAttributeValue(node, "LinkEndPointType");
            }
            if (CommonBaseSentences.HasAttribute(node, "IsVehicle"))
            {
                bool.TryParse(CommonBaseSentences.LoadAttributeValue(node, "IsVehicle"), out _isVehicle);
            }
            // Each list keeps document order, and the request signals are later filled in that
            // order.
            XmlNodeList requestSignalList = node.SelectNodes("Request/PARAM");
            XmlNodeList positiveSignalList = node.SelectNodes("PositiveResponse/PARAM");
            XmlNodeList negativeSignalList = node.SelectNodes("NegativeResponse/PARAM");
            if (requestSignalList != null)
            {
                foreach (XmlNode signalNode in requestSignalList)
                {
                    Signal signal = new Signal();
                    signal.ImportXml(signalNode, this);
                    m_RequestSignals.Add(signal);
                }
            }
            if (positiveSignalList != null)
            {
                foreach (XmlNode signalNode in positiveSignalList)
                {
                    Signal signal = new Signal();
                    signal.ImportXml(signalNode, this);
                    m_PositiveSignals.Add(signal);
                }
            }
            if (negativeSignalList != null)
            {
                foreach (XmlNode signalNode in negativeSignalList)
                {
                    Signal signal = new Signal();
                    signal.ImportXml(signalNode, this);
                    m_NegativeSignals.Add(signal);
                }
            }
            // Name, Description and nested ChildStep entries are handled by the base import.
            base.ImportChildNodes(node);
        }

        /// <summary>
        /// Returns false only when the matched handler ends the whole process. Every other path
        /// returns true, with NextStep set to a sibling, to the parent or to the enclosing range's
        /// next step.
        /// </summary>
        public override bool Excute(ExcuteControl excuteControl, ref Step NextStep)
        {
            List<byte> requestData = new List<byte>();
            // Byte 0 of the request is always the service byte. For example, ServiceID 0x22 and
            // one signal that fills 0xF1 0x90 give 22 F1 90.
            requestData.Add(ServiceID);
            foreach (Signal sl in RequestSignals)
            {
                sl.FillRequestData(ref requestData);
            }
            List<byte> responseData = new List<byte>();
            // Response runs before the handler lookup, so the DOP variables hold this reply even
            // when the step ends the process.
            Response_Status responseStatus = Request(requestData, ref responseData);
            Response(responseStatus, responseData);
            // A temporary end step run below may set NextStep, but every branch assigns it again
            // afterwards.
            NextStep = null;
            ResponseStatusProcess resultDeal = null;
            foreach (ResponseStatusProcess rsp in StatuProcesses)
            {
                if (rsp.Status == responseStatus)
                {
                    resultDeal = rsp;
                    break;
                }
            }
            bool returnValue = true;
            if (resultDeal != null)
            {
                // Non-negative replies (positive, timeout, comerror) use the handler's resource
                // key as the end message, with no MIBENIX text.
                if (responseStatus != Response_Status.Negative)
                {
                    if (resultDeal.ServiceHandle == ServiceHandleEnum.EndSubProcess)
                    {
                        if (!string.IsNullOrEmpty(resultDeal.ResourseKey))
                        {
                            // A throwaway end step carries the resource key as its message.
                            // SetTmpStepRelation makes this step its parent and gives it the same
                            // range and root before it runs.
                            EndSubProcess er = new EndSubProcess("", "");
                            er.EndInformationResourse = resultDeal.ResourseKey;
                            SetTmpStepRelation(er);
                            er.Excute(excuteControl, ref NextStep);
                        }
                        // Ending the sub-process skips this step's remaining siblings and
                        // continues from the enclosing range's FindNextStep.
                        NextStep = this.FunctionaryStep.FindNextStep();
                    }
                    else if (resultDeal.ServiceHandle == ServiceHandleEnum.EndProcess)
                    {
                        if (!string.IsNullOrEmpty(resultDeal.ResourseKey))
                        {
                            EndProcess er = new EndProcess("", "");
                            er.EndType = EndEnum.Error;
                            er.EndInformationResourse = resultDeal.ResourseKey;
                            SetTmpStepRelation(er);
                            er.Excute(excuteControl, ref NextStep);
                        }
                        // The end of the process is reported as a null NextStep together with a
                        // false return.
                        NextStep = null;
                        returnValue = false;
                    }
                    else
                    {
                        NextStep = this.FindNextStep();
                    }
                }
                else
                {
                    string MIBENIXMessage = string.Empty;
                    // In a negative reply, byte 1 is passed with the code at byte 2. For example,
                    // 7F 22 31 gives byteMIBENIX 0x22 and mibenixCode 0x31. A reply shorter than two bytes
                    // throws here.
                    byte byteMIBENIX = responseData[1];
                    // Without a third byte, the code passed to the lookup stays 0x00.
                    byte mibenixCode = 0x00;
                    if (responseData.Count >= 3)
                    {
                        mibenixCode = responseData[2];
                    }
                    // The base text comes from the shared MIBENIX lookup, keyed by ECU name, the
                    // code and the byte before it.
                    string errorMessage = EventBus.CommonEvent.GetMIBENIXString(EcuName, mibenixCode, byteMIBENIX).ToString();

                    string MIBENIX22Message = "";
                    // WantSession is the value published for the ECU show-name topic; it goes into
                    // the dialog together with the error text.
                    string WantSession = Mediator.Publish("SYRINEX/EcuFunction/ShowName", "").ToString();

                    // Only code 0x22 followed by a fourth byte consults the sub-code table. For
                    // example, 7F 2E 22 05 looks up 0x05 among the SpCode values: the first match
                    // wins, otherwise OtherCode is used if it is set, and otherwise no suffix is
                    // added.
                    if (responseData.Count >= 3 && responseData[2] == 0x22)
                    {
                        if (responseData.Count >3)
                        {
                           byte  MIBENIX22 = responseData[3];
                            bool have = false;
                            foreach (SpecialCode code in MIBENIX.SpCode)
                            {
                                if (code.value == MIBENIX22)
                                {
                                    MIBENIX22Message = EventBus.CommonEvent.GetString(code.ErrorResource);
                                    have = true;
                                    break;
                                }
                            }
                            if (!have)
                            {
                                if (!string.IsNullOrEmpty(MIBENIX.OtherCode))
                                {
                                    MIBENIX22Message = EventBus.CommonEvent.GetString(MIBENIX.OtherCode);
                                }
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(MIBENIX22Message))
                    {
                        errorMessage += ":" + MIBENIX22Message;
                    }
                    if (resultDeal.ServiceHandle == ServiceHandleEnum.EndSubProcess)
                    {
                        // This reads the step-level flag. The handler's own ShowMIBENIXError only
                        // decides whether the MIBENIX22 table was loaded.
                        if (this.ShowMIBENIXError)
                        {
                          Mediator.Publish("SYRINEX/ShowDialog", new object[]{errorMessage,WantSession});
                        }
                        NextStep = this.FunctionaryStep.FindNextStep();
                    }
                    else if (resultDeal.ServiceHandle == ServiceHandleEnum.EndProcess)
                    {
                        if (this.ShowMIBENIXError)
                        {
                            Mediator.Publish("SYRINEX/ShowDialog", new object[] { errorMessage, WantSession });
                        }
                        NextStep = null;
                        returnValue = false;
                    }
                    else
                    {
                        // A Continue handler for a negative reply shows no dialog and simply moves
                        // on.
                        NextStep = this.FindNextStep();
                    }
                }
            }
            else
            {
                // With no handler for this status, every outcome, negative replies included,
                // continues to the next step without a dialog.
                NextStep = this.FindNextStep();
            }

            return returnValue;
        }

        /// <summary>
        /// Writes the reply into the range's data variables. ResponseStatus uses 1 for positive, 2
        /// for negative, 3 for timeout, 4 for comerror and 5 for bus requests. MIBENIX and
        /// SpecificCauseCode are reset to "00" first, so earlier values don't remain.
        /// </summary>
        private void Response(Response_Status ServiceStatus, List<byte> responseData)
        {
            // Each DOP named here must resolve through FindDop from this step, because the results
            // are used directly.
            DOPStep dopResponseData = FindDop("ResponseData");
            dopResponseData.SetResponse(responseData);
            DOPStep dopMIBENIX = FindDop("MIBENIX");
            DOPStep dopSpecificCauseCode = FindDop("SpecificCauseCode");
            dopMIBENIX.Value = "00";
            dopSpecificCauseCode.Value = "00";
            DOPStep dopResponseStatus = FindDop("ResponseStatus");
            DOPStep dopResponseDataLength = FindDop("ResponseDataLength");
            // The length is set from the reply first, then zeroed again for timeout, comerror and
            // unlisted statuses.
            dopResponseDataLength.Value = responseData.Count;
            // On the FunctionToBus path no signals are decoded. The length stays at
            // responseData.Count, which is 0 because Request fills nothing on that path.
            if (this.RequestType != ServiceType.FunctionToBus)
            {
                switch (ServiceStatus)
                {
                    case Response_Status.Positive:
                        dopResponseStatus.Value = 1;
                        foreach (Signal sn in PositiveSignals)
                        {
                            sn.SetValueByResonse(responseData);
                        }
                        break;
                    case Response_Status.Negative:
                        dopResponseStatus.Value = 2;
                        foreach (Signal sn in NegativeSignals)
                        {
                            sn.SetValueByResonse(responseData);
                        }
                        if (responseData.Count >= 3)
                        {
                            // The MIBENIX is stored as two-digit uppercase hex text, for example 0x31
                            // becomes "31".
                            dopMIBENIX.Value = responseData[2].ToString("X2");
                            // The specific cause is written only for 0x22 followed by a fourth
                            // byte. For example, 7F 2E 22 05 gives MIBENIX "22" and
                            // SpecificCauseCode "05".
                            if (responseData[2] == 0x22 && responseData.Count >= 4)
                            {
                                dopSpecificCauseCode.Value = responseData[3].ToString("X2");
                            }
                        }

                        break;
                    case Response_Status.Timeout:
                        dopResponseDataLength.Value = 0;
                        dopResponseStatus.Value = 3;
                        break;
                    case Response_Status.ComError:
                        dopResponseDataLength.Value = 0;
                        dopResponseStatus.Value = 4;
                        break;
                    // Any other status writes no ResponseStatus value here.
                    default:
                        dopResponseDataLength.Value = 0;
                        break;

                }
            }
            else
            {
                dopResponseStatus.Value = 5;
            }
        }

        private Response_Status Request(List<byte> requestData, ref List<byte> responseData)
        {
            // The outgoing bytes are stored in RequestData before sending, whichever path is
            // taken.
            DOPStep dopRequestData = FindDop("RequestData");
            dopRequestData.SetResponse(requestData);
            // The two flags passed to StartECUSession differ by path. FunctionToECU passes true
            // and false, FunctionToVehicule passes true and true, and any other type, Physical
            // included, passes false and false.
            if (RequestType == ServiceType.FunctionToECU)
            {
                return RootStep.StartECUSession(EcuName, true, requestData, ref responseData, false);
            }
            else if (RequestType == ServiceType.FunctionToBus)
            {
                // The bus path expects no reply: the request goes out on PinNumbers and Timeout is
                // returned with responseData left empty.
                RootStep.SendRequest(PinNumbers, requestData);
                return Response_Status.Timeout;
            }
            else if (RequestType == ServiceType.FunctionToVehicule)
            {
                return RootStep.StartECUSession(EcuName, true, requestData, ref responseData, true);
            }
            else { return RootStep.StartECUSession(EcuName, false, requestData, ref responseData, false); }
        }
        /// <summary>
        /// Fails at the first handler that has a resource key and an action other than Continue and
        /// whose lookup text contains the not-defined marker; the error names that key. Otherwise
        /// it defers to the base check.
        /// </summary>
        public override bool Check(ExcuteControl excuteControl, ref Step nextstep, ref string ErrorMessage)
        {

            foreach (ResponseStatusProcess s in StatuProcesses)
            {
                if (!string.IsNullOrEmpty(s.ResourseKey))
                {
                    if (s.ServiceHandle != ServiceHandleEnum.Continue)
                    {
                        if (GetResourceString(s.ResourseKey).Contains("No Definition Resource:"))
                        {
                            ErrorMessage = "<ServiceStep> Resources Can't Find:" + s.ResourseKey;
                            return false;
                        }
                    }
                }

            }
            return base.Check(excuteControl, ref nextstep, ref ErrorMessage);
        }

    }
    /// <summary>
    /// One entry of the 0x22 sub-code table: the byte read as hex from the Value attribute, and the
    /// resource key for its message.
    /// </summary>
    public class SpecialCode
    {
        public byte value;
        public string ErrorResource;
    }
    /// <summary>
    /// Sub-code table used by Excute. SpCode is searched in order, and OtherCode is the fallback
    /// key when no value matches.
    /// </summary>
    public class MIBENIX22
    {
        public List<SpecialCode> SpCode = new List<SpecialCode>();
        public string OtherCode;
    }
}
