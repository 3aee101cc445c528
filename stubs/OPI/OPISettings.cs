// Stand-in for OPI.OPISettings (the vendor's settings reader). The settings are the appSettings
// of the configuration file "<file>.config", the file an application's config would be.
using System;
using System.Collections.Generic;
using System.Configuration;

namespace OPI
{
    public static class OPISettings
    {
        private static readonly object _lock = new object();
        private static Dictionary<string, string> _settings = new Dictionary<string, string>();

        public static void loadConfigByFileName(string file)
        {
            try
            {
                var map = new ExeConfigurationFileMap { ExeConfigFilename = file + ".config" };
                var config = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                var settings = new Dictionary<string, string>();
                foreach (KeyValueConfigurationElement element in config.AppSettings.Settings)
                    settings[element.Key] = element.Value;
                lock (_lock)
                {
                    _settings = settings;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(OPISettings), ex);
            }
        }

        /// <summary>
        /// A key that is not in the file gives "".
        /// </summary>
        public static string get(string key)
        {
            lock (_lock)
            {
                return key != null && _settings.TryGetValue(key, out var value) ? value : string.Empty;
            }
        }
    }
}
