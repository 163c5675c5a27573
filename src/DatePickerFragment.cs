/*
 * Shows a date picker dialog that starts one month before today and passes the chosen date to a
 * callback given at creation.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;

namespace DalriNo
{
	public class DatePickerFragment : DialogFragment,DatePickerDialog.IOnDateSetListener
	{
		
		public static readonly string TAG = "X:"+typeof(DatePickerFragment).Name.ToUpper();
		/// <summary>
		/// Starts as a no-op delegate, so a fragment created without NewInstance ignores the
		/// selection instead of throwing.
		/// </summary>
		Action<DateTime> _dateSelectedHandler = delegate { };
		
		/// <summary>
		/// Creating the fragment through this factory is how the selection handler gets set.
		/// </summary>
		public static DatePickerFragment NewInstance(Action<DateTime> onDateSelected)
		{
			DatePickerFragment frag = new DatePickerFragment();
			frag._dateSelectedHandler = onDateSelected;
			return frag;
		}
		
		public override Dialog OnCreateDialog(Bundle savedInstanceState)
		{
			//預設時間取上個月
			DateTime currentDate = DateTime.Now.AddMonths(-1);
			// AddMonths clamps the day, so day 31 moved into a 30-day month becomes day 30 rather
			// than overflowing into the next month.
			int year = currentDate.Year;
			// DateTime months run 1 to 12 while the dialog expects 0 to 11.
			int month=currentDate.Month - 1;
			int day = currentDate.Day;

			DatePickerDialog dialog = new DatePickerDialog(Activity, this, year, month, day);
			return dialog;
			
		}
		public void OnDateSet(DatePicker view, int year, int monthOfYear, int dayOfMonth) 
		{
			DateTime selectedDate = new DateTime(year,monthOfYear+1,dayOfMonth);//因Month從0算起，所以要在monthOfYear後+1
			_dateSelectedHandler(selectedDate);
		}
	}
}
