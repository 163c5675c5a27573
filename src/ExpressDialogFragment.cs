/*
 * Lets the user pick one of six express options in a dialog pinned to the top of the screen. On
 * creation it clears the pending choice in GlobalDeclare, checks the button matching the current
 * ExpressID, and records each button click as the pending choice. On close, a changed choice is
 * copied into ExpressID and SelectdValueChanged is raised. CloseEvent is then raised and the
 * dialog is dismissed, so listeners see the new ID before the close notice.
 */
using System;
using Android;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace DalriNo
{
    public class ExpressDialogFragment : DialogFragment
    {
        private RadioGroup _RadioGroup1;
        private RadioButton _RadioButton1;
        private RadioButton _RadioButton2;
        private RadioButton _RadioButton3;
        private RadioButton _RadioButton4;
        private RadioButton _RadioButton5;
        private RadioButton _RadioButton6;

        private ImageButton _CloseButton;

        public event EventHandler SelectdValueChanged;//宣告事件
        public event EventHandler CloseEvent;
        string SrcExpressID;


        public static ExpressDialogFragment NewInstance(Bundle bundle)
        {
            ExpressDialogFragment fragment = new ExpressDialogFragment();
            fragment.Arguments = bundle;
            return fragment;
        }

        public override void OnResume()
        {
            // Gravity Top with a Y offset of 0 places the dialog flush against the top edge each
            // time it resumes.
            Dialog.Window.Attributes.Y = 0;
            Dialog.Window.SetGravity(GravityFlags.Top);
            base.OnResume();

        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Removes the dialog title bar; it has to be requested before the content is shown.
            Dialog.RequestWindowFeature((int)WindowFeatures.NoTitle);

            // Cleared on every creation so Close can tell whether a button was clicked while the
            // dialog was showing; an empty value means no change.
            GlobalDeclare.SelectdExpressID = "";
            View view = inflater.Inflate(Resource.Layout.ExpressDialogFragmentLayout, container, false);
            _RadioButton1 = view.FindViewById<RadioButton>(Resource.Id.ExpressDialogFragmentLayout_RadioButton1);
            // Only the button whose value equals the current ExpressID, "1" to "6", starts
            // checked; any other ID leaves all six unchecked.
            if (GlobalDeclare.ExpressID.Equals("1")) _RadioButton1.Checked = true; else _RadioButton1.Checked = false;
            // A click writes only the pending choice; ExpressID itself stays untouched until
            // Close.
            _RadioButton1.Click += delegate { GlobalDeclare.SelectdExpressID = "1"; };

            _RadioButton2 = view.FindViewById<RadioButton>(Resource.Id.ExpressDialogFragmentLayout_RadioButton2);
            if (GlobalDeclare.ExpressID.Equals("2")) _RadioButton2.Checked = true; else _RadioButton2.Checked = false;
            _RadioButton2.Click += delegate { GlobalDeclare.SelectdExpressID = "2"; };

            _RadioButton3 = view.FindViewById<RadioButton>(Resource.Id.ExpressDialogFragmentLayout_RadioButton3);
            if (GlobalDeclare.ExpressID.Equals("3")) _RadioButton3.Checked = true; else _RadioButton3.Checked = false;
            _RadioButton3.Click += delegate { GlobalDeclare.SelectdExpressID = "3"; };

            _RadioButton4 = view.FindViewById<RadioButton>(Resource.Id.ExpressDialogFragmentLayout_RadioButton4);
            if (GlobalDeclare.ExpressID.Equals("4")) _RadioButton4.Checked = true; else _RadioButton4.Checked = false;
            _RadioButton4.Click += delegate { GlobalDeclare.SelectdExpressID = "4"; };

            _RadioButton5 = view.FindViewById<RadioButton>(Resource.Id.ExpressDialogFragmentLayout_RadioButton5);
            if (GlobalDeclare.ExpressID.Equals("5")) _RadioButton5.Checked = true; else _RadioButton5.Checked = false;
            _RadioButton5.Click += delegate { GlobalDeclare.SelectdExpressID = "5"; };

            _RadioButton6 = view.FindViewById<RadioButton>(Resource.Id.ExpressDialogFragmentLayout_RadioButton6);
            if (GlobalDeclare.ExpressID.Equals("6")) _RadioButton6.Checked = true; else _RadioButton6.Checked = false;
            _RadioButton6.Click += delegate { GlobalDeclare.SelectdExpressID = "6"; };



            _CloseButton = view.FindViewById<ImageButton>(Resource.Id.ExpressDialogFragmentLayout_CloseButton);
            // Touch is used instead of Click so the image can switch between the pressed and
            // normal states.
            _CloseButton.Touch += _CloseButton_Touch;
            return view;
        }

        private void _CloseButton_Touch(object sender, View.TouchEventArgs e)
        {
            // Down shows the pressed image; Up restores the normal image and then closes the
            // dialog.
            if (e.Event.Action == MotionEventActions.Down)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton_p);
            }
            else if (e.Event.Action == MotionEventActions.Up)
            {
                _CloseButton.SetImageResource(Resource.Drawable.CloseButton);
                Close();
            }
        }


        public void Close()
        {
            // Example: ExpressID is "2" and the user taps button 4, so the pending value "4"
            // differs; ExpressID becomes "4" and SelectdValueChanged fires. Tapping 2 again, or
            // tapping nothing, skips both steps.
            if (!string.IsNullOrEmpty(GlobalDeclare.SelectdExpressID) && !GlobalDeclare.SelectdExpressID.Equals(GlobalDeclare.ExpressID))
            {
                GlobalDeclare.ExpressID = GlobalDeclare.SelectdExpressID;
                if (SelectdValueChanged != null) SelectdValueChanged(this, EventArgs.Empty);//觸發事件
            }
            // CloseEvent fires on every close, whether or not the choice changed.
            if (CloseEvent != null) CloseEvent(this, EventArgs.Empty);//觸發事件
            Dismiss();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
        }
    }
}
