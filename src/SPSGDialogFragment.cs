/*
 * Shows a list of power station groups from GlobalDeclare.PowerStationGroupItemList in which one
 * row can expand to show its member station names, and saves the chosen group into the shared
 * GlobalDeclare current-group fields. Row handlers in SPSGItemAdapter set the pending
 * SelectdSPSGID/SelectdSPSGName and then call Close. Close clears the current city and district,
 * updates the current group and raises SelectdValueChanged only if the group ID changed, then
 * raises CloseEvent and dismisses. Unlike the city dialog, OnCreateView does not clear the pending
 * ID, so the row for the last pending group opens expanded.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;


namespace DalriNo
{
    public class SPSGDialogFragment : DialogFragment
	{
		ListView _ItemView;
		ImageButton _CloseButton;

		public event EventHandler SelectdValueChanged;
		public event EventHandler CloseEvent;

		public static SPSGDialogFragment NewInstance(Bundle bundle)
		{
			SPSGDialogFragment fragment = new SPSGDialogFragment();
			fragment.Arguments = bundle;
			return fragment;
		}

		public override void OnResume()
		{
			// Sizes the window to 90% of the screen in each direction on every resume. For
			// example, 720×1280 becomes 648×1152.
			int dialogWidth = System.Convert.ToInt32(Resources.DisplayMetrics.WidthPixels * 0.9);	//上下為90%寬度
			int dialogHeight = System.Convert.ToInt32(Resources.DisplayMetrics.HeightPixels * 0.9);	//上下為90%高度
			Dialog.Window.SetLayout(dialogWidth, dialogHeight);
			base.OnResume();
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);
			// The title bar must be removed before the inflated content is attached.
			Dialog.RequestWindowFeature ((int)WindowFeatures.NoTitle);

			var view = inflater.Inflate (Resource.Layout.SPSGDialogFragmentLayout, container, false);

			LinearLayout fragmentlayout = view.FindViewById<LinearLayout> (Resource.Id.SPSGDialogFragmentLayout_RootView);
			int dialogWidth = Resources.DisplayMetrics.WidthPixels;
			int dialogHeight = Resources.DisplayMetrics.HeightPixels;
			// The root view asks for the full screen size, and OnResume then shrinks the window.
			view.LayoutParameters = new LinearLayout.LayoutParams(dialogWidth, dialogHeight);

			TextView _EmptyView = view.FindViewById<TextView>(Resource.Id.SPSGDialogFragmentLayout_EmptyText);
			_EmptyView.Visibility = ViewStates.Gone;
			_ItemView = view.FindViewById<ListView>(Resource.Id.SPSGDialogFragmentLayout_ItemListView);
			// The empty text stays hidden unless the adapter has no rows.
			_ItemView.EmptyView = _EmptyView;

			SPSGItemAdapter itemadapter = new SPSGItemAdapter(this, Activity, GlobalDeclare.PowerStationGroupItemList);
			_ItemView.Adapter = itemadapter;

			_CloseButton = view.FindViewById<ImageButton>(Resource.Id.SPSGDialogFragmentLayout_CloseButton);
			// Clearing the pending ID makes Close skip all selection changes, so it only raises
			// CloseEvent and dismisses.
			_CloseButton.Click += delegate 
			{
				GlobalDeclare.SelectdSPSGID = "";
				Close();
			};

			return view;
		}

		public void Close()
		{
			if(!string.IsNullOrEmpty(GlobalDeclare.SelectdSPSGID))
			{
				// These are cleared whenever a group is pending, even one equal to the current
				// group, because a group selection replaces any city or district selection.
				GlobalDeclare.CurrentSPSAID = "";
				GlobalDeclare.CurrentSPSAName = "";
				GlobalDeclare.CurrentSPSDID = "";
				GlobalDeclare.CurrentSPSDName = "";

				// For example, if the current group is "4" and "4" is chosen again, no event is
				// raised, but the city and district were still cleared above.
				if(!GlobalDeclare.SelectdSPSGID.Equals(GlobalDeclare.CurrentSPSGID))
				{
					GlobalDeclare.CurrentSPSGID = GlobalDeclare.SelectdSPSGID;
					GlobalDeclare.CurrentSPSGName = GlobalDeclare.SelectdSPSGName;

					if(SelectdValueChanged != null)
					{
						SelectdValueChanged(this, EventArgs.Empty);
					}
				}
			}

			// Raised on every close, after any SelectdValueChanged and before Dismiss.
			if(CloseEvent != null)
			{
				CloseEvent(this, EventArgs.Empty);
			}

			Dismiss();
        }

		public override void OnDestroy()
		{
			_ItemView.RemoveAllViewsInLayout();
			_ItemView.Adapter = null;
			_ItemView = null;
			base.OnDestroy();
		}
	}

	/// <summary>
	/// Builds one row per power station group. The row whose ID text equals SelectdSPSGID shows the
	/// names of its member stations.
	/// </summary>
	class SPSGItemAdapter : BaseAdapter
	{
		private List<PowerStationGroupItemObj> _ItemList;
		private Activity _activity;
        private Context _context;
		private SPSGDialogFragment _df;
		private ImageView _FunctionImageView;

		public SPSGItemAdapter(SPSGDialogFragment df, Activity activity, List<PowerStationGroupItemObj> DataSource)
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
		/// No item objects are returned, so rows are resolved through GetItemId or the list.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

		public override long GetItemId (int position)
		{
			// The row id comes from PowerStationGroupID.
			return _ItemList[position].PowerStationGroupID;
		}

		/// <summary>
		/// Handlers are attached only when a view is first inflated. They read the row's ID and
		/// name text views when clicked, so recycled views act on the row they currently show.
		/// </summary>
		public override View GetView (int position, View convertView, ViewGroup parent)
        {
			VIViewHolder holder;
			var view = convertView;

			if (view == null)
			{
				view = _activity.LayoutInflater.Inflate(Resource.Layout.SPSGItemLayout, null);

				holder = new VIViewHolder ();
				holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.SPSGItemLayout_WorkArea);
				holder.SubItemArea = view.FindViewById<LinearLayout>(Resource.Id.SPSGItemLayout_SubArea);

				holder.ItemArea.Click += delegate 
				{
					GlobalDeclare.SelectdSPSGID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdSPSGName = holder.ItemNameTextView.Text;
					_df.Close();
					return;
				};

				holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.SPSGItemLayout_HideItemID);
				holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.SPSGItemLayout_ItemName);
				holder.SubItemNameTextView = view.FindViewById<TextView>(Resource.Id.SPSGItemLayout_SubItemName);
				holder.FunctinImageView = view.FindViewById<ImageView>(Resource.Id.SPSGItemLayout_FunctionImage);
				holder.FunctinImageView.Click += delegate
				{
					// Only the ID is set here, which expands this row and collapses the others.
					// The name is filled in only by the row and Go handlers before Close.
					GlobalDeclare.SelectdSPSGID = holder.ItemIDTextView.Text;
					NotifyDataSetChanged();
				};
				holder.GoImageButton = view.FindViewById<ImageButton>(Resource.Id.SPSGItemLayout_GoButton);
				holder.GoImageButton.Click += delegate
				{
					GlobalDeclare.SelectdSPSGID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdSPSGName = holder.ItemNameTextView.Text;
					_df.Close();
				};

				view.Tag = holder;
			}
			else
			{
				holder = (VIViewHolder)view.Tag;
			}

			holder.Position = position.ToString();

			// The hidden text view holds the group ID as a string for the click handlers.
			holder.ItemIDTextView.Text = _ItemList[position].PowerStationGroupID.ToString();
			holder.ItemNameTextView.SetText(_ItemList[position].PowerStationGroupName, TextView.BufferType.Normal);

			if(_ItemList[position].PowerStationGroupID.ToString().Equals(GlobalDeclare.SelectdSPSGID))
			{
				holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowDIcon);
				holder.SubItemArea.Visibility = ViewStates.Visible;

				// A member list that is null or empty gives an empty text. Otherwise each name is
				// followed by a comma, so members A and B become "A,B,".
				List<PowerStationItemObj> submember = _ItemList[position].PowerStationGroupMember;
				string submemberlist = "";

				if(submember != null && submember.Count > 0)
				{
					for(int i = 0; i < submember.Count; i++)
					{
						submemberlist += submember[i].PowerStationName + ",";
					}
				}

				holder.SubItemNameTextView.Text = submemberlist;

				// The animation plays again every time the expanded row is rebound.
				Android.Views.Animations.Animation animation = Android.Views.Animations.AnimationUtils.MakeInChildBottomAnimation(view.Context);
				view.StartAnimation(animation);
			}
			else
			{
				holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowRIcon);
				// Collapsed rows clear the member text so a recycled view shows no stale names.
				holder.SubItemNameTextView.Text = "";
				holder.SubItemArea.Visibility = ViewStates.Gone;
			}

			// Forces a collection and logs the managed heap size on every row bind.
			Console.WriteLine("SPSGItemAdapter_GetView:" + GC.GetTotalMemory(true).ToString());

			return view;
        }

		internal class VIViewHolder : Java.Lang.Object
		{
			internal LinearLayout ItemArea;
			internal LinearLayout SubItemArea;
			internal TextView ItemNameTextView;
			internal TextView ItemIDTextView;
			internal TextView SubItemNameTextView;
			internal ImageView FunctinImageView;
			internal ImageButton GoImageButton;
			internal string Position;
		}
	}
}
