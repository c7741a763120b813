using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using MessagePool;
using MessageQueueCommon;
using MessageQueueCommon.MQInterface;
using Xunit;

public class SendMsgTests
{
    // The settings are read from MessagePool.config in the working folder, as the program does.
    private static void SetLogServer(string url)
    {
        ExeConfigurationFileMap map = new ExeConfigurationFileMap { ExeConfigFilename = "MessagePool.config" };
        Configuration cfg = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
        cfg.AppSettings.Settings["LogServerURL"].Value = url;
        cfg.Save();
    }

    [Fact]
    public void QueuedLogMessageIsPutToTheLogServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        HttpListener server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:" + port + "/");
        server.Start();
        try
        {
            SetLogServer("http://127.0.0.1:" + port + "/vds/log?app=1");
            MsgQueue.clearMsg();
            // Set up as VDSForm does from the same settings.
            Uri uri = new Uri(MessagePoolConfig.getConfig("LogServerURL"));
            MsgParam msgParam = new MsgParam
            {
                Ip = Dns.GetHostAddresses(uri.Host)[0].ToString(),
                Port = uri.Port,
                Timeout = int.Parse(MessagePoolConfig.getConfig("Timeout")),
                Interval = int.Parse(MessagePoolConfig.getConfig("Interval")),
                PoolLength = int.Parse(MessagePoolConfig.getConfig("PoolLength")),
                LogUrl = uri,
                ApiAccessKey = "key1",
                ApiAccessToken = "token1",
            };
            SendMsg sender = new SendMsg(msgParam);
            MsgQueue.addMsg("{\"log\":\"日志\"}");

            IAsyncResult pending = server.BeginGetContext(null, null);
            Assert.True(pending.AsyncWaitHandle.WaitOne(15000), "no request reached the log server");
            HttpListenerContext ctx = server.EndGetContext(pending);
            string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
            ctx.Response.Close();
            Assert.Equal("PUT", ctx.Request.HttpMethod);
            Assert.Equal("/vds/log?app=1", ctx.Request.Url.PathAndQuery);
            Assert.Equal("key1", ctx.Request.Headers["ApiAccessKey"]);
            Assert.Equal("{\"log\":\"日志\"}", body);
            IMQCreate queue = new InitMessageQueue();
            queue.CreateMessageQueue(MessagePoolConfig.getConfig("SaveLogMQ"));
            Assert.Equal(0, queue.GetMessageCount());
            sender.closeMsg();
        }
        finally
        {
            server.Stop();
        }
    }
}
