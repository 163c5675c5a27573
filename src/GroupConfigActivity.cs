/*
 * Manages the user's station groups, which are kept in the shared list
 * GlobalDeclare.PowerStationGroupItemList. The activity binds that list to a ListView. Its adapter
 * builds rows whose buttons select, delete, rename or open a group. Each add, and each delete or
 * rename that finds its id, edits the list in place and then serializes the whole list to JSON for
 * GlobalDeclare.WriteXml. GlobalDeclare.GCSelectdID holds the id of the expanded row as text: a
 * row tap sets it, and each edit clears it. GlobalDeclare.LastActTime is updated on every touch
 * and checked on resume, so an idle user is sent to LoginActivity.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.OS;
using RestSharp;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.Util;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Newtonsoft.Json;
using FFImageLoading;
using FFImageLoading.Views;
using FFImageLoading.Transformations;
using Android.Views.Animations;

namespace DalriNo
{
	/// <summary>
	/// Lists the saved station groups and lets the user add, rename, delete or open them; each
	/// change rewrites the Group entry in DalriNoConfig.xml.
	/// </summary>
	[Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
	public class GroupConfigActivity : Activity
	{
		private ListView _ItemListView;
		private ImageButton _AddButton;
		protected override void OnCreate(Bundle savedInstanceState)
		{
			// SetStatusBarColor needs API 21 or later, so older devices keep the theme's status
			// bar.
			if ((int)Android.OS.Build.VERSION.SdkInt >= 21)
			{
				Window.ClearFlags(WindowManagerFlags.TranslucentStatus);

				// Add Status Bar Color
				Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
				Window.SetStatusBarColor(Android.Graphics.Color.Argb(255, 62, 62, 63));
			}

			// set to Portrait mode
			RequestedOrientation = ScreenOrientation.Portrait;
			base.OnCreate(savedInstanceState);

			SetContentView(Resource.Layout.GroupConfigLayout);

			ImageView PreviousButton = FindViewById<ImageView>(Resource.Id.GroupConfigLayout_PreviousImageView);
			// Swaps to the pressed image on Down and back to the normal image on Up; only Up
			// closes the activity, so a drag away still ends on Up.
			PreviousButton.Touch += (sender, e) =>
			 {
				 if (e.Event.Action == Android.Views.MotionEventActions.Down)
					{
					 PreviousButton.SetImageResource(Resource.Drawable.Previous_p);
					}
					else if (e.Event.Action == Android.Views.MotionEventActions.Up)
					{
					 PreviousButton.SetImageResource(Resource.Drawable.Previous);
					 Finish();
					}
			 };
			_AddButton = FindViewById<ImageButton>(Resource.Id.GroupConfigLayout_AddButton);
			// Each tap inflates a fresh edit dialog; touches outside it are ignored, so it closes
			// only through its own Save or Close button.
			_AddButton.Click += (sender, e) =>
			{
				var content = LayoutInflater.Inflate(Resource.Layout.GroupConfigEditDialogLayout, null);
				AlertDialog.Builder builder = new AlertDialog.Builder(this);

				var AddDialog = builder.Create();
				AddDialog.SetView(content);
				AddDialog.SetCanceledOnTouchOutside(false);
				EditText _GNEditText = content.FindViewById<EditText>(Resource.Id.GroupConfigEditDialogLayout_GNEditText);

				//AddButton
				ImageButton AddButton = content.FindViewById<ImageButton>(Resource.Id.GroupConfigEditDialogLayout_SaveButton);
				AddButton.Click += (s, args) =>
				{
					// An empty name turns the field red and keeps the dialog open; a name of only
					// spaces counts as non-empty and is added.
					if (!string.IsNullOrEmpty(_GNEditText.Text))
					{
						_GNEditText.SetBackgroundColor(Android.Graphics.Color.ParseColor("#ffffff"));
						// AddGroup changes the list itself, so the list is rebound to show the new
						// row.
						AddGroup(_GNEditText.Text);
						LoadListViewData();
						AddDialog.Dismiss();
					}
					else
					{
						_GNEditText.SetBackgroundColor(Android.Graphics.Color.ParseColor("#ff0000"));
					}
				};

				//CancelButton
				ImageButton CancelButton = content.FindViewById<ImageButton>(Resource.Id.GroupConfigEditDialogLayout_CloseButton);
				CancelButton.Click += (s, args) =>
				{
					AddDialog.Dismiss();
					// Rebinding on cancel is harmless because nothing in the list changed.
					LoadListViewData();
				};

				AddDialog.Show();
			};

			//region listview設定
			TextView tvEmptyView = FindViewById<TextView>(Resource.Id.GroupConfigLayout_EmptyText);
			tvEmptyView.Visibility = ViewStates.Gone;//暫時隱藏
			_ItemListView = FindViewById<ListView>(Resource.Id.GroupConfigLayout_ItemListView);
			_ItemListView.EmptyView = tvEmptyView;

			//加載listview
			LoadListViewData();
			//endregion
        }

		protected override void OnPause()
		{
			base.OnPause();
		}
		public override bool DispatchTouchEvent(MotionEvent ev)
		{
			// 如果有觸控事件發生, 就將 LastActTime 改為現在的時間
			// 用來判斷上一次有觸控事件發生至今有多少時間
			GlobalDeclare.LastActTime = DateTime.Now;
			return base.DispatchTouchEvent(ev);
		}
		protected override void OnResume() 
		{
			base.OnResume();
			TimeSpan lastActSpan = new TimeSpan(DateTime.Now.Ticks - GlobalDeclare.LastActTime.Ticks); 
			
			// 如果距上一次觸控事件發生時間大於 120 秒, 以下判斷式成立
			if (lastActSpan.TotalSeconds > 120)
			{
				// StartActivity followed by Finish removes this screen from the back stack, so
				// Back from the login screen does not return here.
				Intent mainIntent = new Intent(this, typeof(LoginActivity));
				StartActivity(mainIntent); // 轉換畫面執行
				Finish();
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			// Releases this activity's managed peer once Android has destroyed it, then forces a
			// garbage collection.
			Dispose();
			System.GC.Collect();
		}

		/// <summary>
		/// A new adapter over the same shared list is built on each call, so the ListView redraws
		/// from the list's current contents.
		/// </summary>
		private void LoadListViewData()
		{
			GroupConfigItemAdapter _Adapter = new GroupConfigItemAdapter(this, GlobalDeclare.PowerStationGroupItemList);
			_ItemListView.Adapter = _Adapter;
		}
		/// <summary>
		/// Clears the expanded row. On first use it creates the list and gives the group id 1;
		/// otherwise the id comes from GlobalDeclare.GetMaxID. It then appends the group and saves
		/// the whole list.
		/// </summary>
		public void AddGroup(string GName)
		{
			// Clearing the selection makes every row draw collapsed after the caller rebinds the
			// list.
			GlobalDeclare.GCSelectdID="";
			int GMID = 1;
			if (GlobalDeclare.PowerStationGroupItemList == null)
			{
				GlobalDeclare.PowerStationGroupItemList = new List<PowerStationGroupItemObj>();
			}
			else
			{
				GMID = GlobalDeclare.GetMaxID();
			}
			PowerStationGroupItemObj NewGroupItem = new PowerStationGroupItemObj();
			NewGroupItem.PowerStationGroupName = GName;
			NewGroupItem.PowerStationGroupID = GMID;
			GlobalDeclare.PowerStationGroupItemList.Add(NewGroupItem);
			// The entire list is serialized, not just the new group, so after this call the stored
			// Group entry matches the in-memory list.
			string json = JsonConvert.SerializeObject(GlobalDeclare.PowerStationGroupItemList);
			GlobalDeclare.WriteXml("DalriNoConfig.xml", "Group", json);
		}

    }

	/// <summary>
	/// The adapter keeps a reference to the list it is given, not a copy. Edits made through
	/// GlobalDeclare.PowerStationGroupItemList therefore show up after NotifyDataSetChanged.
	/// </summary>
	class GroupConfigItemAdapter : BaseAdapter
	{
		private List<PowerStationGroupItemObj> _ItemList;
		Android.App.Activity _activity;
		private ImageView _FunctionImageView;
		public GroupConfigItemAdapter(Android.App.Activity activity, List<PowerStationGroupItemObj> DataSource)
		{
			_activity = activity;
			_ItemList = DataSource;
		}
		public override int Count
		{
			get { return _ItemList.Count; }
		}
		/// <summary>
		/// Rows read _ItemList by position, and GetItemId supplies the group id, so no item object
		/// is handed out here.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return null;
		}
		public override long GetItemId(int position)
		{
			return _ItemList[position].PowerStationGroupID;
		}
		/// <summary>
		/// Recycles convertView. Handlers are wired only when a row view is first inflated, and
		/// they read the id from the holder when tapped. So a recycled view's buttons act on
		/// whichever group its holder text shows at that moment.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			VIViewHolder holder = null;
			View view = convertView;
			if (view == null)
			{
				view = _activity.LayoutInflater.Inflate(Resource.Layout.GroupConfigItemLayout, null);
				holder = new VIViewHolder();
				holder.ItemArea = view.FindViewById<LinearLayout>(Resource.Id.GroupConfigItemLayout_WorkArea);
				holder.SubItemArea = view.FindViewById<LinearLayout>(Resource.Id.GroupConfigItemLayout_SubArea);
				// The handler is attached before ItemIDTextView is assigned, but it reads that
				// field only when tapped, by which time the holder is complete.
				holder.ItemArea.Click += (sender,e) =>
				{
					// Marks this row as expanded; NotifyDataSetChanged redraws all rows, so the
					// previously expanded one collapses.
					GlobalDeclare.GCSelectdID = holder.ItemIDTextView.Text;
					this.NotifyDataSetChanged();
				};
				holder.ItemIDTextView = view.FindViewById<TextView>(Resource.Id.GroupConfigItemLayout_HideItemID);
				holder.ItemNameTextView = view.FindViewById<TextView>(Resource.Id.GroupConfigItemLayout_ItemName);
				holder.DelImageButton = view.FindViewById<ImageButton>(Resource.Id.GroupConfigItemLayout_DelButton);
				holder.DelImageButton.Touch += (s, e) =>
				{
				if (e.Event.Action == Android.Views.MotionEventActions.Down)
				{
					holder.DelImageButton.SetImageResource(Resource.Drawable.Del_p);
				}
				else if (e.Event.Action == Android.Views.MotionEventActions.Up)
					{
						holder.DelImageButton.SetImageResource(Resource.Drawable.Del);
						AlertDialog.Builder builder = new AlertDialog.Builder(_activity);
						builder.SetTitle("刪除群組");
						builder.SetMessage("確定刪除?");
						// The labels are paired opposite to the button types: the negative button,
						// labelled OK, deletes, and the positive button, labelled Cancel, only
						// closes.
						builder.SetPositiveButton("Cancel", (EventHandler<DialogClickEventArgs>)null);
						builder.SetNegativeButton("OK", (EventHandler<DialogClickEventArgs>)null);
						AlertDialog ConfirmDialog = builder.Create();
						ConfirmDialog.Show();
						// GetButton is called after Show because the dialog's buttons exist only
						// once it has been created and shown.
						Button Buttonp = ConfirmDialog.GetButton((int)DialogButtonType.Positive);
						Button Buttonn = ConfirmDialog.GetButton((int)DialogButtonType.Negative);
						// Attaching Click replaces the dialog's own button listener, so each
						// handler calls Dismiss itself.
						Buttonn.Click += (sender, args) =>
						{
							// Deletes by the id text shown in this row; the adapter's list is the
							// same object DelGroupByID edits, so the redraw shows the removal.
							DelGroupByID(holder.ItemIDTextView.Text);
							ConfirmDialog.Dismiss();
							this.NotifyDataSetChanged();
						};
						Buttonp.Click += (sender, args) =>
						{
							ConfirmDialog.Dismiss();
						};
					}
				};
				holder.ReNameImageButton = view.FindViewById<ImageButton>(Resource.Id.GroupConfigItemLayout_ReNameButton);
				holder.ReNameImageButton.Touch += (s, e) =>
				{
				if (e.Event.Action == Android.Views.MotionEventActions.Down)
					{
						holder.ReNameImageButton.SetImageResource(Resource.Drawable.Edit_p);
					}
					else if (e.Event.Action == Android.Views.MotionEventActions.Up)
					{
						holder.ReNameImageButton.SetImageResource(Resource.Drawable.Edit);

						// Rename reuses the add dialog's layout, so its field starts empty rather
						// than holding the current name.
						var content = _activity.LayoutInflater.Inflate(Resource.Layout.GroupConfigEditDialogLayout, null);
						AlertDialog.Builder builder = new AlertDialog.Builder(_activity);

						var EditDialog = builder.Create();

						EditDialog.SetView(content);
						EditDialog.SetCanceledOnTouchOutside(false);
						EditText _GNEditText = content.FindViewById<EditText>(Resource.Id.GroupConfigEditDialogLayout_GNEditText);
						ImageButton AddButton = content.FindViewById<ImageButton>(Resource.Id.GroupConfigEditDialogLayout_SaveButton);
						AddButton.Click += (sender, args) =>
						{
							if (!string.IsNullOrEmpty(_GNEditText.Text))
							{
								_GNEditText.SetBackgroundColor(Android.Graphics.Color.ParseColor("#ffffff"));
								// Only a non-empty name renames, saves and redraws; an empty one
								// leaves the dialog open with the field marked red.
								ReNameGroupByID(holder.ItemIDTextView.Text, _GNEditText.Text);
								EditDialog.Dismiss();
								this.NotifyDataSetChanged();
							}
							else
							{
								_GNEditText.SetBackgroundColor(Android.Graphics.Color.ParseColor("#ff0000"));
							}
						};
						ImageButton CancelButton = content.FindViewById<ImageButton>(Resource.Id.GroupConfigEditDialogLayout_CloseButton);
						CancelButton.Click += (sender, i) =>
						{
							EditDialog.Dismiss();
						};


						EditDialog.Show();
					}
				};
				holder.GoImageButton = view.FindViewById<ImageButton>(Resource.Id.GroupConfigItemLayout_GoButton);
				holder.GoImageButton.Touch += (s, e) =>
				{
				if (e.Event.Action == Android.Views.MotionEventActions.Down)
					{
						holder.GoImageButton.SetImageResource(Resource.Drawable.Go_p);
					}
					else if (e.Event.Action == Android.Views.MotionEventActions.Up)
					{
						holder.GoImageButton.SetImageResource(Resource.Drawable.Go);
						// Stores the chosen group's id and name in GlobalDeclare for the next
						// screen. This activity is not finished, so Back returns to the group
						// list.
						GlobalDeclare.GCSelectdID = holder.ItemIDTextView.Text;
						GlobalDeclare.GCSelectdName = holder.ItemNameTextView.Text;
						Intent mainIntent = new Intent(_activity, typeof(GroupMemberConfigActivity));
						_activity.StartActivity(mainIntent); // 轉換畫面執行
					}
				};
				view.Tag = holder;
			}
			else
			{
				holder = (VIViewHolder)view.Tag;
			}

			// Both texts are rebound on every call, including for recycled views, so the hidden id
			// always belongs to the group at this position.
			holder.ItemIDTextView.Text = _ItemList[position].PowerStationGroupID.ToString();
			holder.ItemNameTextView.SetText(_ItemList[position].PowerStationGroupName, TextView.BufferType.Normal);

			// GCSelectdID holds the id as text, so the int id is converted before comparing.
			if (_ItemList[position].PowerStationGroupID.ToString().Equals(GlobalDeclare.GCSelectdID))
			{
				holder.SubItemArea.Visibility = ViewStates.Visible;
				//展開子選單時的動畫
				Animation anim = AnimationUtils.MakeInChildBottomAnimation(view.Context);
				view.StartAnimation(anim);
			}
			else
			{
				holder.SubItemArea.Visibility = ViewStates.Gone;
			}
			// GetTotalMemory(true) waits for a garbage collection before measuring, so drawing
			// each row also runs a collection.
			System.Console.WriteLine("GroupConfigItemAdapter_GetView:" + System.GC.GetTotalMemory(true).ToString());

			return view;
		}
		/// <summary>
		/// Scans for the first group whose id text equals GID, then removes it, saves and stops. An
		/// unknown id changes nothing and writes nothing, but the selection is still cleared.
		/// </summary>
		public void DelGroupByID(string GID)
		{
			GlobalDeclare.GCSelectdID = "";
			if (GlobalDeclare.PowerStationGroupItemList != null)
			{
				for (int i = 0; i < GlobalDeclare.PowerStationGroupItemList.Count; i++)
				{
					if ((GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupID.ToString().Equals(GID)))
					{
						GlobalDeclare.PowerStationGroupItemList.RemoveAt(i);
						string json = JsonConvert.SerializeObject(GlobalDeclare.PowerStationGroupItemList);
						GlobalDeclare.WriteXml("DalriNoConfig.xml", "Group", json);
						// The break ends the scan right after RemoveAt, which would otherwise
						// shift the next item into index i and skip it.
						break;
					}
				}
			}
		}
		/// <summary>
		/// Uses the same lookup as DelGroupByID, but only the name changes, so the group's id and
		/// member lists keep their values.
		/// </summary>
		public void ReNameGroupByID(string GID, string GName)
		{
			GlobalDeclare.GCSelectdID = "";
			if (GlobalDeclare.PowerStationGroupItemList != null)
			{
				for (int i = 0; i < GlobalDeclare.PowerStationGroupItemList.Count; i++)
				{
					if ((GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupID.ToString().Equals(GID)))
					{
						GlobalDeclare.PowerStationGroupItemList[i].PowerStationGroupName = GName;
						string json = JsonConvert.SerializeObject(GlobalDeclare.PowerStationGroupItemList);
						GlobalDeclare.WriteXml("DalriNoConfig.xml", "Group", json);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Holds one row's views in view.Tag; it derives from Java.Lang.Object because Tag stores a
		/// Java object.
		/// </summary>
		internal class VIViewHolder : Java.Lang.Object
		{
			internal LinearLayout ItemArea;
			internal LinearLayout SubItemArea;
			internal TextView ItemNameTextView;
			internal TextView ItemIDTextView;
			internal ImageButton GoImageButton;
			internal ImageButton DelImageButton;
			internal ImageButton ReNameImageButton;
		}
	}
}
