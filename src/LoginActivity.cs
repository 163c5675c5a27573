/*
 * Runs the login screen. On creation it prepares the config file and storage folder, loads saved
 * settings into GlobalDeclare, and restores the remember switches and fields. It then checks the
 * server and records the installed version. Pressing the submit button starts LoginSys, which
 * fetches the user ID asynchronously, while WaitForFlag polls the shared GlobalDeclare.LoginStatus
 * every 500 ms until it leaves "run". On "success" it loads station data and opens either the EULA
 * screen or the logo screen, depending on EulaFlag, which SystemUpdate sets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Timers;
using System.Threading.Tasks; //必要using

using Newtonsoft.Json;

using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Content.PM;
using Android.Graphics;
using Android.Provider;

using RestSharp;

using FlatUI;

using Android.Views.Animations;
using Android.Database; //圖片選取與裁減功能(1)

using Felipecsl.GifImageViewLibrary;

namespace DalriNo
{
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class LoginActivity : Activity
    {

        EditText _LoginUserEditText;
        EditText _LoginPassEditText;

        TextView _Remember1TextView;
        TextView _Remember2TextView;
        ImageButton _SubmitButton;
        FlatToggleButton _RememberSwitch1;
        FlatToggleButton _RememberSwitch2;

        /// <summary>
        /// Shown by LoginProcess and dismissed by WaitForFlag once LoginStatus leaves "run".
        /// </summary>
        ProgressDialog LoadingDialog;

        WebClient wc;
        /// <summary>
        /// Holds the text returned by GetVersion; SystemUpdate replaces an empty result with a
        /// fixed ten-digit value so the later long.Parse receives digits.
        /// </summary>
        string ServerVersion;
        string ServerVersionUrl;
        GifImageView LoadImageView;
        /// <summary>
        /// Set by SystemUpdate when the stored version equals the ten-zero value; NextPage reads it
        /// to choose EulaActivity over LogoActivity.
        /// </summary>
        Boolean EulaFlag;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Android状态栏补丁
            if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
            {
                // On API 21 and later, the translucent status flag is cleared and system bar
                // drawing is enabled, which SetStatusBarColor needs in order to take effect.
                Window.ClearFlags(WindowManagerFlags.TranslucentStatus);
                Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
                Window.SetStatusBarColor(Color.Argb(255, 62, 62, 63));
            }



            GlobalDeclare.GlobalDisplayMetrics = Resources.DisplayMetrics;

            RequestedOrientation = ScreenOrientation.Portrait;
            // Clears the session values, so each time this screen is created it starts logged out.
            GlobalDeclare.UserID = "";
            GlobalDeclare.UserName = "";
            GlobalDeclare.LoginStatus = "";

            // Runs before the layout is set, so the Remember flags and saved credentials are
            // loaded before Init reads them.
            CheckConfig();

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LoginLayout);

            FlatTheme theme = new FlatTheme()
            {
                DarkAccentColor = Color.ParseColor("#000000"),
                BackgroundColor = Color.ParseColor("#000000"),
                LightAccentColor = Color.ParseColor("#2267ae"),
                VeryLightAccentColor = Color.ParseColor("#cccccc")
            };



            _LoginUserEditText = FindViewById<EditText>(Resource.Id.LoginLayout_LoginUserEditText);
            _LoginPassEditText = FindViewById<EditText>(Resource.Id.LoginLayout_LoginPassEditText);

            _Remember1TextView = FindViewById<TextView>(Resource.Id.LoginLayout_Remember1TextView);
            _Remember2TextView = FindViewById<TextView>(Resource.Id.LoginLayout_Remember2TextView);


            // The switch meaning is inverted: Checked writes "0" (not remembered, grey label), and
            // unchecked writes "1" (remembered, white label). Init applies the same mapping when
            // the screen opens.
            _RememberSwitch1 = FindViewById<FlatToggleButton>(Resource.Id.LoginLayout_RememberSwitch1);
            _RememberSwitch1.Theme = theme;
            _RememberSwitch1.Click += delegate
            {
                if (_RememberSwitch1.Checked)
                {
                    GlobalDeclare.WriteXml("DalriNoConfig.xml", "Remember1", "0");
                    _Remember1TextView.SetTextColor(Color.ParseColor("#9b9b9b"));
                }
                else
                {
                    GlobalDeclare.WriteXml("DalriNoConfig.xml", "Remember1", "1");
                    _Remember1TextView.SetTextColor(Color.ParseColor("#ffffff"));
                }
            };

            // Uses the same mapping as the first switch, for the Remember2 flag that governs the
            // saved password.
            _RememberSwitch2 = FindViewById<FlatToggleButton>(Resource.Id.LoginLayout_RememberSwitch2);
            _RememberSwitch2.Theme = theme;
            _RememberSwitch2.Click += delegate
            {
                if (_RememberSwitch2.Checked)
                {
                    GlobalDeclare.WriteXml("DalriNoConfig.xml", "Remember2", "0");
                    _Remember2TextView.SetTextColor(Color.ParseColor("#9b9b9b"));
                }
                else
                {
                    GlobalDeclare.WriteXml("DalriNoConfig.xml", "Remember2", "1");
                    _Remember2TextView.SetTextColor(Color.ParseColor("#ffffff"));
                }
            };

            _SubmitButton = FindViewById<ImageButton>(Resource.Id.LoginLayout_SubmitButton);
            // Down shows the pressed image; Up restores the normal image and starts login. Other
            // actions, such as Cancel, never call LoginProcess.
            _SubmitButton.Touch += (object sender, View.TouchEventArgs e) =>
            {
                if (e.Event.Action == MotionEventActions.Down)
                {
                    _SubmitButton.SetImageResource(Resource.Drawable.LoginButton_p);
                }
                else if (e.Event.Action == MotionEventActions.Up)
                {
                    _SubmitButton.SetImageResource(Resource.Drawable.LoginButton);
                    LoginProcess();
                }
            };


            // Must follow the FindViewById calls, since it sets the switches and fields they
            // return.
            Init();

            // SystemUpdate, which sets EulaFlag, runs only when the status endpoint answered
            // exactly "1"; otherwise EulaFlag stays false and the stored version is not refreshed.
            if (CheckServer()) //如果系統正常
            {
                SystemUpdate();
            }
            else
            {
                GlobalDeclare.Alert("系統提示", "您的網路有問題 或 請稍後再試", this);                
            }

            
        }
        //------------------------------------------------------------------------------
        public void CheckConfig() //檢查設定檔
        {
            // The copy below places DalriNoConfig.xml in this directory only when it is absent, so
            // an existing file with saved settings is never overwritten.
            GlobalDeclare.AppPath = this.FilesDir.AbsolutePath; // /data/data/[Package_Name]/files

            string ConfigPath = System.IO.Path.Combine(GlobalDeclare.AppPath, "DalriNoConfig.xml");
            if (!System.IO.File.Exists(ConfigPath))
            {
                using (Stream stream = this.Assets.Open("DalriNoConfig.xml"))
                using (FileStream fs = System.IO.File.Create(ConfigPath))//複製目錄下的DalriNoConfig到AppPath
                {
                    stream.CopyTo(fs);
                }
            }

            GlobalDeclare.CheckConfigNode("DalriNoConfig.xml", "Badge", "0");

            LoadConfig(); //讀取Config

            // HomePath is created only if missing. A failure to create the folder or the .nomedia
            // file is only logged, and HomePath keeps the path even if the folder was not created.
            GlobalDeclare.HomePath = System.IO.Path.Combine(Android.OS.Environment.ExternalStorageDirectory.ToString(), "DalriNo");
            if (!Directory.Exists(GlobalDeclare.HomePath))
            {
                try
                {
                    Directory.CreateDirectory(GlobalDeclare.HomePath);
                    using (Java.IO.File noMediaFile = new Java.IO.File(GlobalDeclare.HomePath, ".nomedia")) { noMediaFile.CreateNewFile(); }//在DalriNo下面加上.nomedia，圖片就不會讀取
                }
                catch (System.Exception e)
                {
                    Console.WriteLine(DateTime.Now + " LoginA CheckConfig error=" + e.Message);
                }
            }
        }
        //------------------------------------------------------------------------------
        public void LoadConfig()
        {
            GlobalDeclare.SystemVersion = GlobalDeclare.ReadXml("DalriNoConfig.xml", "SystemVersion");
            GlobalDeclare.Remember1 = GlobalDeclare.ReadXml("DalriNoConfig.xml", "Remember1");
            GlobalDeclare.Remember2 = GlobalDeclare.ReadXml("DalriNoConfig.xml", "Remember2");
            GlobalDeclare.LoginUser = GlobalDeclare.ReadXml("DalriNoConfig.xml", "LoginUser");
            GlobalDeclare.LoginPass = GlobalDeclare.ReadXml("DalriNoConfig.xml", "LoginPass");
            GlobalDeclare.NotifySet = GlobalDeclare.ReadXml("DalriNoConfig.xml", "NotifySet");

            // Group holds a JSON array. An empty value leaves the new empty list in place, while
            // the JSON literal null makes DeserializeObject return null, so the list becomes null.
            String GroupString = GlobalDeclare.ReadXml("DalriNoConfig.xml", "Group");
            GlobalDeclare.PowerStationGroupItemList = new List<PowerStationGroupItemObj>();
            if(!String.IsNullOrEmpty(GroupString))
            {
                GlobalDeclare.PowerStationGroupItemList = JsonConvert.DeserializeObject<List<PowerStationGroupItemObj>>(GroupString);
                if(GlobalDeclare.PowerStationGroupItemList != null)
                {
                    for(int i=0;i< GlobalDeclare.PowerStationGroupItemList.Count; i++)
                    {
                        // Each group's member list is dropped after loading, so only the
                        // group-level data from the saved JSON is kept.
                        GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupMember = null;
                    }
                }
            }
        }
        //--------------------------------------------------------
        private void Init()
        {
            // A Remember1 value of "1" leaves the switch unchecked, makes the label white and
            // fills in the saved user name. Any other value, including empty, checks the switch
            // and clears the field.
            if (GlobalDeclare.Remember1.Equals("1"))
            {
                _RememberSwitch1.Checked = false;
                _Remember1TextView.SetTextColor(Color.ParseColor("#ffffff"));
                _LoginUserEditText.Text = GlobalDeclare.LoginUser;
            }
            else
            {
                _RememberSwitch1.Checked = true;
                _Remember1TextView.SetTextColor(Color.ParseColor("#9b9b9b"));
                _LoginUserEditText.Text = "";
            }

            // Applies the same rule to Remember2 and the saved password.
            if (GlobalDeclare.Remember2.Equals("1"))
            {
                _RememberSwitch2.Checked = false;
                _Remember2TextView.SetTextColor(Color.ParseColor("#ffffff"));
                _LoginPassEditText.Text = GlobalDeclare.LoginPass;
            }
            else
            {
                _RememberSwitch2.Checked = true;
                _Remember2TextView.SetTextColor(Color.ParseColor("#9b9b9b"));
                _LoginPassEditText.Text = "";
            }
        }
        //--------------------------------------------------------
        private Boolean CheckServer() //檢查伺服器狀態
        {
            // Stays false on any exception, so a network error and a reply other than "1" are
            // treated the same.
            Boolean flag = false;

            try
            {
                // TickCount is appended so that each request URL differs from the previous one.
                string StatusDataUrl = GlobalDeclare.RootUrl + "StatusCodeData.ashx?Tick=" + System.Environment.TickCount.ToString();
                Console.WriteLine(DateTime.Now + " LoginA CheckServer url=" + StatusDataUrl);
                WebClient wc = new WebClient();
                wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                String result = wc.DownloadString(StatusDataUrl);

                flag = (result.Equals("1")) ? true : false;
            }
            catch (System.Exception)
            {

            }

            return flag;
        }
        //--------------------------------------------------------
        private void SystemUpdate() //檢查系統版本做更新
        {
            // GetVersion returns an empty string when the download throws a WebException.
            ServerVersion = GetVersion();

            Console.WriteLine(DateTime.Now + " LoginA SystemUpdate ServerVersion=" + ServerVersion);

            if (string.IsNullOrEmpty(ServerVersion))
            {
                ServerVersion = "1000000000"; //直接升級
            }

            Console.WriteLine(DateTime.Now + " LoginA SystemUpdate SystemVersion=" + GlobalDeclare.SystemVersion);

            Console.WriteLine(DateTime.Now + " LoginA SystemUpdate GlobalDeclare.SystemVersion=" + GlobalDeclare.SystemVersion);

            // Only a stored version equal to the ten-zero value triggers the shortcut reset and
            // EulaFlag. The next lines overwrite the stored value with the installed version code,
            // so later launches skip this branch.
            if (GlobalDeclare.SystemVersion.Equals("0000000000"))
            {
                // The uninstall broadcast is sent before the install broadcast, so the launcher is
                // asked to remove an existing shortcut before adding one.
                SetShortcut(false);
                SetShortcut(true);

                EulaFlag = true;
            }

            // The installed package's VersionCode replaces the config value and is written back to
            // DalriNoConfig.xml.
            GlobalDeclare.SystemVersion = Android.App.Application.Context.ApplicationContext.PackageManager.GetPackageInfo(Android.App.Application.Context.ApplicationContext.PackageName, 0).VersionCode.ToString();
            Console.WriteLine(DateTime.Now + " LoginA SystemUpdate EulaFlag首次打開APP=" + EulaFlag);
            GlobalDeclare.WriteXml("DalriNoConfig.xml", "SystemVersion", GlobalDeclare.SystemVersion);

            Console.WriteLine(DateTime.Now + " LoginA SystemUpdate SystemVersion=" + GlobalDeclare.SystemVersion);
            long LocalSysVersion = long.Parse(GlobalDeclare.SystemVersion);
            long RemoteSysVersion = long.Parse(ServerVersion);

            
        }
        //--------------------------------------------------------
        private void SetShortcut(bool create) //設置快捷方式
        {

            // The shortcut launches MainActivity with ActionMain. The outer intent carries that
            // intent, the name and the icon as extras, and only its action differs between create
            // and remove.
            Intent shortcutIntent = new Intent(this, typeof(MainActivity));
            shortcutIntent.SetAction(Intent.ActionMain);
            Intent.ShortcutIconResource iconResource = Intent.ShortcutIconResource.FromContext(this, Resource.Drawable.Icon);

            Intent intent = new Intent();
            intent.PutExtra(Intent.ExtraShortcutIntent, shortcutIntent);
            intent.PutExtra(Intent.ExtraShortcutName, "DalriNo");
            intent.PutExtra(Intent.ExtraShortcutIconResource, iconResource);
            if (create)
            {
                intent.SetAction("com.android.launcher.action.INSTALL_SHORTCUT");
            }
            else
            {
                intent.SetAction("com.android.launcher.action.UNINSTALL_SHORTCUT");
            }
            SendBroadcast(intent);
        }
        //--------------------------------------------------------
        private String GetVersion()
        {
            WebClient wc = new WebClient();
            wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
            String UriText = GlobalDeclare.RootUrl + "VersionData.ashx?type=android";
            String result = "";
            // Exceptions other than WebException are not caught here and reach SystemUpdate.
            try
            {
                result = wc.DownloadString(UriText);
            }
            catch (WebException e)
            {
                Console.WriteLine(DateTime.Now + " LoginA GetVersion error=" + e.Message);
            }

            return result;
        }
        //-----------------------------------------------------------
        public override bool DispatchTouchEvent(MotionEvent ev)
        {
            // Every touch on this screen refreshes LastActTime before normal dispatch, including
            // touches that no view consumes.
            GlobalDeclare.LastActTime = System.DateTime.Now;

            return base.DispatchTouchEvent(ev);
        }
        //--------------------------------------------------------
        protected override void OnResume()
        {
            base.OnResume();
        }
        //--------------------------------------------------------
        protected override void OnDestroy()
        {
            base.OnDestroy();
            base.Dispose();

            System.GC.Collect();
        }
        //--------------------------------------------------------
        void _SubmitButton_Click(object sender, EventArgs e)
        {
            LoginProcess();
        }
        //--------------------------------------------------------
        private void LoginProcess()
        {
            // Keeps the pressed image for the length of the request; WaitForFlag restores the
            // normal image when it ends.
            _SubmitButton.SetImageResource(Resource.Drawable.LoginButton_p);


            LoadingDialog = ProgressDialog.Show(this, "", "");
            // LoginSys must start before WaitForFlag. LoginSys sets LoginStatus to "run"
            // synchronously before its first await; otherwise WaitForFlag would see the empty
            // status, stop at once and report a failed login.
            if (LoadingDialog.IsShowing)
            {
                LoginSys();
                WaitForFlag();
            }
        }
        //------------------------------------------------------------------------------
        private async void LoginSys()
        {
            // The user and password are trimmed and escaped into the query string; the log line
            // below prints only the user part.
            String DataUrl = GlobalDeclare.RootUrl + "LoginData.ashx?user=" + System.Uri.EscapeDataString(_LoginUserEditText.Text.Trim()) + "&pass=" + System.Uri.EscapeDataString(_LoginPassEditText.Text.Trim());
            Console.WriteLine(DateTime.Now + " LoginA LoginSys url=" + GlobalDeclare.RootUrl + "LoginData.ashx?user=" + _LoginUserEditText.Text.Trim());
            GlobalDeclare.LoginStatus = "";
            // Control returns to LoginProcess at this await. When GetUserData finishes, its
            // "success" or "fail" replaces "run" and releases WaitForFlag.
            String result = await GetUserData(DataUrl);
            GlobalDeclare.LoginStatus = result;

            Console.WriteLine(DateTime.Now + " LoginA LoginSys GlobalDeclare.LoginStatus=" + GlobalDeclare.LoginStatus);
        }
        //------------------------------------------------------------------------------
        public async Task<string> GetUserData(String DataUrl)
        {
            // Everything before the first await runs synchronously on the caller's thread, so
            // UserID, UserName and the "run" status are set before LoginSys returns.
            GlobalDeclare.UserID = "";
            GlobalDeclare.UserName = "";

            GlobalDeclare.LoginStatus = "run";
            // Any exception, such as a timeout or network failure, leaves this as "fail".
            string result = "fail";
            try
            {
                GlobalDeclare.WebClientEx wc = new GlobalDeclare.WebClientEx();
                wc.Timeout = 20000;
                wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                String UriText = DataUrl;
                String txt = await wc.DownloadStringTaskAsync(UriText);

                Console.WriteLine(DateTime.Now + " LoginA GetUserData result=" + txt);
                // A reply counts as a login only if it is not "error", not "no" and not empty. The
                // reply text itself becomes UserID, while UserName takes the untrimmed user field.
                if (!txt.Equals("error") & !txt.Equals("no") & !String.IsNullOrEmpty(txt))
                {
                    GlobalDeclare.UserName = _LoginUserEditText.Text;
                    GlobalDeclare.UserID = txt;
                    result = "success";

                    
                    // A checked switch means not remembered, so the stored value is blanked;
                    // otherwise the trimmed field text is saved for Init to refill next time.
                    if (_RememberSwitch1.Checked)
                    {
                        GlobalDeclare.WriteXml("DalriNoConfig.xml", "LoginUser", "");
                    }
                    else
                    {
                        GlobalDeclare.WriteXml("DalriNoConfig.xml", "LoginUser", _LoginUserEditText.Text.Trim());
                    }
                    if (_RememberSwitch2.Checked)
                    {
                        GlobalDeclare.WriteXml("DalriNoConfig.xml", "LoginPass", "");
                    }
                    else
                    {
                        GlobalDeclare.WriteXml("DalriNoConfig.xml", "LoginPass", _LoginPassEditText.Text.Trim());
                    }
                }
            }
            catch (System.Exception e)
            {
                System.Console.WriteLine("LoginA GetPowerStationListData error:" + e.Message);
                System.Console.WriteLine("LoginA GetPowerStationListData error:" + e.ToString());
            }

            return result;
        }
        //--------------------------------------------------------
        public async void WaitForFlag()
        {
            // Polls every 500 ms without blocking the UI thread; only LoginSys replacing "run"
            // ends the loop.
            while (GlobalDeclare.LoginStatus.Equals("run"))
            {
                await Task.Delay(500);
            }

            // Dismiss is called only while the dialog is still showing.
            if (LoadingDialog.IsShowing)
            {
                LoadingDialog.Dismiss();
            }

            _SubmitButton.SetImageResource(Resource.Drawable.LoginButton);

            // Only the exact value "success" continues; "fail" or any other value shows the alert.
            if (GlobalDeclare.LoginStatus.Equals("success"))
            {
                GlobalDeclare.GetPowerStationPermission();
                GlobalDeclare.GetPowerStationList();
                NextPage();
            }
            else
            {
                GlobalDeclare.Alert("登入失敗", "請檢查帳號與密碼", this);
            }
        }
        //------------------------------------------------------------------------------
        private void NextPage()
        {
            Console.WriteLine(DateTime.Now.ToString() + " LoginActivity:" + GC.GetTotalMemory(true).ToString());

            // EulaFlag comes from SystemUpdate. In both branches, Finish removes this activity so
            // that Back does not return to the login screen.
            if(EulaFlag)
            {
                var nextPage = new Intent(this, typeof(EulaActivity));
                StartActivity(nextPage);
                this.Finish();
            }
            else
            {
                var nextPage = new Intent(this, typeof(LogoActivity));
                StartActivity(nextPage);
                this.Finish();
            }
        }

        /// <summary>
        /// UpdateDown 監聽更新檔下載的事件，如下載完成調用系統APP來安裝
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Completed(Object sender, AsyncCompletedEventArgs e)
        {
            // Hands DalriNo.apk from the DalriNo folder on external storage to the system
            // installer, using ActionView with the package-archive MIME type. NewTask is added to
            // the intent's flags.
            Intent intent = new Intent(Intent.ActionView).SetDataAndType(Android.Net.Uri.FromFile(new Java.IO.File(Android.OS.Environment.ExternalStorageDirectory + "/DalriNo/DalriNo.apk")), "application/vnd.android.package-archive");
            intent.AddFlags(ActivityFlags.NewTask);
            StartActivity(intent);
        }
        //------------------------------------------------------------------------------
        private void RegToken(String UID, String Token)
        {
            // The UID and platform type go in the query string, while the token is sent as the
            // para parameter of a POST.
            var client = new RestClient(GlobalDeclare.RootUrl + "RegToken.ashx?uid=" + UID + "&type=android");
            Console.WriteLine(DateTime.Now + " LoginA RegToken url=" + GlobalDeclare.RootUrl + "RegToken.ashx?uid=" + UID + "&type=android");
            client.Timeout = 5000; //設定逾時 5秒
            var request = new RestRequest(Method.POST);
            request.AddParameter("para", Token);
            // The callback runs when the response arrives; RegToken itself returns without
            // waiting.
            client.ExecuteAsync(request, response =>
            {
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    if (response.Content.Equals("1"))
                    {

                    }
                }
            });
        }
        //----------------------------------------------
        public void SwitchAnimation()
        {
            // Fades the user field from opaque to transparent over 2000, once. When the fade ends,
            // the field is hidden so it does not snap back to full opacity, and then NextPage
            // runs.
            AlphaAnimation LeaveAnimation = new AlphaAnimation(1.0f, 0.0f);
            LeaveAnimation.Duration = 2000;
            LeaveAnimation.RepeatCount = 0;
            LeaveAnimation.AnimationEnd += delegate (object sender, Animation.AnimationEndEventArgs args)
            {
                _LoginUserEditText.Visibility = ViewStates.Invisible;
                NextPage();
            };

            Animation EnterAnimation = new TranslateAnimation(10, 200, 10, 500);
            EnterAnimation.Duration = 2000;
            EnterAnimation.RepeatCount = 0;

            _LoginUserEditText.StartAnimation(LeaveAnimation);
        }

        //------------------------------------------------------------------------------
        public Boolean CheckEula()
        {
            // Returns false only when the reply is exactly "1"; "error", "no", empty and any other
            // text give true. Exceptions from DownloadString are not caught and reach the caller.
            Boolean result = true;
            WebClient wc = new WebClient();
            wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
            String UriText = GlobalDeclare.RootUrl + "EulaData.ashx?uid=" + GlobalDeclare.UserID;
            System.Console.WriteLine("url : " + UriText);
            String txt = wc.DownloadString(UriText);
            
            System.Console.WriteLine("result : " + txt);
            if (!txt.Equals("error") & !txt.Equals("no") & !String.IsNullOrEmpty(txt))
            {
                if (txt.Equals("1"))
                {
                    result = false; // 不需顯示
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = true;
            }

            return result;
        }
    }
}
