/*
 * Downloads report text on a background thread. Back on the UI thread it parses the text into
 * GlobalDeclare.InverterReportItemList and empties the content frame of the activity passed in.
 * The URL is the first argument given to Execute. RunInBackground stores it in Url and fetches it
 * through CyvenoWebClient, so the request times out after 1.5 seconds. Any failure, or a reply of
 * exactly "error" or "no", yields an empty string. The file also declares two plain data classes.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Android.OS;
using Android.Widget;
using Newtonsoft.Json;
using RestSharp;

namespace DalriNo
{
    public class InverterReportJsonDownloadTask : AsyncTask<string, Java.Lang.Void, string>
    {
        /// <summary>
        /// This activity must contain InverterReportLayout_ContentFrameLayout, because
        /// OnPostExecute looks that frame up after a successful parse.
        /// </summary>
        readonly Android.App.Activity _Activity;
        public string Url { get; private set; }
        public InverterReportJsonDownloadTask(Android.App.Activity TgtActivity)
        {
            _Activity = TgtActivity;
        }
        protected override string RunInBackground(params string[] @params)
        {
            Url = @params[0];
            return DownloadRemoteString(Url);
        }
        string DownloadRemoteString(string url)
        {
            string result = "";
            if (!String.IsNullOrWhiteSpace(url))
            {
                try
                {
                    // A new client is made per call; exceptions from it, including a timeout, fall
                    // into the empty catch, and the method returns an empty result.
                    var webClient = new CyvenoWebClient();
                    webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                    String strResult = webClient.DownloadString(url);
                    // The comparisons are case-sensitive, so a reply of "Error" is kept while
                    // "error" is dropped.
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
        protected override void OnPostExecute(string result)
        {
            // Because DownloadRemoteString already filters these values, only a non-empty reply
            // reaches deserialization here; a reply that is not the list changes nothing.
            if ((!result.Equals("error")) & (!result.Equals("no")) & !String.IsNullOrEmpty(result))
            {
                try
                {
                    // A parse failure returns early, leaving the previous list and the frame
                    // untouched.
                    GlobalDeclare.InverterReportItemList = JsonConvert.DeserializeObject<List<InverterReportItemObj>>(result);
                }
                catch
                {
                    return;
                }
                // The frame is emptied only after a successful parse.
                FrameLayout funcFrame = (FrameLayout)_Activity.FindViewById(Resource.Id.InverterReportLayout_ContentFrameLayout);
                funcFrame.RemoveAllViews();
            }
        }
    }
    /// <summary>
    /// Plain property holder with every value kept as a string, including numbers and times.
    /// </summary>
    public class RealTimeItemObj
    {
        public string InverterID { get; set; }
        public string DcVol { get; set; }
        public string DcCurrent { get; set; }
        public string AcVol { get; set; }
        public string AcCurrent { get; set; }
        public string OutputPower { get; set; }
        public string LogTime { get; set; }
        public string TotalOutputPower { get; set; }
    }
    public class DataLoggerEventItemObj
    {
        public string LogTime { get; set; }
        public string DeviceID { get; set; }
        public string Description { get; set; }
    }
}
