using OfficeAPI;
using OPI;
using System;
using System.IO;
using Xunit;

// Registry, settings files and forms are process-wide, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Points the registry and the per-user folders at a temporary folder before any test code
    /// touches them, so no test reads or writes the machine's own.
    /// </summary>
    public static class TestEnvironment
    {
        private static readonly object _lock = new object();
        public static string Root { get; private set; }
        public static string TestData { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData"); } }

        public static void Init()
        {
            lock (_lock)
            {
                if (Root != null)
                    return;
                Root = Path.Combine(Path.GetTempPath(), "ea-tests-" + Guid.NewGuid().ToString("N"));
                Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Root, "registry"));
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Root, "config"));
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Root, "data"));
                Directory.CreateDirectory(Root);
                Utilities.InitLog();
                Utilities.InitEnvironment();
            }
        }

        public static string SettingsFile
        {
            get { return OfficeConst.CONFIG_USER_FOLDER + OPISettings.get("DMSV4_SETTING_FILE"); }
        }

        /// <summary>
        /// Saves a settings file where the programs read it.
        /// </summary>
        public static void WriteSettings(SyviRioPortalSetting saved)
        {
            Directory.CreateDirectory(OfficeConst.CONFIG_USER_FOLDER);
            ObjectXMLSerializer<SyviRioPortalSetting>.Save(saved, SettingsFile);
        }
    }
}
