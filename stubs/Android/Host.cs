// Stands in for the Android platform around the app: the main looper, the activity stack, open dialogs and toasts, driven by the host (Phone, tests).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.Content;

namespace Android.App
{
    public static class Device
    {
        private static int generation;
        private static string storageDir;
        private static string appDir;
        private static readonly List<string> toasts = new List<string>();
        internal static readonly List<Activity> Stack = new List<Activity>();
        internal static readonly List<Dialog> OpenDialogs = new List<Dialog>();

        public static string StorageDir
        {
            get
            {
                string dir = storageDir ?? Path.Combine(Path.GetTempPath(), "DalriNo-device");
                Directory.CreateDirectory(dir);
                return dir;
            }
            set { storageDir = value; }
        }

        public static string AppDir
        {
            get { return appDir ?? AppContext.BaseDirectory; }
            set { appDir = value; }
        }

        public static Activity Top
        {
            get { return Stack.Count == 0 ? null : Stack[Stack.Count - 1]; }
        }

        public static IReadOnlyList<Activity> Activities
        {
            get { return Stack.ToList(); }
        }

        public static IReadOnlyList<Dialog> Dialogs
        {
            get { return OpenDialogs.ToList(); }
        }

        public static IReadOnlyList<string> Toasts
        {
            get
            {
                lock (toasts)
                {
                    return toasts.ToList();
                }
            }
        }

        public static void Post(Action action)
        {
            MainLooper.Post(action, 0);
        }

        public static bool Pump(Func<bool> until = null, int quietMs = 300, int timeoutMs = 30000)
        {
            return MainLooper.Pump(until, quietMs, timeoutMs);
        }

        public static Activity Launch(Type activityType, IDictionary<string, string> extras = null)
        {
            Intent intent = new Intent(Application.Context, activityType);
            if (extras != null)
            {
                foreach (KeyValuePair<string, string> pair in extras)
                {
                    intent.PutExtra(pair.Key, pair.Value);
                }
            }
            Activity started = null;
            Post(() => started = Start(intent));
            Pump();
            return started;
        }

        public static void Back()
        {
            MainLooper.Run(() =>
            {
                Dialog dialog = OpenDialogs.LastOrDefault(d => d.Cancelable);
                if (dialog != null)
                {
                    dialog.Cancel();
                }
                else if (Top != null)
                {
                    Top.OnBackPressed();
                }
            });
        }

        public static void Reset()
        {
            generation++;
            Stack.Clear();
            OpenDialogs.Clear();
            MainLooper.Clear();
            lock (toasts)
            {
                toasts.Clear();
            }
        }

        public static string IdName(int id)
        {
            return AppResource.Name("Id", id);
        }

        internal static int Generation
        {
            get { return generation; }
        }

        /// <summary>Whether the context is an activity of the phone as it was before the last Reset; its late calls go nowhere.</summary>
        internal static bool IsGone(Context context)
        {
            return context is Activity activity && activity.Generation != generation;
        }

        internal static void AddToast(string text)
        {
            lock (toasts)
            {
                toasts.Add(text);
            }
        }

        internal static Activity Start(Intent intent)
        {
            // Any type with a parameterless constructor is created here, and an intent with no
            // component gives null. Android instead throws ActivityNotFoundException for an
            // activity that the manifest does not declare.
            Type type = intent.ComponentType;
            if (type == null)
            {
                return null;
            }
            AppResource.Note(type.Assembly);
            Activity below = Top;
            if (below != null && below.Resumed)
            {
                below.PerformPause();
            }
            Activity activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            Stack.Add(activity);
            activity.PerformCreate();
            if (!activity.IsFinishing)
            {
                activity.PerformStartAndResume();
            }
            if (below != null && !below.IsFinishing && Stack.Contains(below))
            {
                ActivityAttribute attribute = below.GetType().GetCustomAttribute<ActivityAttribute>();
                if (attribute != null && attribute.NoHistory)
                {
                    below.Finish();
                }
            }
            return activity;
        }

        internal static void FinishNow(Activity activity)
        {
            if (!Stack.Contains(activity))
            {
                return;
            }
            bool wasTop = Top == activity;
            if (activity.Resumed)
            {
                activity.PerformPause();
            }
            activity.PerformDestroy();
            Stack.Remove(activity);
            OpenDialogs.RemoveAll(d => d.Context == activity);
            if (wasTop && Top != null && !Top.Resumed && !Top.IsFinishing)
            {
                Top.PerformResume();
            }
        }
    }

    /// <summary>The main looper: one queue of work, run by whichever thread pumps it.</summary>
    internal sealed class MainLooper : SynchronizationContext
    {
        private static readonly MainLooper instance = new MainLooper();
        private static readonly object gate = new object();
        private static readonly List<(long Due, long Seq, Action Action)> items = new List<(long, long, Action)>();
        private static readonly Stopwatch clock = Stopwatch.StartNew();
        private static readonly AutoResetEvent signal = new AutoResetEvent(false);
        private static long seq;
        private static int busy;
        [ThreadStatic]
        private static bool onMain;

        public static bool OnMain
        {
            get { return onMain; }
        }

