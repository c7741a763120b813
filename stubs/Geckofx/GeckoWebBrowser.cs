// Stand-in for Geckofx's GeckoWebBrowser (not served; a browser engine is not rebuilt): a blank
// control with the members the HDR pages call. Navigate records the address and reports it as
// navigated; no page is drawn.
using System;
using System.Windows.Forms;

namespace Gecko
{
    public class GeckoWebBrowser : Control
    {
        /// <summary>Kept for the designer; there is no HTTP activity observer here.</summary>
        public bool UseHttpActivityObserver { get; set; }

        /// <summary>The address last navigated to (about:blank at first).</summary>
        public Uri Url { get; private set; } = new Uri("about:blank");

        /// <summary>Raised when an address has been navigated to.</summary>
        public event EventHandler<GeckoNavigatedEventArgs> Navigated;

        public void Navigate(string url)
        {
            Url = new Uri(url);
            Navigated?.Invoke(this, new GeckoNavigatedEventArgs(Url));
        }
    }

    public class GeckoNavigatedEventArgs : EventArgs
    {
        public GeckoNavigatedEventArgs(Uri uri)
        {
            Uri = uri;
        }

        public Uri Uri { get; }
    }
}
