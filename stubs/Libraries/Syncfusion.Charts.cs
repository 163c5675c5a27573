// Stands in for Syncfusion.SfChart.Android (namespace Com.Syncfusion.Charts): the chart view, its series, axes and behaviours, kept as state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Com.Syncfusion.Charts
{
    public class SfChart : FrameLayout
    {
        public SfChart(Context context)
            : base(context)
        {
            Title = new ChartTitle(context);
            Legend = new ChartLegend();
            Series = new ChartSeriesCollection();
            Behaviors = new ChartBehaviorCollection(this);
        }

        public event EventHandler<ScrollEventArgs> Scroll;

        public event EventHandler<TooltipCreatedEventArgs> TooltipCreated;

        public ChartTitle Title { get; }

        public ChartLegend Legend { get; }

        public ChartSeriesCollection Series { get; }

        public ChartBehaviorCollection Behaviors { get; }

        public ChartAxis PrimaryAxis { get; set; }

        public RangeAxisBase SecondaryAxis { get; set; }

        public RectF SeriesClipRect
        {
            // This stub treats the whole view as the plot area, whereas the library's
            // SeriesClipRect leaves out the room taken by axes, axis labels, the title and the
            // legend.
            get { return new RectF(0, 0, Width, Height); }
        }

        /// <summary>
        /// Position of a value along a vertical numerical axis inside SeriesClipRect; 0 for any other axis.
        /// </summary>
        public float ValueToPoint(ChartAxis axis, double value)
        {
            NumericalAxis numerical = axis as NumericalAxis;
            if (numerical == null || numerical.Maximum <= numerical.Minimum)
            {
                return 0f;
            }
            // The stub maps the value over the full view height, using only the axis's Minimum and
            // Maximum and ignoring any zoom. For example, Minimum 0, Maximum 100, Height 400 and
            // value 25 give a share of 0.25 and a position of 400 - 0.25 * 400 = 300.
            double share = (value - numerical.Minimum) / (numerical.Maximum - numerical.Minimum);
            return (float)(Height - share * Height);
        }

        /// <summary>
        /// The view that the tooltip behaviour built for the point last tapped (host-readable).
        /// </summary>
        public View Tooltip { get; private set; }

        /// <summary>
        /// Raises TooltipCreated for the item at index of series, as a tap on that point would, and returns the
        /// view that the chart's tooltip behaviour builds for it (null when it has none), kept as Tooltip; an index with no point throws.
        /// </summary>
        public View ShowTooltip(ChartSeries series, int index)
        {
            object item = (series.ItemsSource ?? new object[0]).Cast<object>().ElementAt(index);
            TooltipCreated?.Invoke(this, new TooltipCreatedEventArgs());
            Tooltip = null;
            foreach (ChartBehavior behavior in Behaviors)
            {
                ChartTooltipBehavior tooltip = behavior as ChartTooltipBehavior;
                if (tooltip != null)
                {
                    TooltipView view = new TooltipView(Context);
                    view.ChartDataPoint = item;
                    Tooltip = tooltip.BuildView(view);
                    break;
                }
            }
            return Tooltip;
        }

        public class ScrollEventArgs : EventArgs
        {
        }

        public class TooltipCreatedEventArgs : EventArgs
        {
        }
    }

    public class ChartTitle : TextView
    {
        public ChartTitle(Context context)
            : base(context)
        {
        }
    }

    public enum Visibility
    {
        Visible
    }

    public class ChartLegend
    {
        public ChartLegendLabelStyle LabelStyle { get; } = new ChartLegendLabelStyle();

        public bool ToggleSeriesVisibility { get; set; }

        public Visibility Visibility { get; set; }
    }

    public class ChartLabelStyle
    {
        public Color TextColor { get; set; }

        public float TextSize { get; set; }

        public Typeface Typeface { get; set; }
    }

    public class ChartAxisLabelStyle : ChartLabelStyle
    {
    }

    public class ChartLegendLabelStyle : ChartLabelStyle
    {
    }

    public class ChartDataMarkerLabelStyle : ChartLabelStyle
    {
    }

    public class ChartAxisTitle : ChartLabelStyle
    {
        public string Text { get; set; }
    }

    public class ChartLineStyle
    {
        public Color StrokeColor { get; set; }

        public float StrokeWidth { get; set; }
    }

    public abstract class ChartAxis
    {
        public double AutoScrollingDelta { get; set; }

        public ChartAxisLabelStyle LabelStyle { get; } = new ChartAxisLabelStyle();

        public ChartLineStyle LineStyle { get; } = new ChartLineStyle();

        public ChartLineStyle MajorGridLineStyle { get; } = new ChartLineStyle();

        public ChartAxisTitle Title { get; } = new ChartAxisTitle();

        public double ZoomPosition { get; set; }
    }

    public enum LabelPlacement
    {
        OnTicks,
        BetweenTicks
    }

    public class CategoryAxis : ChartAxis
    {
        public LabelPlacement LabelPlacement { get; set; }
    }

    public abstract class RangeAxisBase : ChartAxis
    {
    }

    public class NumericalAxis : RangeAxisBase
    {
        public double Maximum { get; set; }

        public double Minimum { get; set; }
    }

    public class ChartDataPoint
    {
        public ChartDataPoint(object xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }

        public object XValue { get; }

        public double YValue { get; }
    }

    public class ObservableArrayList : ObservableCollection<object>
    {
    }

    public enum ChartLegendIcon
    {
        SeriesType,
        Circle,
        HorizontalLine,
        Rectangle
    }

    public enum ChartColorPalette
    {
        Custom
    }

    public class ChartColorModel
    {
        public ChartColorPalette ColorPalette { get; set; }

        public IList<Color> CustomColors { get; set; }
    }

    public enum LabelContent
    {
        YValue
    }

    public class ChartDataMarker
    {
        public LabelContent LabelContent { get; set; }

        public ChartDataMarkerLabelStyle LabelStyle { get; } = new ChartDataMarkerLabelStyle();

        public Color MarkerColor { get; set; }

        public Color MarkerStrokeColor { get; set; }

        public bool ShowLabel { get; set; }

        public bool ShowMarker { get; set; }
    }

    public abstract class ChartSeries
    {
        /// <summary>
        /// Neither animation flag does anything here, because the stub never draws or animates a
        /// series.
        /// </summary>
        public bool AnimationEnabled { get; set; }

        public bool EnableAnimation { get; set; }

        public Color Color { get; set; }

        public Color StrokeColor { get; set; }

        public float StrokeWidth { get; set; }

        public ChartColorModel ColorModel { get; } = new ChartColorModel();

        public ChartDataMarker DataMarker { get; } = new ChartDataMarker();

        public IEnumerable ItemsSource { get; set; }

        /// <summary>
        /// The same source as ItemsSource, under the name the circular series use.
        /// </summary>
        public IEnumerable DataSource
        {
            get { return ItemsSource; }
            set { ItemsSource = value; }
        }

        public string Label { get; set; }

        public ChartLegendIcon LegendIcon { get; set; }

        public bool TooltipEnabled { get; set; }

        public string XBindingPath { get; set; }

        public string YBindingPath { get; set; }

        /// <summary>
        /// The series' points in source order: a ChartDataPoint's own values, or the properties that
        /// XBindingPath and YBindingPath name on any other item.
        /// </summary>
        public IList<(object X, double Y)> Points()
        {
            List<(object X, double Y)> points = new List<(object X, double Y)>();
            if (ItemsSource == null)
            {
                return points;
            }
            foreach (object item in ItemsSource)
            {
                ChartDataPoint point = item as ChartDataPoint;
                if (point != null)
                {
                    points.Add((point.XValue, point.YValue));
                    continue;
                }
                object y = Read(item, YBindingPath);
                points.Add((Read(item, XBindingPath), y == null ? 0d : Convert.ToDouble(y, CultureInfo.InvariantCulture)));
            }
            return points;
        }

        private static object Read(object item, string path)
        {
            if (item == null || string.IsNullOrEmpty(path))
            {
                return null;
            }
            PropertyInfo property = item.GetType().GetProperty(path);
            return property == null ? null : property.GetValue(item);
        }
    }

    public abstract class CartesianSeries : ChartSeries
    {
    }

    public abstract class XyDataSeries : CartesianSeries
    {
    }

    public class ColumnSeries : XyDataSeries
    {
    }

    public class LineSeries : XyDataSeries
    {
    }

    public enum SplineType
    {
        Monotonic
    }

    public class SplineSeries : XyDataSeries
    {
        public SplineType SplineType { get; set; }
    }

    public enum CircularSeriesDataMarkerPosition
    {
        OutsideExtended
    }

    public abstract class CircularSeries : ChartSeries
    {
        public float CircularCoefficient { get; set; }

        public CircularSeriesDataMarkerPosition DataMarkerPosition { get; set; }
    }

    public class PieSeries : CircularSeries
    {
    }

    public class DoughnutSeries : PieSeries
    {
    }

    public class ChartSeriesCollection : Collection<ChartSeries>
    {
    }

    public class ChartBehavior
    {
        public SfChart Chart { get; internal set; }

        /// <summary>
        /// Nothing in this stub calls OnDraw, and the tooltip behaviour's DrawTooltip is never
        /// called either, so overrides of them draw nothing here. The library's chart calls them
        /// while it renders.
        /// </summary>
        protected virtual void OnDraw(Canvas canvas)
        {
        }
    }

    public class ChartBehaviorCollection : Collection<ChartBehavior>
    {
        private readonly SfChart owner;

        internal ChartBehaviorCollection(SfChart owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, ChartBehavior item)
        {
            item.Chart = owner;
            base.InsertItem(index, item);
        }
    }

    public class ChartZoomPanBehavior : ChartBehavior
    {
        public bool DoubleTapEnabled { get; set; }

        public bool ScrollingEnabled { get; set; }

        public bool SelectionZoomingEnabled { get; set; }

        public bool ZoomingEnabled { get; set; }
    }

    public class TooltipView : FrameLayout
    {
        public TooltipView(Context context)
            : base(context)
        {
        }

        public object ChartDataPoint { get; set; }
    }

    public class ChartTooltipBehavior : ChartBehavior
    {
        public Color BackgroundColor { get; set; }

        public Color TextColor { get; set; }

        public float StrokeWidth { get; set; }

        public float MarginBottom { get; set; }

        public float MarginLeft { get; set; }

        public float MarginRight { get; set; }

        public float MarginTop { get; set; }

        protected virtual void DrawTooltip(Canvas canvas, TooltipView tooltipView)
        {
        }

        protected virtual View GetView(TooltipView tooltipView)
        {
            return tooltipView;
        }

        internal View BuildView(TooltipView tooltipView)
        {
            return GetView(tooltipView);
        }
    }

    /// <summary>
    /// Every id field here stays 0 in this stub, whereas the library's generated resource class
    /// holds the resource ids assigned to the app.
    /// </summary>
    public class Resource
    {
        public class Animation
        {
            public static int Fadein;
            public static int Fadeout;
            public static int Scale_in;
            public static int Scale_out;
        }

        public class Id
        {
            public static int axisLayout;
            public static int bottom_labels;
            public static int chartBehaviorLayout;
            public static int content;
            public static int dataMarkerLayout;
            public static int gridLineLayout;
            public static int gridLinesLayout;
            public static int iconView;
            public static int label;
            public static int legendHeader;
            public static int legendItemsLayout;
            public static int legendLayout;
            public static int legendScrollView;
            public static int legendViewGroup;
            public static int rootLayout;
            public static int seriesLayout;
            public static int stripLinesLayout;
            public static int technicalIndicatorLayout;
            public static int thumbLayout;
            public static int titleLayout;
            public static int top_labels;
        }

        public class Layout
        {
            public static int chart_layout;
            public static int chart_legend;
            public static int chart_legend_item;
            public static int range_navigator_layout;
        }

        public class String
        {
            public static int q;
            public static int quarter;
            public static int sfchart_close_label;
            public static int sfchart_high_label;
            public static int sfchart_low_label;
            public static int sfchart_open_label;
            public static int w;
            public static int week;
        }
    }
}
