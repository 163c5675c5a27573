/*
 * Shows live inverter readings for one power station in a grid, downloading them as JSON and
 * choosing between a grid, a no-data message or an alert by the returned status string. OnCreate
 * wires four main buttons and an express button, starts GetRealTime, then runs InitLayout, which
 * hides the content area, sizes it for the current orientation and starts a 500 ms timer whose
 * tick reveals it on the UI thread. GetRealTime awaits GetRealTimeData, which stores parsed rows
 * in GlobalDeclare.RealTimeItemList, and on success builds a fresh grid through GetGridView.
 * Station picker dialogs and pull-to-refresh reload through GetRealTime, while the express dialog
 * and logout leave for other activities. The classes after the activity are plain data holders,
 * two of which raise PropertyChanged from every setter.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;

using Syncfusion.SfDataGrid;


using System.IO;
using System.Threading.Tasks;
using System.Threading;
using System.Timers;
using Color = Android.Graphics.Color;
using Android.Graphics;
using Newtonsoft.Json;

using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using FFImageLoading.Work;
using FFImageLoading.Config;
using Syncfusion.Linq;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;


namespace DalriNo
{
    /// <summary>
    /// Listing Orientation and ScreenSize in ConfigurationChanges keeps the activity alive on
    /// rotation, so Android calls OnConfigurationChanged instead of recreating it, and the
    /// downloaded grid survives a turn of the device.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar", ConfigurationChanges = (Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize))]
    public class RealTimeDataActivity : Activity
    {
        /// <summary>
        /// CustomRedrawed resets its size to fill the parent after every layout pass started by
        /// InitLayout.
        /// </summary>
        private LinearLayout _RootLinearLayout;
        
        /// <summary>
        /// Holds either the data grid or the no-data text; each load clears it before adding a
        /// single new view, so results never pile up.
        /// </summary>
        private FrameLayout ContentFL;
        /// <summary>
        /// Replaced by a new grid on each successful load; pull-to-refresh marks whichever grid is
        /// current as busy.
        /// </summary>
        private SfDataGrid SfGrid;
        private ImageButton _MainButton1;
        private ImageButton _MainButton2;
        private ImageButton _MainButton3;
        private ImageButton _MainButton4;
        private ImageButton _ExpressButton;
        private TextView _DescriptionTextView;
        /// <summary>
        /// Visible only in the tall layout; InitLayout sets it to Gone in the wide one.
        /// </summary>
        private LinearLayout _BottomBar;

        private Android.App.ProgressDialog LoadingDialog;

        /// <summary>
        /// Used as a one-shot delay: InitLayout starts it and the first Elapsed stops it, so each
        /// layout pass reveals the content once, 500 ms later.
        /// </summary>
        private System.Timers.Timer MainTimer;
        /// <summary>
        /// Set only by OnDestroy and read by GetRealTime once its download finishes.
        /// </summary>
        private bool Destroyed;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // SetStatusBarColor exists from API 21; the translucent flag is cleared and
            // DrawsSystemBarBackgrounds added so the opaque dark grey (62, 62, 63) actually paints
            // the status bar.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                var window = Window;
                window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
                window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Color.Argb(255, 62, 62, 63));
            }

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RealTimeDataLayout);

            // Marks this screen as express choice "5", the value ExDF_SelectdValueChanged maps
            // back to RealTimeDataActivity.
            GlobalDeclare.ExpressID = "5";

            // No SynchronizingObject is set, so Elapsed fires on a thread-pool thread;
            // MainTimer_Elapsed hops to the UI thread before touching any view.
            MainTimer = new System.Timers.Timer();
            MainTimer.Interval = 500;
            MainTimer.Elapsed += MainTimer_Elapsed;

            _RootLinearLayout = FindViewById<LinearLayout>(Resource.Id.RealTimeDataLayout_RootLinearLayout);
            

            _DescriptionTextView = FindViewById<TextView>(Resource.Id.RealTimeDataLayout_DescriptionTextView);

            ContentFL = FindViewById<FrameLayout>(Resource.Id.RealTimeDataLayout_ContentFrameLayout);

            _BottomBar = FindViewById<LinearLayout>(Resource.Id.RealTimeDataLayout_BottomBar);

            _MainButton1 = FindViewById<ImageButton>(Resource.Id.RealTimeDataLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;

            _MainButton2 = FindViewById<ImageButton>(Resource.Id.RealTimeDataLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;

            _MainButton3 = FindViewById<ImageButton>(Resource.Id.RealTimeDataLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;

            _MainButton4 = FindViewById<ImageButton>(Resource.Id.RealTimeDataLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;

            _ExpressButton = FindViewById<ImageButton>(Resource.Id.RealTimeDataLayout_ExpressButton);
            _ExpressButton.Touch += _ExpressButton_Touch;

            // GetRealTime is async void, so it returns here once its download is pending and
            // InitLayout runs before the grid exists; the grid is added whenever the download
            // completes.
            GetRealTime();
            InitLayout();

            // GetTotalMemory(true) waits for a garbage collection before measuring, so each of
            // these log lines also forces a collection.
            System.Console.WriteLine("RealTimeDataActivity:" + System.GC.GetTotalMemory(true).ToString());
        }

        /// <summary>
        /// Builds a new grid each call, bound to DataSrc.ImportRealTimeData(); AutoGeneratingColumn
        /// is hooked before ItemsSource is set so every generated column passes through
        /// GridAutoGenerateColumns.
        /// </summary>
        public Android.Views.View GetGridView(Context context)
        {
            SfGrid = new SfDataGrid(this.BaseContext);
            SfGrid.SetBackgroundColor(Color.ParseColor("#00000000"));
            SfGrid.AutoGeneratingColumn += GridAutoGenerateColumns;

            // Pulling down on the grid runs ExecutePullToRefreshCommand, which reloads through the
            // same path as the first load.
            SfGrid.AllowPullToRefresh = true;
            //Execute the command using the SfGrid.AllowPullToRefresh
            SfGrid.PullToRefreshCommand = new Command(ExecutePullToRefreshCommand);


            // With selection off, taps on rows do not highlight them; sorting by header taps still
            // works.
            SfGrid.SelectionMode = Syncfusion.SfDataGrid.SelectionMode.None;
            SfGrid.AllowSorting = true;
            // With tri-state sorting a third tap on the same header clears the sort and restores
            // source order.
            SfGrid.AllowTriStateSorting = true;

            // Keeps the first generated column in place while the others scroll sideways.
            SfGrid.FrozenColumnsCount = 1;

            // Cells, borders and header are fully transparent (alpha 00), so the activity
            // background shows through except on alternate rows, which are painted dark.
            SfGrid.GridStyle.AlternatingRowColor = Color.Rgb(35, 31, 32);
            SfGrid.GridStyle.CellBackground = Color.ParseColor("#00000000");
            SfGrid.GridStyle.CellForeground = Color.ParseColor("#ffffff");
            SfGrid.GridStyle.BorderColor = Color.ParseColor("#00000000");
            SfGrid.GridStyle.HeaderBackground = Color.ParseColor("#00000000");
            SfGrid.GridStyle.HeaderForeground = Color.ParseColor("#dcdcdc");

            SfGrid.ItemsSource = DataSrc.ImportRealTimeData();

            return SfGrid;
        }

        /// <summary>
        /// Down swaps in the pressed icon; Up restores the normal icon and opens the express
        /// dialog, whose selection decides the next screen.
        /// </summary>
        private void _ExpressButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon_p);
            }
            if (e.Event.Action == MotionEventActions.Up)
            {
                _ExpressButton.SetImageResource(Resource.Drawable.ExpressIcon);

                // A dialog still registered under the ExpressDialog tag is removed in the same
                // transaction that shows the new one, so a repeated tap replaces the old dialog
                // instead of stacking a second.
                FragmentTransaction ft = FragmentManager.BeginTransaction();

                Fragment prev = FragmentManager.FindFragmentByTag("ExpressDialog");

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

        private void ExDF_CloseEvent(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the screen matching GlobalDeclare.ExpressID: "1" energy report, "2" inverter
        /// report, "3" revenue report, "4" year comparison, "5" a fresh instance of this screen,
        /// "6" event log.
        /// </summary>
        private void ExDF_SelectdValueChanged(object sender, EventArgs e)
        {
            Intent intent;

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
            // Finish runs after the switch whatever the ID, so a value outside "1" to "6" closes
            // this screen without opening another.
            this.Finish();
        }

        /// <summary>
        /// Runs on the UI thread 500 ms after InitLayout; it makes the root fill the window,
        /// requests a new layout and then shows the content area that InitLayout hid.
        /// </summary>
        private void CustomRedrawed()
        {
            _RootLinearLayout.LayoutParameters.Height = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.LayoutParameters.Width = ViewGroup.LayoutParams.MatchParent;
            _RootLinearLayout.RequestLayout();

            ContentFL.Visibility = ViewStates.Visible;
            ContentFL.Invalidate();

            System.Console.WriteLine("RealTimeDataActivity:" + System.GC.GetTotalMemory(true).ToString());
        }

        /// <summary>
        /// The grid is not updated in place: when data arrives GetRealTime adds a brand new grid in
        /// place of this one.
        /// </summary>
        private void ExecutePullToRefreshCommand()
        {
            //Perform the pull to refresh operation
            //Set the SfGrid IsBusy property as true
            this.SfGrid.IsBusy = true;
            GetRealTime();
            //Set the SfGrid IsBusy property as false
            this.SfGrid.IsBusy = false;

        }

        /// <summary>
        /// Called on rotation instead of recreation; InitLayout reapplies the bottom margin and
        /// bottom-bar visibility for the new orientation and schedules another reveal.
        /// </summary>
        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);

            InitLayout();

        }
        /// <summary>
        /// Hides the content, picks a bottom margin by rotation and restarts the reveal timer.
        /// Example at density 2.0: Rotation0 gives a 200 px bottom margin with the bottom bar
        /// shown; Rotation90 gives 60 px and removes the bar from the layout.
        /// </summary>
        private void InitLayout()
        {
            ContentFL.Visibility = ViewStates.Invisible;

            Android.Views.SurfaceOrientation CurrentOrientation = WindowManager.DefaultDisplay.Rotation;

            // Rotation0 and Rotation180 take the tall layout with the bottom bar; Rotation90 and
            // Rotation270 take the short one.
            if (CurrentOrientation == SurfaceOrientation.Rotation0 || CurrentOrientation == SurfaceOrientation.Rotation180)
            {
                RelativeLayout.LayoutParams content_layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
                content_layoutParams.SetMargins(0, 0, 0, dp2px(100));
                ContentFL.LayoutParameters = content_layoutParams;
                _BottomBar.Visibility = ViewStates.Visible;
            }
            else
            {
                RelativeLayout.LayoutParams content_layoutParams = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.FillParent, ViewGroup.LayoutParams.FillParent);
                content_layoutParams.SetMargins(0, 0, 0, dp2px(30));
                ContentFL.LayoutParameters = content_layoutParams;
                // Gone, unlike Invisible, frees the bar's space so the content can use the smaller
                // 30 dp margin.
                _BottomBar.Visibility = ViewStates.Gone;
            }

            System.Console.WriteLine("PowerStationEventLogActivity:" + System.GC.GetTotalMemory(true).ToString());
            // Starting a stopped timer begins a fresh 500 ms countdown, so each call schedules
            // exactly one CustomRedrawed.
            MainTimer.Start();
        }

        /// <summary>
        /// Stopping first makes the timer fire once per start; RunOnUiThread is needed because
        /// Elapsed runs off the UI thread and Android views may only be changed on it.
        /// </summary>
        private void MainTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MainTimer.Stop();
            RunOnUiThread(() => { CustomRedrawed(); });
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Every touch anywhere on this screen refreshes GlobalDeclare.LastActTime, the idle clock
        /// OnResume checks.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Example: last touch 150 s ago gives TotalSeconds 150 > 120, so LoginActivity opens
            // and this screen closes; at exactly 120 s the screen stays.
            TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (ts.TotalSeconds > 120)
            {
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                this.Finish();
            }

        }

        /// <summary>
        /// Setting Destroyed lets a pending GetRealTime stop before touching views, and disposing
        /// the timer stops any further ticks.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();
            Destroyed = true;
            MainTimer.Dispose();
            this.Dispose();
            GC.Collect(); 
        }

        /// <summary>
        /// Shared load path for OnCreate, both station picker dialogs and pull-to-refresh. The
        /// result travels through GlobalDeclare.RealTimeStatus: "success" shows a new grid, "done"
        /// a centred no-data text plus a toast, "fail" an alert that leaves the previous content in
        /// place.
        /// </summary>
        public async void GetRealTime()
        {
            CreateDialog();

            // With no station chosen yet, the first entry in the station list becomes current; if
            // the list is null or empty the ID stays empty and the request goes out with an empty
            // psid.
            if (String.IsNullOrEmpty(GlobalDeclare.CurrentPowerStationID)
                && GlobalDeclare.PowerStationListItemList != null && GlobalDeclare.PowerStationListItemList.Count > 0)
            {
                GlobalDeclare.CurrentPowerStationID = GlobalDeclare.PowerStationListItemList[0].UniqueID.ToString();
                GlobalDeclare.CurrentPowerStationName = GlobalDeclare.PowerStationListItemList[0].PowerStationName;

            }
            _DescriptionTextView.Text = GlobalDeclare.CurrentPowerStationName;

            // Example: station ID 12 gives RootUrl + "RealTimeData.ashx?psid=12".
            string DataUrl = GlobalDeclare.RootUrl + "RealTimeData.ashx?psid=" + GlobalDeclare.CurrentPowerStationID;
            Console.WriteLine(string.Format("{0} RTDA GetRealTime 取回資料 url={1}", DateTime.Now, DataUrl));
            // Cleared before the await so anything reading RealTimeStatus during the download sees
            // an empty value rather than the previous result.
            GlobalDeclare.RealTimeStatus = "";
            string Status = await GetRealTimeData(DataUrl);
            GlobalDeclare.RealTimeStatus = Status;
            // A screen left while the request ran has been disposed, so its views are left alone.
            if (Destroyed)
            {
                return;
            }

            if (GlobalDeclare.RealTimeStatus.Equals("success"))
            {
                // The old grid, if any, is dropped by RemoveAllViews; only the newest grid stays
                // attached and referenced by SfGrid.
                Android.Views.View gridView = GetGridView(this);
                ContentFL.RemoveAllViews();
                ContentFL.AddView(gridView);
            }
            if (GlobalDeclare.RealTimeStatus.Equals("done"))
            {
                // Built in code with WrapContent size and Center gravity, so it sits in the middle
                // of the FrameLayout.
                TextView EventTextView = new TextView(this);
                EventTextView.Text = "尚無資料";
                EventTextView.TextSize = 24;
                EventTextView.SetTextColor(Color.ParseColor("#c8c8c8"));
                FrameLayout.LayoutParams _LayoutParams = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent);
                _LayoutParams.Gravity = GravityFlags.Center;
                EventTextView.LayoutParameters = _LayoutParams;

                ContentFL.RemoveAllViews();
                ContentFL.AddView(EventTextView);

                Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
            }
            // No view change here, so a failed reload keeps whatever grid or message was shown
            // before.
            if (GlobalDeclare.RealTimeStatus.Equals("fail"))
            {
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this);
            }

            System.Console.WriteLine("RealTimeDataActivity:" + System.GC.GetTotalMemory(true).ToString());

            HideDialog();
        }

        /// <summary>
        /// Returns "success" after parsing a JSON array into GlobalDeclare.RealTimeItemList, "done"
        /// when the body is "error", "no" or empty, and "fail" on any exception, including network
        /// errors and JSON that does not parse. The initial "run" is always overwritten, and
        /// RealTimeItemList changes only on success.
        /// </summary>
        public async Task<string> GetRealTimeData(string DataUrl)
        {
            string Result = "run";

            try
            {
                using GlobalDeclare.WebClientEx webClient = new GlobalDeclare.WebClientEx();
                webClient.Timeout = 30000;
                webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");

                var resultContent = webClient.DownloadStringTaskAsync(DataUrl);
                string Response = await resultContent;
                Console.WriteLine(string.Format("{0} RTDA GetRealTimeData 即時數據={1}", DateTime.Now, Response));
                // The single & evaluates all three tests without short-circuiting; all three must
                // hold for the body to be parsed.
                if (!Response.Equals("error") & !Response.Equals("no") & (!String.IsNullOrEmpty(Response)))
                {
                    GlobalDeclare.RealTimeItemList = JsonConvert.DeserializeObject<List<RealTimeItemObj>>(Response);
                    Result = "success";
                    
                }
                else
                {
                    Result = "done";
                }
            }
            catch (Exception)
            {
                Result = "fail";
            }
            return Result;
        }

        public void CreateDialog()
        {

        }
        public void HideDialog()
        {

        }


        /// <summary>
        /// Runs once per generated column; names matching RealTimeObj's eight properties each get
        /// their own header text, centred text and cell text size 12, while any other mapping name
        /// keeps the grid's defaults.
        /// </summary>
        private void GridAutoGenerateColumns(object sender, AutoGeneratingColumnArgs e)
        {
            if (e.Column.MappingName == "InverterID")
            {
                e.Column.HeaderText = "逆變器";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
                
            }
            else if (e.Column.MappingName == "DcVol")
            {
                e.Column.HeaderText = "直流電壓";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
               
            }
            else if (e.Column.MappingName == "DcCurrent")
            {
                e.Column.HeaderText = "直流電流";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
                
            }
            else if (e.Column.MappingName == "AcVol")
            {
                e.Column.HeaderText = "交流電壓";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
                
            }
            else if (e.Column.MappingName == "AcCurrent")
            {
                e.Column.HeaderText = "交流電流";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
               
            }
            else if (e.Column.MappingName == "OutputPower")
            {
                e.Column.HeaderText = "輸出功率";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
                
            }
            else if (e.Column.MappingName == "TotalOutputPower")
            {
                e.Column.HeaderText = "累積發電量";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            else if (e.Column.MappingName == "LogTime")
            {
                e.Column.HeaderText = "取樣時間";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
                
            }
        }

        /// <summary>
        /// Down shows the pressed icon; Up restores it and closes this screen.
        /// </summary>
        private void _MainButton1_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon_p);
            }
            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon);

                FragmentManager.Dispose();
                this.Finish();
            }
        }

        /// <summary>
        /// Opens the PSGDialog picker and locks portrait while it is shown; closing unlocks, and a
        /// selection reloads data through GetRealTime.
        /// </summary>
        private void _MainButton2_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon_p);
            }
            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon);

                FragmentTransaction ft = FragmentManager.BeginTransaction();

                Fragment prev = FragmentManager.FindFragmentByTag("PSGDialog");

                if (prev != null)
                {
                    ft.Remove(prev);
                }
                PSGDialogFragment PSGDF = PSGDialogFragment.NewInstance(null);
                PSGDF.CloseEvent += PSGDF_CloseEvent;
                PSGDF.SelectdValueChanged += PSGDF_SelectdValueChanged;
                PSGDF.Show(ft, "PSGDialog");
                // The lock stops this screen from rotating under the dialog; PSGDF_CloseEvent
                // releases it by setting Unspecified.
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSGDF_CloseEvent(object sender, EventArgs e)
        {
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }
        /// <summary>
        /// Reloads with whatever station GlobalDeclare now holds; the orientation lock is released
        /// only by the close handler, not here.
        /// </summary>
        private void PSGDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetRealTime();
        }

        /// <summary>
        /// Same pattern as the PSGDialog button, with the PSADialog tag: remove any prior dialog,
        /// show a new one, lock portrait until its CloseEvent.
        /// </summary>
        private void _MainButton3_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon_p);
            }
            if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton3.SetImageResource(Resource.Drawable.MainButton3Icon);

                FragmentTransaction ft = FragmentManager.BeginTransaction();

                Fragment prev = FragmentManager.FindFragmentByTag("PSADialog");

                if (prev != null)
                {
                    ft.Remove(prev);
                }
                PSADialogFragment PSADF = PSADialogFragment.NewInstance(null);
                PSADF.CloseEvent += PSADF_CloseEvent;
                PSADF.SelectdValueChanged += PSADF_SelectdValueChanged;
                PSADF.Show(ft, "PSADialog");
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSADF_CloseEvent(object sender, EventArgs e)
        {
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }
        private void PSADF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetRealTime();
        }

        /// <summary>
        /// Down shows the pressed icon; Up restores it and asks for logout confirmation instead of
        /// logging out at once.
        /// </summary>
        private void _MainButton4_Touch(object sender, View.TouchEventArgs e)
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
        /// The positive slot carries Cancel and the negative slot OK; the buttons are fetched after
        /// Show because GetButton returns them only once the dialog has been shown.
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
            AlertDialog ConfirmDialog = alert.Create();
            ConfirmDialog.Show();

            // Attaching Click replaces the dialog's own dismissal, so each handler dismisses
            // explicitly.
            var cancelButton = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
            var okButton = ConfirmDialog.GetButton((int)DialogButtonType.Negative);

            // OK dismisses, opens LoginActivity and finishes this screen; Cancel below only
            // dismisses.
            okButton.Click += (senderAlert, args) =>
            {
                ConfirmDialog.Dismiss();
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);

                FragmentManager.Dispose();
                this.Finish();
            };
            cancelButton.Click += (sender1, args) =>
            {
                ConfirmDialog.Dismiss();
            };
        }

        /// <summary>
        /// Converts density-independent pixels to pixels for this display; the cast truncates, so
        /// 30 dp at density 1.5 gives 45 and 25 dp at density 1.5 gives 37 (from 37.5).
        /// </summary>
        public int dp2px(int DpValue)
        {
            int Result = (int)TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, DpValue, this.Resources.DisplayMetrics);
            return Result;
        }

    }

    /// <summary>
    /// Holds a replaceable collection of RealTimeObj rows; the Products setter raises no
    /// notification, so only changes inside the ObservableCollection are announced to listeners.
    /// </summary>
    public class SortingViewModel
    {
        public SortingViewModel()
        {
        }
        private ObservableCollection<RealTimeObj> products;
        public ObservableCollection<RealTimeObj> Products
        {
            get { return products; }
            set { products = value; }
        }
    }
    /// <summary>
    /// Each setter stores the value and raises PropertyChanged with that property's own name, even
    /// when the new value equals the old one.
    /// </summary>
    public class Products : INotifyPropertyChanged
    {
        public Products()
        {
        }

        private int supplierID;
        private int productID;
        private string productName;
        private int quantity;
        private int unitPrice;
        private int unitsInStock;

        public event PropertyChangedEventHandler PropertyChanged;

        public int SupplierID
        {
            get { return supplierID; }
            set
            {
                supplierID = value;
                RaisePropertyChanged("SupplierID");
            }
        }

        public int ProductID
        {
            get { return productID; }
            set
            {
                productID = value;
                RaisePropertyChanged("ProductID");
            }
        }
        public string ProductName
        {
            get { return productName; }
            set
            {
                productName = value;
                RaisePropertyChanged("ProductName");
            }
        }

        public int Quantity
        {
            get { return quantity; }
            set
            {
                quantity = value;
                RaisePropertyChanged("Quantity");
            }
        }
        public int UnitPrice
        {
            get { return unitPrice; }

            set
            {
                unitPrice = value;
                RaisePropertyChanged("UnitPrice");
            }
        }

        public int UnitsInStock
        {
            get { return unitsInStock; }
            set
            {
                unitsInStock = value;
                RaisePropertyChanged("UnitsInStock");
            }
        }

        /// <summary>
        /// The null check covers the case of no subscribers, when the event field is null.
        /// </summary>
        private void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

    }
    /// <summary>
    /// One inverter reading with every value kept as a string; the property names match the mapping
    /// names GridAutoGenerateColumns gives headers to, and each setter raises PropertyChanged with
    /// its own name.
    /// </summary>
    public class RealTimeObj : INotifyPropertyChanged
    {
        private string _InverterID;
        private string _DcVol;
        private string _DcCurrent;
        private string _AcVol;
        private string _AcCurrent;
        private string _OutputPower;
        private string _LogTime;
        private string _TotalOutputPower;


        public RealTimeObj()
        {
        }

        public string InverterID
        {
            get { return _InverterID; }
            set
            {
                _InverterID = value;
                RaisePropertyChanged("InverterID");
            }
        }

        public string DcVol
        {
            get { return _DcVol; }
            set
            {
                _DcVol = value;
                RaisePropertyChanged("DcVol");
            }
        }

        public string DcCurrent
        {
            get { return _DcCurrent; }
            set
            {
                _DcCurrent = value;
                RaisePropertyChanged("DcCurrent");
            }
        }

        public string AcVol
        {
            get { return _AcVol; }
            set
            {
                _AcVol = value;
                RaisePropertyChanged("AcVol");
            }
        }

        public string AcCurrent
        {
            get { return _AcCurrent; }
            set
            {
                _AcCurrent = value;
                RaisePropertyChanged("AcCurrent");
            }
        }

        public string OutputPower
        {
            get { return _OutputPower; }
            set
            {
                _OutputPower = value;
                RaisePropertyChanged("OutputPower");
            }
        }

        public string LogTime
        {
            get { return _LogTime; }
            set
            {
                _LogTime = value;
                RaisePropertyChanged("LogTime");
            }
        }

        public string TotalOutputPower
        {
            get { return _TotalOutputPower; }
            set
            {
                _TotalOutputPower = value;
                RaisePropertyChanged("TotalOutputPower");
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
