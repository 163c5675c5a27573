/*
 * Launcher entry point: it records the screen size in density-independent units in GlobalDeclare,
 * then forwards straight to the login screen and finishes itself so it leaves no screen behind.
 * Two helpers prepare settings: one copies the bundled Config.xml into the app's private files
 * folder when no copy exists there yet, and the other reads saved values into GlobalDeclare.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;

namespace DalriNo
{
    [Activity(Label = "DalriNo", MainLauncher = true, Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class MainActivity : Activity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            CheckEnvironment();
            NextPage();
        }

        private void CheckConfigFile()
        {
            GlobalDeclare.AppPath = this.FilesDir.AbsolutePath;
            string ConfigFileName = System.IO.Path.Combine(GlobalDeclare.AppPath, "Config.xml");
            // Copies the bundled Config.xml only on first run, so later runs keep the saved copy
            // rather than overwriting it with the default file.
            if (!System.IO.File.Exists(ConfigFileName))
            {
                using (System.IO.Stream fsr = this.Assets.Open("Config.xml"))
                {
                    using (System.IO.FileStream fsw = System.IO.File.Create(ConfigFileName))
                    {
                        fsr.CopyTo(fsw);
                    }
                }
            }
        }
        private void CheckEnvironment()
        {
            Android.Util.DisplayMetrics dm = Resources.DisplayMetrics;

            // Divides pixels by density to get dp, for example 1080 px at density 3.0 gives 360.
            GlobalDeclare.ScreenWidth = dm.WidthPixels / dm.Density;
            GlobalDeclare.ScreenHeight = dm.HeightPixels / dm.Density;
        }

        /// <summary>
        /// Each setting is read by its key from Config.xml into the matching GlobalDeclare field.
        /// </summary>
        private void LoadSetting()
        {
            GlobalDeclare.SystemVersion = GlobalDeclare.ReadXml("Config.xml", "SystemVersion");
            GlobalDeclare.Remember1 = GlobalDeclare.ReadXml("Config.xml", "Remember1");
            GlobalDeclare.Remember2 = GlobalDeclare.ReadXml("Config.xml", "Remember2");
            GlobalDeclare.LoginUser = GlobalDeclare.ReadXml("Config.xml", "LoginUser");
            GlobalDeclare.LoginPass = GlobalDeclare.ReadXml("Config.xml", "LoginPass");
            GlobalDeclare.NotifySet = GlobalDeclare.ReadXml("Config.xml", "NotifySet");
        }

        private void NextPage()
        {
            // Finish follows StartActivity, so Back from login does not return to this blank
            // launcher screen.
            Intent intent = new Intent(this, typeof(LoginActivity));
            StartActivity(intent);
            Finish();
        }
    }
}
