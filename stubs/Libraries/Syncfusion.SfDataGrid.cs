// Stands in for Syncfusion.SfDataGrid.Android (with Syncfusion.Data, Syncfusion.Linq and the numeric text box's resources): the grid view, kept as state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Windows.Input;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace Syncfusion.SfDataGrid
{
    public enum SelectionMode
    {
        None
    }

    public class DataGridStyle
    {
        public Color AlternatingRowColor { get; set; }

        public Color BorderColor { get; set; }

        public Color CellBackground { get; set; }

        public Color CellForeground { get; set; }

        public Color HeaderBackground { get; set; }

        public Color HeaderForeground { get; set; }
    }

    public class GridColumn
    {
        public string MappingName { get; set; }

        public string HeaderText { get; set; }

        public float CellTextSize { get; set; }

        public GravityFlags TextAlignment { get; set; }

        public double Width { get; set; }
    }

    public class AutoGeneratingColumnArgs : EventArgs
    {
        public AutoGeneratingColumnArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; }
    }

    public class SfDataGrid : ViewGroup
    {
        private object itemsSource;

        private readonly List<GridColumn> columns = new List<GridColumn>();

        public SfDataGrid(Context context)
            : base(context)
        {
        }

        public event EventHandler<AutoGeneratingColumnArgs> AutoGeneratingColumn;

        public bool AllowPullToRefresh { get; set; }

        public bool AllowSorting { get; set; }

        public bool AllowTriStateSorting { get; set; }

        public int FrozenColumnsCount { get; set; }

        public DataGridStyle GridStyle { get; } = new DataGridStyle();

        public bool IsBusy { get; set; }

        public ICommand PullToRefreshCommand { get; set; }

        public double RowHeight { get; set; }

        public SelectionMode SelectionMode { get; set; }

        /// <summary>
        /// Setting the source makes one column per public property of its item type, raising
        /// AutoGeneratingColumn for each before it is kept.
        /// </summary>
        public object ItemsSource
        {
            get { return itemsSource; }
            set
            {
                // In this stub, each new source throws away the earlier columns and always
                // generates fresh ones, and there is no way to turn generation off. Columns is
                // read-only, so code cannot add columns of its own, unlike the library grid, whose
                // Columns collection accepts columns added from code.
                itemsSource = value;
                columns.Clear();
                Type itemType = ItemType(value);
                if (itemType == null)
                {
                    return;
                }
                foreach (PropertyInfo property in itemType.GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (property.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    GridColumn column = new GridColumn { MappingName = property.Name, HeaderText = property.Name };
                    AutoGeneratingColumn?.Invoke(this, new AutoGeneratingColumnArgs(column));
                    columns.Add(column);
                }
            }
        }

        public IReadOnlyList<GridColumn> Columns
        {
            get { return columns; }
        }

        /// <summary>
        /// The pull-down gesture, as a finger pulling the grid would: runs PullToRefreshCommand where AllowPullToRefresh is set.
        /// </summary>
        public void Pull()
        {
            if (AllowPullToRefresh && PullToRefreshCommand != null && PullToRefreshCommand.CanExecute(null))
            {
                PullToRefreshCommand.Execute(null);
            }
        }

        /// <summary>
        /// The cell text of each item in the source, one entry per column in Columns order.
        /// </summary>
        public IList<string[]> Rows()
        {
            List<string[]> rows = new List<string[]>();
            IEnumerable items = itemsSource as IEnumerable;
            if (items == null)
            {
                return rows;
            }
            foreach (object item in items)
            {
                string[] cells = new string[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                {
                    PropertyInfo property = item == null ? null : item.GetType().GetProperty(columns[i].MappingName);
                    object value = property == null ? null : property.GetValue(item);
                    cells[i] = value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
                }
                rows.Add(cells);
            }
            return rows;
        }

        private static Type ItemType(object source)
        {
            if (source == null || source is string)
            {
                return null;
            }
            foreach (Type type in source.GetType().GetInterfaces())
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }
            IEnumerable items = source as IEnumerable;
            if (items != null)
            {
                foreach (object item in items)
                {
                    if (item != null)
                    {
                        return item.GetType();
                    }
                }
            }
            return null;
        }
    }
}

namespace Syncfusion.SfDataGrid.Android
{
    /// <summary>
    /// Every id field in these resource classes stays 0 in this stub, whereas the library's
    /// generated resource classes hold the resource ids assigned to the app.
    /// </summary>
    public class Resource
    {
        public class Drawable
        {
            public static int Ascending;
            public static int Descending;
            public static int DragDown;
            public static int DragUp;
            public static int error2;
            public static int FirstPageIcon;
            public static int GroupCollapse;
            public static int GroupExpander;
            public static int LastPageIcon;
            public static int NextPageIcon;
            public static int PrevPageIcon;
            public static int Sort;
            public static int SortDescending;
        }

        public class Layout
        {
            public static int ScrollViewer;
        }

        public class String
        {
            public static int library_name;
        }
    }
}

namespace Syncfusion.Data
{
    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }
}

namespace Syncfusion.Linq
{
    internal static class Placeholder
    {
    }
}

namespace Com.Syncfusion.Numerictextbox
{
    public class Resource
    {
        public class String
        {
            public static int library_name;
        }
    }
}
