/*
 * Fetches a URL's text on a background thread with a 1.5-second timeout and returns it as the
 * task's result. It defines no OnPostExecute, so nothing in this file acts on the string once it
 * returns. The file also declares the data classes for stations, station lists, groups, cities,
 * districts, and generic id and name items.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.OS;
using Newtonsoft.Json;
using RestSharp;

namespace DalriNo
{
    public class PowerStationJsonDownloadTask : AsyncTask<string, Java.Lang.Void, string>
    {
        public string Url { get; private set; }
        public PowerStationJsonDownloadTask()
        {
        }
        protected override string RunInBackground(params string[] @params)
        {
            // Only the first argument is used; Url keeps it so callers can read it after the task
            // runs.
            Url = @params[0];
            return DownloadRemoteString(Url);
        }
        string DownloadRemoteString(string url)
        {
            string result = "";
            // A null, empty or blank URL skips the request entirely.
            if (!String.IsNullOrWhiteSpace(url))
            {
                try
                {
                    // Network errors and the 1500 ms timeout throw inside DownloadString and are
                    // swallowed by the empty catch, leaving the result empty.
                    var webClient = new CyvenoWebClient();
                    webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                    String strResult = webClient.DownloadString(url);
                    // A reply of exactly "error" or "no", or an empty one, is treated like a
                    // failure; the check is case-sensitive, so "No" passes through.
                    if ((!strResult.Equals("error")) & (!strResult.Equals("no")) & !String.IsNullOrEmpty(strResult))
                    {
                        result = strResult;
                    }
                }
                catch
                {
                }
            }
            return result;
        }
        protected override void OnPreExecute()
        {
        }
    }
    /// <summary>
    /// City and district are numeric ids here, while PowerStationListItemObj holds them as strings.
    /// </summary>
    public class PowerStationItemObj
    {
        public Int32 PowerStationID { get; set; }
        public String PowerStationName { get; set; }
        public Int32 PowerStationCity { get; set; }
        public Int32 PowerStationDistrict { get; set; }
    }

    /// <summary>
    /// Most fields are strings for display; the status counts Normal, Alert, Error and OffLine and
    /// the Style value are integers.
    /// </summary>
    public class PowerStationListItemObj
    {
        public int UniqueID { get; set; }
        public string PowerStationName { get; set; }
        public string PowerStationCapacity { get; set; }
        public string PowerStationCity { get; set; }
        public string PowerStationDistrict { get; set; }
        public string InverterLive { get; set; }
        public string InverterCount { get; set; }
        public string TodayOutputPower { get; set; }
        public string TotalOutputPower { get; set; }
        public string Temperature { get; set; }
        public string Illumination { get; set; }
        public string AvgIllumination { get; set; }
        public string ModifyNum { get; set; }
        public int Normal { get; set; }
        public int Alert { get; set; }
        public int Error { get; set; }
        public int OffLine { get; set; }
        public int Style { get; set; }
    }
    /// <summary>
    /// Groups made by GroupConfigActivity.AddGroup get only an id and a name, so both member lists
    /// are null at that point.
    /// </summary>
    public class PowerStationGroupItemObj
    {
        /// <summary>
        /// GroupConfigItemAdapter uses this id as the row id and compares it as text with
        /// GlobalDeclare.GCSelectdID.
        /// </summary>
        public int PowerStationGroupID { get; set; }
        public string PowerStationGroupName { get; set; }
        public List<int> PowerStationGroupMemberID { get; set; }//存發電場ID清單
        public List<PowerStationItemObj> PowerStationGroupMember { get; set; }//存發電場清單
    }
    public class CityItemObj
    {
        public int CityID { get; set; }
        public string CityName { get; set; }
        public int PSCount { get; set; }
    }
    public class DistrictItemObj
    {
        public int DistrictID { get; set; }
        public string DistrictName { get; set; }
        public int PSCount { get; set; }
    }
    public class BaseItem
    {
        public int ItemID { get; set; }
        public string ItemName { get; set; }
        /// <summary>
        /// ToString returns ItemName, so code that formats the item as text shows its name.
        /// </summary>
        public override string ToString()
        {
            return ItemName;
        }
    }
}
