// Stands in for Mono.Android's Android.Widget namespace: text views, buttons, layouts, adapter views, toasts.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Android.Widget
{
    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public class Toast : Java.Lang.Object
    {
        private readonly Context context;
        private readonly string text;

        private Toast(Context context, string text)
        {
            this.context = context;
            this.text = text;
        }

        /// <summary>
        /// The duration is ignored in this stub, unlike Android, where it sets how long the toast
        /// stays on screen.
        /// </summary>
        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            return new Toast(context, text);
        }

        /// <summary>
        /// Android draws the toast over the app; this stub only records the text with Device, and
        /// skips it when the context is gone.
        /// </summary>
        public void Show()
        {
            if (!Device.IsGone(context))
            {
                Device.AddToast(text);
            }
        }
    }

    public class RemoteViews : Java.Lang.Object
    {
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context)
            : base(context)
        {
        }
    }

    public class TextView : View
    {
        public TextView(Context context)
            : base(context)
        {
        }

        public virtual string Text { get; set; } = "";
        public Color TextColor { get; private set; }
        public float TextSize { get; set; }

        public void SetText(string text, BufferType type)
        {
            Text = text;
        }

        public void SetTextColor(Color color)
        {
            TextColor = color;
        }

        public enum BufferType
        {
            Normal = 0
        }
    }

    public class Button : TextView
    {
        public Button(Context context)
            : base(context)
        {
        }

        internal override bool Clickable
        {
            get { return true; }
        }
    }

    public class CompoundButton : Button
    {
        private bool isChecked;

        public CompoundButton(Context context)
            : base(context)
        {
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public virtual bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value)
                {
                    return;
                }
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs());
            }
        }

        public virtual void Toggle()
        {
            Checked = !Checked;
        }

        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }

        /// <summary>
        /// This stub carries no IsChecked, unlike Mono.Android's args, so handlers must read
        /// Checked from the sender.
        /// </summary>
        public class CheckedChangeEventArgs : EventArgs
        {
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context)
            : base(context)
        {
        }
    }

    public class RadioButton : CompoundButton
    {
        public RadioButton(Context context)
            : base(context)
        {
        }

        public override bool Checked
        {
            get { return base.Checked; }
            set
            {
                base.Checked = value;
                if (value && Parent is RadioGroup group)
                {
                    for (int i = 0; i < group.ChildCount; i++)
                    {
                        if (group.GetChildAt(i) is RadioButton other && other != this)
                        {
                            other.Checked = false;
                        }
                    }
                }
            }
        }

        public override void Toggle()
        {
            if (!Checked)
            {
                Checked = true;
            }
        }
    }

    public class ToggleButton : CompoundButton
    {
        public ToggleButton(Context context)
            : base(context)
        {
        }
    }

    public class EditText : TextView
    {
        public EditText(Context context)
            : base(context)
        {
        }
    }

    public class AutoCompleteTextView : EditText
    {
        public AutoCompleteTextView(Context context)
            : base(context)
        {
        }

        public IListAdapter Adapter { get; set; }
        public int Threshold { get; set; } = 2;

        public event EventHandler<AdapterView.ItemClickEventArgs> ItemClick;

        /// <summary>A finger on suggestion <paramref name="position"/>: the field takes its text, then ItemClick.</summary>
        public void TapSuggestion(int position)
        {
            string chosen = Suggestions()[position];
            MainLooper.Run(() =>
            {
                Text = chosen;
                ItemClick?.Invoke(this, new AdapterView.ItemClickEventArgs(null, this, position, position));
            });
        }

        /// <summary>The drop-down as shown: the adapter's rows that start with the typed text, once Threshold characters are typed (host-readable).</summary>
        public IReadOnlyList<string> Suggestions()
        {
            List<string> shown = new List<string>();
            string typed = Text ?? "";
            if (Adapter != null && typed.Length >= Threshold)
            {
                MainLooper.Run(() =>
                {
                    for (int i = 0; i < Adapter.Count; i++)
                    {
                        string row = (Adapter.GetView(i, null, null) as TextView)?.Text ?? "";
                        if (row.StartsWith(typed, StringComparison.CurrentCultureIgnoreCase))
                        {
                            shown.Add(row);
                        }
                    }
                });
            }
            return shown;
        }
    }

    public class ImageView : View
    {
        public ImageView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This stub has an empty body and shows nothing, unlike Android, which sets the view's
        /// drawable from the resource.
        /// </summary>
        public void SetImageResource(int resId)
        {
        }
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context)
            : base(context)
        {
        }

        internal override bool Clickable
        {
            get { return true; }
        }
    }

    public class LinearLayout : ViewGroup
    {
        public LinearLayout(Context context)
            : base(context)
        {
        }

        public Orientation Orientation { get; set; }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }

    public class RadioGroup : LinearLayout
    {
        public RadioGroup(Context context)
            : base(context)
        {
        }
    }

    public class RelativeLayout : ViewGroup
    {
        public RelativeLayout(Context context)
            : base(context)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }
        }
    }

    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context)
            : base(context)
        {
        }

        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height)
                : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }
    }

    public class DatePicker : FrameLayout
    {
        public DatePicker(Context context)
            : base(context)
        {
        }

        public int Year { get; private set; }
        public int Month { get; private set; }
        public int DayOfMonth { get; private set; }

        /// <summary>Months count from 0; values past the end roll over, as the platform's calendar does.</summary>
        public void UpdateDate(int year, int month, int dayOfMonth)
        {
            DateTime date = new DateTime(year, 1, 1).AddMonths(month).AddDays(dayOfMonth - 1);
            Year = date.Year;
            Month = date.Month - 1;
            DayOfMonth = date.Day;
        }
    }

    public interface IAdapter
    {
        int Count { get; }
        Java.Lang.Object GetItem(int position);
        long GetItemId(int position);
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter
    {
    }

    public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
    {
        public abstract int Count { get; }
        public abstract Java.Lang.Object GetItem(int position);
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);

        /// <summary>
        /// This stub has an empty body, unlike Android, where registered observers are told and
        /// list views redraw.
        /// </summary>
        public void NotifyDataSetChanged()
        {
        }
    }

    public class ArrayAdapter<T> : BaseAdapter
    {
        private readonly Context context;
        private readonly int resource;
        private readonly List<T> objects;

        public ArrayAdapter(Context context, int textViewResourceId, T[] objects)
        {
            this.context = context;
            resource = textViewResourceId;
            this.objects = objects.ToList();
        }

        public override int Count
        {
            get { return objects.Count; }
        }

        /// <summary>
        /// This stub always gives null, unlike Mono.Android, which returns the item at that
        /// position.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return null;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = convertView ?? new LayoutInflater(context).Inflate(resource, parent, false);
            if (view is TextView text)
            {
                text.Text = objects[position]?.ToString();
            }
            return view;
        }
    }

    public class AdapterView : ViewGroup
    {
        private protected readonly List<View> rows = new List<View>();

        public AdapterView(Context context)
            : base(context)
        {
        }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public View EmptyView { get; set; }
        public int SelectedPosition { get; private set; }

        /// <summary>
        /// Every row counts as visible in this stub, unlike Android, which gives the last row
        /// actually on screen.
        /// </summary>
        public int LastVisiblePosition
        {
            get { return RawAdapter == null ? -1 : RawAdapter.Count - 1; }
        }

        internal virtual IAdapter RawAdapter
        {
            get { return null; }
        }

        public void SetSelection(int position)
        {
            SelectedPosition = position;
        }

        /// <summary>The rows as shown: the adapter's GetView for each position, given the row view shown there before (host-readable).</summary>
        public IReadOnlyList<View> RowViews()
        {
            IAdapter adapter = RawAdapter;
            if (adapter == null)
            {
                rows.Clear();
                return rows.ToList();
            }
            MainLooper.Run(() =>
            {
                int count = adapter.Count;
                for (int i = 0; i < count; i++)
                {
                    View row = adapter.GetView(i, i < rows.Count ? rows[i] : null, this);
                    row.Parent = this;
                    if (i < rows.Count)
                    {
                        rows[i] = row;
                    }
                    else
                    {
                        rows.Add(row);
                    }
                }
                rows.RemoveRange(count, rows.Count - count);
            });
            return rows.ToList();
        }

        /// <summary>A finger on row <paramref name="position"/>: ItemClick if handled, else a tap on the row's first clickable view.</summary>
        public void TapItem(int position)
        {
            IReadOnlyList<View> rows = RowViews();
            if (position < 0 || position >= rows.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(position));
            }
            View row = rows[position];
            if (ItemClick != null)
            {
                MainLooper.Run(() => ItemClick(this, new ItemClickEventArgs(this, row, position, RawAdapter.GetItemId(position))));
                return;
            }
            View target = FirstTouchable(row) ?? row;
            target.Tap();
        }

        private static View FirstTouchable(View view)
        {
            if (view.Clickable || view.HasTouch)
            {
                return view;
            }
            if (view is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    View found = FirstTouchable(group.GetChildAt(i));
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(AdapterView parent, View view, int position, long id)
            {
                Parent = parent;
                View = view;
                Position = position;
                Id = id;
            }

            public AdapterView Parent { get; }
            public View View { get; }
            public int Position { get; }
            public long Id { get; }
        }
    }

    public class AdapterView<T> : AdapterView where T : class, IAdapter
    {
        public AdapterView(Context context)
            : base(context)
        {
        }

        private T adapter;

        public T Adapter
        {
            get { return adapter; }
            set
            {
                adapter = value;
                rows.Clear();
            }
        }

        internal override IAdapter RawAdapter
        {
            get { return Adapter; }
        }
    }

    public class AbsListView : AdapterView<IListAdapter>
    {
        public AbsListView(Context context)
            : base(context)
        {
        }

        /// <summary>
        /// This stub only moves the selection, unlike Android, which scrolls the list without
        /// selecting.
        /// </summary>
        public void SmoothScrollToPosition(int position)
        {
            SetSelection(position);
        }
    }

    public class ListView : AbsListView
    {
        public ListView(Context context)
            : base(context)
        {
        }
    }

    public class GridView : AbsListView
    {
        public GridView(Context context)
            : base(context)
        {
        }
    }
}
