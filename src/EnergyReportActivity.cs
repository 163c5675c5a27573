/*
 * Shows a power station's energy report as a chart. It builds a request from the selected station,
 * the period type and the date buttons, downloads JSON into shared GlobalDeclare state, and turns
 * that list into column and spline series. Most state passes through GlobalDeclare: CalendarID
 * picks the day, month, year or range view, and the Import methods write the maximum, total and
 * first nonzero index that GetChatView and the scroll timer read afterwards. Every date, calendar,
 * PSG and PSA choice ends in GetEnergyReport, which replaces the chart on success. Two
 * System.Timers timers finish the work on the UI thread. Touches also refresh an idle clock that
 * sends the user to login after two minutes away.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.IO;

using System.Timers;

using Message = Android.OS.Message;
using System.Net.NetworkInformation;
using Com.Syncfusion.Charts;
using Newtonsoft.Json;
using Build = Android.OS.Build;
using Color = Android.Graphics.Color;
using ImageButton = Android.Widget.ImageButton;
using LayoutParams = Android.Widget.RelativeLayout.LayoutParams;
using Typeface = Android.Graphics.Typeface;
using Rectangle = Android.Graphics.Rect;
using Intent = Android.Content.Intent;
using View = Android.Views.View;
using Android.Icu.Text;

namespace DalriNo
{
    /// <summary>
    /// Because orientation and screen size changes are declared here, rotating does not recreate
    /// the activity. OnConfigurationChanged runs instead and reapplies the layout through
    /// InitLayout, so the current chart and fields are kept.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class EnergyReportActivity : Activity
    {
        private LinearLayout _RootLinearLayout;
        private LinearLayout _BottomBar;
        /// <summary>
        /// Holds the chart. GetEnergyReport clears it and adds a fresh chart after each successful
        /// download, and InitLayout keeps it hidden until MainTimer reveals it.
        /// </summary>
        private FrameLayout ContentFL;
        private TextView _DescriptionTextView;
        /// <summary>
        /// The two date buttons also serve as storage. GetEnergyReport slices their text, always in
        /// yyyy-MM-dd form, to build the request, so that format must stay as it is.
        /// </summary>
        private Button _SDButton;
        private Button _EDButton;
        private ImageButton _MainButton1;
        private ImageButton _MainButton2;
        private ImageButton _MainButton3;
        private ImageButton _MainButton4;
        private ImageButton _CalendarButton;
        private ImageButton _ExpressButton;

        /// <summary>
        /// Rebuilt by GetChatView on each successful fetch. WaitTimer later sets the scroll
        /// position of its category axis.
        /// </summary>
        private SfChart Chart;
        private ColumnSeries columnSeries1;
        /// <summary>
        /// Second series for the day view, drawn from items 24 to 47 of a 48-item response.
        /// </summary>
        private SplineSeries LSeries1;
        private EnergyReportTooltipBehavior tooltipBehavior;

        private ProgressDialog LoadingDialog;

        /// <summary>
        /// Both timers raise Elapsed off the UI thread. Their handlers therefore stop the timer, so
        /// each Start gives one run, and pass view work through RunOnUiThread.
        /// </summary>
        private Timer MainTimer;
        private Timer WaitTimer;
        /// <summary>
        /// Set in OnDestroy and checked by GetEnergyReport after its await, since the download can
        /// finish after the screen is gone.
        /// </summary>
        private bool Destroyed;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The status bar colour calls exist only from API 21, so older devices keep the
            // theme's default bar.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                var window = this.Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
            }

            // MainTimer shows the content frame 500 ms after InitLayout starts it.
            MainTimer = new Timer();
            MainTimer.Interval = 500;
            MainTimer.Elapsed += MainTimer_Elapsed;

            // WaitTimer scrolls the category axis to the first nonzero value 1500 ms after a new
            // chart has been added.
            WaitTimer = new Timer();
            WaitTimer.Interval = 1500;
            WaitTimer.Elapsed += WaitTimer_Elapsed;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.EnergyReportLayout);

            // ExDF_SelectdValueChanged chooses the next screen from ExpressID, and "1" maps back
            // to this activity, so this line marks this report as the current one.
            GlobalDeclare.ExpressID = "1";

            _RootLinearLayout = this.FindViewById<LinearLayout>(Resource.Id.EnergyReportLayout_RootLinearLayout);
            _DescriptionTextView = this.FindViewById<TextView>(Resource.Id.EnergyReportLayout_DescriptionTextView);

            _BottomBar = this.FindViewById<LinearLayout>(Resource.Id.EnergyReportLayout_BottomBar);
            ContentFL = this.FindViewById<FrameLayout>(Resource.Id.EnergyReportLayout_ContentFrameLayout);

            _SDButton = this.FindViewById<Button>(Resource.Id.EnergyReportLayout_SDButton);
            // Both date buttons start on today. GetEnergyReport reads substrings of this text, for
            // example characters 0 to 7 for a month request.
            _SDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            _SDButton.Click += (sender, e) =>
            { 
                // Any open dialog with the same tag is removed in the same transaction that shows
                // the new one, so repeated taps leave a single picker. The picked date is written
                // back in the same format, and the report is fetched again.
                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("SDDialog");
                if (prev != null)
                    transaction.Remove(prev);
                DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _SDButton.Text =  time.ToString("yyyy-MM-dd");
                    GetEnergyReport();
                });
                frag.Show(transaction, "SDDialog");
            };

            _EDButton = this.FindViewById<Button>(Resource.Id.EnergyReportLayout_EDButton);
            // The end date matters only in range view (CalendarID "3"). Invisible hides the button
            // but keeps its space in the row.
            if (GlobalDeclare.CalendarID.Equals("3"))
            {
                _EDButton.Visibility = ViewStates.Visible;
            }
            else
            {
                _EDButton.Visibility = ViewStates.Invisible;
            }
            _EDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            _EDButton.Click += (sender, e) =>
            {
                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("EDDialog");
                if (prev != null)
                    transaction.Remove(prev);
                DatePickerFragment frag = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _EDButton.Text = time.ToString("yyyy-MM-dd");
                    GetEnergyReport();
                });
                frag.Show(transaction, "EDDialog");
            };

            _MainButton1 = this.FindViewById<ImageButton>(Resource.Id.EnergyReportLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;

            _MainButton2 = this.FindViewById<ImageButton>(Resource.Id.EnergyReportLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;

            _MainButton3 = this.FindViewById<ImageButton>(Resource.Id.EnergyReportLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;

            _MainButton4 = this.FindViewById<ImageButton>(Resource.Id.EnergyReportLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;

            _CalendarButton = this.FindViewById<ImageButton>(Resource.Id.EnergyReportLayout_CalendarButton);
            _CalendarButton.Touch += _CalendarButton_Touch;

            _ExpressButton = this.FindViewById<ImageButton>(Resource.Id.EnergyReportLayout_ExpressButton);
            _ExpressButton.Touch += _ExpressButton_Touch;

            // GetEnergyReport is async void and runs synchronously only until its download awaits,
            // so InitLayout below runs while the request is still pending.
            GetEnergyReport();

            InitLayout();

            // GetTotalMemory(true) forces a full collection before it reports, so this log line
            // also triggers garbage collection.
            System.Console.WriteLine("EnergyReportActivity:" + System.GC.GetTotalMemory(true).ToString());
        }

        private void _CalendarButton_Touch(object sender, View.TouchEventArgs e)
        {
            // Down shows the pressed icon, and Up restores the icon and performs the action. Every
            // bottom-bar button here follows this pattern.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _CalendarButton.SetImageResource(Resource.Drawable.CalendarIcon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _CalendarButton.SetImageResource(Resource.Drawable.CalendarIcon);

                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("CalendarDialog");
                if (prev != null)
                    transaction.Remove(prev);

                // The close handler re-evaluates the end-date button, because the dialog may leave
                // CalendarID at a different view. A changed value refetches the report with the
                // new period.
                CalendarDialogFragment CalendarDF = CalendarDialogFragment.NewInstance(null);

                CalendarDF.CloseEvent += CalendarDF_CloseEvent;

                CalendarDF.SelectdValueChanged += CalendarDF_SelectdValueChanged;

                CalendarDF.Show(transaction, "CalendarDialog");
            }
        }

        private void CalendarDF_CloseEvent(object sender, EventArgs e)
        {
            // Mirrors the check in OnCreate, so entering or leaving range view takes effect as
            // soon as the calendar dialog closes.
            if (GlobalDeclare.CalendarID.Equals("3"))
            {
                _EDButton.Visibility = ViewStates.Visible;
            }
            else
            {
                _EDButton.Visibility = ViewStates.Invisible;
            }
        }

        private void CalendarDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetEnergyReport();
        }

        private void _ExpressButton_Touch(object sender, View.TouchEventArgs e)
        {          
            if (e.Event.Action == MotionEventActions.Down)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon_p);
            }         

            if (e.Event.Action == MotionEventActions.Up)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon);

                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("ExpressDialog");
                if (prev != null)
                    transaction.Remove(prev);

                // The express dialog follows the calendar pattern, but only its value change acts,
                // by moving to another report screen.
                ExpressDialogFragment ExpressDF = ExpressDialogFragment.NewInstance(null);

                ExpressDF.CloseEvent += ExDF_CloseEvent;

                ExpressDF.SelectdValueChanged += ExDF_SelectdValueChanged;

                ExpressDF.Show(transaction, "ExpressDialog");
            }
        }

        private void ExDF_CloseEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts the screen that matches ExpressID and then finishes this one. Choosing "1" opens
        /// a fresh EnergyReportActivity that rebuilds from the current shared state. An ID outside
        /// 1 to 6 starts nothing but still finishes this screen.
        /// </summary>
        private void ExDF_SelectdValueChanged(object sender, EventArgs e)
        {
            switch (GlobalDeclare.ExpressID)
            {
                case "1":
                    {
                        Intent intent = new Intent(this, typeof(EnergyReportActivity));
                        StartActivity(intent);
                        break;
                    }
                case "2":
                    {
                        Intent intent = new Intent(this, typeof(InverterReportActivity));
                        StartActivity(intent);
                        break;
                    }
                case "3":
                    {
                        Intent intent = new Intent(this, typeof(RevenueReportActivity));
                        StartActivity(intent);
                        break;
                    }
                case "4":
                    {
                        Intent intent = new Intent(this, typeof(YearCompareReportActivity));
                        StartActivity(intent);
                        break;
                    }
                case "5":
                    {
                        Intent intent = new Intent(this, typeof(RealTimeDataActivity));
                        StartActivity(intent);
                        break;
                    }
                case "6":
                    {
                        Intent intent = new Intent(this, typeof(PowerStationEventLogActivity));
                        StartActivity(intent);
                        break;
                    }
            }

            this.Finish();
        }

        /// <summary>
        /// Builds a new chart from GlobalDeclare.EnergyReportItemList each time it is called. It
        /// has columns bound to LogTime and TotalPower, an extra spline in day view, horizontal
        /// scrolling without zoom, and a y-axis sized from the data.
        /// </summary>
        public View GetChatView(Context context)
        {
            Chart = new SfChart(this.BaseContext);
            Chart.Title.TextSize = 15;
            Chart.Title.SetTextColor(Color.ParseColor("#ffffff"));
            Chart.Legend.Visibility = Visibility.Visible;
            Chart.Legend.ToggleSeriesVisibility = true;
            Chart.Legend.LabelStyle.TextColor = Color.ParseColor("#ffffff");

            Chart.VerticalScrollBarEnabled = true;

            CategoryAxis primaryAxis = new CategoryAxis();
            primaryAxis.LabelPlacement = LabelPlacement.OnTicks;
            Chart.PrimaryAxis = primaryAxis;
            Chart.PrimaryAxis.LineStyle.StrokeColor = Color.ParseColor("#ffffff");
            Chart.PrimaryAxis.LabelStyle.TextColor = Color.ParseColor("#ffffff");
            Chart.PrimaryAxis.LabelStyle.TextSize = 12;
            Chart.PrimaryAxis.LabelStyle.Typeface = Android.Graphics.Typeface.DefaultBold;
            Chart.PrimaryAxis.MajorGridLineStyle.StrokeColor = Color.ParseColor("#c8c8c8");
            Chart.PrimaryAxis.MajorGridLineStyle.StrokeWidth = 1;

            // Shows ten categories at a time, and the scroll behaviour below reaches the rest by
            // panning. A 31-day month, for example, opens with ten bars visible.
            Chart.PrimaryAxis.AutoScrollingDelta = 10;

            columnSeries1 = new ColumnSeries();
            columnSeries1.StrokeColor = Color.Argb(127, 0, 102, 255);
            columnSeries1.Label = "Energy";
            columnSeries1.LegendIcon = ChartLegendIcon.Rectangle;
            columnSeries1.Color = Color.ParseColor("#0066FF");
            Chart.Series.Add(columnSeries1);

            // Tooltips and the entry animation are on for the bar series. The tooltip look comes
            // from the EnergyReportTooltipBehavior added below.
            columnSeries1.TooltipEnabled = true;
            columnSeries1.AnimationEnabled = true;

            // Must run before the secondary axis and the title are set, because
            // ImportEnergyReportData recomputes ERMaxValue and ERTotalPower, which those lines
            // read.
            columnSeries1.ItemsSource = ImportEnergyReportData();

            columnSeries1.XBindingPath = "LogTime";
            columnSeries1.YBindingPath = "TotalPower";

            if (Chart.Series.Contains(LSeries1))
            {
                Chart.Series.Remove(LSeries1);
            }

            // In day view only, the second half of a 48-item response is drawn as a spline. With
            // any other item count, ImportEnergyReportData2 returns an empty list and the spline
            // has no points.
            if (GlobalDeclare.CalendarID.Equals("0"))
            {
                LSeries1 = new SplineSeries();
                LSeries1.LegendIcon = ChartLegendIcon.Circle;
                LSeries1.Color = Color.ParseColor("#FEBE17");
                LSeries1.StrokeWidth = 2;
                LSeries1.DataMarker.ShowMarker = true;
                LSeries1.DataMarker.MarkerColor = Color.ParseColor("#FEBE17");
                LSeries1.DataMarker.MarkerStrokeColor = Color.ParseColor("#FEBE17");
                LSeries1.SplineType = SplineType.Monotonic;

                LSeries1.ItemsSource = ImportEnergyReportData2();
                LSeries1.XBindingPath = "LogTime";
                LSeries1.YBindingPath = "TotalPower";

                LSeries1.TooltipEnabled = true;
                LSeries1.EnableAnimation = true;

                Chart.Series.Add(LSeries1);
            }

            // Scrolling stays on while zoom and double-tap are off, so the ten-category window set
            // above keeps its width.
            ChartZoomPanBehavior zoompanbehavior = new ChartZoomPanBehavior();           
            zoompanbehavior.ScrollingEnabled=true;
            zoompanbehavior.ZoomingEnabled = false;
            zoompanbehavior.DoubleTapEnabled=false;
            Chart.Behaviors.Add(zoompanbehavior);

            // A new tooltip behaviour is created with each chart, and Chart_TooltipCreated
            // reapplies its style whenever a tooltip appears.
            tooltipBehavior = new EnergyReportTooltipBehavior(this);
            tooltipBehavior.BackgroundColor = Android.Graphics.Color.Argb(255, 193, 39, 45);
            Chart.Behaviors.Add(tooltipBehavior);
            Chart.TooltipCreated += Chart_TooltipCreated;

            NumericalAxis secondaryAxis = new NumericalAxis();
            secondaryAxis.Minimum = 0;
            // The top of the axis is 10% above the largest value, rounded up: a peak of 42.3 gives
            // ceil(46.53) = 47. With no positive value the maximum is 0, the same as the minimum.
            secondaryAxis.Maximum = System.Math.Ceiling(GlobalDeclare.ERMaxValue * 1.1);
            secondaryAxis.Title.Text = "Energy(kWh)";
            Chart.SecondaryAxis = secondaryAxis;
            Chart.SecondaryAxis.Title.TextColor = Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.Title.Typeface = Typeface.DefaultFromStyle(TypefaceStyle.Bold);
            Chart.SecondaryAxis.LineStyle.StrokeColor = Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.LabelStyle.TextColor = Color.ParseColor("#ffffff");
            Chart.SecondaryAxis.LabelStyle.TextSize = 12;
            Chart.SecondaryAxis.LabelStyle.Typeface = Typeface.DefaultBold;
            Chart.SecondaryAxis.MajorGridLineStyle.StrokeColor = Color.ParseColor("#c8c8c8");
            Chart.SecondaryAxis.MajorGridLineStyle.StrokeWidth = 1;

            // kWhUnitExchange returns the total as two parts, and they fill the title's
            // parentheses in that order.
            string[] UnitExArray = GlobalDeclare.kWhUnitExchange(GlobalDeclare.ERTotalPower.ToString());
            Chart.Title.Text = "整體發電效益 (" + UnitExArray[0] + " " + UnitExArray[1] + ")";

            return Chart;
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            // Button sizes are known only after layout, so the background bitmap is scaled when
            // the window gains focus. This repeats each time the window regains focus.
            if (hasFocus)
            {
                SclaeBackground(_SDButton);
                SclaeBackground(_EDButton);
            }
        }

        private void SclaeBackground(Button Tgt)
        {
            // Decodes the Sbutton drawable and stretches it, with filtering, to the button's
            // current width and height.
            Bitmap bitmap = BitmapFactory.DecodeResource(this.Resources, Resource.Drawable.Sbutton);
            Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(bitmap, Tgt.Width, Tgt.Height, true);
            Tgt.SetBackgroundDrawable(new BitmapDrawable(scaledBitmap));
        }

        private void Chart_TooltipCreated(object sender, SfChart.TooltipCreatedEventArgs e)
        {
            // Margins, colours and stroke are set again on the behaviour each time a tooltip is
            // created.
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

        public override bool DispatchTouchEvent(Android.Views.MotionEvent ev)
        {
            // Every touch anywhere in the window updates the shared last-activity time before
            // normal dispatch. OnResume uses that time for its idle check.
            GlobalDeclare.LastActTime = DateTime.Now;

            return base.DispatchTouchEvent(ev);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Idle time is now minus the last touch. Over 120 seconds opens LoginActivity and
            // finishes this screen: a last touch at 10:00:00 and a resume at 10:02:01 give 121
            // seconds.
            TimeSpan IdelTime = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (IdelTime.TotalSeconds > 2 * 60)
            {
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                this.Finish();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // Once this flag is set, a GetEnergyReport that is still pending returns after its
            // await without touching any view.
            Destroyed = true;
            MainTimer.Dispose();
            WaitTimer.Dispose();

            Dispose();
            System.GC.Collect();
        }

        private void WaitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Stopping first means each Start gives exactly one scroll.
            WaitTimer.Stop();
            RunOnUiThread(() =>
            {
                // Scrolls the category axis so the first nonzero bar opens at the left edge:
                // ZoomPosition is a fraction of the axis, e.g. first value at hour 6 of 24 gives
                // 6/24 = 0.25.
                Chart.PrimaryAxis.ZoomPosition = GlobalDeclare.ERFirstValue / GlobalDeclare.ERItemCount;
            });
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Rotation arrives here instead of recreating the activity, as declared on the class.
            InitLayout();
        }

        private void InitLayout()
        {
            // The content stays hidden until MainTimer fires, then CustomRedrawed shows it after
            // the root layout is measured again.
            ContentFL.Visibility = ViewStates.Invisible;
            SurfaceOrientation rotation = WindowManager.DefaultDisplay.Rotation;
            // Rotation 0 or 180 counts as portrait: the bottom bar shows and the content keeps 100
            // dp free below it. At 90 or 270 the bar is removed from layout (Gone), and only 30 dp
            // remain.
            if (rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180)
            {
                //Portrait
                LayoutParams lp = new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                lp.BottomMargin = dp2px(100);
                ContentFL.LayoutParameters=lp;
                _BottomBar.Visibility = ViewStates.Visible;
            }
            else if (rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270)
            {
                //Landscape
                LayoutParams lp = new LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                lp.BottomMargin = dp2px(30);
                ContentFL.LayoutParameters = lp;
                _BottomBar.Visibility = ViewStates.Gone;                
            }

            System.Console.WriteLine("PowerStationEventLogActivity:" + System.GC.GetTotalMemory(true).ToString());

            // Restarted on every layout pass, so each rotation shows the content again 500 ms
            // later.
            MainTimer.Start();
        }

        public int dp2px(int DpValue)
        {
            // Converts density-independent pixels to pixels using the display density, then
            // truncates. For example, 100 dp at density 2.75 gives 275 px, and 30 dp at 1.5 gives
            // 45.
            int result = (int)Android.Util.TypedValue.ApplyDimension(ComplexUnitType.Dip, DpValue, this.Resources.DisplayMetrics);
            return result;
        }

        private void MainTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            MainTimer.Stop();

            RunOnUiThread(() =>
            {
                CustomRedrawed();
            });
        }

        private void CustomRedrawed()
        {
            // Sets the root to fill its parent and requests a new layout before the content frame
            // is made visible and redrawn.
            _RootLinearLayout.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.LayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;

            _RootLinearLayout.RequestLayout();

            ContentFL.Visibility = ViewStates.Visible;
            ContentFL.Invalidate();

            System.Console.WriteLine("EnergyReportActivity:" + System.GC.GetTotalMemory(true).ToString());
        }        

        /// <summary>
        /// Builds the report URL from the current station and period, downloads it, and then shows
        /// a chart, a no-data toast or an alert, depending on the status string. It is async void,
        /// so callers continue as soon as the download starts and nothing waits for it to finish.
        /// </summary>
        public async void GetEnergyReport()
        {
            CreateDialog();

            // With no station chosen, the first entry in the shared list becomes current. If that
            // list is null or empty, the ID stays empty and the request goes out with an empty
            // psid.
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentPowerStationID))
            {
                if (GlobalDeclare.PowerStationListItemList != null && GlobalDeclare.PowerStationListItemList.Count>0)
                {
                    GlobalDeclare.CurrentPowerStationID = GlobalDeclare.PowerStationListItemList[0].UniqueID.ToString();
                    GlobalDeclare.CurrentPowerStationName = GlobalDeclare.PowerStationListItemList[0].PowerStationName;
                }
            }

            _DescriptionTextView.Text = GlobalDeclare.CurrentPowerStationName;

            // type is the calendar view ID, and int.Parse on the next line requires it to be
            // numeric.
            string url = GlobalDeclare.RootUrl + "EnergyReport.ashx?psid=" + GlobalDeclare.CurrentPowerStationID + "&type=" + GlobalDeclare.CalendarID;
            GlobalDeclare.EnergyReportTypeID = int.Parse(GlobalDeclare.CalendarID);
            switch (GlobalDeclare.CalendarID)
            {
                // Each view sends a different slice of the start text as para and sets how many
                // bars to expect. Day sends yyyy-MM-dd with 24 hours, month sends yyyy-MM with
                // that month's day count (28 for February in a non-leap year), and year sends yyyy
                // with 12 months.
                case "0":
                    url = url + "&para=" + _SDButton.Text.Substring(0, 10);
                    GlobalDeclare.ERItemCount=24;
                    break;
                case "1":
                    url = url + "&para=" + _SDButton.Text.Substring(0, 7);
                    GlobalDeclare.ERItemCount = DateTime.DaysInMonth(int.Parse(_SDButton.Text.Substring(0, 4)), int.Parse(_SDButton.Text.Substring(5, 2)));                    
                    break;
                case "2":
                    url = url + "&para=" + _SDButton.Text.Substring(0, 4);
                    GlobalDeclare.ERItemCount = 12;
                    break;
                case "3":
                    url = url + "&para=" + _SDButton.Text.Substring(0, 10) + "@" + _EDButton.Text.Substring(0, 10);
                    // Range view: the bar count is the number of days from start to end, both
                    // included, so 2024-03-01 to 2024-03-08 gives 8 and a same-day range gives 1.
                    TimeSpan DiffTime = DateTime.Parse(_EDButton.Text.Substring(0, 10)) - DateTime.Parse(_SDButton.Text.Substring(0, 10));
                    GlobalDeclare.ERItemCount = DiffTime.Days + 1;
                    break;
            }

            System.Console.WriteLine(System.String.Format("{0} ERA GetEnergyReport 取回資料 url={1}", DateTime.Now, url));            

            // The status is cleared before the request, so it holds no earlier result while this
            // one is pending.
            GlobalDeclare.EnergyReportStatus = "";
            // The await starts on the UI thread and resumes there, so the view updates below also
            // run on the UI thread.
            string Status= await GetEnergyReportData(url);
            GlobalDeclare.EnergyReportStatus = Status;
            // A screen left while the request ran has been disposed, so its views are left alone.
            if (Destroyed)
            {
                return;
            }

            // Success swaps in a freshly built chart and starts WaitTimer to scroll it. "done"
            // clears the old chart and shows a no-data toast, and "fail" shows an alert. Any other
            // status leaves the content as it was.
            if (GlobalDeclare.EnergyReportStatus.Equals("success"))
            {
                View chart = GetChatView(this);
                ContentFL.RemoveAllViews();
                ContentFL.AddView(chart);

                WaitTimer.Start();
            }

            if (GlobalDeclare.EnergyReportStatus.Equals("done"))
            {
                ContentFL.RemoveAllViews();
                Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
            }

            if (GlobalDeclare.EnergyReportStatus.Equals("fail"))
            {
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this);
            }
            
            System.Console.WriteLine("EnergyReportActivity:" + System.GC.GetTotalMemory(true).ToString());
            HideDialog();
        }

        /// <summary>
        /// Downloads the URL and reports the outcome as a status string instead of throwing. It
        /// returns "success" after storing the JSON array in GlobalDeclare.EnergyReportItemList,
        /// "done" when the server answers "error", "no" or an empty body, and "fail" for any
        /// exception, including JSON that does not parse.
        /// </summary>
        public async Task<string> GetEnergyReportData(string DataUrl)
        {
            System.Console.WriteLine("ERA GetEnergyReportData 整體發電效益url=" + DataUrl);
            string result = "run";

            try
            {
                GlobalDeclare.WebClientEx wc = new GlobalDeclare.WebClientEx();
                wc.Timeout = 30000;
                // A browser-style User-Agent header is sent with every request from this method.
                wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");

                Task<string> task = wc.DownloadStringTaskAsync(DataUrl);
                string data = await task;

                System.Console.WriteLine("ERA GetEnergyReportData 整體發電效益=" + data);

                // The list is replaced only on success, so after "done" or "fail" the previous
                // report's items remain in GlobalDeclare.
                if (!data.Equals("error") & !data.Equals("no") & !string.IsNullOrEmpty(data))
                {
                    GlobalDeclare.EnergyReportItemList = JsonConvert.DeserializeObject<List<EnergyReportItemObj>>(data);

                    result = "success";
                }
                else
                {
                    result = "done";
                }

            }
            catch (System.Exception)
            {
                result = "fail";
            }
           
            return result;            
        }

        public void CreateDialog()
        {
        }

        public void HideDialog()
        {
        }

        /// <summary>
        /// Copies the downloaded items into a new list for the column series and, along the way,
        /// recomputes the shared total, maximum and first nonzero index. Values 0, 0, 3, 5, 2 give
        /// a total of 10, a maximum of 5 and a first index of 2.
        /// </summary>
        public static List<EnergyReportItemObj> ImportEnergyReportData()
        {
            GlobalDeclare.ERMaxValue = 0;
            GlobalDeclare.ERFirstValue = 0;
            GlobalDeclare.ERTotalPower = 0;

            List<EnergyReportItemObj> data = new List<EnergyReportItemObj>();
            if (GlobalDeclare.EnergyReportItemList.Count > 0)
            {
                int TargetCount = 0;
                // Day view takes exactly the first 24 items and leaves any second half to
                // ImportEnergyReportData2. The other views take every item.
                if (GlobalDeclare.CalendarID.Equals("0"))
                {
                    TargetCount = 24;
                }
                else
                {
                    TargetCount = GlobalDeclare.EnergyReportItemList.Count;
                }

                for (int i = 0; i < TargetCount; i++)
                {
                    float t = 0;
                    // A value that does not parse as float is left out of the statistics but still
                    // added as a chart point.
                    if (float.TryParse(GlobalDeclare.EnergyReportItemList[i].TotalPower.ToString(), out t))
                    {
                        GlobalDeclare.ERTotalPower += t;
                        // ERMaxValue stays 0 until a positive value is seen, so only the first
                        // positive value sets ERFirstValue; with none it stays 0.
                        if (t > 0 & GlobalDeclare.ERMaxValue==0)
                        {
                            GlobalDeclare.ERFirstValue = i;
                        }
                        if (t>GlobalDeclare.ERMaxValue)
                        {
                            GlobalDeclare.ERMaxValue = t;
                        }
                    }

                    // Each point keeps the item's own LogTime and TotalPower, so every category
                    // label comes from that item's LogTime.
                    data.Add(new EnergyReportItemObj(GlobalDeclare.EnergyReportItemList[i].LogTime, GlobalDeclare.EnergyReportItemList[i].TotalPower));
                }
            }
            return data;
        }

        /// <summary>
        /// Returns the second half, items 24 to 47, only when the response has exactly 48 items.
        /// Any other count gives an empty list.
        /// </summary>
        public static List<EnergyReportItemObj> ImportEnergyReportData2()
        {
            List<EnergyReportItemObj> data = new List<EnergyReportItemObj>();
            if (GlobalDeclare.EnergyReportItemList.Count == 48)
            {
                for (int i = 24; i < 48; i++)
                {
                    data.Add(new EnergyReportItemObj(GlobalDeclare.EnergyReportItemList[i].LogTime, GlobalDeclare.EnergyReportItemList[i].TotalPower));
                }
            }
            return data;
        }

        public static ObservableArrayList ImportEnergyReportData_src()
        {
            GlobalDeclare.ERMaxValue = 0;
            GlobalDeclare.ERFirstValue = 0;

            ObservableArrayList data = new ObservableArrayList();
            if (GlobalDeclare.EnergyReportItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.EnergyReportItemList.Count;i++)
                {
                    float t = 0;
                    if (float.TryParse(GlobalDeclare.EnergyReportItemList[i].TotalPower.ToString(), out t))
                    {
                        if (t > 0 & GlobalDeclare.ERMaxValue == 0)
                        {
                            GlobalDeclare.ERFirstValue = i;
                        }
                        if (t > GlobalDeclare.ERMaxValue)
                        {
                            GlobalDeclare.ERMaxValue = t;
                        }
                    }
                    data.Add(new ChartDataPoint(GlobalDeclare.EnergyReportItemList[i].LogTime, Convert.ToSingle(GlobalDeclare.EnergyReportItemList[i].TotalPower)));
                }
            }
            return data;
        }

        private void _MainButton1_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {                
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon);

                // Disposing the fragment manager may throw, and any such error is ignored, so
                // Finish always runs and this screen closes.
                try
                {
                    FragmentManager.Dispose();
                }
                catch (System.Exception)
                {
                }

                Finish();
            }
        }

        private void _MainButton2_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon);

                // Opens the PSG dialog after removing any one already shown under the same tag. It
                // locks the screen to portrait while the dialog is open, and PSGDF_CloseEvent
                // unlocks it. Picking a value refetches the report.
                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("PSGDialog");
                if (prev != null)
                    transaction.Remove(prev);

                PSGDialogFragment PSGDF = PSGDialogFragment.NewInstance(null);

                PSGDF.CloseEvent += PSGDF_CloseEvent;

                PSGDF.SelectdValueChanged += PSGDF_SelectdValueChanged;

                PSGDF.Show(transaction, "PSGDialog");

                // On a device held in landscape this lock rotates the screen, which runs
                // OnConfigurationChanged and therefore InitLayout.
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSGDF_CloseEvent(object sender, EventArgs e)
        {
            // Unspecified hands orientation back to the system.
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        private void PSGDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetEnergyReport();
        }

        private void _MainButton3_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon);

                var transaction = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("PSADialog");
                if (prev != null)
                    transaction.Remove(prev);

                // Same flow as the PSG dialog, with its own tag and handlers.
                PSADialogFragment PSADF = PSADialogFragment.NewInstance(null);

                PSADF.CloseEvent += PSADF_CloseEvent;

                PSADF.SelectdValueChanged += PSADF_SelectdValueChanged;

                PSADF.Show(transaction, "PSADialog");

                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSADF_CloseEvent(object sender, EventArgs e)
        {
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        private void PSADF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetEnergyReport();
        }

        private void _MainButton4_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon_p);
            }

            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon);

                // Logout goes through a confirmation dialog instead of acting directly on release.
                ConfirmLogOutAlert();                
            }
        }

        public void ConfirmLogOutAlert()
        {
            // The builder's button actions are empty; the real handlers are attached after Show,
            // once GetButton can return the buttons. The positive slot is labelled Cancel and the
            // negative slot OK.
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("系統登出");
            alert.SetMessage("確定登出?");
            alert.SetPositiveButton("Cancel", (sender, args) =>
            {
            });
            alert.SetNegativeButton("OK", (sender, args) =>
            {
            });
            AlertDialog ConfirmDialog = alert.Create();
            ConfirmDialog.Show();

            Button PositiveButton = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
            Button NegativeButton = ConfirmDialog.GetButton((int)DialogButtonType.Negative);

            // Each handler dismisses the dialog itself. Confirming opens LoginActivity, disposes
            // the fragment manager with any error ignored, and closes this screen.
            NegativeButton.Click += delegate (object sender, EventArgs args)
            {
                ConfirmDialog.Dismiss();

                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);

                try
                {
                    FragmentManager.Dispose();
                }
                catch (System.Exception)
                {
                }

                Finish();
            };

            PositiveButton.Click += delegate (object sender, EventArgs args)
            {
                ConfirmDialog.Dismiss();
            };
        }
    }
}
