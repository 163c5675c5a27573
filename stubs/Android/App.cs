// Stands in for Mono.Android's Android.App namespace: activities, dialogs, fragments.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public class Application : ContextWrapper
    {
        private static readonly Application instance = new Application();

        public static Context Context
        {
            get { return instance; }
        }
    }

    public class Activity : ContextThemeWrapper
    {
        private FragmentManager fragmentManager;
        private Window window;

        public Activity()
        {
            AppResource.Note(GetType().Assembly);
            Generation = Device.Generation;
        }

        internal int Generation { get; }

        public Intent Intent { get; set; }
        public ScreenOrientation RequestedOrientation { get; set; }
        public bool IsFinishing { get; private set; }
        internal bool Resumed { get; private set; }

        /// <summary>The root of the view tree set by SetContentView (host-readable).</summary>
        public View ContentView { get; private set; }

        public FragmentManager FragmentManager
        {
            get { return fragmentManager ?? (fragmentManager = new FragmentManager(this, null)); }
        }

        public LayoutInflater LayoutInflater
        {
            get { return new LayoutInflater(this); }
        }

        public Window Window
        {
            get { return window ?? (window = new Window()); }
        }

        public IWindowManager WindowManager
        {
            get { return Views.WindowManager.Instance; }
        }

        public void SetContentView(int layoutResID)
        {
            View view = LayoutInflater.Inflate(layoutResID, null);
            view.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            ContentView = view;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return ContentView?.FindViewById<T>(id);
        }

        public View FindViewById(int id)
        {
            return ContentView?.FindViewById(id);
        }

        public void RunOnUiThread(Action action)
        {
            // Here the action is dropped when Device.IsGone reports this activity; Android's
            // RunOnUiThread runs or posts the action without such a check.
            if (Device.IsGone(this))
            {
                return;
            }
            if (MainLooper.OnMain)
            {
                action();
            }
            else
            {
                MainLooper.Post(action, 0);
            }
        }

        public void Finish()
        {
            if (IsFinishing)
            {
                return;
            }
            IsFinishing = true;
            MainLooper.Post(() => Device.FinishNow(this), 0);
        }

        public virtual void OnBackPressed()
        {
            Finish();
        }

        /// <summary>
        /// Here the event goes straight to its Target view, whereas Android passes it down the
        /// window's view hierarchy from the root.
        /// </summary>
        public virtual bool DispatchTouchEvent(MotionEvent ev)
        {
            return ev.Target != null && ev.Target.DeliverTouch(ev);
        }

        public virtual void OnConfigurationChanged(Configuration newConfig)
        {
        }

        public virtual void OnWindowFocusChanged(bool hasFocus)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnDestroy()
        {
        }

        internal void PerformCreate()
        {
            // OnCreate always gets a null bundle here, so no saved state is ever restored, unlike
            // Android after the activity is recreated.
            OnCreate(null);
        }

        internal void PerformStartAndResume()
        {
            OnStart();
            PerformResume();
            if (!IsFinishing)
            {
                OnWindowFocusChanged(true);
            }
        }

        internal void PerformResume()
        {
            Resumed = true;
            OnResume();
        }

        internal void PerformPause()
        {
            Resumed = false;
            OnPause();
        }

        internal void PerformDestroy()
        {
            OnDestroy();
        }
    }

    public class ActivityOptions : Java.Lang.Object
    {
        private ActivityOptions()
        {
        }

        /// <summary>
        /// Shared elements are ignored and ToBundle returns an empty Bundle here, while Android
        /// records the transition in the options.
        /// </summary>
        public static ActivityOptions MakeSceneTransitionAnimation(Activity activity, params Android.Util.Pair[] sharedElements)
        {
            return new ActivityOptions();
        }

        public Bundle ToBundle()
        {
            return new Bundle();
        }
    }

    public class Dialog : Java.Lang.Object
    {
        private Window window;
        internal readonly List<DialogButton> Buttons = new List<DialogButton>();
        internal DialogFragment Fragment;

        public Dialog(Context context)
        {
            Context = context;
        }

        /// <summary>
        /// The theme id is ignored in this stub; Android styles the dialog with it.
        /// </summary>
        public Dialog(Context context, int themeResId)
            : this(context)
        {
        }

        public Context Context { get; }
        public bool IsShowing { get; private set; }

        /// <summary>Whether Back cancels the dialog (host-readable).</summary>
        public bool Cancelable { get; private set; } = true;

        /// <summary>The title set on the dialog (host-readable).</summary>
        public string Title { get; protected set; }

        /// <summary>The message text (host-readable).</summary>
        public string Message { get; protected set; }

        /// <summary>The dialog's own view tree (host-readable).</summary>
        public View ContentView { get; protected internal set; }

        /// <summary>The button texts, positive first (host-readable).</summary>
        public IReadOnlyList<string> ButtonTexts
        {
            get { return Buttons.OrderBy(b => b.Which == (int)DialogButtonType.Positive ? 0 : 1).Select(b => b.Text).ToList(); }
        }

        public Window Window
        {
            get { return window ?? (window = new Window()); }
        }

        public void Show()
        {
            if (!IsShowing && !Device.IsGone(Context))
            {
                IsShowing = true;
                Device.OpenDialogs.Add(this);
            }
        }

        public void Hide()
        {
            IsShowing = false;
            Device.OpenDialogs.Remove(this);
        }

        public void Dismiss()
        {
            Hide();
            if (Fragment != null)
            {
                DialogFragment fragment = Fragment;
                Fragment = null;
                fragment.Dismiss();
            }
        }

        public void Cancel()
        {
            Dismiss();
        }

        /// <summary>
        /// Always reports success and records nothing here; Android applies the feature to the
        /// dialog's window.
        /// </summary>
        public bool RequestWindowFeature(int featureId)
        {
            return true;
        }

        public void SetCancelable(bool flag)
        {
            Cancelable = flag;
        }

        /// <summary>
        /// Empty here, so the flag is not kept, unlike Android, which stores whether a touch
        /// outside the dialog cancels it.
        /// </summary>
        public void SetCanceledOnTouchOutside(bool cancel)
        {
        }

        public void SetTitle(string title)
        {
            Title = title;
        }

        /// <summary>Presses the button with that text as a finger would: its Click handlers if the code set any on GetButton's view, else the builder's handler and then a dismiss.</summary>
        public void PressButton(string text)
        {
            DialogButton button = Buttons.FirstOrDefault(b => b.Text == text);
            if (button == null)
            {
                throw new InvalidOperationException("The dialog has no button \"" + text + "\".");
            }
            if (button.View != null && button.View.HasClick)
            {
                button.View.Tap();
                return;
            }
            if (button.View != null && !button.View.Enabled)
            {
                return;
            }
            MainLooper.Run(() =>
            {
                button.Handler?.Invoke(this, new DialogClickEventArgs(button.Which));
                Dismiss();
            });
        }

        internal void SetButton(int which, string text, Action<object, DialogClickEventArgs> handler)
        {
            Buttons.RemoveAll(b => b.Which == which);
            Buttons.Add(new DialogButton { Which = which, Text = text, Handler = handler });
        }

        internal sealed class DialogButton
        {
            public int Which;
            public string Text;
            public Action<object, DialogClickEventArgs> Handler;
            public Button View;
        }
    }

    public class AlertDialog : Dialog
    {
        protected AlertDialog(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This stub makes the button view on first request, even before Show or Create, whereas
        /// Android gives null until the dialog's buttons exist.
        /// </summary>
        public Button GetButton(int whichButton)
        {
            DialogButton button = Buttons.FirstOrDefault(b => b.Which == whichButton);
            if (button == null)
            {
                return null;
            }
            if (button.View == null)
            {
                button.View = new Button(Context);
                button.View.Text = button.Text;
            }
            return button.View;
        }

        public void SetButton(string text, EventHandler<DialogClickEventArgs> handler)
        {
            SetButton((int)DialogButtonType.Positive, text, handler == null ? null : (s, e) => handler(s, e));
        }

        /// <summary>
        /// Empty here, so the icon id is dropped, whereas Android shows the icon beside the title.
        /// </summary>
        public void SetIcon(int iconId)
        {
        }

        public void SetMessage(string message)
        {
            Message = message;
        }

        public void SetView(View view)
        {
            ContentView = view;
        }

        public class Builder : Java.Lang.Object
        {
            private readonly Context context;
            private string title;
            private string message;
            private readonly List<(int Which, string Text, Action<object, DialogClickEventArgs> Handler)> buttons = new List<(int, string, Action<object, DialogClickEventArgs>)>();

            public Builder(Context context)
            {
                this.context = context;
            }

            public Builder SetTitle(string title)
            {
                this.title = title;
                return this;
            }

            public Builder SetMessage(string message)
            {
                this.message = message;
                return this;
            }

            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(DialogButtonType.Positive, text, handler == null ? null : (s, e) => handler(s, e));
            }

            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                return AddButton(DialogButtonType.Negative, text, handler == null ? null : (s, e) => handler(s, e));
            }

            internal Builder AddButton(DialogButtonType which, string text, Action<object, DialogClickEventArgs> handler)
            {
                buttons.RemoveAll(b => b.Which == (int)which);
                buttons.Add(((int)which, text, handler));
                return this;
            }

            public AlertDialog Create()
            {
                AlertDialog dialog = new AlertDialog(context);
                dialog.Title = title;
                dialog.Message = message;
                foreach (var button in buttons)
                {
                    dialog.SetButton(button.Which, button.Text, button.Handler);
                }
                return dialog;
            }

            public AlertDialog Show()
            {
                AlertDialog dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }

    public static class AlertDialogBuilderExtensions
    {
        public static AlertDialog.Builder SetPositiveButton(this AlertDialog.Builder builder, string text, Action<AlertDialog.Builder, DialogClickEventArgs> handler)
        {
            return builder.AddButton(DialogButtonType.Positive, text, (s, e) => handler(builder, e));
        }

        public static AlertDialog.Builder SetNegativeButton(this AlertDialog.Builder builder, string text, Action<AlertDialog.Builder, DialogClickEventArgs> handler)
        {
            return builder.AddButton(DialogButtonType.Negative, text, (s, e) => handler(builder, e));
        }
    }

    public enum ProgressDialogStyle
    {
        Spinner = 0
    }

    public class ProgressDialog : AlertDialog
    {
        public ProgressDialog(Context context)
            : base(context)
        {
        }

        public ProgressDialog(Context context, int theme)
            : base(context)
        {
        }

        public bool Indeterminate { get; set; }

        /// <summary>
        /// SetProgressStyle is empty and the two-argument constructor drops its theme here; Android
        /// uses both to style the dialog.
        /// </summary>
        public void SetProgressStyle(ProgressDialogStyle style)
        {
        }

        public static ProgressDialog Show(Context context, string title, string message)
        {
            ProgressDialog dialog = new ProgressDialog(context);
            dialog.SetTitle(title);
            dialog.SetMessage(message);
            dialog.SetCancelable(false);
            dialog.Show();
            return dialog;
        }
    }

    public class DatePickerDialog : AlertDialog
    {
        public DatePickerDialog(Context context, IOnDateSetListener listener, int year, int monthOfYear, int dayOfMonth)
            : base(context)
        {
            DatePicker = new DatePicker(context);
            DatePicker.UpdateDate(year, monthOfYear, dayOfMonth);
            ContentView = DatePicker;
            // The button labels are fixed English text here, whereas Android's date picker dialog
            // uses the device's localized labels.
            SetButton((int)DialogButtonType.Positive, "OK", (s, e) => listener?.OnDateSet(DatePicker, DatePicker.Year, DatePicker.Month, DatePicker.DayOfMonth));
            SetButton((int)DialogButtonType.Negative, "Cancel", null);
        }

        public DatePicker DatePicker { get; }

        public interface IOnDateSetListener
        {
            void OnDateSet(DatePicker view, int year, int month, int dayOfMonth);
        }
    }

    public class Fragment : Java.Lang.Object
    {
        private FragmentManager childFragmentManager;

        public Activity Activity { get; internal set; }
        public Bundle Arguments { get; set; }
        public Fragment ParentFragment { get; internal set; }
        public string Tag { get; internal set; }
        public View View { get; internal set; }
        internal FragmentManager Manager;
        internal int ContainerId;

        public FragmentManager ChildFragmentManager
        {
            get { return childFragmentManager ?? (childFragmentManager = new FragmentManager(Activity, this)); }
        }

        public Resources Resources
        {
            get { return Activity.Resources; }
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        public virtual void OnResume()
        {
        }

        public virtual void OnDestroy()
        {
        }

        /// <summary>
        /// This stub runs only OnCreateView and OnResume, with a null saved state; Android also
        /// calls the fragment's create, activity-created and start callbacks before resuming it.
        /// </summary>
        internal virtual void Start(ViewGroup container)
        {
            View = OnCreateView(Activity.LayoutInflater, container, null);
            if (View != null && container != null)
            {
                container.AddView(View);
            }
            OnResume();
        }

        internal virtual void Destroy()
        {
            if (childFragmentManager != null)
            {
                foreach (Fragment child in childFragmentManager.Fragments.ToList())
                {
                    childFragmentManager.RemoveNow(child);
                }
            }
            if (View != null && View.Parent is ViewGroup parent)
            {
                parent.RemoveView(View);
            }
            OnDestroy();
        }
    }

    public class DialogFragment : Fragment
    {
        public Dialog Dialog { get; private set; }

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            return new Dialog(Activity);
        }

        public int Show(FragmentTransaction transaction, string tag)
        {
            transaction.Add(this, tag);
            return transaction.Commit();
        }

        public void Dismiss()
        {
            if (Manager != null)
            {
                Manager.RemoveNow(this);
            }
            else if (Dialog != null)
            {
                Dialog.Fragment = null;
                Dialog.Dismiss();
            }
        }

        internal override void Start(ViewGroup container)
        {
            Dialog = OnCreateDialog(null);
            Dialog.Fragment = this;
            View = OnCreateView(Activity.LayoutInflater, null, null);
            if (View != null)
            {
                Dialog.ContentView = View;
            }
            Dialog.Show();
            OnResume();
        }

        internal override void Destroy()
        {
            if (Dialog != null)
            {
                Dialog.Fragment = null;
                Dialog.Dismiss();
            }
            base.Destroy();
        }
    }

    public class FragmentManager : Java.Lang.Object
    {
        private readonly Activity activity;
        private readonly Fragment parent;
        internal readonly List<Fragment> Fragments = new List<Fragment>();

        internal FragmentManager(Activity activity, Fragment parent)
        {
            this.activity = activity;
            this.parent = parent;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(this);
        }

        public Fragment FindFragmentByTag(string tag)
        {
            return Fragments.LastOrDefault(f => f.Tag == tag);
        }

        internal void AddNow(Fragment fragment, int containerId, string tag)
        {
            fragment.Manager = this;
            fragment.Activity = activity;
            fragment.ParentFragment = parent;
            fragment.Tag = tag;
            fragment.ContainerId = containerId;
            Fragments.Add(fragment);
            ViewGroup container = null;
            if (containerId != 0)
            {
                View root = parent != null ? parent.View : activity.ContentView;
                container = root?.FindViewById(containerId) as ViewGroup;
                if (container == null)
                {
                    throw new InvalidOperationException("No view found for fragment container id " + containerId + ".");
                }
            }
            fragment.Start(container);
        }

        internal void ReplaceNow(Fragment fragment, int containerId, string tag)
        {
            foreach (Fragment old in Fragments.Where(f => f.ContainerId == containerId).ToList())
            {
                RemoveNow(old);
            }
            AddNow(fragment, containerId, tag);
        }

        internal void RemoveNow(Fragment fragment)
        {
            if (Fragments.Remove(fragment))
            {
                fragment.Destroy();
            }
            fragment.Manager = null;
        }
    }

    public class FragmentTransaction : Java.Lang.Object
    {
        private readonly FragmentManager manager;
        private readonly List<Action> operations = new List<Action>();

        internal FragmentTransaction(FragmentManager manager)
        {
            this.manager = manager;
        }

        internal FragmentTransaction Add(Fragment fragment, string tag)
        {
            operations.Add(() => manager.AddNow(fragment, 0, tag));
            return this;
        }

        public FragmentTransaction Remove(Fragment fragment)
        {
            operations.Add(() => manager.RemoveNow(fragment));
            return this;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            return Replace(containerViewId, fragment, null);
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment, string tag)
        {
            operations.Add(() => manager.ReplaceNow(fragment, containerViewId, tag));
            return this;
        }

        /// <summary>
        /// Animations are dropped here; Android plays them as fragments enter or leave.
        /// </summary>
        public FragmentTransaction SetCustomAnimations(int enter, int exit, int popEnter, int popExit)
        {
            return this;
        }

        public int Commit()
        {
            List<Action> pending = operations.ToList();
            MainLooper.Post(() => pending.ForEach(operation => operation()), 0);
            // Always 0 here, where Android returns the back stack entry id, or a negative number
            // when the transaction was not added to the back stack.
            return 0;
        }
    }
}
