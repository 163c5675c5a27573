/*
 * Shows a two-page station picker in a dialog sized to 90% of the screen, swapping page fragments
 * inside one child container. NewInstance clears the shared area selections held in GlobalDeclare
 * before the dialog is built. The page fragments find this dialog through the fragment tag
 * "PSADialog" and call ToPage1, ToPage2 or Close on it. Close compares the picked station with the
 * current one in GlobalDeclare, applies a change and raises SelectdValueChanged before CloseEvent,
 * then dismisses.
 */
#pragma warning disable 1591

using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DalriNo
{
	public class PSADialogFragment : DialogFragment
	{
		private ListView _ItemView;
		private ImageButton _CloseButton;
		public event EventHandler SelectdValueChanged;
		public event EventHandler CloseEvent;

		public static PSADialogFragment NewInstance(Bundle bundle)
		{
			// Both area IDs start empty, so page 2 lists no stations until PSAMSelectdID is set
			// again.
			GlobalDeclare.PSAMSelectdID = "";
			GlobalDeclare.PSDMSelectdID = "";
			PSADialogFragment fragment = new PSADialogFragment();
			fragment.Arguments = bundle;
			return fragment;
		}

		public override void OnResume()
		{
			// The window is sized here, once it exists. For example, a 1080×1920 screen gives a
			// 972×1728 dialog.
			int width = Convert.ToInt32(Resources.DisplayMetrics.WidthPixels * 0.9);
			int height = Convert.ToInt32(Resources.DisplayMetrics.HeightPixels * 0.9);
			Dialog.Window.SetLayout(width, height);
			base.OnResume();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// The no-title feature has to be requested before the dialog's content is set, so it
			// is done here, before the view is returned.
			Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
			View view = inflater.Inflate(Resource.Layout.PSADialogFragmentLayout, container, false);
			_CloseButton = view.FindViewById<ImageButton>(Resource.Id.PSADialogFragmentLayout_CloseButton);
			// Down only swaps in the pressed image. Up restores the normal image and closes the
			// dialog.
			_CloseButton.Touch += (sender, e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_CloseButton.SetImageResource(Resource.Drawable.CloseButton_p);
					return;
				}
				if (e.Event.Action == MotionEventActions.Up)
				{
					_CloseButton.SetImageResource(Resource.Drawable.CloseButton);
					Close();
				}
			};
			// The first page goes in without a tag or animation, and PageNum keeps its initial
			// "1".
			Fragment page1 = new PSADialogFragmentPage1();
			ChildFragmentManager.BeginTransaction().Replace(Resource.Id.PSADialogFragmentLayout_FragmentArea, page1).Commit();
			return view;
		}

		private void AutocompleteTextView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (PageNum.Equals("1"))
			{
				ToPage2();
				return;
			}
			ToPage1();
		}

		public void Close()
		{
			// The change is applied only when a station was picked and it differs from the current
			// one, so picking the current station again raises no SelectdValueChanged.
			if (!string.IsNullOrEmpty(GlobalDeclare.SelectdPowerStationID) && !GlobalDeclare.CurrentPowerStationID.Equals(GlobalDeclare.SelectdPowerStationID))
			{
				GlobalDeclare.CurrentPowerStationID = GlobalDeclare.SelectdPowerStationID;
				GlobalDeclare.CurrentPowerStationName = GlobalDeclare.SelectdPowerStationName;
				if (SelectdValueChanged != null)
				{
					SelectdValueChanged(this, EventArgs.Empty);
				}
			}
			// Listeners to both events run before Dismiss.
			if (CloseEvent != null)
			{
				CloseEvent(this, EventArgs.Empty);
			}
			Dismiss();
		}

		public void ToPage1()
		{
			FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
			// These are the animations for returning to page 1. ToPage2 uses the mirrored set.
			transaction.SetCustomAnimations(Resource.Animation.exit_from_right, Resource.Animation.exit_from_left, Resource.Animation.exit_from_left, Resource.Animation.exit_from_right);
			Fragment page1 = new PSADialogFragmentPage1();
			transaction.Replace(Resource.Id.PSADialogFragmentLayout_FragmentArea, page1, "page1");
			transaction.Commit();
			PageNum = "1";
		}

		public void ToPage2()
		{
			FragmentTransaction transaction = ChildFragmentManager.BeginTransaction();
			transaction.SetCustomAnimations(Resource.Animation.enter_from_left, Resource.Animation.enter_from_right, Resource.Animation.exit_from_right, Resource.Animation.exit_from_left);
			Fragment page2 = new PSADialogFragmentPage2();
			transaction.Replace(Resource.Id.PSADialogFragmentLayout_FragmentArea, page2, "page2");
			transaction.Commit();
			PageNum = "2";
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Holds which page is showing, "1" or "2". ToPage1 and ToPage2 update it after committing
		/// the swap.
		/// </summary>
		private string PageNum = "1";
	}
}

#pragma warning restore 1591
