using CefSharp;

namespace WebBrowserService
{
    /// <summary>
    /// Sends the signed-in user's token as the "token" header with every request of the browser.
    /// </summary>
    public class CustomRequestHandler : IRequestHandler
    {
        private readonly string _token;

        public CustomRequestHandler(string token)
        {
            _token = token;
        }

        public void OnBeforeResourceLoad(IRequest request)
        {
            request.SetHeaderByName("token", _token, true);
        }
    }
}
