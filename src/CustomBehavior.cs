/*
 * Draws a dashed horizontal line across the chart's series area at the height of AveragePoint on
 * the secondary axis, using the configured stroke width, colour and dash pattern.
 */
using Android.Content;
using Android.Graphics;
using Com.Syncfusion.Charts;

namespace DalriNo
{
    class CustomBehavior : ChartBehavior
    {
        Paint StrokePaint;

        Path StrokePath;

        public double AveragePoint { get; set; }

        public float StrokeWidth { get; set; }

        public Color Color { get; set; }

        public float[] DashArray { get; set; }

        public CustomBehavior()
        {
            StrokePaint = new Paint();
            StrokePath = new Path();
        }

        protected override void OnDraw(Canvas canvas)
        {
            this.StrokePaint.StrokeWidth = this.StrokeWidth;
            this.StrokePaint.Color = Color;
            // ValueToPoint turns the data value into a pixel position. The line spans the series
            // clip rectangle from left to right, so it stays inside the plotted area.
            var point = Chart.ValueToPoint(Chart.SecondaryAxis, this.AveragePoint);
            var left = Chart.SeriesClipRect.Left;
            var right = Chart.SeriesClipRect.Right;
            // The path is rebuilt on every draw. With a StrokeWidth of zero or less it stays
            // empty, and nothing visible is drawn.
            StrokePath.Reset();
            if (this.StrokePaint.StrokeWidth > 0)
            {
                StrokePath.MoveTo(left, point);
                StrokePath.LineTo(right, point);
                this.StrokePaint.SetStyle(Paint.Style.Stroke);
                this.StrokePaint.SetPathEffect(new DashPathEffect(DashArray, 0f));
            }

            canvas.DrawPath(StrokePath, StrokePaint);

        }
    }
}
