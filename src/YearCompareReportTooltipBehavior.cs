/*
 * Fills the chart's tooltip for a year-compare point. It reads the touched point as a
 * YearCompareReportItemObj and stacks a year-month line over an output line, both white, in a
 * vertical LinearLayout. It puts that layout inside the TooltipView it was given and returns that
 * same view.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Charts;

namespace DalriNo
{
    public class YearCompareReportTooltipBehavior : ChartTooltipBehavior
    {
        private Context context;

        public YearCompareReportTooltipBehavior(Context con)
        {
            this.context = con;
        }

        /// <summary>
        /// Builds the tooltip content: the year and month of the point above its output in kWh.
        /// </summary>
        protected override View GetView(TooltipView p0)
        {
            YearCompareReportItemObj item = p0.ChartDataPoint as YearCompareReportItemObj;
            LinearLayout layout = new LinearLayout(context);
            layout.Orientation = Orientation.Vertical;
            layout.SetPadding(5, 5, 5, 5);
            TextView text = new TextView(context);
            text.Text = item.YearTime.ToString() + "年" + item.MonthTime.ToString() + "月";
            text.TextSize = 14;
            text.SetTextColor(Android.Graphics.Color.White);
            TextView text1 = new TextView(context);
            // decimal.ToString keeps the value's stored scale, so an output of 12.50m shows as
            // 輸出:12.50(kWh), not 12.5.
            text1.Text = "輸出:" + item.OutPut.ToString() + "(kWh)";
            text1.TextSize = 14;
            text1.SetTextColor(Android.Graphics.Color.White);
            layout.AddView(text);
            layout.AddView(text1);
            p0.AddView(layout);
            return p0;
        }
    }
}
