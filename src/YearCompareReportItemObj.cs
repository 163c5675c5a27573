namespace DalriNo
{
    /// <summary>
    /// One month of the year-compare report: the chart binds MonthTime as x and OutPut as y, and
    /// YearTime says which of the two years it belongs to.
    /// </summary>
    public class YearCompareReportItemObj
    {
        public YearCompareReportItemObj(int yearVal, int xVal, decimal yVal)
        {
            YearTime = yearVal;
            MonthTime = xVal;
            OutPut = yVal;
        }

        public int YearTime { get; set; }

        public int MonthTime { get; set; }

        public decimal OutPut { get; set; }
    }
}
