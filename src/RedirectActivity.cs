/*
 * Routes a launch to another screen chosen by the "PID" string extra and then closes itself, so
 * this screen sets no layout and, on a match, does not stay in the back stack.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace DalriNo
{
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class RedirectActivity : Activity
    {
        /// <summary>
        /// A missing extra becomes an empty string through ??, which no case matches.
        /// </summary>
        private string PID;
        /// <summary>
        /// Holds the last launched Intent; it is separate from the activity's own Intent property,
        /// which carries the extra.
        /// </summary>
        private Intent intent;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            PID = Intent.GetStringExtra("PID") ?? "";
            // Of the eleven cases only "4" opens InverterReportActivity; "1" to "3" and "5" to
            // "11" all open RealTimeDataActivity. Finish is called only inside a matching case, so
            // an unknown or missing PID leaves this empty screen open.
            switch(PID)
            {
                case "1":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "2":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "3":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "4":
                    intent = new Intent(this, typeof(InverterReportActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "5":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "6":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "7":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "8":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "9":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "10":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                case "11":
                    intent = new Intent(this, typeof(RealTimeDataActivity));
                    StartActivity(intent);
                    this.Finish();
                    break;
                default:
                    break;
            }
        }
    }
}
