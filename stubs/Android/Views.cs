// Stands in for Mono.Android's Android.Views and Android.Views.Animations namespaces: the view tree, layout inflation, touch, windows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using Android.Widget;

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum MotionEventActions
    {
        Down = 0,
        Up = 1
    }

    public class MotionEvent : Java.Lang.Object
    {
        internal MotionEvent(MotionEventActions action, View target)
        {
            Action = action;
            Target = target;
        }

        public MotionEventActions Action { get; }
        internal View Target { get; }
    }

    public class View : Java.Lang.Object
    {
        private ViewStates visibility;

        public View(Context context)
        {
            Context = context;
        }

        public event EventHandler Click;
        public event EventHandler<TouchEventArgs> Touch;

        public Context Context { get; }
        public int Id { get; set; }
        public ViewGroup Parent { get; internal set; }
        public Java.Lang.Object Tag { get; set; }
        public bool Enabled { get; set; } = true;
        public ViewGroup.LayoutParams LayoutParameters { get; set; }
        public bool VerticalScrollBarEnabled { get; set; } = true;

        public virtual ViewStates Visibility
        {
            get { return visibility; }
            set { visibility = value; }
        }

        public int Width
        {
            // Both sizes are read straight from the layout parameters, so match_parent and
            // wrap_content give 0. Android instead gives the size in pixels that the view was laid
            // out to.
            get { return Math.Max(LayoutParameters?.Width ?? 0, 0); }
        }

        public int Height
        {
            get { return Math.Max(LayoutParameters?.Height ?? 0, 0); }
        }

        public Resources Resources
        {
            get { return Context.Resources; }
        }

        /// <summary>The background last set: a Color, a Drawable or a resource id (host-readable).</summary>
        public object BackgroundValue { get; private set; }

        internal virtual bool Clickable
        {
            get { return Click != null; }
        }

        internal bool HasTouch
        {
            get { return Touch != null; }
        }

        internal bool HasClick
        {
            get { return Click != null; }
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T)Traverse(id);
        }

        public View FindViewById(int id)
        {
            return Traverse(id);
        }

        internal virtual View Traverse(int id)
        {
            return Id == id ? this : null;
        }

        /// <summary>
        /// Invalidate and RequestLayout do nothing in this stub, and nothing here calls OnDraw.
        /// Android schedules a redraw or a new layout after these calls.
        /// </summary>
        public void Invalidate()
        {
        }

        public void RequestLayout()
        {
        }

        public void SetBackgroundColor(Color color)
        {
            BackgroundValue = color;
        }

        public void SetBackgroundDrawable(Drawable d)
        {
            BackgroundValue = d;
        }

        public void SetBackgroundResource(int resid)
        {
            BackgroundValue = resid;
        }

        /// <summary>
        /// This stub drops the padding, where Android keeps it and uses it when measuring and
        /// drawing.
        /// </summary>
        public void SetPadding(int left, int top, int right, int bottom)
        {
        }

        /// <summary>
        /// AnimationEnd is posted to the looper at once, with no delay and without regard to
        /// Duration or RepeatCount. In Android the animation ends only after it has run.
        /// </summary>
        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            animation?.Start();
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        public virtual bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }
            Click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>A finger tap: touch down and up through the screen's activity, then a click unless a touch handler took it.</summary>
        public void Tap()
        {
            MainLooper.Run(() =>
            {
                View root = this;
                while (root.Parent != null)
                {
                    root = root.Parent;
                }
                Activity activity = Device.Stack.LastOrDefault(a => a.ContentView == root);
                foreach (MotionEventActions action in new[] { MotionEventActions.Down, MotionEventActions.Up })
                {
                    MotionEvent ev = new MotionEvent(action, this);
                    if (activity != null)
                    {
                        activity.DispatchTouchEvent(ev);
                    }
                    else
                    {
                        DeliverTouch(ev);
                    }
                }
            });
        }

        internal bool DeliverTouch(MotionEvent ev)
        {
            if (!Enabled)
            {
                return false;
            }
            if (Touch != null)
            {
                TouchEventArgs args = new TouchEventArgs(true, ev);
                Touch(this, args);
                if (args.Handled)
                {
                    return true;
                }
            }
            if (!Clickable)
            {
                return Parent != null && Parent.DeliverTouch(ev);
            }
            if (ev.Action == MotionEventActions.Up)
            {
                PerformClick();
            }
            return true;
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }
    }

    public class ViewGroup : View
    {
        private readonly List<View> children = new List<View>();

        public ViewGroup(Context context)
            : base(context)
        {
        }

        public int ChildCount
        {
            get { return children.Count; }
        }

        public View GetChildAt(int index)
        {
            return index >= 0 && index < children.Count ? children[index] : null;
        }

        public void AddView(View child)
        {
            if (child.LayoutParameters == null)
            {
                child.LayoutParameters = new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
            }
            // A child that already has a parent is moved here. Android's addView throws
            // IllegalStateException until the child has been removed from its old parent.
            child.Parent?.children.Remove(child);
            child.Parent = this;
            children.Add(child);
        }

        public void RemoveView(View view)
        {
            if (children.Remove(view))
            {
                view.Parent = null;
            }
        }

        public void RemoveAllViews()
        {
            foreach (View child in children)
            {
                child.Parent = null;
            }
            children.Clear();
        }

        public void RemoveAllViewsInLayout()
        {
            RemoveAllViews();
        }

        internal override View Traverse(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (View child in children)
            {
                View found = child.Traverse(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }
            public int Height { get; set; }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height)
                : base(width, height)
            {
            }

            /// <summary>
            /// The margin setter and SetMargins store nothing in this stub, whereas Android keeps
            /// margins and uses them in layout.
            /// </summary>
            public int BottomMargin { set { } }

            public void SetMargins(int left, int top, int right, int bottom)
            {
            }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private readonly Context context;

        internal LayoutInflater(Context context)
        {
            this.context = context;
        }

        public View Inflate(int resource, ViewGroup root)
        {
            return Inflate(resource, root, root != null);
        }

        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            View view = LayoutLoader.Load(context, resource);
            if (root != null && attachToRoot)
            {
                root.AddView(view);
                return root;
            }
            return view;
        }
    }

    /// <summary>Builds a view tree from the app's Resources/layout/NAME.axml.</summary>
    internal static class LayoutLoader
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        public static View Load(Context context, int id)
        {
            if (id == Android.Resource.Layout.SimpleDropDownItem1Line)
            {
                return new TextView(context);
            }
            string name = AppResource.Name("Layout", id);
            if (name == null)
            {
                throw new InvalidOperationException("No Resource.Layout constant has the value " + id + ".");
            }
            string folder = System.IO.Path.Combine(Device.AppDir, "Resources", "layout");
            string file = Directory.Exists(folder)
                ? Directory.GetFiles(folder).FirstOrDefault(f => string.Equals(System.IO.Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase))
                : null;
            if (file == null)
            {
                throw new FileNotFoundException("No layout file for Resource.Layout." + name + " in " + folder + ".");
            }
            return Build(context, XDocument.Load(file).Root);
        }

        private static View Build(Context context, XElement element)
        {
            Type type = ViewType(element.Name.LocalName);
            View view = (View)Activator.CreateInstance(type, context);
            int width = Size((string)element.Attribute(android + "layout_width"));
            int height = Size((string)element.Attribute(android + "layout_height"));
            view.LayoutParameters = new ViewGroup.LayoutParams(width, height);
            string id = (string)element.Attribute(android + "id");
            if (id != null && !id.StartsWith("@android:", StringComparison.Ordinal))
            {
                string idName = id.Substring(id.IndexOf('/') + 1);
                view.Id = AppResource.Value("Id", idName) ?? throw new InvalidOperationException("No Resource.Id." + idName + " for the layout view " + id + ".");
            }
            string text = (string)element.Attribute(android + "text");
            if (text != null && view is TextView textView)
            {
                textView.Text = text;
            }
            string visibility = (string)element.Attribute(android + "visibility");
            if (visibility != null)
            {
                view.Visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            }
            if (view is ViewGroup group)
            {
                foreach (XElement child in element.Elements())
                {
                    group.AddView(Build(context, child));
                }
            }
            return view;
        }

        private static int Size(string value)
        {
            if (value == null || value == "wrap_content")
            {
                return ViewGroup.LayoutParams.WrapContent;
            }
            if (value == "match_parent" || value == "fill_parent")
            {
                return ViewGroup.LayoutParams.MatchParent;
            }
            string number = new string(value.TakeWhile(c => char.IsDigit(c) || c == '.').ToArray());
            float size = number.Length == 0 ? 0 : float.Parse(number, System.Globalization.CultureInfo.InvariantCulture);
            return (int)(value.EndsWith("dp", StringComparison.Ordinal) || value.EndsWith("dip", StringComparison.Ordinal) ? size * Resources.Instance.DisplayMetrics.Density : size);
        }

        private static Type ViewType(string name)
        {
            lock (types)
            {
                if (types.TryGetValue(name, out Type type))
                {
                    return type;
                }
                if (name.Contains('.'))
                {
                    type = FindType(name);
                    if (type == null && AppResource.Assembly != null)
                    {
                        foreach (AssemblyName reference in AppResource.Assembly.GetReferencedAssemblies())
                        {
                            Assembly.Load(reference);
                        }
                        type = FindType(name);
                    }
                }
                else
                {
                    Assembly own = typeof(View).Assembly;
                    type = own.GetType("Android.Widget." + name) ?? own.GetType("Android.Views." + name) ?? own.GetType("Android.Webkit." + name);
                }
                if (type == null || !typeof(View).IsAssignableFrom(type))
                {
                    throw new InvalidOperationException("No view class " + name + " for a layout element.");
                }
                types[name] = type;
                return type;
            }
        }

        private static Type FindType(string fullName)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName)).FirstOrDefault(t => t != null);
        }
    }

    [Flags]
    public enum GravityFlags
    {
        Center = 17,
        Top = 48
    }

    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }

    public class Display : Java.Lang.Object
    {
        public SurfaceOrientation Rotation { get; set; }
    }

    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    internal sealed class WindowManager : Java.Lang.Object, IWindowManager
    {
        public static readonly WindowManager Instance = new WindowManager();

        public Display DefaultDisplay { get; } = new Display();
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    [Flags]
    public enum WindowManagerFlags
    {
        TranslucentStatus = 67108864,
        DrawsSystemBarBackgrounds = int.MinValue
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams()
            : base(MatchParent, MatchParent)
        {
        }

        public int Y { get; set; }
    }

    public class Window : Java.Lang.Object
    {
        public bool AllowEnterTransitionOverlap { get; set; }
        public bool AllowReturnTransitionOverlap { get; set; }
        public WindowManagerLayoutParams Attributes { get; } = new WindowManagerLayoutParams();
        public Android.Transitions.Transition EnterTransition { get; set; }
        public Android.Transitions.Transition ExitTransition { get; set; }

        /// <summary>
        /// AddFlags, ClearFlags, SetGravity and SetStatusBarColor do nothing here, while Android
        /// applies them to the window. Only SetLayout keeps its values.
        /// </summary>
        public void AddFlags(WindowManagerFlags flags)
        {
        }

        public void ClearFlags(WindowManagerFlags flags)
        {
        }

        public void SetGravity(GravityFlags gravity)
        {
        }

        public void SetLayout(int width, int height)
        {
            Attributes.Width = width;
            Attributes.Height = height;
        }

        public void SetStatusBarColor(Color color)
        {
        }
    }
}

