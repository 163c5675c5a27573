/*
 * Builds the first picker page: a type-ahead box for station names, a Go button, and a list of
 * areas from GlobalDeclare.CityItemList. Go passes the typed text to
 * GlobalDeclare.GoToPowerStationByName. When that returns true, it finds the host dialog under the
 * tag "PSADialog" and closes it. The area adapter is handed this fragment, whose ToPage2 moves the
 * host dialog on to the station page.
 */
#pragma warning disable 1591

using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DalriNo
{
	internal class PSADialogFragmentPage1 : Fragment
	{
		private AutoCompleteTextView autocompleteTextView;
		private ImageButton _GoButton;
		private ListView _ItemView;

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View view = inflater.Inflate(Resource.Layout.PSADialogFragmentPage1Layout, container, false);
			PowerStationAreaItemAdapter areaAdapter;
			Button nextButton;
			// The suggestions are set up only when names exist; the box itself is always found,
			// so Go reads what was typed either way.
			autocompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.PSADialogFragmentPage1Layout_AutoCompleteInput);
			if (GlobalDeclare.PSAutoCompleteStringArray.Length != 0)
			{
				string[] autoCompleteStrings = GlobalDeclare.PSAutoCompleteStringArray;
				AutoCompleteCustomAdapter autoCompleteAdapter = new AutoCompleteCustomAdapter(Activity, Android.Resource.Layout.SimpleDropDownItem1Line, autoCompleteStrings);
				// With a threshold of 1, suggestions appear after the first typed character.
				autocompleteTextView.Threshold = 1;
				autocompleteTextView.Adapter = autoCompleteAdapter;
			}
			_GoButton = view.FindViewById<ImageButton>(Resource.Id.PSADialogFragmentPage1Layout_GoButton);
			_GoButton.Click += (sender, e) =>
			{
				string stationName = autocompleteTextView.Text;
				// A false result leaves the dialog open with the typed text still in place.
				if (GlobalDeclare.GoToPowerStationByName(stationName))
				{
					PSADialogFragment dialog = (PSADialogFragment)Activity.FragmentManager.FindFragmentByTag("PSADialog");
					dialog.Close();
				}
			};
			_ItemView = view.FindViewById<ListView>(Resource.Id.PSADialogFragmentPage1Layout_ItemListView);
			// The adapter gets this fragment as well as the activity, which lets it reach ToPage2.
			areaAdapter = new PowerStationAreaItemAdapter(this, Activity, GlobalDeclare.CityItemList);
			_ItemView.Adapter = areaAdapter;
			nextButton = view.FindViewById<Button>(Resource.Id.PSADialogFragmentPage1Layout_Button);
			nextButton.Click += (sender, e) =>
			{
				PSADialogFragment dialog = (PSADialogFragment)Activity.FragmentManager.FindFragmentByTag("PSADialog");
				dialog.ToPage2();
			};
			// The next button is wired but hidden, so this page's public ToPage2 is the way
			// forward.
			nextButton.Visibility = ViewStates.Gone;
			return view;
		}

		public void ToPage2()
		{
			PSADialogFragment dialog = (PSADialogFragment)Activity.FragmentManager.FindFragmentByTag("PSADialog");
			dialog.ToPage2();
		}

		public override void OnDestroy()
		{
			// Replace discards the old page on every swap, so this cleanup runs each time the user
			// leaves page 1.
			_ItemView.RemoveAllViewsInLayout();
			_ItemView.Adapter = null;
			_ItemView = null;
			base.OnDestroy();
		}
	}
}

#pragma warning restore 1591
