/*
 * Shows the user settings screen: a notification switch saved to DalriNoConfig.xml and kept in
 * GlobalDeclare.NotifySet, labels for the version and current user name, and info buttons that
 * each open an InfoWebDialogFragment under the shared tag "InfoDialog" with its own key. OnCreate
 * must call SetContentView before any FindViewById lookup, and it wires every handler as a closure
 * over the views it finds. Every touch passes through DispatchTouchEvent, which stamps
 * GlobalDeclare.LastActTime. OnResume compares that stamp with the current time and sends the user
 * back to LoginActivity after more than 120 idle seconds.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using Android.Util;
using Android.Graphics;
using Android.Text.Method;
using Android.Graphics.Drawables;
using System.Linq.Expressions;
using Android.Icu.Util;
using Android.Provider;
using Android.Media;
using Java.Sql;
using Android.Content.PM;
using Java.Lang;
using Button = Android.Widget.Button;
using Math = System.Math;
using ProgressBar = Android.Widget.ProgressBar;
using Java.Nio;
using Android.Hardware.Fingerprints;
using Android.Graphics.Drawables.Shapes;
using FlatUI;

namespace DalriNo
{
    //使用者設定功能
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class SystemConfigActivity : Activity
    {
        /// <summary>
        /// Stored as a field because the Click delegate set up in OnCreate reads its Checked state
        /// after OnCreate has returned.
        /// </summary>
        private FlatToggleButton _NotifySwitch;

        //進度條的dialog
        private ProgressDialog LoadingDialog;

        /// <summary>
        /// Builds the whole screen at once: window styling, orientation, layout, then one handler
        /// per control; nothing here is re-run on resume.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            

            // SetStatusBarColor exists only from API level 21, so older devices keep their default
            // status bar instead of hitting a missing method.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                Window window = this.Window;
                    window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);    //表示該Window不會被裝飾little window覆蓋
                    window.ClearFlags(WindowManagerFlags.TranslucentStatus);          //表示Window需要透過FLAG_DRAWS_SYSTEM_BAR_BACKGROUNDS放入裝飾little window
                    window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));                     //自行決定狀態列要用甚麼顏色

            }

#pragma warning disable CS0618 // 類型或成員已被取代
            // Portrait is requested before base.OnCreate and SetContentView, so the layout is
            // inflated in the orientation the screen will keep.
            this.RequestedOrientation = ScreenOrientation.Portrait;
#pragma warning restore CS0618 // 類型或成員已被取代

            base.OnCreate(savedInstanceState);

            // Every FindViewById call below depends on this layout being set first; without it
            // each lookup would return null and the handler wiring would throw.
            SetContentView(Resource.Layout.SystemConfigLayout);

            //上一頁
            ImageView PreviousButton = FindViewById<ImageView>(Resource.Id.SystemConfigLayout_PreviousImageView);
            // Pressed feedback is done by hand: Down shows the pressed drawable, Up restores the
            // normal one and acts, and any other action such as Move changes nothing.
            PreviousButton.Touch += (object sender, View.TouchEventArgs e) => {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    PreviousButton.SetImageResource(Resource.Drawable.Previous_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    PreviousButton.SetImageResource(Resource.Drawable.Previous);
                    // Finishing pops this activity and returns to whatever screen started it; no
                    // result is set.
                    this.Finish();
                }
            };


            // All four theme colours are parsed from fixed hex strings, and the theme is assigned
            // to the switch before its Checked state is set.
            FlatTheme theme = new FlatTheme
            {
                DarkAccentColor = Color.ParseColor("#000000"),
                BackgroundColor = Color.ParseColor("#000000"),
                LightAccentColor = Color.ParseColor("#2267ae"),
                VeryLightAccentColor = Color.ParseColor("#cccccc")
            };

            _NotifySwitch = FindViewById<FlatToggleButton>(Resource.Id.SystemConfigLayout_NotifySwitch);
            _NotifySwitch.Theme = theme;

            // The stored flag is inverted for display: NotifySet "1" shows the switch off, and any
            // other value, including an empty string, shows it on.
            if (GlobalDeclare.NotifySet.Equals("1"))
            {
                _NotifySwitch.Checked = false;
            }
            else
            {
                _NotifySwitch.Checked = true;
            }
            // The handler uses the same mapping as startup, Checked to "0" and unchecked to "1".
            // For example, a switch that reads Checked here stores "0" both in memory and in the
            // file.
            _NotifySwitch.Click += delegate {
                if (_NotifySwitch.Checked)
                {
                    // The config file and GlobalDeclare.NotifySet in memory are both updated, so
                    // the next visit shows the new state.
                    GlobalDeclare.NotifySet = "0";
                    GlobalDeclare.WriteXml("DalriNoConfig.xml", "NotifySet", "0");
                }
                else
                {
                    GlobalDeclare.NotifySet = "1";
                    GlobalDeclare.WriteXml("DalriNoConfig.xml", "NotifySet", "1");
                }
            };
  


            //EA 授權聲明展開按鈕
            ImageButton _EAExpansionButton = FindViewById<ImageButton>(Resource.Id.SystemConfigLayout_EAExpansionButton);
            // Same press pattern as the back button; on Up it replaces any open "InfoDialog"
            // fragment with a new one built with the key "EA".
            _EAExpansionButton.Touch += (object sender, View.TouchEventArgs e) => {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    _EAExpansionButton.SetImageResource(Resource.Drawable.Info_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _EAExpansionButton.SetImageResource(Resource.Drawable.Info);
                    // Removing the earlier fragment and showing the new one share one transaction,
                    // so at most one fragment is left under the "InfoDialog" tag.
                    FragmentTransaction transaction = FragmentManager.BeginTransaction();
                    Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
                    if (prev != null)
                        transaction.Remove(prev);
                    // The first argument is passed as null, and the second argument alone selects
                    // which content the dialog shows.
                    InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "EA");
                    // Show adds the fragment under the given tag and commits the transaction,
                    // which is why the next lookup of "InfoDialog" can find it.
                    InfoWebDialogDf.Show(transaction, "InfoDialog");
                }
            };

            //GA 授權聲明展開按鈕
            ImageButton _GAExpansionButton = FindViewById<ImageButton>(Resource.Id.SystemConfigLayout_GAExpansionButton);
            _GAExpansionButton.Touch += (object sender, View.TouchEventArgs e) => {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    _GAExpansionButton.SetImageResource(Resource.Drawable.Info_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _GAExpansionButton.SetImageResource(Resource.Drawable.Info);
                    FragmentTransaction transaction = FragmentManager.BeginTransaction();
                    Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
                    if (prev != null)
                        transaction.Remove(prev);
                    InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "GA");
                    InfoWebDialogDf.Show(transaction, "InfoDialog");
                }
            };

            //版本號
            TextView _SystemVerTextView = FindViewById<TextView>(Resource.Id.SystemConfigLayout_VersionInfoValueTextView);
            // Both labels are filled once from GlobalDeclare and are not refreshed in OnResume.
            _SystemVerTextView.Text = GlobalDeclare.SystemVersion;

            //目前使用者名稱
            TextView _UserName = FindViewById<TextView>(Resource.Id.SystemConfigLayout_UserNameValueTextView);
            _UserName.Text = GlobalDeclare.UserName;

            //通知說明展開按鈕
            ImageButton _NotifyDescriptionExpansionButton = FindViewById<ImageButton>(Resource.Id.SystemConfigLayout_NotifyDescriptionExpansionButton);
            // Same replace-and-show pattern as the other info buttons, using the key "ND".
            _NotifyDescriptionExpansionButton.Touch += (object sender, View.TouchEventArgs e) => {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    _NotifyDescriptionExpansionButton.SetImageResource(Resource.Drawable.Info_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _NotifyDescriptionExpansionButton.SetImageResource(Resource.Drawable.Info);
                    FragmentTransaction transaction = FragmentManager.BeginTransaction();
                    Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
                    if (prev != null)
                        transaction.Remove(prev);
                    InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "ND");
                    InfoWebDialogDf.Show(transaction, "InfoDialog");
                }
            };

                //專利聲明展開按鈕
                ImageButton _PatentDeclareExpansionButton = FindViewById<ImageButton>(Resource.Id.SystemConfigLayout_PatentDeclareExpansionButton);
                // Same replace-and-show pattern, using the key "PD".
                _PatentDeclareExpansionButton.Touch += (object sender, View.TouchEventArgs e) => {
                    if (e.Event.Action == MotionEventActions.Down)
                    {
                        _PatentDeclareExpansionButton.SetImageResource(Resource.Drawable.Info_p);
                    }
                    else if (e.Event.Action == MotionEventActions.Up)
                    {
                        _PatentDeclareExpansionButton.SetImageResource(Resource.Drawable.Info);
                        FragmentTransaction transaction = FragmentManager.BeginTransaction();
                        Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
                        if (prev != null)
                            transaction.Remove(prev);
                        InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "PD");
                        InfoWebDialogDf.Show(transaction, "InfoDialog");
                    }
                };

            //免責聲明展開按鈕
            ImageButton _DisclaimerExpansionButton = FindViewById<ImageButton>(Resource.Id.SystemConfigLayout_DisclaimerExpansionButton);
            // Same replace-and-show pattern, using the key "DI".
            _DisclaimerExpansionButton.Touch += (object sender, View.TouchEventArgs e) => {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    _DisclaimerExpansionButton.SetImageResource(Resource.Drawable.Info_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _DisclaimerExpansionButton.SetImageResource(Resource.Drawable.Info);
                    FragmentTransaction transaction = FragmentManager.BeginTransaction();
                    Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
                    if (prev != null)
                        transaction.Remove(prev);
                    InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "DI");
                    InfoWebDialogDf.Show(transaction, "InfoDialog");
                }
            };

            //使用者條款文字
            string Terms = "";
            Terms = Terms + "認知與同意" + System.Environment.NewLine;
            Terms = Terms + "當您使用本服務時，即表示您已閱讀、瞭解並同意接受本服務條款之所有內容。本公司有權於任何時間修改或變更本服務條款之內容，建議您隨時注意該等修改或變更。您於任何修改或變更後繼續使用本服務，視為您已閱讀、瞭解並同意接受該等修改或變更。如果您不同意本服務條款的內容，或者您所屬的國家或地域排除本服務條款內容之全部或一部時，您應立即停止使用本服務。若您為未滿二十歲，除應符合上述規定外，並應於您的家長（或監護人）閱讀、瞭解並同意本服務條款之所有內容及其後修改變更後，方得使用或繼續使用本服務。當您使用或繼續使用本服務時，即推定您的家長（或監護人）已閱讀、瞭解並同意接受本服務條款之所有內容及其後修改變更。" + System.Environment.NewLine;
            Terms = Terms + "使用者義務" + System.Environment.NewLine;
            Terms = Terms + "您不得以任何非法目的或方式使用本服務，並不得利用本服務從事任何侵害他人權益或違法之行為，如有違反，應由您自行負擔相關法律責任，而與本公司無涉，若因而致本公司受有損失，本公司並得向您請求損害賠償（包括但不限於律師費用與訴訟費用）。" + System.Environment.NewLine;

        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Overridden so that every touch on this screen counts as activity, including touches
        /// later consumed by child views.
        /// </summary>
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // The stamp is written before dispatch, so a touch counts as activity even when no
            // view handles it.
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        /// <summary>
        /// Checks for idle time each time the activity comes to the foreground, including the first
        /// start just after OnCreate.
        /// </summary>
        protected override void OnResume()
        {
            base.OnResume();

            // Elapsed time comes from the raw tick difference. For example, a stamp taken 121
            // seconds ago gives a TotalSeconds of about 121.
            TimeSpan SpanTime = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);

            // The test is strictly greater than 120, so exactly 120 seconds keeps the screen and
            // 121 seconds sends the user to LoginActivity.
            if (SpanTime.TotalSeconds > 120)
            {
                var intent = new Intent(this, typeof(LoginActivity));
                StartActivity(intent);
                // Finishing after starting LoginActivity drops this screen from the back stack, so
                // Back from the login screen does not return here.
                Finish();

            }
        }

        /// <summary>
        /// Tears down after the base class has run its own destroy steps.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            // Dispose releases this activity's managed wrapper, so nothing may use the activity
            // after this call; GC.Collect then asks for a full collection.
            Dispose();
            GC.Collect();
        }

        //EA 授權聲明展開按鈕
        void _EAExpansionButton_Click(object sender, EventArgs e)
        {
            // Runs the same steps as the Up branch of the EA button's Touch handler: remove any
            // fragment tagged "InfoDialog" and show a new one with key "EA".
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
            if (prev != null)
                transaction.Remove(prev);
            InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "EA");
            InfoWebDialogDf.Show(transaction, "InfoDialog");


        }

        //GA 授權聲明展開按鈕
        void _GAExpansionButton_Click(object sender, EventArgs e)
        {
            // Same replace-and-show steps as the other click methods, with key "GA".
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
            if (prev != null)
                transaction.Remove(prev);
            InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "GA");
            InfoWebDialogDf.Show(transaction, "InfoDialog");
        }

        //通知說明展開按鈕
        void _NotifyDescriptionExpansionButton_Click(object sender, EventArgs e)
        {
            // Same replace-and-show steps, with key "ND"; sharing the "InfoDialog" tag means it
            // closes any dialog opened by another button.
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
            if (prev != null)
                transaction.Remove(prev);
            InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "ND");
            InfoWebDialogDf.Show(transaction, "InfoDialog");
        }

        //專利聲明展開按鈕
        void _PatentDeclareExpansionButton_Click(object sender, EventArgs e)
        {
            // Same replace-and-show steps, with key "PD".
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
            if (prev != null)
                transaction.Remove(prev);
            InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "PD");
            InfoWebDialogDf.Show(transaction, "InfoDialog");
        }

        //免責聲明展開按鈕
        void _DisclaimerExpansionButton_Click(object sender, EventArgs e)
        {
            // Same replace-and-show steps, with key "DI".
            FragmentTransaction transaction = FragmentManager.BeginTransaction();
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("InfoDialog");
            if (prev != null)
                transaction.Remove(prev);
            InfoWebDialogFragment InfoWebDialogDf = InfoWebDialogFragment.NewInstance(null, "DI");
            InfoWebDialogDf.Show(transaction, "InfoDialog");
        }
    }
}
