using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

/// <summary>Test side of the local broker (mosquitto on 127.0.0.1:11883) and a local web endpoint.</summary>
static class Broker
{
    public static void Publish(string topic, string message, bool retain = false)
    {
        var args = "-h 127.0.0.1 -p 11883 -t " + topic + (retain ? " -r" : "") + (message == null ? " -n" : " -m '" + message + "'");
        using (var p = Process.Start(new ProcessStartInfo("sh", "-c \"mosquitto_pub " + args.Replace("\"", "\\\"") + "\"") { UseShellExecute = false }))
        {
            p.WaitForExit();
        }
    }

    /// <summary>An HttpListener on a free local port, answering "ok" to every request.</summary>
    public static HttpListener Listen(out string url)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        url = "http://127.0.0.1:" + port + "/";
        var listener = new HttpListener();
        listener.Prefixes.Add(url);
        listener.Start();
        return listener;
    }

    public static void Answer(HttpListenerContext context, string body)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(body);
        context.Response.ContentType = "text/html";
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    public static T Within<T>(Task<T> task, int seconds = 20)
    {
        if (!task.Wait(TimeSpan.FromSeconds(seconds))) throw new TimeoutException();
        return task.Result;
    }
}
