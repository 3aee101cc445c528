/*
 * Tests for the portal configuration window, each run against its own in-process portal server and
 * a settings file written just for that test. Each test opens the form inside Dialogs.Answer,
 * which answers every message box with OK and returns its text. It then fills and clicks the
 * controls by name. Finally it checks the collected messages, the server's state, or the settings
 * file read back from disk. The last test installs and uninstalls the configuration shortcuts
 * instead of opening the form.
 */
using OfficeAPI;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    public class PortalConfigurationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own server on its own
        /// free port. Building it also initialises the test environment and clears the library's
        /// loaded version and rules.
        /// </summary>
        private readonly Portal _portal = new Portal();

        /// <summary>
        /// Forms are closed before the server stops, and the settings file is deleted last so the
        /// next test starts without one.
        /// </summary>
        public void Dispose()
        {
            Dialogs.CloseAll();
            _portal.Dispose();
            File.Delete(TestEnvironment.SettingsFile);
        }

        /// <summary>
        /// Show returns at once, so the caller can drive the controls. The window stays open until
        /// Dispose closes it.
        /// </summary>
        private static Form Open()
        {
            var form = new PortalConfiguration.PortalConfiguration();
            form.Show();
            return form;
        }

        /// <summary>
        /// Reads the file back as the form left it, so assertions see what was persisted rather
        /// than the form's fields.
        /// </summary>
        private static SyviRioPortalSetting Saved()
        {
            return ObjectXMLSerializer<SyviRioPortalSetting>.Load(TestEnvironment.SettingsFile);
        }

        [Fact]
        public void Save_GetsTheUsersKey_ThenEndsInTheMissingLicence_WithTheSettingsReset()
        {
            // The file has a login but an empty key, so saving must fetch a key from the server
            // with the typed password.
            var saved = _portal.Settings();
            saved.DbUser = "asmith";
            saved.DbApiKey = "";
            TestEnvironment.WriteSettings(saved);

            var messages = Dialogs.Answer(DialogResult.OK, () =>
            {
                var form = Open();
                Assert.Equal("127.0.0.1", Dialogs.Find<TextBox>(form, "txtDBIp").Text);
                // The form is expected to prefill address, port and login from the file written
                // above.
                Assert.Equal(_portal.Port.ToString(), Dialogs.Find<TextBox>(form, "txtPort").Text);
                Assert.Equal("asmith", Dialogs.Find<TextBox>(form, "txtDBUser").Text);
                Dialogs.Find<TextBox>(form, "txtDBPwd").Text = "s3cret";
                Dialogs.Find<Button>(form, "cmdValider").PerformClick();
            });

            Assert.Equal(new[] { "The portal has no licence for this product.\nPlease contact your administrator." }, messages);
            // The server now holds exactly one key for this user, with the expected description.
            Assert.Equal("DOM", _portal.Server.State.users.Single(u => u.login == "asmith").apiKeys.Single().description);
            // After the licence message the settings are expected back at their defaults: empty
            // address, user and key, port 80.
            var reset = Saved();
            Assert.Equal("", reset.DbAdress);
            Assert.Equal("", reset.DbUser);
            Assert.Equal("", reset.DbApiKey);
            Assert.Equal(80, reset.Port);
        }

        [Fact]
        public void Save_WithAWrongPasswordOrNoServer_BlanksKeyAndPassword()
        {
            // The second attempt goes through a proxy that asks for a password.
            foreach (var attempt in new[] { new { Port = _portal.Port, Password = "wrong", ProxyPassword = "" }, new { Port = 1, Password = "secret", ProxyPassword = "proxy-pass" } })
            {
                var messages = Dialogs.Answer(DialogResult.OK, () =>
                {
                    var form = Open();
                    Dialogs.Find<TextBox>(form, "txtDBIp").Text = "127.0.0.1";
                    Dialogs.Find<TextBox>(form, "txtPort").Text = attempt.Port.ToString();
                    Dialogs.Find<TextBox>(form, "txtDBUser").Text = Portal.Login;
                    Dialogs.Find<TextBox>(form, "txtDBPwd").Text = attempt.Password;
                    if (attempt.ProxyPassword != "")
                    {
                        Dialogs.Find<CheckBox>(form, "checkBoxUseProxy").Checked = true;
                        Dialogs.Find<ComboBox>(form, "comboBoxProxyMode").SelectedIndex = 0;
                        Dialogs.Find<TextBox>(form, "textBoxProxyAddress").Text = "127.0.0.1";
                        Dialogs.Find<TextBox>(form, "textBoxProxyPort").Text = "1";
                        Dialogs.Find<CheckBox>(form, "checkBoxProxyAuthen").Checked = true;
                        Dialogs.Find<TextBox>(form, "textBoxProxyLogin").Text = "proxy";
                        Dialogs.Find<TextBox>(form, "textBoxProxyPassword").Text = attempt.ProxyPassword;
                    }
                    Dialogs.Find<Button>(form, "cmdValider").PerformClick();
                });

                Assert.Equal(new[] { "The connection to the portal failed. Please check the settings." }, messages);
                // The address and login survive the failure, but the password and key are blanked.
                // The proxy password is stored encrypted, so decrypting gives back what was typed,
                // or empty in the first attempt.
                var saved = Saved();
                Assert.Equal("127.0.0.1", saved.DbAdress);
                Assert.Equal(Portal.Login, saved.DbUser);
                Assert.Equal("", saved.DbPwd);
                Assert.Equal("", saved.DbApiKey);
                Assert.Equal(attempt.ProxyPassword, EncryptionDecryption.DecryptString(saved.ProxyPassword));
            }
        }

        [Fact]
        public void ProxyAndHttpsControls_EnableClearAndResetTheirFields()
        {
            Dialogs.Answer(DialogResult.OK, () =>
            {
                var form = Open();
                var useProxy = Dialogs.Find<CheckBox>(form, "checkBoxUseProxy");
                var mode = Dialogs.Find<ComboBox>(form, "comboBoxProxyMode");
                var address = Dialogs.Find<TextBox>(form, "textBoxProxyAddress");
                var authentication = Dialogs.Find<CheckBox>(form, "checkBoxProxyAuthen");
                var login = Dialogs.Find<TextBox>(form, "textBoxProxyLogin");

                useProxy.Checked = true;
                mode.SelectedIndex = 0;
                Assert.True(address.Enabled);
                address.Text = "proxy.example.test";
                authentication.Checked = true;
                Assert.True(login.Enabled);
                login.Text = "me";

                // Switching to the second mode disables the address and clears it, along with the
                // authentication box and login.
                mode.SelectedIndex = 1;
                Assert.False(address.Enabled);
                Assert.Equal("", address.Text);
                Assert.False(authentication.Checked);
                Assert.Equal("", login.Text);

                mode.SelectedIndex = 0;
                address.Text = "proxy.example.test";
                // Unchecking the proxy box clears the mode to no selection and empties and
                // disables the address.
                useProxy.Checked = false;
                Assert.Equal(-1, mode.SelectedIndex);
                Assert.Equal("", address.Text);
                Assert.False(address.Enabled);

                Dialogs.Find<CheckBox>(form, "checkboxHTTPS").Checked = true;
                Assert.Equal("443", Dialogs.Find<TextBox>(form, "txtPort").Text);
                Assert.Equal("https://", Dialogs.Find<Label>(form, "labelHttp").Text);
            });
        }

        [Fact]
        public void ShortcutsInstaller_InstallCreatesBothShortcuts_AndUninstallRemovesThem()
        {
            // These paths are the machine's real desktop and common programs folders, as
            // redirected by TestEnvironment.
            string desktop = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), OfficeConst.ConfigShortcutName + ".lnk");
            string menu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms) + "/SyviRio/Office Manager", OfficeConst.ConfigShortcutName + ".lnk");
            var installer = new ShortcutsDemoApp.ShortcutsInstaller();

            var messages = Dialogs.Answer(DialogResult.OK, () => installer.Install(new Hashtable()));

            Assert.Empty(messages);
            // The shortcut is read as raw text only to find the target program's name in it.
            Assert.Contains("PortalConfiguration.exe", File.ReadAllText(desktop));
            Assert.True(File.Exists(menu));

            messages = Dialogs.Answer(DialogResult.OK, () => installer.Uninstall(new Hashtable()));

            Assert.Empty(messages);
            Assert.False(File.Exists(desktop));
            // Uninstall must remove the whole vendor folder, which is two levels above the menu
            // shortcut, and not just the shortcut.
            Assert.False(Directory.Exists(Path.GetDirectoryName(Path.GetDirectoryName(menu))));
        }
    }
}
