/*
 * Main menu of icon buttons, each opening a report or settings screen, plus a list adapter that
 * shows menu items from a data list. OnCreate colours the status bar, clears the launcher badge
 * count, and wires a touch handler to each button: the handler shows a pressed image on Down, then
 * restores the normal image and acts on Up. A timer handler enables buttons as the shared
 * GlobalDeclare permission and power station list statuses reach "success", and it asks for
 * permissions again while they have not. Every touch updates GlobalDeclare.LastActTime, and
 * OnResume sends the user back to login after more than 120 idle seconds.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using System;
using Android.Views;
using System.IO;
using Android.Views.Animations;

using System.Collections.Generic;
using Android.Util;
using XamarinShortcutBadger;
using Android.Graphics;
using System.Timers;
using Android.Graphics.Drawables;
using Android.Graphics.Drawables.Shapes;
using Newtonsoft.Json;

namespace DalriNo
{
	[Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
	public class MainMenuActivity : Activity
	{

		/// <summary>
		/// Polls the shared status fields every 800 ms to enable buttons once their data is ready.
		/// </summary>
		System.Timers.Timer MainTimer;

		//主功能列表類別
		ImageButton _Button1;
		ImageButton _Button2;
		ImageButton _Button3;
		ImageButton _Button4;
		ImageButton _Button5;
		ImageButton _Button6;
		ImageButton _Button7;
		ImageButton _Button8;
		ImageButton _Button9;
		ImageButton _Button10;
		ImageButton _Button11;
		ImageButton _Button12;

		protected override void OnCreate(Bundle savedInstanceState)
		{
			// API 21 is the first level with SetStatusBarColor. Older devices keep their default
			// status bar.
			if ((int)Build.VERSION.SdkInt >= 21)
			{
				Android.Views.Window window = Window;
				window.ClearFlags(WindowManagerFlags.TranslucentStatus);
				window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));

			}

			RequestedOrientation = ScreenOrientation.Portrait;

			base.OnCreate(savedInstanceState);
			SetContentView(Resource.Layout.MainMenuLayout);

			try
			{
				// Resets the launcher icon badge to zero. If the launcher does not support badges,
				// the exception is only logged so the menu still opens.
				ShortcutBadger.ApplyCount(this.BaseContext, 0);
			}
			catch (ShortcutBadgeException e)
			{
				Console.WriteLine("ShortcutBadger:" + e.ToString());
			}
			// Also stores zero as the saved badge count, so the stored value matches the cleared
			// icon.
			GlobalDeclare.WriteXml("DalriNoConfig.xml", "Badge", "0");

			_Button1 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button1);
			// Each button uses the same pattern: the pressed drawable is shown on Down, and on Up
			// the normal drawable returns and the target screen opens. Moves and cancels change
			// nothing.
			_Button1.Touch += (object sender, View.TouchEventArgs e) => 
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button1.SetImageResource(Resource.Drawable.PowerStationListIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button1.SetImageResource(Resource.Drawable.PowerStationListIcon);
					Intent intent = new Intent(this, typeof(PowerStationListActivity));
					StartActivity(intent);
				}
			};
			_Button2 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button2);
			_Button2.Touch += (object sender, View.TouchEventArgs e) => 
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button2.SetImageResource(Resource.Drawable.OperationStateIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button2.SetImageResource(Resource.Drawable.OperationStateIcon);
					Intent intent = new Intent(this, typeof(OperationStateActivity));
					StartActivity(intent);
				}
			};
			_Button3 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button3);
			_Button3.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button3.SetImageResource(Resource.Drawable.EnergyReportIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button3.SetImageResource(Resource.Drawable.EnergyReportIcon);
					Intent intent = new Intent(this, typeof(EnergyReportActivity));
					StartActivity(intent);
				}
			};
			_Button4 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button4);
			_Button4.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button4.SetImageResource(Resource.Drawable.InverterReportIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button4.SetImageResource(Resource.Drawable.InverterReportIcon);
					Intent intent = new Intent(this, typeof(InverterReportActivity));
					StartActivity(intent);
				}
			};
			_Button5 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button5);
			_Button5.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button5.SetImageResource(Resource.Drawable.RevenueReportIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button5.SetImageResource(Resource.Drawable.RevenueReportIcon);
					Intent intent = new Intent(this, typeof(RevenueReportActivity));
					StartActivity(intent);
				}
			};
			_Button6 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button6);
			_Button6.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button6.SetImageResource(Resource.Drawable.YearCompareReportIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button6.SetImageResource(Resource.Drawable.YearCompareReportIcon);
					Intent intent = new Intent(this, typeof(YearCompareReportActivity));
					StartActivity(intent);
				}
			};
			_Button7 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button7);
			_Button7.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button7.SetImageResource(Resource.Drawable.RealTimeDataIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button7.SetImageResource(Resource.Drawable.RealTimeDataIcon);
					Intent intent = new Intent(this, typeof(RealTimeDataActivity));
					StartActivity(intent);
				}
			};

			_Button8 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button8);
			_Button8.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button8.SetImageResource(Resource.Drawable.PowerStationEventLogIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button8.SetImageResource(Resource.Drawable.PowerStationEventLogIcon);
					Intent intent = new Intent(this, typeof(PowerStationEventLogActivity));
					StartActivity(intent);
				}
			};

			_Button10 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button10);
			_Button10.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button10.SetImageResource(Resource.Drawable.GroupConfigIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button10.SetImageResource(Resource.Drawable.GroupConfigIcon);
					Intent intent = new Intent(this, typeof(GroupConfigActivity));
					StartActivity(intent);
				}
			};
			_Button11 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button11);
			_Button11.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button11.SetImageResource(Resource.Drawable.SystemConfigIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button11.SetImageResource(Resource.Drawable.SystemConfigIcon);
					Intent intent = new Intent(this, typeof(SystemConfigActivity));
					StartActivity(intent);
				}
			};
			_Button12 = FindViewById<ImageButton>(Resource.Id.MainMenuLayout_Button12);
			_Button12.Touch += (object sender, View.TouchEventArgs e) =>
			{
				if (e.Event.Action == MotionEventActions.Down)
				{
					_Button12.SetImageResource(Resource.Drawable.LogOutIcon_p);
				}
				else if (e.Event.Action == MotionEventActions.Up)
				{
					_Button12.SetImageResource(Resource.Drawable.LogOutIcon);
					// Ends in the logout confirmation. The group and serialized list values read
					// here are not passed on.
					string group = GlobalDeclare.ReadXml("DalriNoConfig.xml", "Group");
					string Raw = JsonConvert.SerializeObject(GlobalDeclare.PowerStationGroupItemList);
					ConfirmLogOutAlert();
				}
			};
			// Only the interval and handler are set here, so the timer polls only after Start is
			// called.
			MainTimer = new System.Timers.Timer();
			MainTimer.Interval = 800;
			MainTimer.Elapsed += new ElapsedEventHandler(MainTimer_Elapsed);
		}
		/// <summary>
		/// Runs on a timer thread, so every button change below is posted to the UI thread.
		/// </summary>
		private void MainTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			if (GlobalDeclare.PowerStationPermissionStatus.Equals("success"))
            {
				// Views are changed only on the UI thread.
				RunOnUiThread(() =>
				{
					_Button3.Enabled = true;
					_Button4.Enabled = true;
					_Button5.Enabled = true;
					_Button6.Enabled = true;
					_Button7.Enabled = true;
					_Button8.Enabled = true;
					_Button10.Enabled = true;
				});
			}
			else if (!GlobalDeclare.PowerStationPermissionStatus.Equals("success"))
            {
				// Asks for permissions again on each tick until the permission status becomes
				// "success".
				GlobalDeclare.GetPowerStationPermission();
			}
			// Buttons 1 and 2 need both the permission status and the list status. Stopping the
			// timer here ends polling once everything is enabled.
			if (GlobalDeclare.PowerStationPermissionStatus.Equals("success") & GlobalDeclare.PowerStationListStatus.Equals("success"))
            {
				RunOnUiThread(() =>
				{
					_Button1.Enabled = true;
					_Button2.Enabled = true;
				});
				MainTimer.Stop();
			}
		}

		/// <summary>
		/// Logs out only when the user confirms, by opening LoginActivity and finishing the menu.
		/// </summary>
		public void ConfirmLogOutAlert()
        {
			var ConfirmAlert = new Android.App.AlertDialog.Builder(this);
			ConfirmAlert.SetTitle("系統登出");
			ConfirmAlert.SetMessage("確定登出?");
			// The Positive slot carries the "Cancel" label and the Negative slot carries "OK". The
			// handlers below follow the labels, not the slots.
			ConfirmAlert.SetPositiveButton("Cancel", (senderAlert, args) => { });
			ConfirmAlert.SetNegativeButton("OK", (senderAlert, args) => { });

			Android.App.AlertDialog ConfirmDialog = ConfirmAlert.Create();
			ConfirmDialog.Show();

			// The buttons are fetched after Show, when the dialog has created them. Their handlers
			// replace the dialog's default click behaviour, so each one calls Dismiss itself.
			var btnCancel = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
			var btnOK = ConfirmDialog.GetButton((int)DialogButtonType.Negative);

			btnOK.Click += (sender, args) =>
			{
				ConfirmDialog.Dismiss();
				Intent intent = new Intent(this, typeof(LoginActivity));
				StartActivity(intent);
				Finish();
			};

			btnCancel.Click += (sender, args) =>
			{
				ConfirmDialog.Dismiss();
			};
		}

		protected override void OnPause()
		{
			base.OnPause();

		}

		/// <summary>
		/// Every touch on this screen counts as activity and resets the idle clock before normal
		/// dispatch.
		/// </summary>
		public override bool DispatchTouchEvent(MotionEvent ev)
		{
			GlobalDeclare.LastActTime = DateTime.Now;
			return base.DispatchTouchEvent(ev);
		}

		protected override void OnResume()
		{
			base.OnResume();

			TimeSpan ts = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks);
			Console.WriteLine($"{DateTime.Now} MMA OnResume ts={ts.TotalSeconds}");
			// Worked example: last touch at 10:00:00 and resume at 10:02:30 gives 150 s, which is
			// over 120, so login opens. Exactly 120 s stays on the menu.
			if (ts.TotalSeconds > 120)
            {
				Intent intent = new Intent(this, typeof(LoginActivity));
				StartActivity(intent);
				Finish();
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			Dispose();
			GC.Collect();
		}
	}

	/// <summary>
	/// Caches one row's child views plus the row's current data. As a Java.Lang.Object it can be
	/// stored in the view's Tag.
	/// </summary>
	internal class VIViewHolder : Java.Lang.Object
	{
        //---the following are the views in the custom cell---
        internal ImageView MenuImageImageView;
		internal TextView MenuNameTextView;
		internal LinearLayout WorkAreadLinearLayout;
		internal string PID;
		internal string ClassName;
		internal string Position;
	}

	/// <summary>
	/// Adapts a list of MenuItemObj to menu rows. The list is held by reference, not copied.
	/// </summary>
	class MenuItemAdapter : BaseAdapter
	{
		List<MenuItemObj> _ItemList;
		Activity _activity;

		public MenuItemAdapter(Activity activity, List<MenuItemObj> DataSource)
		{
			_activity = activity;
			_ItemList = DataSource;

		}
		/// <summary>
		/// Recycles convertView when given. Inflating, view lookup and click wiring happen only for
		/// a new view, so a recycled row gets no extra handlers.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			VIViewHolder holder;
			View view = convertView;
			if (view == null)
			{
				view = _activity.LayoutInflater.Inflate(Resource.Layout.MenuItemLayout, null);

				holder = new VIViewHolder();
				holder.MenuImageImageView = view.FindViewById<ImageView>(Resource.Id.MenuItemLayout_MenuImage);
				holder.MenuNameTextView = view.FindViewById<TextView>(Resource.Id.MenuItemLayout_MenuName);
				holder.WorkAreadLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.MenuItemLayout_WorkArea);

				// The handler reads holder.PID when clicked, so a recycled row opens the item it
				// currently shows, not the one it was created for.
				holder.WorkAreadLinearLayout.Click += (object sender, EventArgs e) =>
				{
					Animation animation = AnimationUtils.LoadAnimation(_activity, Resource.Animation.zoomin);
					holder.MenuImageImageView.StartAnimation(animation);

					Intent intent = new Intent(_activity, typeof(RedirectActivity));
					intent.PutExtra("PID", holder.PID);
					_activity.StartActivity(intent);

				};

				view.Tag = holder;

			}
			else
			{
				holder = (VIViewHolder)view.Tag;
			}
			// Row data is rebound on every call, new or recycled, so the holder always matches the
			// given position.
			holder.Position = position.ToString();
			holder.ClassName = _ItemList[position].MenuItemClassName;
			holder.PID = _ItemList[position].UniqueID.ToString();

			holder.MenuNameTextView.SetText(_ItemList[position].MenuItemName, TextView.BufferType.Normal);
			// Only an empty image name sets the placeholder drawable.
			if (string.IsNullOrEmpty(_ItemList[position].MenuItemImage))
			{
				holder.MenuImageImageView.SetImageResource(Resource.Drawable.placeholder);
			}
			Console.WriteLine("MenuItemAdapter_GetView:" + GC.GetTotalMemory(true));

			return view;
		}

		public override int Count
		{
			get
			{
				return _ItemList.Count;

			}
		}
		/// <summary>
		/// Returns no item object. Callers use positions or GetItemId instead.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		/// <summary>
		/// The row id is the item's UniqueID, the same value the click handler sends as "PID".
		/// </summary>
		public override long GetItemId(int position)
		{
			return _ItemList[position].UniqueID;
		}
	}


}
