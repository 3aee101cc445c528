/*
 * Sets the machine-wide Culture value of an office manager registry key from the two-letter code
 * in OfficeConst.Culture. The console window is hidden first. The key is then looked for under the
 * Wow6432Node path and, failing that, under the plain SOFTWARE path. The code is mapped to a full
 * culture name and written back to the key that was found.
 */
using Microsoft.Win32;
using OfficeAPI;
using System;
using System.Runtime.InteropServices;

namespace InstallCulture
{
    class Program
    {
        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static void Main(string[] args)
        {
            try
            {
                // FindWindow searches for a window with the title set here, so both strings must
                // stay equal for the console to be found.
                Console.Title = "";
                //Get a handle to the console window.
                IntPtr hWnd = FindWindow(null, "");
                if (hWnd != IntPtr.Zero)
                {
                    //Hide the window.
                    ShowWindow(hWnd, 5);
                    // Command 5 shows the window and command 0 then hides it; a zero handle means
                    // no window matched, so both calls are skipped.
                    ShowWindow(hWnd, 0);
                }
                string rootKey =  string.Empty;
                // The read only probes for the key: if OpenSubKey returns null or Culture is
                // absent, the call throws and the non-Wow6432Node path is tried instead. If that
                // fails too, the exception leaves Main.
                try
                {
                    Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\SyviRio\\OfficeManager", true).GetValue("Culture").ToString();
                    rootKey = "SOFTWARE\\Wow6432Node\\SyviRio\\OfficeManager";
                }
                catch(Exception)
                {
                    Registry.LocalMachine.OpenSubKey("SOFTWARE\\SyviRio\\OfficeManager", true).GetValue("Culture").ToString();
                    rootKey = "SOFTWARE\\SyviRio\\OfficeManager";

                }
                // Each known code maps to one region culture, for example "pt" becomes "pt-PT";
                // any other code falls back to "en-GB".
                switch(OfficeConst.Culture)
                {
                    case "fr":
                        Registry.LocalMachine.OpenSubKey(rootKey, true).SetValue("Culture", "fr-FR");
                        break;
                    case "en":
                        Registry.LocalMachine.OpenSubKey(rootKey, true).SetValue("Culture", "en-GB");
                        break;
                    case "es":
                        Registry.LocalMachine.OpenSubKey(rootKey, true).SetValue("Culture", "es-ES");
                        break;
                    case "de":
                        Registry.LocalMachine.OpenSubKey(rootKey, true).SetValue("Culture", "de-DE");
                        break;
                    case "it":
                        Registry.LocalMachine.OpenSubKey(rootKey, true).SetValue("Culture", "it-IT");
                        break;
                    case "pt":
                        Registry.LocalMachine.OpenSubKey(rootKey, true).SetValue("Culture", "pt-PT");
                        break;
                    default:
                        Registry.LocalMachine.OpenSubKey(rootKey, true).SetValue("Culture", "en-GB");
                        break;
                }
            }
            catch (Exception ex)
            {
                // Registry failures are not handled here and go on to the caller.
                throw ex;
            }
        }
    }
}
