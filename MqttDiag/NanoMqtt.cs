using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using MQTTnet;
using MQTTnet.Client;
using Newtonsoft.Json;

namespace MqttDiag
{
    /// <summary>
    /// Broker address, keep-alive period in seconds and topic, all as text; handed to the clients
    /// as JSON.
    /// </summary>
    public class NanoParameters
    {
        public string ServerName { get; set; }
        public string Port { get; set; }
        public string KeepAlivePeriod { get; set; }
        public string Topic { get; set; }
    }

    /// <summary>
    /// A client of the broker named by its NanoParameters JSON; RunAsync keeps it connected until
    /// the token is cancelled.
    /// </summary>
    public abstract class NanoMqtt
    {
        public delegate void MessageReceivedHandler(MqttApplicationMessageReceivedEventArgs receivedMessage);

        protected readonly NanoParameters Parameters;

        protected NanoMqtt(string jsonNanoParameters)
        {
            Parameters = JsonConvert.DeserializeObject<NanoParameters>(jsonNanoParameters);
        }

        public async Task RunAsync(CancellationToken token)
        {
            MqttClient client = new MqttFactory().CreateMqttClient();
            OnCreated(client);
            await client.ConnectAsync(new MqttClientOptions
            {
                Server = Parameters.ServerName,
                Port = int.Parse(Parameters.Port),
                KeepAlivePeriod = TimeSpan.FromSeconds(int.Parse(Parameters.KeepAlivePeriod))
            }, token);
            try
            {
                await OnConnectedAsync(client, token);
                await Task.Delay(Timeout.Infinite, token);
            }
            finally
            {
                await client.DisconnectAsync();
            }
        }

        protected virtual void OnCreated(MqttClient client)
        {
        }

        protected virtual Task OnConnectedAsync(MqttClient client, CancellationToken token)
        {
            return Task.FromResult(0);
        }
    }

    /// <summary>Subscribes to the topic and raises MessageReceived for every message on it.</summary>
    public class NanoMqttReceive : NanoMqtt
    {
        public event MessageReceivedHandler MessageReceived;

        public NanoMqttReceive(string jsonNanoParameters) : base(jsonNanoParameters)
        {
        }

        protected override void OnCreated(MqttClient client)
        {
            client.ApplicationMessageReceivedAsync += e =>
            {
                MessageReceived?.Invoke(e);
                return Task.FromResult(0);
            };
        }

        protected override Task OnConnectedAsync(MqttClient client, CancellationToken token)
        {
            return client.SubscribeAsync(Parameters.Topic, token);
        }
    }

    /// <summary>A connection to the broker for the topic it is made for.</summary>
    public class NanoMqttSend : NanoMqtt
    {
        public NanoMqttSend(string jsonNanoParameters) : base(jsonNanoParameters)
        {
        }
    }

    /// <summary>
    /// Base of the topic listeners: the receiver and the queue of received texts that its mutex
    /// guards.
    /// </summary>
    public class RecerverBase
    {
        public List<string> ReceivedMessages = new List<string>();
        public Mutex mutexReceivedMessage = new Mutex();
        public NanoMqttReceive nanoMqReceive;
    }
}

namespace MqttDiag.JsonDomain
{
    /// <summary>A page to open: its address, window title and request headers (e.g. "token").</summary>
    public class WebRequestDomain
    {
        public string Url { get; set; }
        public string Title { get; set; }
        public Dictionary<string, string> Header { get; set; }
    }
}
