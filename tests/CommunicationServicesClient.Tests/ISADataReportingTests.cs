using System;
using System.IO;
using System.Text;
using CommunicationServicesClient;
using Xunit;

public class ISADataReportingTests
{
    [Fact]
    public void ForwardsTopicMessagesAsBase64PostsUntilEnd()
    {
        string url;
        using (var listener = Broker.Listen(out url))
        {
            var reporting = new ISADataReporting();
            var work = System.Threading.Tasks.Task.Run(() => reporting.DoWork(url));
            // Retained, so the message waits for the subscription that DoWork opens.
            Broker.Publish("ISADataReporting", "{\"vin\":\"LSJA0000000000001\"}", retain: true);
            var context = Broker.Within(listener.GetContextAsync());
            string body = new StreamReader(context.Request.InputStream).ReadToEnd();
            Broker.Answer(context, "ok");
            Broker.Publish("ISADataReporting", null, retain: true);

            Assert.Equal("POST", context.Request.HttpMethod);
            Assert.Equal("{\"vin\":\"LSJA0000000000001\"}", Encoding.UTF8.GetString(Convert.FromBase64String(body)));
            Broker.Publish("ISADataReporting", "END");
            Assert.True(work.Wait(TimeSpan.FromSeconds(20)));
        }
    }
}
