/*
 * Runs the culture installer's Main against the local machine registry and checks the Culture
 * value it leaves behind. It looks under the Wow6432Node key first and falls back to the plain
 * key. The constructor deletes both keys, so each test starts with neither key present.
 */
using Microsoft.Win32;
using System;
using Xunit;

namespace Tests
{
    public class InstallCultureTests
    {
        private const string Key64 = "SOFTWARE\\Wow6432Node\\SyviRio\\OfficeManager";
        private const string Key32 = "SOFTWARE\\SyviRio\\OfficeManager";

        public InstallCultureTests()
        {
            TestEnvironment.Init();
            // false: no exception when the key is already absent.
            Registry.LocalMachine.DeleteSubKeyTree(Key64, false);
            Registry.LocalMachine.DeleteSubKeyTree(Key32, false);
        }

        [Fact]
        public void Main_WritesTheMappedProductCultureOverTheOldValue()
        {
            Registry.LocalMachine.CreateSubKey(Key64).SetValue("Culture", "fr-FR");

            InstallCulture.Program.Main(new string[0]);

            // The earlier value is replaced with en-GB.
            Assert.Equal("en-GB", Registry.LocalMachine.OpenSubKey(Key64).GetValue("Culture"));
        }

        [Fact]
        public void Main_FallsBackToThe32BitKey_AndFailsWhenNeitherKeyExists()
        {
            Registry.LocalMachine.CreateSubKey(Key32).SetValue("Culture", "de-DE");
            InstallCulture.Program.Main(new string[0]);
            Assert.Equal("en-GB", Registry.LocalMachine.OpenSubKey(Key32).GetValue("Culture"));

            Registry.LocalMachine.DeleteSubKeyTree(Key32);
            // With both keys gone, Main throws NullReferenceException.
            Assert.Throws<NullReferenceException>(() => InstallCulture.Program.Main(new string[0]));
        }
    }
}
