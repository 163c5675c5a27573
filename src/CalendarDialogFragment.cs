/*
 * Shows a dialog of four radio buttons for picking a calendar ID from "0" to "3", placed at the
 * top of the screen. When the view is built, the pending choice in GlobalDeclare.SelectdCalendarID
 * is cleared, and the button matching the current GlobalDeclare.CalendarID is pre-checked. Each
 * click only records its ID as pending. Releasing the close button calls Close, which commits the
 * pending ID to GlobalDeclare.CalendarID and raises SelectdValueChanged if the ID differs, then
 * raises CloseEvent and dismisses. Both values live in GlobalDeclare, so other code reading them
 * sees the dialog's state.
 */
using System;

using Android.App;
using Android.Content;
using Android.Views;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Text;
using Android.Text.Method;

namespace DalriNo
{
    public class CalendarDialogFragment : DialogFragment
    {
        public event EventHandler SelectdValueChanged;
        public event EventHandler CloseEvent;

        private RadioGroup _RadioGroup1;
        private RadioButton _RadioButton1;
        private RadioButton _RadioButton2;
        private RadioButton _RadioButton3;
        private RadioButton _RadioButton4;

        private ImageButton _CloseButton;

        string SrcCalendarID = null;

        public static CalendarDialogFragment NewInstance(Bundle bundle)
        {
            CalendarDialogFragment fragment = new CalendarDialogFragment();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnResume()
        {
            // A vertical offset of zero plus top gravity places the dialog at the top edge of the
            // screen rather than centred.
            Dialog.Window.Attributes.Y = 0;
            Dialog.Window.SetGravity(GravityFlags.Top);
            base.OnResume();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            // Clearing the pending choice stops a selection made during an earlier opening from
            // being committed by Close.
            GlobalDeclare.SelectdCalendarID = "";

            View view = inflater.Inflate(Resource.Layout.CalendarDialogFragmentLayout, container, false);

            _RadioButton1 = view.FindViewById<RadioButton>(Resource.Id.CalendarDialogFragmentLayout_RadioButton1);

            // Pre-checks the button whose ID matches CalendarID; any other value leaves all four
            // buttons unchecked.
            if (GlobalDeclare.CalendarID.Equals("0"))
            {
                _RadioButton1.Checked = true;
            }
            else
            {
                _RadioButton1.Checked = false;
            }


            // A click only records the ID as pending; Close applies it.
            _RadioButton1.Click += delegate
            {
                GlobalDeclare.SelectdCalendarID = "0";
            };

            _RadioButton2 = view.FindViewById<RadioButton>(Resource.Id.CalendarDialogFragmentLayout_RadioButton2);

            if (GlobalDeclare.CalendarID.Equals("1"))
            {
                _RadioButton2.Checked = true;
            }
            else
            {
                _RadioButton2.Checked = false;
            }

            _RadioButton2.Click += delegate
            {
                GlobalDeclare.SelectdCalendarID = "1";
            };

            _RadioButton3 = view.FindViewById<RadioButton>(Resource.Id.CalendarDialogFragmentLayout_RadioButton3);

            if (GlobalDeclare.CalendarID.Equals("2"))
            {
                _RadioButton3.Checked = true;
            }
            else
            {
                _RadioButton3.Checked = false;
            }


            _RadioButton3.Click += delegate
            {
                GlobalDeclare.SelectdCalendarID = "2";
            };


            _RadioButton4 = view.FindViewById<RadioButton>(Resource.Id.CalendarDialogFragmentLayout_RadioButton4);

            if (GlobalDeclare.CalendarID.Equals("3"))
            {
                _RadioButton4.Checked = true;
            }
            else
            {
                _RadioButton4.Checked = false;
            }

            _RadioButton4.Click += delegate
            {
                GlobalDeclare.SelectdCalendarID = "3";
            };

            _CloseButton = view.FindViewById<ImageButton>(Resource.Id.CalendarDialogFragmentLayout_CloseButton);

            _CloseButton.Touch += _CloseButton_Touch;

            return view;
        }

        /// <summary>
        /// Shows the pressed image on Down, then restores it on Up and closes the dialog.
        /// </summary>
        private void _CloseButton_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Down)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton_p);
            }
            if (e.Event.Action == MotionEventActions.Up)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton);
                Close();
            }
        }

        public void Close()
        {
            // Commits only a non-empty pending ID that differs from CalendarID, and only when
            // SelectdValueChanged has a subscriber. For example, with CalendarID "1" and button 3
            // clicked, CalendarID becomes "2" and the event fires.
            if (!string.IsNullOrEmpty(GlobalDeclare.SelectdCalendarID) && !GlobalDeclare.SelectdCalendarID.Equals(GlobalDeclare.CalendarID))
            {
                if (SelectdValueChanged != null)
                {
                    // CalendarID is set before the event is raised, so handlers read the new
                    // value.
                    GlobalDeclare.CalendarID = GlobalDeclare.SelectdCalendarID;
                    this.SelectdValueChanged(this, EventArgs.Empty);
                }
            }

            // CloseEvent fires on every close, whether or not the value changed, and before
            // Dismiss.
            if (CloseEvent != null)
            {
                this.CloseEvent(this, EventArgs.Empty);
            }

            Dismiss();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }

    }
}
