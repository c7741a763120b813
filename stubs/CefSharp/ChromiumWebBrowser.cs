// Stand-in for CefSharp's WinForms browser (Chromium is a renderer and is not rebuilt here): the
// control fetches the page it is given, with the headers its request handler sets, and shows the
// page's text. Scripts are not run.
using System;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace CefSharp
{
    public interface IRequest
    {
        string Url { get; }
        void SetHeaderByName(string name, string value, bool overwrite);
    }

    /// <summary>Called before each request the browser makes.</summary>
    public interface IRequestHandler
    {
        void OnBeforeResourceLoad(IRequest request);
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
    }

    public interface IFrame
    {
        Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl);
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }
    }
}

namespace CefSharp.SchemeHandler
{
    internal static class NoSchemeHandlers
    {
    }
}

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IBrowser, IFrame
    {
        private readonly TextBox _view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        private bool _loaded;

        public ChromiumWebBrowser()
        {
            Controls.Add(_view);
        }

        public bool ActivateBrowserOnCreation { get; set; }

        public IRequestHandler RequestHandler { get; set; }

        /// <summary>The page's text after the last Load.</summary>
        public string PageText
        {
            get { return _view.Text; }
        }

        public IFrame MainFrame
        {
            get { return this; }
        }

        /// <summary>Null until a page has been loaded, as a browser is only there once created.</summary>
        public IBrowser GetBrowser()
        {
            return _loaded ? this : null;
        }

        public void Load(string url)
        {
            var request = new Request(url);
            RequestHandler?.OnBeforeResourceLoad(request);
            string html;
            try
            {
                html = request.Client.DownloadString(url);
            }
            catch (Exception ex)
            {
                html = ex.Message;
            }
            string text = Regex.Replace(Regex.Replace(html, "<(script|style)[^>]*>.*?</\\1>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase), "<[^>]+>", " ");
            _view.Text = WebUtility.HtmlDecode(Regex.Replace(text, "[ \t]*\n\\s*", "\r\n").Trim());
            _loaded = true;
        }

        public Task<JavascriptResponse> EvaluateScriptAsync(string script, string scriptUrl)
        {
            return Task.FromResult(new JavascriptResponse { Success = false, Message = "scripts are not run by this browser" });
        }

        private class Request : IRequest
        {
            public readonly WebClient Client = new WebClient();

            public Request(string url)
            {
                Url = url;
            }

            public string Url { get; private set; }

            public void SetHeaderByName(string name, string value, bool overwrite)
            {
                if (overwrite || Client.Headers[name] == null)
                {
                    Client.Headers[name] = value;
                }
            }
        }
    }
}
