/*
 * Builds the custom tooltip shown when a revenue chart point is touched. GetView puts a title line
 * and a revenue line into a vertical layout, wraps that in a padded horizontal layout, and adds it
 * to the tooltip view the chart passes in. The title prefix depends on the shared
 * GlobalDeclare.RevenueReportTypeID, so that value must match the chart's current report type when
 * the tooltip is drawn.
 */
using Android.Content;
using Android.Graphics;
using Android.Widget;
using Com.Syncfusion.Charts;

namespace DalriNo
{
    public class RevenueReportTooltipBehavior : ChartTooltipBehavior
    {
        private Context context;

        public RevenueReportTooltipBehavior(Context con)
        {
            context = con;
        }

        protected override Android.Views.View GetView(TooltipView p0)
        {
            LinearLayout viewParent = new LinearLayout(context);
            LinearLayout.LayoutParams viewParentParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            viewParent.Orientation = Orientation.Horizontal;
            viewParent.LayoutParameters = viewParentParams;
            viewParent.SetPadding(5, 5, 5, 5);

            string titleText = "";
            // Picks the title label from the report type: 0 gives a time label, 1 and 3 both give
            // a date label, and 2 gives a month label. Any other value leaves the prefix empty, so
            // only the number shows.
            switch (GlobalDeclare.RevenueReportTypeID)
            {
                case 0:
                    titleText += "時間";
                    break;
                case 1:
                    titleText += "日期";
                    break;
                case 2:
                    titleText += "月份";
                    break;
                case 3:
                    titleText += "日期";
                    break;
            }

            TextView titleTextView = new TextView(context);
            // Each chart data point must be a RevenueReportItemObj, because LogTime is read
            // straight from the cast. For example, type 1 with LogTime 15 shows the date label
            // followed by "15".
            titleTextView.Text = titleText + (p0.ChartDataPoint as RevenueReportItemObj).LogTime.ToString();
            titleTextView.TextSize = 14;
            titleTextView.SetTextColor(Color.ParseColor("#ffffff"));

            TextView dataTextView = new TextView(context);
            // The "#,0.0" format adds group separators and keeps one decimal place. For example,
            // 12345.67 becomes "12,345.7" between the revenue label and the currency unit.
            dataTextView.Text = "營收:" + (p0.ChartDataPoint as RevenueReportItemObj).TotalPower.ToString("#,0.0") + "元";
            dataTextView.TextSize = 14;
            dataTextView.SetTextColor(Color.White);

            LinearLayout viewContent = new LinearLayout(context);
            LinearLayout.LayoutParams viewContentParams = new LinearLayout.LayoutParams(LinearLayout.LayoutParams.MatchParent, LinearLayout.LayoutParams.MatchParent);
            viewContent.Orientation = Orientation.Vertical;
            viewContentParams.SetMargins(10, 10, 10, 10);
            viewContent.LayoutParameters = viewContentParams;
            viewContent.AddView(titleTextView);
            viewContent.AddView(dataTextView);

            viewParent.AddView(viewContent);

            // The new layout goes into the tooltip view that was passed in, and that same view is
            // returned.
            p0.AddView(viewParent);
            return p0;
        }
    }
}
