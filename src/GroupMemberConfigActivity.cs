/*
 * Shows the members of one station group and lets the user add or remove stations, keeping the
 * in-memory group list and the saved "Group" config in step. LoadListViewData finds the group
 * whose ID matches GlobalDeclare.GCSelectdID and binds that group's own member list to the
 * ListView. Adding goes through PSADialogFragment: its SelectdValueChanged event triggers a
 * handler that reads GlobalDeclare.CurrentPowerStationID, updates both member lists of the group,
 * saves and reloads. Removing happens in GroupMemberConfigItemAdapter, which edits the same shared
 * list the view is bound to and then calls NotifyDataSetChanged. A touch timestamp in
 * GlobalDeclare drives a 120-second idle return to LoginActivity.
 */
using System;
using System.IO;
using System.Runtime;
using System.Threading;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics;
using Newtonsoft.Json;

namespace DalriNo
{
    /// <summary>
    /// Activity that lists the power stations of the group whose ID is in GlobalDeclare.GCSelectdID
    /// and lets the user add or remove them; every change is written straight back to the "Group"
    /// entry of DalriNoConfig.xml as JSON.
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class GroupMemberConfigActivity : Android.App.Activity
    {
        /// <summary>
        /// Bound to the selected group's member list by LoadListViewData; it stays without an
        /// adapter if GCSelectdID is empty.
        /// </summary>
        private ListView _ItemListView;
        private ImageButton _AddButton;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // API level 21 is where Window.SetStatusBarColor exists. The translucent flag is
            // cleared and the bar-background flag is set first, because the status bar colour has
            // no effect without them.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                var window = Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
            }

