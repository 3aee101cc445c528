// Stand-in for OPI.I18n (the vendor's translation library). The translation file is XML:
// <i18n><lang code="en"><text key="...">...</text></lang></i18n>. A key with no text comes back
// unchanged, and lookups may run on any thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace OPI
{
    public static class I18n
    {
        private static readonly object _lock = new object();
        private static Dictionary<string, string> _texts = new Dictionary<string, string>(StringComparer.Ordinal);
        private static string _culture = string.Empty;
        private static string _defaultLang = string.Empty;

        public static string _(string key)
        {
            if (key == null)
                return null;
            lock (_lock)
            {
                return _texts.TryGetValue(key, out var text) ? text : key;
            }
        }

        public static void Init(string culture, string defaultLang, string i18nFile, string logFileName)
        {
            init(culture, defaultLang, i18nFile);
            LogFileManager.Info("I18n loaded for " + logFileName + " from " + i18nFile, typeof(I18n));
        }

        public static void init(string culture, string defaultLang, string i18nFile)
        {
            lock (_lock)
            {
                _culture = culture ?? string.Empty;
                _defaultLang = defaultLang ?? string.Empty;
                _texts = new Dictionary<string, string>(StringComparer.Ordinal);
            }
            add(i18nFile);
        }

        /// <summary>
        /// Adds the texts of another file in the language chosen at init; they replace texts of
        /// the same key.
        /// </summary>
        public static void add(string file)
        {
            try
            {
                if (string.IsNullOrEmpty(file) || !File.Exists(file))
                {
                    LogFileManager.Info("No translation file " + file, typeof(I18n));
                    return;
                }
                var langs = XDocument.Load(file).Root.Elements("lang").ToList();
                var lang = FindLang(langs, _culture) ?? FindLang(langs, _defaultLang) ?? langs.FirstOrDefault();
                if (lang == null)
                    return;
                lock (_lock)
                {
                    foreach (var text in lang.Elements("text"))
                        _texts[(string)text.Attribute("key")] = text.Value;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(I18n), ex);
            }
        }

        /// <summary>
        /// "fr-FR" matches a language coded "fr-FR" first, then "fr".
        /// </summary>
        private static XElement FindLang(List<XElement> langs, string culture)
        {
            if (string.IsNullOrEmpty(culture))
                return null;
            return langs.FirstOrDefault(l => string.Equals((string)l.Attribute("code"), culture, StringComparison.OrdinalIgnoreCase))
                ?? langs.FirstOrDefault(l => string.Equals((string)l.Attribute("code"), culture.Split('-')[0], StringComparison.OrdinalIgnoreCase));
        }
    }
}
