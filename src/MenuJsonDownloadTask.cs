/*
 * Fetches the home menu as JSON and binds it to a grid, in the order Android's AsyncTask runs its
 * steps. OnPreExecute shows the spinner on the UI thread, RunInBackground downloads on a worker
 * thread, and OnPostExecute dismisses the spinner and binds the items on the UI thread. The menu
 * list and its adapter are also stored in GlobalDeclare, so other code can reach them.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Views;
using Newtonsoft.Json;


namespace DalriNo
{
    /// <summary>
    /// Downloads the home menu JSON off the UI thread behind a blocking spinner and binds its items
    /// to the grid. If the result is empty, it fills GlobalDeclare.MenuItemList with a built-in list
    /// of 11 items instead.
    /// </summary>
    public class MenuJsonDownloadTask : AsyncTask<string, Java.Lang.Void, string>  
    {
        public string Url { get; private set; }
        private readonly Activity _Activity;
        private readonly GridView _GridView;
        private ProgressDialog dialog;
        private Context context;

        public MenuJsonDownloadTask(Activity TgtActivity, GridView TgtGridView)
        {
            _Activity = TgtActivity;
            _GridView = TgtGridView;
            // The spinner dialog is built from the grid's context, so it belongs to the screen
            // that shows the grid.
            this.context = _GridView.Context;
        }

        /// <summary>
        /// Runs on a worker thread. Only the first parameter is used as the URL, and it is kept in
        /// Url.
        /// </summary>
        protected override string RunInBackground(params string[] @params)
        {
            Url = @params[0];
            return DownloadRemoteJson(Url);
        }

        private string DownloadRemoteJson(string url)
        {
            // A blank URL throws here on the worker thread. This check sits outside the try block,
            // so that exception is not turned into null.
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentException("url must not be null, empty, or whitespace");
            }

            try
            {
                CyvenoWebClient wc = new CyvenoWebClient();
                wc.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                return wc.DownloadString(url);
            }
            catch (Exception)
            {
                // A failed download of any kind returns null, which OnPostExecute treats like an
                // empty reply.
                return null;
            }
        }


        protected override void OnPreExecute()
        {
            this.dialog = new ProgressDialog(this.context);
            this.dialog.SetProgressStyle(ProgressDialogStyle.Spinner);
            this.dialog.Indeterminate = false;
            // The spinner cannot be cancelled, so it stays on screen until OnPostExecute dismisses
            // it.
            this.dialog.SetCancelable(false);
            this.dialog.SetMessage("Loading...");
            this.dialog.Show();
        }

        protected override void OnPostExecute(string result)
        {
            if (dialog.IsShowing)
            {
                dialog.Dismiss();
            }

            // Each built-in item has an empty image name. Only the item with UniqueID 7 has a
            // class name, "RealTimeDataActivity".
            if(string.IsNullOrEmpty(result))
            {
                GlobalDeclare.MenuItemList = new List<MenuItemObj>();

                var MItem = new MenuItemObj();
                MItem.UniqueID = 1;
                MItem.MenuItemName = "案場列表";
                MItem.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem);

                var MItem1 = new MenuItemObj();
                MItem1.UniqueID = 2;
                MItem1.MenuItemName = "運轉狀態";
                MItem1.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem1);

                var MItem2 = new MenuItemObj();
                MItem2.UniqueID = 3;
                MItem2.MenuItemName = "發電效益";
                MItem2.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem2);

                var MItem3 = new MenuItemObj();
                MItem3.UniqueID = 4;
                MItem3.MenuItemName = "逆變器效益";
                MItem3.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem3);

                var MItem4 = new MenuItemObj();
                MItem4.UniqueID = 5;
                MItem4.MenuItemName = "財務效益";
                MItem4.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem4);

                var MItem5 = new MenuItemObj();
                MItem5.UniqueID = 6;
                MItem5.MenuItemName = "年度比較";
                MItem5.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem5);

                var MItem6 = new MenuItemObj();
                MItem6.UniqueID = 7;
                MItem6.MenuItemName = "即時數據";
                MItem6.MenuItemImage = "";
                MItem6.MenuItemClassName = "RealTimeDataActivity";
                GlobalDeclare.MenuItemList.Add(MItem6);

                var MItem7 = new MenuItemObj();
                MItem7.UniqueID = 8;
                MItem7.MenuItemName = "異常紀錄";
                MItem7.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem7);

                var MItem8 = new MenuItemObj();
                MItem8.UniqueID = 9;
                MItem8.MenuItemName = "智能診斷";
                MItem8.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem8);

                var MItem9 = new MenuItemObj();
                MItem9.UniqueID = 10;
                MItem9.MenuItemName = "系統設定";
                MItem9.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem9);


                var MItem10 = new MenuItemObj();
                MItem10.UniqueID = 11;
                MItem10.MenuItemName = "系統登出";
                MItem10.MenuItemImage = "";
                GlobalDeclare.MenuItemList.Add(MItem10);

                GlobalDeclare.MenuAdapter = new MenuItemAdapter(_Activity, GlobalDeclare.MenuItemList);
                _GridView.Adapter = GlobalDeclare.MenuAdapter;
            }
            else if (!result.Equals("error") & !result.Equals("no"))
            {
                GlobalDeclare.MenuItemList = JsonConvert.DeserializeObject<List<MenuItemObj>>(result);
                GlobalDeclare.MenuAdapter = new MenuItemAdapter(_Activity, GlobalDeclare.MenuItemList);
                _GridView.Adapter = GlobalDeclare.MenuAdapter;
            }
        }
    }
}
