namespace SIPSLogUoload.WS16 {
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Body of the AD16 request: one unqualified "in" element holding the request XML.
    /// </summary>
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://wsServer.smc.eai.example/AD16/")]
    [XmlRootAttribute(Namespace="http://wsServer.smc.eai.example/AD16/")]
    public partial class AD16Request {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string @in { get; set; }
    }
    
    /// <summary>
    /// Body of the AD16 response: one unqualified "out" element holding the answer XML.
    /// </summary>
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://wsServer.smc.eai.example/AD16/")]
    [XmlRootAttribute(Namespace="http://wsServer.smc.eai.example/AD16/")]
    public partial class AD16Response {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string @out { get; set; }
    }
    
    [MessageContractAttribute(IsWrapped=false)]
    public partial class AD16Request1 {
        
        [MessageBodyMemberAttribute(Namespace="http://wsServer.smc.eai.example/AD16/", Order=0)]
        public SIPSLogUoload.WS16.AD16Request AD16Request;
        
        public AD16Request1() {
        }
        
        public AD16Request1(SIPSLogUoload.WS16.AD16Request AD16Request) {
            this.AD16Request = AD16Request;
        }
    }
    
    [MessageContractAttribute(IsWrapped=false)]
    public partial class AD16Response1 {
        
        [MessageBodyMemberAttribute(Namespace="http://wsServer.smc.eai.example/AD16/", Order=0)]
        public SIPSLogUoload.WS16.AD16Response AD16Response;
    }
    
    public interface AD16TypeChannel : SIPSLogUoload.WS16.AD16Type, IClientChannel {
    }
    
    public partial class AD16TypeClient : ClientBase<SIPSLogUoload.WS16.AD16Type>, SIPSLogUoload.WS16.AD16Type {
        
        public AD16TypeClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SIPSLogUoload.WS16.AD16Response1 AD16(SIPSLogUoload.WS16.AD16Request1 request) {
            return base.Channel.AD16(request);
        }
        
        public SIPSLogUoload.WS16.AD16Response AD16(SIPSLogUoload.WS16.AD16Request AD16Request) {
            return this.AD16(new SIPSLogUoload.WS16.AD16Request1(AD16Request)).AD16Response;
        }
        
        public System.Threading.Tasks.Task<SIPSLogUoload.WS16.AD16Response1> AD16Async(SIPSLogUoload.WS16.AD16Request1 request) {
            return base.Channel.AD16Async(request);
        }
    }
}
