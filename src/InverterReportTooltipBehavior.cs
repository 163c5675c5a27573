/*
 * Builds the chart tooltip for inverter output. For each point it creates a horizontal layout
 * holding a vertical layout with two white labels of size 14, one showing the inverter ID and one
 * showing the output in kWh. It then adds this layout to the given TooltipView and returns that
 * same view. Every view is created from the Context passed to the constructor.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Charts;

namespace DalriNo
{
    public class InverterReportTooltipBehavior : ChartTooltipBehavior
    {
        private Context context;

        public InverterReportTooltipBehavior(Context con)
        {
            context = con;
        }

        protected override View GetView(TooltipView p0)
        {
            LinearLayout layout = new LinearLayout(context);
            // Both layouts are sized 150 by 100 through GlobalDeclare.dp2px, while the padding and
            // margins are passed as raw numbers.
            LinearLayout.LayoutParams vLP = new LinearLayout.LayoutParams(GlobalDeclare.dp2px(150), GlobalDeclare.dp2px(100));
            layout.Orientation = Orientation.Horizontal;
            layout.LayoutParameters = vLP;
            layout.SetPadding(5, 5, 5, 5);

            TextView Identtext = new TextView(context);
            // The chart's data points must be InverterReportItemObj. With any other type, the as
            // cast yields null and reading its properties throws NullReferenceException.
            Identtext.Text = "設備:" + (p0.ChartDataPoint as InverterReportItemObj).InverterID.ToString() + "號機";
            Identtext.TextSize = 14;
            Identtext.SetTextColor(Color.ParseColor("#ffffff"));
            TextView OutputText = new TextView(context);
            OutputText.Text = "輸出:" + (p0.ChartDataPoint as InverterReportItemObj).OutPutCount.ToString() + "(kWh)";
            OutputText.TextSize = 14;
            OutputText.SetTextColor(Color.White);

            LinearLayout Layout2 = new LinearLayout(context);
            LinearLayout.LayoutParams Values2 = new LinearLayout.LayoutParams(GlobalDeclare.dp2px(150), GlobalDeclare.dp2px(100));
            Layout2.Orientation = Orientation.Vertical;
            Values2.SetMargins(10, 10, 10, 10);
            Layout2.LayoutParameters = Values2;
            Layout2.AddView(Identtext);
            Layout2.AddView(OutputText);
            layout.AddView(Layout2);
            p0.AddView(layout);
            return p0;
        }
    }
}
