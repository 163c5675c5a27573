/*
 * Drives the report screens end to end through the simulated app host. Each test logs in, taps a
 * main-menu button to open a report, and checks the chart it draws against sums computed directly
 * from the server's solar data. The helpers find the chart as the first child of the layout's
 * content frame, wait for a new chart object after each period or date change, and read the title
 * and tooltip text. Open resets the calendar ID because the report period is app-wide state that
 * would otherwise carry over between tests. Date pickers are driven on the device thread with
 * Post, then drained with Pump.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Com.Syncfusion.Charts;
using DalriNo.Server;
using Xunit;

namespace DalriNo.Tests
{
    public class ReportTests
    {
        /// <summary>
        /// Every expected series is keyed on the server data's own today, not on the device clock.
        /// </summary>
        private static DateTime Today
        {
            get { return AppHost.Data.Today; }
        }

        /// <summary>
        /// Station keys in the server data are strings, so the numeric ID is converted first.
        /// </summary>
        private static StationInfo Station(int id)
        {
            return AppHost.Data.Station(id.ToString());
        }

        /// <summary>A fresh app (the period is app-wide), logged in, with the report opened from the main menu.</summary>
        private static SfChart Open(string menuButton, string layout, bool login = true)
        {
            // Setting this back to "0" makes each report open on its first period, which
            // DateChoicesChangeTheQueryAndTheChart confirms as RadioButton1 being checked.
            GlobalDeclare.CalendarID = "0";
            // Callers that have already logged in, or that logged in on a specially prepared
            // device, pass false to keep that session.
            if (login)
            {
                AppHost.LogIn();
            }
            AppHost.Tap(menuButton);
            // With null as the old chart, any chart counts, so this waits for the first one drawn.
            return Changed(layout, null);
        }

        private static SfChart Chart(string layout)
        {
            FrameLayout content = AppHost.Find<FrameLayout>(layout + "_ContentFrameLayout");
            // An empty frame yields null, which is how a period without data shows up; a first
            // child that is not an SfChart also yields null.
            return content.ChildCount == 0 ? null : content.GetChildAt(0) as SfChart;
        }

        /// <summary>Waits for the report to show a chart other than 'old'.</summary>
        private static SfChart Changed(string layout, SfChart old)
        {
            // The chart is re-read on every poll because a reload swaps in a new chart object, so
            // reference inequality is what shows that a reload happened.
            Assert.True(AppHost.WaitFor(() => Chart(layout) != null && Chart(layout) != old), "new chart on " + layout);
            return Chart(layout);
        }

        private static SfChart Period(string layout, int radio)
        {
            // This is captured before the dialog opens so that Changed can tell the reloaded chart
            // from this one.
            SfChart old = Chart(layout);
            AppHost.Tap(layout + "_CalendarButton");
            // The assertions after each call show that 2 gives the days of the month, 3 gives the
            // months of the year, and 4 gives a free start-to-end range.
            AppHost.Tap("CalendarDialogFragmentLayout_RadioButton" + radio);
            AppHost.Tap("CalendarDialogFragmentLayout_CloseButton");
            return Changed(layout, old);
        }

        /// <summary>Picks a date in the picker the button opens; returns the date it opened at.</summary>
        private static (int, int, int) PickDate(string button, DateTime date, string press = "OK")
        {
            AppHost.Tap(button);
            // The newest DatePickerDialog is the one this tap just opened.
            DatePickerDialog dialog = Device.Dialogs.OfType<DatePickerDialog>().Last();
            (int, int, int) shown = (dialog.DatePicker.Year, dialog.DatePicker.Month, dialog.DatePicker.DayOfMonth);
            // The change and the button press run on the device thread, and Pump then drains it so
            // the dialog handlers and any query they start have run before this returns.
            Device.Post(() =>
            {
                // UpdateDate takes a zero-based month, hence the minus one.
                dialog.DatePicker.UpdateDate(date.Year, date.Month - 1, date.Day);
                dialog.PressButton(press);
            });
            Device.Pump();
            return shown;
        }

        private static decimal[] Ys(ChartSeries series)
        {
            // Y values go through decimal so they compare exactly with the decimal sums from Hours
            // and Months.
            return series.Points().Select(p => (decimal)p.Y).ToArray();
        }

        /// <summary>
        /// Builds the expected hourly series. For each hour 0 to 23, it sums the hour across
        /// inverters that have readings for today, multiplies by factor, and rounds half to even to
        /// one decimal. An array shorter than 24 counts as zero for the missing hours: with arrays
        /// of length 10 and 24, hour 12 takes only the second. The revenue test passes the station
        /// price as factor.
        /// </summary>
        private static decimal[] Hours(StationInfo s, decimal factor = 1)
        {
            decimal[][] days = s.Inverters.Where(i => i.Hourly.ContainsKey(Today)).Select(i => i.Hourly[Today]).ToArray();
            return Enumerable.Range(0, 24).Select(h => Math.Round(days.Sum(a => h < a.Length ? a[h] : 0) * factor, 1)).ToArray();
        }

        private static decimal[] Months(StationInfo s, int year)
        {
            // Each month runs from its 1st to the day before the next month's 1st; a null sum for
            // a month becomes 0.
            return Enumerable.Range(1, 12).Select(m => SolarData.Sum(s, new DateTime(year, m, 1), new DateTime(year, m, 1).AddMonths(1).AddDays(-1)) ?? 0).ToArray();
        }

        /// <summary>The kWh total in the title; the app sums in float and shows the sum as it prints.</summary>
        private static double TitleNumber(SfChart chart)
        {
            // Splitting "A (123.4 kWh)" on '(' and space gives "A", "", "123.4", "kWh)", so index
            // 2 is the number; this holds only while the label before the parenthesis has no
            // spaces.
            return double.Parse(chart.Title.Text.Split('(', ' ')[2]);
        }

        private static List<string> Texts(View view)
        {
            // Text of every TextView in the subtree, the view itself first, in depth-first order.
            return Descendants(view).OfType<TextView>().Select(t => t.Text).ToList();
        }

        /// <summary>Taps the list row or the button that shows the text in the open dialogs.</summary>
        private static void TapText(string text)
        {
            // Searches the content of all open dialogs. A row whose ID name ends in _WorkArea and
            // contains the text wins, so the whole row gets the tap; otherwise the first TextView
            // with exactly that text is tapped.
            List<View> all = Device.Dialogs.Select(d => d.ContentView).SelectMany(Descendants).ToList();
            View found = all.FirstOrDefault(v => Device.IdName(v.Id)?.EndsWith("_WorkArea") == true && Texts(v).Contains(text))
                ?? all.First(v => v is TextView t && t.Text == text);
            found.Tap();
            Device.Pump();
        }

        private static IEnumerable<View> Descendants(View view)
        {
            // Adapter-backed lists are walked through their row views rather than their child
            // views; a view that is neither yields nothing, which ends the recursion.
            IEnumerable<View> children = view is AdapterView list ? list.RowViews()
                : view is ViewGroup group ? Enumerable.Range(0, group.ChildCount).Select(group.GetChildAt) : Enumerable.Empty<View>();
            // Pre-order: each view comes before its descendants.
            return new[] { view }.Concat(children.SelectMany(Descendants));
        }

        [Fact]
        public void EnergyReportShowsHoursDaysAndMonthsWithTotalAndTooltip()
        {
            // The energy report opens on station 26 with an hourly chart of today.
            SfChart chart = Open("MainMenuLayout_Button3", "EnergyReportLayout");
            decimal[] hours = Hours(Station(26));

            Assert.Equal("西屯廠房案場", AppHost.Find<TextView>("EnergyReportLayout_DescriptionTextView").Text);
            Assert.Equal(hours, Ys(chart.Series[0]));
            Assert.StartsWith("整體發電效益 (", chart.Title.Text);
            // The app sums in float, so the title number is matched to one decimal place against
            // the exact decimal total.
            Assert.Equal((double)hours.Sum(), TitleNumber(chart), 1);
            // The value axis top is the largest hourly value, as a float, times 1.1 and rounded
            // up: a maximum of 12.3 gives ceiling(13.53) = 14.
            Assert.Equal(Math.Ceiling((float)hours.Max() * 1.1), ((NumericalAxis)chart.SecondaryAxis).Maximum);
            Assert.Equal(new[] { "時間8", "輸出:" + hours[8] + "(kWh)" }, Texts(chart.ShowTooltip(chart.Series[0], 8)));

            // The days-of-month period needs a new chart with one point per day of the current
            // month.
            chart = Period("EnergyReportLayout", 2);
            // Each day's value is a one-day SolarData.Sum, with null as 0.
            decimal[] days = Enumerable.Range(1, DateTime.DaysInMonth(Today.Year, Today.Month))
                .Select(d => SolarData.Sum(Station(26), new DateTime(Today.Year, Today.Month, d), new DateTime(Today.Year, Today.Month, d)) ?? 0).ToArray();
            Assert.Equal(days, Ys(chart.Series[0]));
            Assert.Equal((double)days.Sum(), TitleNumber(chart), 1);
            // Days are labelled from 1, so point index 0 carries day 1.
            Assert.Equal("日期1", Texts(chart.ShowTooltip(chart.Series[0], 0))[0]);

            chart = Period("EnergyReportLayout", 3);
            Assert.Equal(Months(Station(26), Today.Year), Ys(chart.Series[0]));
            // With the months-of-year period there are twelve points, and index 11 is labelled as
            // month 12.
            Assert.Equal("月份12", Texts(chart.ShowTooltip(chart.Series[0], 11))[0]);
        }

        [Fact]
        public void InverterReportShowsEachInverterWithTotalAverageAndMaximum()
        {
            SfChart chart = Open("MainMenuLayout_Button4", "InverterReportLayout");
            // Today's daily totals are rounded half away from zero to whole kWh (12.5 becomes 13),
            // which are the integers the chart and title show.
            int[] outputs = Station(26).Inverters.Select(i => (int)Math.Round(i.Daily[Today], MidpointRounding.AwayFromZero)).ToArray();

            // X values are the inverter numbers 1 to 3, boxed as objects.
            Assert.Equal(new object[] { 1, 2, 3 }, chart.Series[0].Points().Select(p => p.X));
            Assert.Equal(outputs.Select(o => (decimal)o), Ys(chart.Series[0]));
            Assert.Equal("各組發電效益 (" + outputs.Sum() + " kWh)", chart.Title.Text);
            // Here the axis top is the ceiling of the integer maximum times 1.1.
            Assert.Equal(Math.Ceiling(outputs.Max() * 1.1), ((NumericalAxis)chart.SecondaryAxis).Maximum);
            Assert.Equal(new[] { "設備:2號機", "輸出:" + outputs[1] + "(kWh)" }, Texts(chart.ShowTooltip(chart.Series[0], 1)));
            // The average line is a behavior added after the chart appears, so it is polled for
            // and identified by its type name; its value is read through reflection.
            Assert.True(AppHost.WaitFor(() => chart.Behaviors.Any(b => b.GetType().Name == "CustomBehavior")), "average line");
            ChartBehavior line = chart.Behaviors.First(b => b.GetType().Name == "CustomBehavior");
            // outputs.Sum() / 3 is integer division, so the expected average is truncated: outputs
            // 10, 11 and 13 give 34 / 3 = 11.
            Assert.Equal((double)(outputs.Sum() / 3), line.GetType().GetProperty("AveragePoint").GetValue(line));

            chart = Period("InverterReportLayout", 3);
            DateTime year = new DateTime(Today.Year, 1, 1);
            // The year period sums each inverter from 1 January to 31 December; .Value requires
            // every sum to be non-null.
            int[] yearOutputs = Station(26).Inverters.Select(i => (int)Math.Round(SolarData.Sum(i, year, year.AddYears(1).AddDays(-1)).Value, MidpointRounding.AwayFromZero)).ToArray();
            Assert.Equal(yearOutputs.Select(o => (decimal)o), Ys(chart.Series[0]));
        }

        [Fact]
        public void InverterReportDownloadLeavesTheReportAsItWasOnAReplyThatIsNotTheList()
        {
            SfChart chart = Open("MainMenuLayout_Button4", "InverterReportLayout");
            // The list is held by reference so the check can prove it was not replaced.
            List<InverterReportItemObj> items = GlobalDeclare.InverterReportItemList;

            // The download task is pointed at a page whose reply is not the inverter list JSON;
            // afterwards both the data list and the chart must be the same objects.
            Device.Post(() => new InverterReportJsonDownloadTask(Device.Top).Execute(GlobalDeclare.RootUrl + "Eula.aspx"));
            Device.Pump();
            Assert.Same(items, GlobalDeclare.InverterReportItemList);
            Assert.Same(chart, Chart("InverterReportLayout"));
        }

        [Fact]
        public void RevenueReportIsOutputTimesTheStationPrice()
        {
            SfChart chart = Open("MainMenuLayout_Button5", "RevenueReportLayout");
            // Hourly revenue is hourly output times the station price, rounded to one decimal like
            // the energy series.
            decimal[] revenue = Hours(Station(26), Station(26).Price);

            Assert.Equal(revenue, Ys(chart.Series[0]));
            // The title shows the total rounded to whole units with thousands separators, so
            // 12345.6 appears as 12,346.
            Assert.Equal("財務效益 (" + revenue.Sum().ToString("#,0") + " 元)", chart.Title.Text);
            Assert.Equal(new[] { "時間9", "營收:" + revenue[9].ToString("#,0.0") + "元" }, Texts(chart.ShowTooltip(chart.Series[0], 9)));
        }

        [Fact]
        public void YearCompareReportShowsTwoYearsMonthByMonth()
        {
            SfChart chart = Open("MainMenuLayout_Button6", "YearCompareReportLayout");
            int y2 = Today.Year;

            // Series 0 is last year and series 1 is this year, each labelled with its year.
            Assert.Equal(new[] { (y2 - 1).ToString(), y2.ToString() }, chart.Series.Select(s => s.Label));
            Assert.Equal(Months(Station(26), y2 - 1), Ys(chart.Series[0]));
            Assert.Equal(Months(Station(26), y2), Ys(chart.Series[1]));
            // Tooltip index 2 of the current-year series is March.
            Assert.Equal(new[] { y2 + "年3月", "輸出:" + Months(Station(26), y2)[2] + "(kWh)" }, Texts(chart.ShowTooltip(chart.Series[1], 2)));

            // Picking a start date two years back makes the first series that whole year, not just
            // the months from June.
            PickDate("YearCompareReportLayout_SDButton", new DateTime(y2 - 2, 6, 1));
            chart = Changed("YearCompareReportLayout", chart);
            Assert.Equal((y2 - 2).ToString(), chart.Series[0].Label);
            Assert.Equal(Months(Station(26), y2 - 2), Ys(chart.Series[0]));
        }

        [Fact]
        public void DateChoicesChangeTheQueryAndTheChart()
        {
            SfChart chart = Open("MainMenuLayout_Button3", "EnergyReportLayout");
            Button end = AppHost.Find<Button>("EnergyReportLayout_EDButton");
            // The end-date button stays hidden until the free-range period is chosen.
            Assert.Equal(ViewStates.Invisible, end.Visibility);

            AppHost.Tap("EnergyReportLayout_CalendarButton");
            Assert.True(AppHost.Find<RadioButton>("CalendarDialogFragmentLayout_RadioButton1").Checked);
            AppHost.Tap("CalendarDialogFragmentLayout_CloseButton");
            // Closing the dialog without changing the period must not rebuild the chart.
            Assert.Same(chart, Chart("EnergyReportLayout"));

            chart = Period("EnergyReportLayout", 4);
            Assert.Equal(ViewStates.Visible, end.Visibility);
            // A free range starts as today to today: one point labelled with today's day of month.
            Assert.Equal(new object[] { Today.Day }, chart.Series[0].Points().Select(p => p.X));

            (int, int, int) shown = PickDate("EnergyReportLayout_SDButton", Today.AddDays(-3));
            DateTime lastMonth = DateTime.Now.AddMonths(-1);
            // The start picker opens one month before the device clock, not the data's Today, with
            // a zero-based month.
            Assert.Equal((lastMonth.Year, lastMonth.Month - 1, lastMonth.Day), shown);
            chart = Changed("EnergyReportLayout", chart);
            Assert.Equal(Today.AddDays(-3).ToString("yyyy-MM-dd"), AppHost.Find<Button>("EnergyReportLayout_SDButton").Text);
            // After the pick, the chart spans the four days from three days ago through today,
            // labelled by day of month.
            Assert.Equal(Enumerable.Range(0, 4).Select(d => (object)Today.AddDays(d - 3).Day), chart.Series[0].Points().Select(p => p.X));
            // The title total is the sum over the range, within one decimal place.
            Assert.Equal((double)SolarData.Sum(Station(26), Today.AddDays(-3), Today), TitleNumber(chart), 1);

            // Cancel in the end picker leaves both the chart and the end button text unchanged.
            PickDate("EnergyReportLayout_EDButton", Today.AddDays(-2), "Cancel");
            Assert.Same(chart, Chart("EnergyReportLayout"));
            Assert.Equal(Today.ToString("yyyy-MM-dd"), end.Text);

            Period("EnergyReportLayout", 2);
            // Leaving the free range hides the end button again.
            Assert.Equal(ViewStates.Invisible, end.Visibility);
        }

        [Fact]
        public void SameDayRangeKeepsTheChartAtItsStart()
        {
            // Logs in once; each turn of the loop opens a report without a new login and returns
            // to the menu at the end.
            AppHost.LogIn();
            foreach ((string button, string layout) in new[] { ("MainMenuLayout_Button3", "EnergyReportLayout"), ("MainMenuLayout_Button5", "RevenueReportLayout") })
            {
                Open(button, layout, false);
                SfChart chart = Period(layout, 4);
                // Keeps pumping with no stop condition so that any delayed scroll or zoom has run
                // before the check.
                Device.Pump(null, 2000, 10000);
                // A one-day range must leave the category axis scrolled to its start.
                Assert.Equal(0, chart.PrimaryAxis.ZoomPosition);
                Device.Back();
                Device.Pump();
            }
        }

        [Fact]
        public void ChoosingAStationByGroupAreaOrNameReloadsTheReport()
        {
            AppHost.LogIn();
            // Stores a group of stations 171 and 175 in the saved config, then restarts on a new
            // device over the same storage so the login reads it.
            GlobalDeclare.WriteXml("DalriNoConfig.xml", "Group", "[{\"PowerStationGroupID\":1,\"PowerStationGroupName\":\"北部案場\",\"PowerStationGroupMemberID\":[171,175]}]");
            AppHost.NewDevice(Device.StorageDir);
            AppHost.Start();
            // Logs in through the login screen by hand, keeping the restarted device and its
            // storage.
            AppHost.Type("LoginLayout_LoginPassEditText", "admin123");
            AppHost.Tap("LoginLayout_SubmitButton");
            Assert.True(AppHost.WaitFor(() => Device.Top is MainMenuActivity));
            SfChart chart = Open("MainMenuLayout_Button3", "EnergyReportLayout", false);
            TextView name = AppHost.Find<TextView>("EnergyReportLayout_DescriptionTextView");

            AppHost.Tap("EnergyReportLayout_MainButton2");
            // Tapping the group expands it to its member names; tapping a member selects that
            // station and reloads the chart.
            TapText("北部案場");
            Assert.Equal(new[] { "林口校舍案場", "鹿港農舍案場" }, Texts(AppHost.Find<LinearLayout>("PowerStationGroupItemLayout_SubArea")));
            TapText("鹿港農舍案場");
            chart = Changed("EnergyReportLayout", chart);
            Assert.Equal("鹿港農舍案場", name.Text);
            Assert.Equal(Hours(Station(175)), Ys(chart.Series[0]));

            AppHost.Tap("EnergyReportLayout_MainButton3");
            // The area path goes city, then district with its station count, then the station row.
            TapText("新北市");
            TapText("林口區 (1)");
            Assert.Equal("林口校舍案場", AppHost.Find<TextView>("PowerStationDistrictItemLayout_ItemName").Text);
            AppHost.Tap("PowerStationDistrictItemLayout_WorkArea");
            chart = Changed("EnergyReportLayout", chart);
            Assert.Equal("林口校舍案場", name.Text);
            Assert.Equal(Hours(Station(171)), Ys(chart.Series[0]));

            AppHost.Tap("EnergyReportLayout_MainButton2");
            AppHost.Type("PSGDialogFragmentLayout_AutoCompleteInput", "西");
            Assert.Equal(new[] { "西屯廠房案場" }, AppHost.Find<AutoCompleteTextView>("PSGDialogFragmentLayout_AutoCompleteInput").Suggestions());
            AppHost.Type("PSGDialogFragmentLayout_AutoCompleteInput", "西屯");
            // Go with only part of the name leaves the dialog open; picking the suggestion then
            // selects the station.
            AppHost.Tap("PSGDialogFragmentLayout_GoButton");
            Assert.NotEmpty(Device.Dialogs);
            AppHost.Find<AutoCompleteTextView>("PSGDialogFragmentLayout_AutoCompleteInput").TapSuggestion(0);
            Device.Pump();
            chart = Changed("EnergyReportLayout", chart);
            Assert.Equal("西屯廠房案場", name.Text);
            Assert.Equal(Hours(Station(26)), Ys(chart.Series[0]));
        }

        [Fact]
        public void PeriodWithoutReadingsShowsTheNoDataText()
        {
            Open("MainMenuLayout_Button3", "EnergyReportLayout");
            // Five days back has no readings, so the no-data toast appears and the chart frame is
            // emptied.
            PickDate("EnergyReportLayout_SDButton", Today.AddDays(-5));
            Assert.True(AppHost.WaitFor(() => Device.Toasts.Contains("無相符資料")));
            Assert.Null(Chart("EnergyReportLayout"));

            // Returns to the menu before opening the year comparison without a new login.
            Device.Back();
            Device.Pump();
            SfChart chart = Open("MainMenuLayout_Button6", "YearCompareReportLayout", false);
            PickDate("YearCompareReportLayout_SDButton", new DateTime(2020, 1, 1));
            Changed("YearCompareReportLayout", chart);
            PickDate("YearCompareReportLayout_EDButton", new DateTime(2021, 1, 1));
            // The start pick still draws a chart, while the end pick brings the second no-data
            // toast (the first came from the energy report) and leaves no chart.
            Assert.True(AppHost.WaitFor(() => Device.Toasts.Count(t => t == "無相符資料") == 2));
            Assert.Null(Chart("YearCompareReportLayout"));
        }

        [Fact]
        public void FailedRequestKeepsTheChartAndAlerts()
        {
            SfChart chart = Open("MainMenuLayout_Button5", "RevenueReportLayout");
            string root = GlobalDeclare.RootUrl;
            // Points the static root at a failing service; the finally restores it even if the
            // wait fails, so later tests are not affected.
            GlobalDeclare.RootUrl = "http://solar.example/Down/";
            try
            {
                PickDate("RevenueReportLayout_SDButton", Today.AddDays(-1));
                Assert.True(AppHost.WaitFor(() => AppHost.Dialog("提示") != null));
            }
            finally
            {
                GlobalDeclare.RootUrl = root;
            }
            Assert.Equal("網路繁忙 請稍後再試", AppHost.Dialog("提示").Message);
            // On failure the alert shows and the previous chart stays in place.
            Assert.Same(chart, Chart("RevenueReportLayout"));
        }
    }
}
