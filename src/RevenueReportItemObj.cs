/*
 * Holds one chart data point: the integer LogTime is the x value and the decimal TotalPower is the
 * y value.
 */
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Charts;

namespace DalriNo
{
    public class RevenueReportItemObj
    {
        public RevenueReportItemObj(int xVal, decimal yVal)
        {
            LogTime = xVal;
            TotalPower = yVal; 
        }
        public int LogTime { set; get; }
        public decimal TotalPower { set; get; }
    }
}
