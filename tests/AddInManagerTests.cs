/*
 * Drives the add-in manager window and its Main entry point against a registry seeded fresh for
 * each test, then checks the side effects: the lines read from the file named in MSIEXEC_LOG, and
 * the shell command keys under ClassesRoot. The constructor wipes the HKLM Office tree, recreates
 * keys for Word and Outlook 12.0 and Excel 14.0, and maps .pdf to AcroExch.Document. Every window
 * action runs inside Dialogs.Answer with OK. Dispose closes the dialogs and removes the
 * ClassesRoot trees that the Explorer test writes to.
 */
using AddInManager;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// AddInManager with Office 2007 (Word, Outlook) and 2010 (Excel) in a temporary registry,
    /// and the msiexec stand-in first on PATH, as the start command puts it.
    /// </summary>
    public class AddInManagerTests : IDisposable
    {
        /// <summary>
        /// Two folders above the test assembly's folder, then "stubs". For an assembly in
        /// /x/tests/bin/Debug this gives /x/tests/stubs, the same full path that the PATH check
        /// compares against.
        /// </summary>
        private static readonly string Stubs = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(AddInManagerTests).Assembly.Location), "..", "..", "stubs"));
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own log path.
        /// </summary>
        private readonly string _msiexecLog;

        public AddInManagerTests()
        {
            TestEnvironment.Init();
            // A GUID in "N" form (32 hex digits, no dashes) keeps each test's log unique, so lines
            // from an earlier test never appear in Msiexec().
            _msiexecLog = Path.Combine(TestEnvironment.Root, "msiexec-" + Guid.NewGuid().ToString("N") + ".log");
            Environment.SetEnvironmentVariable("MSIEXEC_LOG", _msiexecLog);
            // The constructor runs once per test in the same process, and this check stops PATH
            // from gaining a new Stubs entry every time.
            if (!Environment.GetEnvironmentVariable("PATH").StartsWith(Stubs))
                Environment.SetEnvironmentVariable("PATH", Stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
            // Passing false means no exception when the tree is missing. Deleting the tree also
            // removes keys a previous test added, such as the 14.0 Word and Addins keys from
            // InstallAll.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Microsoft\Office", false);
            // The window test's expectations depend on exactly these three: the 2007 Word and 2010
            // Excel buttons are enabled, and the 2007 Excel and 2010 Word buttons are disabled.
            foreach (string program in new[] { @"12.0\Word", @"12.0\Outlook", @"14.0\Excel" })
                Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\" + program + @"\InstallRoot").SetValue("Path", @"C:\Office\");
            // The empty value name sets the key's default value, which links .pdf to the
            // AcroExch.Document type whose shell key the Explorer test checks.
            Registry.ClassesRoot.CreateSubKey(".pdf").SetValue("", "AcroExch.Document");
            Registry.ClassesRoot.CreateSubKey("AcroExch.Document");
        }

        public void Dispose()
        {
            Dialogs.CloseAll();
            // These two trees hold the shell\SyviRioPortal keys the Explorer test writes. The .pdf
            // key and the HKLM Office keys stay behind until the next constructor resets them.
            Registry.ClassesRoot.DeleteSubKeyTree("AcroExch.Document", false);
            Registry.ClassesRoot.DeleteSubKeyTree("Directory", false);
        }

        private static FrmManager Open()
        {
            // Show returns at once, unlike ShowDialog, so the test can find controls and click
            // them while the form is open.
            var form = new FrmManager();
            form.Show();
            return form;
        }

        private string[] Msiexec()
        {
            // A missing log means msiexec never ran. Returning an empty array lets Assert.Empty
            // pass and Assert.Equal report a readable difference.
            return File.Exists(_msiexecLog) ? File.ReadAllLines(_msiexecLog) : new string[0];
        }

        [Fact]
        public void Window_ShowsThePanelsOfTheOfficeVersionsFound_AndAClickRunsMsiexecWithTheirPackage()
        {
            Dialogs.Answer(DialogResult.OK, () =>
            {
                var form = Open();
                var panels = Dialogs.Find<FlowLayoutPanel>(form, "flpOffice").Controls.Cast<Control>().ToList();
                // The panel types are checked before the casts below, so a wrong order fails here
                // instead of with an InvalidCastException.
                Assert.Equal(new[] { typeof(uctOffice2007), typeof(uctOffice2010) }, panels.Select(p => p.GetType()));
                var office2007 = (uctOffice2007)panels[0];
                var office2010 = (uctOffice2010)panels[1];
                Assert.True(office2007.installWordAddin2007.Enabled);
                Assert.False(office2007.installExcelAddin2007.Enabled);
                Assert.True(office2010.installExcelAddin2010.Enabled);
                Assert.False(office2010.installWordAddin2010.Enabled);

                // One click per panel. The expected log lines follow this click order.
                office2007.installWordAddin2007.PerformClick();
                office2010.installExcelAddin2010.PerformClick();

                Assert.Equal(new[]
                {
                    "/package " + AddInManagerUtility.Wordaddin2007Installer + " /quiet",
                    "/package " + AddInManagerUtility.Exceladdin2010Installer + " /quiet"
                }, Msiexec());
                // The button text is still "Install" after its install has run.
                Assert.Equal("Install", office2007.installWordAddin2007.Text);
            });
        }

        [Fact]
        public void InstallAll_RequestsEveryMissingAddIn_AndNotTheOneInstalled()
        {
            // This adds Word 14.0 plus a "Plug-In for Word" add-in key. The expected list below
            // has no 2010 Word package, so this add-in key counts as already installed.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\14.0\Word\InstallRoot").SetValue("Path", @"C:\Office\");
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Office\Word\Addins\Plug-In for Word");

            Dialogs.Answer(DialogResult.OK, () => Dialogs.Find<Button>(Open(), "btnInstallAll").PerformClick());

            Assert.Equal(new[]
            {
                "/package " + AddInManagerUtility.Wordaddin2007Installer + " /quiet",
                "/package " + AddInManagerUtility.Outlookaddin2007Installer + " /quiet",
                "/package " + AddInManagerUtility.Exceladdin2010Installer + " /quiet"
            }, Msiexec());
        }

        [Fact]
        public void InstallClick_WhileTheOfficeProgramRuns_RunsNothing()
        {
            string word = Path.Combine(TestEnvironment.Root, "WINWORD");
            // Starting a copy of /bin/sleep named WINWORD gives a running process called WINWORD,
            // with a 30-second sleep, while the click happens.
            File.Copy("/bin/sleep", word, true);
            using (var running = Process.Start(word, "30"))
            {
                try
                {
                    Dialogs.Answer(DialogResult.OK, () => ((uctOffice2007)Dialogs.Find<FlowLayoutPanel>(Open(), "flpOffice").Controls[0]).installWordAddin2007.PerformClick());
                }
                finally
                {
                    // Kill runs in finally, so the process never outlives the test even if the
                    // click throws.
                    running.Kill();
                }
            }
            Assert.Empty(Msiexec());
        }

        [Fact]
        public void ExplorerEntry_IsWrittenForFileTypesAndFolders_AndUninstallModeRemovesIt()
        {
            // The expected command is the quoted path of ExplorerAddIn.exe under RootFolder,
            // followed by a quoted %1, which the shell replaces with the clicked item's path.
            string command = "\"" + Path.Combine(OfficeAPI.OfficeConst.RootFolder, "ExplorerAddIn.exe") + "\" \"%1\"";
            Dialogs.Answer(DialogResult.OK, () => Dialogs.Find<Button>(Open(), "btnExplorerAdd").PerformClick());

            Assert.Equal(command, Registry.ClassesRoot.OpenSubKey(@"AcroExch.Document\shell\SyviRioPortal\command").GetValue(""));
            Assert.Equal(command, Registry.ClassesRoot.OpenSubKey(@"Directory\shell\SyviRioPortal\command").GetValue(""));

            var main = typeof(Program).GetMethod("Main", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // Main's single parameter is a string[], so it is wrapped in an object[] and Invoke
            // receives one argument, not one per string.
            Dialogs.Answer(DialogResult.OK, () => main.Invoke(null, new object[] { new[] { "uninstall" } }));

            // Uninstall mode must remove the SyviRioPortal key itself, not only its command
            // subkey, for both the file type and folders.
            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"AcroExch.Document\shell\SyviRioPortal"));
            Assert.Null(Registry.ClassesRoot.OpenSubKey(@"Directory\shell\SyviRioPortal"));
        }
    }
}
