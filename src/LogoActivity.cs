/*
 * Shows an animated splash screen while waiting for the shared GlobalDeclare status fields for the
 * power station list and its permissions to reach a result. OnCreate plays a GIF from the app
 * assets and starts a one-second timer. The timer's handler runs on a pool thread: when both
 * status strings read "success" it moves to the main menu on the UI thread; after more than twenty
 * ticks, or a "fail" list status, it shows a timeout alert whose OK button closes the activity.
 * Other helpers fetch a server version string, compare it with the stored one, and add or remove a
 * home-screen shortcut through launcher broadcasts.
 */
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Content.PM;
using Android.Content;
using System.IO;
using System.Timers;
using System;
using System.Threading;

namespace DalriNo
{
    /// <summary>
    /// NoHistory keeps this splash out of the back stack once the user leaves it, so Back from the
    /// main menu does not return here.
    /// </summary>
    [Activity(Label = "DalriNo", MainLauncher = false, NoHistory = true, Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class LogoActivity : Activity
    {
        /// <summary>
        /// Each update helper creates a new LogoTimer, and its Elapsed handler only stops it again.
        /// </summary>
        System.Timers.Timer LogoTimer;
        System.Timers.Timer MainTimer;
        Felipecsl.GifImageViewLibrary.GifImageView LogoImageView;


        /// <summary>
        /// Counts MainTimer ticks, one per second, and is compared against the limit of 20 in
        /// MainTimer_Elapsed.
        /// </summary>
        int TimeOut = 0;



        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LogoLayout);
            // Starts the idle clock here, so the main menu's OnResume check measures the time
            // since the app opened.
            GlobalDeclare.LastActTime = DateTime.Now;

            RequestedOrientation = ScreenOrientation.Portrait;

            LogoImageView = FindViewById<Felipecsl.GifImageViewLibrary.GifImageView>(Resource.Id.LogoLayout_GifImageView);
            // The StreamReader only wraps the asset stream, and its BaseStream is copied as raw
            // bytes, so no text decoding takes place. The whole GIF is buffered in memory because
            // SetBytes takes a byte array.
            using (System.IO.StreamReader sr = new System.IO.StreamReader(Assets.Open("Switch.gif")))
            {
                byte[] buffer = null;

                using (MemoryStream ms = new MemoryStream())
                {
                    sr.BaseStream.CopyTo(ms);
                    buffer = ms.ToArray();
                    LogoImageView.SetBytes(buffer);
                    LogoImageView.StartAnimation();
                }
            }

            // System.Timers.Timer raises Elapsed on a thread-pool thread rather than the UI
            // thread, so its handler must marshal any view work with RunOnUiThread.
            MainTimer = new System.Timers.Timer();
            MainTimer.Interval = 1000;
            MainTimer.Elapsed += new ElapsedEventHandler(MainTimer_Elapsed);
            MainTimer.Start();
        }

        protected void MainTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            System.Console.WriteLine($"LogoA MainTimer_Elapsed TimeOut={TimeOut}");
            TimeOut++;
            // Worked example: each tick adds one before the check, so ticks 1 to 20 pass and tick
            // 21, about 21 seconds in, makes TimeOut 21 and raises the timeout alert. A "fail"
            // list status ends the wait on the first tick.
            if (TimeOut > 20 || GlobalDeclare.PowerStationListStatus.Equals("fail"))
            {
                MainTimer.Stop();
                ShowAlert("逾時", "系統繁忙 請稍候在試");
                return;
            }
            // The single & evaluates both Equals calls, and both statuses must be "success" before
            // the menu opens.
            if (GlobalDeclare.PowerStationListStatus.Equals("success") & GlobalDeclare.PowerStationPermissionStatus.Equals("success"))
            {
                MainTimer.Stop();
                // NextPage disposes a view and starts an activity, so it runs on the UI thread
                // rather than on the timer thread.
                RunOnUiThread(NextPage);
            }
        }

