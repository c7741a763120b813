/*
 * Relays MQTT messages to an HTTP endpoint. The constructor sets up a receiver on a local broker
 * topic and hooks OnReceived, which appends each non-empty UTF-8 payload to ReceivedMessages under
 * mutexReceivedMessage. DoWork starts the receiver, then polls that list, posting each message's
 * Base64 form to the given URL and logging the outcome. A message of exactly "END" stops the
 * receiver, empties the list and ends DoWork.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using MqttDiag;
using MQTTnet;
using MQTTnet.Client;
using Newtonsoft.Json;
using NLog;


namespace CommunicationServicesClient
{
    public class ISADataReporting : RESTful
    {
        public static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Cancelled by END and never replaced, so a second DoWork on the same instance would start
        /// with an already-cancelled token.
        /// </summary>
        CancellationTokenSource source = new CancellationTokenSource();
        public ISADataReporting()
        {
            // These settings are serialized to JSON and handed to NanoMqttReceive, so port and
            // keep-alive are set as strings.
            NanoParameters nanoParameters = new NanoParameters();
            nanoParameters.ServerName = "127.0.0.1";
            nanoParameters.Port = "11883";
            nanoParameters.KeepAlivePeriod = "20";
            nanoParameters.Topic = "ISADataReporting";
            string jsonNanoParameter = Newtonsoft.Json.JsonConvert.SerializeObject(nanoParameters);
            this.nanoMqReceive = new NanoMqttReceive(jsonNanoParameter);
            this.nanoMqReceive.MessageReceived += new NanoMqtt.MessageReceivedHandler(OnReceived);

        }

        private void OnReceived(MqttApplicationMessageReceivedEventArgs receivedMessage)
        {
            string message = string.Empty;
            // Decodes only the segment's Offset and Count window, not the whole backing array.
            message = System.Text.Encoding.UTF8.GetString(receivedMessage.ApplicationMessage.PayloadSegment.Array, receivedMessage.ApplicationMessage.PayloadSegment.Offset, receivedMessage.ApplicationMessage.PayloadSegment.Count);
            // GetString does not return null here, so the length test is what drops empty
            // payloads.
            if (message != null && message.Length > 0)
            {
                // DoWork takes this same mutex before reading, so appends and removals never
                // interleave.
                this.mutexReceivedMessage.WaitOne();
                this.ReceivedMessages.Add(message);
                this.mutexReceivedMessage.ReleaseMutex();
            }

        }
        public string Base64Encoding(string content)
        {
            // For example "abc" becomes bytes 61 62 63 and then "YWJj".
            byte[] contentBytes = System.Text.Encoding.UTF8.GetBytes(content);
            return System.Convert.ToBase64String(contentBytes);
        }
        public async Task DoWork(string strISAURL)
        {
            // Runs the receiver on a thread-pool task so the polling loop can proceed.
            Task taskISA = Task.Run(() => {
                this.nanoMqReceive.RunAsync(source.Token);
            });
            string url = strISAURL;
            while (true)
            {
                string message = null;
                this.mutexReceivedMessage.WaitOne();
                // At most one message per pass, oldest first, so with the one-second sleep a
                // backlog drains at about one per second.
                if(this.ReceivedMessages.Count > 0)
                {
                    message = this.ReceivedMessages.First();
                    this.ReceivedMessages.RemoveAt(0);
                }
                this.mutexReceivedMessage.ReleaseMutex();
                if(message != null)
                {
                    // Exact, case-sensitive match; messages queued behind END are discarded by the
                    // Clear below.
                    if (message == "END")
                    {
                        source.Cancel();
                        try
                        {
                            await taskISA;
                        }
                        catch (OperationCanceledException)
                        {
                            Console.WriteLine("Task was canceled.");
                        }
                        this.mutexReceivedMessage.WaitOne();
                        this.ReceivedMessages.Clear();
                        this.mutexReceivedMessage.ReleaseMutex();
                        break;
                    }
                    string strm = string.Empty;
                    try
                    {
                        HttpClient client = new HttpClient();
                        HttpContent content = new StringContent(Base64Encoding(message), Encoding.UTF8, "application/json");
                        // Used only for logging: "abc" logs as ["abc"], not as the Base64 body
                        // actually posted.
                        strm = JsonConvert.SerializeObject(message);
                        strm = "[" + strm + "]";
                        string strLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " url:" + url;
                        _logger.Log(LogLevel.Info, strLog);
                        string strLogRequest = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " request:" + strm.ToString();
                        _logger.Log(LogLevel.Info, strLogRequest);
                        try
                        {
                            HttpResponseMessage response = await client.PostAsync(url, content);
                            // A non-success status throws and is logged like a network error; the
                            // message is already removed, so it is not retried.
                            response.EnsureSuccessStatusCode();
                            string responseBody = await response.Content.ReadAsStringAsync();
                            string strLogResponse = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " response:" + response.ToString();
                            _logger.Log(LogLevel.Info, strLogResponse);
                        }
                        catch (Exception e)
                        {
                            string strLogResponse = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " response:" + e.Message;
                            _logger.Log(LogLevel.Info, strLogResponse);
                        }
                    }
                    catch(HttpRequestException e)
                    {
                        string strLogResponse = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " response:" + e.Message;
                        _logger.Log(LogLevel.Info, strLogResponse);
                    }
                }
                Thread.Sleep(1000);
            }
        }
    }
}
