using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class HttpSendFormTests
{
    /// <summary>Answers "ok" to the listener's next request and gives its method and UTF-8 body.</summary>
    private static Task<string> AnswerOne(HttpListener listener)
    {
        return Task.Run(() =>
        {
            var ctx = listener.GetContext();
            string body = new StreamReader(ctx.Request.InputStream, System.Text.Encoding.UTF8).ReadToEnd();
            ctx.Response.Close(new byte[] { (byte)'o', (byte)'k' }, false);
            return ctx.Request.HttpMethod + " " + body;
        });
    }

    [Fact]
    public void PutSendsSystemInfoLogToTheLogServer()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:18214/log/");
        listener.Start();
        try
        {
            var received = AnswerOne(listener);
            using (var form = new HttpSend.HttpSend())
            {
                typeof(HttpSend.HttpSend).GetMethod("btnPut_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Assert.True(received.Wait(10000));
            Assert.StartsWith("PUT {\"Channel\":\"VDS-NView\"", received.Result);
            Assert.Contains("bit:" + (Environment.Is64BitOperatingSystem ? "64" : "32"), received.Result);
            Assert.True(long.Parse(Regex.Match(received.Result, "内存:(\\d+) MB").Groups[1].Value) > 0);
        }
        finally
        {
            listener.Close();
        }
    }

    [Fact]
    public void PostSendsTypedChineseBodyAsUtf8()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:18215/post/");
        listener.Start();
        try
        {
            var received = AnswerOne(listener);
            using (var form = new HttpSend.HttpSend())
            {
                Field(form, "txtPostUrl").Text = "http://127.0.0.1:18215/post/";
                Field(form, "txtPostPar").Text = "name=测试";
                typeof(HttpSend.HttpSend).GetMethod("btnPost_Click", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] { null, EventArgs.Empty });
            }
            Assert.True(received.Wait(10000));
            Assert.Equal("POST name=测试", received.Result);
        }
        finally
        {
            listener.Close();
        }
    }

    [Fact]
    public void PostIIGoesToTheAddressItIsGiven()
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:18216/jobs/");
        listener.Start();
        try
        {
            var received = AnswerOne(listener);
            object result = typeof(HttpSend.HttpSend).GetMethod("HttpPostII", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { "http://127.0.0.1:18216/jobs/", "ecu=EMS" });
            Assert.Equal("ok", result);
            Assert.Equal("POST ecu=EMS", received.Result);
        }
        finally
        {
            listener.Close();
        }
    }

    static System.Windows.Forms.TextBox Field(HttpSend.HttpSend form, string name)
    {
        return (System.Windows.Forms.TextBox)typeof(HttpSend.HttpSend).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }
}