        private void NextPage()
        {
            GlobalDeclare.LastActTime = DateTime.Now;
            // Releases the GIF view before leaving, and Finish then closes this activity so only
            // the main menu remains.
            LogoImageView.Dispose();
            Console.WriteLine("LogoActivity:" + GC.GetTotalMemory(true));
            Intent intent = new Intent(this, typeof(MainMenuActivity));
            StartActivity(intent);
            Finish();
        }

        protected override void OnDestroy()
        {
            // Stops the timer first, so no tick after teardown tries to show an alert or open the
            // menu for a destroyed activity.
            MainTimer.Stop();
            base.OnDestroy();
            Dispose();
            GC.Collect();
        }

        public void ShowAlert(string title, string msg)
        {
            var alert = new Android.App.AlertDialog.Builder(this);
            alert.SetTitle(title);
            alert.SetMessage(msg);
            // OK closes the activity, so a timeout ends the splash rather than retrying.
            alert.SetPositiveButton("OK", (senderAlert, args) =>
            {
                Exit();
                return;
            });

            // ShowAlert is called from the timer's pool thread, and a dialog can only be shown on
            // the UI thread.
            RunOnUiThread(() =>
            {
                alert.Show();
            });
        }

        protected override void OnStart()
        {
            base.OnStart();
        }

        /// <summary>
        /// Returns true only when the download succeeds and returns a non-empty body other than
        /// "error" or "no", and stores that body in GlobalDeclare.ServerVersion. Any exception
        /// gives false and leaves ServerVersion unchanged.
        /// </summary>
        private bool CheckServer()
        {


            bool Result = false;
            try
            {
                var web_client = new CyvenoWebClient();
                web_client.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                // Appending the current tick count makes each request URL differ from the last
                // one.
                string Url = GlobalDeclare.RootUrl + "VersionData.ashx?Tick=" + System.Environment.TickCount;
                string Server_Version = web_client.DownloadString(Url);
                if (!Server_Version.Equals("error") & !Server_Version.Equals("no") & !String.IsNullOrEmpty(Server_Version))
                {
                    Result = true;
                    GlobalDeclare.ServerVersion = Server_Version;
                }
            }
            catch (Exception ex)
            {
                Result = false;
            }
            return Result;
        }



        private void CheckUpdate()
        {
            // Stores "0" when the local and server version strings are equal and "1" otherwise.
            if (GlobalDeclare.SystemVersion.Equals(GlobalDeclare.ServerVersion))
            {
                GlobalDeclare.UpdateFlag = "0";
            }
            else
                GlobalDeclare.UpdateFlag = "1";
        }

        private void SystemUpdate()
        {
            // Only when the stored version is the all-zero string is it replaced by the server
            // version. It is then written to Config.xml, and the shortcut is refreshed.
            if (GlobalDeclare.SystemVersion.Equals("0000000000"))
            {
                GlobalDeclare.SystemVersion = GlobalDeclare.ServerVersion;
                GlobalDeclare.WriteXml("Config.xml", "SystemVersion", GlobalDeclare.SystemVersion);
                // Removes any existing shortcut before adding one, so the launcher ends up with a
                // single entry.
                SetShortcut(false);
                SetShortcut(true);
            }
            LogoTimer = new System.Timers.Timer();
            LogoTimer.Interval = 1000;
            LogoTimer.Elapsed += new ElapsedEventHandler(LogoTimer_Elapsed);
            LogoTimer.Start();

        }

