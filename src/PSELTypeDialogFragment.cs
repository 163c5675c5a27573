/*
 * Lets the user toggle four query types in a dialog pinned to the top of the screen. Each checkbox
 * reads from and writes straight back to GlobalDeclare.PSELQueryType, indices 0 to 3. The query
 * string as it stood is saved when the view is built. Close rebuilds the string from the four
 * flags; only if the result differs does it store it and raise SelectdValueChanged. CloseEvent and
 * Dismiss follow in either case.
 */
#pragma warning disable 1591

using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace DalriNo
{
	public class PSELTypeDialogFragment : DialogFragment
	{
		private CheckBox _Type1CheckBox;
		private CheckBox _Type2CheckBox;
		private CheckBox _Type3CheckBox;
		private CheckBox _Type4CheckBox;
		private ImageButton _CloseButton;
		public event EventHandler SelectdValueChanged;
		public event EventHandler CloseEvent;

		public static PSELTypeDialogFragment NewInstance(Bundle bundle)
		{
			PSELTypeDialogFragment fragment = new PSELTypeDialogFragment();
			fragment.Arguments = bundle;
			return fragment;
		}

		public override void OnResume()
		{
			// A Y offset of 0 with top gravity puts the dialog flush against the top edge.
			Dialog.Window.Attributes.Y = 0;
			Dialog.Window.SetGravity(GravityFlags.Top);
			base.OnResume();
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
			// This snapshot is taken before any checkbox can change a flag, and Close compares
			// against it.
			SrcTypeString = GlobalDeclare.PSELQueryTypeString;
			View view = inflater.Inflate(Resource.Layout.PSELTypeDialogFragmentLayout, container, false);
			_Type1CheckBox = view.FindViewById<CheckBox>(Resource.Id.PSELTypeDialogFragmentLayout_Type1CheckBox);
			// Checked is set before the handler is attached, so loading the initial state does not
			// write back to the array.
			_Type1CheckBox.Checked = GlobalDeclare.PSELQueryType[0];
			_Type1CheckBox.CheckedChange += (sender, e) =>
			{
				// Flags change as soon as a box is clicked, not when the dialog closes.
				GlobalDeclare.PSELQueryType[0] = _Type1CheckBox.Checked;
			};
			_Type2CheckBox = view.FindViewById<CheckBox>(Resource.Id.PSELTypeDialogFragmentLayout_Type2CheckBox);
			_Type2CheckBox.Checked = GlobalDeclare.PSELQueryType[1];
			_Type2CheckBox.CheckedChange += (sender, e) =>
			{
				GlobalDeclare.PSELQueryType[1] = _Type2CheckBox.Checked;
			};
			_Type3CheckBox = view.FindViewById<CheckBox>(Resource.Id.PSELTypeDialogFragmentLayout_Type3CheckBox);
			_Type3CheckBox.Checked = GlobalDeclare.PSELQueryType[2];
			_Type3CheckBox.CheckedChange += (sender, e) =>
			{
				GlobalDeclare.PSELQueryType[2] = _Type3CheckBox.Checked;
			};
			_Type4CheckBox = view.FindViewById<CheckBox>(Resource.Id.PSELTypeDialogFragmentLayout_Type4CheckBox);
			_Type4CheckBox.Checked = GlobalDeclare.PSELQueryType[3];
			_Type4CheckBox.CheckedChange += (sender, e) =>
			{
				GlobalDeclare.PSELQueryType[3] = _Type4CheckBox.Checked;
			};
			_CloseButton = view.FindViewById<ImageButton>(Resource.Id.PSELTypeDialogFragmentLayout_CloseButton);
			_CloseButton.Touch += _CloseButton_Touch;
			return view;
		}

		private void _CloseButton_Touch(object sender, View.TouchEventArgs e)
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
		}

		public void Close()
		{
			// Example: flags true, false, true, false build "St,Er,", which becomes "St,Er" after
			// the trim. All false gives an empty string.
			string typeString = "";
			if (GlobalDeclare.PSELQueryType[0])
			{
				typeString += "St,";
			}
			if (GlobalDeclare.PSELQueryType[1])
			{
				typeString += "Al,";
			}
			if (GlobalDeclare.PSELQueryType[2])
			{
				typeString += "Er,";
			}
			if (GlobalDeclare.PSELQueryType[3])
			{
				typeString += "Ex,";
			}
			// Only the trailing comma is removed, so the codes stay comma-separated in a fixed
			// order.
			typeString = typeString.TrimEnd(',');
			// Unticking and re-ticking the same box produces the same string, so no change event
			// fires.
			if (!typeString.Equals(SrcTypeString))
			{
				GlobalDeclare.PSELQueryTypeString = typeString;
				if (SelectdValueChanged != null)
				{
					SelectdValueChanged(this, EventArgs.Empty);
				}
			}
			if (CloseEvent != null)
			{
				CloseEvent(this, EventArgs.Empty);
			}
			Dismiss();
		}

		public override void OnDestroy()
		{
			base.OnDestroy();
		}

		/// <summary>
		/// Holds the query string as it was when the view was built.
		/// </summary>
		private string SrcTypeString = "";
	}
}

#pragma warning restore 1591
