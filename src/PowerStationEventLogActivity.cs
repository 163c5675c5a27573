/*
 * Shows a power station's event log as a sortable grid for a chosen date range, station and set of
 * event types, with data fetched as JSON from a web handler. OnCreate wires the date buttons,
 * dialog buttons and the one-shot redraw timer, then calls GetPowerStationEventLog. That method
 * builds the query from shared GlobalDeclare state and the date button texts, and awaits
 * GetPowerStationEventLogData, which parses the reply into GlobalDeclare and returns a "success",
 * "done" or "fail" status. GetGridView and ImportPowerStationEventLogData then turn that list into
 * PowerStationEventLogItemObj rows; otherwise an empty-state label or an alert is shown.
 * InitLayout and MainTimer hide the content on each layout change and reveal it half a second
 * later.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Content.Res;
using System.Timers;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using Android.Widget;
using Android.App;
using Android.Graphics.Drawables;
using Android.Graphics;
using Android.Runtime;
using Android.Text;
using Syncfusion.SfDataGrid;
using Color = Android.Graphics.Color;
using Android.Gestures;
using Android.Util;
using System.Threading.Tasks;

namespace DalriNo
{
    /// <summary>
    /// Because ConfigurationChanges lists Orientation and ScreenSize, rotation does not recreate
    /// the activity; Android calls OnConfigurationChanged instead, which reruns InitLayout against
    /// the already loaded grid.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar", ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class PowerStationEventLogActivity : Activity
    {
        // Declare Variable -------------------------------------------
        FrameLayout ContentFL;
        /// <summary>
        /// The Text of these two buttons is the only place the chosen start and end dates are kept,
        /// and GetPowerStationEventLog sends that text unchanged as the sd and ed query values.
        /// </summary>
        Button _SDButton, _EDButton;
        ImageButton _ExpressButton, _FilterButton;
        TextView _DescriptionTextView;
        /// <summary>
        /// Replaced with a new grid on every successful fetch, so it stays null until the first
        /// "success" reply arrives.
        /// </summary>
        SfDataGrid SfGrid;
        /// <summary>
        /// Rebuilt each time a fetch returns "done", and then replaces whatever ContentFL was
        /// showing.
        /// </summary>
        TextView _NullTextView;
        ImageButton _MainButton1, _MainButton2, _MainButton3, _MainButton4;
        LinearLayout _RootLinearLayout, _BottomBar;
        private ProgressDialog LoadingDialog;
        /// <summary>
        /// Used as a one-shot delay: InitLayout starts it and MainTimer_Elapsed stops it on its
        /// first tick.
        /// </summary>
        System.Timers.Timer MainTimer;
        /// <summary>
        /// Sequence number of the most recent fetch; each GetPowerStationEventLog call takes the
        /// next value before awaiting and compares its own value against this field afterwards.
        /// </summary>
        int EventLogRequest;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Create your application here	
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                // The status bar colour only takes effect when the window draws the system bar
                // backgrounds and is not translucent, so both flags are set before the colour; the
                // API level check guards calls that exist only from API 21.
                Window window = this.Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Color.Argb(255, 62, 62, 63));
            }

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.PowerStationEventLogLayout);

            // "6" is the case in ExDF_SelectdValueChanged that opens this activity, so the shared
            // value marks this screen as the current one when the express menu opens.
            GlobalDeclare.ExpressID = "6";

            // Interval is 500 ms; AutoReset is left at its default, which is why the Elapsed
            // handler stops the timer itself.
            MainTimer = new System.Timers.Timer();
            MainTimer.Interval = 500;
            MainTimer.Elapsed += MainTimer_Elapsed;

            _RootLinearLayout = FindViewById<LinearLayout>(Resource.Id.PowerStationEventLogLayout_RootLinearLayout);

            _DescriptionTextView = FindViewById<TextView>(Resource.Id.PowerStationEventLogLayout_DescriptionTextView);
            _BottomBar = FindViewById<LinearLayout>(Resource.Id.PowerStationEventLogLayout_BottomBar);

            ContentFL = FindViewById<FrameLayout>(Resource.Id.PowerStationEventLogLayout_ContentFrameLayout);
            _FilterButton = FindViewById<ImageButton>(Resource.Id.PowerStationEventLogLayout_FilterButton);
            _FilterButton.Touch += _FilterButton_Touch;

            _SDButton = FindViewById<Button>(Resource.Id.PowerStationEventLogLayout_SDButton);
            // Both dates start as today, so the first query covers one day; the yyyy-MM-dd text
            // set here is the same text that goes into the URL.
            _SDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            _SDButton.Click += delegate
            {
                // Any dialog left under the same tag is removed in the same transaction that Show
                // commits, so only one start-date picker exists at a time.
                FragmentTransaction Ft = FragmentManager.BeginTransaction();
                Fragment prev = FragmentManager.FindFragmentByTag("SDDialog");
                if (prev != null)
                {
                    Ft.Remove(prev);
                }

                // The callback first writes the picked date into the button text and then
                // refetches, because GetPowerStationEventLog reads the date from that text.
                DatePickerFragment DF = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _SDButton.Text = time.ToString("yyyy-MM-dd");
                    GetPowerStationEventLog();
                });
                DF.Show(Ft, "SDDialog");
            };

            _EDButton = FindViewById<Button>(Resource.Id.PowerStationEventLogLayout_EDButton);
            _EDButton.Text = DateTime.Today.ToString("yyyy-MM-dd");
            _EDButton.Click += delegate
            {
                FragmentTransaction Ft = FragmentManager.BeginTransaction();
                Fragment prev = FragmentManager.FindFragmentByTag("EDDialog");
                if (prev != null)
                {
                    Ft.Remove(prev);
                }

                // Same pattern as the start date under its own tag; picking an end date refetches
                // straight away.
                DatePickerFragment DF = DatePickerFragment.NewInstance(delegate (DateTime time)
                {
                    _EDButton.Text = time.ToString("yyyy-MM-dd");
                    GetPowerStationEventLog();
                });
                DF.Show(Ft, "EDDialog");
            };

            _MainButton1 = FindViewById<ImageButton>(Resource.Id.PowerStationEventLogLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;
            _MainButton2 = FindViewById<ImageButton>(Resource.Id.PowerStationEventLogLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;
            _MainButton3 = FindViewById<ImageButton>(Resource.Id.PowerStationEventLogLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;
            _MainButton4 = FindViewById<ImageButton>(Resource.Id.PowerStationEventLogLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;
            _ExpressButton = FindViewById<ImageButton>(Resource.Id.PowerStationEventLogLayout_ExpressButton);
            _ExpressButton.Touch += _ExpressButton_Touch;

            // The fetch is async and returns at its first await, so InitLayout below runs before
            // the reply arrives and may hide ContentFL while the request is still pending.
            GetPowerStationEventLog();

            InitLayout();

            // GetTotalMemory(true) forces a collection before reading, so the logged value is the
            // managed heap size after a GC.
            System.Console.WriteLine("PowerStationEventLogActivity:" + GC.GetTotalMemory(true).ToString());
        }

        public override void OnWindowFocusChanged(bool hasFocus)
        {
            // Buttons have their final measured size once the window gains focus;
            // Bitmap.CreateScaledBitmap rejects a width or height of zero, so scaling earlier
            // could fail.
            if (hasFocus)
            {
                SclaeBackground(_SDButton);
                SclaeBackground(_EDButton);
            }
        }

        /// <summary>
        /// Decodes the Sbutton drawable on every call and stretches it to the button's current
        /// pixel size, so each focus gain allocates two new bitmaps per button.
        /// </summary>
        private void SclaeBackground(Button Tgt)
        {
            Bitmap sourceBitmap = BitmapFactory.DecodeResource(Resources, Resource.Drawable.Sbutton);
            Bitmap scaledBitmap = Bitmap.CreateScaledBitmap(sourceBitmap, Tgt.Width, Tgt.Height, true);

            Tgt.SetBackgroundDrawable(new BitmapDrawable(scaledBitmap));
        }

        /// <summary>
        /// The filter dialog has changed GlobalDeclare.PSELQueryType, so the refetch builds its
        /// para list from the new flags.
        /// </summary>
        private void PSELTDF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetPowerStationEventLog();
        }

        private void PSELTDF_CloseEvent(object sender, EventArgs e)
        {
            // Releases the portrait lock that _FilterButton_Touch set while the filter dialog was
            // open.
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Every touch passes through here, so LastActTime holds the time of the last user
            // input; OnResume uses it as the idle clock.
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        protected override void OnResume()
        {
            base.OnResume();
            // Ticks are 100 ns units, so the difference gives the idle time; e.g. leaving the app
            // for 3 minutes gives 180 s, which is over 120, so the login screen opens and this
            // activity finishes, while exactly 120 s stays.
            TimeSpan ActTime = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);

            if (ActTime.TotalSeconds > 120)
            {
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                Finish();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            MainTimer.Dispose();
            Dispose();
            GC.Collect();
        }

        /// <summary>
        /// Bound to the grid's pull gesture in GetGridView, so SfGrid is already set when this
        /// runs.
        /// </summary>
        private void ExecutePullToRefreshCommand()
        {
            SfGrid.IsBusy = true;
            GetPowerStationEventLog();
            SfGrid.IsBusy = false;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Runs on every rotation because of the ConfigurationChanges setting, re-applying
            // margins and bottom bar visibility for the new orientation.
            InitLayout();
        }

        private void InitLayout()
        {
            // Content is hidden before the margin change and shown again by CustomRedrawed after
            // the timer, so the grid is not shown while the new layout is being applied.
            ContentFL.Visibility = ViewStates.Invisible;

            SurfaceOrientation rotation = WindowManager.DefaultDisplay.Rotation;
            if (rotation == SurfaceOrientation.Rotation0 || rotation == SurfaceOrientation.Rotation180)
            {
                RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                // Portrait keeps a 100 dp margin for the visible bottom bar; at a density of 2.0
                // this is 200 px.
                lp.BottomMargin = dp2px(100);
                ContentFL.LayoutParameters = lp;
                _BottomBar.Visibility = ViewStates.Visible;

            }
            else if (rotation == SurfaceOrientation.Rotation90 || rotation == SurfaceOrientation.Rotation270)
            {
                RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                // Landscape hides the bottom bar and leaves a smaller 30 dp margin.
                lp.BottomMargin = dp2px(30);
                ContentFL.LayoutParameters = lp;
                _BottomBar.Visibility = ViewStates.Gone;
            }
            else
            {
                // Any rotation value not matched above gets the landscape layout.
                RelativeLayout.LayoutParams lp = new RelativeLayout.LayoutParams(RelativeLayout.LayoutParams.MatchParent, RelativeLayout.LayoutParams.MatchParent);
                lp.BottomMargin = dp2px(30);
                ContentFL.LayoutParameters = lp;
                _BottomBar.Visibility = ViewStates.Gone;
            }
            System.Console.WriteLine("PowerStationEventLogActivity:" + GC.GetTotalMemory(true).ToString());
            // Starts the 500 ms delay after which CustomRedrawed makes ContentFL visible again.
            MainTimer.Start();
        }

        private void MainTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Elapsed fires on a thread-pool thread, so the timer is stopped there to make it fire
            // once, and the view work is posted to the UI thread.
            MainTimer.Stop();
            RunOnUiThread(() =>
            {
                CustomRedrawed();
            });
        }

        private void CustomRedrawed()
        {
            // Resetting the root size to match parent and requesting layout makes it re-measure
            // for the new orientation before the content is shown.
            _RootLinearLayout.LayoutParameters.Height = LinearLayout.LayoutParams.MatchParent;
            _RootLinearLayout.LayoutParameters.Width = LinearLayout.LayoutParams.MatchParent;
            _RootLinearLayout.RequestLayout();

            ContentFL.Visibility = ViewStates.Visible;
            ContentFL.Invalidate();
            System.Console.WriteLine("PowerStationEventLogActivity:" + GC.GetTotalMemory(true).ToString());
        }

        private void _FilterButton_Touch(object sender, View.TouchEventArgs e)
        {
            // Only Down and Up are handled: Down shows the pressed icon and Up restores it and
            // opens the dialog; other actions leave the icon as it is.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _FilterButton.SetImageResource(Resource.Drawable.FilterIcon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _FilterButton.SetImageResource(Resource.Drawable.FilterIcon);

                FragmentTransaction Ft = FragmentManager.BeginTransaction();
                Fragment prev = FragmentManager.FindFragmentByTag("PSELTypeDialog");
                if (prev != null)
                {
                    Ft.Remove(prev);
                }

                PSELTypeDialogFragment PSELTDF = PSELTypeDialogFragment.NewInstance(null);
                PSELTDF.CloseEvent += PSELTDF_CloseEvent;
                PSELTDF.SelectdValueChanged += PSELTDF_SelectdValueChanged;
                PSELTDF.Show(Ft, "PSELTypeDialog");
                // Holds portrait while the filter dialog is open; PSELTDF_CloseEvent gives the
                // orientation back.
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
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

                FragmentTransaction Ft = FragmentManager.BeginTransaction();
                Fragment prev = FragmentManager.FindFragmentByTag("ExpressDialog");
                if (prev != null)
                {
                    Ft.Remove(prev);
                }

                // Unlike the other dialogs, the express menu does not lock orientation, and its
                // close handler does nothing.
                ExpressDialogFragment ExDF = ExpressDialogFragment.NewInstance(null);
                ExDF.CloseEvent += ExDF_CloseEvent;
                ExDF.SelectdValueChanged += ExDF_SelectdValueChanged;
                ExDF.Show(Ft, "ExpressDialog");
            }
        }

        private void ExDF_CloseEvent(object sender, EventArgs e)
        {

        }

        private void ExDF_SelectdValueChanged(object sender, EventArgs e)
        {
            Intent intent;
            // Chooses the next screen by the shared ExpressID as it stands when the event fires;
            // e.g. "3" opens RevenueReportActivity, and a value matching no case opens nothing.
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
            // Finish runs for every value, so choosing "6" starts a new instance of this activity
            // and closes this one, and an unmatched value simply closes it.
            Finish();
        }

        /// <summary>
        /// async void, so callers cannot await it; each caller returns at the first await while the
        /// reply is handled later on the UI thread.
        /// </summary>
        async public void GetPowerStationEventLog()
        {
            CreateDialog();

            // With no station chosen yet, the first entry of the shared station list becomes
            // current; if that list is null or empty the ID stays empty and is sent as an empty
            // psid.
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentPowerStationID) && GlobalDeclare.PowerStationListItemList != null && GlobalDeclare.PowerStationListItemList.Count > 0)
            {
                GlobalDeclare.CurrentPowerStationID = GlobalDeclare.PowerStationListItemList[0].UniqueID.ToString();
                GlobalDeclare.CurrentPowerStationName = GlobalDeclare.PowerStationListItemList[0].PowerStationName;
            }

            _DescriptionTextView.Text = GlobalDeclare.CurrentPowerStationName;

            // Joins the indexes of the set type flags; e.g. flags {true, false, true, true} give
            // "0,2,3," and TrimEnd leaves "0,2,3", while all false gives an empty para value.
            string rq = "";
            for(int i = 0; i < GlobalDeclare.PSELQueryType.Length; i++)
            {
                if(GlobalDeclare.PSELQueryType[i])
                {
                    rq = rq + i.ToString() + ",";
                }
            }

            rq = rq.TrimEnd(',');

            // The station ID, the date texts and the type list go into the query string as they
            // are, with no encoding step here.
            string DataUrl = GlobalDeclare.RootUrl + "PowerStationEventLogData.ashx?psid=" + GlobalDeclare.CurrentPowerStationID + "&sd=" + _SDButton.Text + "&ed=" + _EDButton.Text + "&para=" + rq;
            Console.WriteLine($"{DateTime.Now} PSEA GetPowerStationEventLog 取回資料 url={DataUrl}");
            // Clears the shared status before the request, so while the reply is pending other
            // code reading it sees an empty string rather than the previous result.
            GlobalDeclare.PowerStationEventLogStatus = "";
            // The await returns on the UI thread, so the view changes below can run here. Every
            // date pick, filter change, plant change or alert change starts another call, and
            // only the reply to the latest call is shown.
            int request = ++EventLogRequest;
            string ReturnResult = await GetPowerStationEventLogData(DataUrl);
            if (request != EventLogRequest)
            {
                return;
            }
            // The returned status is always one of "success", "done" or "fail", so exactly one of
            // the three branches below runs.
            GlobalDeclare.PowerStationEventLogStatus = ReturnResult;
            if (GlobalDeclare.PowerStationEventLogStatus.Equals("success"))
            {
                // A new grid is built from the list that GetPowerStationEventLogData just stored,
                // and it replaces the previous grid or empty-state label.
                View v = GetGridView(this);
                ContentFL.RemoveAllViews();
                ContentFL.AddView(v);
            }

            if (GlobalDeclare.PowerStationEventLogStatus.Equals("done"))
            {
                // The "done" case shows a centred grey placeholder in the content area and a short
                // toast.
                _NullTextView = new TextView(this);
                _NullTextView.Text = "尚無資料";
                _NullTextView.TextSize = 24;
                _NullTextView.SetTextColor(Color.ParseColor("#c8c8c8"));
                FrameLayout.LayoutParams lpmtv = new FrameLayout.LayoutParams(FrameLayout.LayoutParams.WrapContent, FrameLayout.LayoutParams.WrapContent);
                lpmtv.Gravity = GravityFlags.Center;
                _NullTextView.LayoutParameters = lpmtv;
                ContentFL.RemoveAllViews();
                ContentFL.AddView(_NullTextView);
                Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
            }

            if (GlobalDeclare.PowerStationEventLogStatus.Equals("fail"))
            {
                // On failure only an alert is shown; ContentFL keeps whatever it showed before, so
                // an older grid stays visible.
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this);
            }

            System.Console.WriteLine("PowerStationEventLogActivity:" + GC.GetTotalMemory(true).ToString());

            HideDialog();
        }

        /// <summary>
        /// Returns "success" after storing the parsed list in GlobalDeclare, "done" when the body
        /// is "error", "no" or empty, and "fail" when anything in the try throws, including network
        /// errors and a body that is not valid JSON.
        /// </summary>
        public async Task<string> GetPowerStationEventLogData(string DataUrl)
        {
            string dataRun = "run";
            try
            {

                GlobalDeclare.WebClientEx wc = new GlobalDeclare.WebClientEx();

                wc.Timeout = 30000;   // 逾時時間設定（以毫秒為單位）
                // Headers.Add with a single "name: value" string splits it at the colon into the
                // header name and value.
                wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");

                Task<string> MessagefromServer = wc.DownloadStringTaskAsync(DataUrl);

                string BodyData = await MessagefromServer;

                Console.WriteLine($"{DateTime.Now} PSEA GetPowerStationEventLogData 異常記錄={BodyData}");
                // The single & evaluates all three tests, and the list is parsed only when none of
                // them holds.
                if (!BodyData.Equals("error") & !BodyData.Equals("no") & !string.IsNullOrEmpty(BodyData))
                {
                    // Newtonsoft matches JSON property names to the PowerStationEventLogItemObj
                    // properties case-insensitively; a JSON array that fails to parse throws here
                    // and is reported as "fail".
                    GlobalDeclare.PowerStationEventLogItemList = JsonConvert.DeserializeObject<List<PowerStationEventLogItemObj>>(BodyData);
                    dataRun = "success";
                }
                else
                {
                    dataRun = "done";
                }

            }
            catch (Exception)
            {
                dataRun = "fail";
            }

            return dataRun;
        }

        /// <summary>
        /// Builds a fresh grid on every call, so the previous grid, its handlers and its
        /// pull-to-refresh command are dropped when ContentFL removes it.
        /// </summary>
        public View GetGridView(Context context)
        {
            SfGrid = new SfDataGrid(BaseContext);
            SfGrid.SetBackgroundColor(Color.ParseColor("#00000000"));
            // Subscribed before ItemsSource is set, so the columns generated from that source pass
            // through GridAutoGenerateColumns.
            SfGrid.AutoGeneratingColumn += GridAutoGenerateColumns;
            SfGrid.AllowPullToRefresh = true;
            SfGrid.PullToRefreshCommand = new Command(() => this.ExecutePullToRefreshCommand());
            SfGrid.SelectionMode = Syncfusion.SfDataGrid.SelectionMode.None;
            SfGrid.AllowSorting = true;
            // With tri-state sorting a third tap on a header clears the sort; all columns are
            // strings, so sorting compares text, e.g. "10" comes before "9".
            SfGrid.AllowTriStateSorting = true;
            // Keeps the first generated column fixed while the others scroll horizontally.
            SfGrid.FrozenColumnsCount = 1;
            SfGrid.GridStyle.AlternatingRowColor = Android.Graphics.Color.Rgb(35, 31, 32);
            SfGrid.GridStyle.CellBackground = Color.ParseColor("#00000000");
            SfGrid.GridStyle.CellForeground = Color.ParseColor("#ffffff");
            SfGrid.GridStyle.BorderColor = Color.ParseColor("#00000000");
            SfGrid.GridStyle.HeaderBackground = Color.ParseColor("#00000000");
            SfGrid.GridStyle.HeaderForeground = Color.ParseColor("#dcdcdc");
            // Precondition: PowerStationEventLogItemList must already have been set by a
            // successful fetch, since ImportPowerStationEventLogData reads its Count.
            SfGrid.ItemsSource = ImportPowerStationEventLogData();

            return SfGrid;
        }

        /// <summary>
        /// Gives the six known properties header text, centred alignment and 12-unit cell text; any
        /// other generated column keeps its default header.
        /// </summary>
        private void GridAutoGenerateColumns(object sender, AutoGeneratingColumnArgs e)
        {
            if (e.Column.MappingName == "DeviceID")
            {
                e.Column.HeaderText = "裝置代號";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            else if (e.Column.MappingName == "LogTime")
            {
                e.Column.HeaderText = "時間";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            else if (e.Column.MappingName == "EventType")
            {
                e.Column.HeaderText = "類別";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            else if (e.Column.MappingName == "EventIndex")
            {
                e.Column.HeaderText = "代碼";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            else if (e.Column.MappingName == "Description")
            {
                e.Column.HeaderText = "描述";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            else if (e.Column.MappingName == "EventParameter")
            {
                e.Column.HeaderText = "事件狀態";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
        }

        public void CreateDialog()
        {
        }

        public void HideDialog()
        {
        }

        /// <summary>
        /// Copies each stored item into a new PowerStationEventLogItemObj, so the grid binds to its
        /// own objects rather than to the shared list; an empty list yields an empty collection.
        /// </summary>
        public ObservableCollection<PowerStationEventLogItemObj> ImportPowerStationEventLogData()
        {
            ObservableCollection<PowerStationEventLogItemObj> PSELItemCollection = new ObservableCollection<PowerStationEventLogItemObj>();
            if (GlobalDeclare.PowerStationEventLogItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.PowerStationEventLogItemList.Count; i++)
                {
                    PowerStationEventLogItemObj Psel = new PowerStationEventLogItemObj();
                    Psel.DeviceID = GlobalDeclare.PowerStationEventLogItemList[i].DeviceID;
                    Psel.LogTime = GlobalDeclare.PowerStationEventLogItemList[i].LogTime;
                    Psel.EventType = GlobalDeclare.PowerStationEventLogItemList[i].EventType;
                    Psel.EventIndex = GlobalDeclare.PowerStationEventLogItemList[i].EventIndex;
                    Psel.Description = GlobalDeclare.PowerStationEventLogItemList[i].Description;
                    Psel.EventParameter = GlobalDeclare.PowerStationEventLogItemList[i].EventParameter;
                    PSELItemCollection.Add(Psel);
                }
            }
            return PSELItemCollection;
        }

        private void _MainButton1_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon);
                // Ends this screen and returns to whatever activity is below it in the back stack.
                FragmentManager.Dispose();
                Finish();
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

                // The station picker follows the same pattern as the filter: remove any old dialog
                // with the tag, show a new one, lock portrait until it closes.
                FragmentTransaction Ft = FragmentManager.BeginTransaction();
                Fragment prev = FragmentManager.FindFragmentByTag("PSGDialog");
                if (prev != null)
                {
                    Ft.Remove(prev);
                }

                PSGDialogFragment PSGDF = PSGDialogFragment.NewInstance(null);
                PSGDF.CloseEvent += PSGDF_CloseEvent;
                PSGDF.SelectdValueChanged += PSGDF_SelectdValueChanged;
                PSGDF.Show(Ft, "PSGDialog");
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSGDF_CloseEvent(object sender, EventArgs e)
        {
            // Releases the portrait lock that _MainButton2_Touch set.
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        private void PSGDF_SelectdValueChanged(object sender, EventArgs e)
        {
            // A new station has been chosen, and the refetch reads it from
            // GlobalDeclare.CurrentPowerStationID and shows its name above the grid.
            GetPowerStationEventLog();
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
                FragmentTransaction Ft = FragmentManager.BeginTransaction();
                Fragment prev = FragmentManager.FindFragmentByTag("PSADialog");
                if (prev != null)
                {
                    Ft.Remove(prev);
                }

                // Same dialog pattern under the PSADialog tag; a changed selection refetches and
                // closing restores free orientation.
                PSADialogFragment PSADF = PSADialogFragment.NewInstance(null);
                PSADF.CloseEvent += PSADF_CloseEvent;
                PSADF.SelectdValueChanged += PSADF_SelectdValueChanged;
                PSADF.Show(Ft, "PSADialog");
                RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            }
        }

        private void PSADF_CloseEvent(object sender, EventArgs e)
        {
            RequestedOrientation = Android.Content.PM.ScreenOrientation.Unspecified;
        }

        private void PSADF_SelectdValueChanged(object sender, EventArgs e)
        {
            GetPowerStationEventLog();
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
                // Logging out goes through a confirmation dialog rather than happening on release.
                ConfirmLogOutAlert();
            }
        }

        public void ConfirmLogOutAlert()
        {
            AlertDialog.Builder alert = new AlertDialog.Builder(this);
            alert.SetTitle("系統登出");
            alert.SetMessage("確定登出?");
            // Null listeners only create the buttons; the real handlers are attached below after
            // Show, because GetButton returns the buttons only once the dialog is showing.
            alert.SetPositiveButton("Cancel", (EventHandler<DialogClickEventArgs>)null);
            // The negative slot carries the "OK" label, so the logout handler below is attached to
            // btnNegative.
            alert.SetNegativeButton("OK", (EventHandler<DialogClickEventArgs>)null);

            var ConfirmDialog = alert.Create();
            ConfirmDialog.Show();

            var btnPositive = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
            var btnNegative = ConfirmDialog.GetButton((int)DialogButtonType.Negative);

            //做確認按下鍵時，要做哪件事
            btnNegative.Click += (object sender, EventArgs args) =>
            {
                ConfirmDialog.Dismiss(); //關閉他，是要跳出alertDialog
                Intent intent = new Intent(this, typeof(LoginActivity));//切換到LoginActivity
                StartActivity(intent);
                FragmentManager.Dispose();
                // Logout opens the login screen and closes this one, so Back does not return here.
                Finish();
            };
            //做取消按下鍵時，要做哪件事
            btnPositive.Click += (object sender, EventArgs args) =>
            {
                ConfirmDialog.Dismiss();//因為是取消，所以關掉他
            };
        }

        public int dp2px(int DpValue)
        {
            // Converts using the display density and truncates to an int; e.g. 30 dp at density
            // 3.0 gives 90 px, and 1 dp at 1.5 gives 1.
            int Pxvalue = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, DpValue, this.Resources.DisplayMetrics);
            return Pxvalue;
        }
    }

    /// <summary>
    /// Row model for the grid: every setter stores the value and then raises PropertyChanged with
    /// the property name, even when the value is the same, so bound cells can refresh.
    /// </summary>
    public class PowerStationEventLogItemObj : INotifyPropertyChanged
    {
        private string _DeviceID;
        private string _LogTime;
        private string _EventType;
        private string _EventIndex;
        private string _Description;
        private string _EventParameter;

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PowerStationEventLogItemObj"/> class.
        /// </summary>
        public PowerStationEventLogItemObj()
        {

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the property that holds DeviceID value.
        /// </summary>
        public string DeviceID
        {
            get { return _DeviceID; }
            set
            {
                this._DeviceID = value;
                this.RaisePropertyChanged("DeviceID");
            }
        }

        /// <summary>
        /// Gets or sets the property that holds LogTime value.
        /// </summary>
        public string LogTime
        {
            get { return _LogTime; }
            set
            {
                this._LogTime = value;
                this.RaisePropertyChanged("LogTime");
            }
        }

        /// <summary>
        /// Gets or sets the property that holds EventType value.
        /// </summary>
        public string EventType
        {
            get { return _EventType; }
            set
            {
                this._EventType = value;
                this.RaisePropertyChanged("EventType");
            }
        }

        /// <summary>
        /// Gets or sets the property that holds EventIndex value.
        /// </summary>
        public string EventIndex
        {
            get { return _EventIndex; }
            set
            {
                this._EventIndex = value;
                this.RaisePropertyChanged("EventIndex");
            }
        }

        /// <summary>
        /// Gets or sets the property that holds Description value.
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set
            {
                this._Description = value;
                this.RaisePropertyChanged("Description");
            }
        }

        /// <summary>
        /// Gets or sets the property that holds EventParameter value.
        /// </summary>
        public string EventParameter
        {
            get { return _EventParameter; }
            set
            {
                this._EventParameter = value;
                this.RaisePropertyChanged("EventParameter");
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when [property changed].
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Implementation

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="name">Property Holds the Name.</param>
        private void RaisePropertyChanged(string name)
        {
            // With no subscriber the change notification is skipped, so setting properties before
            // the object is bound raises nothing.
            if (this.PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
