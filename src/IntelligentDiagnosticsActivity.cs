/*
 * Fills GlobalDeclare.IntelligentDiagnosticsItemList with the plants that match the selection held
 * in GlobalDeclare's CurrentSPSGID, CurrentSPSAID and CurrentSPSDID. OnCreate wires the buttons
 * and calls GetIntelligentDiagnostics. That method sets the selection label, downloads the plant
 * list only when GlobalDeclare holds none, and then hands off to DataProcess for filtering. The
 * two selection dialogs rerun the same path when their value changes. The today-output button
 * sorts the filtered list into GlobalDeclare.SPSLItemList before opening SPSLActivity. All lists
 * and statuses are kept in GlobalDeclare, so other screens read what this one writes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Xml.Linq;

using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Animation;
using Android.Transitions;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Util;
using Android.Text;
using Android.Text.Style;
using Android.Graphics;

using RestSharp;
using Newtonsoft.Json;

namespace DalriNo
{
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class IntelligentDiagnosticsActivity : Activity
    {
        /// <summary>
        /// Shows the label for the current selection and is rewritten on every load.
        /// </summary>
        private TextView _DescriptionTextView;
        private ImageButton _TodayOPButton;
        private ImageButton _IlluminationButton;
        private ImageButton _AvgIlluminationButton;
        private ImageButton _TotalOPButton;
        private ImageButton _PSCButton;
        /// <summary>
        /// Bottom bar: close this screen, open SPSGDialogFragment, open SPSADialogFragment, and log
        /// out.
        /// </summary>
        private ImageButton _MainButton1;
        private ImageButton _MainButton2;
        private ImageButton _MainButton3;
        private ImageButton _MainButton4;

        private Android.App.ProgressDialog LoadingDialog;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            //設定狀態列顏色
            if((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                // Status bar colour and Explode transitions need API 21, so older devices keep the
                // theme's defaults. SetStatusBarColor only takes effect once translucent status is
                // cleared and system bar backgrounds are drawn.
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
                //啟用動畫過度Activity
                Window.EnterTransition = new Android.Transitions.Explode();
                Window.ExitTransition = new Android.Transitions.Explode();
                // Overlap lets the entering content start before the exit transition has finished.
                Window.AllowEnterTransitionOverlap = true;
                Window.AllowReturnTransitionOverlap = true;
            }
            ////啟動時的方向
            RequestedOrientation = ScreenOrientation.Portrait;

            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.IntelligentDiagnosticsLayout);

            _DescriptionTextView = FindViewById<TextView>(Resource.Id.IntelligentDiagnosticsLayout_DescriptionTextView);

            _TodayOPButton = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_TodayOPButton);
            _TodayOPButton.Click += _TodayOPButton_Click;

            _IlluminationButton = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_IlluminationButton);
            _IlluminationButton.Click += _IlluminationButton_Click;

            _AvgIlluminationButton = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_AvgIlluminationButton);
            _AvgIlluminationButton.Click += _AvgIlluminationButton_Click;

            _TotalOPButton = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_TotalOPButton);
            _TotalOPButton.Click += _TotalOPButton_Click;

            _PSCButton = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_PSCButton);
            _PSCButton.Click += _PSCButton_Click;

            _MainButton1 = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_MainButton1);
            _MainButton1.Click += MainButton1_Click;

            _MainButton2 = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_MainButton2);
            _MainButton2.Click += MainButton2_Click;

            _MainButton3 = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_MainButton3);
            _MainButton3.Click += MainButton3_Click;

            _MainButton4 = FindViewById<ImageButton>(Resource.Id.IntelligentDiagnosticsLayout_MainButton4);
            _MainButton4.Click += MainButton4_Click;

            // Loads and filters on first display. Later reloads come only from the two dialogs'
            // SelectdValueChanged handlers.
            GetIntelligentDiagnostics();
        }

        /// <summary>
        /// Declared async void, so nothing awaits it. Callers return before the list is ready, and
        /// an exception thrown after the await does not reach them.
        /// </summary>
        public async void GetIntelligentDiagnostics()
        {
            // Empty title and message give a bare spinner, dismissed once the load ends; a new one
            // is shown on every refresh.
            LoadingDialog = ProgressDialog.Show(this, "", "");

            // Label precedence is the fixed default, then CurrentSPSGName when a CurrentSPSGID is
            // set, then CurrentSPSAName, with CurrentSPSDName appended when a CurrentSPSDID is
            // set. For example, with both the A and D ids set, the label is the A name, two
            // spaces, then the D name.
            _DescriptionTextView.Text = "所有案場";
            if (!String.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID))
            {
                _DescriptionTextView.Text = GlobalDeclare.CurrentSPSGName;
            }
            // The non-short-circuit | evaluates both tests and enters the block when either id is
            // set. A D id alone therefore still puts the A name in front of the D name.
            if (!String.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID) | !String.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
            {
                if (String.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
                {
                    _DescriptionTextView.Text = GlobalDeclare.CurrentSPSAName;
                }
                else
                {
                    _DescriptionTextView.Text = GlobalDeclare.CurrentSPSAName + "  " + GlobalDeclare.CurrentSPSDName;
                }
            }

            // A list already loaded elsewhere is reused and counted as "success" without asking
            // the server, so the plant list request runs only while no plant list exists.
            if (GlobalDeclare.PowerStationListItemList != null)
            {
                GlobalDeclare.IntelligentDiagnosticsStatus = "success";
                //讀取中 對話框 關閉
                if (LoadingDialog.IsShowing)
                {
                    LoadingDialog.Dismiss();
                }
            }
            else
            {
                //讀取、更新
                string URL = GlobalDeclare.RootUrl + "PowerStationList.ashx?uid=" + GlobalDeclare.UserID + "&ver=" + GlobalDeclare.SystemVersion;
                // Cleared before the await, so the shared status reads empty while the request is
                // in flight.
                GlobalDeclare.IntelligentDiagnosticsStatus = "";
                string IntelligentDiagnosticsStatus = await (GetIntelligentDiagnosticsData(URL));
                GlobalDeclare.IntelligentDiagnosticsStatus = IntelligentDiagnosticsStatus;
            
                //讀取中 對話框 關閉
                if (LoadingDialog.IsShowing)
                {
                    LoadingDialog.Dismiss();
                }
                // "done" and "fail" both raise the toast. The plant list is still null in this
                // branch, so DataProcess is skipped and IntelligentDiagnosticsItemList keeps
                // whatever value it had before.
                if (!GlobalDeclare.IntelligentDiagnosticsStatus.Equals("success"))
                {
                    Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
                }
            }
            // Runs after the server branch as well, once that branch has loaded the plant list.
            if (GlobalDeclare.PowerStationListItemList != null)
            {
                DataProcess();
            }
            // GetTotalMemory(true) forces a collection before it reports the managed heap size.
            System.Console.WriteLine("IntelligentDiagnosticsActivity:" + System.GC.GetTotalMemory(true));
        }

        /// <summary>
        /// Maps the server reply to a status string: "success" for any other non-empty text, which
        /// is kept as the plant list, "done" for "error", "no" or empty, and "fail" when the
        /// download or the parse throws.
        /// </summary>
        public async System.Threading.Tasks.Task<string> GetIntelligentDiagnosticsData(string DataUrl)
        {
            // Every path below overwrites this value, so "run" is never returned.
            string StatusString = "run";
            try
            {
                System.Console.WriteLine("IDA GetIntelligentDiagnosticsData url=" + DataUrl);
                var webClient = new GlobalDeclare.WebClientEx();
                webClient.Timeout = 30000;
                // Headers.Add with a single "Name: value" string splits at the colon and sets the
                // User-Agent header.
                webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                var response = await webClient.DownloadStringTaskAsync(DataUrl);
                System.Console.WriteLine(string.Format("{0} IDA GetIntelligentDiagnosticsData result={1}", DateTime.Now, response));
                // Worked cases: a reply of "no" gives "done". A reply of "[]" stores an empty list
                // and gives "success", so DataProcess then produces an empty list.
                if (!response.Equals("error") & !response.Equals("no") & !String.IsNullOrEmpty(response))
                {
                    // A reply that is not a JSON array of PowerStationListItemObj throws before
                    // the assignment. The stored list is left unchanged and the status becomes
                    // "fail".
                    GlobalDeclare.PowerStationListItemList = JsonConvert.DeserializeObject<List<PowerStationListItemObj>>(response);
                    StatusString = "success";
                }
                else
                {
                    StatusString = "done";
                }
            }
            catch (System.Exception)
            {
                StatusString = "fail";
            }
            return StatusString;
        }

        private void DataProcess()
        {
            // A fresh list on each call, so a rerun never carries plants over from the previous
            // selection. Every filter below appends to this list.
            GlobalDeclare.IntelligentDiagnosticsItemList = new List<PowerStationListItemObj>();
            if (!String.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID))
            {
                List<int> GroupCodeList = GetCodeListByGID(GlobalDeclare.CurrentSPSGID);
                // Plants are matched by UniqueID against the group's member codes. An unknown
                // group yields an empty code list, and this filter then adds nothing.
                if (GroupCodeList != null && GroupCodeList.Count > 0)
                {
                    foreach (PowerStationListItemObj psInfo in GlobalDeclare.PowerStationListItemList)
                    {
                        if (GroupCodeList.Contains(psInfo.UniqueID))
                        {
                            GlobalDeclare.IntelligentDiagnosticsItemList.Add(psInfo);
                        }
                    }
                }
            }

            // A CurrentSPSDID filters by PowerStationDistrict and takes priority over the
            // CurrentSPSAID match on PowerStationCity. When CurrentSPSGID is also set, the area
            // matches are appended after the group matches, so a plant that meets both appears
            // twice.
            if (!String.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID))
            {
                if (!String.IsNullOrEmpty(GlobalDeclare.CurrentSPSDID))
                {
                    foreach (PowerStationListItemObj psInfo in GlobalDeclare.PowerStationListItemList)
                    {
                        if (psInfo.PowerStationDistrict.Equals(GlobalDeclare.CurrentSPSDID))
                        {
                            GlobalDeclare.IntelligentDiagnosticsItemList.Add(psInfo);
                        }
                    }
                }
                else
                {
                    foreach (PowerStationListItemObj psInfo in GlobalDeclare.PowerStationListItemList)
                    {
                        if (psInfo.PowerStationCity.Equals(GlobalDeclare.CurrentSPSAID))
                        {
                            GlobalDeclare.IntelligentDiagnosticsItemList.Add(psInfo);
                        }
                    }
                }
            }

            // The whole list is copied only when neither CurrentSPSGID nor CurrentSPSAID is set. A
            // CurrentSPSDID on its own therefore does not filter anything.
            if (String.IsNullOrEmpty(GlobalDeclare.CurrentSPSGID) & String.IsNullOrEmpty(GlobalDeclare.CurrentSPSAID))
            {
                GlobalDeclare.PowerStationListItemList.ForEach(i => { GlobalDeclare.IntelligentDiagnosticsItemList.Add(i); });
            }
        }

        /// <summary>
        /// Compares each group's PowerStationGroupID, as a string, with GID. If several groups
        /// match, the last one with a non-null member list wins. The method returns that member
        /// list itself, not a copy, or a new empty list when nothing matches. Example: GID "7" and
        /// a group with ID 7 and members [3, 5] return [3, 5].
        /// </summary>
        public List<int> GetCodeListByGID(string GID)
        {
            List<int> gCodeList = new List<int>();
            if (GlobalDeclare.PowerStationGroupItemList != null)
            {
                for (int i = 0; i < GlobalDeclare.PowerStationGroupItemList.Count; i++)
                {
                    if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupID.ToString().Equals(GID))
                    {
                        if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID != null)
                        {
                            gCodeList = GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID;
                        }
                    }
                }
            }
            return gCodeList;
        }

        //////Button Event
        private void _TodayOPButton_Click(object sender, System.EventArgs e)
        {
            // The list is null until DataProcess has run, for instance when every load so far has
            // failed.
            if (GlobalDeclare.IntelligentDiagnosticsItemList != null)
            {
                // Sorts ascending by TodayOutputPower converted to double, so the lowest output
                // comes first in SPSLActivity.
                GlobalDeclare.SPSLItemList = GlobalDeclare.IntelligentDiagnosticsItemList.OrderBy(x => Convert.ToDouble(x.TodayOutputPower)).ToList();
                ////進入案場列表
                Intent intent = new Intent(this, typeof(SPSLActivity));
                // The scene-transition bundle is what lets the Explode transitions set in OnCreate
                // play.
                StartActivity(intent, Android.App.ActivityOptions.MakeSceneTransitionAnimation(this).ToBundle());
            }
            else
            {
                Toast.MakeText(this, "無相符資料", ToastLength.Short).Show();
            }
        }

        private void _IlluminationButton_Click(object sender, System.EventArgs e)
        {
        }

        private void _AvgIlluminationButton_Click(object sender, System.EventArgs e)
        {
        }

        private void _TotalOPButton_Click(object sender, System.EventArgs e)
        {
        }

        private void _PSCButton_Click(object sender, System.EventArgs e)
        {
        }

        private void MainButton1_Click(object sender, System.EventArgs e)
        {
            // Disposes FragmentManager and then finishes this activity, the same steps the log-out
            // path takes.
            FragmentManager.Dispose();
            Finish();
        }
        private void MainButton2_Click(object sender, System.EventArgs e)
        {
            // A dialog left under the same tag is removed in the same transaction, so at most one
            // dialog with that tag exists.
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("SPSGDialog");
            if (prev != null)
            {
                transaction.Remove(prev);
            }
            // Create and show the dialog.
            SPSGDialogFragment SPSGDF = SPSGDialogFragment.NewInstance(null);
            SPSGDF.CloseEvent += SPSGDF_CloseEvent;
            SPSGDF.SelectdValueChanged += SPSGDF_SelectdValueChanged;
            // Show with a transaction adds the fragment under the tag and commits the transaction.
            SPSGDF.Show(transaction, "SPSGDialog");
        }
        /// <summary>
        /// Closing without a selection triggers no reload.
        /// </summary>
        private void SPSGDF_CloseEvent(object sender, System.EventArgs e)
        {
        }
        private void SPSGDF_SelectdValueChanged(object sender, System.EventArgs e)
        {
            // Reloads with the CurrentSPSGID, CurrentSPSAID and CurrentSPSDID values as they stand
            // after the dialog.
            GetIntelligentDiagnostics();
        }

        private void MainButton3_Click(object sender, System.EventArgs e)
        {
            // Same pattern as MainButton2_Click, but with the "SPSADialog" tag and
            // SPSADialogFragment.
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("SPSADialog");
            if (prev != null)
            {
                transaction.Remove(prev);
            }
            // Create and show the dialog.
            SPSADialogFragment SPSADF = SPSADialogFragment.NewInstance(null);
            SPSADF.CloseEvent += SPSADF_CloseEvent;
            SPSADF.SelectdValueChanged += SPSADF_SelectdValueChanged;
            SPSADF.Show(transaction, "SPSADialog");
        }
        private void SPSADF_CloseEvent(object sender, System.EventArgs e)
        {
        }
        private void SPSADF_SelectdValueChanged(object sender, System.EventArgs e)
        {
            GetIntelligentDiagnostics();
        }

        private void MainButton4_Click(object sender, System.EventArgs e)
        {
            ConfirmLogOutAlert();
        }
        public void ConfirmLogOutAlert()
        {
            // Prepare the alert dialog
            AlertDialog.Builder alertDialogBuilder = new AlertDialog.Builder(this);
            alertDialogBuilder.SetTitle("系統登出");
            alertDialogBuilder.SetMessage("確定登出?");
            // Null handlers only create the buttons. The real handlers are attached after Show.
            alertDialogBuilder.SetPositiveButton("Cancel", (EventHandler<DialogClickEventArgs>)null);
            alertDialogBuilder.SetNegativeButton("OK", (EventHandler<DialogClickEventArgs>)null);
            AlertDialog ConfirmDialog = alertDialogBuilder.Create();
            ConfirmDialog.Show();

            // The positive button carries the text "Cancel" and the negative one "OK".
            Button cancelButton = ConfirmDialog.GetButton((int)Android.Content.DialogButtonType.Positive);
            Button okButton = ConfirmDialog.GetButton((int)Android.Content.DialogButtonType.Negative);
            // Register OK OnClickListener
            okButton.Click += (object sender, EventArgs args) =>
            {
                // Attaching to Click replaces the dialog's own button handling, so each handler
                // dismisses the dialog itself.
                ConfirmDialog.Dismiss();
                ////回登入頁面
                Intent intent = new Intent(this, typeof(LoginActivity));
                // LoginActivity is started first, and then this activity finishes so it leaves the
                // back stack.
                StartActivity(intent);
                FragmentManager.Dispose();
                Finish();
            };
            // Register Cancel OnClickListener
            cancelButton.Click += (object sender, EventArgs args) =>
            {
                ConfirmDialog.Dismiss();
            };
        }

    }
}
