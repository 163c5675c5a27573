/*
 * Shows a top-anchored search dialog whose text box suggests station names from the shared string
 * array. It resets GlobalDeclare.PowerStationSearchName when the view is built and stores the
 * typed text there when the search button is released. Close raises SelectdValueChanged only when
 * that name is non-empty, then raises CloseEvent and dismisses. Both buttons use touch handlers
 * that show a pressed image on Down and the normal image on Up.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Android.Hardware;
using Android.Content.PM;
using FlatUI;

namespace DalriNo
{
    public class PSLSTDialogFragment : DialogFragment
    {
        AutoCompleteTextView autocompleteTextView;
        ImageButton _GoButton;
        ImageButton _CloseButton;

        public static PSLSTDialogFragment NewInstance(Bundle bundle)
        {
            PSLSTDialogFragment fragment = new PSLSTDialogFragment();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnResume()
        {
            Dialog.Window.Attributes.Y = 0;
            Dialog.Window.SetGravity(GravityFlags.Top);
            base.OnResume();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            View view = inflater.Inflate(Resource.Layout.PSLSTDialogFragmentLayout, container, false);
            // The name is cleared on every view creation, so leaving through the close button
            // after reopening raises no SelectdValueChanged; only a search release fills it.
            GlobalDeclare.PowerStationSearchName = "";
            autocompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.PSLSTDialogFragmentLayout_AutoCompleteInput);
            // With no entries the box still accepts plain text, just without suggestions; a
            // threshold of 1 shows suggestions from the first character.
            if (GlobalDeclare.PSAutoCompleteStringArray.Length > 0)
            {
                string[] autoStrings = GlobalDeclare.PSAutoCompleteStringArray;
                AutoCompleteCustomAdapter adapter = new AutoCompleteCustomAdapter(Activity, Android.Resource.Layout.SimpleDropDownItem1Line, autoStrings);
                autocompleteTextView.Threshold = 1;
                autocompleteTextView.Adapter = adapter;
            }
            _GoButton = view.FindViewById<ImageButton>(Resource.Id.PSLSTDialogFragmentLayout_GoButton);
            _GoButton.Touch += (sender, e) =>
            {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    _GoButton.SetImageResource(Resource.Drawable.SearchButton_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _GoButton.SetImageResource(Resource.Drawable.SearchButton);
                    // The name is stored before Close so that Close's non-empty test sees it; an
                    // empty box stores an empty string and closes the same way the close button
                    // does.
                    GlobalDeclare.PowerStationSearchName = autocompleteTextView.Text;
                    Close();
                }
            };

            _CloseButton = view.FindViewById<ImageButton>(Resource.Id.PSLSTDialogFragmentLayout_CloseButton);
            _CloseButton.Touch += (sender, e) =>
            {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    _CloseButton.SetImageResource(Resource.Drawable.CloseButton_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _CloseButton.SetImageResource(Resource.Drawable.CloseButton);
                    Close();
                }
            };
            return view;
        }

        public event EventHandler SelectdValueChanged;
        public event EventHandler CloseEvent;
        public void Close()
        {
            // A close-button release arrives here with the name still empty from OnCreateView, so
            // listeners are notified only by a search with typed text.
            if (!string.IsNullOrEmpty(GlobalDeclare.PowerStationSearchName))
            {
                SelectdValueChanged(this, EventArgs.Empty);
            }
            if (CloseEvent != null)
            {
                CloseEvent(this, EventArgs.Empty);
            }

            this.Dismiss();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
