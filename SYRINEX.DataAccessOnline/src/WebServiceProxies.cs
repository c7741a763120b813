// Client proxies of the SOAP data services AD01, AD02 and AD11 (each one operation taking the
// "in" text and giving the "out" text), as DataAccessOnlineImpl.ExecWebservice calls them.
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace WS01
{
    [ServiceContract]
    public interface AD01Type
    {
        [OperationContract]
        AD01Response AD01(AD01Request request);
    }

    [MessageContract]
    public class AD01Request
    {
        [MessageBodyMember]
        public string @in;
    }

    [MessageContract]
    public class AD01Response
    {
        [MessageBodyMember]
        public string @out;
    }

    public class AD01TypeClient : ClientBase<AD01Type>, AD01Type
    {
        public AD01TypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public AD01Response AD01(AD01Request request) { return Channel.AD01(request); }
    }
}

namespace WS02
{
    [ServiceContract]
    public interface AD02Type
    {
        [OperationContract]
        AD02Response AD02(AD02Request request);
    }

    [MessageContract]
    public class AD02Request
    {
        [MessageBodyMember]
        public string @in;
    }

    [MessageContract]
    public class AD02Response
    {
        [MessageBodyMember]
        public string @out;
    }

    public class AD02TypeClient : ClientBase<AD02Type>, AD02Type
    {
        public AD02TypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public AD02Response AD02(AD02Request request) { return Channel.AD02(request); }
    }
}

namespace WS11
{
    [ServiceContract]
    public interface AD11Type
    {
        [OperationContract]
        AD11Response AD11(AD11Request request);
    }

    [MessageContract]
    public class AD11Request
    {
        [MessageBodyMember]
        public string @in;
    }

    [MessageContract]
    public class AD11Response
    {
        [MessageBodyMember]
        public string @out;
    }

    public class AD11TypeClient : ClientBase<AD11Type>, AD11Type
    {
        public AD11TypeClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress) { }

        public AD11Response AD11(AD11Request request) { return Channel.AD11(request); }
    }
}
