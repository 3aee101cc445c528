// Stand-in for OPI.PreferencesManager (the vendor's preferences store): one XML element whose
// attributes are the preferences, saved at every change.
using System;
using System.IO;
using System.Xml.Linq;

namespace OPI
{
    public static class PreferencesManager
    {
        private static readonly object _lock = new object();
        private static string _file;
        private static XDocument _preferences = new XDocument(new XElement("Preferences"));

        public static void init(string prefFilePath)
        {
            lock (_lock)
            {
                _file = prefFilePath;
                try
                {
                    _preferences = File.Exists(prefFilePath) ? XDocument.Load(prefFilePath) : new XDocument(new XElement("Preferences"));
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", typeof(PreferencesManager), ex);
                    _preferences = new XDocument(new XElement("Preferences"));
                }
            }
        }

        /// <summary>
        /// Null when the attribute is not set.
        /// </summary>
        public static string GetValueOfAttribute(string name)
        {
            lock (_lock)
            {
                return (string)_preferences.Root.Attribute(name);
            }
        }

        public static void AddAttributeToPrefernces(string name, string value)
        {
            lock (_lock)
            {
                _preferences.Root.SetAttributeValue(name, value ?? string.Empty);
                try
                {
                    _preferences.Save(_file);
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", typeof(PreferencesManager), ex);
                }
            }
        }
    }
}
