using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using DalriNo.Server;
using Microsoft.AspNetCore.Builder;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DalriNo.Tests
{
    /// <summary>
    /// Starts the replacement web service once (today's readings up to 12:00), points the app at it
    /// through http_proxy, and plays the phone: a fresh device, launch, find, type, tap.
    /// </summary>
    public static class AppHost
    {
        public static readonly SolarData Data;

        static AppHost()
        {
            WebApplication server = SolarServer.Build(new[] { "--urls", "http://127.0.0.1:0", "--hour", "12" });
            server.StartAsync().GetAwaiter().GetResult();
            System.Environment.SetEnvironmentVariable("http_proxy", server.Urls.First());
            Data = SolarServer.Data(server);
        }

        /// <summary>A new phone: nothing open, and an empty storage folder unless one is given.</summary>
        public static string NewDevice(string storage = null)
        {
            Device.Reset();
            Device.StorageDir = storage ?? Path.Combine(Path.GetTempPath(), "DalriNoTests", Guid.NewGuid().ToString("N"));
            return Device.StorageDir;
        }

        public static Activity Start()
        {
            Device.Launch(typeof(MainActivity));
            return Device.Top;
        }

        /// <summary>Starts the app on a new phone (or one with that storage) and logs in, agreeing to the EULA if it shows.</summary>
        public static void LogIn(string user = "admin", string pass = "admin123", string storage = null)
        {
            NewDevice(storage);
            Start();
            Type("LoginLayout_LoginUserEditText", user);
            Type("LoginLayout_LoginPassEditText", pass);
            Tap("LoginLayout_SubmitButton");
            if (Device.Top is EulaActivity)
            {
                Tap("EulaLayout_AcceptCheckBox");
                Tap("EulaLayout_CloseButton");
            }
            Assert.True(WaitFor(() => Device.Top is MainMenuActivity), "main menu");
        }

        public static bool WaitFor(Func<bool> condition, int timeoutMs = 15000)
        {
            return Device.Pump(condition, 300, timeoutMs);
        }

        /// <summary>The first view with that id name: in open dialogs first, then on the screen.</summary>
        public static T Find<T>(string idName) where T : View
        {
            return (T)All(idName).First();
        }

        public static List<View> All(string idName)
        {
            List<View> found = new List<View>();
            IEnumerable<View> roots = Device.Dialogs.Reverse().Select(d => d.ContentView).Append(Device.Top?.ContentView);
            foreach (View root in roots.Where(r => r != null))
            {
                Collect(root, idName, found);
            }
            Assert.True(found.Count > 0, "no view " + idName + " on " + Device.Top + " dialogs " + string.Join(",", Device.Dialogs.Select(d => d.GetType().Name + ":" + d.Title)));
            return found;
        }

        private static void Collect(View view, string idName, List<View> found)
        {
            if (Device.IdName(view.Id) == idName)
            {
                found.Add(view);
            }
            IEnumerable<View> children = view is AdapterView list ? list.RowViews()
                : view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt) : Enumerable.Empty<View>();
            foreach (View child in children)
            {
                Collect(child, idName, found);
            }
        }

        public static void Tap(string idName)
        {
            Find<View>(idName).Tap();
            Device.Pump();
        }

        public static void Type(string idName, string text)
        {
            TextView field = Find<TextView>(idName);
            Device.Post(() => field.Text = text);
            Device.Pump();
        }

        public static Dialog Dialog(string title)
        {
            return Device.Dialogs.LastOrDefault(d => d.Title == title);
        }

        public static string ConfigValue(string node)
        {
            return System.Xml.Linq.XElement.Load(Path.Combine(Device.StorageDir, "files", "DalriNoConfig.xml")).Element(node).Value;
        }
    }
}
