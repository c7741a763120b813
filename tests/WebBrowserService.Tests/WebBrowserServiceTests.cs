using System;
using Xunit;

public class WebBrowserServiceTests
{
    [Fact]
    public void OpensRequestedPageWithTokenHeaderAndStopsOnEnd()
    {
        string url;
        using (var listener = Broker.Listen(out url))
        {
            var service = new WebBrowserService.WebBrowserService();
            var work = System.Threading.Tasks.Task.Run(() => service.DoWork());
            string request = "{\"Url\":\"" + url + "manual.html\",\"Title\":\"Manual\",\"Header\":{\"token\":\"t0k3n\"}}";
            Broker.Publish("WebBrowserService", request, retain: true);
            var context = Broker.Within(listener.GetContextAsync());
            Broker.Answer(context, "<html><body>Manual</body></html>");
            Broker.Publish("WebBrowserService", null, retain: true);

            Assert.Equal("/manual.html", context.Request.Url.AbsolutePath);
            Assert.Equal("t0k3n", context.Request.Headers["token"]);
            Broker.Publish("WebBrowserService", "END");
            Assert.True(work.Wait(TimeSpan.FromSeconds(20)));
        }
    }
}
