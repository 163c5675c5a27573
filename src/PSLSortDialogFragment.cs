/*
 * Shows a top-anchored dialog for choosing how the power station list is sorted: three radio
 * buttons pick the sort field and a FlatUI toggle picks the direction. The controls start from the
 * applied values in GlobalDeclare.PowerStationSortOptionID and PowerStationSortOptionID2, while
 * clicks write only the Selectd* copies. Close compares those copies with the applied values. When
 * either differs it copies the label and both IDs over and raises SelectdValueChanged, then it
 * raises CloseEvent and dismisses.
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
    public class PSLSortDialogFragment : DialogFragment
    {
        FlatToggleButton _SortSwitch;//切換排序方式
        TextView _SortTextView;//顯示順序or逆序
        RadioGroup _RadioGroup1;
        RadioButton _RadioButton1;
        RadioButton _RadioButton2;
        RadioButton _RadioButton3;
        ImageButton _CloseButton;

        public static PSLSortDialogFragment NewInstance(Bundle bundle)
        {
            PSLSortDialogFragment fragment = new PSLSortDialogFragment();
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
            View view = inflater.Inflate(Resource.Layout.PSLSortDialogFragmentLayout, container, false);

            // Black backgrounds with a blue light accent; the theme is applied only to the sort
            // switch below.
            FlatTheme MyTheme = new FlatTheme
            {
                DarkAccentColor = Color.ParseColor("#000000"),
                BackgroundColor = Color.ParseColor("#000000"),
                LightAccentColor = Color.ParseColor("#2267ae"),
                VeryLightAccentColor = Color.ParseColor("#cccccc")
            };

            _RadioButton1 = view.FindViewById<RadioButton>(Resource.Id.PSLSortDialogFragmentLayout_RadioButton1);
            // Each radio button is checked only when its ID matches the applied option, so an ID
            // outside "1" to "3" leaves all three unchecked.
            if (GlobalDeclare.PowerStationSortOptionID.Equals("1"))
            {
                _RadioButton1.Checked = true;
            }
            else
            {
                _RadioButton1.Checked = false;
            }
            // A click sets only the pending selection, and nothing is applied until Close. For
            // example, if the applied ID is "1", tapping the second button sets the selected ID to
            // "2", and Close later sees the difference and applies it.
            _RadioButton1.Click += (sender, e) =>
            {
                GlobalDeclare.SelectdPowerStationSortOption = "今日發電量";
                GlobalDeclare.SelectdPowerStationSortOptionID = "1";
            };
            _RadioButton2 = view.FindViewById<RadioButton>(Resource.Id.PSLSortDialogFragmentLayout_RadioButton2);
            if (GlobalDeclare.PowerStationSortOptionID.Equals("2"))
            {
                _RadioButton2.Checked = true;
            }
            else
            {
                _RadioButton2.Checked = false;
            }
            _RadioButton2.Click += (sender, e) =>
            {
                GlobalDeclare.SelectdPowerStationSortOption = "累積發電量";
                GlobalDeclare.SelectdPowerStationSortOptionID = "2";
            };
            _RadioButton3 = view.FindViewById<RadioButton>(Resource.Id.PSLSortDialogFragmentLayout_RadioButton3);
            if (GlobalDeclare.PowerStationSortOptionID.Equals("3"))
            {
                _RadioButton3.Checked = true;
            }
            else
            {
                _RadioButton3.Checked = false;
            }
            _RadioButton3.Click += (sender, e) =>
            {
                GlobalDeclare.SelectdPowerStationSortOption = "建置容量";
                GlobalDeclare.SelectdPowerStationSortOptionID = "3";
            };

            _SortTextView = view.FindViewById<TextView>(Resource.Id.PSLSortDialogFragmentLayout_SortTextView);
            _SortSwitch = view.FindViewById<FlatToggleButton>(Resource.Id.PSLSortDialogFragmentLayout_SortSwitch);
            _SortSwitch.Theme = MyTheme;
            // A direction ID of "1" maps to unchecked with the large-to-small text; any other
            // value, including "0", maps to checked with the small-to-large text.
            if (GlobalDeclare.PowerStationSortOptionID2.Equals("1"))
            {
                _SortSwitch.Checked = false;
                _SortTextView.Text = "由大至小";
            }
            else
            {
                _SortSwitch.Checked = true;
                _SortTextView.Text = "由小至大";
            }
            // Checked is read as the state to apply: checked writes "0" and unchecked writes "1",
            // the same mapping used when the switch is initialised.
            _SortSwitch.Click += (sender, e) =>
            {
                if (_SortSwitch.Checked)
                {
                    GlobalDeclare.SelectdPowerStationSortOptionID2 = "0";
                    _SortTextView.Text = "由小至大";
                }
                else
                {
                    GlobalDeclare.SelectdPowerStationSortOptionID2 = "1";
                    _SortTextView.Text = "由大至小";
                }
            };

            _CloseButton = view.FindViewById<ImageButton>(Resource.Id.PSLSortDialogFragmentLayout_CloseButton);
            _CloseButton.Touch += _CloseButton_Touch;
            return view;
        }

        private void _CloseButton_Touch(object sender, View.TouchEventArgs e)
        {
            // Down shows the pressed image, and Close runs only on Up, so pressing alone does not
            // dismiss the dialog.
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

        public event EventHandler SelectdValueChanged;
        public event EventHandler CloseEvent;
        public void Close()
        {
            // The | operator evaluates both comparisons. A change to either the field or the
            // direction applies all three values together, so the label and field ID are copied
            // even when only the direction changed.
            if (!GlobalDeclare.SelectdPowerStationSortOptionID.Equals(GlobalDeclare.PowerStationSortOptionID) | !GlobalDeclare.SelectdPowerStationSortOptionID2.Equals(GlobalDeclare.PowerStationSortOptionID2))
            {
                GlobalDeclare.PowerStationSortOption = GlobalDeclare.SelectdPowerStationSortOption;
                GlobalDeclare.PowerStationSortOptionID = GlobalDeclare.SelectdPowerStationSortOptionID;
                GlobalDeclare.PowerStationSortOptionID2 = GlobalDeclare.SelectdPowerStationSortOptionID2;
                if (SelectdValueChanged != null)
                {
                    SelectdValueChanged(this, EventArgs.Empty);
                }
            }

            // CloseEvent fires whether or not anything changed, and always before Dismiss.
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
