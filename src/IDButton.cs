/*
 * A Button that also carries an integer PID and a string PName, both set by whoever creates it.
 */
using Android.Content;
using Android.Util;
using Android.Widget;

namespace DalriNo
{
    public class IDButton : Button
    {
        public int PID { get; set; }
        public string PName { get; set; }
        public IDButton(Context context) : base(context)
        {
        }
    }
}
