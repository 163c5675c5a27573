// The start: plays the phone for the app. It launches the app's MainLauncher activity on the stand-in host,
// prints the screen as text and reads commands (see README.md).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using Com.Syncfusion.Charts;
using Syncfusion.SfDataGrid;

namespace Phone
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int storage = Array.IndexOf(args, "--storage");
            Device.StorageDir = storage >= 0 && storage + 1 < args.Length
                ? Path.GetFullPath(args[storage + 1])
                : Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "DalriNoPhone");
            Type launcher = typeof(DalriNo.MainActivity).Assembly.GetTypes().First(t =>
                t.GetCustomAttributes(typeof(ActivityAttribute), false).Cast<ActivityAttribute>().Any(a => a.MainLauncher));
            Device.Launch(launcher);
            Console.WriteLine(Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0)
                {
                    continue;
                }
                if (words[0] == "quit")
                {
                    break;
                }
                try
                {
                    Run(words, line.Trim());
                    Device.Pump();
                }
                catch (Exception e)
                {
                    Console.WriteLine("! " + e.Message);
                }
                Console.WriteLine(Screen());
            }
        }

        private static void Run(string[] words, string line)
        {
            switch (words[0])
            {
                case "tap":
                    int[] numbers = words.Skip(2).Reverse().TakeWhile(w => int.TryParse(w, out _)).Take(2).Reverse().Select(int.Parse).ToArray();
                    string name = string.Join(" ", words, 1, words.Length - 1 - numbers.Length);
                    int n = numbers.Length > 0 ? numbers[0] : 0;
                    List<View> found = Find(name);
                    View view = numbers.Length == 0 || found[0] is AdapterView || found[0] is AutoCompleteTextView || found[0] is SfChart ? found[0]
                        : n < found.Count ? found[n] : throw new ArgumentException("no view " + name + " " + n + ": " + found.Count + " found");
                    if (view is SfChart chart && numbers.Length > 0)
                    {
                        ChartSeries series = chart.Series[numbers.Length > 1 ? numbers[1] : 0];
                        Device.Post(() => chart.ShowTooltip(series, n));
                    }
                    else if (view is AdapterView list && numbers.Length > 0)
                    {
                        list.TapItem(n);
                    }
                    else if (view is AutoCompleteTextView input && numbers.Length > 0)
                    {
                        input.TapSuggestion(n);
                    }
                    else
                    {
                        view.Tap();
                    }
                    break;
                case "pull":
                    SfDataGrid grid = (SfDataGrid)Find(words[1])[0];
                    Device.Post(() => grid.Pull());
                    break;
                case "type":
                    View target = Find(words[1])[0];
                    string text = words.Length > 2 ? line.Substring(line.IndexOf(words[1]) + words[1].Length).Trim() : "";
                    if (target is DatePicker picker)
                    {
                        DateTime date = DateTime.Parse(text, CultureInfo.InvariantCulture);
                        Device.Post(() => picker.UpdateDate(date.Year, date.Month - 1, date.Day));
                    }
                    else
                    {
                        Device.Post(() => ((TextView)target).Text = text);
                    }
                    break;
                case "button":
                    string label = line.Substring(7).Trim();
                    Dialog dialog = Device.Dialogs.Last(d => d.ButtonTexts.Contains(label));
                    Device.Post(() => dialog.PressButton(label));
                    break;
                case "back":
                    Device.Back();
                    break;
                case "wait":
                    DateTime end = DateTime.Now.AddSeconds(double.Parse(words[1], CultureInfo.InvariantCulture));
                    Device.Pump(() => DateTime.Now >= end, 300, int.MaxValue);
                    break;
                case "start":
                    Type type = typeof(DalriNo.MainActivity).Assembly.GetTypes().First(t => t.Name == words[1]);
                    Dictionary<string, string> extras = words.Skip(2).Select(w => w.Split('=', 2)).ToDictionary(p => p[0], p => p.Length > 1 ? p[1] : "");
                    Device.Launch(type, extras);
                    break;
                case "screen":
                    break;
                default:
                    throw new ArgumentException("unknown command " + words[0]);
            }
        }

        /// <summary>
        /// The views with that id name (open dialogs first, then the screen, rows of lists included);
        /// for a view without an id, its text or its type name.
        /// </summary>
        private static List<View> Find(string idName)
        {
            List<View> found = new List<View>();
            foreach (Func<View, bool> match in new Func<View, bool>[] { v => Device.IdName(v.Id) == idName, v => v is TextView t && t.Text == idName, v => v.GetType().Name == idName })
            {
                foreach (View root in found.Count == 0 ? Roots() : Enumerable.Empty<View>())
                {
                    Collect(root, match, found);
                }
            }
            if (found.Count == 0)
            {
                throw new ArgumentException("no view " + idName);
            }
            return found;
        }

        private static IEnumerable<View> Roots()
        {
            foreach (Dialog dialog in Device.Dialogs.Reverse())
            {
                if (dialog.ContentView != null)
                {
                    yield return dialog.ContentView;
                }
            }
            if (Device.Top?.ContentView != null)
            {
                yield return Device.Top.ContentView;
            }
        }

        private static void Collect(View view, Func<View, bool> match, List<View> found)
        {
            if (match(view))
            {
                found.Add(view);
            }
            if (view is AdapterView list)
            {
                foreach (View row in list.RowViews())
                {
                    Collect(row, match, found);
                }
            }
            else if (view is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    Collect(group.GetChildAt(i), match, found);
                }
            }
        }

        public static string Screen()
        {
            StringWriter o = new StringWriter();
            o.WriteLine("== " + (Device.Top == null ? "(no activity)" : Device.Top.GetType().Name));
            if (Device.Top?.ContentView != null)
            {
                Print(Device.Top.ContentView, "  ", o);
            }
            foreach (Dialog dialog in Device.Dialogs)
            {
                o.WriteLine("-- dialog \"" + dialog.Title + "\" \"" + dialog.Message + "\" buttons: " + string.Join(" | ", dialog.ButtonTexts));
                if (dialog.ContentView != null)
                {
                    Print(dialog.ContentView, "  ", o);
                }
            }
            foreach (string toast in Device.Toasts)
            {
                o.WriteLine("-- toast \"" + toast + "\"");
            }
            return o.ToString();
        }

        private static void Print(View view, string indent, TextWriter o)
        {
            string name = Device.IdName(view.Id);
            string text = view is TextView tv ? tv.Text : view is DatePicker dp ? dp.Year + "-" + (dp.Month + 1) + "-" + dp.DayOfMonth : null;
            if (name != null || !string.IsNullOrEmpty(text) || view is SfChart || view is SfDataGrid)
            {
                string marks = (view is CompoundButton cb && cb.Checked ? " checked" : "")
                    + (view.Enabled ? "" : " disabled")
                    + (view.Visibility == ViewStates.Visible ? "" : " hidden");
                o.WriteLine(indent + (name ?? "-") + " " + view.GetType().Name + (text == null ? "" : " \"" + text + "\"") + marks);
            }
            if (view.Visibility != ViewStates.Visible)
            {
                return;
            }
            if (view is WebView web)
            {
                o.WriteLine(indent + "  url " + web.Url);
            }
            else if (view is FFImageLoading.Views.ImageViewAsync image)
            {
                o.WriteLine(indent + "  image " + image.ImagePath);
            }
            else if (view is AutoCompleteTextView input && input.Suggestions().Count > 0)
            {
                o.WriteLine(indent + "  suggests " + string.Join(" | ", input.Suggestions()));
            }
            else if (view is SfChart chart)
            {
                o.WriteLine(indent + "  title \"" + chart.Title.Text + "\"");
                foreach (ChartSeries series in chart.Series)
                {
                    o.WriteLine(indent + "  series \"" + series.Label + "\": " + string.Join(", ", series.Points().Select(p => p.X + "=" + p.Y.ToString(CultureInfo.InvariantCulture))));
                }
                if (chart.Tooltip != null)
                {
                    o.WriteLine(indent + "  tooltip");
                    Print(chart.Tooltip, indent + "    ", o);
                }
            }
            else if (view is SfDataGrid grid)
            {
                o.WriteLine(indent + "  | " + string.Join(" | ", grid.Columns.Select(c => c.HeaderText)));
                foreach (string[] row in grid.Rows())
                {
                    o.WriteLine(indent + "  | " + string.Join(" | ", row));
                }
            }
            if (view is AdapterView list)
            {
                IReadOnlyList<View> rows = list.RowViews();
                if (list.SelectedPosition > 0)
                {
                    o.WriteLine(indent + "  scrolled to [" + list.SelectedPosition + "]");
                }
                for (int i = 0; i < rows.Count; i++)
                {
                    o.WriteLine(indent + "  [" + i + "]");
                    Print(rows[i], indent + "    ", o);
                }
            }
            else if (view is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    Print(group.GetChildAt(i), indent + "  ", o);
                }
            }
        }
    }
}