            // The lock to portrait is applied before base.OnCreate, so the layout is built for
            // portrait from the start.
            this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.GroupMemberConfigLayout);

            //返回按鈕
            ImageView PreviousButton = FindViewById<ImageView>(Resource.Id.GroupMemberConfigLayout_PreviousImageView);
            // Swaps in the pressed image on Down. On Up it restores the normal image and closes
            // the activity, which returns to whatever screen started it.
            PreviousButton.Touch += (object sender, View.TouchEventArgs e) =>
            {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    PreviousButton.SetImageResource(Resource.Drawable.Previous_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    PreviousButton.SetImageResource(Resource.Drawable.Previous);
                    this.Finish();
                }
            };

            _AddButton = FindViewById<ImageButton>(Resource.Id.GroupMemberConfigLayout_AddButton);
            _AddButton.Click += _AddButton_Click;

            // The empty text starts hidden. Once it is the ListView's EmptyView, the ListView
            // shows it whenever the bound adapter has no rows.
            TextView _EmptyView = FindViewById<TextView>(Resource.Id.GroupMemberConfigLayout_EmptyText);
            _EmptyView.Visibility = ViewStates.Gone;

            _ItemListView = FindViewById<ListView>(Resource.Id.GroupMemberConfigLayout_ItemListView);
            _ItemListView.EmptyView = _EmptyView;

            // Runs on every create, so the list reflects GlobalDeclare.PowerStationGroupItemList
            // as it is at that moment.
            LoadListViewData();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Each touch anywhere in the activity refreshes GlobalDeclare.LastActTime, and OnResume
        /// measures idleness against it.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            GlobalDeclare.LastActTime = System.DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }


        protected override void OnResume()
        {
            base.OnResume();
            // Example: the last touch was at 10:00:00 and the activity resumes at 10:02:01. That
            // is 121 seconds, which is over 120, so the login screen opens and this activity
            // finishes.
            TimeSpan TS = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if(TS.TotalSeconds>120 )
            {
                Intent NewIntent = new Intent(this, typeof(LoginActivity));
                StartActivity(NewIntent);
                this.Finish();
            }
        }


        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.Dispose();
            System.GC.Collect();
        }



        /// <summary>
        /// Opens the station picker. The picked station is added by PSADF_SelectdValueChanged, not
        /// here.
        /// </summary>
        private void _AddButton_Click(object sender, EventArgs e)
        {
            // Clearing the four selection globals means a station left over from an earlier pick
            // cannot pass the CurrentPowerStationID check in PSADF_SelectdValueChanged.
            GlobalDeclare.SelectdPowerStationID = "";
            GlobalDeclare.SelectdPowerStationName = "";
            GlobalDeclare.CurrentPowerStationID = "";
            GlobalDeclare.CurrentPowerStationName = "";
            var TargetTransaction = FragmentManager.BeginTransaction();
            // A dialog still attached under the "PSADialog" tag is removed in the same transaction
            // that shows the new one, so at most one such dialog is attached.
            var TargetFragment = FragmentManager.FindFragmentByTag("PSADialog");
            if (TargetFragment != null)
            {
                TargetTransaction.Remove(TargetFragment);
            }

            // Both handlers are subscribed before Show, so an event raised while the dialog is
            // open reaches this activity.
            var PSADF = PSADialogFragment.NewInstance(null);
            PSADF.CloseEvent += PSADF_CloseEvent;
            PSADF.SelectdValueChanged += PSADF_SelectdValueChanged;
            PSADF.Show(TargetTransaction, "PSADialog");
            this.RequestedOrientation = Android.Content.PM.ScreenOrientation.Portrait;
        }


        private void PSADF_CloseEvent(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Runs when the picker reports a selection. It does nothing unless
        /// GlobalDeclare.CurrentPowerStationID is non-empty. Otherwise it adds that station to the
        /// group matching GCSelectdID, saves all groups, clears the selection and rebuilds the
        /// list.
        /// </summary>
        private void PSADF_SelectdValueChanged(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(GlobalDeclare.CurrentPowerStationID))
            {
                var TargetStation = GlobalDeclare.GetPowerStationByID(GlobalDeclare.CurrentPowerStationID);
                // Group IDs are compared as strings, because GCSelectdID holds the ID as text; for
                // example, ID 3 matches "3".
                for (int k = 0; k < GlobalDeclare.PowerStationGroupItemList.Count; k++)
                {
                    if (GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupID.ToString().Equals(GlobalDeclare.GCSelectdID))
                    {
                        if(GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember!=null)
                        {
                            // Entries with the picked station's ID are removed before the station
                            // is appended. Re-adding a station that is already in the group
                            // therefore moves it to the end of the list instead of adding a second
                            // copy.
                            for(int m=0;m<GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember.Count;m++)
                            {
                                if (GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember[m].PowerStationID == TargetStation.PowerStationID)
                                {
                                    GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember.RemoveAt(m);
                                }
                            }
                            GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember.Add(new PowerStationItemObj()
                            {
                                PowerStationID = TargetStation.PowerStationID,
                                PowerStationName = TargetStation.PowerStationName
                            });
                        }
                        else
                        {
                            // A group with no member list yet gets a new list holding just the
                            // picked station.
                            GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember = new List<PowerStationItemObj>();
                            GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember.Add(new PowerStationItemObj()
                            {
                                PowerStationID = TargetStation.PowerStationID,
                                PowerStationName = TargetStation.PowerStationName
                            });
                        }

                        // PowerStationGroupMemberID is a second, ID-only list that is kept in step
                        // with PowerStationGroupMember, using the same remove-then-append rule.
                        if (GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMemberID != null)
                        {
                            for (int m = 0; m < GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMemberID.Count; m++)
                            {
                                if (GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMemberID[m] == TargetStation.PowerStationID)
                                {
                                    GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMemberID.RemoveAt(m);
                                }
                            }
                            GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMemberID.Add(TargetStation.PowerStationID);
                            
                        }
                        else
                        {
                            GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMemberID = new List<int>();
                            GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMemberID.Add(TargetStation.PowerStationID);
                        }


                        // The whole group list, not just this group, is serialised to JSON and
                        // stored under the "Group" key of DalriNoConfig.xml.
                        if (GlobalDeclare.PowerStationGroupItemList != null)
                        {
                            var XmlStr = JsonConvert.SerializeObject(GlobalDeclare.PowerStationGroupItemList);
                            GlobalDeclare.WriteXml("DalriNoConfig.xml", "Group", XmlStr);
                        }


                        // The selection globals are cleared after saving, so a later
                        // SelectdValueChanged with no new pick is skipped by the check at the top.
                        GlobalDeclare.SelectdPowerStationID = "";
                        GlobalDeclare.SelectdPowerStationName = "";
                        GlobalDeclare.CurrentPowerStationID = "";
                        GlobalDeclare.CurrentPowerStationName = "";
                        System.Threading.Thread.Sleep(500);
                        GlobalDeclare.Alert("操作完成", "已加入案場", this);
                        // Rebinds a fresh adapter, so the appended station shows up in the list.
                        LoadListViewData();
                    }
                }
            }
        }

        /// <summary>
        /// Points the ListView at the member list of the group whose ID equals GCSelectdID. With no
        /// matching group, an empty list is bound, and the EmptyView text appears.
        /// </summary>
        private void LoadListViewData()
        {
            var AdapterData = new List<PowerStationItemObj>();
            if (!string.IsNullOrEmpty(GlobalDeclare.GCSelectdID))
            {
                for (int k = 0; k < GlobalDeclare.PowerStationGroupItemList.Count; k++)
                {
                    if (GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupID.ToString().Equals(GlobalDeclare.GCSelectdID))
                    {
                        // A group whose member list is null gets an empty list stored back into
                        // it, so the adapter and later edits share one non-null list.
                        if (GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember == null)
                        {
                            GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember = new List<PowerStationItemObj>();
                        }

                        // This is the group's own list object, not a copy. Changes that
                        // DelPowerStationByID makes to the group therefore show in the adapter
                        // after NotifyDataSetChanged.
                        AdapterData = GlobalDeclare.PowerStationGroupItemList[k].PowerStationGroupMember;
                        break;
                    }
                }

                var IA = new GroupMemberConfigItemAdapter(this , AdapterData) ;
                _ItemListView.Adapter = IA;
            }
        }


        /// <summary>
        /// Appends a new group named GName to the in-memory list and clears GCSelectdID. The new
        /// group is not written to DalriNoConfig.xml here.
        /// </summary>
        public void AddGroup(string GName)
        {
            GlobalDeclare.GCSelectdID = "";
            int NewID = 1;
            if (GlobalDeclare.PowerStationGroupItemList == null)
            {
                GlobalDeclare.PowerStationGroupItemList = new List<PowerStationGroupItemObj>();
            }
            else
            {
                // The first group ever created gets ID 1. After that, the ID is whatever
                // GlobalDeclare.GetMaxID returns.
                NewID = GlobalDeclare.GetMaxID();
            }

            var NewGroupItem = new PowerStationGroupItemObj();
            NewGroupItem.PowerStationGroupName = GName;
            NewGroupItem.PowerStationGroupID = NewID;
            GlobalDeclare.PowerStationGroupItemList.Add(NewGroupItem);
        }
    }




    /// <summary>
    /// Builds one row per station in the bound member list. Tapping a row expands its sub-area. The
    /// delete button confirms the removal and then takes the station out of the selected group.
    /// </summary>
    internal class GroupMemberConfigItemAdapter : BaseAdapter
    {
        /// <summary>
        /// The same list object as the group's PowerStationGroupMember, so removals made through
        /// GlobalDeclare change Count directly.
        /// </summary>
        private List<PowerStationItemObj> _ItemList;
        private Android.App.Activity _activity;
        private ImageView _FunctionImageView;

        public GroupMemberConfigItemAdapter(Android.App.Activity activity, List<PowerStationItemObj> DataSource)
        {
            _activity = activity;
            _ItemList = DataSource;
        }

        public override int Count
        {
            get { return _ItemList.Count; }
        }

        /// <summary>
        /// Returns null for every position. Rows are filled from _ItemList in GetView instead.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            // The row ID is the station's PowerStationID.
            return _ItemList[position].PowerStationID;
        }

        /// <summary>
        /// Uses the view-holder pattern. Handlers are attached only when a row is first inflated,
        /// and they read the row's hidden ID text when they fire. A recycled row therefore acts on
        /// whichever station it currently shows.
        /// </summary>
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VIViewHolder holder;
            View view = convertView;

            if (view == null)
            {
                view = _activity.LayoutInflater.Inflate(Resource.Layout.GroupMemberConfigItemLayout, null);
                
                holder = new VIViewHolder();

                holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.GroupMemberConfigItemLayout_WorkArea);
                holder.SubItemArea = view.FindViewById<LinearLayout>(Resource.Id.GroupMemberConfigItemLayout_SubArea);
                // Records the tapped row's station ID as the expanded row and redraws. GetView
                // then shows the sub-area only for the row with that ID, which collapses any other
                // row.
                holder.ItemArea.Click += (sender , e) =>
                    {
                        GlobalDeclare.GMCSelectdID = holder.ItemIDTextView.Text;
                        this.NotifyDataSetChanged();
                    };

                holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.GroupMemberConfigItemLayout_HideItemID);
                holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.GroupMemberConfigItemLayout_ItemName);
                holder.DelImageButton = view.FindViewById<ImageButton>(Resource.Id.GroupMemberConfigItemLayout_DelButton);
                // Shows the pressed image on Down. On Up it restores the image and opens a
                // confirmation dialog.
                holder.DelImageButton.Touch += (s, e) =>
                {
                    if (e.Event.Action == MotionEventActions.Down)
                    {
                        holder.DelImageButton.SetImageResource(Resource.Drawable.Del_p);
                    }
                    else if (e.Event.Action == MotionEventActions.Up)
                    {
                        holder.DelImageButton.SetImageResource(Resource.Drawable.Del);

                        Android.App.AlertDialog.Builder DialogBulider = new AlertDialog.Builder(_activity);
                        DialogBulider.SetTitle("刪除案場");
                        DialogBulider.SetMessage("確定刪除?");
                        // The positive button is labelled Cancel and the negative button OK. The
                        // buttons are fetched by those same types further down, so the labels and
                        // the actions match.
                        DialogBulider.SetPositiveButton("Cancel", (i2, args) => { });
                        DialogBulider.SetNegativeButton("OK", (i2, args) => { });
                        Android.App.AlertDialog ConfirmDialog = DialogBulider.Create();
                        // GetButton only returns the dialog's buttons after Show. The Click
                        // handlers attached to them replace the builder's handlers, so each
                        // handler calls Dismiss itself.
                        ConfirmDialog.Show();

                        Button CancelButton = ConfirmDialog.GetButton((int)(DialogButtonType.Positive));
                        Button OKButton = ConfirmDialog.GetButton((int)(DialogButtonType.Negative));
                        // Removes the station, dismisses the dialog and redraws. The row
                        // disappears because the removal edits the list this adapter reads.
                        OKButton.Click += (sender, args) =>
                        {
                            DelPowerStationByID(holder.ItemIDTextView.Text);
                            System.Threading.Thread.Sleep(500);
                            ConfirmDialog.Dismiss();
                            this.NotifyDataSetChanged();
                        };

                        CancelButton.Click += (sender, args) =>
                        {
                            ConfirmDialog.Dismiss();
                        };
                    }
                };
                // The holder is stored in the view's Tag, so a recycled view gets its controls
                // back without calling FindViewById again.
                view.Tag = holder;
            }
            else
            {
                holder = (VIViewHolder)view.Tag;
            }

            // The hidden ID text is refreshed on every bind. The click and delete handlers rely on
            // it to know which station the row shows.
            holder.ItemIDTextView.Text = _ItemList[position].PowerStationID.ToString();
            holder.ItemNameTextView.SetText(_ItemList[position].PowerStationName, TextView.BufferType.Normal);
           
            // Only the row whose station ID equals GMCSelectdID shows its sub-area, and that row
            // replays an animation in from the bottom each time it is bound.
            if (_ItemList[position].PowerStationID.ToString().Equals(GlobalDeclare.GMCSelectdID))
            {
                holder.SubItemArea.Visibility = ViewStates.Visible ;
                var am = Android.Views.Animations.AnimationUtils.MakeInChildBottomAnimation(view.Context);
                view.StartAnimation(am);
            }
            else
            {
                holder.SubItemArea.Visibility = ViewStates.Gone ;
            }

            // GetTotalMemory(true) lets a garbage collection run before it measures, so this log
            // line triggers a collection on every row bind.
            Console.WriteLine("GroupMemberConfigItemAdapter_GetView:" + GC.GetTotalMemory(true).ToString());
            return view;
        }


        /// <summary>
        /// Removes the first member with ID PID from both lists of the group matching GCSelectdID.
        /// It then saves every group as JSON under "Group" in DalriNoConfig.xml. Nothing is saved
        /// when no group matches.
        /// </summary>
        public void DelPowerStationByID(string PID)
        {
            // Clears the expanded-row ID, so no row is left expanded after a deletion.
            GlobalDeclare.GMCSelectdID = "";
            if (GlobalDeclare.PowerStationGroupItemList != null)
            {
                for (int i = 0; i < GlobalDeclare.PowerStationGroupItemList.Count; i++)
                {
                    if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupID.ToString().Equals(GlobalDeclare.GCSelectdID))
                    {
                        if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMember != null)
                        {
                            for (int j = 0; j < GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMember.Count; j++)
                            {
                                // IDs are compared as text because PID comes from the row's
                                // TextView, for example "12".
                                if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMember[j].PowerStationID.ToString().Equals(PID))
                                {
                                    GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMember.RemoveAt(j);
                                    break;
                                }
                            }
                        }


                        if(GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID!=null)
                        {
                            for (int j = 0; j < GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID.Count; j++)
                            {
                                if (GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID[j].ToString().Equals(PID))
                                {
                                    GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMemberID.RemoveAt(j);
                                    break;
                                }
                            }
                        }


                        var XmlStr = JsonConvert.SerializeObject(GlobalDeclare.PowerStationGroupItemList);
                        GlobalDeclare.WriteXml("DalriNoConfig.xml", "Group", XmlStr);

                    }
                }
            }
        }




        /// <summary>
        /// Derives from Java.Lang.Object so it can be stored in View.Tag.
        /// </summary>
        internal class VIViewHolder : Java.Lang.Object
        {
            internal LinearLayout ItemArea;
            internal LinearLayout SubItemArea;
            internal TextView ItemNameTextView;
            internal TextView ItemIDTextView;
            internal ImageButton DelImageButton;
        }
    }
}
