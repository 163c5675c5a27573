/*
 * Declares an empty DataPoint class with only a parameterless constructor.
 */
namespace DalriNo
{
    public class DataPoint
    {
        public DataPoint()
        {
        }
    }
}
