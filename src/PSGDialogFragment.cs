/*
 * Shows a near-full-screen dialog that lists power station groups through a list adapter, with a
 * search box that suggests names from a shared string array. Pressing Go or picking a suggestion
 * passes the typed name to GlobalDeclare.GoToPowerStationByName, and the dialog closes only when
 * that call returns true. Close compares the shared selected station ID with the current one. When
 * they differ it copies the ID and name over and raises SelectdValueChanged, then it raises
 * CloseEvent and dismisses. OnDestroy detaches the list adapter before the base teardown.
 */
using System;
using System.Timers;
using Android.OS;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Newtonsoft.Json;
using Syncfusion.SfDataGrid;
using FlatUI;

namespace DalriNo
{
    public class PSGDialogFragment : DialogFragment
    {
        ListView _ItemView;
        AutoCompleteTextView autocompleteTextView;
        ImageButton _GoButton;
        ImageButton _CloseButton;

        /// <summary>
        /// Factory that attaches the caller's bundle as the fragment arguments; nothing in this
        /// class reads them back.
        /// </summary>
        public static PSGDialogFragment NewInstance(Bundle bundle)
        {
            PSGDialogFragment fragment = new PSGDialogFragment();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnResume()
        {
            // Sizes the window to 90% of the screen each time the dialog resumes, so a 1080×1920
            // display gives 972×1728; Convert.ToInt32 rounds the double to the nearest integer.
            int width = System.Convert.ToInt32(Resources.DisplayMetrics.WidthPixels * 0.9);
            int height = System.Convert.ToInt32(Resources.DisplayMetrics.HeightPixels * 0.9);
            Dialog.Window.SetLayout(width, height);

            base.OnResume();
        }
       
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            // The title feature has to be requested before the dialog's content is set, which is
            // why it happens here while the view is still being built.
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);
            View view = inflater.Inflate(Resource.Layout.PSGDialogFragmentLayout, container, false);
            LinearLayout rlLayout = view.FindViewById<LinearLayout>(Resource.Id.PSGDialogFragmentLayout_RootView);

            int width = Resources.DisplayMetrics.WidthPixels;
            int heigh = Resources.DisplayMetrics.HeightPixels;
            // The root view is given the full screen size here, while OnResume later limits the
            // window itself to 90%.
            view.LayoutParameters = new LinearLayout.LayoutParams(width, heigh);

            TextView empty = view.FindViewById<TextView>(Resource.Id.PSGDialogFragmentLayout_EmptyText);
            // The empty text starts hidden; once it is the list's EmptyView, ListView shows it
            // only when the adapter has no items.
            empty.Visibility = ViewStates.Gone;

            _ItemView = view.FindViewById<ListView>(Resource.Id.PSGDialogFragmentLayout_ItemListView);
            _ItemView.EmptyView = empty;

            PowerStationGroupItemAdapter itemadapter = new PowerStationGroupItemAdapter(this, Activity, GlobalDeclare.PowerStationGroupItemList);
            _ItemView.Adapter = itemadapter;

            // The search box gets an adapter only when the name array has entries; the field
            // reference is always set, so the Go handler can read the typed name.
            autocompleteTextView = view.FindViewById<AutoCompleteTextView>(Resource.Id.PSGDialogFragmentLayout_AutoCompleteInput);
            if (GlobalDeclare.PSAutoCompleteStringArray.Length > 0)
            {
                string[] autoStrings = GlobalDeclare.PSAutoCompleteStringArray;
                AutoCompleteCustomAdapter adapter = new AutoCompleteCustomAdapter(Activity, Android.Resource.Layout.SimpleDropDownItem1Line, autoStrings);
                // A threshold of 1 makes suggestions appear after the first typed character.
                autocompleteTextView.Threshold = 1;
                autocompleteTextView.Adapter = adapter;
                // The item click handler is attached only when suggestions exist, and it runs the
                // same lookup as the Go button.
                autocompleteTextView.ItemClick += AutocompleteTextView_ItemClick;
            }
            _GoButton = view.FindViewById<ImageButton>(Resource.Id.PSGDialogFragmentLayout_GoButton);
            _GoButton.Click += (sender, e) =>
            {
                // The raw text is passed on unchanged, so a name the lookup rejects, including an
                // empty box, leaves the dialog open.
                string tempName = autocompleteTextView.Text;
                if (GlobalDeclare.GoToPowerStationByName(tempName))
                {
                    Close();
                }
            };

            _CloseButton = view.FindViewById<ImageButton>(Resource.Id.PSGDialogFragmentLayout_CloseButton);
            _CloseButton.Click += (sender, e) =>
            {
                Close();
            };
            return view;
        }

        void AutocompleteTextView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // By the time ItemClick fires, the box already holds the chosen suggestion, so Text
            // gives the picked name.
            string tempName = autocompleteTextView.Text;
            if (GlobalDeclare.GoToPowerStationByName(tempName))
            {
                Close();
            }
        }

        public event EventHandler SelectdValueChanged;
        public event EventHandler CloseEvent;
        public void Close()
        {
            // An empty selected ID leaves the current station alone, and a selected ID equal to
            // the current one raises no SelectdValueChanged either.
            if (!string.IsNullOrEmpty(GlobalDeclare.SelectdPowerStationID))
            {
                if (!GlobalDeclare.CurrentPowerStationID.Equals(GlobalDeclare.SelectdPowerStationID))
                {
                    GlobalDeclare.CurrentPowerStationID = GlobalDeclare.SelectdPowerStationID;
                    GlobalDeclare.CurrentPowerStationName = GlobalDeclare.SelectdPowerStationName;
                    if (SelectdValueChanged != null)
                    {
                        SelectdValueChanged(this, EventArgs.Empty);
                    }
                }
            }

            // CloseEvent fires on every close, before Dismiss, whether or not the station changed.
            if (CloseEvent != null)
            {
                CloseEvent(this, EventArgs.Empty);
            }

            this.Dismiss();
        }
        public override void OnDestroy()
        {
            // Clears the list's child views and adapter so the list stops holding them once the
            // fragment is destroyed.
            _ItemView.RemoveAllViewsInLayout();
            _ItemView.Adapter = null;
            _ItemView = null;
            base.OnDestroy();
        }
    }
}
