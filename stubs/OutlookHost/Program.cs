// Stand-in for Outlook (host program): mono OutlookHost.exe mail1.eml mail2.eml ...
using System;
using System.IO;
using System.Windows.Forms;

namespace OutlookHost
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The add-in is taken from the DLL beside this program, whereas Outlook finds its
            // add-ins through registry entries.
            string addIn = Path.Combine(Path.GetDirectoryName(typeof(Program).Assembly.Location), "OutlookAddIn2010.dll");
            var session = HostSession.Start(addIn, args);
            Application.Run(new MailboxForm(session));
        }
    }
}
