/*
 * Shows a top-anchored dialog with today's data logger events for the current power station in a
 * Syncfusion grid. Each OnResume calls GetEvent, which builds the request URL, downloads the reply
 * through GetEventData and stores a status of success, done or fail in
 * GlobalDeclare.DataLoggerEventStatus. On success the parsed list is copied into an
 * ObservableCollection and bound to a newly built grid that replaces whatever the content frame
 * held. On done a centred no-data text replaces it, and on fail an alert is shown. The close
 * button's touch handler swaps images and calls Close, which applies changed shared sort
 * selections before raising CloseEvent and dismissing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Security.Cryptography.X509Certificates;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Hardware;
using Android.Content.PM;
using Newtonsoft.Json;
using Syncfusion.SfDataGrid;
using FlatUI;

namespace DalriNo
{
    public class PSLEventDialogFragment : DialogFragment
    {
        FrameLayout ContentFL;
        SfDataGrid SfGrid;
        ImageButton _CloseButton;

        public static PSLEventDialogFragment NewInstance(Bundle bundle)
        {
            PSLEventDialogFragment fragment = new PSLEventDialogFragment();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnResume()
        {
            // Pins the dialog to the top edge of the screen with no vertical offset before the
            // base resume runs.
            Dialog.Window.Attributes.Y = 0;
            Dialog.Window.SetGravity(GravityFlags.Top);
            base.OnResume();

            // The fetch runs again on every resume; because GetEvent is async void, OnResume
            // returns as soon as the download starts.
            GetEvent();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            View view = inflater.Inflate(Resource.Layout.PSLEventDialogFragmentLayout, container, false);

            ContentFL = view.FindViewById<FrameLayout>(Resource.Id.PSLEventDialogFragmentLayout_ContentFrameLayout);

            _CloseButton = view.FindViewById<ImageButton>(Resource.Id.PSLEventDialogFragmentLayout_CloseButton);
            // A touch handler is used instead of a click handler so the button can show its
            // pressed image on Down and close on Up.
            _CloseButton.Touch += _CloseButton_Touch;
            return view;
        }
        public async void GetEvent()
        {
            // Both the start date and the end date are today's date in yyyy-MM-dd form, so only
            // the current day's events are requested.
            string eventURL = GlobalDeclare.RootUrl + "DataLoggerEventData.ashx?psid=" + GlobalDeclare.CurrentPowerStationID 
                + "&sd=" + DateTime.Today.ToString("yyyy-MM-dd") + "&ed=" + DateTime.Today.ToString("yyyy-MM-dd") + "&ver=" + GlobalDeclare.SystemVersion;

            // The status is cleared first, so anything reading it during the request sees an empty
            // status rather than the previous result.
            GlobalDeclare.DataLoggerEventStatus = "";
            string result = await GetEventData(eventURL);
            GlobalDeclare.DataLoggerEventStatus = result;
            // A dialog closed while the request ran has no activity left to show the reply in.
            if (Activity == null)
            {
                return;
            }

            // At most one of the three status branches matches. The content frame is emptied
            // before the new view is added, so repeated resumes never stack grids or texts.
            if (GlobalDeclare.DataLoggerEventStatus.Equals("success"))
            {
                View contentview = GetGridView();
                ContentFL.RemoveAllViews();
                ContentFL.AddView(contentview);
            }

            if (GlobalDeclare.DataLoggerEventStatus.Equals("done"))
            {
                TextView nodata = new TextView(Activity);
                nodata.Text = "尚無資料";
                nodata.TextSize = 24;
                nodata.SetTextColor(Color.ParseColor("#c8c8c8"));
                FrameLayout.LayoutParams fragmentLayoutParamsNoData = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                fragmentLayoutParamsNoData.Gravity = GravityFlags.Center;
                nodata.LayoutParameters = fragmentLayoutParamsNoData;
                ContentFL.RemoveAllViews();
                ContentFL.AddView(nodata);
            }

            if (GlobalDeclare.DataLoggerEventStatus.Equals("fail"))
            {
                // A failed request leaves the earlier grid or text in place and only shows an
                // alert.
                GlobalDeclare.Alert("提示", "網路繁忙 請稍後再試", this.Activity);
            }

            // GC.GetTotalMemory(true) forces a full collection before it measures, so this log
            // line triggers a blocking collection on each fetch.
            System.Console.WriteLine("PSLEventDialogFragment:" + System.GC.GetTotalMemory(true).ToString());
        }
        public async Task<string> GetEventData(string DataUrl)
        {
            // "run" is only the starting value; the try or the catch always overwrites it, so
            // callers receive success, done or fail.
            string result = "run";
            try
            {
                using GlobalDeclare.WebClientEx webClient = new GlobalDeclare.WebClientEx();
                webClient.Timeout = 30 * 1000;
                webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                Task<string> downloadTask = webClient.DownloadStringTaskAsync(DataUrl);
                string jsonResult = await downloadTask;
                Console.WriteLine(string.Format("{0} PSLEDF GetEventData 案場列表={1}", DateTime.Now, jsonResult));

                // The & operator evaluates all three tests. A reply of "error" or "no", or an
                // empty reply, counts as done (no data) rather than as a failure.
                if (!jsonResult.Equals("error") & !jsonResult.Equals("no") & !string.IsNullOrEmpty(jsonResult))
                {
                    // A reply that is not a JSON array of event objects throws here, and the catch
                    // reports it as fail.
                    GlobalDeclare.DataLoggerEventItemList = JsonConvert.DeserializeObject<List<DataLoggerEventItemObj>>(jsonResult);
                    result = "success";
                }
                else
                {
                    result = "done";
                }
            }
            catch (Exception)
            {
                result = "fail";
            }

            return result;
        }
        /// <summary>
        /// 設定Grid
        /// </summary>
        public View GetGridView()
        {
            // A new grid is built on each successful fetch; the caller removes the old one from
            // the frame right after this returns.
            SfGrid = new SfDataGrid(Activity);

            SfGrid.SetBackgroundColor(Color.ParseColor("#00000000"));
            // The handler is subscribed before ItemsSource is set, so it sees the columns
            // generated from the item type's properties.
            SfGrid.AutoGeneratingColumn += GridAutoGenerateColumns;
            SfGrid.SelectionMode = Syncfusion.SfDataGrid.SelectionMode.None;
            // Cells, borders and headers are transparent so the dialog background shows through,
            // while alternate rows get a dark fill.
            SfGrid.GridStyle.AlternatingRowColor = Color.Rgb(35, 31, 32);
            SfGrid.RowHeight = 40;
            SfGrid.GridStyle.CellBackground = Color.ParseColor("#00000000");
            SfGrid.GridStyle.CellForeground = Color.ParseColor("#ffffff");
            SfGrid.GridStyle.BorderColor = Color.ParseColor("#00000000");
            SfGrid.GridStyle.HeaderBackground = Color.ParseColor("#00000000");
            SfGrid.GridStyle.HeaderForeground = Color.ParseColor("#dcdcdc");

            SfGrid.ItemsSource = ImportDataLoggerEventData();

            return SfGrid;
        }
        private void GridAutoGenerateColumns(object sender, AutoGeneratingColumnArgs e)
        {
            // Columns are matched by property name, and columns for any other property keep the
            // grid's defaults. Description gets no fixed width, unlike time (120) and device (60).
            if (e.Column.MappingName == "LogTime")
            {
                e.Column.Width = 120;
                e.Column.HeaderText = "時間";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            if (e.Column.MappingName == "DeviceID")
            {
                e.Column.Width = 60;
                e.Column.HeaderText = "裝置";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 12;
            }
            if (e.Column.MappingName == "Description")
            {
                e.Column.HeaderText = "事件描述";
                e.Column.TextAlignment = GravityFlags.Center;
                e.Column.CellTextSize = 10;
            }
        }
        public ObservableCollection<DataLoggerEventItemObj> ImportDataLoggerEventData()
        {
            // Copies each event into a fresh object carrying only LogTime, DeviceID and
            // Description; an empty shared list yields an empty collection and an empty grid.
            ObservableCollection<DataLoggerEventItemObj> eventCollection = new ObservableCollection<DataLoggerEventItemObj>();
            if (GlobalDeclare.DataLoggerEventItemList.Count > 0)
            {
                for (int i = 0; i < GlobalDeclare.DataLoggerEventItemList.Count; i++)
                {
                    DataLoggerEventItemObj eventObj = new DataLoggerEventItemObj();
                    eventObj.LogTime = GlobalDeclare.DataLoggerEventItemList[i].LogTime;
                    eventObj.DeviceID = GlobalDeclare.DataLoggerEventItemList[i].DeviceID;
                    eventObj.Description = GlobalDeclare.DataLoggerEventItemList[i].Description;
                    eventCollection.Add(eventObj);
                }
            }

            return eventCollection;
        }

        private void _CloseButton_Touch(object sender, View.TouchEventArgs e)
        {
            // Down shows the pressed image, and Up restores the normal image and closes. Other
            // actions, such as Cancel, leave the pressed image showing.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton);
                Close();
            }
        }

        public event EventHandler SelectdValueChanged;
        public event EventHandler CloseEvent;
        public void Close()
        {
            // Checks the shared sort fields: if either selected ID differs from the applied one,
            // all three values are copied and SelectdValueChanged is raised. The | operator
            // evaluates both comparisons.
            if (!GlobalDeclare.SelectdPowerStationSortOptionID.Equals(GlobalDeclare.PowerStationSortOptionID) | !GlobalDeclare.SelectdPowerStationSortOptionID2.Equals(GlobalDeclare.PowerStationSortOptionID2))
            {
                GlobalDeclare.PowerStationSortOption = GlobalDeclare.SelectdPowerStationSortOption;
                GlobalDeclare.PowerStationSortOptionID = GlobalDeclare.SelectdPowerStationSortOptionID;
                GlobalDeclare.PowerStationSortOptionID2 = GlobalDeclare.SelectdPowerStationSortOptionID2;
                if (SelectdValueChanged != null)
                {
                    SelectdValueChanged(this, EventArgs.Empty);
                }
            }

            // CloseEvent fires on every close, before Dismiss.
            if (CloseEvent != null)
            {
                CloseEvent(this, EventArgs.Empty);
            }

            this.Dismiss();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
