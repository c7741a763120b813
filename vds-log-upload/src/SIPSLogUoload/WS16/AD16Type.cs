namespace SIPSLogUoload.WS16 {
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [ServiceContractAttribute(Namespace="http://wsServer.smc.eai.example/AD16/", ConfigurationName="WS16.AD16Type")]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AD16Type {
        
        [OperationContractAttribute(Action="http://wsServer.smc.eai.example/AD16/AD16", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        SIPSLogUoload.WS16.AD16Response1 AD16(SIPSLogUoload.WS16.AD16Request1 request);
        
        [OperationContractAttribute(Action="http://wsServer.smc.eai.example/AD16/AD16", ReplyAction="*")]
        Task<SIPSLogUoload.WS16.AD16Response1> AD16Async(SIPSLogUoload.WS16.AD16Request1 request);
    }
}