        /// <summary>
        /// The no-op handlers only make the builder create the two buttons. Real handlers are
        /// attached to the buttons after Show, and each one dismisses the dialog itself.
        /// </summary>
        private void SystemUpdateFun()
        {
            var ConfirmAlert = new Android.App.AlertDialog.Builder(this);
            ConfirmAlert.SetTitle("更新");
            ConfirmAlert.SetMessage("是否執行更新");
            ConfirmAlert.SetPositiveButton("確認", (senderAlert, args) => { });
            ConfirmAlert.SetNegativeButton("取消", (senderAlert, args) => { });

            Android.App.AlertDialog ConfirmDialog = ConfirmAlert.Create();
            ConfirmDialog.Show();

            var btnYes = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
            var btnNo = ConfirmDialog.GetButton((int)DialogButtonType.Negative);

            // Either answer ends by starting LogoTimer, so both paths leave the same timer
            // running.
            btnYes.Click += (sender, args) =>
            {
                ConfirmDialog.Dismiss();

                try
                {
                    if (!GlobalDeclare.ServerVersion.Equals(GlobalDeclare.SystemVersion))
                    {
                        Toast.MakeText(this, "系統更新作業中", ToastLength.Short).Show();
                    }
                    else
                    {
                        Toast.MakeText(this, "作業完成", ToastLength.Short).Show();
                    }
                }
                catch
                {
                    ShowAlert("更新", "作業中斷");
                }

                LogoTimer = new System.Timers.Timer();
                LogoTimer.Interval = 1000;
                LogoTimer.Elapsed += new ElapsedEventHandler(LogoTimer_Elapsed);
                LogoTimer.Start();
            };

            btnNo.Click += (sender, args) =>
            {
                ConfirmDialog.Dismiss();
                LogoTimer = new System.Timers.Timer();
                LogoTimer.Interval = 1000;
                LogoTimer.Elapsed += new ElapsedEventHandler(LogoTimer_Elapsed);
                LogoTimer.Start();
            };
        }

        /// <summary>
        /// Stops on the first tick, so the timer fires once, about one second after it starts.
        /// </summary>
        protected void LogoTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LogoTimer.Stop();
        }

        /// <summary>
        /// Shows a toast and a dialog with the same message. Confirming finishes the activity.
        /// </summary>
        private void TimeOutDialog()
        {
            Toast.MakeText(this, "系統繁忙 請稍候在試", ToastLength.Long).Show();
            var ConfirmAlert = new Android.App.AlertDialog.Builder(this);
            ConfirmAlert.SetTitle("逾時");
            ConfirmAlert.SetMessage("系統繁忙 請稍候在試");
            ConfirmAlert.SetPositiveButton("確認", (senderAlert, args) => { });

            Android.App.AlertDialog ConfirmDialog = ConfirmAlert.Create();
            ConfirmDialog.Show();

            var btnYes = ConfirmDialog.GetButton((int)DialogButtonType.Positive);

            btnYes.Click += (sender, args) =>
            {
                ConfirmDialog.Dismiss();
                Finish();
            };
        }

        /// <summary>
        /// Unlike ShowAlert, this builds the dialog directly and must already be on the UI thread
        /// when called.
        /// </summary>
        private void Alert(string title, string msg)
        {
            AlertDialog Alert = new Android.App.AlertDialog.Builder(this).Create();
            Alert.SetTitle(title);
            Alert.SetMessage(msg);
            Alert.SetIcon(Resource.Drawable.Icon);
            Alert.SetButton("OK", (c, ev) =>
            {
                Exit();
            });
            Alert.Show();
        }

        private void Exit()
        {
            Finish();
        }

        /// <summary>
        /// Builds one broadcast intent that points at MainActivity with the app icon. The create
        /// flag picks the launcher's install or uninstall action.
        /// </summary>
        private void SetShortcut(bool create)
        {
            Intent shortcutIntent = new Intent(this, typeof(MainActivity));
            shortcutIntent.SetAction(Intent.ActionMain);
            Intent.ShortcutIconResource iconResource = Intent.ShortcutIconResource.FromContext(this, Resource.Drawable.Icon);
            Intent intent = new Intent();
            intent.PutExtra(Intent.ExtraShortcutIntent, shortcutIntent);
            intent.PutExtra(Intent.ExtraShortcutName, "DaldelorSolar");
            intent.PutExtra(Intent.ExtraShortcutIconResource, iconResource);
            if (create)
            {
                intent.SetAction("com.android.launcher.action.INSTALL_SHORTCUT");
            }
            else
            {
                intent.SetAction("com.android.launcher.action.UNINSTALL_SHORTCUT");
            }
            this.SendBroadcast(intent);
        }


    }
}
