/*
 * Shows a chart that compares a power station's monthly energy output for two chosen years,
 * fetching the figures from a web endpoint and drawing them as two line series.
 * GetYearCompareReport runs at start-up and again whenever a year button or a station dialog picks
 * a new value; it builds the request from shared GlobalDeclare state, and on success stores the
 * parsed items in GlobalDeclare, where the two Import methods split them into one list per year
 * for GetChatView. InitLayout sizes the content area for the current rotation and hides it, then
 * starts a one-shot timer whose handler shows it again on the UI thread. Every touch records the
 * time, and a return to the screen after more than 120 idle seconds sends the user back to the
 * login screen.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Timers;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware;
using Android.Media;

using Newtonsoft.Json;

using Java.Text;


using Com.Syncfusion.Charts;

namespace DalriNo
{
    /// <summary>
    /// ConfigChanges for orientation and screen size keep the activity alive on rotation, so
    /// OnConfigurationChanged runs InitLayout instead of the activity being rebuilt.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize)]
    public class YearCompareReportActivity : Activity
    {
        LinearLayout _RootLinearLayout;
        LinearLayout _BottomBar;
        FrameLayout ContentFL;
        TextView _DescriptionTextView;
        Button _SDButton;
        Button _EDButton;
        ImageButton _MainButton1;
        ImageButton _MainButton2;
        ImageButton _MainButton3;
        ImageButton _MainButton4;
        ImageButton _ExpressButton;

        /// <summary>
        /// Chart, both series and tooltipBehavior are replaced by each successful fetch, because
        /// GetChatView builds a fresh chart every time.
        /// </summary>
        SfChart Chart;
        LineSeries LSeries1;
        LineSeries LSeries2;
        YearCompareReportTooltipBehavior tooltipBehavior;

        private ProgressDialog LoadingDialog;

        /// <summary>
        /// One-shot timer: InitLayout starts it, and its Elapsed handler stops it before doing
        /// anything else, so it fires only once per layout pass.
        /// </summary>
        private System.Timers.Timer MainTimer;
        /// <summary>
        /// Set in OnDestroy so that a fetch still awaiting the network returns early and leaves the
        /// disposed views alone.
        /// </summary>
        private bool Destroyed;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // API level 21 is the first to support SetStatusBarColor, so older devices keep the
            // default status bar.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Window window = this.Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
            }
            // The timer is set up before InitLayout runs, since InitLayout starts it at the end of
            // its work.
            MainTimer = new System.Timers.Timer();
            MainTimer.Interval = 500;
            MainTimer.Elapsed += new System.Timers.ElapsedEventHandler(MainTimer_Elapsed);

            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.YearCompareReportLayout);
            // Marks this screen as report 4, the same id that ExDF_SelectdValueChanged uses to
            // open this activity.
            GlobalDeclare.ExpressID = "4";

            // Defaults to last year against this year: if today falls in year N, y1 is N-1 and y2
            // is N, and the two buttons below show those years.
            GlobalDeclare.Y1String = DateTime.Today.AddYears(-1).Year.ToString();
            GlobalDeclare.Y2String = DateTime.Today.Year.ToString();

            _RootLinearLayout = FindViewById<LinearLayout>(Resource.Id.YearCompareReportLayout_RootLinearLayout);
            _DescriptionTextView = FindViewById<TextView>(Resource.Id.YearCompareReportLayout_DescriptionTextView);
            _BottomBar = FindViewById<LinearLayout>(Resource.Id.YearCompareReportLayout_BottomBar);
            ContentFL = FindViewById<FrameLayout>(Resource.Id.YearCompareReportLayout_ContentFrameLayout);

            _SDButton = FindViewById<Button>(Resource.Id.YearCompareReportLayout_SDButton);
            _SDButton.Text = DateTime.Today.AddYears(-1).ToString("yyyy");
            // Only the year of the picked date is kept; it replaces the first compared year and
            // triggers a new fetch straight away.
            _SDButton.Click += delegate
            {
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment fPrev = FragmentManager.FindFragmentByTag("SDDialog");
                // Any dialog still registered under the same tag is removed in the same
                // transaction that shows the new one, so only one start-year picker is ever open.
                if (fPrev != null)
                {
                    ft.Remove(fPrev);
                }

                DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _SDButton.Text = time.ToString("yyyy");
                    GlobalDeclare.Y1String = time.ToString("yyyy");
                    GetYearCompareReport();
                });
                frag.Show(ft, "SDDialog");
            };

            _EDButton = FindViewById<Button>(Resource.Id.YearCompareReportLayout_EDButton);
            _EDButton.Text = DateTime.Today.ToString("yyyy");
            // Same as the start-year button, but the picked year becomes the second compared year.
            _EDButton.Click += delegate
            {
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment fPrev = FragmentManager.FindFragmentByTag("EDDialog");
                if (fPrev != null)
                {
                    ft.Remove(fPrev);
                }

                DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _EDButton.Text = time.ToString("yyyy");
                    GlobalDeclare.Y2String = time.ToString("yyyy");
                    GetYearCompareReport();
                });
                frag.Show(ft, "EDDialog");
            };

            _MainButton1 = FindViewById<ImageButton>(Resource.Id.YearCompareReportLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;

            _MainButton2 = FindViewById<ImageButton>(Resource.Id.YearCompareReportLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;

            _MainButton3 = FindViewById<ImageButton>(Resource.Id.YearCompareReportLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;

            _MainButton4 = FindViewById<ImageButton>(Resource.Id.YearCompareReportLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;

            _ExpressButton = FindViewById<ImageButton>(Resource.Id.YearCompareReportLayout_ExpressButton);
            _ExpressButton.Touch += _ExpressButton_Touch;

            // GetYearCompareReport is async void, so it runs only up to its first await and then
            // returns, letting InitLayout run while the request is still pending.
            GetYearCompareReport();

            InitLayout();

            Console.WriteLine("YearCompareReportActivity:" + GC.GetTotalMemory(true));
        }

        /// <summary>
        /// Backgrounds are rescaled when the window gains focus, since the buttons have been laid
        /// out and have a real size by then.
        /// </summary>
        public override void OnWindowFocusChanged(bool hasFocus)
        {
            if (hasFocus == true)
            {
                SclaeBackground(_SDButton);
                SclaeBackground(_EDButton);
            }
        }

        /// <summary>
        /// Decodes the shared button drawable and stretches it to exactly the button's current
        /// width and height, filtered, then sets it as the background; it is called for each year
        /// button.
        /// </summary>
        private void SclaeBackground(Button Tgt)
        {
            Bitmap sourceBitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Sbutton);
            Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(sourceBitmap, Tgt.Width, Tgt.Height, true);
            Tgt.SetBackgroundDrawable(new BitmapDrawable(scaledBitmap));
        }

        /// <summary>
        /// Restyles the shared tooltip behavior each time a tooltip is created, setting its
        /// margins, red background, transparent text colour and a 1-pixel stroke.
        /// </summary>
        void Chart_TooltipCreated(object sender, SfChart.TooltipCreatedEventArgs e)
        {
            tooltipBehavior.MarginLeft = 50;
            tooltipBehavior.MarginTop = 25;
            tooltipBehavior.MarginRight = 50;
            tooltipBehavior.MarginBottom = 20;

            tooltipBehavior.BackgroundColor = Android.Graphics.Color.Argb(255, 193, 39, 45);
            tooltipBehavior.TextColor = Android.Graphics.Color.Transparent;

            tooltipBehavior.StrokeWidth = 1;

        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Every touch anywhere in the activity refreshes the last-activity time that OnResume
        /// checks.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        /// <summary>
        /// Idle timeout: with the last touch 150 seconds ago, TotalSeconds is 150, which exceeds
        /// 120, so the login screen opens and this activity finishes.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (ts.TotalSeconds > 120)
            {
                Intent intent = new Intent(this, typeof(LoginActivity));
                this.StartActivity(intent);
                Finish();
            }
        }

        /// <summary>
        /// Destroyed is set before Dispose so a fetch finishing later sees it and skips its UI
        /// work.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Destroyed = true;
            // Ensure dispose is called on Base
            Dispose();
            // Manually clean up resources
            GC.Collect();
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            InitLayout();
        }

        /// <summary>
        /// Lays out the content frame for the current rotation and keeps it hidden until the
        /// timer's handler shows it, so it is never seen at the wrong size. Portrait and
        /// upside-down get a 100 dp bottom margin with the bottom bar shown; either landscape
        /// rotation gets 30 dp and removes the bar from the layout.
        /// </summary>
        void InitLayout()
        {
            ContentFL.Visibility = ViewStates.Invisible;

            SurfaceOrientation rotation = WindowManager.DefaultDisplay.Rotation;

            if (rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180)
            {
                RelativeLayout.LayoutParams ContentFLLP = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                ContentFLLP.BottomMargin = dp2px(100);
                ContentFL.LayoutParameters = ContentFLLP;

                _BottomBar.Visibility = ViewStates.Visible;
            }
            else
            {
                RelativeLayout.LayoutParams ContentFLLP = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                ContentFLLP.BottomMargin = dp2px(30);
                ContentFL.LayoutParameters = ContentFLLP;

                _BottomBar.Visibility = ViewStates.Gone;
            }
            Console.WriteLine("PowerStationEventLogActivity:" + GC.GetTotalMemory(true));

            MainTimer.Start();
        }

        /// <summary>
        /// Converts density-independent pixels to screen pixels for this display; on a screen with
        /// density 2.0, 100 dp becomes 200 px. The fraction is cut off by the int cast.
        /// </summary>
        public int dp2px(int DpValue)
        {
            int ScreenPixelValue = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, DpValue, Resources.DisplayMetrics);
            return ScreenPixelValue;
        }


        /// <summary>
        /// Elapsed is raised on a worker thread, so the view work is posted to the UI thread after
        /// the timer is stopped.
        /// </summary>
        private void MainTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MainTimer.Stop();

            this.RunOnUiThread(() => CustomRedrawed());

        }

        /// <summary>
        /// Forces the root layout to fill its parent, requests a new layout pass, then reveals and
        /// redraws the content frame that InitLayout hid.
        /// </summary>
        private void CustomRedrawed()
        {

            //-------------------------------------------------------------
            _RootLinearLayout.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.LayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;

            _RootLinearLayout.RequestLayout();

            ContentFL.Visibility = ViewStates.Visible;
            ContentFL.Invalidate();
            Console.WriteLine("YearCompareReportActivity:" + GC.GetTotalMemory(true));
        }
        /// <summary>
        /// Fetches the report for the current station and years, then updates the content area
        /// according to the status string: success swaps in a new chart, done clears the area and
        /// shows a toast, and fail shows an alert.
        /// </summary>
        public async void GetYearCompareReport()
        {
            string DataUrl;
            string Status;

            CreateDialog();

            // With no station chosen yet, the first entry of the station list becomes the current
            // station; an empty or null list leaves the id empty and the request is sent with it.
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentPowerStationID))
            {
                if (GlobalDeclare.PowerStationListItemList != null)
                {
                    if (GlobalDeclare.PowerStationListItemList.Count > 0)
                    {
                        GlobalDeclare.CurrentPowerStationID = GlobalDeclare.PowerStationListItemList[0].UniqueID.ToString();
                        GlobalDeclare.CurrentPowerStationName = GlobalDeclare.PowerStationListItemList[0].PowerStationName;

                    }
                }
            }

            _DescriptionTextView.Text = GlobalDeclare.CurrentPowerStationName;


            // The query carries the station id and both years as plain strings taken straight from
            // GlobalDeclare.
            DataUrl = GlobalDeclare.RootUrl + "YearCompareReport.ashx?psid=" + GlobalDeclare.CurrentPowerStationID
                                                          + "&y1=" + GlobalDeclare.Y1String
                                                          + "&y2=" + GlobalDeclare.Y2String;

            Console.WriteLine(string.Format("{0} IRA GetYearCompareReport 取回資料 url={1}", DateTime.Now,DataUrl));

            // The shared status stays blank while the request is in flight, until the awaited
            // result is stored.
            GlobalDeclare.YearCompareReportStatus = "";

            Status = await GetYearCompareReportData(DataUrl);

            GlobalDeclare.YearCompareReportStatus = Status;
            // A screen left while the request ran has been disposed, so its views are left alone.
            if (Destroyed)
            {
                return;
            }

            // On success the old chart is dropped and a new one is built from the list that
            // GetYearCompareReportData has just stored.
            if (GlobalDeclare.YearCompareReportStatus.Equals("success"))
            {
                View chartView = GetChatView(this);
                ContentFL.RemoveAllViews();
                ContentFL.AddView(chartView);
            }

            if (GlobalDeclare.YearCompareReportStatus.Equals("done"))
            {
                ContentFL.RemoveAllViews();
                Toast.MakeText(this, "無相符資料", ToastLength.Long).Show();
            }

            if (GlobalDeclare.YearCompareReportStatus.Equals("fail"))
            {
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this);
            }

            Console.WriteLine("YearCompareReportActivity:" + GC.GetTotalMemory(true));

            HideDialog();
        }

        /// <summary>
        /// Downloads the report text and turns it into a status. The literal replies error and no,
        /// or an empty body, give done. Any other reply is parsed as a JSON list of items into
        /// GlobalDeclare.YearCompareReportItemList and gives success. Any exception, whether from
        /// the network, the timeout or the JSON parsing, gives fail.
        /// </summary>
        public async Task<string> GetYearCompareReportData(string DataUrl)
        {
            //此功能是透過網路下載檔案, 所以要設定網路存取權限, 否則會無法執行
            //在AndroidMainifest.xml檔案內, 設定網路存取權限
            //  1. 在視窗的左側點兩下AndroidMainifest.xml, 切換到Source
            //  2. 在Application內手動加入以下敘述
            //     <uses-permission android:name="android.permission.INTERNET" />
            string DBReturnStatus = "run";

            try
            {
                // A fresh client is made for each request, with a timeout of 30000 and a
                // browser-style User-Agent header.
                GlobalDeclare.WebClientEx WebClientTemp = new GlobalDeclare.WebClientEx();

                WebClientTemp.Timeout = 30000;
                WebClientTemp.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");

                Task<string> mytask = WebClientTemp.DownloadStringTaskAsync(DataUrl);

                string ResultStr = await mytask;


                Console.WriteLine("YCRA GetYearCompareReportData 年度比較=" + ResultStr);

                // The list is only replaced on success, so after done or fail it still holds
                // whatever an earlier fetch stored.
                if (!ResultStr.Equals("error") && !ResultStr.Equals("no") && !string.IsNullOrEmpty(ResultStr))
                {
                    GlobalDeclare.YearCompareReportItemList = JsonConvert.DeserializeObject<List<YearCompareReportItemObj>>(ResultStr);

                    DBReturnStatus = "success";
                }
                else
                {
                    DBReturnStatus = "done";
                }
            }
            catch (System.Exception)
            {
                DBReturnStatus = "fail";
            }
            return DBReturnStatus;
        }

        public void CreateDialog()
        {
        }
        public void HideDialog()
        {
        }

        /// <summary>
        /// Builds the first year's series from entries 0 to 11 of the shared list, one per month;
        /// an empty list gives an empty series.
        /// </summary>
        public static List<YearCompareReportItemObj> ImportYearCompareReportData1()
        {
            List<YearCompareReportItemObj> myYearCompareReportItemObjList = new List<YearCompareReportItemObj>();

            if (GlobalDeclare.YearCompareReportItemList.Count > 0)
            {
                // Entries 0 to 11 are taken to be the twelve months of the first year, in the
                // order the server sent them.
                for (int i = 0; i < 12; i++)
                {
                    myYearCompareReportItemObjList.Add(new YearCompareReportItemObj(GlobalDeclare.YearCompareReportItemList[i].YearTime,
                                     GlobalDeclare.YearCompareReportItemList[i].MonthTime,
                                     GlobalDeclare.YearCompareReportItemList[i].OutPut));
                }
            }

            return myYearCompareReportItemObjList;
        }

        /// <summary>
        /// Builds the second year's series from entries 12 to 23, so a non-empty list must hold at
        /// least 24 items; an empty list gives an empty series.
        /// </summary>
        public static List<YearCompareReportItemObj> ImportYearCompareReportData2()
        {
            List<YearCompareReportItemObj> myYearCompareReportItemObjList = new List<YearCompareReportItemObj>();

            if (GlobalDeclare.YearCompareReportItemList.Count > 0)
            {
                for (int i = 12; i < 24; i++)
                {
                    myYearCompareReportItemObjList.Add(new YearCompareReportItemObj(GlobalDeclare.YearCompareReportItemList[i].YearTime,
                                     GlobalDeclare.YearCompareReportItemList[i].MonthTime,
                                     GlobalDeclare.YearCompareReportItemList[i].OutPut));
                }
            }
            return myYearCompareReportItemObjList;
        }

        /// <summary>
        /// Builds a new chart with white titles, labels and axis lines on a transparent background,
        /// a category axis for months, a numeric kWh axis, and one line series per year. Each
        /// series binds X to MonthTime and Y to OutPut by property name and is labelled with its
        /// year string so the legend names it. Legend taps toggle series visibility.
        /// </summary>
        public View GetChatView(Context context)
        {
            Chart = new SfChart(this.BaseContext);
            Chart.Title.Text = "年度比較";
            Chart.Title.TextSize = 15;
            Chart.Title.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));

            Chart.SetBackgroundColor(Android.Graphics.Color.ParseColor("#00000000"));

            Chart.Legend.Visibility = Com.Syncfusion.Charts.Visibility.Visible;
            Chart.Legend.ToggleSeriesVisibility = true;
            Chart.Legend.LabelStyle.TextColor = Android.Graphics.Color.ParseColor("#ffffff");

            CategoryAxis PA = new CategoryAxis();
            PA.LabelPlacement = LabelPlacement.BetweenTicks;
            Chart.PrimaryAxis = PA;

            Chart.PrimaryAxis.LineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#ffffff");
            Chart.PrimaryAxis.LabelStyle.TextColor = Android.Graphics.Color.ParseColor("#ffffff");
            Chart.PrimaryAxis.LabelStyle.TextSize = 12;
            Chart.PrimaryAxis.LabelStyle.Typeface = Android.Graphics.Typeface.DefaultBold;

            Chart.PrimaryAxis.MajorGridLineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#c8c8c8");
            Chart.PrimaryAxis.MajorGridLineStyle.StrokeWidth = 1;

            //Y軸
            NumericalAxis SA = new NumericalAxis();
            SA.Title.Text = "Energy(kWh)";
            Chart.SecondaryAxis = SA;
            Chart.SecondaryAxis.Title.TextColor = Android.Graphics.Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.Title.Typeface = Android.Graphics.Typeface.DefaultFromStyle(TypefaceStyle.Bold);
            Chart.SecondaryAxis.LineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.LabelStyle.TextColor = Android.Graphics.Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.LabelStyle.TextSize = 12;
            Chart.SecondaryAxis.LabelStyle.Typeface = Android.Graphics.Typeface.DefaultBold;
            Chart.SecondaryAxis.MajorGridLineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#c8c8c8");
            Chart.SecondaryAxis.MajorGridLineStyle.StrokeWidth = 1;


            LSeries1 = new LineSeries();
            LSeries1.LegendIcon = ChartLegendIcon.SeriesType;
            LSeries1.Color = Android.Graphics.Color.ParseColor("#FEBE17");
            LSeries1.DataMarker.ShowMarker = true;
            LSeries1.DataMarker.MarkerColor = Android.Graphics.Color.ParseColor("#FEBE17");
            LSeries1.DataMarker.MarkerStrokeColor = Android.Graphics.Color.ParseColor("#FEBE17");
            LSeries1.TooltipEnabled = true;
            LSeries1.EnableAnimation = true;
            LSeries1.ItemsSource = ImportYearCompareReportData1();
            LSeries1.XBindingPath = "MonthTime";
            LSeries1.YBindingPath = "OutPut";
            LSeries1.Label = GlobalDeclare.Y1String;
            Chart.Series.Add(LSeries1);

            LSeries2 = new LineSeries();
            LSeries2.LegendIcon = ChartLegendIcon.SeriesType;
            LSeries2.Color = Android.Graphics.Color.ParseColor("#0066FF");
            LSeries2.DataMarker.ShowMarker = true;
            LSeries2.DataMarker.MarkerColor = Android.Graphics.Color.ParseColor("#0066FF");
            LSeries2.DataMarker.MarkerStrokeColor = Android.Graphics.Color.ParseColor("#0066FF");
            LSeries2.TooltipEnabled = true;
            LSeries2.EnableAnimation = true;
            LSeries2.ItemsSource = ImportYearCompareReportData2();
            LSeries2.XBindingPath = "MonthTime";
            LSeries2.YBindingPath = "OutPut";
            LSeries2.Label = GlobalDeclare.Y2String;
            Chart.Series.Add(LSeries2);

            // Selection zooming lets the user drag a rectangle to zoom. The tooltip behavior is
            // kept in a field because Chart_TooltipCreated restyles it.
            ChartZoomPanBehavior behavior = new ChartZoomPanBehavior();
            behavior.SelectionZoomingEnabled = true;
            Chart.Behaviors.Add(behavior);

            tooltipBehavior = new YearCompareReportTooltipBehavior(this);
            Chart.Behaviors.Add(tooltipBehavior);
            Chart.TooltipCreated += Chart_TooltipCreated;

            return Chart;
        }

        /// <summary>
        /// Down shows the pressed icon; Up restores the normal icon and opens the report-selection
        /// dialog, replacing any dialog already shown under its tag.
        /// </summary>
        void _ExpressButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon);

                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment fPrev = FragmentManager.FindFragmentByTag("ExpressDialog");
                if (fPrev != null)
                {
                    ft.Remove(fPrev);
                }

                ExpressDialogFragment frag = ExpressDialogFragment.NewInstance(null);

                frag.CloseEvent += ExDF_CloseEvent;
                frag.SelectdValueChanged += ExDF_SelectdValueChanged;

                frag.Show(ft, "ExpressDialog");
            }
        }

        void ExDF_CloseEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the report that matches the id now in GlobalDeclare.ExpressID and then finishes
        /// this activity; id 4 starts a new copy of this screen, and an id outside 1 to 6 only
        /// finishes it.
        /// </summary>
        void ExDF_SelectdValueChanged(object sender, EventArgs e)
        {
            switch(GlobalDeclare.ExpressID)
            {
                case "1":
                    Intent intent1 = new Intent(this, typeof(EnergyReportActivity));
                    this.StartActivity(intent1);
                    break;
                case "2":
                    Intent intent2 = new Intent(this, typeof(InverterReportActivity));
                    this.StartActivity(intent2);
                    break;
                case "3":
                    Intent intent3 = new Intent(this, typeof(RevenueReportActivity));
                    this.StartActivity(intent3);
                    break;
                case "4":
                    Intent intent4 = new Intent(this, typeof(YearCompareReportActivity));
                    this.StartActivity(intent4);
                    break;
                case "5":
                    Intent intent5 = new Intent(this, typeof(RealTimeDataActivity));
                    this.StartActivity(intent5);
                    break;
                case "6":
                    Intent intent6 = new Intent(this, typeof(PowerStationEventLogActivity));
                    this.StartActivity(intent6);
                    break;
            }
            Finish();
        }

        /// <summary>
        /// Up restores the icon and closes this screen; any exception from disposing the fragment
        /// manager is ignored before Finish runs.
        /// </summary>
        void _MainButton1_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon);

                try
                {
                    FragmentManager.Dispose();
                }
                catch(System.Exception)
                {
                }

                Finish();
            }
        }

        /// <summary>
        /// Opens the station dialog and locks the screen in portrait while it is shown;
        /// PSGDF_CloseEvent unlocks it, and a selection refetches the report.
        /// </summary>
        void _MainButton2_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon);

                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment fPrev = FragmentManager.FindFragmentByTag("PSGDialog");
                if (fPrev != null)
                {
                    ft.Remove(fPrev);
                }

                PSGDialogFragment frag = PSGDialogFragment.NewInstance(null);

                frag.CloseEvent += PSGDF_CloseEvent;
                frag.SelectdValueChanged += PSGDF_SelectdValueChanged;

                frag.Show(ft, "PSGDialog");

                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }
        /// <summary>
        /// Unspecified hands orientation back to the device's sensor and settings after the dialog
        /// closes.
        /// </summary>
        void PSGDF_CloseEvent(object sender, EventArgs e)
        {
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        void PSGDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetYearCompareReport();
        }

        /// <summary>
        /// Same pattern as the second button, with the dialog registered under its own tag and its
        /// own close and selection handlers.
        /// </summary>
        void _MainButton3_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon);


                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment fPrev = FragmentManager.FindFragmentByTag("PSADialog");
                if (fPrev != null)
                {
                    ft.Remove(fPrev);
                }

                PSADialogFragment frag = PSADialogFragment.NewInstance(null);

                frag.CloseEvent += PSADF_CloseEvent;
                frag.SelectdValueChanged += PSADF_SelectdValueChanged;

                frag.Show(ft, "PSADialog");

                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }
        void PSADF_CloseEvent(object sender, EventArgs e)
        {
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        void PSADF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetYearCompareReport();
        }

        /// <summary>
        /// Up restores the icon and asks for confirmation before logging out.
        /// </summary>
        void _MainButton4_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon);

                ConfirmLogOutAlert();

            }
        }

        /// <summary>
        /// The dialog's positive button is labelled Cancel and its negative button OK, so the
        /// handlers below are matched by button type rather than by position.
        /// </summary>
        public void ConfirmLogOutAlert()
        {
            //Create Alert Dialog box
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            //Configure AlertDialog
            builder.SetTitle("系統登出");
            builder.SetMessage("確定登出?");
            //This is the button cancel on the Alert Box
            builder.SetPositiveButton("Cancel", (System.EventHandler<DialogClickEventArgs>)null);
            //This is the button Ok on the ALert Box
            builder.SetNegativeButton("OK", (System.EventHandler<DialogClickEventArgs>)null);

            AlertDialog ConfirmDialog = builder.Create();
            ConfirmDialog.Show(); // shows Dialog Alert in the screen

            // Buttons are fetched only after Show, when the dialog has created them, and real
            // handlers are attached here in place of the null ones passed to the builder.
            Button ButtonOK = ConfirmDialog.GetButton((int)DialogButtonType.Negative);
            Button ButtonCancel = ConfirmDialog.GetButton((int)DialogButtonType.Positive);

            ButtonCancel.Click += delegate
            {
                ConfirmDialog.Dismiss();
            };

            // OK starts the login screen and then finishes this one, ignoring any failure from
            // disposing the fragment manager.
            ButtonOK.Click += delegate
            {
                ConfirmDialog.Dismiss();  //close dialog
                Intent intent = new Intent(this, typeof(LoginActivity));
                this.StartActivity(intent);

                try
                {
                    FragmentManager.Dispose();
                }
                catch (System.Exception)
                {
                }

                Finish();
            };
        }

    }
}
