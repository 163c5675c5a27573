// Stands in for Mono.Android's Android.OS, Android.Runtime, Android.Net, Android.Util, Android.Transitions namespaces and the Android.Resource ids.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Android.App;

namespace Android
{
    public sealed class Resource
    {
        public sealed class Layout
        {
            public const int SimpleDropDownItem1Line = 17367050;
        }

        public sealed class Style
        {
            public const int ThemeDialog = 16973835;
        }
    }
}

namespace Android.OS
{
    public interface IParcelable
    {
    }

    public class Bundle : Java.Lang.Object
    {
        private readonly System.Collections.Generic.Dictionary<string, string> strings = new System.Collections.Generic.Dictionary<string, string>();

        public void PutString(string key, string value)
        {
            strings[key] = value;
        }

        public string GetString(string key)
        {
            return strings.TryGetValue(key, out string value) ? value : null;
        }
    }

    public class Message : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
        P = 28
    }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt
            {
                // This stub always reports P, API level 28, whereas Android gives the level of the
                // device the app runs on.
                get { return BuildVersionCodes.P; }
            }
        }
    }

    public static class Environment
    {
        public static Java.IO.File ExternalStorageDirectory
        {
            get
            {
                string dir = Path.Combine(Device.StorageDir, "sdcard");
                Directory.CreateDirectory(dir);
                return new Java.IO.File(dir);
            }
        }
    }

    public abstract class AsyncTask<TParams, TProgress, TResult> : Java.Lang.Object
    {
        /// <summary>
        /// Nothing here stops a second call, unlike Android, which throws IllegalStateException
        /// when a task is executed twice. Each call also starts its own Task.Run, where Android's
        /// execute queues tasks on one serial background thread.
        /// </summary>
        public AsyncTask<TParams, TProgress, TResult> Execute(params TParams[] @params)
        {
            OnPreExecute();
            MainLooper.BeginWork();
            Task.Run(() =>
            {
                TResult result;
                try
                {
                    result = RunInBackground(@params);
                }
                catch (Exception e)
                {
                    ExceptionDispatchInfo failure = ExceptionDispatchInfo.Capture(e);
                    MainLooper.Post(() =>
                    {
                        MainLooper.EndWork();
                        failure.Throw();
                    }, 0);
                    return;
                }
                MainLooper.Post(() =>
                {
                    MainLooper.EndWork();
                    OnPostExecute(result);
                }, 0);
            });
            return this;
        }

        protected virtual void OnPreExecute()
        {
        }

        protected abstract TResult RunInBackground(params TParams[] @params);

        protected virtual void OnPostExecute(TResult result)
        {
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        private static bool done;
        private static bool running;

        public static void UpdateIdValues()
        {
            if (done || running)
            {
                return;
            }
            running = true;
            try
            {
                Update();
            }
            finally
            {
                running = false;
            }
        }

        private static void Update()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => a != typeof(ResourceIdManager).Assembly))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }
                foreach (Type type in types.Where(t => t.Name == "Resource"))
                {
                    MethodInfo method = type.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static, Type.EmptyTypes);
                    if (method != null)
                    {
                        done = true;
                        method.Invoke(null, null);
                        return;
                    }
                }
            }
        }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text)
        {
            this.text = text;
        }

        public static Uri FromFile(Java.IO.File file)
        {
            return new Uri("file://" + file.AbsolutePath);
        }

        public override string ToString()
        {
            return text;
        }
    }
}

namespace Android.Util
{
    public enum ComplexUnitType
    {
        Px = 0,
        Dip = 1
    }

    public class DisplayMetrics : Java.Lang.Object
    {
        /// <summary>
        /// Density 3 and a 1080 by 1920 pixel screen are fixed defaults here, where Android fills
        /// these values from the device's screen.
        /// </summary>
        public float Density { get; set; } = 3f;
        public int WidthPixels { get; set; } = 1080;
        public int HeightPixels { get; set; } = 1920;
    }

    public static class TypedValue
    {
        public static float ApplyDimension(ComplexUnitType unit, float value, DisplayMetrics metrics)
        {
            return unit == ComplexUnitType.Dip ? value * metrics.Density : value;
        }
    }

    public class Pair : Java.Lang.Object
    {
    }
}

namespace Android.Transitions
{
    public class Transition : Java.Lang.Object
    {
    }

    public class Explode : Transition
    {
    }
}
