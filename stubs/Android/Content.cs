// Stands in for Mono.Android's Android.Content, Android.Content.PM and Android.Content.Res namespaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        public virtual Context ApplicationContext
        {
            get { return Application.Context; }
        }

        public virtual AssetManager Assets
        {
            get { return new AssetManager(); }
        }

        public virtual Java.IO.File FilesDir
        {
            get
            {
                string dir = Path.Combine(Device.StorageDir, "files");
                Directory.CreateDirectory(dir);
                return new Java.IO.File(dir);
            }
        }

        public virtual PackageManager PackageManager
        {
            get { return new PackageManager(); }
        }

        public virtual string PackageName
        {
            get { return Manifest.Package; }
        }

        public virtual Resources Resources
        {
            get { return Resources.Instance; }
        }

        public virtual void StartActivity(Intent intent)
        {
            if (Device.IsGone(this))
            {
                return;
            }
            MainLooper.Post(() => Device.Start(intent), 0);
        }

        public virtual void StartActivity(Intent intent, Bundle options)
        {
            // The options bundle is ignored here, unlike Android, which applies it to the launch.
            StartActivity(intent);
        }

        /// <summary>
        /// Empty in this stub, so no receiver gets the intent, whereas Android delivers it to
        /// matching broadcast receivers.
        /// </summary>
        public virtual void SendBroadcast(Intent intent)
        {
        }
    }

    public class ContextWrapper : Context
    {
        /// <summary>
        /// Always the application object here, whereas Android returns the context this wrapper was
        /// attached to.
        /// </summary>
        public Context BaseContext
        {
            get { return Application.Context; }
        }
    }

    public class ContextThemeWrapper : ContextWrapper
    {
    }

    [Flags]
    public enum ActivityFlags
    {
        NewTask = 268435456
    }

    public enum DialogButtonType
    {
        Positive = -1,
        Negative = -2
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which)
        {
            Which = which;
        }

        public int Which { get; }
    }

    public class Intent : Java.Lang.Object, IParcelable
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraShortcutIconResource = "android.intent.extra.shortcut.ICON_RESOURCE";
        public const string ExtraShortcutIntent = "android.intent.extra.shortcut.INTENT";
        public const string ExtraShortcutName = "android.intent.extra.shortcut.NAME";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent()
        {
        }

        public Intent(string action)
        {
            Action = action;
        }

        public Intent(Context packageContext, Type type)
        {
            ComponentType = type;
        }

        /// <summary>The activity class the intent starts (host-readable).</summary>
        public Type ComponentType { get; set; }
        public string Action { get; private set; }
        public ActivityFlags Flags { get; private set; }
        public Android.Net.Uri Data { get; private set; }
        public string Type { get; private set; }

        public Intent AddFlags(ActivityFlags flags)
        {
            Flags |= flags;
            return this;
        }

        public Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public Intent SetDataAndType(Android.Net.Uri data, string type)
        {
            Data = data;
            Type = type;
            return this;
        }

        public Intent PutExtra(string name, string value)
        {
            extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, IParcelable value)
        {
            extras[name] = value;
            return this;
        }

        public string GetStringExtra(string name)
        {
            return extras.TryGetValue(name, out object value) ? value as string : null;
        }

        public sealed class ShortcutIconResource : Java.Lang.Object, IParcelable
        {
            private ShortcutIconResource()
            {
            }

            /// <summary>
            /// The resource id is dropped here; Android records the icon's package and resource
            /// name.
            /// </summary>
            public static ShortcutIconResource FromContext(Context context, int resourceId)
            {
                return new ShortcutIconResource();
            }
        }
    }

    /// <summary>The app's Properties/AndroidManifest.xml.</summary>
    internal static class Manifest
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        private static XElement Root
        {
            get { return XDocument.Load(Path.Combine(Device.AppDir, "Properties", "AndroidManifest.xml")).Root; }
        }

        public static string Package
        {
            get { return (string)Root.Attribute("package"); }
        }

        public static PackageInfo PackageInfo
        {
            get
            {
                return new PackageInfo { VersionCode = (int?)Root.Attribute(android + "versionCode") ?? 0 };
            }
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges
    {
        Orientation = 128,
        ScreenSize = 1024
    }

    public enum ScreenOrientation
    {
        Unspecified = -1,
        Portrait = 1
    }

    public class PackageInfo : Java.Lang.Object
    {
        public int VersionCode { get; set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        /// <summary>
        /// The package name and flags are ignored and only the manifest's versionCode is filled;
        /// Android throws NameNotFoundException for an unknown package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            return Manifest.PackageInfo;
        }
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName)
        {
            return File.OpenRead(Path.Combine(Device.AppDir, "Assets", fileName));
        }
    }

    public class Configuration : Java.Lang.Object
    {
    }

    public class Resources : Java.Lang.Object
    {
        internal static readonly Resources Instance = new Resources();

        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}
