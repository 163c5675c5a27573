/*
 * Shows a column chart of output per inverter for the current power station, and reloads it
 * whenever the date, calendar mode or station changes. OnCreate wires the buttons and calls
 * InitLayout, which sizes the content area for the orientation and starts a one-shot 500 ms timer.
 * That timer's tick, run on the UI thread, shows the content area and calls GetInverterReport.
 * GetInverterReport builds a query URL from shared GlobalDeclare settings and the date buttons'
 * text, awaits GetInverterReportData, and then has GetChatView build a new chart fed by
 * ImportInverterReportData. A second one-shot timer then resets the category scroll position and
 * adds a dashed average line.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Com.Syncfusion.Charts;
using Android.Webkit;

namespace DalriNo
{
    /// <summary>
    /// Because orientation and screen size are listed as handled changes, a rotation does not
    /// recreate the activity. OnConfigurationChanged runs instead, and it reruns InitLayout.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class InverterReportActivity : Activity
    {
        /// <summary>
        /// The root layout is stretched to full size on each redraw. The bottom bar is shown in
        /// portrait and removed from layout in landscape.
        /// </summary>
        LinearLayout _RootLinearLayout, _BottomBar;
        /// <summary>
        /// Holds the chart view. It is hidden by InitLayout and shown again by CustomRedrawed, so
        /// stale content is not visible while the layout changes.
        /// </summary>
        FrameLayout ContentFL;
        TextView _DescriptionTextView;
        /// <summary>
        /// Its text, always in yyyy-MM-dd form, is the date source that GetInverterReport slices
        /// for the query parameter.
        /// </summary>
        Button _SDButton;
        /// <summary>
        /// Second date, read only in calendar mode "3", where the query sends both dates joined by
        /// "@". It is visible only in that mode.
        /// </summary>
        Button _EDButton;
        ImageButton _MainButton1;
        ImageButton _MainButton2;
        ImageButton _MainButton3;
        ImageButton _MainButton4;

        ImageButton _CalendarButton;
        ImageButton _ExpressButton;

        /// <summary>
        /// A new chart is built on each successful load, and the field always points at the latest
        /// one. WaitTimer_Elapsed reads it.
        /// </summary>
        SfChart Chart;
        ColumnSeries columnSeries1;
        NumericalAxis numericalaxis;
        /// <summary>
        /// Replaced on every WaitTimer tick when the average is positive. It draws a red dashed
        /// line at GlobalDeclare.IRAVGPower.
        /// </summary>
        CustomBehavior DashedLine;
        InverterReportTooltipBehavior tooltipBehavior;
        // Dialog
        ProgressDialog LoadingDialog;

        /// <summary>
        /// Both timers are used as one-shot delays: each handler stops its timer first. Their
        /// Elapsed events fire off the UI thread, so the handlers marshal work with RunOnUiThread.
        /// </summary>
        System.Timers.Timer MainTimer, WaitTimer;
        /// <summary>
        /// Set in OnDestroy. GetInverterReport checks it after its await, so a request that
        /// finishes late does not touch a disposed screen.
        /// </summary>
        bool Destroyed;

        /// <summary>
        /// onCreate
        /// </summary>
        /// <param name="savedInstanceState">Bundle.</param>
        protected override void OnCreate(Bundle savedInstanceState)
        {

            // Status bar colouring exists only from API 21. The translucent flag is cleared and
            // system bar drawing is enabled so that SetStatusBarColor has a visible effect.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                var window = Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
            }

            // The 500 ms delay gives the layout time to settle before CustomRedrawed reads and
            // redraws views.
            this.MainTimer = new System.Timers.Timer();
            this.MainTimer.Interval = 500;
            this.MainTimer.Elapsed += MainTimer_Elapsed;

            // Started only after a successful load. After one second the chart can be scrolled
            // back to the start and get its average line.
            this.WaitTimer = new System.Timers.Timer();
            this.WaitTimer.Interval = 1000;
            this.WaitTimer.Elapsed += WaitTimer_Elapsed;

            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.InverterReportLayout);
            GlobalDeclare.ExpressID = "2";// 因為起始進入點：最近裝置發電需求報表

            // Create your application here
            this._RootLinearLayout = (LinearLayout)FindViewById(Resource.Id.InverterReportLayout_RootLinearLayout);
            this._DescriptionTextView = (TextView)FindViewById(Resource.Id.InverterReportLayout_DescriptionTextView);
            this._BottomBar = (LinearLayout)FindViewById(Resource.Id.InverterReportLayout_BottomBar);
            this.ContentFL = (FrameLayout)FindViewById(Resource.Id.InverterReportLayout_ContentFrameLayout);

            // SD Button
            _SDButton = (Button)FindViewById(Resource.Id.InverterReportLayout_SDButton);
            _SDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            // The picker fragment is tagged "SDDialog", and any fragment left under that tag is
            // removed in the same transaction, so at most one picker is open. The chosen date is
            // written back in the same format and the report is reloaded right away.
            _SDButton.Click += (sender, e) =>
            {
                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("SDDialog");
                if (prev != null)
                {
                    transaction.Remove(prev);
                }

                // Create and show the dialog.
                DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _SDButton.Text = time.ToString("yyyy-MM-dd");

                    GetInverterReport();
                });

                frag.Show(transaction, "SDDialog");
            };

            // ED Button
            _EDButton = (Button)FindViewById(Resource.Id.InverterReportLayout_EDButton);
            // The second date button keeps its space when hidden, because Invisible rather than
            // Gone is used, so the layout does not shift when the calendar mode changes.
            if (GlobalDeclare.CalendarID.Equals("3"))// Calendar,date:0,month:1,year:2,range:3
            {
                _EDButton.Visibility = ViewStates.Visible;
            }
            else
            {
                _EDButton.Visibility = ViewStates.Invisible;
            }
            _EDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            // This works like the first date button's handler but uses the "EDDialog" tag. The
            // chosen date is used only by the range query.
            _EDButton.Click += (sender, e) =>
            {
                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("EDDialog");
                if (prev != null)
                {
                    transaction.Remove(prev);
                }

                // Create and show the dialog.
                DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _EDButton.Text = time.ToString("yyyy-MM-dd");

                    GetInverterReport();
                });

                frag.Show(transaction, "EDDialog");
            };

            _MainButton1 = FindViewById<ImageButton>(Resource.Id.InverterReportLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;
            _MainButton2 = FindViewById<ImageButton>(Resource.Id.InverterReportLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;
            _MainButton3 = FindViewById<ImageButton>(Resource.Id.InverterReportLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;
            _MainButton4 = FindViewById<ImageButton>(Resource.Id.InverterReportLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;

            _CalendarButton = FindViewById<ImageButton>(Resource.Id.InverterReportLayout_CalendarButton);
            _CalendarButton.Touch += _CalendarButton_Touch;
            _ExpressButton = FindViewById<ImageButton>(Resource.Id.InverterReportLayout_ExpressButton);
            _ExpressButton.Touch += _ExpressButton_Touch;

            // InitLayout starts MainTimer, so the first data load happens about 500 ms after
            // creation, not inside OnCreate.
            this.InitLayout();
            System.Console.WriteLine("InverterReportActivity:" + System.GC.GetTotalMemory(true));
        }

        /// <summary>
        /// View sizes are zero until layout has run. Gaining window focus is a point where both
        /// buttons have real widths and heights for the background bitmap to be scaled to.
        /// </summary>
        public override void OnWindowFocusChanged(bool hasFocus)
        {
            if (hasFocus)
            {
                SclaeBackground(_SDButton);
                SclaeBackground(_EDButton);
            }
        }

        /// <summary>
        /// Decodes the drawable resource on every call and stretches it to exactly the button's
        /// current pixel size. For a button 300 by 90 px, the bitmap becomes 300 by 90 px whatever
        /// its original size.
        /// </summary>
        private void SclaeBackground(Button Tgt)
        {
            var btn_bg = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Sbutton);
            var btn_background = Bitmap.CreateScaledBitmap(btn_bg, Tgt.Width, Tgt.Height, true);
            Tgt.SetBackgroundDrawable(new BitmapDrawable(btn_background));
        }

        /// <summary>
        /// Runs each time the chart creates a tooltip and reapplies margins and colours to the
        /// shared tooltip behaviour. The transparent text colour keeps the built-in label text from
        /// showing on the red background.
        /// </summary>
        void Chart_TooltipCreated(object sender, SfChart.TooltipCreatedEventArgs e)
        {
            tooltipBehavior.MarginLeft = 50;
            tooltipBehavior.MarginTop = 25;
            tooltipBehavior.MarginRight = 50;
            tooltipBehavior.MarginBottom = 20;
            tooltipBehavior.BackgroundColor = Color.Argb(255, 193, 39, 45);
            tooltipBehavior.TextColor = Color.Transparent;
            tooltipBehavior.StrokeWidth = 1;
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Every touch anywhere in the window is recorded globally before normal dispatch. OnResume
        /// uses this time for its idle check.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            GlobalDeclare.LastActTime = System.DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Idle time is measured from the last recorded touch. For example, if the last touch
            // was 150 s ago, 150 > 120 opens the login screen and finishes this one. A gap of
            // exactly 120 s does not.
            var ts = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (ts.TotalSeconds > 120)
            {
                Intent intent = new Intent(this, typeof(LoginActivity));
                this.StartActivity(intent);
                this.Finish();
            }
        }

        protected override void OnDestroy()
        {
            // The flag is set after the base call and before Dispose. Any GetInverterReport still
            // awaiting its request sees it when it resumes.
            base.OnDestroy();
            Destroyed = true;
            this.Dispose();
            System.GC.Collect();
        }

        /// <summary>
        /// getData
        /// </summary>
        /// <returns>tooltip data.</returns>
        public List<DataPoint> GetTooltipData()
        {
            List<DataPoint> dataPoints = new List<DataPoint>();

            return dataPoints;
        }

        /// <summary>
        /// Runs one second after a successful load. It stops itself first so that it fires only
        /// once per start.
        /// </summary>
        void WaitTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            WaitTimer.Stop();
            RunOnUiThread(() =>
            {
                // Scrolls the category axis back to its first position. The axis shows a window of
                // 10 categories, so this starts at the first inverters.
                this.Chart.PrimaryAxis.ZoomPosition = 0;

                // The average comes from the last ImportInverterReportData run. With no rows it
                // stays 0, and no dashed line is added.
                if (GlobalDeclare.IRAVGPower > 0)
                {
                    DashedLine = new CustomBehavior();
                    DashedLine.AveragePoint = GlobalDeclare.IRAVGPower;
                    DashedLine.StrokeWidth = 2f;
                    DashedLine.DashArray = new float[] { 10, 5 };
                    DashedLine.Color = Color.Red;

                    //add custom behavior
                    this.Chart.Behaviors.Add(DashedLine);

                }
            });
        }

        /// <summary>
        /// Reached instead of recreation because of the declared ConfigChanges. Rerunning
        /// InitLayout resizes the content for the new orientation and, through MainTimer, reloads
        /// the report.
        /// </summary>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            this.InitLayout();
        }

        private void InitLayout()
        {
            // Hidden here and made visible in CustomRedrawed after the delayed relayout.
            ContentFL.Visibility = ViewStates.Invisible;

            // Rotation 0 or 180 is treated as portrait: a 100 dp bottom margin leaves room for the
            // visible bottom bar. Rotation 90 or 270 uses 30 dp, and the bar is set to Gone.
            SurfaceOrientation r = this.WindowManager.DefaultDisplay.Rotation;
            if (r == SurfaceOrientation.Rotation0 || r == SurfaceOrientation.Rotation180)
            {
                RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                layoutParams.BottomMargin = dp2px(100);
                ContentFL.LayoutParameters = layoutParams;
                _BottomBar.Visibility = ViewStates.Visible;
            }
            else
            {
                RelativeLayout.LayoutParams layoutParams = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                layoutParams.BottomMargin = dp2px(30);
                ContentFL.LayoutParameters = layoutParams;
                _BottomBar.Visibility = ViewStates.Gone;
            }

            System.Console.WriteLine("PowerStationEventLogActivity:" + System.GC.GetTotalMemory(true));

            this.MainTimer.Start();
        }

        /// <summary>
        /// Converts density-independent pixels to pixels with the display density, and the int cast
        /// drops the fraction. At density 2.0, dp2px(100) gives 200. At density 1.5, dp2px(30)
        /// gives 45.
        /// </summary>
        public int dp2px(int DpValue)
        {
            int PxValue = (int)
                Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, DpValue, this.Resources.DisplayMetrics);
            return PxValue;
        }

        /// <summary>
        /// Runs once per InitLayout. The redraw goes onto the UI thread because the timer callback
        /// runs on a pool thread.
        /// </summary>
        void MainTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MainTimer.Stop();
            RunOnUiThread(() =>
            {
                CustomRedrawed();
            });
        }

        /// <summary>
        /// Resets the root layout to fill its parent, shows the content area, and then starts the
        /// data load. Every automatic load after creation or rotation goes through here.
        /// </summary>
        private void CustomRedrawed()
        {
            _RootLinearLayout.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.LayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.RequestLayout();

            ContentFL.Visibility = ViewStates.Visible;
            ContentFL.Invalidate();

            System.Console.WriteLine("InverterReportActivity:" + System.GC.GetTotalMemory(true));

            this.GetInverterReport();
        }

        /// <summary>
        /// An async void method, so callers do not wait for it: date picks, calendar and station
        /// dialog selections, and the redraw can each start overlapping loads. Each load writes the
        /// shared status and item list, and the last one to finish decides what is shown.
        /// </summary>
        public async void GetInverterReport()
        {
            this.CreateDialog();

            // When no station has been chosen yet and a station list exists, the first list entry
            // becomes the current station, with both its ID and its name.
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentPowerStationID) && GlobalDeclare.PowerStationListItemList != null && GlobalDeclare.PowerStationListItemList.Count > 0)
            {
                GlobalDeclare.CurrentPowerStationID = GlobalDeclare.PowerStationListItemList[0].UniqueID.ToString();
                GlobalDeclare.CurrentPowerStationName = GlobalDeclare.PowerStationListItemList[0].PowerStationName;
            }

            _DescriptionTextView.Text = GlobalDeclare.CurrentPowerStationName;

            // The query always carries the station ID and the calendar mode. The switch appends
            // the date part. Any mode other than "0" to "3" sends no date parameter.
            string DataUrl = GlobalDeclare.RootUrl + "InverterReport.ashx?psid=" + GlobalDeclare.CurrentPowerStationID + "&type=" + GlobalDeclare.CalendarID;
            switch (GlobalDeclare.CalendarID)
            {
                case "0"://"0","Date":DataUrl + "&para=" + _SDButton.Text[0:10])
                    // Date text is always yyyy-MM-dd, so taking 10, 7 or 4 characters gives the
                    // full date, yyyy-MM or yyyy. For range mode the two full dates are joined
                    // with "@".
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 10);
                    break;
                case "1"://"1","Month":DataUrl + "&para=" + _SDButton.Text[0:7])
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 7);
                    break;
                case "2"://"2","Year":DataUrl + "&para=" + _SDButton.Text[0:4])
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 4);
                    break;
                case "3"://"3","Range":DataUrl + "&para=" + _SDButton.Text[0:10] + "@" + _EDButton.Text[0:10])
                    DataUrl = DataUrl + "&para=" + _SDButton.Text.Substring(0, 10) + "@" + _EDButton.Text.Substring(0, 10);
                    break;
            }

            System.Console.WriteLine(string.Format("{0} IRA GetInverterReport 取回資料 url={1}", System.DateTime.Now.ToString(), DataUrl));

            // Cleared before the await so that the shared status does not show an earlier result
            // while this request is running.
            GlobalDeclare.InverterReportStatus = "";
            var Status = await GetInverterReportData(DataUrl);
            GlobalDeclare.InverterReportStatus = Status;
            // A screen left while the request ran has been disposed, so its views are left alone.
            if (Destroyed)
            {
                return;
            }

            // Each status has its own branch. Success swaps in a new chart and starts WaitTimer,
            // "done" clears the chart and shows a short toast, and "fail" shows an alert.
            if (GlobalDeclare.InverterReportStatus.Equals("success"))
            {
                // GetChatView
                View ViewChart = GetChatView(this);
                this.ContentFL.RemoveAllViews();
                this.ContentFL.AddView(ViewChart);

                this.WaitTimer.Start();
            }

            if (GlobalDeclare.InverterReportStatus.Equals("done"))
            {
                this.ContentFL.RemoveAllViews();
                global::Android.Widget.Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
            }

            if (GlobalDeclare.InverterReportStatus.Equals("fail"))
            {
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this);
            }

            System.Console.WriteLine("InverterReportActivity:" + System.GC.GetTotalMemory(true));
            this.HideDialog();
        }

        /// <summary>
        /// get各組發電效益 data from server
        /// </summary>
        public async Task<String> GetInverterReportData(String DataUrl)
        {
            // The initial value is overwritten on every path: the try sets "success" or "done",
            // and any exception, including network errors, timeouts and JSON errors, sets "fail".
            string retRes = "run";

            try
            {
                using GlobalDeclare.WebClientEx webClient = new GlobalDeclare.WebClientEx();
                webClient.Timeout = 30000;
                webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                Task<string> HttpTask = webClient.DownloadStringTaskAsync(DataUrl);
                string value = await HttpTask;
                System.Console.WriteLine("IRA GetInverterReportData 各組發電效益=" + value);

                // A response of "error", "no" or an empty string means there are no rows, and
                // gives "done". Any other body is parsed as a JSON list of report items into the
                // shared list, and GetChatView later reads that list.
                if (!value.Equals("error") & !value.Equals("no") & !string.IsNullOrEmpty(value))
                {
                    GlobalDeclare.InverterReportItemList = Newtonsoft.Json.JsonConvert.DeserializeObject<List<InverterReportItemObj>>(value);
                    retRes = "success";
                }
                else
                {
                    retRes = "done";
                }
            }
            catch (Exception)
            {
                retRes = "fail";
            }

            return retRes;
        }


        public void CreateDialog()
        {
        }

        public void HideDialog()
        {
        }

        /// <summary>
        /// Resets the shared totals, then in one pass adds each row's output to the total, tracks
        /// the largest output, and copies the ID and output into a new list. For outputs 47, 28 and
        /// 9, the total is 84, the maximum 47 and the average 84 / 3 = 28. With no rows all three
        /// stay 0.
        /// </summary>
        public static List<InverterReportItemObj> ImportInverterReportData()
        {
            GlobalDeclare.IRTotalPower = 0;
            GlobalDeclare.IRAVGPower = 0;
            GlobalDeclare.IRMaxValue = 0;
            List<InverterReportItemObj> ChartData = new List<InverterReportItemObj>();

            if (GlobalDeclare.InverterReportItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.InverterReportItemList.Count; i++)
                {
                    GlobalDeclare.IRTotalPower = GlobalDeclare.IRTotalPower + GlobalDeclare.InverterReportItemList[i].OutPutCount;

                    if (GlobalDeclare.InverterReportItemList[i].OutPutCount > GlobalDeclare.IRMaxValue)
                    {
                        GlobalDeclare.IRMaxValue = GlobalDeclare.InverterReportItemList[i].OutPutCount;
                    }

                    ChartData.Add(new InverterReportItemObj(GlobalDeclare.InverterReportItemList[i].InverterID, GlobalDeclare.InverterReportItemList[i].OutPutCount));
                }

                GlobalDeclare.IRAVGPower = GlobalDeclare.IRTotalPower / GlobalDeclare.InverterReportItemList.Count;
            }

            return ChartData;
        }

        /// <summary>
        /// Computes the same totals as ImportInverterReportData, but returns Syncfusion data points
        /// with each output converted to a float.
        /// </summary>
        public static Com.Syncfusion.Charts.ObservableArrayList ImportInverterReportData_src()
        {
            // syncfusion
            GlobalDeclare.IRTotalPower = 0;
            GlobalDeclare.IRAVGPower = 0;
            GlobalDeclare.IRMaxValue = 0;
            Com.Syncfusion.Charts.ObservableArrayList ChartData = new Com.Syncfusion.Charts.ObservableArrayList();

            if (GlobalDeclare.InverterReportItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.InverterReportItemList.Count; i++)
                {
                    GlobalDeclare.IRTotalPower = GlobalDeclare.IRTotalPower + GlobalDeclare.InverterReportItemList[i].OutPutCount;

                    if (GlobalDeclare.InverterReportItemList[i].OutPutCount > GlobalDeclare.IRMaxValue)
                    {
                        GlobalDeclare.IRMaxValue = GlobalDeclare.InverterReportItemList[i].OutPutCount;
                    }

                    ChartData.Add(new Com.Syncfusion.Charts.ChartDataPoint(GlobalDeclare.InverterReportItemList[i].InverterID, System.Convert.ToSingle(GlobalDeclare.InverterReportItemList[i].OutPutCount)));
                }

                GlobalDeclare.IRAVGPower = GlobalDeclare.IRTotalPower / GlobalDeclare.InverterReportItemList.Count;
            }

            return ChartData;
        }

        /// <summary>
        /// Returns two fixed points, each with a null x value and a y value of 10.
        /// </summary>
        public static Com.Syncfusion.Charts.ObservableArrayList ImportInverterReportData2()
        {
            // syncfusion
            Com.Syncfusion.Charts.ObservableArrayList ChartData = new Com.Syncfusion.Charts.ObservableArrayList();
            ChartData.Add(new Com.Syncfusion.Charts.ChartDataPoint((Java.Lang.Object)null, 10));
            ChartData.Add(new Com.Syncfusion.Charts.ChartDataPoint((Java.Lang.Object)null, 10));

            return ChartData;
        }

        /// <summary>
        /// Builds a new chart on each call. The series must be filled by ImportInverterReportData
        /// before the value axis is configured, because the axis maximum and the title read the
        /// totals that the import sets.
        /// </summary>
        public View GetChatView(Context context)
        {
            this.Chart = new SfChart(BaseContext);
            Chart.Title.TextSize = 15;
            Chart.Title.SetTextColor(Color.ParseColor("#ffffff"));
            this.Chart.SetBackgroundColor(Color.ParseColor("#00000000"));

            // Legend
            this.Chart.Legend.Visibility = Visibility.Visible;
            this.Chart.Legend.ToggleSeriesVisibility = true;
            this.Chart.Legend.LabelStyle.TextColor = Color.ParseColor("#ffffff");

            this.Chart.VerticalScrollBarEnabled = true;

            CategoryAxis categoryaxis = new CategoryAxis();
            categoryaxis.LabelPlacement = LabelPlacement.BetweenTicks;

            //Assign PrimaryAxis and SecondaryAxis to column chart
            this.Chart.PrimaryAxis = categoryaxis;
            this.Chart.PrimaryAxis.LineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#ffffff");
            this.Chart.PrimaryAxis.LabelStyle.TextColor = Android.Graphics.Color.ParseColor("#ffffff");
            this.Chart.PrimaryAxis.LabelStyle.TextSize = 12;
            this.Chart.PrimaryAxis.LabelStyle.Typeface = Android.Graphics.Typeface.DefaultBold;
            this.Chart.PrimaryAxis.MajorGridLineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#c8c8c8");
            this.Chart.PrimaryAxis.MajorGridLineStyle.StrokeWidth = 1;

            // Limits the visible category range to 10 inverters. The pan behaviour added below
            // lets the user scroll through the rest.
            this.Chart.PrimaryAxis.AutoScrollingDelta = 10;

            // ////////////////////////////////////////////// ColumnSeries /////////////////////////////////////////////////////
            columnSeries1 = new ColumnSeries();
            columnSeries1.StrokeColor = Android.Graphics.Color.Argb(127, 0, 102, 255);
            columnSeries1.Label = "Inverter";
            columnSeries1.LegendIcon = ChartLegendIcon.SeriesType;
            columnSeries1.Color = Android.Graphics.Color.ParseColor("#0066FF");

            this.Chart.Series.Add(columnSeries1);

            columnSeries1.TooltipEnabled = true;
            columnSeries1.EnableAnimation = true;
            // ItemsSource
            columnSeries1.ItemsSource = ImportInverterReportData();

            // The binding paths name properties of InverterReportItemObj, the item type that
            // ImportInverterReportData returns.
            columnSeries1.XBindingPath = "InverterID";
            columnSeries1.YBindingPath = "OutPutCount";

            // Scrolling
            ChartZoomPanBehavior zoomPanBehavior = new ChartZoomPanBehavior();
            zoomPanBehavior.ScrollingEnabled = true;
            zoomPanBehavior.ZoomingEnabled = false;
            zoomPanBehavior.DoubleTapEnabled = false;
            this.Chart.Behaviors.Add(zoomPanBehavior);

            tooltipBehavior = new InverterReportTooltipBehavior(this);
            tooltipBehavior.BackgroundColor = Color.Argb(255, 193, 39, 45);
            this.Chart.Behaviors.Add(tooltipBehavior);
            this.Chart.TooltipCreated += Chart_TooltipCreated;


            // SecondaryAxis
            NumericalAxis numericalAxis = new NumericalAxis();
            numericalAxis.Minimum = 0;
            // Leaves 10% headroom above the tallest column, rounded up. For example, a maximum of
            // 47 gives Ceiling(51.7) = 52. With no data the axis runs from 0 to 0.
            numericalAxis.Maximum = Math.Ceiling(GlobalDeclare.IRMaxValue * 1.1);

            numericalAxis.Title.Text = "Inverter(kWh)";
            this.Chart.SecondaryAxis = numericalAxis;
            this.Chart.SecondaryAxis.Title.TextColor = Android.Graphics.Color.ParseColor("#ffffff");
            this.Chart.SecondaryAxis.Title.Typeface = Android.Graphics.Typeface.DefaultFromStyle(Android.Graphics.TypefaceStyle.Bold);
            this.Chart.SecondaryAxis.LineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#ffffff");
            this.Chart.SecondaryAxis.LabelStyle.TextColor = Android.Graphics.Color.ParseColor("#ffffff");
            this.Chart.SecondaryAxis.LabelStyle.TextSize = 12;
            this.Chart.SecondaryAxis.LabelStyle.Typeface = Android.Graphics.Typeface.DefaultBold;
            this.Chart.SecondaryAxis.MajorGridLineStyle.StrokeColor = Android.Graphics.Color.ParseColor("#c8c8c8");
            this.Chart.SecondaryAxis.MajorGridLineStyle.StrokeWidth = 1;

            // Both branches build the same title. The total is passed through kWhUnitExchange, and
            // the first two entries of the returned array are joined with a space inside the
            // parentheses.
            string Title = "";
            if (GlobalDeclare.IRAVGPower > 0)
            {
                // 單位換算
                string[] TotalPower = GlobalDeclare.kWhUnitExchange(GlobalDeclare.IRTotalPower.ToString());

                Title = "各組發電效益 (" + TotalPower[0] + " " + TotalPower[1] + ")";
            }
            else
            {
                // 單位換算
                string[] TotalPower = GlobalDeclare.kWhUnitExchange(GlobalDeclare.IRTotalPower.ToString());
                Title = "各組發電效益 (" + TotalPower[0] + " " + TotalPower[1] + ")";
            }

            this.Chart.Title.Text = Title;

            return Chart;
        }

        /// <summary>
        /// A press shows the pressed icon, and the release restores it and opens the calendar
        /// dialog under the "CalendarDialog" tag, removing any earlier one. The Move and Cancel
        /// actions change nothing.
        /// </summary>
        private void _CalendarButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _CalendarButton.SetImageResource(Resource.Drawable.CalendarIcon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _CalendarButton.SetImageResource(Resource.Drawable.CalendarIcon);
                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("CalendarDialog");
                if (prev != null)
                {
                    transaction.Remove(prev);
                }

                // Create and show the dialog.
                CalendarDialogFragment CalendarDF = CalendarDialogFragment.NewInstance(null);
                CalendarDF.CloseEvent += CalendarDF_CloseEvent;
                CalendarDF.SelectdValueChanged += CalendarDF_SelectdValueChanged;
                CalendarDF.Show(transaction, "CalendarDialog");
            }
        }

        /// <summary>
        /// After the calendar dialog closes, the second date button's visibility follows the shared
        /// calendar mode, so switching to or from range mode shows or hides it.
        /// </summary>
        private void CalendarDF_CloseEvent(Object sender, EventArgs e)
        {
            if (GlobalDeclare.CalendarID.Equals("3"))// Calendar,date:0,month:1,year:2,range:3
            {
                _EDButton.Visibility = ViewStates.Visible;
            }
            else
            {
                _EDButton.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// A new calendar selection reloads the report, and the URL then uses the updated mode.
        /// </summary>
        private void CalendarDF_SelectdValueChanged(Object sender, EventArgs e)
        {
            this.GetInverterReport();
        }

        private void _ExpressButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon);
                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("ExpressDialog");
                if (prev != null)
                {
                    transaction.Remove(prev);
                }

                // Create and show the dialog.
                ExpressDialogFragment ExDF = ExpressDialogFragment.NewInstance(null);
                ExDF.CloseEvent += ExDF_CloseEvent;
                ExDF.SelectdValueChanged += ExDF_SelectdValueChanged;
                ExDF.Show(transaction, "ExpressDialog");
            }
        }

        private void ExDF_CloseEvent(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the report screen that matches the shared selection and then finishes this one.
        /// Selection "2" opens a fresh instance of this activity. An unmatched value only finishes
        /// this screen.
        /// </summary>
        private void ExDF_SelectdValueChanged(Object sender, EventArgs e)
        {
            switch (GlobalDeclare.ExpressID)
            {
                case "1":// 下拉選單值對應
                    Intent intent1 = new Intent(this, typeof(EnergyReportActivity));
                    this.StartActivity(intent1);
                    break;
                case "2":// 下拉選單值對應
                    Intent intent2 = new Intent(this, typeof(InverterReportActivity));
                    this.StartActivity(intent2);
                    break;
                case "3":// 下拉選單值對應
                    Intent intent3 = new Intent(this, typeof(RevenueReportActivity));
                    this.StartActivity(intent3);
                    break;
                case "4":// 下拉選單值對應
                    Intent intent4 = new Intent(this, typeof(YearCompareReportActivity));
                    this.StartActivity(intent4);
                    break;
                case "5":// 下拉選單值對應
                    Intent intent5 = new Intent(this, typeof(RealTimeDataActivity));
                    this.StartActivity(intent5);
                    break;
                case "6":// 下拉選單值對應
                    Intent intent6 = new Intent(this, typeof(PowerStationEventLogActivity));
                    this.StartActivity(intent6);
                    break;
            }
            this.Finish();
        }

        /// <summary>
        /// On release, the FragmentManager wrapper is disposed, with any exception ignored, and
        /// this screen is finished.
        /// </summary>
        private void _MainButton1_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon);

                try
                {
                    FragmentManager.Dispose();
                }
                catch (System.Exception)
                {

                }

                this.Finish();
            }
        }

        /// <summary>
        /// Opens the "PSGDialog" station dialog and locks the screen to portrait. The lock lasts
        /// until the dialog's close event sets the orientation back to Unspecified.
        /// </summary>
        private void _MainButton2_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon);

                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("PSGDialog");
                if (prev != null)
                {
                    transaction.Remove(prev);
                }

                // Create and show the dialog.
                PSGDialogFragment PSGDF = PSGDialogFragment.NewInstance(null);
                PSGDF.CloseEvent += PSGDF_CloseEvent;
                PSGDF.SelectdValueChanged += PSGDF_SelectdValueChanged;
                PSGDF.Show(transaction, "PSGDialog");

                // 下拉畫面時要強制為直式畫面顯示
                this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSGDF_CloseEvent(Object sender, EventArgs e)
        {
            // 回復畫面顯示
            this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        /// <summary>
        /// A station chosen in the dialog reloads the report. GetInverterReport reads the station
        /// ID and name from GlobalDeclare.
        /// </summary>
        private void PSGDF_SelectdValueChanged(Object sender, EventArgs e)
        {
            this.GetInverterReport();
        }

        /// <summary>
        /// This works like the second main button, but with the "PSADialog" fragment, which has its
        /// own close and selection handlers.
        /// </summary>
        private void _MainButton3_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon);

                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("PSADialog");
                if (prev != null)
                {
                    transaction.Remove(prev);
                }

                // Create and show the dialog.
                PSADialogFragment PSADF = PSADialogFragment.NewInstance(null);
                PSADF.CloseEvent += PSADF_CloseEvent;
                PSADF.SelectdValueChanged += PSADF_SelectdValueChanged;
                PSADF.Show(transaction, "PSADialog");

                // 下拉畫面時要強制為直式畫面顯示
                this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSADF_CloseEvent(Object sender, EventArgs e)
        {
            // 回復畫面顯示
            this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        private void PSADF_SelectdValueChanged(Object sender, EventArgs e)
        {
            this.GetInverterReport();
        }

        /// <summary>
        /// The release asks for confirmation before logging out. The press shows only the pressed
        /// icon.
        /// </summary>
        private void _MainButton4_Touch(object sender, Android.Views.View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon);

                this.ConfirmLogOutAlert();
            }
        }

        public void ConfirmLogOutAlert()
        {
            // "Cancel" sits on the positive button and "OK" on the negative one. Null listeners
            // are passed here, and the real handlers are attached after Show.
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("系統登出");
            alert.SetMessage("確定登出?");
            alert.SetPositiveButton("Cancel", (EventHandler<DialogClickEventArgs>)null);
            alert.SetNegativeButton("OK", (EventHandler<DialogClickEventArgs>)null);

            AlertDialog ConfirmDialog = alert.Create();
            ConfirmDialog.Show();
            // GetButton returns the buttons only after the dialog is shown. Their Click handlers
            // replace the dialog's own click handling, so each handler calls Dismiss itself.
            Button CancelBtn = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
            Button OKBtn = ConfirmDialog.GetButton((int)DialogButtonType.Negative);

            // OK logs out: it opens the login screen and finishes this one.
            OKBtn.Click += (s, args) =>
            {
                ConfirmDialog.Dismiss();

                Intent intent = new Intent(this, typeof(LoginActivity));
                this.StartActivity(intent);

                try
                {
                    FragmentManager.Dispose();
                }
                catch (System.Exception)
                {

                }
                this.Finish();
            };
            // Cancel only closes the dialog.
            CancelBtn.Click += (s, args) =>
            {
                ConfirmDialog.Dismiss();
            };
        }
    }

}
