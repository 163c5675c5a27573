/*
 * Lists cities as rows of a dialog page's list, each showing the city name and a count read from
 * GlobalDeclare.CityStatisticsArray by city ID. Tapping a row stores that city in GlobalDeclare as
 * selected and calls NotifyDataSetChanged. On the next GetView pass, only the row whose ID matches
 * is expanded, with one button per district of that city. The go button and the district buttons
 * also write their choice into GlobalDeclare and then call _df.ToPage2, so the next page reads the
 * selection from that shared state rather than from the adapter.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Java.Lang;
using Android.Views;
using Android.Graphics;
using Android.Graphics.Drawables;
using Refractored.Controls;
using Android.Widget;
using Android.Views.Animations;
using RestSharp;
using Newtonsoft.Json;

namespace DalriNo
{
    class PowerStationAreaItemAdapter : BaseAdapter
    {
        /// <summary>
        /// Row data source; Count and every position lookup read it directly, so a change made
        /// elsewhere only shows after NotifyDataSetChanged.
        /// </summary>
        List<CityItemObj> _ItemList;
        Activity _activity;
        /// <summary>
        /// Owning page; its ToPage2 is called once a city or a district is chosen.
        /// </summary>
        PSADialogFragmentPage1 _df;
        public PowerStationAreaItemAdapter(PSADialogFragmentPage1 df,Activity activity, List<CityItemObj> DataSource)
        {
            _activity = activity;
            _ItemList = DataSource;
            _df = df;
        }
        public override int Count
        {
            get { return _ItemList.Count; }
        }
        /// <summary>
        /// No row object is returned; rows are identified through GetItemId, which yields the city
        /// ID rather than the position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }
        public override long GetItemId(int position)
        {
            return _ItemList[position].CityID;
        }

        /// <summary>
        /// Cached in the row view's Tag so that recycled views skip FindViewById; Position is
        /// refreshed on each bind but not read here.
        /// </summary>
        internal class VIViewHolder : Java.Lang.Object
        {
            public LinearLayout ItemArea { get; set; }
            public LinearLayout SubItemArea { get; set; }

            public TextView ItemNameTextView { get; set; }
            public TextView ItemTagTextView { get; set; }
            public TextView ItemIDTextView { get; set; }
            public ImageView FunctinImageView { get; set; }
            public ImageButton GoButton { get; set; }
            public string Position { get; set; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            VIViewHolder holder;
            View view = convertView;
            if (view == null)
            {
                view = _activity.LayoutInflater.Inflate(Resource.Layout.PowerStationAreaItemLayout, null);
                holder = new VIViewHolder();
                holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationAreaItemLayout_WorkArea);
                holder.SubItemArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationAreaItemLayout_SubArea);
                // The delegate reads the holder's text views at click time, so it sees the ID
                // bound by the latest GetView even though those fields are assigned below and the
                // view may since have been recycled for another city. Storing the ID and redrawing
                // moves the expanded state to this row.
                holder.ItemArea.Click += delegate
                {
                    GlobalDeclare.PSAMSelectdID = holder.ItemIDTextView.Text;
                    GlobalDeclare.PSAMSelectdName = holder.ItemNameTextView.Text;
                    NotifyDataSetChanged();
                };
                holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.PowerStationAreaItemLayout_HideItemID);
                holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.PowerStationAreaItemLayout_ItemName);
                holder.ItemTagTextView = view.FindViewById<TextView>(Resource.Id.PowerStationAreaItemLayout_ItemTag);
                holder.FunctinImageView = view.FindViewById<ImageView>(Resource.Id.PowerStationAreaItemLayout_FunctionImage);
                holder.GoButton = view.FindViewById<ImageButton>(Resource.Id.PowerStationAreaItemLayout_GoButton);
                // Choosing a whole city clears any district selection to empty strings before
                // switching pages, so page 2 sees a city-only choice.
                holder.GoButton.Click += delegate
                {
                    GlobalDeclare.PSAMSelectdID = holder.ItemIDTextView.Text;
                    GlobalDeclare.PSAMSelectdName = holder.ItemNameTextView.Text;
                    GlobalDeclare.PSDMSelectdID = "";
                    GlobalDeclare.PSDMSelectdName = "";
                    _df.ToPage2();
                    
                };
                view.Tag = holder;
            }
            else
                holder = (VIViewHolder)view.Tag;
            holder.Position = position.ToString();
            holder.ItemIDTextView.Text = _ItemList[position].CityID.ToString();
            holder.ItemNameTextView.SetText(_ItemList[position].CityName, TextView.BufferType.Normal);
            // CityStatisticsArray is indexed by CityID, not by position, so every ID must lie
            // within its bounds; city 5, for example, shows element 5.
            holder.ItemTagTextView.Text = GlobalDeclare.CityStatisticsArray[_ItemList[position].CityID].ToString();

            // Compared as text because the selected ID is stored as a string; CityID 3 becomes "3"
            // and matches only if the row showing "3" was the last one tapped.
            if (_ItemList[position].CityID.ToString().Equals(GlobalDeclare.PSAMSelectdID))
            {
                holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowDIcon);
                holder.SubItemArea.Visibility = ViewStates.Visible;
                List<DistrictItemObj> _DistrictItemList = new List<DistrictItemObj>();
                // Maps a selected ID from "1" to "22" onto its district list; any other ID keeps
                // the empty list created above, so the sub-area shows no buttons.
                switch (GlobalDeclare.PSAMSelectdID)
                {
                    case "1": _DistrictItemList = GlobalDeclare.DistrictItemList1; break;
                    case "2": _DistrictItemList = GlobalDeclare.DistrictItemList2; break;
                    case "3": _DistrictItemList = GlobalDeclare.DistrictItemList3; break;
                    case "4": _DistrictItemList = GlobalDeclare.DistrictItemList4; break;
                    case "5": _DistrictItemList = GlobalDeclare.DistrictItemList5; break;
                    case "6": _DistrictItemList = GlobalDeclare.DistrictItemList6; break;
                    case "7": _DistrictItemList = GlobalDeclare.DistrictItemList7; break;
                    case "8": _DistrictItemList = GlobalDeclare.DistrictItemList8; break;
                    case "9": _DistrictItemList = GlobalDeclare.DistrictItemList9; break;
                    case "10": _DistrictItemList = GlobalDeclare.DistrictItemList10; break;
                    case "11": _DistrictItemList = GlobalDeclare.DistrictItemList11; break;
                    case "12": _DistrictItemList = GlobalDeclare.DistrictItemList12; break;
                    case "13": _DistrictItemList = GlobalDeclare.DistrictItemList13; break;
                    case "14": _DistrictItemList = GlobalDeclare.DistrictItemList14; break;
                    case "15": _DistrictItemList = GlobalDeclare.DistrictItemList15; break;
                    case "16": _DistrictItemList = GlobalDeclare.DistrictItemList16; break;
                    case "17": _DistrictItemList = GlobalDeclare.DistrictItemList17; break;
                    case "18": _DistrictItemList = GlobalDeclare.DistrictItemList18; break;
                    case "19": _DistrictItemList = GlobalDeclare.DistrictItemList19; break;
                    case "20": _DistrictItemList = GlobalDeclare.DistrictItemList20; break;
                    case "21": _DistrictItemList = GlobalDeclare.DistrictItemList21; break;
                    case "22": _DistrictItemList = GlobalDeclare.DistrictItemList22; break;
                }
                // A recycled view may still hold buttons from an earlier expansion, so they are
                // removed before the list is rebuilt.
                holder.SubItemArea.RemoveAllViews();
                for (int j = 0; j < _DistrictItemList.Count; j++)
                {
                    IDButton SubItemButton = new IDButton(_activity);
                    SubItemButton.SetBackgroundColor(Android.Graphics.Color.ParseColor("#00000000"));
                    SubItemButton.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
                    // The label is the district name plus a count in parentheses; a district with
                    // ID 7 shows DistrictStatisticsArray[7], indexed by district ID.
                    SubItemButton.Text = _DistrictItemList[j].DistrictName + " (" + GlobalDeclare.DistrictStatisticsArray[_DistrictItemList[j].DistrictID].ToString() + ")";
                    SubItemButton.PID = _DistrictItemList[j].DistrictID;
                    SubItemButton.PName = _DistrictItemList[j].DistrictName;
                    // Each button captures its own SubItemButton, so a click reports that
                    // district's PID and PName, while the city selection already set stays
                    // unchanged.
                    SubItemButton.Click += delegate
                    {
                        GlobalDeclare.PSDMSelectdID = SubItemButton.PID.ToString();
                        GlobalDeclare.PSDMSelectdName = SubItemButton.PName;
                        _df.ToPage2();
                    };
                    holder.SubItemArea.AddView(SubItemButton);
                }
                // The animation replays each time the selected row is rebound, including after
                // every NotifyDataSetChanged.
                Animation anim = AnimationUtils.MakeInChildBottomAnimation(view.Context);
                view.StartAnimation(anim);
            }
            else
            {
                holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowRIcon);
                // Unselected rows only hide the sub-area; any old buttons stay until the row is
                // expanded again and they are removed.
                holder.SubItemArea.Visibility = ViewStates.Gone;
            }
            // Logs the heap size on every row bind; passing true makes GC.GetTotalMemory force a
            // collection first.
            Console.WriteLine("PowerStationGroupItemAdapter_GetView:" + GC.GetTotalMemory(true).ToString());
            return view;
        }
    }
}
