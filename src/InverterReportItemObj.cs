/*
 * Holds one inverter's ID and output count, which the tooltip reads as a chart data point.
 */
namespace DalriNo
{
    public class InverterReportItemObj
    {
        public InverterReportItemObj(int xVal, int yVal)
        {
            InverterID = xVal;
            OutPutCount = yVal;
        }

        public int InverterID { get; set; }

        public int OutPutCount { get; set; }
    }
}
