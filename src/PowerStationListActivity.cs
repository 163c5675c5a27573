/*
 * Shows the list of power-station sites, filtered by a selected group or by city and district and
 * sorted by one of three numeric fields, all driven by values in GlobalDeclare. OnCreate clears
 * the filter ids and calls GetPowerStationListUpdate. That method reuses the cached list when the
 * last successful download is under five minutes old; otherwise it downloads live values, merges
 * them into GlobalDeclare.PowerStationListItemList and then calls LoadListData. The sort, search,
 * group and area dialogs report back through SelectdValueChanged events, whose handlers either
 * rebuild the list through LoadListData or scroll to a found site. Every touch refreshes an idle
 * timestamp, which OnResume checks before sending the user back to LoginActivity.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using System.IO;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Android.Runtime;
using Android.Views;
using Android.Graphics;
using Android.Util;
using System.Linq;


namespace DalriNo
{
    /// <summary>
    /// The activity uses a light theme without a title bar.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class PowerStationListActivity : Activity
    {
        TextView _DescriptionTextView;


        ImageButton _SortButton;
        ImageButton _GoButton;
        ImageButton _OriginalButton;

        ImageButton _MainButton1;
        ImageButton _MainButton2;
        ImageButton _MainButton3;
        ImageButton _MainButton4;
        ListView _ItemView;

        /// <summary>
        /// Both lists are static, so they outlive an activity instance. SortList is what the
        /// adapter shows and what the search handler scans.
        /// </summary>
        private static List<PowerStationListItemObj> FilterList;
        private static List<PowerStationListItemObj> SortList;
        /// <summary>
        /// Created on first use by CreateDialog and reused for every reload.
        /// </summary>
        ProgressDialog LoadingDialog;
        /// <summary>
        /// Set in OnDestroy so LoadListData ignores a download that completes after the screen is
        /// gone.
        /// </summary>
        bool Destroyed;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // SetStatusBarColor needs API 21, so older devices keep their default status bar.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                Android.Views.Window window = Window;
                window.ClearFlags(Android.Views.WindowManagerFlags.TranslucentStatus);
                window.AddFlags(Android.Views.WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
            }
   
            this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.PowerStationListLayout);
            // LoadListData reads these ids, so clearing the group, area and district ids makes
            // every new visit start on the unfiltered list.
            GlobalDeclare.CurrentSPSGID = "";
            GlobalDeclare.CurrentSPSAID = "";
            GlobalDeclare.CurrentSPSDID = "";
            _DescriptionTextView = FindViewById<TextView>(Resource.Id.PowerStationListLayout_DescriptionTextView);
            _ItemView = FindViewById<ListView>(Resource.Id.PowerStationListLayout_ItemListView);

            _SortButton = FindViewById<ImageButton>(Resource.Id.PowerStationListLayout_SortButton);
            _SortButton.Touch += _SortButton_Touch;
         
            _GoButton = FindViewById<ImageButton>(Resource.Id.PowerStationListLayout_GoButton);
            _GoButton.Touch += _GoButton_Touch;
         
            _OriginalButton = FindViewById<ImageButton>(Resource.Id.PowerStationListLayout_OriginalButton);
            // Down shows the pressed image. Up restores it, drops all three filter ids and reloads
            // the full list.
            _OriginalButton.Touch += ((sender, e) =>
            {

                if (e.Event.Action == MotionEventActions.Down)
                {
                    _OriginalButton.SetImageResource(Resource.Drawable.PSL_Original_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _OriginalButton.SetImageResource(Resource.Drawable.PSL_Original);
                    GlobalDeclare.CurrentSPSGID = "";
                    GlobalDeclare.CurrentSPSAID = "";
                    GlobalDeclare.CurrentSPSDID = "";
                    
                    LoadListData();
                }
            });
            _MainButton1 = FindViewById<ImageButton>(Resource.Id.PowerStationListLayout_MainButton1);
            _MainButton1.Touch += _MainButton1_Touch;

            _MainButton2 = FindViewById<ImageButton>(Resource.Id.PowerStationListLayout_MainButton2);
            _MainButton2.Touch += _MainButton2_Touch;

            _MainButton3 = FindViewById<ImageButton>(Resource.Id.PowerStationListLayout_MainButton3);
            _MainButton3.Touch += _MainButton3_Touch;

            _MainButton4 = FindViewById<ImageButton>(Resource.Id.PowerStationListLayout_MainButton4);
            _MainButton4.Touch += _MainButton4_Touch;


            // The update is async void, so OnCreate returns before a download completes and the
            // list fills in later.
            GetPowerStationListUpdate();
            System.Console.WriteLine("PowerStationListActivity:" + GC.GetTotalMemory(true));
        }
      
        protected override void OnPause()
        {
            base.OnPause();
        }
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Every touch on this screen counts as activity for the idle check in OnResume.
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }
        protected override void OnResume()
        {
            base.OnResume();
            // This is the number of seconds since the last touch. For example, 121 s is over 120,
            // so LoginActivity is started and this screen finishes.
            TimeSpan x = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (x.TotalSeconds > 120)
            {
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                Finish();
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The flag is set before Dispose so any later LoadListData call returns at once.
            Destroyed = true;

            Dispose();
            GC.Collect();
        }
        private void _SortButton_Touch(object sender, View.TouchEventArgs e)
        {
            // Down swaps in the pressed image; Up restores the normal one and opens the sort
            // dialog.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _SortButton.SetImageResource(Resource.Drawable.PSL_Sort_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _SortButton.SetImageResource(Resource.Drawable.PSL_Sort);

                FragmentTransaction ft = FragmentManager.BeginTransaction();

                // Any earlier instance under the same tag is removed in the transaction that Show
                // commits, so only one sort dialog stays attached.
                Android.App.Fragment prevDialog = FragmentManager.FindFragmentByTag("PSLSortDialog");
                if (prevDialog != null)
                {
                    ft.Remove(prevDialog);
                }

                PSLSortDialogFragment PSLSortDF = PSLSortDialogFragment.NewInstance(null);
                PSLSortDF.CloseEvent += PSLSortDF_CloseEvent;
                PSLSortDF.SelectdValueChanged += PSLSortDF_SelectdValueChanged;
                PSLSortDF.Show(ft, "PSLSortDialog");
            }
        }
        /// <summary>
        /// Closing the sort dialog needs no action; only a selection reloads the list.
        /// </summary>
        void PSLSortDF_CloseEvent(object sender, EventArgs e)
        {
        }
        void PSLSortDF_SelectdValueChanged(System.Object sender, EventArgs e)
        {
            // LoadListData re-reads the sort option ids from GlobalDeclare and builds a new
            // adapter.
            LoadListData();


        }
     
        private void _GoButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _GoButton.SetImageResource(Resource.Drawable.PSL_Go_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _GoButton.SetImageResource(Resource.Drawable.PSL_Go);
             

                FragmentTransaction ft = FragmentManager.BeginTransaction();

                Android.App.Fragment prevDialog = FragmentManager.FindFragmentByTag("PSLSTDialog");
                if (prevDialog != null)
                {
                    ft.Remove(prevDialog);
                }

                // The search dialog's selection scrolls to a matching site instead of reloading.
                PSLSTDialogFragment PSLSTDF = PSLSTDialogFragment.NewInstance(null);
                PSLSTDF.CloseEvent += PSLSTDF_CloseEvent;
                PSLSTDF.SelectdValueChanged += PSLSTDF_SelectdValueChanged;
                PSLSTDF.Show(ft, "PSLSTDialog");
            }
        }
        void PSLSTDF_CloseEvent(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Scrolls to the first site in SortList whose name matches
        /// GlobalDeclare.PowerStationSearchName exactly; a toast is shown when none matches, the
        /// name is empty or the list has not been built yet.
        /// </summary>
        void PSLSTDF_SelectdValueChanged(System.Object sender, EventArgs e)
        {
            int pos = -1;
            if(SortList != null && !string.IsNullOrEmpty(GlobalDeclare.PowerStationSearchName))
            {
                for(int i=0;i< SortList.Count;i++)
                {
                    if(SortList[i].PowerStationName.Equals(GlobalDeclare.PowerStationSearchName))
                    {
                        pos = i;
                        break;
                    }
                }
            }
          
            if(pos>-1)
            {
                System.Console.WriteLine("SmoothScrollToPosition1:" + GC.GetTotalMemory(true));
                int LastPos = _ItemView.LastVisiblePosition;
                int startPos = 0;
                // The distance from the last visible row decides how to scroll. Within 20 rows the
                // list scrolls smoothly. Further away, it first jumps to 20 rows short of the
                // target and scrolls the rest. For example, pos 100 with last visible 10 gives
                // value 90, so SetSelection(80) runs, then a smooth scroll to 100. Pos 5 with last
                // visible 60 gives -55, so the list jumps to 25 and then scrolls up.
                int value = pos - LastPos;

                if ((value >= -20) && (value <= 20))
                {
                    _ItemView.SmoothScrollToPosition(pos);
                }
                else if (value >= 21)
                {
                    startPos = pos - 20;
                    _ItemView.SetSelection(startPos);
                    _ItemView.SmoothScrollToPosition(pos);
                }
                else if (value <= -21)
                {
                    startPos = pos + 20;
                    _ItemView.SetSelection(startPos);
                    _ItemView.SmoothScrollToPosition(pos);
                }
             
            }
            else
            {
                // The toast text means no data.
                Toast.MakeText(this, "無資料", ToastLength.Short).Show();
            } 
        }
        /// <summary>
        /// Rebuilds the title, FilterList, SortList and the adapter from global state, with the
        /// loading spinner shown while this runs; a refresh that ends after the screen is closing
        /// or gone leaves it alone.
        /// </summary>
        private void LoadListData()
        { 
            // A refresh that arrives while the activity is finishing or destroyed returns without
            // touching the views or the lists.
            if (Destroyed || IsFinishing)
            {
                return;
            }
            CreateDialog();
            //篩選
            _DescriptionTextView.Text = "所有案場";
            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID))
            {
                _DescriptionTextView.Text = GlobalDeclare.CurrentSPSGName;
            }
            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID) | !string.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
            {
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
            {
                _DescriptionTextView.Text = GlobalDeclare.CurrentSPSAName;
            }
            else
            {
                 // With a district set, the title is the city name and the district name separated
                 // by two spaces.
                 _DescriptionTextView.Text = GlobalDeclare.CurrentSPSAName + "  " + GlobalDeclare.CurrentSPSDName;
            }
        }
            
            // FilterList is rebuilt on each call. The group block and the area block each append
            // their matches in turn. The full list is copied only when neither a group id nor an
            // area id is set.
            FilterList = new List<PowerStationListItemObj>();
            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID))
            {
                // Member ids of the selected group. An unknown group, or one without members,
                // gives an empty list and adds nothing.
                List<int> CodeList = GetCodeListByGID(GlobalDeclare.CurrentSPSGID);         
                if (CodeList != null && CodeList.Count > 0)
                {     
                    foreach (PowerStationListItemObj obj in GlobalDeclare.PowerStationListItemList)
                    {
                    if (CodeList.Contains(obj.UniqueID))
                    {
                        FilterList.Add(obj);
                    }
                    }
                }
            }
            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID))
            {
                // A district id narrows the match to PowerStationDistrict; without one, the city
                // id is matched against PowerStationCity.
                if (!string.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
                {
                    foreach (PowerStationListItemObj obj in GlobalDeclare.PowerStationListItemList)
                    {
                        if (obj.PowerStationDistrict.Equals(GlobalDeclare.CurrentSPSDID))
                        {
                            FilterList.Add(obj);
                        }
                    }
                }
                else
                {
                    foreach (PowerStationListItemObj obj in GlobalDeclare.PowerStationListItemList)
                    {
                        if (obj.PowerStationCity.Equals(GlobalDeclare.CurrentSPSAID))
                        {
                            FilterList.Add(obj);
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID) & string.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID))
            {
                GlobalDeclare.PowerStationListItemList.ForEach(i => FilterList.Add(i));
            }
            //排序

            SortList = new List<PowerStationListItemObj>();
                switch (GlobalDeclare.PowerStationSortOptionID)
                {
                    case "1":
                    if (GlobalDeclare.PowerStationSortOptionID2.Equals("1"))
                    {
                        // Values are compared as doubles, so 10 ranks above 9.5 in descending
                        // order.
                        SortList = FilterList.OrderByDescending(x => Convert.ToDouble(x.TodayOutputPower)).ToList();
                    }
                    else
                    {
                        SortList = FilterList.OrderBy(x => Convert.ToDouble(x.TodayOutputPower)).ToList();
                    }
                        break;
                    case "2":
                    if (GlobalDeclare.PowerStationSortOptionID2.Equals("1"))
                    {
                        SortList = FilterList.OrderByDescending(x => Convert.ToDouble(x.TotalOutputPower)).ToList();
                    }
                    else
                    {
                        SortList = FilterList.OrderBy(x => Convert.ToDouble(x.TotalOutputPower)).ToList();
                    }
                    break;
                    case "3":
                    if (GlobalDeclare.PowerStationSortOptionID2.Equals("1"))
                    {
                        SortList = FilterList.OrderByDescending(x => Convert.ToDouble(x.PowerStationCapacity)).ToList();
                    }
                    else
                    {
                        SortList = FilterList.OrderBy(x => Convert.ToDouble(x.PowerStationCapacity)).ToList();
                    }
                    break;
                }

       
            // The adapter is created anew over SortList on every reload.
            PowerStationListItemAdapter adapter = new PowerStationListItemAdapter(this, SortList, "PowerStationListActivity");
            _ItemView.Adapter = adapter;

            // Each reload returns the list to its first row.
            _ItemView.SetSelection(0);
        
            // The spinner shown at the start of this method is dismissed once the adapter is in
            // place.
            HideDialog();
        }
        /// <summary>
        /// Finds the group whose id, as text, equals GID and returns that group's member id list
        /// object itself. If several groups match, the last one with a non-null list wins. When
        /// none matches, the result is a new empty list.
        /// </summary>
        public static List<int> GetCodeListByGID(string GID)
        {
            List<int> tcList = new List<int>();
            if (GlobalDeclare.PowerStationGroupItemList != null)
            {
                for (int i = 0; i < GlobalDeclare.PowerStationGroupItemList.Count; i++)
                {
                    if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupID.ToString().Equals(GID))
                    {
                        if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID != null)
                        {
                            tcList = GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID;
                        }
                    }
                }
            }
            return tcList;
        }
       
        public void ShowEventDialog()
        {

            FragmentTransaction ft = FragmentManager.BeginTransaction();

            // Uses the same replace-then-show pattern as the other dialogs, keyed by its own tag.
            Android.App.Fragment prevDialog = FragmentManager.FindFragmentByTag("PSLEventDialog");
            if (prevDialog != null)
            {
                ft.Remove(prevDialog);
            }

            PSLEventDialogFragment psledf = PSLEventDialogFragment.NewInstance(null);
            psledf.Show(ft, "PSLEventDialog");
        }
        public async void GetPowerStationListUpdate()
        {
            // This is the cache window. For example, 3 minutes since the last successful download
            // reuses the current list, while 6 minutes starts a new download.
            TimeSpan x = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.PSLTime.Ticks);
            if (x.TotalMinutes < 5)
            {

                LoadListData();
            }
            else
            {
                string URL = GlobalDeclare.RootUrl + "PowerStationListUpdate.ashx?uid=" + GlobalDeclare.UserID;
                Console.WriteLine("PSLA GetPowerStationListUpdate url=" + URL);
                // The status is cleared and then set to the result. Success, done and fail each
                // end in LoadListData, but only success merges new values first.
                GlobalDeclare.PowerStationListUpdateStatus = "";
                string Status = await GetPowerStationListUpdateData(URL);
                GlobalDeclare.PowerStationListUpdateStatus = Status;
                if (GlobalDeclare.PowerStationListUpdateStatus.Equals("success"))
                {
                    if (GlobalDeclare.PowerStationListUpdateItemList != null && GlobalDeclare.PowerStationListUpdateItemList.Count > 0)
                    {
                        // Each update entry is matched by UniqueID and copies only its four live
                        // fields. Entries with no match are not added, and sites missing from the
                        // update keep their old values.
                        foreach (PowerStationListItemObj upobj in GlobalDeclare.PowerStationListUpdateItemList)
                        {
                            for (int i = 0; i < GlobalDeclare.PowerStationListItemList.Count; i++)
                            {
                                if (GlobalDeclare.PowerStationListItemList[i].UniqueID == upobj.UniqueID)
                                {
                                    GlobalDeclare.PowerStationListItemList[i].InverterLive = upobj.InverterLive;
                                    GlobalDeclare.PowerStationListItemList[i].TodayOutputPower = upobj.TodayOutputPower;
                                    GlobalDeclare.PowerStationListItemList[i].TotalOutputPower = upobj.TotalOutputPower;
                                    GlobalDeclare.PowerStationListItemList[i].Temperature = upobj.Temperature;
                                    break;
                                }
                            }
                        }
                    }
                    LoadListData();
                    System.Console.WriteLine("GetPowerStationListUpdate:" + GC.GetTotalMemory(true));
                }
                if (GlobalDeclare.PowerStationListUpdateStatus.Equals("done"))
                {
                    LoadListData();
                }
                if (GlobalDeclare.PowerStationListUpdateStatus.Equals("fail"))
                {
                    LoadListData();
                }

            }
        }

        public async Task<string> GetPowerStationListUpdateData(string DataUrl)
        {
            Console.WriteLine(DateTime.Now + " PSLA GetPowerStationListDataAsync url=" + DataUrl);
            // The status starts as run. A JSON array becomes success; a reply of error, of no, or
            // an empty reply becomes done; and any exception, including a network error or
            // unparsable JSON, becomes fail.
            GlobalDeclare.PowerStationListUpdateStatus = "run";
            string tsStatus = "run";
            try
            {
                using GlobalDeclare.WebClientEx client = new GlobalDeclare.WebClientEx();

                client.Timeout = 30000;
                client.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                var task = client.DownloadStringTaskAsync(DataUrl);
               
                // Awaiting keeps the UI thread free during the download.
                string json = await task;
                Console.WriteLine(DateTime.Now + " PSLA GetPowerStationListDataAsync 案場列表=" + json);
                if (!json.Equals("error") && !json.Equals("no") && !string.IsNullOrEmpty(json))
                {
                    // The parsed list is held globally for the merge step in
                    // GetPowerStationListUpdate.
                    GlobalDeclare.PowerStationListUpdateItemList = JsonConvert.DeserializeObject<List<PowerStationListItemObj>>(json);
                    tsStatus = "success";
                    // The cache time moves only on success, so after done or fail the next visit
                    // downloads again.
                    GlobalDeclare.PSLTime = DateTime.Now;
                }
                else
                {
                    tsStatus = "done";
                }
            }
            catch (Exception e)
            {
                tsStatus = "fail";
            }
            return tsStatus;
        }
        /// <summary>
        /// Creates the spinner once and reuses it; it cannot be cancelled, so it must be closed
        /// through HideDialog.
        /// </summary>
        public void CreateDialog()
        {
            if (LoadingDialog == null)
            {
                LoadingDialog = new ProgressDialog(this, Android.Resource.Style.ThemeDialog)
                {
                    Indeterminate = false                   
                };              
                LoadingDialog.SetMessage("");
                LoadingDialog.SetProgressStyle(ProgressDialogStyle.Spinner);
                LoadingDialog.SetCancelable(false);
            }
            LoadingDialog.Show();
        }
        public void HideDialog()
        {
            // Does nothing when the spinner was never created.
            if (LoadingDialog != null)
            {
                LoadingDialog.Dismiss();
            }
        }

        private void _MainButton1_Touch(object sender, View.TouchEventArgs e)
        {
            // Down shows the pressed image. Up releases the list view and fragment manager
            // wrappers, ignoring any exception so that Finish still runs.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton1.SetImageResource(Resource.Drawable.MainButton1Icon);
                try
                {
                    _ItemView.Dispose();
                  
                    FragmentManager.Dispose();
                }
                catch (System.Exception f)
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
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _MainButton2.SetImageResource(Resource.Drawable.MainButton2Icon);
                // Opens the group dialog; its selection reloads the list from the filter ids in
                // GlobalDeclare.
                FragmentTransaction ft = FragmentManager.BeginTransaction();

                Android.App.Fragment prevDialog = FragmentManager.FindFragmentByTag("SPSGDialog");
                if (prevDialog != null)
                {
                    ft.Remove(prevDialog);
                }

                SPSGDialogFragment SPSGDF = SPSGDialogFragment.NewInstance(null);
                SPSGDF.CloseEvent += SPSGDF_CloseEvent;
                SPSGDF.SelectdValueChanged += SPSGDF_SelectdValueChanged;
                SPSGDF.Show(ft, "SPSGDialog");
            }
        }
        void SPSGDF_CloseEvent(object sender, EventArgs e)
        {
        }
        void SPSGDF_SelectdValueChanged(System.Object sender, EventArgs e)
        {
            LoadListData();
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
                // Opens the area dialog; its selection reloads the list the same way as the group
                // dialog.
                FragmentTransaction ft = FragmentManager.BeginTransaction();

                Android.App.Fragment prevDialog = FragmentManager.FindFragmentByTag("SPSADialog");
                if (prevDialog != null)
                {
                    ft.Remove(prevDialog);
                }

                SPSADialogFragment SPSADF = SPSADialogFragment.NewInstance(null);
                SPSADF.CloseEvent += SPSADF_CloseEvent;
                SPSADF.SelectdValueChanged += SPSADF_SelectdValueChanged;
                SPSADF.Show(ft, "SPSADialog");
            }
        }
        void SPSADF_CloseEvent(object sender, EventArgs e)
        {
        }
        void SPSADF_SelectdValueChanged(System.Object sender, EventArgs e)
        {
            LoadListData();
        }
        private void _MainButton4_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                // Up restores the normal image and asks for confirmation before logging out.
                _MainButton4.SetImageResource(Resource.Drawable.MainButton4Icon);

                ConfirmLogOutAlert();
            }
        }
        public void ConfirmLogOutAlert()
        {
            AlertDialog.Builder dialog = new AlertDialog.Builder(this);
            // The title means system logout, and the message asks the user to confirm logging out.
            dialog.SetTitle("系統登出");
            dialog.SetMessage("確定登出?");
            // The positive button is labeled Cancel and the negative one OK. The builder handlers
            // are empty, and the real actions are attached to the buttons below.
            dialog.SetPositiveButton("Cancel", (Android.App.AlertDialog.Builder sender, DialogClickEventArgs e) =>
            {

            });
            dialog.SetNegativeButton("OK", (Android.App.AlertDialog.Builder sender, DialogClickEventArgs e) =>
            {

            });

            AlertDialog ConfirmDialog = dialog.Create();
            ConfirmDialog.Show();
            // The buttons are looked up after Show, once the dialog has created them. Setting
            // Click on them replaces the dialog's own handling, which is why each handler
            // dismisses the dialog explicitly.
            Button positiveButton = ConfirmDialog.GetButton((int)(DialogButtonType.Positive));
            Button negativeButton = ConfirmDialog.GetButton((int)(DialogButtonType.Negative));

            negativeButton.Click += (object sender, EventArgs args) =>
            {
                // OK starts LoginActivity, releases the wrappers while ignoring errors, and
                // finishes this screen.
                ConfirmDialog.Dismiss();
                Intent intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                //解除記憶體
                try
                {
                    _ItemView.Dispose();
                  
                    FragmentManager.Dispose();
                }
                catch (System.Exception f)
                {
                }
                Finish();
            };

            positiveButton.Click += (object sender, EventArgs args) =>
            {
                // Cancel only closes the dialog and leaves the list as it was.
                ConfirmDialog.Dismiss();
            };
        }
    }
}
