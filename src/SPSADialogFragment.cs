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
	public class SPSADialogFragment : DialogFragment
	{
		ListView _ItemView;
		ImageButton _CloseButton;

		public event EventHandler SelectdValueChanged;
		public event EventHandler CloseEvent;

		public static SPSADialogFragment NewInstance(Bundle bundle)
		{
			SPSADialogFragment fragment = new SPSADialogFragment();
			fragment.Arguments = bundle;
			return fragment;
		}

		public override void OnResume()
		{
			// Sizes the window to 90% of the screen in each direction. For example, a 1080×1920
			// screen gives a 972×1728 dialog. This runs on every resume, so the size follows the
			// current display metrics.
			int dialogWidth = System.Convert.ToInt32(Resources.DisplayMetrics.WidthPixels * 0.9);	//上下為90%寬度
			int dialogHeight = System.Convert.ToInt32(Resources.DisplayMetrics.HeightPixels * 0.9);	//上下為90%高度
			Dialog.Window.SetLayout(dialogWidth, dialogHeight);
			base.OnResume();
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView (inflater, container, savedInstanceState);
			// The title bar must be removed before the content view is attached, which is why this
			// happens at the start of OnCreateView.
			Dialog.RequestWindowFeature ((int)WindowFeatures.NoTitle);

			// Starts with no pending selection. If Close runs before any row is tapped, it sees
			// empty IDs and only raises CloseEvent and dismisses.
			GlobalDeclare.SelectdSPSAID = "";
			GlobalDeclare.SelectdSPSAName = "";
			GlobalDeclare.SelectdSPSDID = "";
			GlobalDeclare.SelectdSPSDName = "";

			var view = inflater.Inflate (Resource.Layout.SPSADialogFragmentLayout, container, false);

			LinearLayout fragmentlayout = view.FindViewById<LinearLayout> (Resource.Id.SPSADialogFragmentLayout_RootView);
			int dialogWidth = Resources.DisplayMetrics.WidthPixels;
			int dialogHeight = Resources.DisplayMetrics.HeightPixels;
			// The root view asks for the full screen size. The window itself is limited to 90%
			// later, in OnResume.
			view.LayoutParameters = new LinearLayout.LayoutParams(dialogWidth, dialogHeight);

			TextView _EmptyView = view.FindViewById<TextView>(Resource.Id.SPSADialogFragmentLayout_EmptyText);
			_EmptyView.Visibility = ViewStates.Gone;
			_ItemView = view.FindViewById<ListView>(Resource.Id.SPSADialogFragmentLayout_ItemListView);
			// The empty text starts hidden. The ListView shows it only when the adapter has no
			// rows.
			_ItemView.EmptyView = _EmptyView;

			SPSAItemAdapter itemadapter = new SPSAItemAdapter(this, Activity, GlobalDeclare.CityItemList);
			_ItemView.Adapter = itemadapter;

			_CloseButton = view.FindViewById<ImageButton>(Resource.Id.SPSADialogFragmentLayout_CloseButton);
			// Closing with the button clears any pending choice, including a city whose arrow was
			// tapped to expand it, so the current selection stays as it was.
			_CloseButton.Click += delegate 
			{
				GlobalDeclare.SelectdSPSAID = "";
				GlobalDeclare.SelectdSPSAName = "";
				GlobalDeclare.SelectdSPSDID = "";
				GlobalDeclare.SelectdSPSDName = "";
				Close();
			};

			return view;
		}

		public void Close()
		{
			// Continues when a city, a district or both are pending.
			if(!string.IsNullOrEmpty(GlobalDeclare.SelectdSPSAID) | !string.IsNullOrEmpty(GlobalDeclare.SelectdSPSDID))
			{
				// Choosing a city or district always clears the current group. This keeps the
				// city/district selection and the group selection from both being set at once.
				GlobalDeclare.CurrentSPSGID = "";
				GlobalDeclare.CurrentSPSGName = "";

				// City with no district. For example, if the current city is "3" and "3" is chosen
				// again, nothing changes and no event is raised. A new city also clears the
				// current district.
				if(!string.IsNullOrEmpty(GlobalDeclare.SelectdSPSAID) & string.IsNullOrEmpty(GlobalDeclare.SelectdSPSDID))
				{
					if(!GlobalDeclare.SelectdSPSAID.Equals(GlobalDeclare.CurrentSPSAID))
					{
						GlobalDeclare.CurrentSPSAID = GlobalDeclare.SelectdSPSAID;
						GlobalDeclare.CurrentSPSAName = GlobalDeclare.SelectdSPSAName;
						GlobalDeclare.CurrentSPSDID = "";
						GlobalDeclare.CurrentSPSDName = "";

						if(SelectdValueChanged != null)
						{
							SelectdValueChanged(this, EventArgs.Empty);
						}
					}					
				}
				else
				if(!GlobalDeclare.SelectdSPSDID.Equals(GlobalDeclare.CurrentSPSDID))
				{
					// This branch is reached only with a district pending. The change is detected
					// by comparing district IDs only, and the pending city is copied along with
					// the district.
					GlobalDeclare.CurrentSPSAID = GlobalDeclare.SelectdSPSAID;
					GlobalDeclare.CurrentSPSAName = GlobalDeclare.SelectdSPSAName;
					GlobalDeclare.CurrentSPSDID = GlobalDeclare.SelectdSPSDID;
					GlobalDeclare.CurrentSPSDName = GlobalDeclare.SelectdSPSDName;

					if(SelectdValueChanged != null)
					{
						SelectdValueChanged(this, EventArgs.Empty);
					}
				}
			}

			// CloseEvent is raised on every close, whether or not the selection changed, and
			// before Dismiss.
			if(CloseEvent != null)
			{
				CloseEvent(this, EventArgs.Empty);
			}

			Dismiss();
        }

		public override void OnDestroy()
		{
			// Detaches the adapter and drops the list reference when the fragment is destroyed.
			_ItemView.RemoveAllViewsInLayout();
			_ItemView.Adapter = null;
			_ItemView = null;
			base.OnDestroy();
		}
	}

	/// <summary>
	/// Builds one row per city. The row whose CityID text equals GlobalDeclare.SelectdSPSAID is
	/// drawn expanded, with one button per district of that city.
	/// </summary>
	class SPSAItemAdapter : BaseAdapter
	{
		private List<CityItemObj> _ItemList;
		private Activity _activity;
        private Context _context;
		private SPSADialogFragment _df;
		private ImageView _FunctionImageView;

		public SPSAItemAdapter(SPSADialogFragment df, Activity activity, List<CityItemObj> DataSource)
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
		/// No item objects are returned. Rows are resolved through GetItemId or the adapter's list.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

		public override long GetItemId (int position)
		{
			// The row id comes from CityID.
			return _ItemList[position].CityID;
		}

		/// <summary>
		/// Recycles row views. Click handlers are attached only when a view is first inflated, and
		/// they read the ID and name from the row's text views at click time, so they always act on
		/// the row the view is showing now.
		/// </summary>
		public override View GetView (int position, View convertView, ViewGroup parent)
        {
			VIViewHolder holder;
			var view = convertView;

			if (view == null)
			{
				view = _activity.LayoutInflater.Inflate(Resource.Layout.SPSAItemLayout, null);

				holder = new VIViewHolder ();
				holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.SPSAItemLayout_WorkArea);
				holder.SubItemArea = view.FindViewById<LinearLayout>(Resource.Id.SPSAItemLayout_SubArea);

				// This handler is attached before ItemIDTextView is assigned. It still works
				// because it only reads the holder fields when clicked, after they are set.
				holder.ItemArea.Click += delegate 
				{
					GlobalDeclare.SelectdSPSAID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdSPSAName = holder.ItemNameTextView.Text;
					GlobalDeclare.SelectdSPSDID = "";
					GlobalDeclare.SelectdSPSDName = "";
					_df.Close();
				};

				holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.SPSAItemLayout_HideItemID);
				holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.SPSAItemLayout_ItemName);
				holder.ItemTagTextView = view.FindViewById<TextView>(Resource.Id.SPSAItemLayout_ItemTag);
				holder.FunctinImageView = view.FindViewById<ImageView>(Resource.Id.SPSAItemLayout_FunctionImage);
				// The arrow only marks the city as pending and redraws the list, which expands
				// that row and collapses all others. Tapping the arrow of a row that is already
				// expanded keeps it expanded.
				holder.FunctinImageView.Click += delegate
				{
					GlobalDeclare.SelectdSPSAID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdSPSAName = holder.ItemNameTextView.Text;
					NotifyDataSetChanged();
				};
				holder.GoImageButton = view.FindViewById<ImageButton>(Resource.Id.SPSAItemLayout_GoButton);
				holder.GoImageButton.Click += delegate
				{
					GlobalDeclare.SelectdSPSAID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdSPSAName = holder.ItemNameTextView.Text;
					GlobalDeclare.SelectdSPSDID = "";
					GlobalDeclare.SelectdSPSDName = "";
					_df.Close();
				};

				view.Tag = holder;
			}
			else
			{
				holder = (VIViewHolder)view.Tag;
			}

			holder.Position = position.ToString();

			// The hidden text view carries the ID as a string for the click handlers to read back.
			holder.ItemIDTextView.Text = _ItemList[position].CityID.ToString();
			holder.ItemNameTextView.SetText(_ItemList[position].CityName, TextView.BufferType.Normal);
			// CityStatisticsArray is indexed directly by CityID. For example, CityID 5 shows
			// element 5.
			holder.ItemTagTextView.Text = GlobalDeclare.CityStatisticsArray[_ItemList[position].CityID].ToString();

			// Compares the ID as text, because the pending ID is stored as a string.
			if(_ItemList[position].CityID.ToString().Equals(GlobalDeclare.SelectdSPSAID))
			{
				holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowDIcon);
				holder.SubItemArea.Visibility = ViewStates.Visible;

				List<DistrictItemObj> sublist = new List<DistrictItemObj>();

				// Maps IDs "1" to "22" to their district lists. Any other ID leaves the list
				// empty, so the row expands with no buttons.
				switch(GlobalDeclare.SelectdSPSAID)
				{
					case "1":
						sublist = GlobalDeclare.DistrictItemList1;
						break;
					case "2":
						sublist = GlobalDeclare.DistrictItemList2;
						break;
					case "3":
						sublist = GlobalDeclare.DistrictItemList3;
						break;
					case "4":
						sublist = GlobalDeclare.DistrictItemList4;
						break;
					case "5":
						sublist = GlobalDeclare.DistrictItemList5;
						break;
					case "6":
						sublist = GlobalDeclare.DistrictItemList6;
						break;
					case "7":
						sublist = GlobalDeclare.DistrictItemList7;
						break;
					case "8":
						sublist = GlobalDeclare.DistrictItemList8;
						break;
					case "9":
						sublist = GlobalDeclare.DistrictItemList9;
						break;
					case "10":
						sublist = GlobalDeclare.DistrictItemList10;
						break;
					case "11":
						sublist = GlobalDeclare.DistrictItemList11;
						break;
					case "12":
						sublist = GlobalDeclare.DistrictItemList12;
						break;
					case "13":
						sublist = GlobalDeclare.DistrictItemList13;
						break;
					case "14":
						sublist = GlobalDeclare.DistrictItemList14;
						break;
					case "15":
						sublist = GlobalDeclare.DistrictItemList15;
						break;
					case "16":
						sublist = GlobalDeclare.DistrictItemList16;
						break;
					case "17":
						sublist = GlobalDeclare.DistrictItemList17;
						break;
					case "18":
						sublist = GlobalDeclare.DistrictItemList18;
						break;
					case "19":
						sublist = GlobalDeclare.DistrictItemList19;
						break;
					case "20":
						sublist = GlobalDeclare.DistrictItemList20;
						break;
					case "21":
						sublist = GlobalDeclare.DistrictItemList21;
						break;
					case "22":
						sublist = GlobalDeclare.DistrictItemList22;
						break;
				}

				// A recycled view may still hold buttons from the row it showed before, so they
				// are removed before new ones are added.
				holder.SubItemArea.RemoveAllViews();

				for(int i = 0; i < sublist.Count; i++)
				{
					// Each loop pass declares its own button, so every click handler captures its
					// own district. The city is already pending from the expansion, so Close takes
					// the district branch.
					IDButton SubItemButton = new IDButton(_activity);
					SubItemButton.SetBackgroundColor (Color.ParseColor ("#00000000"));
					SubItemButton.SetTextColor (Color.ParseColor ("#ffffff"));
					// The label is the district name followed by its count in parentheses, with
					// DistrictStatisticsArray indexed by DistrictID, for example "Name (12)".
					SubItemButton.Text = sublist[i].DistrictName + " (" + GlobalDeclare.DistrictStatisticsArray[sublist[i].DistrictID].ToString() + ")";
					SubItemButton.PID = sublist[i].DistrictID;
					SubItemButton.PName = sublist[i].DistrictName;
					SubItemButton.Click += delegate
					{
						GlobalDeclare.SelectdSPSDID = SubItemButton.PID.ToString();
						GlobalDeclare.SelectdSPSDName = SubItemButton.PName;
						_df.Close();
					};
					holder.SubItemArea.AddView(SubItemButton);
				}

				// The slide-in animation plays every time the expanded row is rebound, including
				// after each NotifyDataSetChanged.
				Android.Views.Animations.Animation animation = Android.Views.Animations.AnimationUtils.MakeInChildBottomAnimation(view.Context);
				view.StartAnimation(animation);
			}
			else
			{
				// Collapsed rows get the right-arrow icon and lose any district buttons.
				holder.FunctinImageView.SetImageResource(Resource.Drawable.ArrowRIcon);
				holder.SubItemArea.RemoveAllViews();
				holder.SubItemArea.Visibility = ViewStates.Gone;
			}

			// GetTotalMemory(true) forces a collection before the managed heap size is logged, and
			// this happens on every row bind.
			Console.WriteLine("SPSAItemAdapter_GetView:" + GC.GetTotalMemory(true).ToString());

			return view;
        }

		/// <summary>
		/// Derives from Java.Lang.Object so it can be stored in View.Tag and read back when the
		/// view is recycled.
		/// </summary>
		internal class VIViewHolder : Java.Lang.Object
		{
			internal LinearLayout ItemArea;
			internal LinearLayout SubItemArea;
			internal TextView ItemNameTextView;
			internal TextView ItemTagTextView;
			internal TextView ItemIDTextView;
			internal ImageView FunctinImageView;
			internal ImageButton GoImageButton;
			internal string Position;
		}
	}
}
