/*
 * Fills the station list in PSADialogFragment, with one row per item of the given list. Rows are
 * recycled through a view holder kept in the view's Tag. Tapping a row stores that row's station
 * ID and name in GlobalDeclare and closes the dialog.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace DalriNo
{
    class PowerStationAreaItem2Adapter : BaseAdapter
    {
        private List<PowerStationItemObj> _ItemList;
        private Activity _activity;
        private PSADialogFragment _df;
        string SelectedItemID;

        public PowerStationAreaItem2Adapter(PSADialogFragment df, Activity activity, List<PowerStationItemObj> DataSource)
        {
            _activity = activity;
            _ItemList = DataSource;
            _df = df;
        }

        public override int Count
        {
            get { return _ItemList.Count; }
        }

        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        /// <summary>
        /// The row ID is the station's PowerStationID.
        /// </summary>
        public override long GetItemId(int position)
        {
            return _ItemList[position].PowerStationID;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VIViewHolder holder;
            View view = convertView;
            // A row is inflated only when no recycled view is passed in, so the click handler is
            // attached once per row view.
            if (view == null)
            {
                view = _activity.LayoutInflater.Inflate(Resource.Layout.PowerStationDistrictItemLayout, null);
                holder = new VIViewHolder();
                holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationDistrictItemLayout_WorkArea);
                holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.PowerStationDistrictItemLayout_HideItemID);
                holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.PowerStationDistrictItemLayout_ItemName);
                holder.ItemArea.Click += delegate
                {
                    // The holder's text views are read at click time, so a recycled row reports
                    // the station it currently shows, not the one it was first inflated for.
                    GlobalDeclare.SelectdPowerStationID = holder.ItemIDTextView.Text;
                    GlobalDeclare.SelectdPowerStationName = holder.ItemNameTextView.Text;

                    _df.Close();
                };
                view.Tag = holder;
            }
            else
            {
                holder = (VIViewHolder)view.Tag;
            }
            holder.Position = position.ToString();
            // The ID is written into the hidden text view so that the click handler can read it
            // back as a string.
            holder.ItemIDTextView.Text = _ItemList[position].PowerStationID.ToString();
            holder.ItemNameTextView.SetText(_ItemList[position].PowerStationName, TextView.BufferType.Normal);
            System.Console.WriteLine("PowerStationGroupItemAdapter_GetView:" + GC.GetTotalMemory(true));
            return view;
        }

        class VIViewHolder : Java.Lang.Object
        {
            public LinearLayout ItemArea;
            public TextView ItemNameTextView;
            public TextView ItemIDTextView;
            public string Position;
        }
    }
}
