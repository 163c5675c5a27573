/*
 * Shows the page for one information code in a WebView inside a dialog that covers 90% of the
 * screen. NewInstance stores the code, OnCreateView maps it to an .aspx address under
 * GlobalDeclare.RootUrl and loads it, and a touch on the close image dismisses the dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Android.Webkit;

namespace DalriNo
{
    /// <summary>
    /// Web version of InfoDialogFragment: it loads the page for the ParaString code into a WebView,
    /// and ParaString is kept in the fragment's Arguments the same way.
    /// </summary>
    public class InfoWebDialogFragment : DialogFragment
    {
        private ImageButton _CloseButton;
        string ParaString;
        private WebView _WebView;
        private string WebUrl;

        public static InfoWebDialogFragment NewInstance(Bundle bundle, string Parameter)
        {
            var fragment = new InfoWebDialogFragment();
            fragment.Arguments = bundle ?? new Bundle();
            fragment.Arguments.PutString("ParaString", Parameter);
            return fragment;
        }

        /// <summary>
        /// Same 90% sizing as InfoDialogFragment. For example, 1080x1920 gives 972x1728.
        /// </summary>
        public override void OnResume()
        {
            int Width = Convert.ToInt32(Resources.DisplayMetrics.WidthPixels * 0.9);
            int Height = Convert.ToInt32(Resources.DisplayMetrics.HeightPixels * 0.9);
            Dialog.Window.SetLayout(Width, Height);
            base.OnResume();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            Dialog.RequestWindowFeature((int)Android.Views.WindowFeatures.NoTitle);
            var view = inflater.Inflate(Resource.Layout.InfoWebDialogFragmentLayout, container, false);

            LinearLayout LocalMainArea = view.FindViewById<LinearLayout>(Resource.Id.InfoWebDialogFragmentLayout_RootView);
            int MW = Resources.DisplayMetrics.WidthPixels;
            int MH = Resources.DisplayMetrics.HeightPixels;
            view.LayoutParameters = new LinearLayout.LayoutParams(MW, MH);

            ParaString = Arguments.GetString("ParaString");
            // Each known code selects its own page, for example "PD" selects InfoPD.aspx. Any
            // other code leaves WebUrl null.
            switch (ParaString)
            {
                case "EA":
                    WebUrl = GlobalDeclare.RootUrl + "InfoEA.aspx";
                    break;
                case "GA":
                    WebUrl = GlobalDeclare.RootUrl + "InfoGA.aspx";
                    break;
                case "ND":
                    WebUrl = GlobalDeclare.RootUrl + "InfoND.aspx";
                    break;
                case "PD":
                    WebUrl = GlobalDeclare.RootUrl + "InfoPD.aspx";
                    break;
                case "DI":
                    WebUrl = GlobalDeclare.RootUrl + "InfoDI.aspx";
                    break;
            }

            //prepare webview
            _WebView = view.FindViewById<WebView>(Resource.Id.InfoWebDialogFragmentLayout_WebView);
            _WebView.LoadUrl(WebUrl);
            _WebView.SetWebViewClient(new CyvenoWebViewClient());

            this._CloseButton = view.FindViewById<ImageButton>(Resource.Id.InfoWebDialogFragmentLayout_CloseButton);
            this._CloseButton.Touch += _CloseButton_Touch;

            return view;
        }

        /// <summary>
        /// Shows the pressed image on Down. On Up it restores the normal image and dismisses the
        /// dialog.
        /// </summary>
        private void _CloseButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton);
                Dismiss();
            }
        }
    }
}
