/*
 * Checks the login screen and what follows it on simulated phones: fresh installs, restarts on the
 * same storage folder, a service made unreachable by changing the static RootUrl, the EULA step,
 * the splash screen and the remember switches. Restarts reuse one storage folder so the saved
 * config file decides what the next start shows; RootUrl is always put back in a finally block
 * since every test shares it.
 */
using Android.App;
using Android.Widget;
using FlatUI;
using Xunit;

namespace DalriNo.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// A fresh storage folder means no saved account, remember settings or earlier EULA state.
        /// </summary>
        private static void SubmitOnANewPhone(string user, string pass)
        {
            AppHost.NewDevice();
            AppHost.Start();
            AppHost.Type("LoginLayout_LoginUserEditText", user);
            AppHost.Type("LoginLayout_LoginPassEditText", pass);
            AppHost.Tap("LoginLayout_SubmitButton");
        }

        [Fact]
        public void StartShowsTheLoginScreen()
        {
            AppHost.NewDevice();
            AppHost.Start();

            Assert.IsType<LoginActivity>(Device.Top);
            Assert.Equal("", AppHost.Find<EditText>("LoginLayout_LoginUserEditText").Text);
            // Find asserts that a matching view exists, so these calls check the controls are
            // present without reading them.
            AppHost.Find<EditText>("LoginLayout_LoginPassEditText");
            AppHost.Find<FlatToggleButton>("LoginLayout_RememberSwitch1");
            AppHost.Find<FlatToggleButton>("LoginLayout_RememberSwitch2");
            AppHost.Find<ImageButton>("LoginLayout_SubmitButton");
            Assert.Null(AppHost.Dialog("系統提示"));
        }

        [Fact]
        public void ServiceDownShowsTheSystemAlert()
        {
            string root = GlobalDeclare.RootUrl;
            // Only the app's start is made to fail; the URL is restored before the assertions so
            // later steps and tests reach the service again.
            GlobalDeclare.RootUrl = "http://solar.example/Down/";
            try
            {
                AppHost.NewDevice();
                AppHost.Start();
            }
            finally
            {
                GlobalDeclare.RootUrl = root;
            }

            Assert.IsType<LoginActivity>(Device.Top);
            Assert.Equal("您的網路有問題 或 請稍後再試", AppHost.Dialog("系統提示").Message);
        }

        [Fact]
        public void FirstLoginGoesThroughTheEulaToTheMainMenu()
        {
            SubmitOnANewPhone("tainan", "solar456");

            Assert.IsType<EulaActivity>(Device.Top);
            AppHost.Tap("EulaLayout_CloseButton");
            // Closing without ticking the box brings up a dialog, and Device.Back dismisses it
            // before the box is ticked.
            Assert.Equal("尚未勾選同意", Device.Dialogs[Device.Dialogs.Count - 1].Message);
            Device.Back();
            AppHost.Tap("EulaLayout_AcceptCheckBox");
            AppHost.Tap("EulaLayout_CloseButton");

            // The service records the agreement under the user id, which is the id the app then
            // holds as UserID.
            Assert.True(AppHost.Data.EulaAgreed.ContainsKey("1002"));
            Assert.True(AppHost.WaitFor(() => Device.Top is MainMenuActivity));
            Assert.Equal("1002", GlobalDeclare.UserID);
            Assert.Equal(new[] { 33, 80 }, GlobalDeclare.PowerStationListItemList.ConvertAll(s => s.UniqueID));
            AppHost.Find<ImageButton>("MainMenuLayout_Button1");
        }

        [Fact]
        public void EulaAcceptedWhileTheServiceIsDownStaysOnTheEula()
        {
            SubmitOnANewPhone("viewer", "view789");
            AppHost.Tap("EulaLayout_AcceptCheckBox");
            string root = GlobalDeclare.RootUrl;
            GlobalDeclare.RootUrl = "http://solar.example/Down/";
            try
            {
                // Only this close attempt goes to the unreachable URL; the box stays ticked, so
                // the second close below succeeds once the URL is back.
                AppHost.Tap("EulaLayout_CloseButton");
            }
            finally
            {
                GlobalDeclare.RootUrl = root;
            }

            Assert.IsType<EulaActivity>(Device.Top);
            AppHost.Tap("EulaLayout_CloseButton");
            Assert.True(AppHost.WaitFor(() => Device.Top is MainMenuActivity));
        }

        [Fact]
        public void LaterStartGoesStraightToTheSplashAndMenu()
        {
            string storage = AppHost.NewDevice();
            AppHost.Start();
            // The first run stops at the EULA unaccepted; the password is typed first to check
            // that the order of fields does not matter.
            AppHost.Type("LoginLayout_LoginPassEditText", "view789");
            AppHost.Type("LoginLayout_LoginUserEditText", "viewer");
            AppHost.Tap("LoginLayout_SubmitButton");
            Assert.IsType<EulaActivity>(Device.Top);

            AppHost.NewDevice(storage);
            AppHost.Start();
            // Only the password is typed on the second start, so the account has to come back from
            // the saved settings.
            AppHost.Type("LoginLayout_LoginPassEditText", "view789");
            AppHost.Tap("LoginLayout_SubmitButton");

            // The splash can pass quickly, so either screen is accepted before waiting for the
            // menu itself.
            Assert.True(AppHost.WaitFor(() => Device.Top is LogoActivity || Device.Top is MainMenuActivity));
            Assert.True(AppHost.WaitFor(() => Device.Top is MainMenuActivity));
        }

        [Fact]
        public void LeavingTheSplashOpensNoMenuLater()
        {
            string storage = AppHost.NewDevice();
            AppHost.LogIn("viewer", "view789", storage);
            AppHost.NewDevice(storage);
            AppHost.Start();
            AppHost.Type("LoginLayout_LoginPassEditText", "view789");
            // Tapped without a pump so the splash can be caught before it moves on.
            AppHost.Find<ImageButton>("LoginLayout_SubmitButton").Tap();
            Assert.True(AppHost.WaitFor(() => Device.Top is LogoActivity));
            Device.Back();
            Device.Pump();

            // WaitFor is expected to time out: for 2.5 s after leaving the splash no screen at all
            // may appear.
            Assert.False(AppHost.WaitFor(() => Device.Top != null, 2500));
        }

        [Fact]
        public void WrongPasswordShowsItsProgressThenLoginFailed()
        {
            AppHost.NewDevice();
            AppHost.Start();
            AppHost.Type("LoginLayout_LoginUserEditText", "tainan");
            AppHost.Type("LoginLayout_LoginPassEditText", "wrong");
            // Without a pump the progress dialog is still open and can be seen; the next Pump lets
            // the failed reply close it.
            AppHost.Find<ImageButton>("LoginLayout_SubmitButton").Tap();

            Assert.Contains(Device.Dialogs, d => d is ProgressDialog);
            Device.Pump();
            Assert.DoesNotContain(Device.Dialogs, d => d is ProgressDialog);
            Assert.IsType<LoginActivity>(Device.Top);
            Assert.Equal("請檢查帳號與密碼", AppHost.Dialog("登入失敗").Message);
        }

        [Fact]
        public void RememberSwitchesKeepTheAccountAndPassword()
        {
            string storage = AppHost.NewDevice();
            AppHost.Start();
            FlatToggleButton rememberPass = AppHost.Find<FlatToggleButton>("LoginLayout_RememberSwitch2");
            // The password switch starts checked on a fresh phone; one tap stores "1" under
            // Remember2 in the config file.
            Assert.True(rememberPass.Checked);
            AppHost.Tap("LoginLayout_RememberSwitch2");
            Assert.Equal("1", AppHost.ConfigValue("Remember2"));
            AppHost.Type("LoginLayout_LoginUserEditText", "admin");
            AppHost.Type("LoginLayout_LoginPassEditText", "admin123");
            AppHost.Tap("LoginLayout_SubmitButton");
            Assert.Equal("admin", AppHost.ConfigValue("LoginUser"));
            Assert.Equal("admin123", AppHost.ConfigValue("LoginPass"));

            AppHost.NewDevice(storage);
            AppHost.Start();
            Assert.Equal("admin", AppHost.Find<EditText>("LoginLayout_LoginUserEditText").Text);
            Assert.Equal("admin123", AppHost.Find<EditText>("LoginLayout_LoginPassEditText").Text);
            // Tapping the account switch before submitting clears the saved account, so the next
            // start shows an empty field.
            AppHost.Tap("LoginLayout_RememberSwitch1");
            AppHost.Tap("LoginLayout_SubmitButton");
            Assert.Equal("", AppHost.ConfigValue("LoginUser"));

            AppHost.NewDevice(storage);
            AppHost.Start();
            Assert.Equal("", AppHost.Find<EditText>("LoginLayout_LoginUserEditText").Text);
        }
    }
}
