/*
 * Drives the logged-in app against the shared test service and checks what the live-data screens
 * show against the same SolarData the service serves from, so expected rows and totals are
 * computed from it, not hard-coded. Each test logs in on a fresh device, moves through screens
 * with AppHost taps, then reads grids, text views, station lists and toasts. Several tests change
 * shared static state (GlobalDeclare filters, RootUrl, a station's inverter list) and put it back
 * in finally blocks, because every test in the assembly runs one after another in the same
 * process.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using DalriNo.Server;
using Syncfusion.SfDataGrid;
using Xunit;

namespace DalriNo.Tests
{
    public class LiveDataTests
    {
        /// <summary>
        /// The one SolarData instance built when AppHost's service started; every test reads and
        /// may briefly change this same object.
        /// </summary>
        private static SolarData Data
        {
            get { return AppHost.Data; }
        }

        /// <summary>Filters and event types start as a freshly started app has them.</summary>
        private static void LogIn()
        {
            // GlobalDeclare is static and outlives each test, so the station, area and group
            // selection and all four event types are reset here before logging in, or an earlier
            // test's choices would carry over.
            GlobalDeclare.CurrentSPSGID = GlobalDeclare.CurrentSPSAID = GlobalDeclare.CurrentSPSDID = "";
            GlobalDeclare.PSELQueryType = new[] { true, true, true, true };
            GlobalDeclare.PSELQueryTypeString = "St,Al,Er,Ex";
            AppHost.LogIn();
        }

        /// <summary>Logs in again on a phone whose settings hold the group 南部 (33, 80).</summary>
        private static void LogInWithGroup()
        {
            // The first login creates the config file on this storage folder, which the group
            // entry is then written into.
            LogIn();
            string file = Path.Combine(Device.StorageDir, "files", "DalriNoConfig.xml");
            XElement config = XElement.Load(file);
            config.Element("Group").Value = "[{\"PowerStationGroupID\":1,\"PowerStationGroupName\":\"南部\",\"PowerStationGroupMemberID\":[33,80]}]";
            config.Save(file);
            // Reuses the same storage folder so the edited file is read on the next start; only
            // the password is typed because the account field is expected to come back filled in
            // from that file.
            AppHost.NewDevice(Device.StorageDir);
            AppHost.Start();
            AppHost.Type("LoginLayout_LoginPassEditText", "admin123");
            AppHost.Tap("LoginLayout_SubmitButton");
            Assert.True(AppHost.WaitFor(() => Device.Top is MainMenuActivity));
        }

        private static void Back()
        {
            Device.Back();
            Device.Pump();
        }

        private static string Text(string id)
        {
            return AppHost.Find<TextView>(id).Text;
        }

        private static View Content(string frame)
        {
            FrameLayout content = AppHost.Find<FrameLayout>(frame);
            // Waits up to the default 15 s for the frame to get its first child; on timeout this
            // returns null and the caller's type check or cast then fails the test.
            AppHost.WaitFor(() => content.ChildCount > 0);
            return content.ChildCount > 0 ? content.GetChildAt(0) : null;
        }

        /// <summary>Column headers, then one line per row, cells joined by '|'.</summary>
        private static string[] Grid(string frame)
        {
            // Row 0 of the result is the header line, so callers skip one line to get at the data
            // rows.
            SfDataGrid grid = Assert.IsType<SfDataGrid>(Content(frame));
            return grid.Rows().Select(r => string.Join("|", r)).Prepend(string.Join("|", grid.Columns.Select(c => c.HeaderText))).ToArray();
        }

        private static string[] Names()
        {
            return AppHost.All("PowerStationListItemLayout_ItemName").Select(v => ((TextView)v).Text).ToArray();
        }

        private static void PickArea(string button, int city, int district = 0)
        {
            AppHost.Tap(button);
            // The area list is 1-based here: city 3 taps the third Go button, index 2; district is
            // a 0-based index into the list that opens next.
            AppHost.All("PowerStationAreaItemLayout_GoButton")[city - 1].Tap();
            Device.Pump();
            AppHost.All("PowerStationDistrictItemLayout_WorkArea")[district].Tap();
            Device.Pump();
        }

        private static string RealTimeRow(int station, int inverter)
        {
            // Builds the exact row the real-time grid should show for one inverter, from the same
            // data the service sends.
            InverterInfo i = Data.Station(station.ToString()).Inverters[inverter];
            // Output in kW at the service's fixed hour, which is why the sample time below is
            // always 12:00.
            decimal kw = i.Hourly[Data.Today][Data.Hour];
            // Currents are kW·1000 over voltage, with 1.732 as √3 for the AC side; e.g. 5 kW at
            // 500 V DC gives 10.0 A and at 380 V AC gives 5000/658.16 ≈ 7.6 A. Math.Round on
            // decimal rounds half to even for the currents, while the running total rounds half
            // away from zero.
            return i.Id + "|" + i.DcVol + "|" + Math.Round(kw * 1000 / i.DcVol, 1).ToString(CultureInfo.InvariantCulture) + "|" + i.AcVol + "|"
                + Math.Round(kw * 1000 / (1.732m * i.AcVol), 1).ToString(CultureInfo.InvariantCulture) + "|" + kw.ToString(CultureInfo.InvariantCulture) + "|"
                + Data.Today.ToString("yyyy-MM-dd") + " 12:00|" + Math.Round(Data.Total(i), MidpointRounding.AwayFromZero);
        }

        [Fact]
        public void RealTimeDataShowsTheInvertersOfTheCurrentStation()
        {
            LogIn();
            // Button7 opens the real-time screen, which starts on station 26 with its three
            // inverters in order.
            AppHost.Tap("MainMenuLayout_Button7");

            Assert.Equal("西屯廠房案場", Text("RealTimeDataLayout_DescriptionTextView"));
            Assert.Equal(new[] { "逆變器|直流電壓|直流電流|交流電壓|交流電流|輸出功率|取樣時間|累積發電量", RealTimeRow(26, 0), RealTimeRow(26, 1), RealTimeRow(26, 2) },
                Grid("RealTimeDataLayout_ContentFrameLayout"));
        }

        [Fact]
        public void OperationStateCountsStatesListsThemAndFilters()
        {
            LogInWithGroup();
            AppHost.Tap("MainMenuLayout_Button2");
            // The counts load after the screen opens, so the test waits for one known value before
            // reading them all at once.
            Assert.True(AppHost.WaitFor(() => Text("OperationStateLayout_InfoValueTextView3") == "5"));
            // Each station's total is rounded to whole kWh first and then summed, matching how the
            // screen adds them; the sum is then shown in MWh with one decimal and thousands
            // grouping.
            decimal output = Data.Stations.Sum(s => Math.Round(s.Inverters.Sum(Data.Total), MidpointRounding.AwayFromZero));
            Assert.Equal(new[] { "所有案場", "3", "1", "1", "454.38 kWp", Math.Round(output / 1000, 1).ToString("#,0.0") + " MWh" }, Screen());

            AppHost.Tap("OperationStateLayout_InfoBar3_2");
            Assert.IsType<SPSLActivity>(Device.Top);
            Assert.Equal(new[] { "安南魚塭案場" }, Names());
            Back();
            AppHost.Tap("OperationStateLayout_InfoBar1_1");
            Assert.Equal(new[] { "路竹倉儲案場", "林口校舍案場", "鹿港農舍案場" }, Names());
            Back();

            AppHost.Tap("OperationStateLayout_MainButton2");
            AppHost.Tap("SPSGItemLayout_GoButton");
            // Take(5) drops the output figure, which is only checked for all stations above.
            Assert.Equal(new[] { "南部", "1", "0", "1", "249.42 kWp" }, Screen().Take(5));

            AppHost.Tap("OperationStateLayout_MainButton3");
            // Index 8 is the ninth area in the list, which the next assertion shows to be 臺中市.
            AppHost.All("SPSAItemLayout_GoButton")[8].Tap();
            Device.Pump();
            Assert.Equal(new[] { "臺中市", "0", "1", "0", "99.84 kWp" }, Screen().Take(5));
            AppHost.Tap("OperationStateLayout_InfoBar2_2");
            Assert.Equal(new[] { "西屯廠房案場" }, Names());
        }

        private static string[] Screen()
        {
            return new[] { "DescriptionTextView", "DataValueTextView1", "DataValueTextView2", "DataValueTextView3", "InfoValueTextView1", "InfoValueTextView2" }
                .Select(id => Text("OperationStateLayout_" + id)).ToArray();
        }

        [Fact]
        public void IntelligentDiagnosticsListsStationsByTodaysOutput()
        {
            LogIn();
            // Launched directly rather than from a menu button; the station list it opens is
            // expected in ascending order of today's output.
            Device.Launch(typeof(IntelligentDiagnosticsActivity));
            Assert.Equal("所有案場", Text("IntelligentDiagnosticsLayout_DescriptionTextView"));

            AppHost.Tap("IntelligentDiagnosticsLayout_TodayOPButton");
            Assert.IsType<SPSLActivity>(Device.Top);
            Assert.Equal(Data.Stations.OrderBy(Data.TodayOutput).Select(s => s.Name), Names());

            Back();
            AppHost.Tap("IntelligentDiagnosticsLayout_MainButton3");
            // Index 14 picks the fifteenth area, 臺南市, which holds a single station.
            AppHost.All("SPSAItemLayout_GoButton")[14].Tap();
            Device.Pump();
            Assert.Equal("臺南市", Text("IntelligentDiagnosticsLayout_DescriptionTextView"));
            AppHost.Tap("IntelligentDiagnosticsLayout_TodayOPButton");
            Assert.Equal(new[] { "安南魚塭案場" }, Names());
        }

        [Fact]
        public void IntelligentDiagnosticsLoadsTheStationListWhenNoneIsLoaded()
        {
            LogIn();
            // With no cached station list the screen has to fetch one itself before it can list
            // stations.
            GlobalDeclare.PowerStationListItemList = null;
            Device.Launch(typeof(IntelligentDiagnosticsActivity));

            AppHost.Tap("IntelligentDiagnosticsLayout_TodayOPButton");
            Assert.IsType<SPSLActivity>(Device.Top);
            Assert.Equal(Data.Stations.OrderBy(Data.TodayOutput).Select(s => s.Name), Names());
        }

        private static void PickDate(string button, DateTime date)
        {
            AppHost.Tap(button);
            DatePickerDialog dialog = Device.Dialogs.OfType<DatePickerDialog>().Last();
            Device.Post(() =>
            {
                // Android's DatePicker months run from 0, so a DateTime month is lowered by one;
                // the change is posted so it runs on the device's UI loop, and Pump then lets the
                // dialog's result reach the screen.
                dialog.DatePicker.UpdateDate(date.Year, date.Month - 1, date.Day);
                dialog.PressButton("OK");
            });
            Device.Pump();
        }

        /// <summary>
        /// Each tap toggles one type box; after LogIn all four start ticked, so naming a box clears
        /// it and naming it again ticks it back.
        /// </summary>
        private static void TickTypes(params int[] boxes)
        {
            AppHost.Tap("PowerStationEventLogLayout_FilterButton");
            foreach (int box in boxes)
            {
                AppHost.Tap("PSELTypeDialogFragmentLayout_Type" + box + "CheckBox");
            }
            AppHost.Tap("PSELTypeDialogFragmentLayout_CloseButton");
        }

        [Fact]
        public void EventLogListsTheStationsEventsByDatesAndTypes()
        {
            LogIn();
            AppHost.Tap("MainMenuLayout_Button8");
            string today = Data.Today.ToString("yyyy-MM-dd");
            Assert.Equal(today, Text("PowerStationEventLogLayout_EDButton"));
            // By default both dates are today, and rows come newest first.
            Assert.Equal(new[] { "裝置代號|時間|類別|代碼|描述|事件狀態", "INV2|" + today + " 09:15:33|Al|A012|直流電壓偏低|發生", "INV1|" + today + " 06:02:10|St|S001|逆變器開機|正常" },
                Grid("PowerStationEventLogLayout_ContentFrameLayout"));

            // Moving the start date three days back brings in the older INV3 event.
            PickDate("PowerStationEventLogLayout_SDButton", Data.Today.AddDays(-3));
            Assert.Equal(Data.Today.AddDays(-3).ToString("yyyy-MM-dd"), Text("PowerStationEventLogLayout_SDButton"));
            Assert.Equal(new[] { "INV2", "INV1", "INV3" }, Grid("PowerStationEventLogLayout_ContentFrameLayout").Skip(1).Select(r => r.Split('|')[0]));

            // With the first two types cleared only the Er event in that range remains.
            TickTypes(1, 2);
            Assert.Equal(new[] { "INV3|" + Data.Today.AddDays(-2).ToString("yyyy-MM-dd") + " 13:20:05|Er|E105|絕緣阻抗異常|已排除" },
                Grid("PowerStationEventLogLayout_ContentFrameLayout").Skip(1));

            PickArea("PowerStationEventLogLayout_MainButton3", 3);
            Assert.Equal("林口校舍案場", Text("PowerStationEventLogLayout_DescriptionTextView"));
            // An empty result replaces the grid with a single text view and also raises a toast.
            Assert.Equal("尚無資料", ((TextView)Content("PowerStationEventLogLayout_ContentFrameLayout")).Text);
            Assert.Contains("無相符資料", Device.Toasts);
        }

        [Fact]
        public void NothingToShowGivesTheNoDataTextOrToast()
        {
            LogIn();
            StationInfo station = Data.Station("26");
            List<InverterInfo> inverters = station.Inverters;
            // The shared station 26 is emptied only inside this try, and the finally puts its
            // inverters back so later tests see the full data.
            station.Inverters = new List<InverterInfo>();
            try
            {
                AppHost.Tap("MainMenuLayout_Button7");
                Assert.Equal("尚無資料", ((TextView)Content("RealTimeDataLayout_ContentFrameLayout")).Text);
                Assert.Contains("無相符資料", Device.Toasts);
            }
            finally
            {
                station.Inverters = inverters;
            }
            Back();

            AppHost.Tap("MainMenuLayout_Button8");
            // Waits for the first grid to load before the filters change, so the next empty result
            // comes from the filters and not from an unfinished load.
            Grid("PowerStationEventLogLayout_ContentFrameLayout");
            // Clearing all four types leaves nothing to match.
            TickTypes(1, 2, 3, 4);
            Assert.Equal("尚無資料", ((TextView)Content("PowerStationEventLogLayout_ContentFrameLayout")).Text);
            TickTypes(2);
            // Type 2 is ticked again, but with the end date set to yesterday and the start still
            // on today the range is empty.
            PickDate("PowerStationEventLogLayout_EDButton", Data.Today.AddDays(-1));
            Assert.Equal("尚無資料", ((TextView)Content("PowerStationEventLogLayout_ContentFrameLayout")).Text);
            PickDate("PowerStationEventLogLayout_SDButton", Data.Today.AddDays(-1));
            PickDate("PowerStationEventLogLayout_EDButton", Data.Today);
            // Two lines: the header plus the one event left from yesterday to today.
            Assert.Equal(2, Grid("PowerStationEventLogLayout_ContentFrameLayout").Length);
            Back();

            AppHost.Tap("MainMenuLayout_Button2");
            AppHost.Tap("OperationStateLayout_MainButton3");
            AppHost.All("SPSAItemLayout_GoButton")[14].Tap();
            Device.Pump();
            // Counting toasts first lets the check below look only at the toast this tap raises.
            int toasts = Device.Toasts.Count;
            AppHost.Tap("OperationStateLayout_InfoBar1_2");
            Assert.IsType<OperationStateActivity>(Device.Top);
            // The station-list screen is not opened when the chosen bar has no stations; the menu
            // stays on top and exactly one new toast appears.
            Assert.Equal("無相符資料", Device.Toasts.Skip(toasts).Single());
        }

        [Fact]
        public void ServiceDownShowsTheBusyAlertOnEachScreen()
        {
            LogIn();
            string root = GlobalDeclare.RootUrl;
            // RootUrl is static, so it is pointed at a path the service does not answer and always
            // restored in finally, even if an assertion fails.
            GlobalDeclare.RootUrl = "http://solar.example/Down/";
            try
            {
                foreach (string button in new[] { "MainMenuLayout_Button7", "MainMenuLayout_Button8", "MainMenuLayout_Button2" })
                {
                    AppHost.Tap(button);
                    Assert.True(AppHost.WaitFor(() => AppHost.Dialog("提示") != null), button);
                    Assert.Equal("網路繁忙 請稍後再試", AppHost.Dialog("提示").Message);
                    // The first Back closes the alert and the second leaves the screen, returning
                    // to the main menu before the next button.
                    Back();
                    Back();
                    Assert.IsType<MainMenuActivity>(Device.Top);
                }
            }
            finally
            {
                GlobalDeclare.RootUrl = root;
            }
        }

        [Fact]
        public void LeavingAScreenBeforeItsReplyLeavesNoAlertBehind()
        {
            LogIn();
            string root = GlobalDeclare.RootUrl;
            GlobalDeclare.RootUrl = "http://solar.example/Down/";
            // The statuses are cleared so that waiting for "fail" below can only succeed from this
            // run's request.
            GlobalDeclare.RealTimeStatus = GlobalDeclare.OperationStateStatus = GlobalDeclare.EnergyReportStatus = GlobalDeclare.InverterReportStatus = GlobalDeclare.RevenueReportStatus = GlobalDeclare.YearCompareReportStatus = "";
            try
            {
                foreach ((string button, Func<string> status) in new (string, Func<string>)[] {
                    ("MainMenuLayout_Button7", () => GlobalDeclare.RealTimeStatus), ("MainMenuLayout_Button2", () => GlobalDeclare.OperationStateStatus),
                    ("MainMenuLayout_Button3", () => GlobalDeclare.EnergyReportStatus), ("MainMenuLayout_Button4", () => GlobalDeclare.InverterReportStatus),
                    ("MainMenuLayout_Button5", () => GlobalDeclare.RevenueReportStatus), ("MainMenuLayout_Button6", () => GlobalDeclare.YearCompareReportStatus) })
                {
                    // Tapping without AppHost.Tap's full pump, and pumping only until the screen
                    // opens, lets Back happen before the failed reply arrives.
                    AppHost.Find<View>(button).Tap();
                    Device.Pump(() => !(Device.Top is MainMenuActivity));
                    Device.Back();
                    // The reply still comes in after the screen is gone; once its status reads
                    // "fail", one more pump must leave the menu on top with no alert left over.
                    Assert.True(AppHost.WaitFor(() => status() == "fail"), button);
                    Device.Pump();
                    Assert.IsType<MainMenuActivity>(Device.Top);
                    Assert.Empty(Device.Dialogs);
                }
            }
            finally
            {
                GlobalDeclare.RootUrl = root;
            }
        }
    }
}
