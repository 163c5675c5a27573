/*
 * Binds a list of power-station groups to an Android list. Each row shows a group name and an
 * arrow. The one row whose group id equals GlobalDeclare.PSGMSelectdID is expanded into a column
 * of buttons, one per member station. Tapping a row or its arrow writes that row's id into the
 * global and calls NotifyDataSetChanged, so every visible row is re-bound and only the newly
 * selected one expands. Tapping a member button stores that station's id and name in GlobalDeclare
 * and closes the owning PSGDialogFragment.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using Android.OS;
using Newtonsoft.Json;
using Java.Lang;
using Android.Views;
using Android.Graphics;
using Android.Views.Animations;
using Android.Util;
using Java.Util.Concurrent;
namespace DalriNo
{
    class PowerStationGroupItemAdapter : BaseAdapter
    {
        /// <summary>
        /// Rows are read by position from this list. It is the caller's own list object, so changes
        /// made to it appear after the next NotifyDataSetChanged.
        /// </summary>
        List<PowerStationGroupItemObj> _ItemList;
        Activity _activity;
        Context _context;
        PSGDialogFragment _df;
        private ImageView _FunctionImageView;
        /// <summary>
        /// _context stays null; only _activity is used for inflating and for creating buttons.
        /// </summary>
        public PowerStationGroupItemAdapter(PSGDialogFragment df, Activity activity, List<PowerStationGroupItemObj> DataSource)
        {

            _activity = activity;
            _ItemList = DataSource;
            _df = df;
        }
        public override int Count
        {
            get
            {
                return _ItemList.Count;
            }
        }
        /// <summary>
        /// No Java object is exposed per row; a row is identified only through GetItemId.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }
        public override long GetItemId(int position)
        {
            // The group id serves as the row id, e.g. a group with PowerStationGroupID 7 at
            // position 0 reports 7.
            return _ItemList[position].PowerStationGroupID;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VIViewHolder holder = null;
            View view = convertView;
            // A row is inflated only when no recycled view is passed in. The holder caches the
            // child views in view.Tag, so recycled rows skip FindViewById.
            if (view == null)
            {
                view = _activity.LayoutInflater.Inflate(Resource.Layout.PowerStationGroupItemLayout, null);
                holder = new VIViewHolder();

                holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationGroupItemLayout_WorkArea);
                holder.SubItemArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationGroupItemLayout_SubArea);
                // The handler reads holder.ItemIDTextView when clicked, not when attached, so it
                // picks up the id of whatever group the recycled row shows at that moment. Tapping
                // an already expanded row sets the same id again and leaves it expanded.
                holder.ItemArea.Click += (sender, e) =>
                {
                    GlobalDeclare.PSGMSelectdID = holder.ItemIDTextView.Text;
                    NotifyDataSetChanged();
                };
                holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.PowerStationGroupItemLayout_HideItemID);
                holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.PowerStationGroupItemLayout_ItemName);
                holder.FunctinImageView = view.FindViewById<ImageView>(Resource.Id.PowerStationGroupItemLayout_FunctionImage);
                holder.FunctinImageView.Click += (sender, e) =>
                {
                    GlobalDeclare.PSGMSelectdID = holder.ItemIDTextView.Text;
                    NotifyDataSetChanged();
                };
                view.Tag = holder;

            }
            else
            {
                holder = (VIViewHolder)view.Tag;
            }
            // Everything below runs for both new and recycled views, so each field set here must
            // be reset for every position.
            holder.Position = position.ToString();
            holder.ItemIDTextView.Text = _ItemList[position].PowerStationGroupID.ToString();
            holder.ItemNameTextView.SetText(_ItemList[position].PowerStationGroupName, TextView.BufferType.Normal);
            // Ids are compared as text because the global is filled from ItemIDTextView.Text.
            if (_ItemList[position].PowerStationGroupID.ToString().Equals(GlobalDeclare.PSGMSelectdID))
            {
                holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowDIcon);
                holder.SubItemArea.Visibility = ViewStates.Visible;

                List<PowerStationItemObj> SubItemList = _ItemList[position].PowerStationGroupMember;
                // A recycled row may still hold buttons from another group, so they are cleared
                // before this group's members are added.
                holder.SubItemArea.RemoveAllViews();
                if (SubItemList != null && SubItemList.Count > 0)
                {
                    for (int i = 0; i < SubItemList.Count; i++)
                    {
                        IDButton SubItemButton = new IDButton(_activity);
                        // Transparent background with white text.
                        SubItemButton.SetBackgroundColor(Color.ParseColor("#00000000"));
                        SubItemButton.SetTextColor(Color.ParseColor("#ffffff"));
                        SubItemButton.Text = SubItemList[i].PowerStationName;
                        SubItemButton.PID = SubItemList[i].PowerStationID;
                        SubItemButton.PName = SubItemList[i].PowerStationName;
                        // Each lambda captures its own SubItemButton, so the stored id and name
                        // are those of the station that was tapped.
                        SubItemButton.Click += (sender, e) =>
                        {
                            GlobalDeclare.SelectdPowerStationID = SubItemButton.PID.ToString();
                            GlobalDeclare.SelectdPowerStationName = SubItemButton.PName.ToString();
                            _df.Close();
                        };
                        holder.SubItemArea.AddView(SubItemButton);
                    }
                }
                // The slide-in animation replays on the expanded row at every bind, including each
                // one caused by NotifyDataSetChanged.
                Android.Views.Animations.Animation animation = Android.Views.Animations.AnimationUtils.MakeInChildBottomAnimation(view.Context);
                view.StartAnimation(animation);
            }
            else
            {
                holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowRIcon);
                holder.FunctinImageView.Visibility = ViewStates.Visible;
                // A collapsed row only hides its sub area. Old buttons stay in it until the row
                // expands again and they are cleared.
                holder.SubItemArea.Visibility = ViewStates.Gone;

            }
            System.Console.WriteLine("PowerStationGroupItemAdapter_GetView:" + GC.GetTotalMemory(true));

            return view;

        }
        internal class VIViewHolder : Java.Lang.Object
        {
            internal LinearLayout ItemArea;
            internal LinearLayout SubItemArea;
            internal TextView ItemNameTextView;
            internal TextView ItemIDTextView;
            internal ImageView FunctinImageView;
            internal string Position;
        }
    }
}
