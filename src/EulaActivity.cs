/*
 * Shows the license agreement page from the server in a web view, and lets the user move on only
 * after ticking the accept box. Closing with the box ticked reports acceptance for the current
 * user; an accepted reply opens LogoActivity and ends this screen. With the box unticked, closing
 * only shows a notice. NoHistory keeps this activity off the back stack once the user has left it.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Webkit;
using System.Net;
using FlatUI;

namespace DalriNo
{
    [Activity(Label = "DalriNo", NoHistory = true, Theme = "@android:style/Theme.Light.NoTitleBar")]            
    public class EulaActivity : Activity
    {
        private ImageButton _CloseButton;
        private WebView _WebView;
        private CheckBox _AcceptCheckBox;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // API level 21 is the first that supports SetStatusBarColor, so older devices keep
            // their default status bar.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Window window = Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
            }
            
            RequestedOrientation = ScreenOrientation.Portrait;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.EulaLayout);
            _AcceptCheckBox = FindViewById<CheckBox>(Resource.Id.EulaLayout_AcceptCheckBox);

            _WebView = FindViewById<WebView>(Resource.Id.EulaLayout_WebView);
            _WebView.LoadUrl(GlobalDeclare.RootUrl + "Eula.aspx");
            _WebView.SetWebViewClient(new CyvenoWebViewClient());

            _CloseButton = FindViewById<ImageButton>(Resource.Id.EulaLayout_CloseButton);
            _CloseButton.Click += delegate { Close(); };
        }

        public void Close()
        {
            // Acceptance is only attempted when the box is ticked. Otherwise a dialog appears
            // whose single button just dismisses it, and the user stays on this screen.
            if (_AcceptCheckBox.Checked)
            {
                AcceptEula();
            }
            else
            {
                Android.App.AlertDialog.Builder alert = new Android.App.AlertDialog.Builder(this);
                alert.SetTitle("提示");
                alert.SetMessage("尚未勾選同意");
                alert.SetPositiveButton("確認", (senderAlert, args) =>
                {
                });
                Android.App.AlertDialog d = alert.Create();
                d.Show();
            }
        }

        /// <summary>
        /// Declared async void so it can be started from the click path; the server reply alone
        /// decides whether to move on.
        /// </summary>
        private async void AcceptEula()
        {
            string ip = "0.0.0.0";

            WebClient client = new WebClient();
            client.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
            // The download is awaited, so the UI thread is not blocked; a network failure leaves
            // the reply empty and the user stays here.
            string sR = "";
            try
            {
                sR = await client.DownloadStringTaskAsync(GlobalDeclare.RootUrl + "EulaData.ashx?uid=" + GlobalDeclare.UserID + "&ip=" + ip);
            }
            catch (WebException e)
            {
                System.Console.WriteLine("AcceptEula error : " + e.Message);
            }
            client.Dispose();
            System.Console.WriteLine("AcceptEula : " + sR);
            // A reply of "error", "no" or an empty string keeps the user here; any other text
            // counts as acceptance.
            if (!sR.Equals("error") & !sR.Equals("no") & !string.IsNullOrEmpty(sR))
            {
                NextPage();
            }



        }
        /// <summary>
        /// 快速進入
        /// </summary>
        private void NextPage()
        {
            // The web view is released before leaving. GetTotalMemory(true) forces a collection
            // first, so the logged figure is the memory left after it.
            _WebView.Dispose();
            System.Console.WriteLine("EulaActivity:" + System.GC.GetTotalMemory(true).ToString());

            Android.Content.Intent myIntent = new Android.Content.Intent(this, typeof(LogoActivity));

            this.StartActivity(myIntent);
            // Finish ends this activity so the user does not return to it from LogoActivity.
            this.Finish();

        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.Dispose();
            System.GC.Collect();
        }
    }
}
