// Stands in for Mono.Android's Android.Webkit namespace: a WebView that fetches its page and reports to its client, rendering nothing.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public string UserAgentString { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            return false;
        }

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
        }

        public virtual void OnPageFinished(WebView view, string url)
        {
        }
    }

    public class WebView : ViewGroup
    {
        private static readonly HttpClient http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        private WebViewClient client;
        private int load;

        public WebView(Context context)
            : base(context)
        {
        }

        public WebSettings Settings { get; } = new WebSettings();

        /// <summary>The URL shown (after redirects).</summary>
        public string Url { get; private set; }
        public string OriginalUrl { get; private set; }

        public void SetWebViewClient(WebViewClient client)
        {
            this.client = client;
        }

        public void LoadUrl(string url)
        {
            int current = ++load;
            OriginalUrl = url;
            Url = url;
            MainLooper.BeginWork();
            MainLooper.Post(() => client?.OnPageStarted(this, url, null), 0);
            Task.Run(() => Fetch(current, url));
        }

        private async Task Fetch(int current, string url)
        {
            string location = null;
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    if (Settings.UserAgentString != null)
                    {
                        request.Headers.TryAddWithoutValidation("User-Agent", Settings.UserAgentString);
                    }
                    using (HttpResponseMessage response = await http.SendAsync(request))
                    {
                        int status = (int)response.StatusCode;
                        if (status >= 300 && status < 400 && response.Headers.Location != null)
                        {
                            location = new Uri(new Uri(url), response.Headers.Location).ToString();
                        }
                        else
                        {
                            // The body is read and dropped, unlike Android's WebView, which
                            // parses, draws and runs the page; here nothing is rendered.
                            await response.Content.ReadAsStringAsync();
                        }
                    }
                }
            }
            catch (HttpRequestException)
            {
            }
            MainLooper.Post(() =>
            {
                MainLooper.EndWork();
                if (current != load)
                {
                    return;
                }
                if (location != null)
                {
                    if (client == null || !client.ShouldOverrideUrlLoading(this, location))
                    {
                        int next = ++load;
                        Url = location;
                        MainLooper.BeginWork();
                        Task.Run(() => Fetch(next, location));
                    }
                    return;
                }
                client?.OnPageFinished(this, Url);
            }, 0);
        }
    }
}
