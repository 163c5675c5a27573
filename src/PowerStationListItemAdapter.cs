/*
 * Fills a list of station rows. Each row has a thumbnail, one headline figure chosen by
 * GlobalDeclare.PowerStationSortOptionID, and a details block that shows only for the selected
 * row. Rows are recycled through a holder kept in the view's Tag. Click handlers are attached once
 * per inflated view and read the station ID and name from the row's text views, so they follow
 * whatever station the view currently shows. Tapping a row stores it as both the selected and the
 * current station in GlobalDeclare and redraws the list so that row expands. Tapping the light
 * icon stores the same values and then asks the host activity, picked by the FromFlag string, to
 * show its event dialog.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using Android.App;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using FFImageLoading;
using FFImageLoading.Transformations;
using FFImageLoading.Views;
using FFImageLoading.Work;

namespace DalriNo
{
	internal class PowerStationListItemAdapter : BaseAdapter
	{
		/// <summary>
		/// Rows are read by index straight from this list, and Count follows its size.
		/// </summary>
		private List<PowerStationListItemObj> _ItemList;
		private Activity _activity;
		/// <summary>
		/// Only "PowerStationListActivity" and "SPSLActivity" get the event dialog from an icon
		/// tap.
		/// </summary>
		private string _FromFlag;
		/// <summary>
		/// Holds the UniqueID text of the expanded row. It is null until a row is tapped, so no row
		/// expands at first.
		/// </summary>
		private string SelectedItemID;
		/// <summary>
		/// This bundled image is shown while a thumbnail loads and again if loading fails.
		/// </summary>
		public const string LoadingPlaceholderPath = "PSR.png";
		public const string ErrorPlaceholderPath = "PSR.png";
		private LinearLayout.LayoutParams OpenParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 500);
		private LinearLayout.LayoutParams CloseParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, 200);

		public PowerStationListItemAdapter(Activity activity, List<PowerStationListItemObj> DataSource, string FromFlag)
		{
			_activity = activity;
			_ItemList = DataSource;
			_FromFlag = FromFlag;
		}

		public override int Count
		{
			get { return _ItemList.Count; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}

		/// <summary>
		/// Rows are identified by the station's UniqueID. GetItem supplies no item object.
		/// </summary>
		public override long GetItemId(int position)
		{
			return _ItemList[position].UniqueID;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			VIViewHolder holder;
			View view = convertView;
			// A row is inflated only when there is no view to recycle. The handlers attached below
			// stay with that view for every later reuse.
			if (view == null)
			{
				view = _activity.LayoutInflater.Inflate(Resource.Layout.PowerStationListItemLayout, null);
				holder = new VIViewHolder();
				holder.RootArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationListItemLayout_Root);
				holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationListItemLayout_WorkArea);
				holder.SubItemArea = view.FindViewById<LinearLayout>(Resource.Id.PowerStationListItemLayout_SubArea);
				holder.ItemImage = view.FindViewById<ImageViewAsync>(Resource.Id.PowerStationListItemLayout_Image);
				holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_HideItemID);
				holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_ItemName);
				holder.ItemTitleTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_Title);
				holder.ItemTitleValueTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_TitleValue);
				holder.ItemTitleUnitTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_TitleUnit);
				holder.InverterTotalTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_InverterTotalTextView);
				holder.InverterLiveTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_InverterLiveTextView);
				holder.TodayOutputPowerTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_TodayOutputPower);
				holder.TotalOutputPowerTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_TotalOutputPower);
				holder.IlluminationTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_Illumination);
				holder.AvgIlluminationTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_AvgIllumination);
				holder.PowerStationCapacityTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_PowerStationCapacity);
				holder.PowerStationCityTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_PowerStationCity);
				holder.TemperatureTextView = view.FindViewById<TextView>(Resource.Id.PowerStationListItemLayout_Temperature);
				holder.GLightImageView = view.FindViewById<ImageView>(Resource.Id.PowerStationListItemLayout_GLImage);
				holder.GLightImageView.Click += (sender, e) =>
				{
					// The handler reads the ID view rather than a position, because a recycled
					// view may now show another station.
					SelectedItemID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdPowerStationID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdPowerStationName = holder.ItemNameTextView.Text;
					GlobalDeclare.CurrentPowerStationID = holder.ItemIDTextView.Text;
					GlobalDeclare.CurrentPowerStationName = holder.ItemNameTextView.Text;
					// For any other flag, the icon tap only records the selection and does not
					// redraw.
					if (_FromFlag.Equals("PowerStationListActivity"))
					{
						((PowerStationListActivity)_activity).ShowEventDialog();
					}
					if (_FromFlag.Equals("SPSLActivity"))
					{
						((SPSLActivity)_activity).ShowEventDialog();
					}
				};
				holder.ItemArea.Click += (sender, e) =>
				{
					SelectedItemID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdPowerStationID = holder.ItemIDTextView.Text;
					GlobalDeclare.SelectdPowerStationName = holder.ItemNameTextView.Text;
					GlobalDeclare.CurrentPowerStationID = holder.ItemIDTextView.Text;
					GlobalDeclare.CurrentPowerStationName = holder.ItemNameTextView.Text;
					// Redrawing makes GetView expand the tapped row and collapse the one expanded
					// before.
					NotifyDataSetChanged();
				};
				view.Tag = holder;
			}
			else
			{
				holder = (VIViewHolder)view.Tag;
			}

			// Because ModifyNum is part of the URL, a new number means a new URL, so a thumbnail
			// cached under the old URL is not reused.
			string imageUrl = GlobalDeclare.RootUrl + "ExportImage.ashx?psid=" + _ItemList[position].UniqueID.ToString() + "&key=Photo&che=s&ModifyNum=" + _ItemList[position].ModifyNum;
			Console.WriteLine("PSLIA GetView ImageUrl=" + imageUrl);
			CornersTransformation cornersTransformation = new CornersTransformation(20d, CornerTransformType.AllRounded);
			// Retries up to 3 times 200 ms apart, rounds all corners by 20, downsamples to 80×80,
			// and uses the bundled placeholder both while loading and on error.
			ImageService.Instance.LoadUrl(imageUrl)
				.Retry(3, 200)
				.Transform(cornersTransformation)
				.DownSample(80, 80)
				.LoadingPlaceholder(LoadingPlaceholderPath, ImageSource.ApplicationBundle)
				.ErrorPlaceholder(ErrorPlaceholderPath, ImageSource.ApplicationBundle)
				.Into(holder.ItemImage);

			// Any option other than "1", "2" or "3" leaves the headline views showing whatever the
			// recycled view last held.
			switch (GlobalDeclare.PowerStationSortOptionID)
			{
				case "1":
					holder.ItemTitleTextView.Text = "今日發電量";
					if (string.IsNullOrEmpty(_ItemList[position].TodayOutputPower))
					{
						holder.ItemTitleValueTextView.SetText("---", TextView.BufferType.Normal);
						holder.ItemTitleUnitTextView.SetText("", TextView.BufferType.Normal);
					}
					else
					{
						// kWhUnitExchange returns the number in [0] and its unit in [1]. Here they
						// go into separate views; further down they are joined with a space.
						string[] todayValue = GlobalDeclare.kWhUnitExchange(_ItemList[position].TodayOutputPower);
						holder.ItemTitleValueTextView.SetText(todayValue[0], TextView.BufferType.Normal);
						holder.ItemTitleUnitTextView.SetText(todayValue[1], TextView.BufferType.Normal);
					}
					break;
				case "2":
					holder.ItemTitleTextView.Text = "累積發電量";
					if (string.IsNullOrEmpty(_ItemList[position].TotalOutputPower))
					{
						holder.ItemTitleValueTextView.SetText("---", TextView.BufferType.Normal);
						holder.ItemTitleUnitTextView.SetText("", TextView.BufferType.Normal);
					}
					else
					{
						string[] totalValue = GlobalDeclare.kWhUnitExchange(_ItemList[position].TotalOutputPower);
						holder.ItemTitleValueTextView.SetText(totalValue[0], TextView.BufferType.Normal);
						holder.ItemTitleUnitTextView.SetText(totalValue[1], TextView.BufferType.Normal);
					}
					break;
				case "3":
					holder.ItemTitleTextView.Text = "建置容量";
					if (string.IsNullOrEmpty(_ItemList[position].PowerStationCapacity.ToString()))
					{
						holder.ItemTitleValueTextView.SetText("---", TextView.BufferType.Normal);
						holder.ItemTitleUnitTextView.SetText("", TextView.BufferType.Normal);
					}
					else
					{
						// Capacity gets the fixed unit " kWp" instead of going through
						// kWhUnitExchange.
						holder.ItemTitleValueTextView.SetText(_ItemList[position].PowerStationCapacity, TextView.BufferType.Normal);
						holder.ItemTitleUnitTextView.SetText(" kWp", TextView.BufferType.Normal);
					}
					break;
			}

			holder.Position = position.ToString();
			// The ID view has to be set on every bind, because both click handlers read the
			// station ID from it.
			holder.ItemIDTextView.Text = _ItemList[position].UniqueID.ToString();
			holder.ItemNameTextView.SetText(_ItemList[position].PowerStationName, TextView.BufferType.Normal);
			// Missing inverter counts show "0" rather than "---".
			if (string.IsNullOrEmpty(_ItemList[position].InverterCount))
			{
				holder.InverterTotalTextView.Text = "0";
			}
			else
			{
				holder.InverterTotalTextView.Text = _ItemList[position].InverterCount;
			}
			if (string.IsNullOrEmpty(_ItemList[position].InverterLive))
			{
				holder.InverterLiveTextView.Text = "0";
			}
			else
			{
				holder.InverterLiveTextView.Text = _ItemList[position].InverterLive;
			}
			if (string.IsNullOrEmpty(_ItemList[position].TodayOutputPower))
			{
				holder.TodayOutputPowerTextView.SetText("---", TextView.BufferType.Normal);
			}
			else
			{
				string[] todayOutput = GlobalDeclare.kWhUnitExchange(_ItemList[position].TodayOutputPower);
				holder.TodayOutputPowerTextView.SetText(todayOutput[0] + " " + todayOutput[1], TextView.BufferType.Normal);
			}
			if (string.IsNullOrEmpty(_ItemList[position].TotalOutputPower))
			{
				holder.TotalOutputPowerTextView.SetText("---", TextView.BufferType.Normal);
			}
			else
			{
				string[] totalOutput = GlobalDeclare.kWhUnitExchange(_ItemList[position].TotalOutputPower);
				holder.TotalOutputPowerTextView.SetText(totalOutput[0] + " " + totalOutput[1], TextView.BufferType.Normal);
			}
			if (string.IsNullOrEmpty(_ItemList[position].PowerStationCity))
			{
				holder.PowerStationCityTextView.SetText("---", TextView.BufferType.Normal);
			}
			else
			{
				// GetCityNameByID also returns "---" for any ID outside "1" to "23".
				holder.PowerStationCityTextView.SetText(GetCityNameByID(_ItemList[position].PowerStationCity), TextView.BufferType.Normal);
			}
			if (string.IsNullOrEmpty(_ItemList[position].Temperature))
			{
				holder.TemperatureTextView.SetText("---", TextView.BufferType.Normal);
			}
			else
			{
				holder.TemperatureTextView.SetText(_ItemList[position].Temperature + " ℃", TextView.BufferType.Normal);
			}
			if (string.IsNullOrEmpty(_ItemList[position].PowerStationCapacity.ToString()))
			{
				holder.PowerStationCapacityTextView.SetText("---", TextView.BufferType.Normal);
			}
			else
			{
				holder.PowerStationCapacityTextView.SetText(_ItemList[position].PowerStationCapacity + " kWp", TextView.BufferType.Normal);
			}
			if (string.IsNullOrEmpty(_ItemList[position].Illumination))
			{
				holder.IlluminationTextView.SetText("---", TextView.BufferType.Normal);
			}
			else
			{
				holder.IlluminationTextView.SetText(_ItemList[position].Illumination + " kWh/kWp", TextView.BufferType.Normal);
			}
			if (string.IsNullOrEmpty(_ItemList[position].AvgIllumination))
			{
				holder.AvgIlluminationTextView.SetText("---", TextView.BufferType.Normal);
			}
			else
			{
				holder.AvgIlluminationTextView.SetText(_ItemList[position].AvgIllumination + " kWh/kWp", TextView.BufferType.Normal);
			}
			// Only the row matching SelectedItemID is highlighted, expanded and animated. Every
			// other bind collapses the row, which also resets recycled views that were expanded.
			if (_ItemList[position].UniqueID.ToString().Equals(SelectedItemID))
			{
				holder.ItemArea.SetBackgroundColor(Color.ParseColor("#37312d"));
				holder.SubItemArea.Visibility = ViewStates.Visible;
				// The slide-in animation replays each time the selected row is bound, including
				// when it scrolls back into view.
				Animation animation = AnimationUtils.MakeInChildBottomAnimation(view.Context);
				view.StartAnimation(animation);
			}
			else
			{
				holder.ItemArea.SetBackgroundResource(Resource.Drawable.ListItemBack);
				holder.SubItemArea.Visibility = ViewStates.Gone;
			}
			// Logs the managed heap size after a forced collection, once per row bound.
			Console.WriteLine("PowerStationGroupItemAdapter_GetView:" + GC.GetTotalMemory(true).ToString());
			return view;
		}

		/// <summary>
		/// Maps a city ID string to its display name. Empty or unlisted IDs keep the "---" default.
		/// </summary>
		public string GetCityNameByID(string CityID)
		{
			string cityName = "---";
			switch (CityID)
			{
				case "1":
					cityName = "臺北市";
					break;
				case "2":
					cityName = "基隆市";
					break;
				case "3":
					cityName = "新北市";
					break;
				case "4":
					cityName = "宜蘭縣";
					break;
				case "5":
					cityName = "新竹市";
					break;
				case "6":
					cityName = "新竹縣";
					break;
				case "7":
					cityName = "桃園市";
					break;
				case "8":
					cityName = "苗栗縣";
					break;
				case "9":
					cityName = "臺中市";
					break;
				case "10":
					cityName = "彰化縣";
					break;
				case "11":
					cityName = "南投縣";
					break;
				case "12":
					cityName = "嘉義市";
					break;
				case "13":
					cityName = "嘉義縣";
					break;
				case "14":
					cityName = "雲林縣";
					break;
				case "15":
					cityName = "臺南市";
					break;
				case "16":
					cityName = "高雄市";
					break;
				case "17":
					cityName = "澎湖縣";
					break;
				case "18":
					cityName = "金門縣";
					break;
				case "19":
					cityName = "屏東縣";
					break;
				case "20":
					cityName = "臺東縣";
					break;
				case "21":
					cityName = "花蓮縣";
					break;
				case "22":
					cityName = "連江縣";
					break;
				case "23":
					cityName = "其他區域";
					break;
			}
			return cityName;
		}

		public int dp2px(int DpValue)
		{
			// Converts density-independent pixels to device pixels for this screen. For example,
			// 10 dp at density 2.0 gives 20 px, and the int cast drops any fraction.
			int px = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, DpValue, _activity.Resources.DisplayMetrics);
			return px;
		}

		/// <summary>
		/// Keeps a row's views so a recycled row can skip FindViewById. It extends Java.Lang.Object
		/// so it can be stored in View.Tag.
		/// </summary>
		internal class VIViewHolder : Java.Lang.Object
		{
			internal ImageViewAsync ItemImage;
			internal ImageViewAsync ItemBackImage;
			internal LinearLayout RootArea;
			internal LinearLayout ItemArea;
			internal LinearLayout SubItemArea;
			internal TextView ItemNameTextView;
			internal TextView ItemIDTextView;
			internal ImageView BLightImageView;
			internal ImageView GLightImageView;
			internal TextView InverterTotalTextView;
			internal TextView InverterLiveTextView;
			internal TextView ItemTitleTextView;
			internal TextView ItemTitleValueTextView;
			internal TextView ItemTitleUnitTextView;
			internal TextView TodayOutputPowerTextView;
			internal TextView TotalOutputPowerTextView;
			internal TextView IlluminationTextView;
			internal TextView AvgIlluminationTextView;
			internal TextView PowerStationCapacityTextView;
			internal TextView TemperatureTextView;
			internal TextView PowerStationCityTextView;
			internal string Position;
		}
	}
}

#pragma warning restore 1591
