using Android.App;
using Android.Widget;

namespace DalriNo
{
    /// <summary>
    /// The suggestion list of the station-name fields: one row per station name.
    /// </summary>
    public class AutoCompleteCustomAdapter : ArrayAdapter<string>
    {
        public AutoCompleteCustomAdapter(Activity context, int textViewResourceId, string[] objects) : base(context, textViewResourceId, objects)
        {
        }
    }
}
