/*
 * Shows a revenue column chart for the current power station and lets the user change the period,
 * the station and the report screen. GetRevenueReport builds a query URL from
 * GlobalDeclare.CalendarID and the date buttons' text, then awaits GetRevenueReportData, which
 * stores the parsed items in GlobalDeclare.RevenueReportItemList. GetChatView binds those items
 * through ImportRevenueReportData, which also fills the RRFirstValue, RRMaxValue and RRTotalValue
 * globals that the axes and title read. Two one-shot timers finish work on the UI thread:
 * MainTimer reveals the content frame after InitLayout sizes it, and WaitTimer scrolls a newly
 * added chart.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Content.Res;
using Android.Graphics.Drawables;
using RestSharp;
using System.Timers;
using System.IO.Compression;
using Com.Syncfusion.Charts;
using Android.Util;
using Java.Util;
using Calendar = System.Globalization.Calendar;
using RemoteViews = Android.Widget.RemoteViews;
using Android.Text.Style;
using Android.Text;
using Android.Icu.Text;


namespace DalriNo
{
    /// <summary>
    /// Orientation and screen size changes are declared as handled here, so rotating the device
    /// does not recreate the activity. OnConfigurationChanged runs InitLayout instead, and the
    /// fields and the current chart survive the rotation.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class RevenueReportActivity : Activity
    {
        private LinearLayout _RootLinearLayout;
        private LinearLayout _BottomBar;
        private FrameLayout ContentFL;
        private TextView _DescriptionTextView;
        private Button _SDButton;
        private Button _EDButton;

        private ImageButton _MainButton1;
        private ImageButton _MainButton2;
        private ImageButton _MainButton3;
        private ImageButton _MainButton4;

        private ImageButton _CalendarButton;
        private ImageButton _ExpressButton;

        /// <summary>
        /// Replaced with a new instance on every successful load in GetChatView. WaitTimer_Elapsed
        /// reads whichever chart was added last.
        /// </summary>
        private SfChart Chart;
        private ColumnSeries columnSeries1;
        /// <summary>
        /// Created together with each chart and styled again by Chart_TooltipCreated each time a
        /// tooltip appears.
        /// </summary>
        private RevenueReportTooltipBehavior tooltipBehavior = null;

        public ProgressDialog LoadingDialog;

        /// <summary>
        /// MainTimer reveals the content 500 ms after InitLayout. WaitTimer scrolls the chart 1500
        /// ms after it is added. Both handlers stop their own timer first, so each Start gives
        /// exactly one tick.
        /// </summary>
        private System.Timers.Timer MainTimer;
        private System.Timers.Timer WaitTimer;
        /// <summary>
        /// Set in OnDestroy and checked by GetRevenueReport after its await, because the download
        /// can finish after the screen is gone.
        /// </summary>
        private bool Destroyed;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // 修改狀態列底色
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Android.Views.Window window = this.Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
            }

            // The timers are built before any call to GetRevenueReport or InitLayout below,
            // because both of those start them.
            MainTimer = new System.Timers.Timer();
            MainTimer.Interval = 500;
            MainTimer.Elapsed += MainTimer_Elapsed;

            WaitTimer = new System.Timers.Timer();
            WaitTimer.Interval = 1500;
            WaitTimer.Elapsed += WaitTimer_Elapsed;

            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.RevenueReportLayout);

            // Marks this screen as the current report, presumably for the report chooser opened by
            // _ExpressButton. ExDF_SelectdValueChanged reads the value back after the user picks.
            GlobalDeclare.ExpressID = "3";

            _RootLinearLayout = FindViewById<LinearLayout>(Resource.Id.RevenueReportLayout_RootLinearLayout);
            _DescriptionTextView = FindViewById<TextView>(Resource.Id.RevenueReportLayout_DescriptionTextView);
            _BottomBar = FindViewById<LinearLayout>(Resource.Id.RevenueReportLayout_BottomBar);
            ContentFL = FindViewById<FrameLayout>(Resource.Id.RevenueReportLayout_ContentFrameLayout);

            _SDButton = FindViewById<Button>(Resource.Id.RevenueReportLayout_SDButton);
            // Both date buttons keep their date as "yyyy-MM-dd" text. GetRevenueReport slices this
            // text with Substring, so the format must not change.
            _SDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            _SDButton.Click += delegate
            {
                // Any earlier picker with the same tag is removed in the same transaction that
                // shows the new one, so a double tap leaves only one dialog.
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment prev = FragmentManager.FindFragmentByTag("SDDialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }

                // Choosing a date rewrites the button text and reloads the report at once, using
                // whatever mode GlobalDeclare.CalendarID holds.
                DatePickerFragment dpf = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _SDButton.Text = time.ToString("yyyy-MM-dd");
                    GetRevenueReport();
                });
                dpf.Show(ft, "SDDialog");
            };



            _EDButton = FindViewById<Button>(Resource.Id.RevenueReportLayout_EDButton);
            // The end date is used only in range mode "3". Other modes use Invisible instead of
            // Gone, so the button keeps its size, and SclaeBackground still gets a non-zero width
            // and height.
            if (GlobalDeclare.CalendarID.Equals("3"))
            {
                _EDButton.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _EDButton.Visibility = Android.Views.ViewStates.Invisible;
            }
            _EDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            _EDButton.Click += delegate
            {
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment prev = FragmentManager.FindFragmentByTag("EDDialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }

                DatePickerFragment df = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _EDButton.Text = time.ToString("yyyy-MM-dd");
                    GetRevenueReport();
                });
                df.Show(ft, "EDDialog");
            };


            _MainButton1 = FindViewById<ImageButton>(Resource.Id.RevenueReportLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;

            _MainButton2 = FindViewById<ImageButton>(Resource.Id.RevenueReportLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;

            _MainButton3 = FindViewById<ImageButton>(Resource.Id.RevenueReportLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;

            _MainButton4 = FindViewById<ImageButton>(Resource.Id.RevenueReportLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;

            _CalendarButton = FindViewById<ImageButton>(Resource.Id.RevenueReportLayout_CalendarButton);
            _CalendarButton.Touch += _CalendarButton_Touch;

            _ExpressButton = FindViewById<ImageButton>(Resource.Id.RevenueReportLayout_ExpressButton);
            _ExpressButton.Touch += _ExpressButton_Touch;

            // The request is async, so this returns at its first await. InitLayout then hides the
            // frame and starts MainTimer while the data is still loading.
            GetRevenueReport();

            this.InitLayout();

            System.Console.WriteLine("RevenueReportActivity:" + System.GC.GetTotalMemory(true));
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            // Views have no width or height until layout has run. By the time the window gains
            // focus the buttons are measured, so the background can be scaled to their size.
            if (hasFocus)
            {
                SclaeBackground(_SDButton);
                SclaeBackground(_EDButton);
            }
        }

        private void SclaeBackground(Button Tgt)
        {
            // Decodes the drawable again on every call and stretches it to the button's current
            // pixel size. Bitmap.CreateScaledBitmap rejects a width or height of zero.
            Android.Graphics.Bitmap srcBitmap = Android.Graphics.BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.Sbutton);
            Android.Graphics.Bitmap desBitmap = Android.Graphics.Bitmap.CreateScaledBitmap(srcBitmap, Tgt.Width, Tgt.Height, true);
            Tgt.SetBackgroundDrawable(new BitmapDrawable(desBitmap));
        }

        private void Chart_TooltipCreated(object sender, SfChart.TooltipCreatedEventArgs e)
        {
            // Runs each time the chart creates a tooltip, and sets the behavior's margins, colors
            // and stroke again before it is drawn.
            this.tooltipBehavior.MarginLeft = 50;
            this.tooltipBehavior.MarginTop = 25;
            this.tooltipBehavior.MarginRight = 50;
            this.tooltipBehavior.MarginBottom = 20;
            this.tooltipBehavior.BackgroundColor = Android.Graphics.Color.Argb(255, 193, 39, 45);
            this.tooltipBehavior.TextColor = Android.Graphics.Color.Transparent;
            this.tooltipBehavior.StrokeWidth = 1;
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Every touch anywhere on the screen passes through here first and renews the idle
            // timestamp. OnResume compares against this timestamp.
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Returning after more than 120 idle seconds, for example after 130 s, opens
            // LoginActivity and closes this screen.
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (ts.TotalSeconds > 120)
            {
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                Finish();
            }

        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The flag is set after base.OnDestroy, so a pending GetRevenueReport that resumes
            // afterwards returns before it touches any views.
            Destroyed = true;
            MainTimer.Dispose();
            WaitTimer.Dispose();
            this.Dispose();
            System.GC.Collect();
        }


        private void WaitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires on a thread-pool thread, so the chart is changed only inside
            // RunOnUiThread.
            this.WaitTimer.Stop();
            RunOnUiThread(new System.Action(() =>
            {
                // Runs 1.5 s after a new chart is added, so the axis already exists when this
                // scrolls it. The first column with a positive value is moved to the left edge.
                // For example, in the day view the first positive value at index 6 of 24 gives
                // 6/24 = 0.25.
                Chart.PrimaryAxis.ZoomPosition = GlobalDeclare.RRFirstValue / GlobalDeclare.RRItemCount;
            }));
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            this.InitLayout();
        }

        private void InitLayout()
        {
            // The frame stays hidden while its margins change. MainTimer shows it again 500 ms
            // later through CustomRedrawed.
            ContentFL.Visibility = ViewStates.Invisible;

            // Rotations 0 and 180 count as portrait. Portrait keeps the bottom bar and reserves
            // 100 dp under the content. Landscape removes the bar with Gone and leaves only 30 dp.
            if (WindowManager.DefaultDisplay.Rotation == Android.Views.SurfaceOrientation.Rotation0 || WindowManager.DefaultDisplay.Rotation == Android.Views.SurfaceOrientation.Rotation180)
            {
                // New RelativeLayout parameters replace the frame's old ones entirely, so each
                // rotation sets both size and margin from scratch.
                RelativeLayout.LayoutParams layoutparams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                layoutparams.BottomMargin = dp2px(100);
                ContentFL.LayoutParameters = layoutparams;

                _BottomBar.Visibility = ViewStates.Visible;
            }
            else
            {
                RelativeLayout.LayoutParams layoutparams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                layoutparams.BottomMargin = dp2px(30);
                ContentFL.LayoutParameters = layoutparams;
                _BottomBar.Visibility = ViewStates.Gone;
            }

            System.Console.WriteLine("PowerStationEventLogActivity:" + System.GC.GetTotalMemory(true));
            MainTimer.Start();
        }

        public int dp2px(int DpValue)
        {
            //把dp转换为px
            int px = (int)TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, DpValue, this.Resources.DisplayMetrics);
            return px;
        }

        private void MainTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first makes the timer one-shot. InitLayout starts it again on every
            // rotation.
            this.MainTimer.Stop();
            RunOnUiThread(new System.Action(() =>
            {
                this.CustomRedrawed();
            }));
        }

        private void CustomRedrawed()
        {
            //開始置入
            _RootLinearLayout.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.LayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.RequestLayout();

            // Undoes the Invisible set by InitLayout once the new margins have been applied.
            ContentFL.Visibility = ViewStates.Visible;
            ContentFL.Invalidate();

            System.Console.WriteLine("RevenueReportActivity:" + System.GC.GetTotalMemory(true));
        }

        public async void GetRevenueReport()
        {
            this.CreateDialog();

            // When no station has been chosen yet, the first entry of the station list becomes
            // current, and its name is shown above the chart.
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentPowerStationID) && GlobalDeclare.PowerStationListItemList != null && GlobalDeclare.PowerStationListItemList.Count > 0)
            {
                GlobalDeclare.CurrentPowerStationID = GlobalDeclare.PowerStationListItemList[0].UniqueID.ToString();
                GlobalDeclare.CurrentPowerStationName = GlobalDeclare.PowerStationListItemList[0].PowerStationName;
            }

            _DescriptionTextView.Text = GlobalDeclare.CurrentPowerStationName;

            // The mode in GlobalDeclare.CalendarID selects the period. "0" is a day of 24 hourly
            // items, "1" is a month with one item per day, "2" is a year of 12 items, and "3" is a
            // start-to-end range. RRItemCount is the divisor that WaitTimer_Elapsed uses.
            var DataUrl = GlobalDeclare.RootUrl + "RevenueReport.ashx?psid=" + GlobalDeclare.CurrentPowerStationID + "&type=" + GlobalDeclare.CalendarID;
            GlobalDeclare.RevenueReportTypeID = int.Parse(GlobalDeclare.CalendarID);
            switch (GlobalDeclare.CalendarID)
            {
                case "0":
                    // Each mode sends a prefix of the start date: 10 characters give the full day,
                    // 7 give year and month, and 4 give only the year.
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 10);
                    GlobalDeclare.RRItemCount = 24;
                    break;
                case "1":
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 7);
                    // Year and month are read from the fixed positions of "yyyy-MM-dd". A February
                    // in a leap year gives 29 items, and any 30-day month gives 30.
                    GlobalDeclare.RRItemCount = DateTime.DaysInMonth(int.Parse(_SDButton.Text.Substring(0, 4)), int.Parse(_SDButton.Text.Substring(5, 2)));
                    break;
                case "2":
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 4);
                    GlobalDeclare.RRItemCount = 12;
                    break;
                case "3":
                    // In range mode both dates are sent, joined by "@", as start@end.
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 10) + "@" + _EDButton.Text.Substring(0, 10);
                    // A range covers the whole days from the start date to the end date, both
                    // included: the 1st to the 10th gives 10 and the same date gives 1.
                    TimeSpan ts_a = DateTime.Parse(_EDButton.Text.Substring(0, 10)) - DateTime.Parse(_SDButton.Text.Substring(0, 10));
                    GlobalDeclare.RRItemCount = ts_a.Days + 1;
                    break;
            }

            System.Console.WriteLine(string.Format("{0} RRA GetRevenueReport 取回資料 url={1}", DateTime.Now, DataUrl));

            // Cleared before the await, so the shared status never shows the previous load's
            // result while this request runs.
            GlobalDeclare.RevenueReportStatus = "";
            var Status = await this.GetRevenueReportData(DataUrl);
            GlobalDeclare.RevenueReportStatus = Status;
            // A screen left while the request ran has been disposed, so its views are left alone.
            if (Destroyed)
            {
                return;
            }

            if (GlobalDeclare.RevenueReportStatus.Equals("success"))
            {
                // A successful load always builds a new chart and replaces the frame's content.
                // WaitTimer then scrolls that chart once the axis is in place.
                View chartView = GetChatView(this);//初始化Graph  
                ContentFL.RemoveAllViews();
                ContentFL.AddView(chartView);
                WaitTimer.Start();
            }

            if (GlobalDeclare.RevenueReportStatus.Equals("done"))
            {
                // "done" means the server answered with nothing usable. The old chart is cleared
                // so it is not shown for the new period.
                ContentFL.RemoveAllViews();
                Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
            }

            if (GlobalDeclare.RevenueReportStatus.Equals("fail"))
            {
                // "fail" comes from an exception in GetRevenueReportData. The previous chart stays
                // on screen and only an alert is shown.
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this);
            }

            System.Console.WriteLine("RevenueReportActivity:" + System.GC.GetTotalMemory(true));

            this.HideDialog();

        }

        public async System.Threading.Tasks.Task<string> GetRevenueReportData(string DataUrl)
        {
            System.Console.WriteLine("RRA GetRevenueReportData 財務效益url=" + DataUrl);
            // Exactly one of three results replaces "run": "success" when the list was parsed,
            // "done" for an empty, "error" or "no" reply, and "fail" when anything threw.
            string status = "run";
            try
            {
                var webClient = new GlobalDeclare.WebClientEx();
                webClient.Timeout = 30000;
                // Headers.Add with a single "Name: value" string splits the name from the value at
                // the colon.
                webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                var getStringTask = webClient.DownloadStringTaskAsync(DataUrl);
                string result = await getStringTask;
                System.Console.WriteLine("RRA GetRevenueReportData 財務效益=" + result);
                // The single & evaluates every test and does not short-circuit. Only text other
                // than "error", "no" or empty is treated as JSON.
                if (!result.Equals("error") & !result.Equals("no") & !String.IsNullOrEmpty(result))
                {
                    // A reply that is not valid JSON throws here and is reported as "fail" by the
                    // catch below. The shared list is replaced only after a successful parse.
                    GlobalDeclare.RevenueReportItemList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<RevenueReportItemObj>>(result);
                    status = "success";
                }
                else
                {
                    status = "done";
                }
            }
            catch (Exception ex)
            {
                status = "fail";
            }

            return status;

        }

        public void CreateDialog()
        {
        }

        public void HideDialog()
        {
        }

        public static List<RevenueReportItemObj> ImportRevenueReportData()
        {
            // The three globals are reset on every call, so each chart's axis maximum, scroll
            // start and title total describe only the current data.
            GlobalDeclare.RRMaxValue = 0;
            GlobalDeclare.RRFirstValue = 0;
            GlobalDeclare.RRTotalValue = 0;
            List<RevenueReportItemObj> LainSeriesList = new List<RevenueReportItemObj>();
            if (GlobalDeclare.RevenueReportItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.RevenueReportItemList.Count; i++)
                {
                    float f = 0f;
                    // TotalPower is parsed as text. An item whose value does not parse is still
                    // charted but is left out of the total, maximum and first index. For example,
                    // 0, 0, 3, 5, 2 gives a total of 10, a maximum of 5 and a first index of 2.
                    if (float.TryParse(GlobalDeclare.RevenueReportItemList[i].TotalPower.ToString(), out f))
                    {
                        GlobalDeclare.RRTotalValue = GlobalDeclare.RRTotalValue + f;
                        // This records the index of the first positive value: RRMaxValue stays 0
                        // until one is seen. With no positive value the result stays 0.
                        if (f > 0 & GlobalDeclare.RRMaxValue == 0)
                        {
                            GlobalDeclare.RRFirstValue = i;
                        }
                        if (f > GlobalDeclare.RRMaxValue)
                        {
                            GlobalDeclare.RRMaxValue = f;
                        }
                    }
                    // Each source item is copied into a new RevenueReportItemObj. The chart binds
                    // to its LogTime and TotalPower properties by the names set in GetChatView.
                    LainSeriesList.Add(new RevenueReportItemObj(GlobalDeclare.RevenueReportItemList[i].LogTime, GlobalDeclare.RevenueReportItemList[i].TotalPower));
                }
            }
            return LainSeriesList;
        }

        public static ObservableArrayList ImportRevenueReportData_src()
        {
            // Tracks the first positive index and the maximum in the same way as
            // ImportRevenueReportData, but it leaves RRTotalValue untouched and returns Syncfusion
            // ChartDataPoint entries instead of item objects.
            GlobalDeclare.RRMaxValue = 0;
            GlobalDeclare.RRFirstValue = 0;
            ObservableArrayList LainSeriesList = new ObservableArrayList();
            if (GlobalDeclare.RevenueReportItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.RevenueReportItemList.Count; i++)
                {
                    float f = 0f;
                    if (float.TryParse(GlobalDeclare.RevenueReportItemList[i].TotalPower.ToString(), out f))
                    {
                        if (f > 0 & GlobalDeclare.RRMaxValue == 0)
                        {
                            GlobalDeclare.RRFirstValue = i;
                        }
                        if (f > GlobalDeclare.RRMaxValue)
                        {
                            GlobalDeclare.RRMaxValue = f;
                        }
                    }
                    // Convert.ToSingle turns TotalPower into the point's y value. Unlike the
                    // TryParse above, a value it cannot convert throws instead of being skipped.
                    LainSeriesList.Add(new ChartDataPoint(GlobalDeclare.RevenueReportItemList[i].LogTime, Convert.ToSingle(GlobalDeclare.RevenueReportItemList[i].TotalPower)));
                }
            }
            return LainSeriesList;
        }

        public View GetChatView(Context context)
        {
            // Every call builds a complete new chart. The field is reassigned, and the previous
            // chart leaves the screen when GetRevenueReport removes the frame's views.
            Chart = new SfChart(BaseContext);
            Chart.Title.TextSize = 15;
            Chart.Title.SetTextColor(Color.ParseColor("#ffffff"));
            Chart.SetBackgroundColor(Color.ParseColor("#00000000"));

            Chart.Legend.Visibility = Com.Syncfusion.Charts.Visibility.Visible;
            Chart.Legend.ToggleSeriesVisibility = true;

            Chart.Legend.LabelStyle.TextColor = Color.ParseColor("#ffffff");
            // Chart_Scroll only logs the current ZoomPosition, which is the value
            // WaitTimer_Elapsed sets.
            Chart.Scroll += new EventHandler<SfChart.ScrollEventArgs>(Chart_Scroll);
            Chart.VerticalScrollBarEnabled = true;

            CategoryAxis primaryAxis = new CategoryAxis();
            primaryAxis.LabelPlacement = LabelPlacement.BetweenTicks;
            Chart.PrimaryAxis = primaryAxis;
            Chart.PrimaryAxis.LineStyle.StrokeColor = Color.ParseColor("#ffffff");
            Chart.PrimaryAxis.LabelStyle.TextColor = Color.ParseColor("#ffffff");
            Chart.PrimaryAxis.LabelStyle.TextSize = 12;
            Chart.PrimaryAxis.LabelStyle.Typeface = Typeface.DefaultBold;
            Chart.PrimaryAxis.MajorGridLineStyle.StrokeColor = Color.ParseColor("#c8c8c8");
            Chart.PrimaryAxis.MajorGridLineStyle.StrokeWidth = 1;
            // Shows a window of 10 categories at a time. Longer series, such as 24 hours or a
            // 31-day month, are reached by scrolling with the pan behavior below.
            Chart.PrimaryAxis.AutoScrollingDelta = 10;

            this.columnSeries1 = new ColumnSeries();
            this.columnSeries1.StrokeColor = Color.Argb(127, 0, 102, 255);
            this.columnSeries1.Label = "營收";
            this.columnSeries1.LegendIcon = ChartLegendIcon.HorizontalLine;
            this.columnSeries1.Color = Color.ParseColor("#0066FF");
            Chart.Series.Add(this.columnSeries1);
            this.columnSeries1.TooltipEnabled = true;//Tooltip

            this.columnSeries1.AnimationEnabled = true;

            // ImportRevenueReportData runs here, before the y axis is built further down. The axis
            // maximum and the title rely on the RRMaxValue and RRTotalValue it has just set.
            this.columnSeries1.ItemsSource = RevenueReportActivity.ImportRevenueReportData();
            this.columnSeries1.XBindingPath = "LogTime";
            this.columnSeries1.YBindingPath = "TotalPower";

            ChartZoomPanBehavior Behavior = new ChartZoomPanBehavior();
            Behavior.ScrollingEnabled = true;
            // Only panning is enabled. Pinch and double-tap zoom are off, so the 10-category
            // window stays fixed while the user scrolls.
            Behavior.ZoomingEnabled = false;
            Behavior.DoubleTapEnabled = false;
            this.Chart.Behaviors.Add(Behavior);

            this.tooltipBehavior = new RevenueReportTooltipBehavior(this);
            this.tooltipBehavior.BackgroundColor = Color.Argb(255, 193, 39, 45);
            Chart.Behaviors.Add(this.tooltipBehavior);
            Chart.TooltipCreated += Chart_TooltipCreated;

            NumericalAxis yAxis = new NumericalAxis();
            yAxis.Minimum = 0;
            // Leaves 10% of headroom above the tallest column, rounded up. A maximum of 1234 gives
            // 1357.4, so the axis ends at 1358. With no positive values the maximum is 0.
            yAxis.Maximum = System.Math.Ceiling(GlobalDeclare.RRMaxValue * 1.1);
            yAxis.Title.Text = "營收(元)";
            Chart.SecondaryAxis = yAxis;
            Chart.SecondaryAxis.Title.TextColor = Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.Title.Typeface = Typeface.DefaultFromStyle(TypefaceStyle.Bold);
            Chart.SecondaryAxis.LineStyle.StrokeColor = Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.LabelStyle.TextColor = Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.LabelStyle.TextSize = 12;
            Chart.SecondaryAxis.LabelStyle.Typeface = Typeface.DefaultBold;
            Chart.SecondaryAxis.MajorGridLineStyle.StrokeColor = Color.ParseColor("#c8c8c8");
            Chart.SecondaryAxis.MajorGridLineStyle.StrokeWidth = 1;
            // The "#,0" format groups thousands and rounds to a whole number, so 12345.6 appears
            // as 12,346.
            Chart.Title.Text = "財務效益 (" + GlobalDeclare.RRTotalValue.ToString("#,0") + " 元)";//設定Graph名稱
            return Chart;
        }

        private void Chart_Scroll(object sender, SfChart.ScrollEventArgs e)
        {
            Console.WriteLine("ZoomPosition:" + Chart.PrimaryAxis.ZoomPosition);
        }

        private void Chart_AnimationEnd(object sender, Android.Views.Animations.Animation.AnimationEndEventArgs e)
        {
            Console.WriteLine("Chart_AnimationEnd:");
        }

        void _CalendarButton_Touch(object sender, View.TouchEventArgs e)
        {
            // Each toolbar button follows the same pattern: Down shows the pressed image and
            // returns, and Up restores the normal image and then acts.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _CalendarButton.SetImageResource(Resource.Drawable.CalendarIcon_p);
                return;
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _CalendarButton.SetImageResource(Resource.Drawable.CalendarIcon);
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment prev = FragmentManager.FindFragmentByTag("CalendarDialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }

                // Picking a mode in this dialog triggers a reload, and closing it updates the
                // end-date button. The dialog is expected to write the chosen mode to
                // GlobalDeclare.CalendarID.
                CalendarDialogFragment CalendarDF = CalendarDialogFragment.NewInstance(null);
                CalendarDF.CloseEvent += CalendarDF_CloseEvent;
                CalendarDF.SelectdValueChanged += CalendarDF_SelectdValueChanged;
                CalendarDF.Show(ft, "CalendarDialog");
            }
        }

        void CalendarDF_CloseEvent(object sender, EventArgs e)
        {
            // Runs when the calendar dialog closes. The end-date button is shown only for range
            // mode "3".
            if (GlobalDeclare.CalendarID.Equals("3"))
            {
                _EDButton.Visibility = Android.Views.ViewStates.Visible;
            }
            else
            {
                _EDButton.Visibility = Android.Views.ViewStates.Invisible;
            }
        }

        void CalendarDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetRevenueReport();
        }

        void _ExpressButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon_p);
                return;
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon);
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment prev = FragmentManager.FindFragmentByTag("ExpressDialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }

                ExpressDialogFragment ExDF = ExpressDialogFragment.NewInstance(null);
                ExDF.CloseEvent += ExDF_CloseEvent;
                ExDF.SelectdValueChanged += ExDF_SelectdValueChanged;
                ExDF.Show(ft, "ExpressDialog");
            }
        }

        void ExDF_CloseEvent(object sender, EventArgs e)
        {

        }

        void ExDF_SelectdValueChanged(object sender, EventArgs e)
        {
            Intent intent;
            // Opens the screen picked in the report dialog and then always finishes this one.
            // Choosing "3" opens a new RevenueReportActivity, and an ID outside 1 to 6 just closes
            // this screen.
            switch (GlobalDeclare.ExpressID)
            {
                case "1":
                    intent = new Intent(this, typeof(EnergyReportActivity));
                    StartActivity(intent);
                    break;
                case "2":
                    intent = new Intent(this, typeof(InverterReportActivity));
                    StartActivity(intent);
                    break;
                case "3":
                    intent = new Intent(this, typeof(RevenueReportActivity));
                    StartActivity(intent);
                    break;
                case "4":
                    intent = new Intent(this, typeof(YearCompareReportActivity));
                    StartActivity(intent);
                    break;
                case "5":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    break;
                case "6":
                    intent = new Intent(this, typeof(PowerStationEventLogActivity));
                    StartActivity(intent);
                    break;

            }
            Finish();
        }


        void _MainButton1_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon_p);
                return;
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon);
                try
                {
                    // Any exception from disposing the fragment manager is ignored, so Finish
                    // always runs.
                    FragmentManager.Dispose();
                }
                catch (Exception ex) { }
                Finish();
            }
        }

        void _MainButton2_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon_p);
                return;
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon);
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment prev = FragmentManager.FindFragmentByTag("PSGDialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }

                // A station selection reloads the report. Closing the dialog unlocks the
                // orientation again through PSGDF_CloseEvent.
                PSGDialogFragment PSGDF = PSGDialogFragment.NewInstance(null);
                PSGDF.CloseEvent += PSGDF_CloseEvent;
                PSGDF.SelectdValueChanged += PSGDF_SelectdValueChanged;
                PSGDF.Show(ft, "PSGDialog");

                //設定螢幕為直向並且關閉方向感應
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        void PSGDF_CloseEvent(object sender, EventArgs e)
        {
            // Unspecified hands the orientation back to the system after the portrait lock set
            // when the dialog opened.
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        void PSGDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetRevenueReport();
        }

        void _MainButton3_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon_p);
                return;
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon);
                FragmentTransaction ft = FragmentManager.BeginTransaction();
                Android.App.Fragment prev = FragmentManager.FindFragmentByTag("PSADialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }

                // Uses the same pattern as _MainButton2: portrait is locked while this dialog is
                // open, a selection reloads the report, and closing restores free rotation.
                PSADialogFragment PSADF = PSADialogFragment.NewInstance(null);
                PSADF.CloseEvent += PSADF_CloseEvent;
                PSADF.SelectdValueChanged += PSADF_SelectdValueChanged;
                PSADF.Show(ft, "PSADialog");

                //設定螢幕為直向並且關閉方向感應
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        void PSADF_CloseEvent(object sender, EventArgs e)
        {
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        void PSADF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetRevenueReport();
        }

        void _MainButton4_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon_p);
                return;
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon);
                this.ConfirmLogOutAlert();

            }
        }

        public void ConfirmLogOutAlert()
        {
            // The positive slot carries the "Cancel" label and the negative slot carries "OK". The
            // handlers below are matched to those labels, not to the slots.
            AlertDialog.Builder builder = new AlertDialog.Builder(this);
            builder.SetTitle("系統登出");
            builder.SetMessage("確定登出?");
            builder.SetPositiveButton("Cancel", (a, v) => { });
            builder.SetNegativeButton("OK", (a, v) => { });
            AlertDialog ConfirmDialog = builder.Create();
            ConfirmDialog.Show();
            // AlertDialog.GetButton returns the buttons only after Show. The Click handlers are
            // therefore attached after the dialog is shown, and each handler dismisses the dialog
            // itself.
            Button ConfirmCancelButton = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
            Button ConfirmOKButton = ConfirmDialog.GetButton((int)DialogButtonType.Negative);
            ConfirmOKButton.Click += (sender, args) =>
            {
                ConfirmDialog.Dismiss();
                // Logging out opens LoginActivity before this screen finishes. Any error from
                // disposing the fragment manager is swallowed so that Finish still runs.
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                try
                {
                    FragmentManager.Dispose();
                }
                catch (Exception ex) { }
                Finish();

            };

            ConfirmCancelButton.Click += (sender, args) =>
            {
                ConfirmDialog.Dismiss();
            };
        }
    }
}
