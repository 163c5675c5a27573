/*
 * Shows one information text, chosen by a short code, in a dialog that covers 90% of the screen.
 * NewInstance stores the code in Arguments, and OnCreateView reads it back, sets the title from
 * it, and starts GetInfoData. GetInfoData downloads the text from InfoData.ashx for that code and
 * shows either the text or the empty-text view.
 */
using System;
using System.Net;
using System.Threading;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Runtime;
using Android.Views;

namespace DalriNo
{
    public class InfoDialogFragment : DialogFragment
    {
        private Button _CloseButton;
        /// <summary>
        /// ParaString is kept in the fragment's Arguments, so each dialog, also a recreated one,
        /// shows the type it was created with.
        /// </summary>
        string ParaString;
        private string TitleString;
        private string InfoString;

        private TextView _ValueText;
        private TextView _NullText;

        /// <summary>
        /// Uses the given bundle, or a new one when it is null, and writes the code under
        /// "ParaString". Any earlier value under that key in a passed bundle is replaced.
        /// </summary>
        public static InfoDialogFragment NewInstance(Bundle bundle , string Parameter)
        {
            var fragment = new InfoDialogFragment();
            fragment.Arguments = bundle ?? new Bundle();
            fragment.Arguments.PutString("ParaString", Parameter);
            return fragment;
        }

        public override void OnResume()
        {
            // The dialog window is sized to 90% of the screen in each direction. For example, a
            // 1080x1920 display gives 972x1728.
            int Width = Convert.ToInt32(Resources.DisplayMetrics.WidthPixels * 0.9);
            int Height = Convert.ToInt32(Resources.DisplayMetrics.HeightPixels * 0.9);
            Dialog.Window.SetLayout(Width, Height);
            base.OnResume();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // The title bar is removed before the view is returned, which is when a dialog window
            // feature can still be requested.
            Dialog.RequestWindowFeature((int)Android.Views.WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.InfoDialogFragmentLayout, container, false);

            LinearLayout LocalMainArea = view.FindViewById<LinearLayout>(Resource.Id.InfoDialogFragmentLayout_RootView);
            int MW = Resources.DisplayMetrics.WidthPixels;
            int MH = Resources.DisplayMetrics.HeightPixels;
            view.LayoutParameters = new LinearLayout.LayoutParams(MW, MH);

            ParaString = Arguments.GetString("ParaString");
            // Maps the code to a fixed title. A code not listed here leaves TitleString null, so
            // the title text is blank.
            switch (ParaString)
            {
                case "EA":
                    TitleString = "緊急公告";
                    break;
                case "GA":
                    TitleString = "一般公告";
                    break;
                case "ND":
                    TitleString = "訊息推播服務說明";
                    break;
                case "PD":
                    TitleString = "專利宣告";
                    break;
                case "DI":
                    TitleString = "免責聲明";
                    break;
            }

            TextView TitleTextView = view.FindViewById<TextView>(Resource.Id.InfoDialogFragmentLayout_TitleText);
            TitleTextView.Text = TitleString;
            _ValueText = view.FindViewById<TextView>(Resource.Id.InfoDialogFragmentLayout_ValueText);
            _NullText = view.FindViewById<TextView>(Resource.Id.InfoDialogFragmentLayout_NullText);


            this._CloseButton = view.FindViewById<Button>(Resource.Id.InfoDialogFragmentLayout_CloseButton);
            this._CloseButton.Click += (sender , e) =>{
                    Dismiss();
                };

            GetInfoData();
            return view;
        }

        /// <summary>
        /// async void, started from OnCreateView without waiting. Awaiting from the UI thread
        /// resumes on it, so the TextViews are updated there after the download.
        /// </summary>
        private async void GetInfoData()
        {
            var url = GlobalDeclare.RootUrl + "InfoData.ashx?type=" + ParaString;
            Console.WriteLine("IDF GetInfoData url=" + url);
            var wc = new GlobalDeclare.WebClientEx();
            // Timeout is in milliseconds, so 30000 is 30 seconds.
            wc.Timeout = 30000;
            wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
            // A failed or timed-out download empties InfoString, so the empty-text branch below
            // shows.
            var TaskData = wc.DownloadStringTaskAsync(url);
            try
            {
                // Only WebException is caught here, so other exception types are not turned into
                // the empty-text case.
                InfoString = await TaskData;
            }
            catch (WebException e)
            {
                Console.WriteLine("IDF GetInfoData error=" + e.Message);
                InfoString = "";
            }
            wc.Dispose();
            Console.WriteLine(string.Format("{0} GD GetPowerStationListDataAsync InfoString={1}", DateTime.Now, InfoString));

            if (string.IsNullOrEmpty(InfoString))
            {
                _ValueText.Text = "";
                _NullText.Visibility = ViewStates.Visible;
            }
            else
            {
                _ValueText.Text = InfoString;
                _NullText.Visibility = ViewStates.Invisible;
            }
        }
    }
}
