/*
 * Lists the user's stations filtered by the area chosen earlier, with a back button to page 1. A
 * non-empty PSDMSelectdID matches each station's PowerStationDistrict; otherwise PSAMSelectdID
 * matches PowerStationCity. When PSAMSelectdID is empty, the list stays empty.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DalriNo
{
	internal class PSADialogFragmentPage2 : Fragment
	{
		private ListView _ItemView;
		private PSADialogFragment ParentFragment;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.PSADialogFragmentPage2Layout, container, false);
			// The host dialog is looked up once and kept. Both the station adapter and the back
			// button use it.
			ParentFragment = (PSADialogFragment)Activity.FragmentManager.FindFragmentByTag("PSADialog");
			_ItemView = view.FindViewById<ListView>(Resource.Id.PSADialogFragmentPage2Layout_ItemListView);
			List<PowerStationItemObj> stationList = new List<PowerStationItemObj>();
			PowerStationAreaItem2Adapter stationAdapter;
			// Example: PSAMSelectdID "3" with PSDMSelectdID "" keeps stations whose
			// PowerStationCity prints as "3". With PSDMSelectdID "12", only stations in district
			// 12 are kept, whatever their city.
			if (!string.IsNullOrEmpty(GlobalDeclare.PSAMSelectdID))
			{
				if (!string.IsNullOrEmpty(GlobalDeclare.PSDMSelectdID))
				{
					foreach (PowerStationItemObj station in GlobalDeclare.UserOwnPowerStationList)
					{
						if (station.PowerStationDistrict.ToString().Equals(GlobalDeclare.PSDMSelectdID))
						{
							stationList.Add(station);
						}
					}
				}
				else
				{
					foreach (PowerStationItemObj station in GlobalDeclare.UserOwnPowerStationList)
					{
						if (station.PowerStationCity.ToString().Equals(GlobalDeclare.PSAMSelectdID))
						{
							stationList.Add(station);
						}
					}
				}
			}
			stationAdapter = new PowerStationAreaItem2Adapter(ParentFragment, Activity, stationList);
			_ItemView.Adapter = stationAdapter;
			ImageButton PreviousButton = view.FindViewById<ImageButton>(Resource.Id.PSADialogFragmentPage2Layout_Button);
			// Down shows the pressed image. Up restores the image and swaps back to page 1 using
			// the return animations.
			PreviousButton.Touch += (sender, e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					PreviousButton.SetImageResource(Resource.Drawable.Previous_p);
					return;
				}
				if (e.Event.Action == MotionEventActions.Up)
				{
					PreviousButton.SetImageResource(Resource.Drawable.Previous);
					ParentFragment.ToPage1();
				}
			};
			return view;
		}

		public void ToPage1()
		{
			ParentFragment.ToPage1();
		}

		public override void OnDestroy()
		{
			// Runs on every swap back to page 1, because Replace discards this page.
			_ItemView.RemoveAllViewsInLayout();
			_ItemView.Adapter = null;
			_ItemView = null;
			base.OnDestroy();
		}
	}
}

#pragma warning restore 1591
