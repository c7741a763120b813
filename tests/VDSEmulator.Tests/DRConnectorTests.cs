using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using VDSEmulator;
using Xunit;

public class DRConnectorTests
{
    // A local token service and diagnostic backend: each request is recorded and answered by the test.
    private sealed class Backend : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        public readonly List<string> Requests = new List<string>();
        public string Url;

        public Backend(Func<HttpListenerRequest, string, Tuple<int, string>> answer)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            listener.Prefixes.Add(Url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = listener.GetContext(); } catch { return; }
                    string body = new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    lock (Requests) Requests.Add(ctx.Request.Url.AbsolutePath + " " + ctx.Request.Headers["Authorization"] + " " + body);
                    Tuple<int, string> reply = answer(ctx.Request, body);
                    byte[] bytes = Encoding.UTF8.GetBytes(reply.Item2);
                    ctx.Response.StatusCode = reply.Item1;
                    ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }
    }

    [Fact]
    public void PostsTheCodesAndBuildsTheResultLink()
    {
        int grants = 0;
        using (Backend backend = new Backend((req, body) =>
        {
            if (req.Url.AbsolutePath == "/token" && body.StartsWith("grant_type=password"))
            {
                int n = Interlocked.Increment(ref grants);
                return Tuple.Create(200, "{\"access_token\":\"a" + n + "\",\"refresh_token\":\"r" + n + "\",\"token_type\":\"bearer\",\"expires_in\":60}");
            }
            if (req.Url.AbsolutePath == "/token")
                return Tuple.Create(200, "{\"access_token\":\"fresh\",\"refresh_token\":\"r9\"}");
            return Tuple.Create(200, "{\"vin\":\"VIN1\",\"vsrAssetStatus\":{\"assetAction\":\"new\",\"assetId\":77}}");
        }))
        {
            List<string> log = new List<string>();
            DRConnector connector = new DRConnector();
            connector.OnLogging += (src, msg) => log.Add(msg);
            string url = connector.GetDRUrl(backend.Url + "token", "client", "key&1", "user", "http://dr/view", backend.Url + "api",
                "VIN1", "SUV", "E1", "petrol", "M1", "2020", "Make", "SC1", new List<string> { "P0133", "U0100" });

            // The link carries the second grant's refresh token and the asset the backend assigned.
            Assert.Equal("http://dr/view?rt=r2&asset=77&vin=VIN1&sc=SC1", url);
            Assert.Contains("refresh_token=r1", backend.Requests[2]);
            Assert.Contains("galbera=key%261", backend.Requests[0]);
            string post = backend.Requests[3];
            Assert.StartsWith("/api/galbera/vsr/ Bearer fresh ", post);
            Assert.Contains("\"primarySymptom\":{\"identifierValue\":\"P0133\"", post);
            Assert.Contains("\"identifierValue\":\"U0100\"", post);
            Assert.Contains("Response retrieved.", log);
        }
    }

    [Fact]
    public void RejectedGrantAndEmptyCodesThrow()
    {
        using (Backend backend = new Backend((req, body) => Tuple.Create(401, "bad key")))
        {
            DRConnector connector = new DRConnector();
            Exception ex = Assert.Throws<Exception>(() => connector.GetDRUrl(backend.Url + "token", "c", "k", "u", "http://dr/view", backend.Url + "api",
                "VIN1", "", "", "", "", "", "", "SC1", new List<string> { "P0133" }));
            Assert.Equal("Error getting access token:401 - bad key", ex.Message);
            Assert.Throws<Exception>(() => connector.GetDRUrl(backend.Url + "token", "c", "k", "u", "http://dr/view", backend.Url + "api",
                "VIN1", "", "", "", "", "", "", "SC1", new List<string>()));
            Assert.Single(backend.Requests);
        }
        // A token service that takes the request and closes without a reply fails with its own error.
        TcpListener silent = new TcpListener(IPAddress.Loopback, 0);
        silent.Start();
        new Thread(() =>
        {
            using (TcpClient client = silent.AcceptTcpClient())
            {
                client.ReceiveTimeout = 500;
                try { while (client.GetStream().Read(new byte[4096], 0, 4096) > 0) { } } catch (IOException) { }
            }
        }) { IsBackground = true }.Start();
        try
        {
            Assert.Throws<WebException>(() => new DRConnector().GetDRUrl("http://127.0.0.1:" + ((IPEndPoint)silent.LocalEndpoint).Port + "/token", "c", "k", "u",
                "http://dr/view", "http://dr/api", "VIN1", "", "", "", "", "", "", "SC1", new List<string> { "P0133" }));
        }
        finally
        {
            silent.Stop();
        }
    }
}