namespace Android.Views.Animations
{
    public class Animation : Java.Lang.Object
    {
        public event EventHandler<AnimationEndEventArgs> AnimationEnd;

        public long Duration { get; set; }
        public int RepeatCount { get; set; }

        internal void Start()
        {
            MainLooper.Post(() => AnimationEnd?.Invoke(this, new AnimationEndEventArgs(this)), 0);
        }

        public class AnimationEndEventArgs : EventArgs
        {
            public AnimationEndEventArgs(Animation animation)
            {
                Animation = animation;
            }

            public Animation Animation { get; }
        }
    }

    public class AlphaAnimation : Animation
    {
        /// <summary>
        /// The alpha values are ignored in this stub, and TranslateAnimation likewise ignores its
        /// deltas.
        /// </summary>
        public AlphaAnimation(float fromAlpha, float toAlpha)
        {
        }
    }

    public class TranslateAnimation : Animation
    {
        public TranslateAnimation(float fromXDelta, float toXDelta, float fromYDelta, float toYDelta)
        {
        }
    }

    public static class AnimationUtils
    {
        public static Animation LoadAnimation(Context context, int id)
        {
            // The id is ignored and a plain Animation comes back. Android instead loads the
            // animation resource and throws Resources.NotFoundException for an unknown id.
            return new Animation();
        }

        public static Animation MakeInChildBottomAnimation(Context context)
        {
            return new TranslateAnimation(0, 0, 0, 0);
        }
    }
}
