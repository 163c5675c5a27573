/*
 * Supplies a custom Syncfusion chart tooltip for energy report points. When a tooltip is
 * requested, it reads the touched point as an EnergyReportItemObj and builds a two-line view: a
 * time label above the power output in kWh. The prefix on the time label depends on the global
 * report type.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Charts;


namespace DalriNo
{
    public class EnergyReportTooltipBehavior : ChartTooltipBehavior
    {
        private Context context;

        public EnergyReportTooltipBehavior(Context con)
        {
            this.context = con;
        }

        /// <summary>
        /// Returns the passed tooltip view itself after adding the content to it. The data point is
        /// cast to EnergyReportItemObj, so the chart's points must be of that type.
        /// </summary>
        protected override View GetView(TooltipView p0)
        {

            LinearLayout layout = new LinearLayout(context);
            LinearLayout.LayoutParams paramss = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            layout.Orientation = Orientation.Horizontal;
            layout.LayoutParameters = paramss;
            layout.SetPadding(5, 5, 5, 5);
            string t = "";
            // Report types 0 to 3 pick the prefix shown before LogTime, and 1 and 3 share the same
            // one; any other value leaves the prefix empty, so only the bare number shows.
            switch (GlobalDeclare.EnergyReportTypeID)
            {
                case 0:
                    t = "時間";
                    break;
                case 1:
                    t = "日期";
                    break;
                case 2:
                    t = "月份";
                    break;
                case 3:
                    t = "日期";
                    break;
            }
            TextView text = new TextView(context);
            text.Text = t + (p0.ChartDataPoint as EnergyReportItemObj).LogTime.ToString();
            text.TextSize = 14;
            text.SetTextColor(Android.Graphics.Color.ParseColor("#ffffff"));
            TextView text1 = new TextView(context);
            text1.Text = "輸出:" + (p0.ChartDataPoint as EnergyReportItemObj).TotalPower.ToString() + "(kWh)";
            text1.TextSize = 14;
            text1.SetTextColor(Android.Graphics.Color.White);
            // The inner vertical stack puts the time line above the output line, with a 10-pixel
            // margin inside the 5-pixel padded outer row.
            LinearLayout layout1 = new LinearLayout(context);
            LinearLayout.LayoutParams params1 = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
            layout1.Orientation = Orientation.Vertical;
            params1.SetMargins(10, 10, 10, 10);
            layout1.LayoutParameters = params1;
            layout1.AddView(text);
            layout1.AddView(text1);

            layout.AddView(layout1);
            p0.AddView(layout);
            return p0; 

        }
    }
}
