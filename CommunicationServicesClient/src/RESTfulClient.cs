/*
 * Declares RESTful, which adds two public mutexes on top of RecerverBase and is the base of
 * ISADataReporting, plus an empty EmptyClient class.
 */
using MQTTnet;
using MQTTnet.Client;
using System.Threading;
using Newtonsoft.Json;
using NLog;
using System.Net.Http;
using MqttDiag;

namespace CommunicationServicesClient
{
    public class EmptyClient
    {
    }

    public class RESTful : RecerverBase
    {
        public System.Threading.Mutex mutexSendReceiveMsgWithoutResponse = new System.Threading.Mutex();
        public System.Threading.Mutex mutexSendReceiveMsgWithResponse = new System.Threading.Mutex();
        public RESTful()
        {

        }

    }
}
