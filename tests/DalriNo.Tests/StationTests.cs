/*
 * Exercises the station list and the screens around it through the simulated app host: sort,
 * search, group and area filters, the event dialog, and group settings. Expected names and figures
 * come from the server's SolarData and are compared with TextView texts gathered by ID name. Every
 * row's views share an ID name and are indexed by row position. Dispose resets the static sort
 * options after each test, because the sort is app-wide. Several tests start on a new device whose
 * saved config holds seeded group JSON, and WhileServiceDown swaps the static root URL to make
 * requests fail, always restoring it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using DalriNo.Server;
using FFImageLoading.Views;
using Syncfusion.SfDataGrid;
using Xunit;

namespace DalriNo.Tests
{
    public class StationTests : IDisposable
    {
        /// <summary>
        /// These are ID-name prefixes of the layouts the tests touch; a view is found by its prefix
        /// plus its own name.
        /// </summary>
        private const string Screen = "PowerStationListLayout_";
        private const string Row = "PowerStationListItemLayout_";
        private const string Sort = "PSLSortDialogFragmentLayout_";
        private const string Search = "PSLSTDialogFragmentLayout_";
        private const string Group = "GroupConfigItemLayout_";
        private const string Member = "GroupMemberConfigItemLayout_";
        private static readonly SolarData Data = AppHost.Data;
        /// <summary>
        /// The expected default list is the list title followed by every station name, ordered by
        /// today's output from largest to smallest, matching the sort Dispose restores.
        /// </summary>
        private static readonly string AllStations = "所有案場: " + string.Join(",", Data.Stations.OrderByDescending(Data.TodayOutput).Select(s => s.Name));

        /// <summary>Puts the list's sort back to its first-start value: today's output, large to small.</summary>
        public void Dispose()
        {
            // The applied and the selected copy of each of the two sort options both return to
            // "1".
            GlobalDeclare.PowerStationSortOptionID = GlobalDeclare.SelectdPowerStationSortOptionID = "1";
            GlobalDeclare.PowerStationSortOptionID2 = GlobalDeclare.SelectdPowerStationSortOptionID2 = "1";
        }

        [Fact]
        public void StationListShowsEveryStationWithPhotoAndExpandsARow()
        {
            OpenList();

            Assert.Equal(AllStations, Shown());
            int row = Names().IndexOf("西屯廠房案場");
            StationInfo station = Data.Station("26");
            // A row shows today's output rounded half away from zero, then its unit and the
            // inverter total and live counts, each read by this row's index.
            Assert.Equal(Math.Round(Data.TodayOutput(station), MidpointRounding.AwayFromZero) + "|kWh|3|3", string.Join("|", new[] { "TitleValue", "TitleUnit", "InverterTotalTextView", "InverterLiveTextView" }.Select(id => Texts(Row + id)[row])));

            TapNth(Row + "WorkArea", row);
            List<View> subAreas = AppHost.All(Row + "SubArea");
            // Tapping a row makes only that row's sub-area visible.
            Assert.Equal(new[] { row }, Enumerable.Range(0, subAreas.Count).Where(i => subAreas[i].Visibility == ViewStates.Visible));
            // The lifetime total is the sum over all inverters, rounded to whole kWh, divided by
            // 1000 and shown to two decimals: 123456.6 kWh becomes 123457, shown as 123.46 MWh.
            string total = Math.Round(Math.Round(station.Inverters.Sum(Data.Total), MidpointRounding.AwayFromZero) / 1000, 2).ToString("#,0.00") + " MWh";
            Assert.Equal(total + "|99.84 kWp|臺中市|31.5 ℃", string.Join("|", new[] { "TotalOutputPower", "PowerStationCapacity", "PowerStationCity", "Temperature" }.Select(id => Texts(Row + id)[row])));

            List<ImageViewAsync> photos = AppHost.All(Row + "Image").Cast<ImageViewAsync>().ToList();
            // Photos load asynchronously, so the check waits for their bytes before reading the
            // path.
            Assert.True(AppHost.WaitFor(() => photos[row].ImageBytes != null));
            Assert.EndsWith("ExportImage.ashx?psid=26&key=Photo&che=s&ModifyNum=2", photos[row].ImagePath);
            // A station without an exported photo shows a local image name instead of a request
            // URL.
            Assert.Equal("PSR.png", photos[Names().IndexOf("安南魚塭案場")].ImagePath);
        }

        [Fact]
        public void SortDialogReordersTheList()
        {
            OpenList();
            AppHost.Tap(Screen + "SortButton");
            // The dialog opens on the first option, which is the default that Dispose restores.
            Assert.True(AppHost.Find<RadioButton>(Sort + "RadioButton1").Checked);

            AppHost.Tap(Sort + "RadioButton3");
            // Option 3 sorts by capacity; the switch makes the order ascending and changes its
            // label.
            AppHost.Tap(Sort + "SortSwitch");
            Assert.Equal("由小至大", Text(Sort + "SortTextView"));
            AppHost.Tap(Sort + "CloseButton");

            Assert.Empty(Device.Dialogs);
            // Capacity is a string, so it is parsed as decimal to give numeric rather than text
            // order.
            Assert.Equal(Data.Stations.OrderBy(s => decimal.Parse(s.Capacity)).Select(s => s.Name), Names());
            // The first row's title now names the sort key and shows the smallest capacity.
            Assert.Equal("建置容量 30.24", Texts(Row + "Title")[0] + " " + Texts(Row + "TitleValue")[0]);
        }

        [Fact]
        public void SearchSuggestsNamesAndGoScrollsToTheStation()
        {
            OpenList();
            AppHost.Tap(Screen + "GoButton");
            AppHost.Type(Search + "AutoCompleteInput", "林");
            // One character already suggests the matching full names.
            Assert.Equal(new[] { "林口校舍案場" }, AppHost.Find<AutoCompleteTextView>(Search + "AutoCompleteInput").Suggestions());
            AppHost.Type(Search + "AutoCompleteInput", "林口校舍案場");
            AppHost.Tap(Search + "GoButton");

            Assert.Empty(Device.Dialogs);
            // Go with an exact name closes the dialog and selects that station's row, with no
            // toast.
            Assert.Equal(Names().IndexOf("林口校舍案場"), AppHost.Find<ListView>(Screen + "ItemListView").SelectedPosition);
            Assert.Empty(Device.Toasts);

            AppHost.Tap(Screen + "GoButton");
            AppHost.Type(Search + "AutoCompleteInput", "林口");
            AppHost.Tap(Search + "GoButton");
            // A partial name is not found, so the only toast is the no-data text.
            Assert.Equal(new[] { "無資料" }, Device.Toasts);
        }

        [Fact]
        public void SearchBoxesWithoutSuggestionNamesStillGoToTheTypedStation()
        {
            OpenList();
            // With the suggestion array emptied, each search box must still resolve a typed full
            // name: the list, the event log's group dialog and its area dialog.
            GlobalDeclare.PSAutoCompleteStringArray = new string[0];
            AppHost.Tap(Screen + "GoButton");
            AppHost.Type(Search + "AutoCompleteInput", "林口校舍案場");
            AppHost.Tap(Search + "GoButton");
            Assert.Equal(Names().IndexOf("林口校舍案場"), AppHost.Find<ListView>(Screen + "ItemListView").SelectedPosition);

            AppHost.Tap(Screen + "MainButton1");
            AppHost.Tap("MainMenuLayout_Button8");
            AppHost.Tap("PowerStationEventLogLayout_MainButton2");
            AppHost.Type("PSGDialogFragmentLayout_AutoCompleteInput", "林口校舍案場");
            AppHost.Tap("PSGDialogFragmentLayout_GoButton");
            Assert.Equal("林口校舍案場", Text("PowerStationEventLogLayout_DescriptionTextView"));

            AppHost.Tap("PowerStationEventLogLayout_MainButton3");
            AppHost.Type("PSADialogFragmentPage1Layout_AutoCompleteInput", "西屯廠房案場");
            AppHost.Tap("PSADialogFragmentPage1Layout_GoButton");
            Assert.Equal("西屯廠房案場", Text("PowerStationEventLogLayout_DescriptionTextView"));
        }

        /// <summary>The list's sorted sites as at the app's first start; the search is made before the refresh answers.</summary>
        [Fact]
        public void SearchWhileTheFirstRefreshRunsFindsNoStationYet()
        {
            AppHost.LogIn();
            // Making the last refresh six minutes old forces a refresh when the list opens.
            GlobalDeclare.PSLTime = DateTime.Now.AddMinutes(-6);
            // Clearing the private static SortList through reflection starts the list without
            // sorted data, as on first start.
            typeof(PowerStationListActivity).GetField("SortList", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            AppHost.Find<View>("MainMenuLayout_Button1").Tap();
            // Each pump runs only until the screen or the dialog is up, so the search is sent
            // while the refresh is still pending.
            Device.Pump(() => Device.Top is PowerStationListActivity);
            AppHost.Find<View>(Screen + "GoButton").Tap();
            Device.Pump(() => Device.Dialogs.Count > 0);
            AppHost.Find<TextView>(Search + "AutoCompleteInput").Text = "林口校舍案場";
            AppHost.Find<View>(Search + "GoButton").Tap();

            Assert.Equal(new[] { "無資料" }, Device.Toasts);
            // Once the refresh answers, the list fills with every station.
            Assert.True(AppHost.WaitFor(() => AppHost.Find<ListView>(Screen + "ItemListView").RowViews().Count == Data.Stations.Count));
        }

        [Fact]
        public void GroupAndAreaFiltersNarrowTheListAndOriginalClearsThem()
        {
            // Seeds one group with stations 33 and 80 and a second group with no member list.
            LogInWithGroups("[{\"PowerStationGroupID\":1,\"PowerStationGroupName\":\"南部\",\"PowerStationGroupMemberID\":[33,80]},"
                + "{\"PowerStationGroupID\":2,\"PowerStationGroupName\":\"空群組\"}]");
            AppHost.Tap("MainMenuLayout_Button1");
            AppHost.Tap(Screen + "MainButton2");
            // Choosing the empty second group shows its name over an empty list.
            TapNth("SPSGItemLayout_WorkArea", 1);
            Assert.Equal("空群組", Text(Screen + "DescriptionTextView"));
            Assert.Empty(AppHost.Find<ListView>(Screen + "ItemListView").RowViews());

            AppHost.Tap(Screen + "MainButton2");
            // The function image expands the group's members, each name followed by a comma, and
            // Go then filters the list to them.
            AppHost.Tap("SPSGItemLayout_FunctionImage");
            Assert.Equal("安南魚塭案場,路竹倉儲案場,", Text("SPSGItemLayout_SubItemName"));
            AppHost.Tap("SPSGItemLayout_GoButton");
            Assert.Equal("南部: 安南魚塭案場,路竹倉儲案場", Shown());

            AppHost.Tap(Screen + "MainButton3");
            List<string> counts = Texts("SPSAItemLayout_ItemTag");
            // City tags are station counts, indexed by city position from 1; cities 3, 9, 10, 15
            // and 16 hold one station each, and all the counts total five.
            Assert.Equal("1 1 1 1 1 5", string.Join(" ", new[] { 3, 9, 10, 15, 16 }.Select(city => counts[city - 1])) + " " + counts.Sum(int.Parse));
            // Zero-based index 8 is the ninth city, which holds the single station shown.
            TapNth("SPSAItemLayout_WorkArea", 8);
            Assert.Equal("臺中市: 西屯廠房案場", Shown());

            AppHost.Tap(Screen + "MainButton3");
            // Index 9 expands the tenth city, and its district button is matched by its full
            // label, spaces included.
            TapNth("SPSAItemLayout_FunctionImage", 9);
            TapButton("SPSAItemLayout_SubArea", "鹿 港 (1)");
            Assert.Equal("彰化縣  鹿 港: 鹿港農舍案場", Shown());

            // Original clears every filter and returns to the full default list.
            AppHost.Tap(Screen + "OriginalButton");
            Assert.Equal(AllStations, Shown());
        }

        [Fact]
        public void LightIconShowsTodaysDataLoggerEventsOrNoData()
        {
            OpenList();
            List<string> names = Names();
            // The light icon opens today's data-logger events for the station in a grid, newest
            // first.
            TapNth(Row + "GLImage", names.IndexOf("西屯廠房案場"));
            SfDataGrid grid = (SfDataGrid)EventContent();
            Assert.Equal(new[] { "時間", "裝置", "事件描述" }, grid.Columns.Select(c => c.HeaderText));
            string today = Data.Today.ToString("yyyy-MM-dd");
            Assert.Equal(new[] { today + " 09:15:33|INV2|直流電壓偏低", today + " 06:02:10|INV1|逆變器開機" }, grid.Rows().Select(r => string.Join("|", r)));
            AppHost.Tap("PSLEventDialogFragmentLayout_CloseButton");
            Assert.Empty(Device.Dialogs);

            TapNth(Row + "GLImage", names.IndexOf("林口校舍案場"));
            // A station with no events gets a text view instead of a grid.
            Assert.Equal("尚無資料", ((TextView)EventContent()).Text);
        }

        [Fact]
        public void GroupSettingsAddRenameDeleteAndKeepThemAfterRestart()
        {
            // Empty group JSON starts with no groups; the storage path is kept for the login at
            // the end.
            string storage = LogInWithGroups("");
            AppHost.Tap("MainMenuLayout_Button10");
            AddGroup("");
            // An empty name is refused by painting the name box red while the dialog stays open
            // for Close.
            Assert.Equal(Android.Graphics.Color.ParseColor("#ff0000"), AppHost.Find<EditText>("GroupConfigEditDialogLayout_GNEditText").BackgroundValue);
            AppHost.Tap("GroupConfigEditDialogLayout_CloseButton");
            AddGroup("北部");
            AddGroup("南部");
            Assert.Equal(new[] { "北部", "南部" }, Texts(Group + "ItemName"));

            TapNth(Group + "WorkArea", 0);
            // Rename acts on the row selected by the tap before it.
            AppHost.Tap(Group + "ReNameButton");
            AppHost.Type("GroupConfigEditDialogLayout_GNEditText", "中部");
            AppHost.Tap("GroupConfigEditDialogLayout_SaveButton");
            Assert.Equal(new[] { "中部", "南部" }, Texts(Group + "ItemName"));

            TapNth(Group + "WorkArea", 1);
            TapNth(Group + "DelButton", 1);
            Assert.Equal("確定刪除?", AppHost.Dialog("刪除群組").Message);
            // Deleting needs a confirmed OK, after which the saved config holds only the renamed
            // group.
            Press("刪除群組", "OK");
            Assert.Equal(new[] { "中部" }, Texts(Group + "ItemName"));
            Assert.Contains("\"PowerStationGroupName\":\"中部\"", AppHost.ConfigValue("Group"));

            // A new login over the same storage shows that the group was persisted.
            AppHost.LogIn(storage: storage);
            AppHost.Tap("MainMenuLayout_Button10");
            Assert.Equal(new[] { "中部" }, Texts(Group + "ItemName"));
        }

        [Fact]
        public void GroupMembersAddedThroughTheAreaPickerFilterTheList()
        {
            OpenMembers("[{\"PowerStationGroupID\":1,\"PowerStationGroupName\":\"北部\"}]");
            AppHost.Tap("GroupMemberConfigLayout_AddButton");
            // Row 14's Go button followed by the district row adds a station, confirmed by a
            // dialog.
            TapNth("PowerStationAreaItemLayout_GoButton", 14);
            AppHost.Tap("PowerStationDistrictItemLayout_WorkArea");
            Assert.Equal("已加入案場", AppHost.Dialog("操作完成").Message);
            Press("操作完成", "OK");

            AppHost.Tap("GroupMemberConfigLayout_AddButton");
            // Another way in expands a city row and picks a district button by its label.
            TapNth("PowerStationAreaItemLayout_WorkArea", 2);
            TapButton("PowerStationAreaItemLayout_SubArea", "林口區 (1)");
            AppHost.Tap("PowerStationDistrictItemLayout_WorkArea");
            Assert.Equal(new[] { "安南魚塭案場", "林口校舍案場" }, Texts(Member + "ItemName"));

            TapNth(Member + "WorkArea", 0);
            TapNth(Member + "DelButton", 0);
            Press("刪除案場", "OK");
            Assert.Equal(new[] { "林口校舍案場" }, Texts(Member + "ItemName"));
            // After the first member is deleted, the saved config lists only station 171.
            Assert.Contains("\"PowerStationGroupMemberID\":[171]", AppHost.ConfigValue("Group"));

            AppHost.Tap("GroupMemberConfigLayout_PreviousImageView");
            AppHost.Tap("GroupConfigLayout_PreviousImageView");
            AppHost.Tap("MainMenuLayout_Button1");
            AppHost.Tap(Screen + "MainButton2");
            // Back on the list, the group filter now shows only the remaining member.
            AppHost.Tap("SPSGItemLayout_WorkArea");
            Assert.Equal("北部: 林口校舍案場", Shown());
        }

        [Fact]
        public void ListShowsTheUsersStationsAndRefreshesOnlyAfterFiveMinutes()
        {
            // This user owns two stations, and the list shows only those.
            AppHost.LogIn("tainan", "solar456");
            PowerStationListItemObj cached = GlobalDeclare.PowerStationListItemList.Find(s => s.UniqueID == 80);
            // The cached row is edited so that a reopen within five minutes visibly shows the
            // cache rather than fresh data.
            cached.TodayOutputPower = "7";
            AppHost.Tap("MainMenuLayout_Button1");
            Assert.Equal(new[] { "安南魚塭案場", "路竹倉儲案場" }, Names());
            Assert.Equal("7", Texts(Row + "TitleValue")[1]);
            AppHost.Tap(Screen + "MainButton1");

            // Six minutes old triggers a refresh, which replaces the cached value with the
            // server's rounded output.
            GlobalDeclare.PSLTime = DateTime.Now.AddMinutes(-6);
            AppHost.Tap("MainMenuLayout_Button1");
            string today = Math.Round(Data.TodayOutput(Data.Station("80")), MidpointRounding.AwayFromZero).ToString();
            Assert.True(AppHost.WaitFor(() => Texts(Row + "TitleValue")[1] == today));
            AppHost.Tap(Screen + "MainButton1");

            cached.TodayOutputPower = "7";
            GlobalDeclare.PSLTime = DateTime.Now.AddMinutes(-6);
            // With the service failing, the refresh status becomes "fail" and the edited cached
            // value stays.
            WhileServiceDown(() => AppHost.Tap("MainMenuLayout_Button1"), () => GlobalDeclare.PowerStationListUpdateStatus == "fail");
            Assert.Equal("7", Texts(Row + "TitleValue")[1]);
        }

        [Fact]
        public void EventDialogAlertsWhenTheServiceFails()
        {
            OpenList();
            // The event request fails, so the busy alert appears.
            WhileServiceDown(() => AppHost.Tap(Row + "GLImage"), () => AppHost.Dialog("提示") != null);
            Assert.Equal("網路繁忙 請稍後再試", AppHost.Dialog("提示").Message);
        }

        [Fact]
        public void StationAddedTwiceIsKeptOnceAndCancelKeepsAMember()
        {
            OpenMembers("[{\"PowerStationGroupID\":1,\"PowerStationGroupName\":\"北部\",\"PowerStationGroupMemberID\":[171]}]");
            // Adding the same station twice by name keeps one copy, and the config lists the
            // existing member first, then the new one.
            for (int i = 0; i < 2; i++)
            {
                AppHost.Tap("GroupMemberConfigLayout_AddButton");
                AppHost.Type("PSADialogFragmentPage1Layout_AutoCompleteInput", "西屯廠房案場");
                AppHost.Tap("PSADialogFragmentPage1Layout_GoButton");
                Press("操作完成", "OK");
            }
            Assert.Equal(new[] { "林口校舍案場", "西屯廠房案場" }, Texts(Member + "ItemName"));
            Assert.Contains("\"PowerStationGroupMemberID\":[171,26]", AppHost.ConfigValue("Group"));

            AppHost.Tap(Member + "WorkArea");
            AppHost.Tap(Member + "DelButton");
            // Cancel closes the delete confirmation and keeps both members.
            Press("刪除案場", "Cancel");
            Assert.Empty(Device.Dialogs);
            Assert.Equal(2, Texts(Member + "ItemName").Count);
        }

        private static void OpenList()
        {
            AppHost.LogIn();
            AppHost.Tap("MainMenuLayout_Button1");
            Assert.IsType<PowerStationListActivity>(Device.Top);
        }

        /// <summary>Logs in as admin on a new phone whose saved settings already hold these groups.</summary>
        private static string LogInWithGroups(string groups)
        {
            // Builds a new device with a files folder and a config copied from the bundled asset
            // with its Group element replaced, which the login then reads.
            string storage = AppHost.NewDevice();
            Directory.CreateDirectory(Path.Combine(storage, "files"));
            XElement config = XElement.Load(Path.Combine(Device.AppDir, "Assets", "DalriNoConfig.xml"));
            config.Element("Group").Value = groups;
            config.Save(Path.Combine(storage, "files", "DalriNoConfig.xml"));
            AppHost.LogIn(storage: storage);
            return storage;
        }

        /// <summary>Opens the members of the first of these groups from the group settings.</summary>
        private static void OpenMembers(string groups)
        {
            LogInWithGroups(groups);
            AppHost.Tap("MainMenuLayout_Button10");
            // Taps the first group row and then its Go button to reach its members.
            AppHost.Tap(Group + "WorkArea");
            AppHost.Tap(Group + "GoButton");
            Assert.IsType<GroupMemberConfigActivity>(Device.Top);
        }

        private static void AddGroup(string name)
        {
            AppHost.Tap("GroupConfigLayout_AddButton");
            AppHost.Type("GroupConfigEditDialogLayout_GNEditText", name);
            AppHost.Tap("GroupConfigEditDialogLayout_SaveButton");
        }

        /// <summary>
        /// RootUrl is static, so the finally restores it even when the wait assert throws, keeping
        /// later tests on the working service.
        /// </summary>
        private static void WhileServiceDown(Action act, Func<bool> until)
        {
            string root = GlobalDeclare.RootUrl;
            GlobalDeclare.RootUrl = "http://solar.example/Down/";
            try
            {
                act();
                Assert.True(AppHost.WaitFor(until));
            }
            finally
            {
                GlobalDeclare.RootUrl = root;
            }
        }

        private static List<string> Texts(string idName)
        {
            // Every view with that ID name, in screen order, cast to TextView.
            return AppHost.All(idName).Select(v => ((TextView)v).Text).ToList();
        }

        private static List<string> Names()
        {
            return Texts(Row + "ItemName");
        }

        /// <summary>The list's title and its station names.</summary>
        private static string Shown()
        {
            return Text(Screen + "DescriptionTextView") + ": " + string.Join(",", Names());
        }

        private static string Text(string idName)
        {
            return AppHost.Find<TextView>(idName).Text;
        }

        private static void TapNth(string idName, int n)
        {
            // Pumps after the tap so the handlers, and any dialog they open, have run.
            AppHost.All(idName)[n].Tap();
            Device.Pump();
        }

        /// <summary>Taps a district button of an expanded city row, by its label.</summary>
        private static void TapButton(string subAreaId, string label)
        {
            // Flattens the direct children of every sub-area and taps the first button whose text
            // equals the label; First throws if no button matches.
            AppHost.All(subAreaId).Cast<ViewGroup>().SelectMany(g => Enumerable.Range(0, g.ChildCount).Select(g.GetChildAt))
                .First(b => ((Button)b).Text == label).Tap();
            Device.Pump();
        }

        private static void Press(string title, string button)
        {
            AppHost.Dialog(title).PressButton(button);
            Device.Pump();
        }

        private static View EventContent()
        {
            // The dialog's content frame holds either the event grid or the no-data text view.
            return AppHost.Find<FrameLayout>("PSLEventDialogFragmentLayout_ContentFrameLayout").GetChildAt(0);
        }
    }
}
