/*
 * One energy report chart point, pairing an integer time position with its total power value.
 */
namespace DalriNo
{
    public class EnergyReportItemObj
    {
        public EnergyReportItemObj(int xVal, decimal yVal)
        {
            LogTime = xVal;
            TotalPower = yVal;
        }

        public int LogTime { get; set; }

        public decimal TotalPower { get; set; }
    }
}
