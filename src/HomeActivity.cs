/*
 * Shows the home menu grid. It wires the grid's empty text and starts MenuJsonDownloadTask with a
 * MenuData.ashx URL; that task downloads the menu and binds it to the grid.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;


namespace DalriNo
{
    /// <summary>
    /// 首頁
    /// </summary>
    [Activity(Label = "DalriNo", Theme = "@android:style/Theme.Light.NoTitleBar")]
    public class HomeActivity : Android.App.Activity
    {
        private GridView _MenuGridView;
        private string QueryUrl = "";
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.HomeLayout);

            TextView EmptyView = FindViewById<TextView>(Resource.Id.HomeLayout_EmptyText);
            EmptyView.Visibility = ViewStates.Gone;

            _MenuGridView = FindViewById<GridView>(Resource.Id.HomeLayout_MenuGridView);
            _MenuGridView.EmptyView = EmptyView;

            // Adding the current TickCount as the Tick value gives each request a different URL,
            // for example "...MenuData.ashx?Tick=834112".
            QueryUrl = GlobalDeclare.RootUrl + "MenuData.ashx?Tick=" + System.Environment.TickCount.ToString();
            var download = new MenuJsonDownloadTask(this , _MenuGridView);
            download.Execute(QueryUrl);
        }
    }
}
