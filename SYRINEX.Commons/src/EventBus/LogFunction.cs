using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace EventBus
{
    /// <summary>
    /// One function run on an ECU in the log record (SyrinexLogJson.Functions).
    /// </summary>
    [DataContract]
    public class LogFunction
    {
        [DataMember(Order = 10)] public String Ecu = "";
        [DataMember(Order = 20)] public String EcuName = "";
        [DataMember(Order = 30)] public String HW = "";
        [DataMember(Order = 40)] public String Function = "";
        [DataMember(Order = 50)] public String FunctionName = "";
        [DataMember(Order = 60)] public String Channel = "";
        [DataMember(Order = 70)] public String ChannelName = "";
        [DataMember(Order = 80)] public String VCINumber = "";
        [DataMember(Order = 90)] public Int32 FunctionResultFlag = 0;
        [DataMember(Order = 100)] public String FunctionResult = "";
        [DataMember(Order = 110)] public List<LogFlow> Flows = new List<LogFlow>();
        [DataMember(Order = 120)] public List<syrinexLogSignal> LogisticsBefore = new List<syrinexLogSignal>();
        [DataMember(Order = 130)] public List<syrinexLogSignal> LogisticsAfter = new List<syrinexLogSignal>();
        [DataMember(Order = 140)] public List<syrinexLogSignal> LogisticsRelated = new List<syrinexLogSignal>();
    }

    /// <summary>
    /// One flow of a function, with its start, end and result.
    /// </summary>
    [DataContract]
    public class LogFlow
    {
        [DataMember(Order = 10)] public String Flow = "";
        [DataMember(Order = 20)] public String FlowName = "";
        [DataMember(Order = 30)] public String StartTime = "";
        [DataMember(Order = 40)] public String EndTime = "";
        [DataMember(Order = 50)] public Int32 Timespan = 0;
        [DataMember(Order = 60)] public Int32 FlowResultFlag = 0;
        [DataMember(Order = 70)] public String FlowResult = "";
        public DateTime dateTimeStart;
        public DateTime dateTimeEnd;
    }

    /// <summary>
    /// A signal's value as logged before or after a function.
    /// </summary>
    [DataContract]
    public class syrinexLogSignal
    {
        [DataMember(Order = 10)] public String Name = "";
        [DataMember(Order = 20)] public String RefName = "";
        [DataMember(Order = 30)] public String ShowName = "";
        [DataMember(Order = 40)] public String Value = "";
        [DataMember(Order = 50)] public String DBValue = "";
        [DataMember(Order = 60)] public String SignalStatu = "";
        [DataMember(Order = 70)] public String Description = "";
        [DataMember(Order = 80)] public String TacOutRemark = "";
        [DataMember(Order = 90)] public bool IsEqual = false;
        [DataMember(Order = 100)] public bool IsShow = true;
        [DataMember(Order = 110)] public String LogisticType = "";
    }
}
