// Stand-in for OPI.LogFileManager (the vendor's logging library): one method per level over
// log4net. Logging is called from catch blocks everywhere, so nothing here may throw.
using System;
using System.IO;
using log4net;

namespace OPI
{
    public static class LogFileManager
    {
        private static readonly object _lock = new object();

        public static void Debug(string msg, Type t, Exception ex = null)
        {
            try { GetLogger(t).Debug(msg, ex); } catch { }
        }

        public static void Info(string msg, Type t, Exception ex = null)
        {
            try { GetLogger(t).Info(msg, ex); } catch { }
        }

        public static void Error(string msg, Type t, Exception ex = null)
        {
            try { GetLogger(t).Error(msg, ex); } catch { }
        }

        public static void Fatal(string msg, Type t, Exception ex = null)
        {
            try { GetLogger(t).Fatal(msg, ex); } catch { }
        }

        /// <summary>
        /// The programs set the LogName property and never call a configurator; the add-ins call
        /// ConfigureAndWatch themselves. An unconfigured repository is therefore configured here,
        /// once, from Configuration\log4net.config beside the programs and this library.
        /// </summary>
        private static ILog GetLogger(Type t)
        {
            var repository = LogManager.GetRepository(typeof(LogFileManager).Assembly);
            if (!repository.Configured)
            {
                lock (_lock)
                {
                    var file = new FileInfo(Path.Combine(Path.GetDirectoryName(typeof(LogFileManager).Assembly.Location), "Configuration", "log4net.config"));
                    if (!repository.Configured && file.Exists)
                        log4net.Config.XmlConfigurator.Configure(repository, file);
                }
            }
            return LogManager.GetLogger(typeof(LogFileManager).Assembly, t ?? typeof(LogFileManager));
        }
    }
}
