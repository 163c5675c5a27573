/*
 * Shows a portrait list of power stations from GlobalDeclare.SPSLItemList through
 * PowerStationListItemAdapter, with a back image that closes the screen. Every touch updates
 * GlobalDeclare.LastActTime. When the screen resumes more than 120 seconds after the last touch,
 * it opens LoginActivity and finishes. ShowEventDialog opens the event dialog under the tag
 * "PSLEventDialog" after removing any dialog already shown under that tag.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;

namespace DalriNo 
{
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class SPSLActivity : Activity
    {
        ListView _ItemView;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Status bar colouring needs API 21 or later, so older devices keep their default bar.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                Window window = this.Window;
                window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                window.SetStatusBarColor(Color.Argb(255, 62, 62, 63));
            }
            RequestedOrientation = ScreenOrientation.Portrait;
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SPSLLayout);

            ImageView PreviousButton = FindViewById<ImageView>(Resource.Id.SPSLLayout_PreviousImageView);
            // Swaps to the pressed image on Down and back to the normal image on Up. Only Up
            // closes the screen.
            PreviousButton.Touch += delegate (object sender, View.TouchEventArgs e)
            {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    PreviousButton.SetImageResource(Resource.Drawable.Previous_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    PreviousButton.SetImageResource(Resource.Drawable.Previous);
                    Finish();
                }
            };

            _ItemView = FindViewById<ListView>(Resource.Id.SPSLLayout_ItemListView);
            PowerStationListItemAdapter itemadapter = new PowerStationListItemAdapter(this, GlobalDeclare.SPSLItemList, "SPSLActivity");
            _ItemView.Adapter = itemadapter;

            Console.WriteLine("SPSLActivity:" + GC.GetTotalMemory(true).ToString());
        }

        protected override void OnPause()
        {
            base.OnPause();
        }

        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Every touch refreshes the inactivity timestamp before it is dispatched, including
            // touches on the back button.
            GlobalDeclare.LastActTime = DateTime.Now;
            return base.DispatchTouchEvent(ev);
        }

        protected override void OnResume()
        {
            base.OnResume();

            // For example, a last touch 121 seconds before resume gives 121 > 120 and sends the
            // user to login. Exactly 120 seconds does not.
            TimeSpan intervalSpan = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
            if (intervalSpan.TotalSeconds > 120)
            {
                Intent iLogin = new Intent(this, typeof(LoginActivity));
                StartActivity(iLogin);
                Finish();
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            this.Dispose();
            GC.Collect();
        }

        public void ShowEventDialog()
        {
            FragmentTransaction ft = FragmentManager.BeginTransaction();

            //移除目前FragmentTransaction中Tag為PSLEventDialog
            Android.App.Fragment prev = FragmentManager.FindFragmentByTag("PSLEventDialog");
            // Removing the old dialog in the same transaction that shows the new one keeps at most
            // one dialog under this tag. Show commits the transaction.
            if (prev != null)
            {
                ft.Remove(prev);
            }

            PSLEventDialogFragment df = PSLEventDialogFragment.NewInstance(null);
            df.Show(ft, "PSLEventDialog");
        }
    }
}
