/*
 * Runs the migration program's Main over an old installation folder and the new configuration
 * folder, then reads the resulting settings back through Utilities.IsPortalConfigured. Tests cover
 * turning the old settings XML into new settings, moving the activation files, and encrypting
 * plain-text secrets in an existing settings file. The constructor calls Dispose first, so each
 * test starts without the old root, the settings file or either activation file, whatever an
 * earlier run left.
 */
using OfficeAPI;
using System;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Mono has no Program Files folder, so the old installation folder the program looks in is
    /// "/Microsoft Office/OfficeManager/Configuration".
    /// </summary>
    public class MigrationTests : IDisposable
    {
        private const string OldRoot = "/Microsoft Office";
        private static readonly string OldConfiguration = Path.Combine(OldRoot, "OfficeManager", "Configuration");
        /// <summary>
        /// OfficeConst.init() gives the new data root; Configuration under it receives the
        /// activation files.
        /// </summary>
        private static readonly string NewConfiguration = Path.Combine(OfficeConst.init(), "Configuration");

        public MigrationTests()
        {
            TestEnvironment.Init();
            Dispose();
        }

        public void Dispose()
        {
            Utilities.DeleteDirectory(OldRoot);
            File.Delete(TestEnvironment.SettingsFile);
            File.Delete(Path.Combine(NewConfiguration, "Product.xml"));
            // Only the two activation files are removed from the new folder; the folder itself is
            // kept.
            File.Delete(Path.Combine(NewConfiguration, "Client.xml"));
        }

        private static void Migrate()
        {
            OfficeManagerMigration.Program.Main(new string[0]);
        }

        /// <summary>
        /// Asserts that the settings load as configured and returns them with secrets decrypted, so
        /// tests compare plain values.
        /// </summary>
        private static SyviRioPortalSetting Configured()
        {
            var settings = new SyviRioPortalSetting();
            Assert.True(Utilities.IsPortalConfigured(ref settings));
            return settings;
        }

        [Fact]
        public void Main_MakesTheNewSettingsFromTheOldFile_AndDeletesIt()
        {
            string oldFile = Path.Combine(OldConfiguration, "DMSV4", "SyviRioPortalSetting.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(oldFile));
            // The old file is XML in the OfficeAPI namespace. Its Port of 9999 does not carry
            // over: the migrated settings have 80.
            File.WriteAllText(oldFile, "<SyviRioPortalSetting xmlns=\"OfficeAPI\"><Port>9999</Port><DbAdress>portal.example.test</DbAdress>"
                + "<DbUser>jdoe</DbUser><DbPwd>secret</DbPwd><DbApiKey>key-1</DbApiKey><EndPointAdress>http://old</EndPointAdress></SyviRioPortalSetting>");

            // A new settings file that can't be written keeps the old one for the next run.
            Directory.CreateDirectory(TestEnvironment.SettingsFile);
            // A directory sitting at the settings path makes the write fail. Main still returns
            // without throwing and keeps the old file.
            Migrate();
            // Removing the blocking directory lets the second run write the settings and delete
            // the old file.
            Directory.Delete(TestEnvironment.SettingsFile);
            Assert.True(File.Exists(oldFile));

            Migrate();

            var settings = Configured();
            Assert.Equal("portal.example.test", settings.DbAdress);
            Assert.Equal("jdoe", settings.DbUser);
            Assert.Equal("secret", settings.DbPwd);
            Assert.Equal("key-1", settings.DbApiKey);
            Assert.Equal(80, settings.Port);
            Assert.False(File.Exists(oldFile));
        }

        [Fact]
        public void Main_MovesTheActivationFiles_WithoutOverwriting_AndRemovesTheOldFolder()
        {
            Directory.CreateDirectory(OldConfiguration);
            File.WriteAllText(Path.Combine(OldConfiguration, "Product.xml"), "<product>old</product>");
            File.WriteAllText(Path.Combine(OldConfiguration, "Client.xml"), "<client>old</client>");
            // Client.xml now exists in both folders, Product.xml only in the old one.
            File.WriteAllText(Path.Combine(NewConfiguration, "Client.xml"), "<client>new</client>");

            Migrate();

            Assert.Equal("<product>old</product>", File.ReadAllText(Path.Combine(NewConfiguration, "Product.xml")));
            // The Client.xml already in the new folder is kept; the old copy is not written over
            // it.
            Assert.Equal("<client>new</client>", File.ReadAllText(Path.Combine(NewConfiguration, "Client.xml")));
            // The whole old OfficeManager folder is gone afterwards.
            Assert.False(Directory.Exists(Path.Combine(OldRoot, "OfficeManager")));
        }

        [Fact]
        public void Main_EncryptsPlainTextSecrets_AndASecondRunChangesNothing()
        {
            TestEnvironment.WriteSettings(new SyviRioPortalSetting
            {
                DbAdress = "127.0.0.1", Port = 8080, DbUser = "jdoe", DbPwd = "secret", DbApiKey = "key-1",
                UseProxy = true, ProxyAuthentification = true, ProxyLogin = "proxy", ProxyPassword = "proxy-pass"
            });

            Migrate();

            string written = File.ReadAllText(TestEnvironment.SettingsFile);
            // Neither plain secret appears anywhere in the written file.
            Assert.DoesNotContain("secret", written);
            Assert.DoesNotContain("key-1", written);
            var settings = Configured();
            Assert.Equal("secret", settings.DbPwd);
            Assert.Equal("key-1", settings.DbApiKey);
            // Loading decrypts all three values back, the proxy password included.
            Assert.Equal("proxy-pass", settings.ProxyPassword);

            Migrate();
            // The second run leaves the file unchanged, so values that are already encrypted are
            // not encrypted again.
            Assert.Equal(written, File.ReadAllText(TestEnvironment.SettingsFile));

            // An API key alone in plain text is saved encrypted too.
            TestEnvironment.WriteSettings(new SyviRioPortalSetting { DbAdress = "127.0.0.1", DbUser = "jdoe", DbApiKey = "key-2" });
            Migrate();
            Assert.DoesNotContain("key-2", File.ReadAllText(TestEnvironment.SettingsFile));
            Assert.Equal("key-2", Configured().DbApiKey);
        }
    }
}
