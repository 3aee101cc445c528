using OfficeAPI;
using OPI;
using System;
using System.Windows.Forms;

namespace OfficeApiExample
{
    /// <summary>
    /// Files the document given on the command line into the portal, as the Word, Excel and
    /// PowerPoint add-ins do with the document they have open: mono OfficeApiExample.exe file
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            try
            {
                Utilities.InitLog();
                Utilities.InitEnvironment();
                Application.EnableVisualStyles();
                var settings = new SyviRioPortalSetting();
                if (args.Length == 0 || !Utilities.IsPortalConfigured(ref settings))
                {
                    Console.Error.WriteLine(args.Length == 0 ? "usage: OfficeApiExample.exe <document>" : I18n._("ExplorerAddin.msg.ConfigureDMS"));
                    return 1;
                }
                Utilities.ShowfrmOfficeWorkFlow(settings, args[0]);
                return 0;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Program), ex);
                return 1;
            }
        }
    }
}
