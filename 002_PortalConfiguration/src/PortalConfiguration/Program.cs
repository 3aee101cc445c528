/*
 * Entry point that opens the configuration window, allowing only one running copy per session.
 */
using OfficeAPI;
using OPI;
using System;
using System.Windows.Forms;

namespace PortalConfiguration
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Utilities.InitLog();
            Utilities.InitEnvironment();
            // Logging and environment setup come first. If another copy is already running, a
            // notice is shown and Main returns before any form exists.
            if (Utilities.IsMoreThanInstancePerSession(OfficeConst.SyvirioDmsConfigurationProcess))
            {
                Utilities.ShowInfoBull(I18n._("PortalConfiguration.Program.msg.MultipleInstance"), true);
                return;
            }
            // Both rendering settings must be applied before the first window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new PortalConfiguration());
        }
    }
}
