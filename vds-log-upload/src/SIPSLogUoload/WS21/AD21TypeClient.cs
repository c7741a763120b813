namespace SIPSLogUoload.WS21 {
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// Body of the AD21 request: one unqualified "in" element holding the request XML.
    /// </summary>
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://wsServer.smc.eai.example/AD21/")]
    [XmlRootAttribute(Namespace="http://wsServer.smc.eai.example/AD21/")]
    public partial class AD21Request {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string @in { get; set; }
    }
    
    /// <summary>
    /// Body of the AD21 response: one unqualified "out" element holding the answer XML.
    /// </summary>
    [XmlTypeAttribute(AnonymousType=true, Namespace="http://wsServer.smc.eai.example/AD21/")]
    [XmlRootAttribute(Namespace="http://wsServer.smc.eai.example/AD21/")]
    public partial class AD21Response {
        
        [XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified, Order=0)]
        public string @out { get; set; }
    }
    
    [MessageContractAttribute(IsWrapped=false)]
    public partial class AD21Request1 {
        
        [MessageBodyMemberAttribute(Namespace="http://wsServer.smc.eai.example/AD21/", Order=0)]
        public SIPSLogUoload.WS21.AD21Request AD21Request;
        
        public AD21Request1() {
        }
        
        public AD21Request1(SIPSLogUoload.WS21.AD21Request AD21Request) {
            this.AD21Request = AD21Request;
        }
    }
    
    [MessageContractAttribute(IsWrapped=false)]
    public partial class AD21Response1 {
        
        [MessageBodyMemberAttribute(Namespace="http://wsServer.smc.eai.example/AD21/", Order=0)]
        public SIPSLogUoload.WS21.AD21Response AD21Response;
    }
    
    public interface AD21TypeChannel : SIPSLogUoload.WS21.AD21Type, IClientChannel {
    }
    
    public partial class AD21TypeClient : ClientBase<SIPSLogUoload.WS21.AD21Type>, SIPSLogUoload.WS21.AD21Type {
        
        public AD21TypeClient(Binding binding, EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public SIPSLogUoload.WS21.AD21Response1 AD21(SIPSLogUoload.WS21.AD21Request1 request) {
            return base.Channel.AD21(request);
        }
        
        public SIPSLogUoload.WS21.AD21Response AD21(SIPSLogUoload.WS21.AD21Request AD21Request) {
            return this.AD21(new SIPSLogUoload.WS21.AD21Request1(AD21Request)).AD21Response;
        }
        
        public System.Threading.Tasks.Task<SIPSLogUoload.WS21.AD21Response1> AD21Async(SIPSLogUoload.WS21.AD21Request1 request) {
            return base.Channel.AD21Async(request);
        }
    }
}
