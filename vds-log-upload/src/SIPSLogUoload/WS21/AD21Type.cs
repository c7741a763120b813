namespace SIPSLogUoload.WS21 {
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System.Threading.Tasks;
    
    
    [ServiceContractAttribute(Namespace="http://wsServer.smc.eai.example/AD21/", ConfigurationName="WS21.AD21Type")]
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface AD21Type {
        
        [OperationContractAttribute(Action="http://wsServer.smc.eai.example/AD21/AD21", ReplyAction="*")]
        [XmlSerializerFormatAttribute(SupportFaults=true)]
        SIPSLogUoload.WS21.AD21Response1 AD21(SIPSLogUoload.WS21.AD21Request1 request);
        
        [OperationContractAttribute(Action="http://wsServer.smc.eai.example/AD21/AD21", ReplyAction="*")]
        Task<SIPSLogUoload.WS21.AD21Response1> AD21Async(SIPSLogUoload.WS21.AD21Request1 request);
    }
}
