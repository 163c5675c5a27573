/*
 * Keeps link navigation inside the WebView with a fixed mobile user-agent and tracks page loading
 * through two flags shared between the page start and page finish callbacks.
 */
using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;

namespace DalriNo
{
    public class CyvenoWebViewClient : WebViewClient
    {
        bool loadingFinished = true;
        bool redirect = false;

        public override bool ShouldOverrideUrlLoading(WebView view, string url)
        {
            // The user-agent is reset before each followed link, so every page loaded this way
            // identifies as the same mobile browser.
            view.Settings.UserAgentString = "Mozilla/5.0 (Linux; Android 4.4.2;) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/50.0.2661.89 Mobile Safari/537.36";
            view.LoadUrl(url);

            // Returning true tells the WebView that the app has already handled the navigation by
            // calling LoadUrl itself.
            return true;
        }

        public override void OnPageStarted(WebView view, string url,Android.Graphics.Bitmap favicon)
        {
            base.OnPageStarted(view, url, favicon);
            // Cleared at each page start; OnPageFinished sets it back only while redirect is
            // false.
            loadingFinished = false;
        }

        public override void OnPageFinished(WebView view, string url)
        {
            System.Console.WriteLine("OnPageFinished" + view.OriginalUrl);

            if (!String.IsNullOrEmpty(view.OriginalUrl))
            {
                int istart = view.OriginalUrl.IndexOf("ItemDetail");
            }

            if (!redirect)
            {
                loadingFinished = true;
            }

            if (!loadingFinished || redirect)
            {
                redirect = false;
            }

        }
    }
}
