/*
 * Checks navigation from the main menu after logging in: each menu button's screen, logout, the
 * two-minute idle rule, the settings screen with its notify switch and info pages, the quick-menu
 * dialog shared by the report screens, the home grid and screens opened by the platform. Dialog
 * buttons are pressed by posting to the device's UI loop and pumping, and screens are checked by
 * the type of the top activity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Webkit;
using Android.Widget;
using FlatUI;
using Xunit;

namespace DalriNo.Tests
{
    public class MenuTests
    {
        /// <summary>
        /// Posting runs the press on the device's UI loop; Pump then processes it along with
        /// anything it starts.
        /// </summary>
        private static void Press(string title, string button)
        {
            Dialog dialog = AppHost.Dialog(title);
            Device.Post(() => dialog.PressButton(button));
            Device.Pump();
        }

        private static void Choose(string expressButton, int entry)
        {
            // Opens the quick-menu dialog, picks an entry by its 1-based number and closes it to
            // apply the choice.
            AppHost.Tap(expressButton);
            AppHost.Tap("ExpressDialogFragmentLayout_RadioButton" + entry);
            AppHost.Tap("ExpressDialogFragmentLayout_CloseButton");
        }

        [Fact]
        public void MenuButtonsOpenTheirScreensAndBackReturns()
        {
            AppHost.LogIn();
            Type[] screens =
            {
                typeof(PowerStationListActivity), typeof(OperationStateActivity), typeof(EnergyReportActivity),
                typeof(InverterReportActivity), typeof(RevenueReportActivity), typeof(YearCompareReportActivity),
                typeof(RealTimeDataActivity), typeof(PowerStationEventLogActivity), null,
                typeof(GroupConfigActivity), typeof(SystemConfigActivity)
            };
            // Entry i belongs to MainMenuLayout_Button(i+1); the null entry skips Button9, which
            // this test does not open.
            for (int i = 0; i < screens.Length; i++)
            {
                if (screens[i] == null)
                {
                    continue;
                }
                AppHost.Tap("MainMenuLayout_Button" + (i + 1));
                Assert.IsType(screens[i], Device.Top);
                Device.Back();
                Device.Pump();
                Assert.IsType<MainMenuActivity>(Device.Top);
            }
        }

        [Fact]
        public void LogoutAsksFirstAndOkReturnsToLogin()
        {
            AppHost.LogIn();
            AppHost.Tap("MainMenuLayout_Button12");
            Assert.Equal("確定登出?", AppHost.Dialog("系統登出").Message);
            // Cancel only closes the dialog; OK below leaves the login screen as the only
            // activity.
            Press("系統登出", "Cancel");
            Assert.Null(AppHost.Dialog("系統登出"));
            Assert.IsType<MainMenuActivity>(Device.Top);

            AppHost.Tap("MainMenuLayout_Button12");
            Press("系統登出", "OK");
            Assert.IsType<LoginActivity>(Device.Top);
            Assert.Single(Device.Activities);
        }

        [Fact]
        public void MenuResumedAfterMoreThanTwoMinutesIdleGoesToLogin()
        {
            AppHost.LogIn();
            AppHost.Tap("MainMenuLayout_Button11");
            // 100 s idle is under the limit, so the menu resumes; 121 s is past two minutes and
            // sends the app to login.
            GlobalDeclare.LastActTime = DateTime.Now.AddSeconds(-100);
            Device.Back();
            Device.Pump();
            Assert.IsType<MainMenuActivity>(Device.Top);

            AppHost.Tap("MainMenuLayout_Button11");
            GlobalDeclare.LastActTime = DateTime.Now.AddSeconds(-121);
            Device.Back();
            Device.Pump();
            Assert.IsType<LoginActivity>(Device.Top);
            Assert.Single(Device.Activities);

            AppHost.LogIn();
            GlobalDeclare.LastActTime = DateTime.Now.AddSeconds(-121);
            // The idle rule also applies when a screen is started directly: SystemConfigActivity
            // is not kept at all.
            Device.Launch(typeof(SystemConfigActivity));
            Assert.IsType<LoginActivity>(Device.Top);
            Assert.DoesNotContain(Device.Activities, a => a is SystemConfigActivity);
        }

        [Fact]
        public void NotifySwitchIsSavedAndShownSoOnTheNextVisit()
        {
            AppHost.LogIn();
            AppHost.Tap("MainMenuLayout_Button11");
            Assert.Equal("admin", AppHost.Find<TextView>("SystemConfigLayout_UserNameValueTextView").Text);
            Assert.Equal("2019100101", AppHost.Find<TextView>("SystemConfigLayout_VersionInfoValueTextView").Text);
            Assert.True(AppHost.Find<FlatToggleButton>("SystemConfigLayout_NotifySwitch").Checked);

            // The switch starts checked; one tap stores "1" under NotifySet and the next visit
            // shows it unchecked, and a second tap stores "0".
            AppHost.Tap("SystemConfigLayout_NotifySwitch");
            Assert.Equal("1", AppHost.ConfigValue("NotifySet"));
            AppHost.Tap("SystemConfigLayout_PreviousImageView");
            Assert.IsType<MainMenuActivity>(Device.Top);
            AppHost.Tap("MainMenuLayout_Button11");
            Assert.False(AppHost.Find<FlatToggleButton>("SystemConfigLayout_NotifySwitch").Checked);

            AppHost.Tap("SystemConfigLayout_NotifySwitch");
            Assert.Equal("0", AppHost.ConfigValue("NotifySet"));
        }

        [Fact]
        public void EachInfoEntryOpensItsPage()
        {
            AppHost.LogIn();
            AppHost.Tap("MainMenuLayout_Button11");
            Dictionary<string, string> pages = new Dictionary<string, string>
            {
                { "EAExpansionButton", "InfoEA.aspx" }, { "GAExpansionButton", "InfoGA.aspx" },
                { "NotifyDescriptionExpansionButton", "InfoND.aspx" }, { "PatentDeclareExpansionButton", "InfoPD.aspx" },
                { "DisclaimerExpansionButton", "InfoDI.aspx" }
            };
            // Each expansion button opens one web dialog whose URL is RootUrl plus that entry's
            // page, and its close button leaves no dialog open.
            foreach (KeyValuePair<string, string> page in pages)
            {
                AppHost.Tap("SystemConfigLayout_" + page.Key);
                Assert.Single(Device.Dialogs);
                Assert.Equal(GlobalDeclare.RootUrl + page.Value, AppHost.Find<WebView>("InfoWebDialogFragmentLayout_WebView").Url);
                AppHost.Tap("InfoWebDialogFragmentLayout_CloseButton");
                Assert.Empty(Device.Dialogs);
            }
            AppHost.Tap("SystemConfigLayout_EAExpansionButton");
            // Back also closes an open info dialog.
            Device.Back();
            Device.Pump();
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void QuickMenuEntriesOpenTheirScreens()
        {
            AppHost.LogIn();
            AppHost.Tap("MainMenuLayout_Button3");
            // Entries 1 to 6 map to the energy, inverter, revenue, year-compare, real-time and
            // event-log screens.
            Choose("EnergyReportLayout_ExpressButton", 2);
            Assert.IsType<InverterReportActivity>(Device.Top);
            Choose("InverterReportLayout_ExpressButton", 3);
            Assert.IsType<RevenueReportActivity>(Device.Top);
            Choose("RevenueReportLayout_ExpressButton", 4);
            Assert.IsType<YearCompareReportActivity>(Device.Top);
            Choose("YearCompareReportLayout_ExpressButton", 5);
            Assert.IsType<RealTimeDataActivity>(Device.Top);
            Choose("RealTimeDataLayout_ExpressButton", 6);
            Assert.IsType<PowerStationEventLogActivity>(Device.Top);
            Choose("PowerStationEventLogLayout_ExpressButton", 1);
            Assert.IsType<EnergyReportActivity>(Device.Top);
            // Each choice replaces the current screen, so after six jumps only the main menu and
            // one report screen remain.
            Assert.Equal(2, Device.Activities.Count);
        }

        [Fact]
        public void QuickMenuShowsTheCurrentScreenAndKeepsItWhenNothingElseIsChosen()
        {
            AppHost.LogIn();
            AppHost.Tap("MainMenuLayout_Button7");
            RealTimeDataActivity screen = Assert.IsType<RealTimeDataActivity>(Device.Top);
            AppHost.Tap("RealTimeDataLayout_ExpressButton");
            // The dialog marks the screen now showing, entry 5 for real-time.
            Assert.True(AppHost.Find<RadioButton>("ExpressDialogFragmentLayout_RadioButton5").Checked);
            Assert.False(AppHost.Find<RadioButton>("ExpressDialogFragmentLayout_RadioButton1").Checked);
            AppHost.Tap("ExpressDialogFragmentLayout_CloseButton");
            // Choosing the entry already showing keeps the same activity instance.
            Choose("RealTimeDataLayout_ExpressButton", 5);
            Assert.Same(screen, Device.Top);
            Assert.Empty(Device.Dialogs);
        }

        [Fact]
        public void HomeGridFallsBackToItsMenuAndRedirectsByPid()
        {
            AppHost.LogIn();
            Device.Launch(typeof(HomeActivity));
            GridView grid = AppHost.Find<GridView>("HomeLayout_MenuGridView");
            // Eleven items are shown with no dialog, and item 3 reads 逆變器效益.
            Assert.Equal(11, grid.RowViews().Count);
            Assert.Equal("逆變器效益", AppHost.All("MenuItemLayout_MenuName").Cast<TextView>().ElementAt(3).Text);
            Assert.Empty(Device.Dialogs);

            grid.TapItem(3);
            Device.Pump();
            Assert.IsType<InverterReportActivity>(Device.Top);
            Device.Back();
            Device.Pump();
            // Item 0 opens the real-time screen, and no RedirectActivity is left on the stack.
            grid.TapItem(0);
            Device.Pump();
            Assert.IsType<RealTimeDataActivity>(Device.Top);
            Assert.DoesNotContain(Device.Activities, a => a is RedirectActivity);
        }

        [Fact]
        public void ScreensOpenedByThePlatform()
        {
            AppHost.LogIn();
            // RedirectActivity is started with an extra PID of "12" and stays on top.
            Device.Launch(typeof(RedirectActivity), new Dictionary<string, string> { { "PID", "12" } });
            Assert.IsType<RedirectActivity>(Device.Top);
            Device.Back();
            Device.Pump();

            Device.Launch(typeof(PSAMenuActivity));
            // Closing PSAMenuActivity returns to the main menu.
            AppHost.Tap("PSAMenuLayout_CloseButton");
            Assert.IsType<MainMenuActivity>(Device.Top);
        }
    }
}
