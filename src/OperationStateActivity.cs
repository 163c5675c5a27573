/*
 * Shows a power-station operation dashboard. It downloads per-station alert and error counts,
 * merges them into GlobalDeclare.PowerStationListItemList, filters the stations by the group or
 * area chosen in the selection dialogs, and shows healthy, alert and error totals with a pie view.
 * GetOperationState drives each refresh: GetOperationStateData fetches and parses the response,
 * and GetChatView runs ImportOperationStateData, which fills the static totals, FilterList and the
 * OS_* globals. GetPie, the info and count text views and ShowList then read those values. The
 * dialog callbacks call GetOperationState again after a new selection, and a touch-based idle
 * check sends the user back to LoginActivity.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Media;
using Android.OS;
using Android.Text;
using Android.Text.Method;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Views.InputMethods;
using Android.Webkit;
using Android.Widget;
using FlatUI;
using Java.Util;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Com.Syncfusion.Charts;

namespace DalriNo
{
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class OperationStateActivity : Activity
    {
        LinearLayout _RootLinearLayout;
        FrameLayout ContentFL;

        TextView _DescriptionTextView;
        ImageButton _MainButton1, _MainButton2, _MainButton3, _MainButton4;

        /// <summary>
        /// Station UniqueIDs split by state and rebuilt by each ImportOperationStateData run. They
        /// are static, so they outlive this instance and stay null until the first successful load,
        /// which is why the count views check for null.
        /// </summary>
        static List<int> NormalTotal, AlertTotal, ErrorTotal;
        TextView _DataValueTextView1, _DataValueTextView2, _DataValueTextView3;
        TextView _InfoValueTextView1, _InfoValueTextView2, _InfoValueTextView3;

        SfChart Chart;
        DoughnutSeries pieSeries;
        OperationStateTooltipBehavior tooltipBehavior;

        /// <summary>
        /// Stations in the current group or area selection, rebuilt by ImportOperationStateData and
        /// searched by ShowList.
        /// </summary>
        static List<PowerStationListItemObj> FilterList;
        /// <summary>
        /// Set in OnDestroy and checked after the await in GetOperationState.
        /// </summary>
        bool Destroyed;
        private static void HandleExceptions(object sender, UnhandledExceptionEventArgs e)
        {
            Console.WriteLine("HandleExceptions" + e.ToString());
        }
        private static void TaskSchedulerOnUnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs unobservedTaskExceptionEventArgs)
        {
            Exception newExc = new Exception("TaskSchedulerOnUnobservedTaskException", unobservedTaskExceptionEventArgs.Exception);

            Console.WriteLine("TaskSchedulerOnUnobservedTaskException" + unobservedTaskExceptionEventArgs.Exception.ToString());
        }
        /// <summary>
        /// Logs the exception and opens LoginActivity from GlobalDeclare.CurrentContext, which each
        /// OnCreate points at the current screen.
        /// </summary>
        private static void CurrentDomainOnUnhandledException(object sender, UnhandledExceptionEventArgs unhandledExceptionEventArgs)
        {
            Exception newExc = new Exception("CurrentDomainOnUnhandledException", unhandledExceptionEventArgs.ExceptionObject as Exception);
            Console.WriteLine("CurrentDomainOnUnhandledException" + unhandledExceptionEventArgs.ExceptionObject.ToString());
            Intent i = new Intent(GlobalDeclare.CurrentContext, typeof(LoginActivity));
            GlobalDeclare.CurrentContext.StartActivity(i);
        }

        /// <summary>
        /// Order matters: the handlers and window flags come first, then the layout, then views are
        /// looked up and wired, and the load starts last, once every view it writes to has been
        /// found.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // These handlers are static; each OnCreate removes them before adding them, so only one
            // copy of each is ever hooked up.
            AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomainOnUnhandledException);
            TaskScheduler.UnobservedTaskException -= new EventHandler<UnobservedTaskExceptionEventArgs>(TaskSchedulerOnUnobservedTaskException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomainOnUnhandledException);
            TaskScheduler.UnobservedTaskException += new EventHandler<UnobservedTaskExceptionEventArgs>(TaskSchedulerOnUnobservedTaskException);

            // Status bar colouring needs API 21. TranslucentStatus is cleared and
            // DrawsSystemBarBackgrounds added so that SetStatusBarColor takes effect.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(Color.Argb(255, 62, 62, 63));
            }
            RequestedOrientation = ScreenOrientation.Portrait;

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.OperationStateLayout);

            // Clearing the group, area and district IDs makes a fresh screen start unfiltered, so
            // ImportOperationStateData takes every station and the heading shows the default
            // all-sites text.
            GlobalDeclare.CurrentSPSGID = "";
            GlobalDeclare.CurrentSPSAID = "";
            GlobalDeclare.CurrentSPSDID = "";

            // The static crash handler uses this context to start LoginActivity.
            GlobalDeclare.CurrentContext = this;

            _RootLinearLayout = FindViewById<LinearLayout>(Resource.Id.OperationStateLayout_RootLinearLayout); 

            _DescriptionTextView = FindViewById<TextView>(Resource.Id.OperationStateLayout_DescriptionTextView);

            ContentFL = FindViewById<FrameLayout>(Resource.Id.OperationStateLayout_ContentFrameLayout);

            _InfoValueTextView1 = FindViewById<TextView>(Resource.Id.OperationStateLayout_InfoValueTextView1);
            _InfoValueTextView2 = FindViewById<TextView>(Resource.Id.OperationStateLayout_InfoValueTextView2);
            _InfoValueTextView3 = FindViewById<TextView>(Resource.Id.OperationStateLayout_InfoValueTextView3);

            // Each of the three info bars has two tappable parts that open the same list: 0
            // selects NormalTotal, 1 AlertTotal and 2 ErrorTotal in ShowList.
            var OperationState_DescriptionNormal_LinearLayout = FindViewById<LinearLayout>(Resource.Id.OperationStateLayout_InfoBar1_1);
            OperationState_DescriptionNormal_LinearLayout.Click += delegate
            {
                ShowList(0);
            };
            var OperationState_DataValue1_LinearLayout = FindViewById<LinearLayout>(Resource.Id.OperationStateLayout_InfoBar1_2);
            OperationState_DataValue1_LinearLayout.Click += delegate
            {
                ShowList(0);
            };

            var OperationState_DescriptionError_LinearLayout = FindViewById<LinearLayout>(Resource.Id.OperationStateLayout_InfoBar2_1);
            OperationState_DescriptionError_LinearLayout.Click += delegate
            {
                ShowList(1);
            };
            var OperationState_DataValue2_LinearLayout = FindViewById<LinearLayout>(Resource.Id.OperationStateLayout_InfoBar2_2);
            OperationState_DataValue2_LinearLayout.Click += delegate
            {
                ShowList(1);
            };

            var OperationState_DescriptionOffLine_LinearLayout = FindViewById<LinearLayout>(Resource.Id.OperationStateLayout_InfoBar3_1);
            OperationState_DescriptionOffLine_LinearLayout.Click += delegate
            {
                ShowList(2);
            };
            var OperationState_DataValue3_LinearLayout = FindViewById<LinearLayout>(Resource.Id.OperationStateLayout_InfoBar3_2);
            OperationState_DataValue3_LinearLayout.Click += delegate
            {
                ShowList(2);
            };

            _DataValueTextView1 = FindViewById<TextView>(Resource.Id.OperationStateLayout_DataValueTextView1);
            _DataValueTextView2 = FindViewById<TextView>(Resource.Id.OperationStateLayout_DataValueTextView2);
            _DataValueTextView3 = FindViewById<TextView>(Resource.Id.OperationStateLayout_DataValueTextView3);

            // Each button swaps to a pressed image on Down and acts on Up, in the Touch handlers
            // below.
            _MainButton1 = FindViewById<ImageButton>(Resource.Id.OperationStateLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;

            _MainButton2 = FindViewById<ImageButton>(Resource.Id.OperationStateLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;

            _MainButton3 = FindViewById<ImageButton>(Resource.Id.OperationStateLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;

            _MainButton4 = FindViewById<ImageButton>(Resource.Id.OperationStateLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;

            // Starts the async download. OnCreate returns before it finishes, and the views are
            // filled in when the await completes.
            GetOperationState();
        }

        /// <summary>
        /// Converts density-independent pixels to physical pixels with the screen's DisplayMetrics.
        /// For example, 10 dp at density 2.0 gives 20 px, and any fraction is truncated by the int
        /// cast.
        /// </summary>
        public int dp2px(int DpValue)
        {
            int px = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, DpValue, this.Resources.DisplayMetrics);
            return px;
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Every touch on this screen refreshes LastActTime, the timestamp OnResume compares
        /// against for the idle timeout.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Idle check: if more than 120 seconds have passed since the last recorded touch (for
            // example, three minutes in the background), the user is sent to LoginActivity and
            // this screen is finished.
            TimeSpan span = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (span.TotalSeconds > 120)
            {
                var mainIntent = new Intent(this, typeof(LoginActivity));
                this.StartActivity(mainIntent);
                this.Finish();
            }
        }

        /// <summary>
        /// Marks the instance destroyed for a pending GetOperationState, then disposes the managed
        /// peer and forces a garbage collection.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Destroyed = true;
            this.Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Opens SPSLActivity with the filtered stations of one state class, and only after a
        /// successful load, because the totals and FilterList come from that load. Parameters 0, 1
        /// and 2 pick NormalTotal, AlertTotal and ErrorTotal; any other value leaves CodeList
        /// empty, so nothing matches and the no-data toast is shown.
        /// </summary>
        private void ShowList(int Parameter)
        {
            if (GlobalDeclare.OperationStateStatus != "success")
                return;

            // A new list is assigned on each call, so entries from an earlier tap never carry
            // over.
            GlobalDeclare.SPSLItemList = new List<PowerStationListItemObj>();

            List<int> CodeList = new List<int>();

            switch (Parameter)
            {
                case 0:
                    CodeList = NormalTotal;
                    break;
                case 1:
                    CodeList = AlertTotal;
                    break;
                case 2:
                    CodeList = ErrorTotal;
                    break;
            }

            // Matches keep FilterList order. For example, FilterList IDs 4, 7, 9 with AlertTotal
            // {9, 4} yield 4 then 9.
            if (FilterList != null)
            {
                foreach (PowerStationListItemObj i in FilterList)
                {
                    if (CodeList.Contains(i.UniqueID))
                    {
                        GlobalDeclare.SPSLItemList.Add(i);
                    }
                }
            }

            // When nothing matches, a toast is shown and the app stays on this screen rather than
            // opening an empty list.
            if (GlobalDeclare.SPSLItemList.Count == 0)
            {
                Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
                return;
            }

            var mainIntent = new Intent(this, typeof(SPSLActivity));
            this.StartActivity(mainIntent);

        }

        /// <summary>
        /// Refreshes the whole screen: it sets the heading from the current selection, downloads
        /// the state data, then redraws the chart area and the info and count texts. It is async
        /// void, so callers (OnCreate and the two dialog callbacks) do not wait for it, and
        /// exceptions after the await are not passed back to them.
        /// </summary>
        public async void GetOperationState()
        {
            // Heading precedence: the default text, then the group name when a group is set, then
            // the area name, or area and district, when an area or district is set.
            _DescriptionTextView.Text = "所有案場";

            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID))
            {
                _DescriptionTextView.Text = GlobalDeclare.CurrentSPSGName;
            }

            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID) | !string.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
            {
                // With a district set, the text is the area name, two spaces and the district
                // name, even when no area ID is set.
                if (string.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
                {
                    _DescriptionTextView.Text = GlobalDeclare.CurrentSPSAName;
                }
                else
                {
                    _DescriptionTextView.Text = GlobalDeclare.CurrentSPSAName + "  " + GlobalDeclare.CurrentSPSDName;
                }
            }

            string url = GlobalDeclare.RootUrl + "OperationState.ashx?uid=" + GlobalDeclare.UserID;
            string status = await GetOperationStateData(url);

            // Stored globally so that ShowList refuses to open lists until a load has succeeded.
            GlobalDeclare.OperationStateStatus = status;
            // A screen left while the request ran has been disposed, so its views are left alone.
            if (Destroyed)
            {
                return;
            }

            if (GlobalDeclare.OperationStateStatus.Equals("success"))
            {
                ContentFL.RemoveAllViews();

                // GetChatView is called because binding its data source runs
                // ImportOperationStateData, and that run sets OS_PC and the totals that the pie
                // and the texts below need. The chart view it returns is not added to the frame
                // here.
                View ChatView = GetChatView(this);
                // GetPie divides by OS_PC, so it is built only when the selection has at least one
                // station; otherwise a centred placeholder text is shown.
                if (GlobalDeclare.OS_PC > 0)
                {
                    View PieView = GetPie(this);
                    ContentFL.AddView(PieView);
                }
                else
                {
                    TextView content = new TextView(this);
                    content.Text = "尚無資料";
                    content.TextSize = 24;
                    content.SetTextColor(Color.ParseColor("#c8c8c8"));
                    FrameLayout.LayoutParams param = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent);
                    param.Gravity = GravityFlags.Center;
                    content.LayoutParameters = param;
                    ContentFL.AddView(content);
                }
                // GetTotalMemory(true) forces a collection before measuring, so this logs the live
                // managed memory after the redraw.
                System.Console.WriteLine("OperationStateActivity:" + GC.GetTotalMemory(true));
            }

            // 'done' means the server answered "error", "no" or nothing. The chart area gets the
            // placeholder text, and a toast also appears.
            if (GlobalDeclare.OperationStateStatus.Equals("done"))
            {
                ContentFL.RemoveAllViews();

                TextView content = new TextView(this);
                content.Text = "尚無資料";
                content.TextSize = 24;
                content.SetTextColor(Color.ParseColor("#c8c8c8"));
                FrameLayout.LayoutParams param = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent);
                param.Gravity = GravityFlags.Center;
                content.LayoutParameters = param;
                ContentFL.AddView(content);

                Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();

            }

            // 'fail' covers any exception in the download or the JSON parse. The chart area is
            // left as it was.
            if (GlobalDeclare.OperationStateStatus.Equals("fail"))
            {
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this);
            }

            // These texts are set for every status. On done or fail, ImportOperationStateData has
            // not run in this call, so the OS_* values and totals shown are those left from the
            // last successful load, or their starting values.
            string[] TCString = GlobalDeclare.kWpUnitExchange(GlobalDeclare.OS_TC.ToString());

            // Total output is floored to a whole number before unit conversion, so 1234.9 becomes
            // 1234. Each conversion result is shown as element 0, a space, then element 1.
            int OInt = Convert.ToInt32(Math.Floor(GlobalDeclare.OS_TotalO));
            string[] OString = GlobalDeclare.kWhUnitExchange(OInt.ToString());

            _InfoValueTextView1.Text = TCString[0] + " " + TCString[1];
            _InfoValueTextView2.Text = OString[0] + " " + OString[1];
            _InfoValueTextView3.Text = GlobalDeclare.OS_PC.ToString();

            _DataValueTextView1.Text = (NormalTotal == null ? 0 : NormalTotal.Count).ToString();
            _DataValueTextView2.Text = (AlertTotal == null ? 0 : AlertTotal.Count).ToString();
            _DataValueTextView3.Text = (ErrorTotal == null ? 0 : ErrorTotal.Count).ToString();
        }

        /// <summary>
        /// Downloads the state response and maps it to a status string. A non-empty body other than
        /// "error" or "no" is parsed as a JSON array of OperationStateItemObj into
        /// GlobalDeclare.OperationStateItemList and gives success. "error", "no" or an empty body
        /// give done. Any exception, including a timeout or malformed JSON, gives fail. The list is
        /// replaced only on success.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetOperationStateData(string DataUrl)
        {
            string status = "run";

            try
            {
                using GlobalDeclare.WebClientEx client = new GlobalDeclare.WebClientEx();
                client.Timeout = 30000;
                client.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                Task<string> taskInfo = client.DownloadStringTaskAsync(DataUrl);
                string msg = await taskInfo;

                Console.WriteLine(string.Format("{0} OSA GetOperationStateData 運轉狀態={1}", DateTime.Now, msg));
                if (!msg.Equals("error") & !msg.Equals("no") & !string.IsNullOrEmpty(msg))
                {
                    GlobalDeclare.OperationStateItemList = JsonConvert.DeserializeObject<List<OperationStateItemObj>>(msg);
                    status = "success";
                }
                else
                {
                    status = "done";
                }
            }
            catch (Exception e)
            {
                status = "fail";
            }

            return status;
        }

        /// <summary>
        /// Builds a doughnut chart of the three state counts. Binding DataSource calls
        /// ImportOperationStateData, so this call is also what recomputes the filter, the totals
        /// and the OS_* globals; it must run before GetPie or anything else that reads them.
        /// </summary>
        public View GetChatView(Context context)
        {
            //Define SFChart widget
            Chart = new SfChart(this.BaseContext);

            //Initialize DoughnutSeries
            pieSeries = new DoughnutSeries();
            pieSeries.CircularCoefficient = 0.6f;
            pieSeries.ColorModel.ColorPalette = ChartColorPalette.Custom;
            // The custom colours are applied in data-point order: the first to the NormalTotal
            // count, the second to AlertTotal and the third to ErrorTotal, following the order
            // ImportOperationStateData adds them.
            List<Color> ColorPalette = new List<Color>();
            ColorPalette.Add(Color.ParseColor("#0066FF"));
            ColorPalette.Add(Color.ParseColor("#FFFF77"));
            ColorPalette.Add(Color.ParseColor("#FF8888"));
            pieSeries.ColorModel.CustomColors = ColorPalette;

            pieSeries.EnableAnimation = true;
            pieSeries.DataMarker.ShowLabel = true;
            pieSeries.DataMarker.LabelStyle.TextSize = 14;
            // Each label shows the Y value, which is the station count for that slice.
            pieSeries.DataMarker.LabelContent = Com.Syncfusion.Charts.LabelContent.YValue;
            pieSeries.DataMarkerPosition = CircularSeriesDataMarkerPosition.OutsideExtended;
            // Bind the data source
            pieSeries.DataSource = ImportOperationStateData();
            pieSeries.StrokeColor = Color.ParseColor("#ffffff");
            //Add pie series into series collection.
            Chart.Series.Add(pieSeries);

            return Chart;
        }

        /// <summary>
        /// Builds the custom pie view sized to the content frame. Each slice angle is in whole
        /// degrees: count × 360 / OS_PC with integer division. For example, 3 normal, 1 alert and 4
        /// error stations out of 8 give 135, 45 and 180. OS_PC must be above zero when this is
        /// called.
        /// </summary>
        public View GetPie(Context context)
        {
            CyvenoPieView View = new CyvenoPieView(this.BaseContext);

            // Width and Height are the frame's laid-out size at call time; before the first layout
            // pass they are 0.
            View.ViewWidth = ContentFL.Width;
            View.ViewHeight = ContentFL.Height;

            if (NormalTotal != null)
            {
                View.BValue = (NormalTotal.Count * 360) / GlobalDeclare.OS_PC;
                View.MainText = NormalTotal.Count.ToString();

                // The sub-text is today's output summed over the whole selection, not only over
                // the normal stations.
                string[] OString = GlobalDeclare.kWhUnitExchange(GlobalDeclare.OS_TodayO.ToString());
                View.SubText = OString[0] + " " + OString[1];
            }

            if (AlertTotal != null)
            {
                View.YValue = (AlertTotal.Count * 360) / GlobalDeclare.OS_PC;
            }

            if (ErrorTotal != null)
            {
                View.RValue = (ErrorTotal.Count * 360) / GlobalDeclare.OS_PC;
            }

            return View;
        }

        /// <summary>
        /// Recomputes everything the screen shows from the downloaded list. It merges state counts
        /// into the station list, builds FilterList from the current selection, sums capacity and
        /// output, and sorts station IDs into the three totals. OperationStateItemList and
        /// PowerStationListItemList must already be set.
        /// </summary>
        public static ObservableArrayList ImportOperationStateData()
        {
            // These are reset first because the loop below only adds to them.
            GlobalDeclare.OS_PC = 0;
            GlobalDeclare.OS_TC = 0;
            GlobalDeclare.OS_TodayO = 0;
            GlobalDeclare.OS_TotalO = 0;

            // Each downloaded item updates the first station whose UniqueID equals its
            // PowerStation; items with no matching station are ignored. The values are written
            // into the global station objects, so they stay there after this screen closes.
            foreach (OperationStateItemObj oi in GlobalDeclare.OperationStateItemList)
            {
                for (int i = 0; i < GlobalDeclare.PowerStationListItemList.Count; i++)
                {
                    if (GlobalDeclare.PowerStationListItemList[i].UniqueID == oi.PowerStation)
                    {
                        GlobalDeclare.PowerStationListItemList[i].Normal = oi.Normal;
                        GlobalDeclare.PowerStationListItemList[i].Alert = oi.Alert;
                        GlobalDeclare.PowerStationListItemList[i].Error = oi.Error;
                        GlobalDeclare.PowerStationListItemList[i].OffLine = oi.OffLine;
                        break;
                    }
                }
            }

            //根據選項過濾
            FilterList = new List<PowerStationListItemObj>();
            // A group ID takes its member list from GetCodeListByGID. A group that is not found or
            // has no members adds nothing, which leaves OS_PC at 0 so that the placeholder is
            // shown.
            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID))
            {
                List<int> CodeList = GetCodeListByGID(GlobalDeclare.CurrentSPSGID);
                if (CodeList != null && CodeList.Count > 0)
                {
                    foreach (PowerStationListItemObj i in GlobalDeclare.PowerStationListItemList)
                    {
                        if (CodeList.Contains(i.UniqueID))
                        {
                            FilterList.Add(i);
                        }
                    }
                }
            }

            // An area ID filters by district when a district is also set, and by city otherwise;
            // both are string matches against the station's fields.
            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID))
            {
                if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
                {
                    foreach (PowerStationListItemObj i in GlobalDeclare.PowerStationListItemList)
                    {
                        if (i.PowerStationDistrict.Equals(GlobalDeclare.CurrentSPSDID))
                        {
                            FilterList.Add(i);
                        }
                    }
                }
                else
                {
                    foreach (PowerStationListItemObj i in GlobalDeclare.PowerStationListItemList)
                    {
                        if (i.PowerStationCity.Equals(GlobalDeclare.CurrentSPSAID))
                        {
                            FilterList.Add(i);
                        }
                    }
                }
            }

            // With no group and no area, every station is included; a district set without an area
            // is not checked here.
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID) & string.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID))
            {
                GlobalDeclare.PowerStationListItemList.ForEach(i => FilterList.Add(i));
            }

            NormalTotal = new List<int>();
            AlertTotal = new List<int>();
            ErrorTotal = new List<int>();

            // OS_PC is the number of stations in the selection, and it is the divisor that GetPie
            // uses.
            GlobalDeclare.OS_PC = FilterList.Count;
            foreach (PowerStationListItemObj i in FilterList)
            {
                // Capacity and output arrive as strings; values that do not parse as double are
                // skipped and add nothing.
                double _PowerStationCapacity = 0;
                if (double.TryParse(i.PowerStationCapacity, out _PowerStationCapacity))
                {
                    GlobalDeclare.OS_TC = GlobalDeclare.OS_TC + _PowerStationCapacity;
                }

                double _TodayOutputPower = 0;
                if (double.TryParse(i.TodayOutputPower, out _TodayOutputPower))
                {
                    GlobalDeclare.OS_TodayO = GlobalDeclare.OS_TodayO + _TodayOutputPower;
                }

                double _TotalOutputPower = 0;
                if (double.TryParse(i.TotalOutputPower, out _TotalOutputPower))
                {
                    GlobalDeclare.OS_TotalO = GlobalDeclare.OS_TotalO + _TotalOutputPower;
                }

                // Errors outrank alerts: Alert 0 and Error 0 is normal, any Error above 0 is error
                // even when alerts exist, and alerts alone give alert. So Alert 2, Error 1 goes to
                // ErrorTotal, and Alert 2, Error 0 goes to AlertTotal. Normal and OffLine are not
                // read here.
                if (i.Alert == 0 & i.Error == 0)
                {
                    NormalTotal.Add(i.UniqueID);
                }
                else if (i.Error > 0)
                {
                    ErrorTotal.Add(i.UniqueID);
                }
                else
                {
                    AlertTotal.Add(i.UniqueID);
                }
            }


            ObservableArrayList items = new ObservableArrayList();
            items.Add(new ChartDataPoint("健康", NormalTotal.Count));
            items.Add(new ChartDataPoint("警告", AlertTotal.Count));
            items.Add(new ChartDataPoint("異常", ErrorTotal.Count));
            return items;
        }

        /// <summary>
        /// Returns the member ID list of the group whose PowerStationGroupID, as a string, equals
        /// GID, or an empty list if there is none. The loop does not stop at a match, so with
        /// several matching groups the last one with a non-null member list wins. The group's own
        /// list object is returned, not a new list, so changing it changes the group.
        /// </summary>
        public static List<int> GetCodeListByGID(string GID)
        {
            List<int> CodeList = new List<int>();

            if (GlobalDeclare.PowerStationGroupItemList != null)
            {
                for (int i = 0; i < GlobalDeclare.PowerStationGroupItemList.Count; i++)
                {
                    if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupID.ToString().Equals(GID))
                    {
                        if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID != null)
                        {
                            CodeList = GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID;
                        }
                    }
                }
            }

            return CodeList;
        }

        /// <summary>
        /// On Up, the icon is restored and this screen is closed; any exception from disposing the
        /// FragmentManager is ignored so that Finish still runs.
        /// </summary>
        private void _MainButton1_Touch(object sender, View.TouchEventArgs e)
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
                    this.FragmentManager.Dispose();
                }
                catch(Exception exx)
                {
                }
                this.Finish();
            }
        }

        private void _MainButton2_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon);

                // Any dialog still registered under this tag is removed in the same transaction
                // before the new one is shown, so only one group dialog is open at a time.
                var ft = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("SPSGDialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }
                SPSGDialogFragment df = SPSGDialogFragment.NewInstance(null);
                df.CloseEvent += SPSGDF_CloseEvent;
                df.SelectdValueChanged += SPSGDF_SelectdValueChanged;
                df.Show(ft, "SPSGDialog");
            }
        }


        private void SPSGDF_CloseEvent(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A new selection in the group dialog reloads and redraws the screen with the new filter.
        /// </summary>
        private void SPSGDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetOperationState();
        }

        private void _MainButton3_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon);

                // Same pattern as the group dialog, under its own tag, and its selection callback
                // below also reloads the screen.
                var ft = FragmentManager.BeginTransaction();
                var prev = FragmentManager.FindFragmentByTag("SPSADialog");
                if (prev != null)
                {
                    ft.Remove(prev);
                }
                SPSADialogFragment df = SPSADialogFragment.NewInstance(null);
                df.CloseEvent += SPSADF_CloseEvent;
                df.SelectdValueChanged += SPSADF_SelectdValueChanged;
                df.Show(ft, "SPSADialog");
            }
        }

        private void SPSADF_CloseEvent(object sender, EventArgs e)
        {
        }

        private void SPSADF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetOperationState();
        }

        private void _MainButton4_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon);

                ConfirmLogOutAlert();
            }
        }

        /// <summary>
        /// Asks the user to confirm logout. The builder's button callbacks are empty; Click
        /// handlers are attached to the real buttons after Show, because AlertDialog.GetButton
        /// returns the buttons only once the dialog is shown. The positive slot is labelled Cancel
        /// and the negative slot OK, so PointButton_OK is fetched from the negative slot.
        /// </summary>
        public void ConfirmLogOutAlert()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("系統登出");
            alert.SetMessage("確定登出?");
            alert.SetPositiveButton("Cancel", (senderAlert, args) =>
            {
            });

            alert.SetNegativeButton("OK", (senderAlert, args) =>
            {
            });

            Android.App.AlertDialog ConfirmDialog = alert.Create();
            ConfirmDialog.Show();
            Button PointButton_Cancel = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
            Button PointButton_OK = ConfirmDialog.GetButton((int)DialogButtonType.Negative);

            // OK opens LoginActivity and finishes this screen; an exception from disposing the
            // FragmentManager is swallowed so that Finish still runs.
            PointButton_OK.Click += (object sender, EventArgs args) =>
            {
                ConfirmDialog.Dismiss();

                var mainIntent = new Intent(this, typeof(LoginActivity));
                this.StartActivity(mainIntent);

                try
                {
                    this.FragmentManager.Dispose();
                }
                catch (Exception exx)
                {
                }
                this.Finish();
            };
            PointButton_Cancel.Click += (object sender, EventArgs args) =>
            {
                ConfirmDialog.Dismiss();
            };
        }

    }

    /// <summary>
    /// One record of the state response; Newtonsoft.Json matches JSON keys to these property names.
    /// PowerStation is compared with a station's UniqueID in ImportOperationStateData.
    /// </summary>
    public class OperationStateItemObj
    {
        public int PowerStation { get; set; }
        public int Normal { get; set; }
        public int Alert { get; set; }
        public int Error { get; set; }
        public int OffLine { get; set; }
    }

    /// <summary>
    /// Chart tooltip behaviour that keeps the context it is built with and draws tooltips exactly
    /// as the base class does.
    /// </summary>
    public class OperationStateTooltipBehavior : ChartTooltipBehavior
    {
        Context context;
        public OperationStateTooltipBehavior(Context con)
        {
            context = con;
        }

        protected override void DrawTooltip(Android.Graphics.Canvas canvas, TooltipView tooltipView)
        {
            base.DrawTooltip(canvas, tooltipView);
        }

    }

}
