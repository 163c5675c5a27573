/*
 * Shows a portrait-locked, translucent screen whose close button raises SelectdValueChanged, when
 * a listener is attached, and then finishes the activity.
 */
#pragma warning disable 1591

using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;

namespace DalriNo
{
	[Activity(Label = "DalriNo", Theme = "@android:style/Theme.Translucent.NoTitleBar")]
	public class PSAMenuActivity : Activity
	{
		private Button _CloseButton;
		public event EventHandler SelectdValueChanged;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			RequestedOrientation = ScreenOrientation.Portrait;
			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.PSAMenuLayout);
			_CloseButton = FindViewById<Button>(Resource.Id.PSAMenuLayout_CloseButton);
			_CloseButton.Click += (sender, e) =>
			{
				// The event fires on every close, whether or not anything was changed.
				if (SelectdValueChanged != null)
				{
					SelectdValueChanged(this, EventArgs.Empty);
				}
				Finish();
			};
		}
	}
}

#pragma warning restore 1591