        public static void Post(Action action, long delayMs)
        {
            lock (gate)
            {
                var item = (clock.ElapsedMilliseconds + delayMs, seq++, action);
                int index = items.FindIndex(i => i.Due > item.Item1);
                items.Insert(index < 0 ? items.Count : index, item);
            }
            signal.Set();
        }

        public static void Clear()
        {
            lock (gate)
            {
                items.Clear();
                busy = 0;
            }
        }

        /// <summary>Counts work running elsewhere whose result comes back to the queue.</summary>
        public static void BeginWork()
        {
            Interlocked.Increment(ref busy);
        }

        public static void EndWork()
        {
            lock (gate)
            {
                if (busy > 0)
                {
                    busy--;
                }
            }
            signal.Set();
        }

        /// <summary>Runs the action as main-thread work: inline on the main thread, else with the queue's context set.</summary>
        public static void Run(Action action)
        {
            if (onMain)
            {
                action();
                return;
            }
            SynchronizationContext previous = Current;
            onMain = true;
            SetSynchronizationContext(instance);
            try
            {
                action();
            }
            finally
            {
                onMain = false;
                SetSynchronizationContext(previous);
            }
        }

        public static bool Pump(Func<bool> until, int quietMs, int timeoutMs)
        {
            bool result = false;
            Run(() => result = PumpLoop(until, quietMs, timeoutMs));
            return result;
        }

        private static bool PumpLoop(Func<bool> until, int quietMs, int timeoutMs)
        {
            long deadline = clock.ElapsedMilliseconds + timeoutMs;
            long lastRun = clock.ElapsedMilliseconds;
            while (true)
            {
                if (until != null && until())
                {
                    return true;
                }
                Action next = null;
                long nextDue = -1;
                long now = clock.ElapsedMilliseconds;
                lock (gate)
                {
                    if (items.Count > 0)
                    {
                        if (items[0].Due <= now)
                        {
                            next = items[0].Action;
                            items.RemoveAt(0);
                        }
                        else
                        {
                            nextDue = items[0].Due;
                        }
                    }
                }
                if (next != null)
                {
                    next();
                    lastRun = clock.ElapsedMilliseconds;
                    if (lastRun >= deadline)
                    {
                        return until == null;
                    }
                    continue;
                }
                bool quiet = Volatile.Read(ref busy) == 0 && (nextDue < 0 || nextDue - now > quietMs);
                if (until == null && quiet && now - lastRun >= quietMs)
                {
                    return true;
                }
                if (now >= deadline)
                {
                    return false;
                }
                long wait = Math.Min(deadline - now, 50);
                if (nextDue >= 0)
                {
                    wait = Math.Min(wait, nextDue - now);
                }
                signal.WaitOne((int)Math.Max(wait, 1));
            }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Post(() => d(state), 0);
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            if (onMain)
            {
                d(state);
                return;
            }
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try
                    {
                        d(state);
                    }
                    finally
                    {
                        done.Set();
                    }
                }, 0);
                done.Wait();
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        public override void OperationStarted()
        {
            BeginWork();
        }

        public override void OperationCompleted()
        {
            EndWork();
        }
    }

    /// <summary>The app's generated Resource class, found by reflection.</summary>
    internal static class AppResource
    {
        private static Assembly appAssembly;
        private static Type resource;
        private static readonly Dictionary<string, Dictionary<int, string>> names = new Dictionary<string, Dictionary<int, string>>();

        public static Assembly Assembly
        {
            get
            {
                Find();
                return resource == null ? appAssembly : resource.Assembly;
            }
        }

        public static void Note(Assembly assembly)
        {
            if (appAssembly == null && assembly != typeof(AppResource).Assembly)
            {
                appAssembly = assembly;
            }
        }

        public static Type Find()
        {
            if (resource != null)
            {
                return resource;
            }
            IEnumerable<Assembly> assemblies = appAssembly != null
                ? new[] { appAssembly }
                : AppDomain.CurrentDomain.GetAssemblies().Where(a => a != typeof(AppResource).Assembly);
            foreach (Assembly assembly in assemblies)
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
                resource = types.FirstOrDefault(t => t.Name == "Resource"
                    && t.GetMethod("UpdateIdValues", BindingFlags.Public | BindingFlags.Static) != null
                    && t.GetNestedType("Layout") != null);
                if (resource != null)
                {
                    break;
                }
            }
            return resource;
        }

        public static Dictionary<int, string> Names(string kind)
        {
            lock (names)
            {
                if (names.TryGetValue(kind, out Dictionary<int, string> map))
                {
                    return map;
                }
                map = new Dictionary<int, string>();
                Type nested = Find()?.GetNestedType(kind);
                if (nested != null)
                {
                    foreach (FieldInfo field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                    {
                        if (field.FieldType == typeof(int))
                        {
                            map.TryAdd((int)field.GetValue(null), field.Name);
                        }
                    }
                    names[kind] = map;
                }
                return map;
            }
        }

        public static string Name(string kind, int value)
        {
            return Names(kind).TryGetValue(value, out string name) ? name : null;
        }

        public static int? Value(string kind, string name)
        {
            foreach (KeyValuePair<int, string> pair in Names(kind))
            {
                if (pair.Value == name)
                {
                    return pair.Key;
                }
            }
            return null;
        }
    }
}
