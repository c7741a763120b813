/*
 * Listens on a local MQTT topic and opens one browser window per request. OnReceived is hooked to
 * the receiver's event, decodes each payload as UTF-8 and appends non-empty strings to
 * ReceivedMessages under mutexReceivedMessage. DoWork starts the receiver and then, once a second,
 * takes the oldest queued message under the same mutex. "END" cancels the receiver and leaves the
 * loop. Any other message is parsed as a WebRequestDomain and shown in its own
 * frmSimpleCefWebBrowser on a new STA thread.
 */
using CefSharp.WinForms;
using MqttDiag;
using MqttDiag.JsonDomain;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using System.Windows.Forms;
using WebBrowserService;        //VS need add ref CefSharp.WinForms


namespace WebBrowserService
{
    public class WebBrowserService : RecerverBase
    {
        public static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by the receiver and the END handling; it is never replaced, so once cancelled the
        /// token stays cancelled for the life of this object.
        /// </summary>
        private CancellationTokenSource source = new CancellationTokenSource();

        public WebBrowserService()
        {
            // The receiver gets these parameters as a single JSON string.
            NanoParameters _nanoParameters = new NanoParameters();
            _nanoParameters.ServerName = "127.0.0.1";
            _nanoParameters.Port = "11883";
            _nanoParameters.KeepAlivePeriod = "20";
            _nanoParameters.Topic = "WebBrowserService";

            nanoMqReceive = new NanoMqttReceive(JsonConvert.SerializeObject(_nanoParameters));
            nanoMqReceive.MessageReceived += OnReceived;
        }

        ~WebBrowserService()
        {
        }

        private void OnReceived(MQTTnet.Client.MqttApplicationMessageReceivedEventArgs receivedMessage)
        {
            string receivedMessageStr = string.Empty;
            // Offset and Count limit decoding to the message's own bytes: with a 100-byte array,
            // Offset 10 and Count 5, only bytes 10 to 14 are read.
            receivedMessageStr = Encoding.UTF8.GetString(receivedMessage.ApplicationMessage.PayloadSegment.Array, receivedMessage.ApplicationMessage.PayloadSegment.Offset, receivedMessage.ApplicationMessage.PayloadSegment.Count);

            if ((receivedMessageStr != null) && (receivedMessageStr.Length > 0))
            {
                // ReceivedMessages is shared with the DoWork loop on another thread, so every
                // append, removal and clear happens while holding this mutex.
                mutexReceivedMessage.WaitOne();
                ReceivedMessages.Add(receivedMessageStr);
                mutexReceivedMessage.ReleaseMutex();

            }
        }

        /// <summary>
        /// For example, "abc" becomes "YWJj".
        /// </summary>
        public string Base64Encoding(string content)
        {
            // 将字符串转换为Base64字符串并返回
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(content));
        }

        public async Task DoWork()
        {
            var recvTask = Task.Run(() =>
            {
                nanoMqReceive.RunAsync(source.Token);
            });

            // Each pass takes at most one message and then sleeps a second, so five queued
            // requests take about five seconds to open.
            while (true)
            {
                mutexReceivedMessage.WaitOne();

                if (ReceivedMessages.Count > 0)
                {
                    //出队操作 
                    String messgaeString = ReceivedMessages.First<string>();
                    ReceivedMessages.RemoveAt(0);

                    // This is an exact, case-sensitive match, so "end" or "END " is parsed as JSON
                    // instead.
                    if (messgaeString == "END")
                    {

                        source.Cancel();
                        try
                        {
                            // 使用 await 等待任务完成
                            await recvTask;
                        }
                        catch (OperationCanceledException)
                        {
                            // 捕获取消异常
                            Console.WriteLine("Task was canceled.");
                        }
                        ReceivedMessages.Clear();
                        break;
                    }
                    else
                    {
                        string result = string.Empty;

                        try
                        {
                            // Malformed JSON throws into the catch below, which logs it; the
                            // message has already been removed, so it is not retried.
                            WebRequestDomain webRequest = JsonConvert.DeserializeObject<WebRequestDomain>(messgaeString);

                            string log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " url:" + webRequest.Url;
                            _logger.Log(LogLevel.Info, log);

                            string titleLog = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " request title:" + webRequest.Title;
                            _logger.Log(LogLevel.Info, titleLog);


                            // Each request gets its own thread running Application.Run, so every
                            // window has its own message loop and this loop keeps polling while
                            // windows are open. Errors on that thread are caught inside it, since
                            // the outer catch only covers creating and starting the thread.
                            Thread _thread = new Thread(() =>
                            {
                                try
                                {
                                    Application.EnableVisualStyles();
                                    Application.SetCompatibleTextRenderingDefault(false);
                                    // 显示表单
                                    Application.Run(new frmSimpleCefWebBrowser(webRequest));
                                }
                                catch (Exception ex)
                                {
                                    _logger.Log(LogLevel.Error, "Form thread exception: " + ex.Message);
                                }
                            });
                                                       
                            // Windows Forms windows need a single-threaded apartment thread.
                            _thread.SetApartmentState(ApartmentState.STA);
                            // As a background thread, it does not keep the process alive on its
                            // own.
                            _thread.IsBackground = true;

                            // 为线程新实例命名 (供调试使用)
                            _thread.Name = $"WebBrowserThread_{DateTime.Now.Ticks}";

                            // 启动线程
                            _thread.Start();
                        }
                        catch (Exception ex)
                        {
                            string Log = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " response:" + ex.Message;
                            _logger.Log(LogLevel.Error, Log);

                        }
                            

                    }
                }
                // Releasing the mutex before the sleep lets OnReceived append during the
                // one-second wait.
                mutexReceivedMessage.ReleaseMutex();
                System.Threading.Thread.Sleep(1000);
            }

            
        }
    }
}
