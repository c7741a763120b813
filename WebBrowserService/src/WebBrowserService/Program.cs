namespace WebBrowserService
{
    static class Program
    {
        /// <summary>
        /// Serves the "WebBrowserService" topic until the message END arrives.
        /// </summary>
        static void Main()
        {
            new WebBrowserService().DoWork().Wait();
        }
    }
}
