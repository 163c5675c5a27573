/*
 * Holds the app's shared state in static fields, plus static helpers that screens call directly.
 * The fetch methods build request URLs from RootUrl and UserID and download station permissions or
 * the station list. They store the parsed JSON in static lists and report progress through status
 * strings ("", then "run", then "success", "done" or "fail"); callers poll these strings because
 * the entry points are async void. After a successful permission download,
 * PowerStationPermissionProcess rebuilds the autocomplete names, the per-city and per-district
 * counts and the group memberships from UserOwnPowerStationList. The unit helpers turn raw kWh or
 * kWp strings into a display number plus a unit label. remoteData posts JSON synchronously, with a
 * retry counter shared across calls, and the Xml helpers read and write single child elements of a
 * config file under AppPath.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Hardware;
using Android.Media;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using Newtonsoft.Json;
using RestSharp;
using System.Xml.Linq;
using System.Xml;
using System.Timers;
using Android.Views.InputMethods;
using System.Threading;
using System.Threading.Tasks;

namespace DalriNo
{
    /// <summary>
    /// State lives in static fields shared by the whole process, and the fetch methods overwrite
    /// them in place. A screen therefore sees new data only after the matching status field
    /// changes, and a reference it took earlier still points at the old object.
    /// </summary>
    class GlobalDeclare
    {
        ////Application Common
        public static int TimeOut = 0;
        public static DateTime LastActTime;
        public static Boolean TimeOutFlag = true;
        public static string SystemVersion = "";
        public static string ServerVersion = "";
        public static string Remember1 = "";
        public static string Remember2 = "";
        public static string LoginUser = "";
        public static string LoginPass = "";
        public static string NotifySet = "";

        /// <summary>
        /// Prefix for each .ashx request built in this class. The user ID is appended as the uid
        /// query parameter and, for the current station list, SystemVersion as ver.
        /// </summary>
        public static string RootUrl = "http://solar.example/SolarDataDevelopment/";
        public static string HomePath;
        public static Context CurrentContext;
        //User
        public static string LoginStatus = "";
        public static string UserName = "";
        /// <summary>
        /// Inserted as is into the uid query parameter of the permission and station-list requests,
        /// so it must be set before they run. An empty value still sends a request, with "uid=" and
        /// nothing after it.
        /// </summary>
        public static string UserID = "";
        public static string TokenStr = "";
        //UserOwnPowerStation
        public static string PowerStationPermissionStatus = "";
        /// <summary>
        /// Replaced wholesale by each successful permission download. The lookup methods read its
        /// Count directly, so it must be assigned before any of them is called.
        /// </summary>
        public static List<PowerStationItemObj> UserOwnPowerStationList;
        /// <summary>
        /// Station names in download order, recreated on each permission pass. The string array
        /// copy beside it is refreshed only when at least one name was added.
        /// </summary>
        public static List<string> PSAutoCompleteList;
        public static string[] PSAutoCompleteStringArray;
        //SelectedArea
        public static string SelectdSPSAID;
        public static string SelectdSPSAName;
        public static string CurrentSPSAID = "";
        public static string CurrentSPSAName = "";
        public static string SelectdSPSDID;
        public static string SelectdSPSDName;
        public static string CurrentSPSDID = "";
        public static string CurrentSPSDName = "";
        public static string SelectdSPSGID;
        public static string SelectdSPSGName;
        public static string CurrentSPSGID = "";
        public static string CurrentSPSGName = "";
        //PowerStationList
        public static DateTime PSLTime;
        /// <summary>
        /// Same lifecycle as PowerStationPermissionStatus. Both station-list entry points write it,
        /// so when calls overlap, the one that finishes last decides its value.
        /// </summary>
        public static string PowerStationListStatus = "";
        /// <summary>
        /// Replaced only on a successful download; "done" or "fail" keeps the previous list.
        /// </summary>
        public static List<PowerStationListItemObj> PowerStationListItemList;
        public static string PowerStationListUpdateStatus = "";
        public static List<PowerStationListItemObj> PowerStationListUpdateItemList;
        public static string PSLSelectdID;
        public static string PowerStationSortOption = "今日發電量";
        public static string SelectdPowerStationSortOption = "今日發電量";
        public static string PowerStationSortOptionID = "1";
        public static string SelectdPowerStationSortOptionID = "1";
        public static string PowerStationSortOptionID2 = "1";
        public static string SelectdPowerStationSortOptionID2 = "1";
        public static string PowerStationSearchName;
        public static List<PowerStationListItemObj> SPSLItemList;
        //OperationState
        public static string OperationStateStatus = "";
        public static List<OperationStateItemObj> OperationStateItemList;
        public static double OS_TC = 0;
        public static double OS_TodayO = 0;
        public static double OS_TotalO = 0;
        public static int OS_PC = 0;
        //智慧診斷
        public static string IntelligentDiagnosticsStatus = "";
        public static List<PowerStationListItemObj> IntelligentDiagnosticsItemList;
        //案場即時資訊
        public static string RealTimeStatus = "";
        public static List<RealTimeItemObj> RealTimeItemList;
        //逆變器事件
        public static string DataLoggerEventStatus = "";
        public static List<DataLoggerEventItemObj> DataLoggerEventItemList;
        //案場事件
        public static string PowerStationEventLogStatus = "";
        public static List<PowerStationEventLogItemObj> PowerStationEventLogItemList;
        public static bool[] PSELQueryType = new bool[] { true,true,true,true};
        public static string PSELQueryTypeString = "St,Al,Er,Ex";
        //發電量統計
        public static string EnergyReportStatus = "";
        public static List<EnergyReportItemObj> EnergyReportItemList;
        public static int EnergyReportTypeID = 0;
        public static float ERTotalPower = 0;
        public static float ERItemCount = 0;
        public static float ERFirstValue = 0;
        public static float ERMaxValue = 0;
        //逆變器出力統計
        public static string InverterReportStatus = "";
        public static List<InverterReportItemObj> InverterReportItemList;
        public static int InverterReportTypeID = 0;
        public static int IRTotalPower = 0;
        public static int IRAVGPower = 0;
        public static int IRMaxValue = 0;
        //收益統計
        public static string RevenueReportStatus = "";
        public static List<RevenueReportItemObj> RevenueReportItemList;
        public static int RevenueReportTypeID = 0;
        public static float RRTotalValue = 0;
        public static float RRItemCount = 0;
        public static float RRFirstValue = 0;
        public static float RRMaxValue = 0;
        //年度比較統計
        public static string YearCompareReportStatus = "";
        public static List<YearCompareReportItemObj> YearCompareReportItemList;
        public static string Y1String = "";
        public static string Y2String = "";
        //Option內容Adapter
        public static string GCSelectdID;
        public static string GCSelectdName;
        public static string GMCSelectdID;
        public static string ExpressID = "";
        public static string SelectdExpressID = "";
        public static string CalendarID = "0";
        public static string SelectdCalendarID = "";
        public static string SelectdPowerStationID = "";
        public static string SelectdPowerStationName = "";
        /// <summary>
        /// Default station used before any permission download. PowerStationPermissionProcess
        /// overwrites both this ID and the name with the first station the server returns.
        /// </summary>
        public static string CurrentPowerStationID = "26";
        public static string CurrentPowerStationName = "範例案場";
        public static string PSGMSelectdID;
        public static string PSAMSelectdID;
        public static string PSAMSelectdName;
        public static string PSDMSelectdID;
        public static string PSDMSelectdName;
        public static string SelectdDate;
        public static string CurrentDate;
        public static string PowerStationQueryOption = "日期查詢";
        public static string PowerStationQueryOptionID = "0";
        /// <summary>
        /// Failure counter shared by every remoteData call, including its own recursive retries and
        /// calls from different screens. A successful read resets it to 0, and each give-up path
        /// resets it too.
        /// </summary>
        public static int remoteDataError = 0;
        /// <summary>
        /// Three preset groups keyed by the numeric station IDs in PowerStationGroupMemberID.
        /// PowerStationGroupMember is not filled here, and both the membership pass in
        /// PowerStationPermissionProcess and GetMaxID read PowerStationGroupItemList, not this
        /// list.
        /// </summary>
        public static List<PowerStationGroupItemObj> PowerStationGroupItemList2 = new List<PowerStationGroupItemObj>()
        {
            new PowerStationGroupItemObj { PowerStationGroupID = 1, PowerStationGroupName = "重要案場", PowerStationGroupMemberID = new List<int>{ 26, 33 } },
            new PowerStationGroupItemObj { PowerStationGroupID = 2, PowerStationGroupName = "自營案場", PowerStationGroupMemberID = new List<int>{ 852, 80 } },
            new PowerStationGroupItemObj { PowerStationGroupID = 3, PowerStationGroupName = "公司案場", PowerStationGroupMemberID = new List<int>{ 171, 175, 584 } }
        };
        /// <summary>
        /// Groups used by PowerStationPermissionProcess and GetMaxID. The clear step tolerates
        /// null, but the member loop reads Count whenever stations exist, so this list must be
        /// assigned before a non-empty permission result arrives.
        /// </summary>
        public static List<PowerStationGroupItemObj> PowerStationGroupItemList;

        /// <summary>
        /// Station count per city, indexed directly by PowerStationCity. Its 24 slots cover CityID
        /// 1 to 23 from CityItemList, and none of those IDs uses slot 0. A city value of 24 or
        /// more, or a negative one, throws IndexOutOfRangeException inside the permission pass.
        /// </summary>
        public static int[] CityStatisticsArray = new int[24];
        /// <summary>
        /// Indexed directly by PowerStationDistrict, so its size must stay above the highest
        /// DistrictID in the tables below. Both count arrays are replaced with new zeroed arrays on
        /// each permission pass, so counts never carry over between downloads.
        /// </summary>
        public static int[] DistrictStatisticsArray = new int[372];
        /// <summary>
        /// CityID doubles as the index into CityStatisticsArray. Nothing in the app updates PSCount
        /// here.
        /// </summary>
        public static List<CityItemObj> CityItemList = new List<CityItemObj>()
        {
            new CityItemObj { CityID = 1, CityName = "臺北市",PSCount = 1 },
            new CityItemObj { CityID = 2, CityName = "基隆市",PSCount = 2 },
            new CityItemObj { CityID = 3, CityName = "新北市",PSCount = 3 },
            new CityItemObj { CityID = 4, CityName = "宜蘭縣",PSCount = 4 },
            new CityItemObj { CityID = 5, CityName = "新竹市",PSCount = 5 },
            new CityItemObj { CityID = 6, CityName = "新竹縣",PSCount = 6 },
            new CityItemObj { CityID = 7, CityName = "桃園市",PSCount = 7 },
            new CityItemObj { CityID = 8, CityName = "苗栗縣",PSCount = 8 },
            new CityItemObj { CityID = 9, CityName = "臺中市",PSCount = 9 },
            new CityItemObj { CityID = 10, CityName = "彰化縣",PSCount = 10 },
            new CityItemObj { CityID = 11, CityName = "南投縣",PSCount = 11 },
            new CityItemObj { CityID = 12, CityName = "嘉義市",PSCount = 12 },
            new CityItemObj { CityID = 13, CityName = "嘉義縣",PSCount = 0 },
            new CityItemObj { CityID = 14, CityName = "雲林縣",PSCount = 0 },
            new CityItemObj { CityID = 15, CityName = "臺南市",PSCount = 0 },
            new CityItemObj { CityID = 16, CityName = "高雄市",PSCount = 0 },
            new CityItemObj { CityID = 17, CityName = "澎湖縣",PSCount = 0 },
            new CityItemObj { CityID = 18, CityName = "金門縣",PSCount = 0 },
            new CityItemObj { CityID = 19, CityName = "屏東縣",PSCount = 0 },
            new CityItemObj { CityID = 20, CityName = "臺東縣",PSCount = 0 },
            new CityItemObj { CityID = 21, CityName = "花蓮縣",PSCount = 0 },
            new CityItemObj { CityID = 22, CityName = "連江縣",PSCount = 22 },
            new CityItemObj { CityID = 23, CityName = "其他區域",PSCount = 23 }
        };
        /// <summary>
        /// The number after DistrictItemList matches the CityID of the owning city in CityItemList;
        /// for example, list 9 holds the 臺中市 (CityID 9) districts with IDs 109 to 137. IDs are
        /// unique across all lists, but names repeat across cities (東 區 appears in lists 5, 9, 12
        /// and 15), so a lookup by name also needs the city.
        /// </summary>
        public static List<DistrictItemObj> DistrictItemList1 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 1, DistrictName = "中正區" },
            new DistrictItemObj { DistrictID = 2, DistrictName = "大同區" },
            new DistrictItemObj { DistrictID = 3, DistrictName = "中山區" },
            new DistrictItemObj { DistrictID = 4, DistrictName = "松山區" },
            new DistrictItemObj { DistrictID = 5, DistrictName = "大安區" },
            new DistrictItemObj { DistrictID = 6, DistrictName = "萬華區" },
            new DistrictItemObj { DistrictID = 7, DistrictName = "信義區" },
            new DistrictItemObj { DistrictID = 8, DistrictName = "士林區" },
            new DistrictItemObj { DistrictID = 9, DistrictName = "北投區" },
            new DistrictItemObj { DistrictID = 10, DistrictName = "內湖區" },
            new DistrictItemObj { DistrictID = 11, DistrictName = "南港區" },
            new DistrictItemObj { DistrictID = 12, DistrictName = "文山區" }
        };
        public static List<DistrictItemObj> DistrictItemList2 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 13, DistrictName = "仁愛區" },
            new DistrictItemObj { DistrictID = 14, DistrictName = "信義區" },
            new DistrictItemObj { DistrictID = 15, DistrictName = "中正區" },
            new DistrictItemObj { DistrictID = 16, DistrictName = "中山區" },
            new DistrictItemObj { DistrictID = 17, DistrictName = "安樂區" },
            new DistrictItemObj { DistrictID = 18, DistrictName = "暖暖區" },
            new DistrictItemObj { DistrictID = 19, DistrictName = "七堵區" }
        };
        public static List<DistrictItemObj> DistrictItemList3 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 20, DistrictName = "萬里區" },
            new DistrictItemObj { DistrictID = 21, DistrictName = "金山區" },
            new DistrictItemObj { DistrictID = 22, DistrictName = "板橋區" },
            new DistrictItemObj { DistrictID = 23, DistrictName = "汐止區" },
            new DistrictItemObj { DistrictID = 24, DistrictName = "深坑區" },
            new DistrictItemObj { DistrictID = 25, DistrictName = "石碇區" },
            new DistrictItemObj { DistrictID = 26, DistrictName = "瑞芳區" },
            new DistrictItemObj { DistrictID = 27, DistrictName = "平溪區" },
            new DistrictItemObj { DistrictID = 28, DistrictName = "雙溪區" },
            new DistrictItemObj { DistrictID = 29, DistrictName = "貢寮區" },
            new DistrictItemObj { DistrictID = 30, DistrictName = "新店區" },
            new DistrictItemObj { DistrictID = 31, DistrictName = "坪林區" },
            new DistrictItemObj { DistrictID = 32, DistrictName = "烏來區" },
            new DistrictItemObj { DistrictID = 33, DistrictName = "永和區" },
            new DistrictItemObj { DistrictID = 34, DistrictName = "中和區" },
            new DistrictItemObj { DistrictID = 35, DistrictName = "土城區" },
            new DistrictItemObj { DistrictID = 36, DistrictName = "三峽區" },
            new DistrictItemObj { DistrictID = 37, DistrictName = "樹林區" },
            new DistrictItemObj { DistrictID = 38, DistrictName = "鶯歌區" },
            new DistrictItemObj { DistrictID = 39, DistrictName = "三重區" },
            new DistrictItemObj { DistrictID = 40, DistrictName = "新莊區" },
            new DistrictItemObj { DistrictID = 41, DistrictName = "泰山區" },
            new DistrictItemObj { DistrictID = 42, DistrictName = "林口區" },
            new DistrictItemObj { DistrictID = 43, DistrictName = "蘆洲區" },
            new DistrictItemObj { DistrictID = 44, DistrictName = "五股區" },
            new DistrictItemObj { DistrictID = 45, DistrictName = "八里區" },
            new DistrictItemObj { DistrictID = 46, DistrictName = "淡水區" },
            new DistrictItemObj { DistrictID = 47, DistrictName = "三芝區" },
            new DistrictItemObj { DistrictID = 48, DistrictName = "石門區" }
        };
        public static List<DistrictItemObj> DistrictItemList4 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 49, DistrictName = "宜 蘭" },
            new DistrictItemObj { DistrictID = 50, DistrictName = "頭 城" },
            new DistrictItemObj { DistrictID = 51, DistrictName = "礁 溪" },
            new DistrictItemObj { DistrictID = 52, DistrictName = "壯 圍" },
            new DistrictItemObj { DistrictID = 53, DistrictName = "員 山" },
            new DistrictItemObj { DistrictID = 54, DistrictName = "羅 東" },
            new DistrictItemObj { DistrictID = 55, DistrictName = "三 星" },
            new DistrictItemObj { DistrictID = 56, DistrictName = "大 同" },
            new DistrictItemObj { DistrictID = 57, DistrictName = "五 結" },
            new DistrictItemObj { DistrictID = 58, DistrictName = "冬 山" },
            new DistrictItemObj { DistrictID = 59, DistrictName = "蘇 澳" },
            new DistrictItemObj { DistrictID = 60, DistrictName = "南 澳" },
            new DistrictItemObj { DistrictID = 61, DistrictName = "釣魚台列嶼" }
        };
        public static List<DistrictItemObj> DistrictItemList5 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 62, DistrictName = "東 區" },
            new DistrictItemObj { DistrictID = 63, DistrictName = "北 區" },
            new DistrictItemObj { DistrictID = 64, DistrictName = "香山區" }
        };
        public static List<DistrictItemObj> DistrictItemList6 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 65, DistrictName = "竹 北" },
            new DistrictItemObj { DistrictID = 66, DistrictName = "湖 口" },
            new DistrictItemObj { DistrictID = 67, DistrictName = "新 豐" },
            new DistrictItemObj { DistrictID = 68, DistrictName = "新 埔" },
            new DistrictItemObj { DistrictID = 69, DistrictName = "關 西" },
            new DistrictItemObj { DistrictID = 70, DistrictName = "芎 林" },
            new DistrictItemObj { DistrictID = 71, DistrictName = "寶 山" },
            new DistrictItemObj { DistrictID = 72, DistrictName = "竹 東" },
            new DistrictItemObj { DistrictID = 73, DistrictName = "五 峰" },
            new DistrictItemObj { DistrictID = 74, DistrictName = "橫 山" },
            new DistrictItemObj { DistrictID = 75, DistrictName = "尖 石" },
            new DistrictItemObj { DistrictID = 76, DistrictName = "北 埔" },
            new DistrictItemObj { DistrictID = 77, DistrictName = "峨 眉" }
        };
        public static List<DistrictItemObj> DistrictItemList7 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 78, DistrictName = "中 壢" },
            new DistrictItemObj { DistrictID = 79, DistrictName = "平 鎮" },
            new DistrictItemObj { DistrictID = 80, DistrictName = "龍 潭" },
            new DistrictItemObj { DistrictID = 81, DistrictName = "楊 梅" },
            new DistrictItemObj { DistrictID = 82, DistrictName = "新 屋" },
            new DistrictItemObj { DistrictID = 83, DistrictName = "觀 音" },
            new DistrictItemObj { DistrictID = 84, DistrictName = "桃 園" },
            new DistrictItemObj { DistrictID = 85, DistrictName = "龜 山" },
            new DistrictItemObj { DistrictID = 86, DistrictName = "八 德" },
            new DistrictItemObj { DistrictID = 87, DistrictName = "大 溪" },
            new DistrictItemObj { DistrictID = 88, DistrictName = "復 興" },
            new DistrictItemObj { DistrictID = 89, DistrictName = "大 園" },
            new DistrictItemObj { DistrictID = 90, DistrictName = "蘆 竹" }
        };
        public static List<DistrictItemObj> DistrictItemList8 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 91, DistrictName = "竹 南" },
            new DistrictItemObj { DistrictID = 92, DistrictName = "頭 份" },
            new DistrictItemObj { DistrictID = 93, DistrictName = "三 灣" },
            new DistrictItemObj { DistrictID = 94, DistrictName = "南 庄" },
            new DistrictItemObj { DistrictID = 95, DistrictName = "獅 潭" },
            new DistrictItemObj { DistrictID = 96, DistrictName = "後 龍" },
            new DistrictItemObj { DistrictID = 97, DistrictName = "通 霄" },
            new DistrictItemObj { DistrictID = 98, DistrictName = "苑 裡" },
            new DistrictItemObj { DistrictID = 99, DistrictName = "苗 栗" },
            new DistrictItemObj { DistrictID = 100, DistrictName = "造 橋" },
            new DistrictItemObj { DistrictID = 101, DistrictName = "頭 屋" },
            new DistrictItemObj { DistrictID = 102, DistrictName = "公 館" },
            new DistrictItemObj { DistrictID = 103, DistrictName = "大 湖" },
            new DistrictItemObj { DistrictID = 104, DistrictName = "泰 安" },
            new DistrictItemObj { DistrictID = 105, DistrictName = "銅 鑼" },
            new DistrictItemObj { DistrictID = 106, DistrictName = "三 義" },
            new DistrictItemObj { DistrictID = 107, DistrictName = "西 湖" },
            new DistrictItemObj { DistrictID = 108, DistrictName = "卓 蘭" }
        };
        public static List<DistrictItemObj> DistrictItemList9 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 109, DistrictName = "中 區" },
            new DistrictItemObj { DistrictID = 110, DistrictName = "東 區" },
            new DistrictItemObj { DistrictID = 111, DistrictName = "南 區" },
            new DistrictItemObj { DistrictID = 112, DistrictName = "西 區" },
            new DistrictItemObj { DistrictID = 113, DistrictName = "北 區" },
            new DistrictItemObj { DistrictID = 114, DistrictName = "北屯區" },
            new DistrictItemObj { DistrictID = 115, DistrictName = "西屯區" },
            new DistrictItemObj { DistrictID = 116, DistrictName = "南屯區" },
            new DistrictItemObj { DistrictID = 117, DistrictName = "太平區" },
            new DistrictItemObj { DistrictID = 118, DistrictName = "大里區" },
            new DistrictItemObj { DistrictID = 119, DistrictName = "霧峰區" },
            new DistrictItemObj { DistrictID = 120, DistrictName = "烏日區" },
            new DistrictItemObj { DistrictID = 121, DistrictName = "豐原區" },
            new DistrictItemObj { DistrictID = 122, DistrictName = "后里區" },
            new DistrictItemObj { DistrictID = 123, DistrictName = "石岡區" },
            new DistrictItemObj { DistrictID = 124, DistrictName = "東勢區" },
            new DistrictItemObj { DistrictID = 125, DistrictName = "和平區" },
            new DistrictItemObj { DistrictID = 126, DistrictName = "新社區" },
            new DistrictItemObj { DistrictID = 127, DistrictName = "潭子區" },
            new DistrictItemObj { DistrictID = 128, DistrictName = "大雅區" },
            new DistrictItemObj { DistrictID = 129, DistrictName = "神岡區" },
            new DistrictItemObj { DistrictID = 130, DistrictName = "大肚區" },
            new DistrictItemObj { DistrictID = 131, DistrictName = "沙鹿區" },
            new DistrictItemObj { DistrictID = 132, DistrictName = "龍井區" },
            new DistrictItemObj { DistrictID = 133, DistrictName = "梧棲區" },
            new DistrictItemObj { DistrictID = 134, DistrictName = "清水區" },
            new DistrictItemObj { DistrictID = 135, DistrictName = "大甲區" },
            new DistrictItemObj { DistrictID = 136, DistrictName = "外埔區" },
            new DistrictItemObj { DistrictID = 137, DistrictName = "大安區" }
        };
        public static List<DistrictItemObj> DistrictItemList10 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 138, DistrictName = "彰 化" },
            new DistrictItemObj { DistrictID = 139, DistrictName = "芬 園" },
            new DistrictItemObj { DistrictID = 140, DistrictName = "花 壇" },
            new DistrictItemObj { DistrictID = 141, DistrictName = "秀 水" },
            new DistrictItemObj { DistrictID = 142, DistrictName = "鹿 港" },
            new DistrictItemObj { DistrictID = 143, DistrictName = "福 興" },
            new DistrictItemObj { DistrictID = 144, DistrictName = "線 西" },
            new DistrictItemObj { DistrictID = 145, DistrictName = "和 美" },
            new DistrictItemObj { DistrictID = 146, DistrictName = "伸 港" },
            new DistrictItemObj { DistrictID = 147, DistrictName = "員 林" },
            new DistrictItemObj { DistrictID = 148, DistrictName = "社 頭" },
            new DistrictItemObj { DistrictID = 149, DistrictName = "永 靖" },
            new DistrictItemObj { DistrictID = 150, DistrictName = "埔 心" },
            new DistrictItemObj { DistrictID = 151, DistrictName = "溪 湖" },
            new DistrictItemObj { DistrictID = 152, DistrictName = "大 村" },
            new DistrictItemObj { DistrictID = 153, DistrictName = "埔 鹽" },
            new DistrictItemObj { DistrictID = 154, DistrictName = "田 中" },
            new DistrictItemObj { DistrictID = 155, DistrictName = "北 斗" },
            new DistrictItemObj { DistrictID = 156, DistrictName = "田 尾" },
            new DistrictItemObj { DistrictID = 157, DistrictName = "埤 頭" },
            new DistrictItemObj { DistrictID = 158, DistrictName = "溪 州" },
            new DistrictItemObj { DistrictID = 159, DistrictName = "竹 塘" },
            new DistrictItemObj { DistrictID = 160, DistrictName = "二 林" },
            new DistrictItemObj { DistrictID = 161, DistrictName = "大 城" },
            new DistrictItemObj { DistrictID = 162, DistrictName = "芳 苑" },
            new DistrictItemObj { DistrictID = 163, DistrictName = "二 水" }
        };
        public static List<DistrictItemObj> DistrictItemList11 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 164, DistrictName = "南 投" },
            new DistrictItemObj { DistrictID = 165, DistrictName = "中 寮" },
            new DistrictItemObj { DistrictID = 166, DistrictName = "草 屯" },
            new DistrictItemObj { DistrictID = 167, DistrictName = "國 姓" },
            new DistrictItemObj { DistrictID = 168, DistrictName = "埔 里" },
            new DistrictItemObj { DistrictID = 169, DistrictName = "仁 愛" },
            new DistrictItemObj { DistrictID = 170, DistrictName = "名 間" },
            new DistrictItemObj { DistrictID = 171, DistrictName = "集 集" },
            new DistrictItemObj { DistrictID = 172, DistrictName = "水 里" },
            new DistrictItemObj { DistrictID = 173, DistrictName = "魚 池" },
            new DistrictItemObj { DistrictID = 174, DistrictName = "信 義" },
            new DistrictItemObj { DistrictID = 175, DistrictName = "竹 山" },
            new DistrictItemObj { DistrictID = 176, DistrictName = "鹿 谷" }
        };
        public static List<DistrictItemObj> DistrictItemList12 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 177, DistrictName = "東 區" },
            new DistrictItemObj { DistrictID = 178, DistrictName = "西 區" }
        };
        public static List<DistrictItemObj> DistrictItemList13 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 179, DistrictName = "番 路" },
            new DistrictItemObj { DistrictID = 180, DistrictName = "梅 山" },
            new DistrictItemObj { DistrictID = 181, DistrictName = "竹 崎" },
            new DistrictItemObj { DistrictID = 182, DistrictName = "阿里山" },
            new DistrictItemObj { DistrictID = 183, DistrictName = "中 埔" },
            new DistrictItemObj { DistrictID = 184, DistrictName = "大 埔" },
            new DistrictItemObj { DistrictID = 185, DistrictName = "水 上" },
            new DistrictItemObj { DistrictID = 186, DistrictName = "鹿 草" },
            new DistrictItemObj { DistrictID = 187, DistrictName = "太 保" },
            new DistrictItemObj { DistrictID = 188, DistrictName = "朴 子" },
            new DistrictItemObj { DistrictID = 189, DistrictName = "東 石" },
            new DistrictItemObj { DistrictID = 190, DistrictName = "六 腳" },
            new DistrictItemObj { DistrictID = 191, DistrictName = "新 港" },
            new DistrictItemObj { DistrictID = 192, DistrictName = "民 雄" },
            new DistrictItemObj { DistrictID = 193, DistrictName = "大 林" },
            new DistrictItemObj { DistrictID = 194, DistrictName = "溪 口" },
            new DistrictItemObj { DistrictID = 195, DistrictName = "義 竹" },
            new DistrictItemObj { DistrictID = 196, DistrictName = "布 袋" }
        };
        public static List<DistrictItemObj> DistrictItemList14 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 197, DistrictName = "斗 南" },
            new DistrictItemObj { DistrictID = 198, DistrictName = "大 埤" },
            new DistrictItemObj { DistrictID = 199, DistrictName = "虎 尾" },
            new DistrictItemObj { DistrictID = 200, DistrictName = "土 庫" },
            new DistrictItemObj { DistrictID = 201, DistrictName = "褒 忠" },
            new DistrictItemObj { DistrictID = 202, DistrictName = "東 勢" },
            new DistrictItemObj { DistrictID = 203, DistrictName = "臺 西" },
            new DistrictItemObj { DistrictID = 204, DistrictName = "崙 背" },
            new DistrictItemObj { DistrictID = 205, DistrictName = "麥 寮" },
            new DistrictItemObj { DistrictID = 206, DistrictName = "斗 六" },
            new DistrictItemObj { DistrictID = 207, DistrictName = "林 內" },
            new DistrictItemObj { DistrictID = 208, DistrictName = "古 坑" },
            new DistrictItemObj { DistrictID = 209, DistrictName = "莿 桐" },
            new DistrictItemObj { DistrictID = 210, DistrictName = "西 螺" },
            new DistrictItemObj { DistrictID = 211, DistrictName = "二 崙" },
            new DistrictItemObj { DistrictID = 212, DistrictName = "北 港" },
            new DistrictItemObj { DistrictID = 213, DistrictName = "水 林" },
            new DistrictItemObj { DistrictID = 214, DistrictName = "口 湖" },
            new DistrictItemObj { DistrictID = 215, DistrictName = "四 湖" },
            new DistrictItemObj { DistrictID = 216, DistrictName = "元 長" }
        };
        public static List<DistrictItemObj> DistrictItemList15 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 217, DistrictName = "中西區" },
            new DistrictItemObj { DistrictID = 218, DistrictName = "東 區" },
            new DistrictItemObj { DistrictID = 219, DistrictName = "南 區" },
            new DistrictItemObj { DistrictID = 220, DistrictName = "北 區" },
            new DistrictItemObj { DistrictID = 221, DistrictName = "安平區" },
            new DistrictItemObj { DistrictID = 222, DistrictName = "安南區" },
            new DistrictItemObj { DistrictID = 223, DistrictName = "永康區" },
            new DistrictItemObj { DistrictID = 224, DistrictName = "歸仁區" },
            new DistrictItemObj { DistrictID = 225, DistrictName = "新化區" },
            new DistrictItemObj { DistrictID = 226, DistrictName = "左鎮區" },
            new DistrictItemObj { DistrictID = 227, DistrictName = "玉井區" },
            new DistrictItemObj { DistrictID = 228, DistrictName = "楠西區" },
            new DistrictItemObj { DistrictID = 229, DistrictName = "南化區" },
            new DistrictItemObj { DistrictID = 230, DistrictName = "仁德區" },
            new DistrictItemObj { DistrictID = 231, DistrictName = "關廟區" },
            new DistrictItemObj { DistrictID = 232, DistrictName = "龍崎區" },
            new DistrictItemObj { DistrictID = 233, DistrictName = "官田區" },
            new DistrictItemObj { DistrictID = 234, DistrictName = "麻豆區" },
            new DistrictItemObj { DistrictID = 235, DistrictName = "佳里區" },
            new DistrictItemObj { DistrictID = 236, DistrictName = "西港區" },
            new DistrictItemObj { DistrictID = 237, DistrictName = "七股區" },
            new DistrictItemObj { DistrictID = 238, DistrictName = "將軍區" },
            new DistrictItemObj { DistrictID = 239, DistrictName = "學甲區" },
            new DistrictItemObj { DistrictID = 240, DistrictName = "北門區" },
            new DistrictItemObj { DistrictID = 241, DistrictName = "新營區" },
            new DistrictItemObj { DistrictID = 242, DistrictName = "後壁區" },
            new DistrictItemObj { DistrictID = 243, DistrictName = "白河區" },
            new DistrictItemObj { DistrictID = 244, DistrictName = "東山區" },
            new DistrictItemObj { DistrictID = 245, DistrictName = "六甲區" },
            new DistrictItemObj { DistrictID = 246, DistrictName = "下營區" },
            new DistrictItemObj { DistrictID = 247, DistrictName = "柳營區" },
            new DistrictItemObj { DistrictID = 248, DistrictName = "鹽水區" },
            new DistrictItemObj { DistrictID = 249, DistrictName = "善化區" },
            new DistrictItemObj { DistrictID = 250, DistrictName = "大內區" },
            new DistrictItemObj { DistrictID = 251, DistrictName = "山上區" },
            new DistrictItemObj { DistrictID = 252, DistrictName = "新市區" },
            new DistrictItemObj { DistrictID = 253, DistrictName = "安定區" }
        };
        /// <summary>
        /// The last two entries carry IDs 366 and 367, after the 292 to 365 block held by later
        /// lists. A district must therefore be found by its DistrictID, not by counting positions
        /// across the lists.
        /// </summary>
        public static List<DistrictItemObj> DistrictItemList16 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 254, DistrictName = "新興區" },
            new DistrictItemObj { DistrictID = 255, DistrictName = "前金區" },
            new DistrictItemObj { DistrictID = 256, DistrictName = "苓雅區" },
            new DistrictItemObj { DistrictID = 257, DistrictName = "鹽埕區" },
            new DistrictItemObj { DistrictID = 258, DistrictName = "鼓山區" },
            new DistrictItemObj { DistrictID = 259, DistrictName = "旗津區" },
            new DistrictItemObj { DistrictID = 260, DistrictName = "前鎮區" },
            new DistrictItemObj { DistrictID = 261, DistrictName = "三民區" },
            new DistrictItemObj { DistrictID = 262, DistrictName = "楠梓區" },
            new DistrictItemObj { DistrictID = 263, DistrictName = "小港區" },
            new DistrictItemObj { DistrictID = 264, DistrictName = "左營區" },
            new DistrictItemObj { DistrictID = 265, DistrictName = "仁武區" },
            new DistrictItemObj { DistrictID = 266, DistrictName = "大社區" },
            new DistrictItemObj { DistrictID = 267, DistrictName = "岡山區" },
            new DistrictItemObj { DistrictID = 268, DistrictName = "路竹區" },
            new DistrictItemObj { DistrictID = 269, DistrictName = "阿蓮區" },
            new DistrictItemObj { DistrictID = 270, DistrictName = "田寮區" },
            new DistrictItemObj { DistrictID = 271, DistrictName = "燕巢區" },
            new DistrictItemObj { DistrictID = 272, DistrictName = "橋頭區" },
            new DistrictItemObj { DistrictID = 273, DistrictName = "梓官區" },
            new DistrictItemObj { DistrictID = 274, DistrictName = "彌陀區" },
            new DistrictItemObj { DistrictID = 275, DistrictName = "永安區" },
            new DistrictItemObj { DistrictID = 276, DistrictName = "湖內區" },
            new DistrictItemObj { DistrictID = 277, DistrictName = "鳳山區" },
            new DistrictItemObj { DistrictID = 278, DistrictName = "大寮區" },
            new DistrictItemObj { DistrictID = 279, DistrictName = "林園區" },
            new DistrictItemObj { DistrictID = 280, DistrictName = "鳥松區" },
            new DistrictItemObj { DistrictID = 281, DistrictName = "大樹區" },
            new DistrictItemObj { DistrictID = 282, DistrictName = "旗山區" },
            new DistrictItemObj { DistrictID = 283, DistrictName = "美濃區" },
            new DistrictItemObj { DistrictID = 284, DistrictName = "六龜區" },
            new DistrictItemObj { DistrictID = 285, DistrictName = "內門區" },
            new DistrictItemObj { DistrictID = 286, DistrictName = "杉林區" },
            new DistrictItemObj { DistrictID = 287, DistrictName = "甲仙區" },
            new DistrictItemObj { DistrictID = 288, DistrictName = "桃源區" },
            new DistrictItemObj { DistrictID = 289, DistrictName = "那瑪夏區" },
            new DistrictItemObj { DistrictID = 290, DistrictName = "茂林區" },
            new DistrictItemObj { DistrictID = 291, DistrictName = "茄萣區" },
            new DistrictItemObj { DistrictID = 366, DistrictName = "東沙群島" },
            new DistrictItemObj { DistrictID = 367, DistrictName = "南沙群島" }
        };
        public static List<DistrictItemObj> DistrictItemList17 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 292, DistrictName = "馬 公" },
            new DistrictItemObj { DistrictID = 293, DistrictName = "西 嶼" },
            new DistrictItemObj { DistrictID = 294, DistrictName = "望 安" },
            new DistrictItemObj { DistrictID = 295, DistrictName = "七 美" },
            new DistrictItemObj { DistrictID = 296, DistrictName = "白 沙" },
            new DistrictItemObj { DistrictID = 297, DistrictName = "湖 西" }
        };
        public static List<DistrictItemObj> DistrictItemList18 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 298, DistrictName = "金 沙" },
            new DistrictItemObj { DistrictID = 299, DistrictName = "金 湖" },
            new DistrictItemObj { DistrictID = 300, DistrictName = "金 寧" },
            new DistrictItemObj { DistrictID = 301, DistrictName = "金 城" },
            new DistrictItemObj { DistrictID = 302, DistrictName = "烈 嶼" },
            new DistrictItemObj { DistrictID = 303, DistrictName = "烏 坵" }
        };
        public static List<DistrictItemObj> DistrictItemList19 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 304, DistrictName = "屏 東" },
            new DistrictItemObj { DistrictID = 305, DistrictName = "三地門" },
            new DistrictItemObj { DistrictID = 306, DistrictName = "霧 臺" },
            new DistrictItemObj { DistrictID = 307, DistrictName = "瑪 家" },
            new DistrictItemObj { DistrictID = 308, DistrictName = "九 如" },
            new DistrictItemObj { DistrictID = 309, DistrictName = "里 港" },
            new DistrictItemObj { DistrictID = 310, DistrictName = "高 樹" },
            new DistrictItemObj { DistrictID = 311, DistrictName = "盬 埔" },
            new DistrictItemObj { DistrictID = 312, DistrictName = "長 治" },
            new DistrictItemObj { DistrictID = 313, DistrictName = "麟 洛" },
            new DistrictItemObj { DistrictID = 314, DistrictName = "竹 田" },
            new DistrictItemObj { DistrictID = 315, DistrictName = "內 埔" },
            new DistrictItemObj { DistrictID = 316, DistrictName = "萬 丹" },
            new DistrictItemObj { DistrictID = 317, DistrictName = "潮 州" },
            new DistrictItemObj { DistrictID = 318, DistrictName = "泰 武" },
            new DistrictItemObj { DistrictID = 319, DistrictName = "來 義" },
            new DistrictItemObj { DistrictID = 320, DistrictName = "萬 巒" },
            new DistrictItemObj { DistrictID = 321, DistrictName = "崁 頂" },
            new DistrictItemObj { DistrictID = 322, DistrictName = "新 埤" },
            new DistrictItemObj { DistrictID = 323, DistrictName = "南 州" },
            new DistrictItemObj { DistrictID = 324, DistrictName = "林 邊" },
            new DistrictItemObj { DistrictID = 325, DistrictName = "東 港" },
            new DistrictItemObj { DistrictID = 326, DistrictName = "琉 球" },
            new DistrictItemObj { DistrictID = 327, DistrictName = "佳 冬" },
            new DistrictItemObj { DistrictID = 328, DistrictName = "新 園" },
            new DistrictItemObj { DistrictID = 329, DistrictName = "枋 寮" },
            new DistrictItemObj { DistrictID = 330, DistrictName = "枋 山" },
            new DistrictItemObj { DistrictID = 331, DistrictName = "春 日" },
            new DistrictItemObj { DistrictID = 332, DistrictName = "獅 子" },
            new DistrictItemObj { DistrictID = 333, DistrictName = "車 城" },
            new DistrictItemObj { DistrictID = 334, DistrictName = "牡 丹" },
            new DistrictItemObj { DistrictID = 335, DistrictName = "恆 春" },
            new DistrictItemObj { DistrictID = 336, DistrictName = "滿 州" }
        };
        public static List<DistrictItemObj> DistrictItemList20 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 337, DistrictName = "臺 東" },
            new DistrictItemObj { DistrictID = 338, DistrictName = "綠 島" },
            new DistrictItemObj { DistrictID = 339, DistrictName = "蘭 嶼" },
            new DistrictItemObj { DistrictID = 340, DistrictName = "延 平" },
            new DistrictItemObj { DistrictID = 341, DistrictName = "卑 南" },
            new DistrictItemObj { DistrictID = 342, DistrictName = "鹿 野" },
            new DistrictItemObj { DistrictID = 343, DistrictName = "關 山" },
            new DistrictItemObj { DistrictID = 344, DistrictName = "海 端" },
            new DistrictItemObj { DistrictID = 345, DistrictName = "池 上" },
            new DistrictItemObj { DistrictID = 346, DistrictName = "東 河" },
            new DistrictItemObj { DistrictID = 347, DistrictName = "成 功" },
            new DistrictItemObj { DistrictID = 348, DistrictName = "長 濱" },
            new DistrictItemObj { DistrictID = 349, DistrictName = "太麻里" },
            new DistrictItemObj { DistrictID = 350, DistrictName = "金 峰" },
            new DistrictItemObj { DistrictID = 351, DistrictName = "大 武" },
            new DistrictItemObj { DistrictID = 352, DistrictName = "達 仁" }
        };
        public static List<DistrictItemObj> DistrictItemList21 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 353, DistrictName = "花 蓮" },
            new DistrictItemObj { DistrictID = 354, DistrictName = "新 城" },
            new DistrictItemObj { DistrictID = 355, DistrictName = "秀 林" },
            new DistrictItemObj { DistrictID = 356, DistrictName = "吉 安" },
            new DistrictItemObj { DistrictID = 357, DistrictName = "壽 豐" },
            new DistrictItemObj { DistrictID = 358, DistrictName = "鳳 林" },
            new DistrictItemObj { DistrictID = 359, DistrictName = "光 復" },
            new DistrictItemObj { DistrictID = 360, DistrictName = "豐 濱" },
            new DistrictItemObj { DistrictID = 361, DistrictName = "瑞 穗" },
            new DistrictItemObj { DistrictID = 362, DistrictName = "萬 榮" },
            new DistrictItemObj { DistrictID = 363, DistrictName = "玉 里" },
            new DistrictItemObj { DistrictID = 364, DistrictName = "卓 溪" },
            new DistrictItemObj { DistrictID = 365, DistrictName = "富 里" }
        };
        /// <summary>
        /// IDs 368 to 371 are the highest in all the tables, which is why DistrictStatisticsArray
        /// needs 372 slots.
        /// </summary>
        public static List<DistrictItemObj> DistrictItemList22 = new List<DistrictItemObj>()
        {
            new DistrictItemObj { DistrictID = 368, DistrictName = "南竿鄉" },
            new DistrictItemObj { DistrictID = 369, DistrictName = "北竿鄉" },
            new DistrictItemObj { DistrictID = 370, DistrictName = "莒光鄉" },
            new DistrictItemObj { DistrictID = 371, DistrictName = "東引鄉" }
        };
        //DeviceDisplay
        public static DisplayMetrics GlobalDisplayMetrics;
        public static float ScreenWidth;
        public static float ScreenHeight;
        public static string SelectedArea = "";
        //Config
        public static string AppPath;
        //PopupMenu
        public static List<MenuItemObj> MenuItemList;
        public static MenuItemAdapter MenuAdapter;
        //UpDate
        public static string UpdateFlag;
        //PrepareData
        public static string PrepareDataStatus;

        /// <summary>
        /// Formats a kWh digit string by slicing the text, not by parsing it: the length picks the
        /// unit, and the value is truncated, not rounded. Up to 3 characters pass through, 4 to 6
        /// get one comma ("12345" gives "12,345" kWh), 7 to 9 drop the last 3 digits and switch to
        /// MWh, and 10 to 12 drop the last 6 and switch to GWh.
        /// </summary>
        public static string[] kWhUnitExchange_src(string SrcStr)
        {
            // Index 0 holds the display number and index 1 the unit label, with kWh as the
            // starting unit.
            string[] TempStringArray = new string[2] { "", "kWh" };

            if (SrcStr.Length < 4)
            {
                TempStringArray[0] = SrcStr;
            }
            else if (SrcStr.Length < 7)
            {
                // One comma is enough here because this branch only sees 4 to 6 characters.
                TempStringArray[0] = SrcStr.Substring(0, SrcStr.Length - 3) + "," + SrcStr.Substring(SrcStr.Length - 3, 3);
            }
            else if (SrcStr.Length < 10)
            {
                TempStringArray[1] = "MWh";
                // Cutting the last 3 characters divides by 1000 and drops the remainder, so
                // "1234999" gives "1,234" MWh.
                string TempStr = SrcStr.Substring(0, SrcStr.Length - 3);
                if (TempStr.Length < 3)
                {
                    TempStringArray[0] = TempStr;
                }
                else
                {
                    TempStringArray[0] = TempStr.Substring(0, TempStr.Length - 3) + "," + TempStr.Substring(TempStr.Length - 3, 3);
                }
            }
            else if (SrcStr.Length < 13)
            {
                TempStringArray[1] = "GWh";
                // Cutting 6 characters divides by 1,000,000, and the remaining digits get a single
                // comma, e.g. "123456789012" gives "123,456" GWh.
                string TempStr = SrcStr.Substring(0, SrcStr.Length - 6);
                if (TempStr.Length < 3)
                {
                    TempStringArray[0] = TempStr;
                }
                else
                {
                    TempStringArray[0] = TempStr.Substring(0, TempStr.Length - 3) + "," + TempStr.Substring(TempStr.Length - 3, 3);
                }
            }
            else
            {
                // Inputs of 13 or more characters are shown as placeholder marks instead of a
                // number.
                TempStringArray[1] = "+++";
                TempStringArray[0] = "++++++";
            }

            return TempStringArray;
        }

        /// <summary>
        /// Parses the string as an int and scales it into kWh, MWh or GWh with rounding, keeping
        /// three to five significant digits. Text that is not a whole number, lies beyond int
        /// range, or is zero or negative fails the SrcInt &gt; 0 test and comes back unchanged with
        /// unit kWh, so "12.5" or "-3" show as typed.
        /// </summary>
        public static string[] kWhUnitExchange(string SrcStr)
        {
            string[] TempStringArray = new string[2] { "", "kWh" };

            int SrcInt = 0;
            decimal TempData = 0;

            // A failed parse leaves SrcInt at 0, which sends the input to the pass-through branch
            // below.
            int.TryParse(SrcStr,out SrcInt);
            if (SrcInt > 0)
            {
                if (SrcInt > 99999)
                {
                    // The digit count of the parsed value picks the scale and the number of
                    // decimals; because the value is above 99999, the count is at least 6.
                    switch (SrcInt.ToString().Length)
                    {
                        case 6:
                            TempStringArray[1] = "MWh";
                            // 123456 gives 123.456, which rounds to 123.46 and shows as "123.46"
                            // MWh.
                            TempData = (decimal)SrcInt / 1000;
                            // Math.Round on a decimal rounds exact halves to even, so 100125 gives
                            // 100.125, which becomes "100.12", not "100.13".
                            TempData = Math.Round(TempData, 2);
                            // The format uses the current culture's group and decimal separators,
                            // so the text can differ on devices set to other locales.
                            TempStringArray[0] = string.Format("{0:#,0.00}", TempData);
                            break;
                            
                        case 7:
                            TempStringArray[1] = "MWh";
                            // 1234567 gives 1234.567, which rounds to 1234.6 and shows as
                            // "1,234.6" MWh.
                            TempData = (decimal)SrcInt / 1000;
                            TempData = Math.Round(TempData, 1);
                            TempStringArray[0] = string.Format("{0:#,0.0}", TempData);
                            break;
                            
                        case 8:
                            TempStringArray[1] = "MWh";
                            // 12345678 gives 12345.678, which rounds to 12346 and shows as
                            // "12,346" MWh.
                            TempData = (decimal)SrcInt / 1000;
                            TempData = Math.Round(TempData, 0);
                            TempStringArray[0] = string.Format("{0:#,0}", TempData);
                            break;
                            
                        case 9:
                            TempStringArray[1] = "GWh";
                            // Divides by 1,000,000 for GWh: 123456789 gives 123.456789, shown as
                            // "123.46" GWh.
                            TempData = (decimal)SrcInt / 1000000;
                            TempData = Math.Round(TempData, 2);
                            TempStringArray[0] = string.Format("{0:#,0.00}", TempData);
                            break;
                            
                        case 10:
                            TempStringArray[1] = "GWh";
                            // 1234567890 gives 1234.56789, which rounds to 1234.6 and shows as
                            // "1,234.6" GWh.
                            TempData = (decimal)SrcInt / 1000000;
                            TempData = Math.Round(TempData, 1);
                            TempStringArray[0] = string.Format("{0:#,0.0}", TempData);
                            break;
                            
                        case 11:
                            TempStringArray[1] = "GWh";
                            TempData = (decimal)SrcInt / 1000000;
                            TempData = Math.Round(TempData, 0);
                            TempStringArray[0] = string.Format("{0:#,0}", TempData);
                            break;

                        default:
                            TempStringArray[0] = SrcStr;
                            break;
                    }
                }
                else
                {
                    // Values from 1 to 99999 stay in kWh and only gain grouping, e.g. 12345 gives
                    // "12,345".
                    TempStringArray[0] = string.Format("{0:#,0}", SrcInt);
                }
            }
            else
            {
                TempStringArray[0] = SrcStr;
            }

            return TempStringArray;
        }

        /// <summary>
        /// Uses the same slicing as kWhUnitExchange_src with kWp, MWp and GWp labels, but first
        /// normalises the input through int.TryParse. Text that is not a whole int becomes "0", and
        /// leading zeros or a plus sign disappear, so "0012345" becomes "12345" and then "12,345"
        /// kWp.
        /// </summary>
        public static string[] kWpUnitExchange_src(string SrcStr)
        {
            string[] TempStringArray = new string[2] { "", "kWp" };

            int SrcInt = 0;
            int.TryParse(SrcStr, out SrcInt);
            // Converting the parsed value back to text means the length checks below count the
            // digits of the number, not the characters of the original text.
            SrcStr = SrcInt.ToString();
            if (SrcStr.Length < 4)
            {
                TempStringArray[0] = SrcStr;
            }
            else if (SrcStr.Length < 7)
            {
                // 4 to 6 digits get one comma, e.g. 2500 gives "2,500" kWp.
                TempStringArray[0] = SrcStr.Substring(0, SrcStr.Length - 3) + "," + SrcStr.Substring(SrcStr.Length - 3, 3);
            }
            else if (SrcStr.Length < 10)
            {
                TempStringArray[1] = "MWp";
                // 7 to 9 digits lose their last three without rounding, so 2500999 gives "2,500"
                // MWp.
                string TempStr = SrcStr.Substring(0, SrcStr.Length - 3);
                if (TempStr.Length < 3)
                {
                    TempStringArray[0] = TempStr;
                }
                else
                {
                    TempStringArray[0] = TempStr.Substring(0, TempStr.Length - 3) + "," + TempStr.Substring(TempStr.Length - 3, 3);
                }
            }
            else if (SrcStr.Length < 13)
            {
                TempStringArray[1] = "GWp";
                // Drops six digits for GWp: 1234567890 gives "1,234" GWp.
                string TempStr = SrcStr.Substring(0, SrcStr.Length - 6);
                if (TempStr.Length < 3)
                {
                    TempStringArray[0] = TempStr;
                }
                else
                {
                    TempStringArray[0] = TempStr.Substring(0, TempStr.Length - 3) + "," + TempStr.Substring(TempStr.Length - 3, 3);
                }
            }
            else
            {
                TempStringArray[1] = "+++";
                TempStringArray[0] = "++++++";
            }
            return TempStringArray;
        }

        /// <summary>
        /// Parses the text as a float so that fractional capacities are accepted, and the truncated
        /// integer part picks the branch. Branches for values under 100000 re-parse the original
        /// text as a decimal to keep its fraction, while larger values are scaled from the integer
        /// part alone. Text that fails to parse, zero and negative values come back unchanged with
        /// unit kWp.
        /// </summary>
        public static string[] kWpUnitExchange(string SrcStr)
        {
            // Writes the raw input, and the truncated integer further down, to the console on
            // every call.
            System.Console.WriteLine("SrcStr:" + SrcStr);

            string[] TempStringArray = new string[2] { "", "kWp" };

            float SrcFloat;
            int SrcInt = 0;
            decimal TempData = 0;

            // Above 16,777,216 a float cannot hold every integer, so SrcInt can differ from the
            // typed value: "123456789" parses to 123456792, which still shows as "123.46" GWp.
            float.TryParse(SrcStr, out SrcFloat);
            // The cast truncates toward zero, so "0.75" yields 0 and takes the pass-through
            // branch, returning "0.75" kWp unchanged.
            SrcInt = (int)SrcFloat;
            System.Console.WriteLine("SrcInt:" + SrcInt.ToString());
            if (SrcInt > 0)
            {
                switch (SrcInt.ToString().Length)
                {
                    case 1:
                        TempStringArray[1] = "kWp";
                        // Reads the original text again as a decimal so the fraction survives:
                        // "12.345" gives 12.345, and rounding half to even makes it "12.34" kWp.
                        decimal.TryParse(SrcStr, out TempData);
                        TempData = Math.Round(TempData, 2);
                        TempStringArray[0] = string.Format("{0:#,0.00}", TempData);
                        break;

                    case 2:
                        TempStringArray[1] = "kWp";
                        decimal.TryParse(SrcStr, out TempData);
                        TempData = Math.Round(TempData, 2);
                        TempStringArray[0] = string.Format("{0:#,0.00}", TempData);
                        break;

                    case 3:
                        TempStringArray[1] = "kWp";
                        decimal.TryParse(SrcStr, out TempData);
                        TempData = Math.Round(TempData, 2);
                        TempStringArray[0] = string.Format("{0:#,0.00}", TempData);
                        break;

                    case 4:
                        TempStringArray[1] = "kWp";
                        // "1234.56" rounds to 1234.6 and shows as "1,234.6" kWp.
                        decimal.TryParse(SrcStr, out TempData);
                        TempData = Math.Round(TempData, 1);
                        TempStringArray[0] = string.Format("{0:#,0.0}", TempData);
                        break;

                    case 5:
                        TempStringArray[1] = "kWp";
                        // "12345.6" rounds to 12346 and shows as "12,346" kWp.
                        decimal.TryParse(SrcStr, out TempData);
                        TempData = Math.Round(TempData, 0);
                        TempStringArray[0] = string.Format("{0:#,0}", TempData);
                        break;

                    case 6:
                        TempStringArray[1] = "MWp";
                        // From six integer digits on, the fraction is lost because SrcInt is used:
                        // "123456.9" becomes 123456, then 123.456, and shows as "123.46" MWp.
                        TempData = (decimal)SrcInt / 1000;
                        TempData = Math.Round(TempData, 2);
                        TempStringArray[0] = string.Format("{0:#,0.00}", TempData);
                        break;

                    case 7:
                        TempStringArray[1] = "MWp";
                        TempData = (decimal)SrcInt / 1000;
                        TempData = Math.Round(TempData, 1);
                        TempStringArray[0] = string.Format("{0:#,0.0}", TempData);
                        break;

                    case 8:
                        TempStringArray[1] = "MWp";
                        TempData = (decimal)SrcInt / 1000;
                        TempData = Math.Round(TempData, 0);
                        TempStringArray[0] = string.Format("{0:#,0}", TempData);
                        break;

                    case 9:
                        TempStringArray[1] = "GWp";
                        TempData = (decimal)SrcInt / 1000000;
                        TempData = Math.Round(TempData, 2);
                        TempStringArray[0] = string.Format("{0:#,0.00}", TempData);
                        break;

                    case 10:
                        TempStringArray[1] = "GWp";
                        // "1500000000" scales to 1500 and shows as "1,500.0" GWp.
                        TempData = (decimal)SrcInt / 1000000;
                        TempData = Math.Round(TempData, 1);
                        TempStringArray[0] = string.Format("{0:#,0.0}", TempData);
                        break;

                    case 11:
                        TempStringArray[1] = "GWp";
                        TempData = (decimal)SrcInt / 1000000;
                        TempData = Math.Round(TempData, 0);
                        TempStringArray[0] = string.Format("{0:#,0}", TempData);
                        break;

                    default:
                        TempStringArray[0] = SrcStr;
                        break;
                }
            }
            else
            {
                TempStringArray[0] = SrcStr;
            }

            return TempStringArray;
        }

        /// <summary>
        /// Returns one more than the largest PowerStationGroupID in PowerStationGroupItemList: IDs
        /// 1, 2 and 3 give 4, and a null or empty list gives 1. Gaps are not filled, so IDs 1 and 5
        /// give 6.
        /// </summary>
        public static int GetMaxID()
        {
            int tempmax = 0;
            if (PowerStationGroupItemList != null)
            {
                for (int i = 0; i < PowerStationGroupItemList.Count; i++)
                {
                    if (PowerStationGroupItemList[i].PowerStationGroupID > tempmax)
                        tempmax = PowerStationGroupItemList[i].PowerStationGroupID;
                }
            }
            return tempmax+1;
        }

        /// <summary>
        /// Linear scan for the first station whose name equals PSName exactly, compared ordinally
        /// and case-sensitively. Returns null when nothing matches or the list is empty, and
        /// UserOwnPowerStationList must already be assigned.
        /// </summary>
        public static PowerStationItemObj GetPowerStationByName(string PSName)
        {
            PowerStationItemObj returnObject = null;
            if (UserOwnPowerStationList.Count > 0)
            {
                for (int i = 0; i < UserOwnPowerStationList.Count; i++)
                {
                    if (UserOwnPowerStationList[i].PowerStationName.Equals(PSName))
                    {
                        returnObject = UserOwnPowerStationList[i];
                        break;
                    }
                }
            }
            return returnObject;
        }

        /// <summary>
        /// Compares the station's numeric ID rendered as text with PID, so PID must be in plain
        /// decimal form: "26" matches ID 26, but "026" and " 26" do not. Returns the first match or
        /// null.
        /// </summary>
        public static PowerStationItemObj GetPowerStationByID(string PID)
        {
            PowerStationItemObj returnObject = null;
            if (UserOwnPowerStationList.Count > 0)
            {
                for (int i = 0; i < UserOwnPowerStationList.Count; i++)
                {
                    if (UserOwnPowerStationList[i].PowerStationID.ToString().Equals(PID))
                    {
                        returnObject = UserOwnPowerStationList[i];
                        break;
                    }
                }
            }
            return returnObject;
        }

        /// <summary>
        /// Shows a dialog with one OK button that only dismisses it, and returns right after Show
        /// without waiting for the user. Win must be a context that can host a dialog window.
        /// </summary>
        public static void Alert(string title, string msg, Context Win)
        {
            Android.App.AlertDialog objAlert = new Android.App.AlertDialog.Builder(Win).Create();

            //設定訊息視窗標題
            objAlert.SetTitle(title);

            //設定顯示訊息
            objAlert.SetMessage(msg);

            //按下OK按鈕後只是單純地把對話窗關閉
            objAlert.SetButton("OK", delegate 
            {   return;
            });

            //顯示訊息視窗
            objAlert.Show();

        }

        /// <summary>
        /// WebClient subclass that copies its Timeout, in milliseconds, onto each WebRequest it
        /// creates. The parameterless constructor uses 40000 ms, and the fetch methods below lower
        /// it to 30000 ms after construction.
        /// </summary>
        public class WebClientEx : WebClient
        {
            public int Timeout { get; set; }
            public WebClientEx() : this(40000) { }
            public WebClientEx(int timeout)
            {
                this.Timeout = timeout;
            }
            /// <summary>
            /// Runs for every request the client issues, so changing Timeout after construction
            /// still applies to later downloads.
            /// </summary>
            protected override WebRequest GetWebRequest(Uri address)
            {
                var result = base.GetWebRequest(address);
                result.Timeout = this.Timeout;
                return result;
            }
        }
        
        /// <summary>
        /// Fire-and-forget entry point: an async void method cannot be awaited, so callers poll
        /// PowerStationPermissionStatus. The status is cleared here, then set to "run" inside the
        /// data method before its first await, so the caller already sees "run" when this method
        /// returns. Exceptions inside the download are caught in the data method, so none escape
        /// this async void.
        /// </summary>
        public static async void GetPowerStationPermission() 
        {
            string DataUrl = RootUrl + "PowerStationPermission.ashx?uid=" + UserID;

            PowerStationPermissionStatus = "";
            string PowerStationPermission = await GetPowerStationPermissionData(DataUrl);
            // Overwrites whatever the data method set, so the stored status always equals that
            // method's return value.
            PowerStationPermissionStatus = PowerStationPermission;
            Console.WriteLine(string.Format("{0} GD GetPowerStationPermission PowerStationPermissionStatus={1}", DateTime.Now, PowerStationPermissionStatus));
        }

        /// <summary>
        /// On a usable reply, replaces UserOwnPowerStationList and runs
        /// PowerStationPermissionProcess before returning "success". By the time the caller stores
        /// that flag, the derived names, counts and groups are already rebuilt. Replies of "error",
        /// "no" or an empty string normally give "done", and any exception, including one thrown
        /// while deserialising or processing, gives "fail".
        /// </summary>
        public static async Task<string> GetPowerStationPermissionData(string DataUrl)
        {
            Console.WriteLine(string.Format("{0} GD GetPowerStationPermissionData DataUrl={1}", DateTime.Now, DataUrl));
            PowerStationPermissionStatus = "run";
            string WorkFlag = "run";
            try
            {
                WebClientEx webClient = new WebClientEx();
                webClient.Timeout = 30000;
                // Sends a fixed User-Agent header; the station-list request does not.
                webClient.Headers.Add("User-Agent: Mozilla/5.0 (compatible; MSIE 9.0; Windows NT 6.1; WOW64; Trident/5.0)");
                string result = await webClient.DownloadStringTaskAsync(DataUrl);
                Console.WriteLine(string.Format("{0} GD GetPowerStationListDataAsync result={1}", DateTime.Now,result));
                // The single & evaluates all three tests, so result.Equals runs before the empty
                // check. An empty reply passes the first two tests and is rejected only by the
                // last.
                if (!result.Equals("error") & !result.Equals("no") & !String.IsNullOrEmpty(result))
                {
                    // The whole list is replaced, not merged. An empty JSON array still returns
                    // "success"; processing then zeroes the counts and empties the groups but
                    // keeps the current station and the autocomplete array.
                    UserOwnPowerStationList = JsonConvert.DeserializeObject<List<PowerStationItemObj>>(result);
                    WorkFlag = "success";
                    PowerStationPermissionProcess();
                    //有案場權限
                }
                else
                {
                    // The status was set to "run" at the start of this call, so this test is
                    // normally true; WorkFlag stays "run" only if an overlapping call has already
                    // written "success".
                    if (PowerStationPermissionStatus != "success") {

                        //無案場權限
                        WorkFlag = "done";
                    }
                    
                }
            }
            catch (Exception exptn)
            {
                Console.WriteLine("GD GetPowerStationPermissionData案場權限 error:" + exptn.Message);
                Console.WriteLine("GD GetPowerStationPermissionData案場權限 error:" + exptn.ToString());
                // Timeouts and network errors end here. UserOwnPowerStationList keeps its previous
                // contents unless the failure came after it was replaced.
                WorkFlag = "fail";
            }

            return WorkFlag;
        }

        /// <summary>
        /// Rebuilds everything derived from UserOwnPowerStationList in one pass over the stations.
        /// For each station it adds the name to the autocomplete list, counts its city and
        /// district, and adds it to every group whose ID list contains it; the first station
        /// becomes the current one. It is invoked by the permission download after the list is
        /// assigned.
        /// </summary>
        public static void PowerStationPermissionProcess() 
        {
            // New objects replace the old ones instead of being cleared, so any earlier reference
            // to the old list or arrays keeps its old contents.
            PSAutoCompleteList = new List<string>();
            CityStatisticsArray = new int[24];
            DistrictStatisticsArray = new int[372];
            // Group members are emptied too, so they are rebuilt from this list alone.
            PowerStationGroupItemList?.ForEach(g => g.PowerStationGroupMember?.Clear());

            if (UserOwnPowerStationList != null && UserOwnPowerStationList.Count > 0) 
            {
                // The current station is reset to the first entry on every non-empty download,
                // even if another station was current before.
                CurrentPowerStationID = UserOwnPowerStationList[0].PowerStationID.ToString();
                CurrentPowerStationName = UserOwnPowerStationList[0].PowerStationName;

                for (int i = 0; i < UserOwnPowerStationList.Count; i++) 
                {
                    PowerStationItemObj tmpPS = UserOwnPowerStationList[i];
                    PSAutoCompleteList.Add(tmpPS.PowerStationName);

                    //統計數字
                    CityStatisticsArray[tmpPS.PowerStationCity] = CityStatisticsArray[tmpPS.PowerStationCity] + 1;
                    // Like the city count just before, the district value is used directly as an
                    // index: district 115 adds one to slot 115, and a value outside 0 to 371
                    // throws and ends the pass.
                    DistrictStatisticsArray[tmpPS.PowerStationDistrict] = DistrictStatisticsArray[tmpPS.PowerStationDistrict] + 1;

                    // Each station is checked against every group, so a station listed in two
                    // groups joins both.
                    if (PowerStationGroupItemList.Count > 0)
                    {
                        for (int j = 0; j < PowerStationGroupItemList.Count; j++)
                        {
                            if (PowerStationGroupItemList[j].PowerStationGroupMemberID != null)
                            {
                                // Membership is matched on the numeric PowerStationID held in
                                // PowerStationGroupMemberID. Each matching station object is added
                                // to the group's member list, emptied above.
                                if (PowerStationGroupItemList[j].PowerStationGroupMemberID.Contains(tmpPS.PowerStationID))
                                {
                                    // A group whose member list was never created gets one on its
                                    // first match. Existing lists were emptied before the loop, so
                                    // stations are not repeated across downloads.
                                    if (PowerStationGroupItemList[j].PowerStationGroupMember == null)
                                    {
                                        PowerStationGroupItemList[j].PowerStationGroupMember = new List<PowerStationItemObj>();
                                    }
                                    PowerStationGroupItemList[j].PowerStationGroupMember.Add(tmpPS);
                                }
                            }
                        }
                    }
                }
                // With no stations this is skipped, and PSAutoCompleteStringArray keeps the names
                // from the previous download.
                if (PSAutoCompleteList.Count > 0) 
                {
                    PSAutoCompleteStringArray = PSAutoCompleteList.ToArray();
                }
            }
        }
        /// <summary>
        /// Same flow as GetPowerStationList, but without the ver parameter. Both write
        /// PowerStationListStatus and PowerStationListItemList, so when calls overlap, the one
        /// finishing last wins.
        /// </summary>
        public static async void GetPowerStationList2019Bef() 
        {
            string DataUrl = RootUrl + "PowerStationList.ashx?uid=" + UserID;

            PowerStationListStatus = "";
            string PowerStationList2019BefList = await GetPowerStationListData(DataUrl);
            PowerStationListStatus = PowerStationList2019BefList;
            Console.WriteLine(string.Format("{0} GD GetPowerStationList2019Bef PowerStationListStatus={1}", DateTime.Now, PowerStationListStatus));
        }
        /// <summary>
        /// Adds SystemVersion as the ver query parameter; an empty SystemVersion still sends "ver="
        /// with no value. As with the permission fetch, the status goes from "" to "run" to the
        /// result flag.
        /// </summary>
        public static async void GetPowerStationList()
        {
            string DataUrl = RootUrl + "PowerStationList.ashx?uid=" + UserID+"&ver="+ SystemVersion;

            PowerStationListStatus = "";
            string PowerStationList = await GetPowerStationListData(DataUrl);
            PowerStationListStatus = PowerStationList;
            Console.WriteLine(string.Format("{0} GD GetPowerStationList PowerStationListStatus={1}", DateTime.Now, PowerStationListStatus));
        }
        /// <summary>
        /// Only a non-empty reply other than "error" or "no" replaces PowerStationListItemList and
        /// stamps PSLTime. Otherwise the old list stays and the result is "done", and exceptions
        /// give "fail". Unlike the permission fetch, it runs no follow-up processing.
        /// </summary>
        public static async Task<string> GetPowerStationListData(string DataUrl)
        {
            Console.WriteLine(string.Format("{0} GD GetPowerStationListData DataUrl={1}", DateTime.Now, DataUrl));
            PowerStationListStatus = "run";
            string WorkFlag = "run";
            try
            {
                WebClientEx webClient = new WebClientEx();
                webClient.Timeout = 30000;
                Task<string> TaskWC = webClient.DownloadStringTaskAsync(DataUrl);
                string result = await TaskWC;
                
                // Logs the full raw reply on every call.
                Console.WriteLine("GD GetPowerStationListData 案場列表傳輸=" + result);
                if (!result.Equals("error") & !result.Equals("no") & !String.IsNullOrEmpty(result))
                {
                    PowerStationListItemList = JsonConvert.DeserializeObject<List<PowerStationListItemObj>>(result);

                    WorkFlag = "success";
                    PSLTime = DateTime.Now;
                }
                else
                {
                    WorkFlag = "done";
                }
                
            }
            catch (Exception exptn)
            {
                Console.WriteLine("GD GetPowerStationListData error案場列表=" + exptn.Message);
                Console.WriteLine("GD GetPowerStationListData error案場列表=" + exptn.ToString());
                WorkFlag = "fail";
            }
            return WorkFlag;
        }

        /// <summary>
        /// Posts jsonString to urlString synchronously, blocking the caller, and returns the
        /// response body. Failures are retried by recursion and counted in the shared
        /// remoteDataError. Starting from a zero counter, network errors (WebException) give up
        /// with an empty string after four attempts, while other exceptions give up with "error"
        /// after six.
        /// </summary>
        public static string remoteData(string urlString, string jsonString,int timeOut = 5000 )
        {
            // A new request object is created on every call, and the retries rely on this because
            // a request whose stream has been used cannot be sent again.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(urlString);

            request.ContentType = "application/json"; // 設定接收資料類別
            request.Method = "POST"; // 設定傳送資料方式
            // Timeout covers getting the request stream and the response, and ReadWriteTimeout
            // covers writing the body and reading the reply.
            request.Timeout = timeOut;
            request.ReadWriteTimeout = timeOut;
            string result = "";

            try
            {
                // Below 6 the request is sent; at 6 or more the counter is reset and "error" is
                // returned without sending anything.
                if (remoteDataError < 6) 
                {
                    // The body is written with StreamWriter's default UTF-8 encoding. Disposing
                    // the writer closes the request stream, which must happen before GetResponse.
                    using (StreamWriter swr = new StreamWriter(request.GetRequestStream()))
                    {
                        swr.Write(jsonString);
                        swr.Flush();
                        swr.Close();
                    }

                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    using (StreamReader srd = new StreamReader(response.GetResponseStream()))
                    {
                        result = srd.ReadToEnd();
                        // A successful read clears the shared counter, so a later failure starts
                        // its retries from zero.
                        remoteDataError = 0;
                    }
                    return result;
                }
                else 
                {
                    if (remoteDataError < 6)
                    {
                        remoteDataError++;
                        return remoteData(urlString, jsonString, timeOut);
                    }
                    else 
                    {
                        remoteDataError = 0;
                        return "error";
                    }                        
                }                
            }
            catch (WebException webEx) 
            {
                Console.WriteLine(string.Format("GD remoteData error = {0}", webEx));
                Console.WriteLine("GD remoteData error = " + webEx.Message);
                // Trace from 0: the first three failures raise the counter to 1, 2 and 3, each
                // with a retry. The fourth failure sees 3, resets the counter and returns an empty
                // string, so an empty result means the network attempts ran out.
                if (remoteDataError > 2)
                {
                    remoteDataError = 0;
                    return "";
                }   
                else 
                {
                    remoteDataError++;
                    // Retries use 5000 ms regardless of the timeOut the caller passed.
                    return remoteData(urlString, jsonString,5000);
                }                
            }
            catch (Exception e)
            {
                // Non-network errors keep raising the counter until the guard at the top stops at
                // 6. These retries also fall back to the default 5000 ms timeout.
                remoteDataError++;
                Console.WriteLine(string.Format("GD remoteData error = {0}", e));
                Console.WriteLine("GD remoteData error = " + e.Message);
                return remoteData(urlString, jsonString);
            }
        }
        // 用來將 dp 轉換為 px
        public static int dp2px(int DpValue)
        {
            // Converts using GlobalDisplayMetrics, which must be set before the first call. The
            // float result is truncated, so at density 1.5, 15 dp gives 22.5 and returns 22 px.
            int px = (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, DpValue, GlobalDisplayMetrics);
            return px;
        }

        private void Upload2Serversample()
        {
            string Recipients = "";
            string Body = "";

            RestClient client = new RestClient("http://samplechannel.example/mailservice/mailservice.php");

            client.Timeout = 10000;
            RestRequest request = new RestRequest(Method.POST);
            request.AddParameter("Recipients", Recipients);
            request.AddParameter("Body", Body);
            request.AddParameter("Subject", "samplechannel");

            EventWaitHandle resetEvent = new AutoResetEvent(false);
            client.ExecuteAsync(request, response =>
            {
                if (response.StatusCode == System.Net.HttpStatusCode.OK)
                {
                    resetEvent.Set();
                    response.Content.Equals("1");
                }
            });
            resetEvent.WaitOne();
        }

        /// <summary>
        /// On the first exact name match, stores that station's ID and name as the selected station
        /// and returns true. With no match, the selected fields keep their old values and false is
        /// returned. UserOwnPowerStationList must already be assigned.
        /// </summary>
        public static bool GoToPowerStationByName(string PSName)
        {
            if (UserOwnPowerStationList.Count > 0)
            {
                for (int i = 0; i < UserOwnPowerStationList.Count; i++)
                {
                    if (UserOwnPowerStationList[i].PowerStationName.Equals(PSName))
                    {
                        SelectdPowerStationID = UserOwnPowerStationList[i].PowerStationID.ToString();
                        SelectdPowerStationName = UserOwnPowerStationList[i].PowerStationName.ToString();
                        return true;
                    }
                }
            }
            return false;
        }

        #region Read&Write&Check Config.xml
        /*取得Config*/
        public static string ReadXml(string FileName, string ItemName)//讀config的檔案
        {
            // Returns the text of the root's first child element named ItemName in
            // AppPath/FileName. It returns null when the file is missing, unreadable or not valid
            // XML, or lacks that element, and all of these end in the empty catch, so callers
            // cannot tell them apart.
            string rValue = null;
            // AppPath must be set before any config call: Path.Combine throws on null, and this
            // step is outside the try.
            FileName = System.IO.Path.Combine(AppPath, FileName);
            if (File.Exists(FileName))
            {
                Stream fStream;
                XmlDocument xmlDoc = new XmlDocument();
                try
                {
                    using (fStream = new FileStream(FileName, FileMode.Open, FileAccess.Read))
                    {
                        XElement xelm = XElement.Load(fStream);
                        // XElement.Load returns the root, so ItemName is looked up among its
                        // direct children. A missing element makes .Value throw, and the catch
                        // turns that into null.
                        rValue = xelm.Element(ItemName).Value;
                    }
                }
                catch (Exception)
                {
                }
            }
            return rValue;
        }
        /*存放Config*/
        public static void WriteXml(string FileName, string ItemName, string ItemValue)//寫config的檔案，檔案裡須已有這個節點
        {
            // Loads, edits and saves the whole file. A missing file or a missing ItemName node
            // throws to the caller, since nothing is caught here; calling CheckConfigNode first
            // guarantees the node.
            FileName = System.IO.Path.Combine(AppPath, FileName);
            XDocument xDoc = XDocument.Load(FileName);
            XElement xElement = xDoc.Root.Element(ItemName);
            // SetValue replaces the element's content with ItemValue as text, and a null ItemValue
            // throws.
            xElement.SetValue(ItemValue);
            xDoc.Save(FileName);
        }
        /*檢查Config是否存在*/
        public static void CheckConfigNode(string FileName, string ItemName, string ItemValue)//檢查config節點是否存在，不存在則以ItemValue新增
        {
            // Adds ItemName with ItemValue only when the root lacks it, so an existing node keeps
            // its value and ItemValue acts as a default. The file is saved even when nothing
            // changed, and a missing file throws from Load.
            FileName = System.IO.Path.Combine(AppPath, FileName);
            XDocument xDoc = XDocument.Load(FileName);
            if (xDoc.Root.Element(ItemName) == null)
            {
                xDoc.Root.Add( new XElement(ItemName, ItemValue));//新增含ItemName與ItemValue的節點
            }
            xDoc.Save(FileName);
        }
        #endregion        
    }
}
