/*
 * Static helpers that choose the add-in MSI installer paths for each Office generation, check
 * whether Office programs are running, run an installer and read install state from the registry.
 * Installer paths are built from the executable's startup folder when the class is first used. The
 * 2010 fields point to the X86 folder until InitAddins2010Installer runs and switches each program
 * to the X64 folder when a 64-bit Office 14.0, 15.0 or 16.0 install is found for it. Registry and
 * process errors are logged and turned into false or empty results rather than thrown.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace AddInManager
{
    class AddInManagerUtility
    {
        //Variables contenant noms post-installations 2003, 2007 et 2010
        public const string Wordprocess = "WINWORD";
        public const string Excelprocess = "EXCEL";
        public const string Powerpointprocess = "POWERPNT";
        public const string Outlookprocess = "OUTLOOK";

        /// <summary>
        /// Program folder names under SOFTWARE\Microsoft\Office\&lt;version&gt;\, used by the
        /// 64-bit detection in InitAddins2010Installer.
        /// </summary>
        public const string WordOffice = "Word";
        public const string ExcelOffice = "Excel";
        public const string PowerpointOffice = "PowerPoint";
        public const string OutlookOffice = "Outlook";

        public const string Wordaddin2003 = "WordAddIn2003";
        public const string Exceladdin2003 = "ExcelAddIn2003";
        public const string Powerpointaddin2003 = "PowerPointAddIn2003";
        public const string Outlookaddin2003 = "OutlookAddIn2003";

        /// <summary>
        /// Each fragment starts and ends with a backslash, so it can sit between
        /// Application.StartupPath and a bare MSI file name.
        /// </summary>
        private const string Msi2007Path = @"\msi\2007\";
        private const string Msi2010X86Path = @"\msi\2010\X86\";
        private const string Msi2010X64Path = @"\msi\2010\X64\";

        //Fichiers MSI Office 2003
        public static string Wordaddin2003Installer = Application.StartupPath + @"\WordAddIn2003.msi";
        public static string Exceladdin2003Installer = Application.StartupPath + @"\ExcelAddIn2003.msi";
        public static string Powerpointaddin2003Installer = Application.StartupPath + @"\PowerPointAddIn2003.msi";
        public static string Outlookaddin2003Installer = Application.StartupPath + @"\OutlookAddIn2003.msi";

        //Fichiers MSI Office 2007
        private static string OfficeAddin32bit2007InstallerPath = Application.StartupPath + Msi2007Path;
        public static string Wordaddin2007Installer = OfficeAddin32bit2007InstallerPath + @"Plug-In for Word.msi";
        public static string Exceladdin2007Installer = OfficeAddin32bit2007InstallerPath + @"Plug-In for Excel.msi";
        public static string Powerpointaddin2007Installer = OfficeAddin32bit2007InstallerPath + @"Plug-In for PowerPoint.msi";
        public static string Outlookaddin2007Installer = OfficeAddin32bit2007InstallerPath + @"Plug-In for Outlook.msi";

        //Fichiers MSI Office 2010
        private static string OfficeAddin32bit2010InstallerPath = Application.StartupPath + Msi2010X86Path;
        private static string OfficeAddin64bit2010InstallerPath = Application.StartupPath + Msi2010X64Path;
        /// <summary>
        /// Public and mutable: defaults to the X86 installer and may be overwritten by
        /// InitAddins2010Installer.
        /// </summary>
        public static string Wordaddin2010Installer = OfficeAddin32bit2010InstallerPath + @"Plug-In for Word.msi";
        public static string Exceladdin2010Installer = OfficeAddin32bit2010InstallerPath + @"Plug-In for Excel.msi";
        public static string Powerpointaddin2010Installer = OfficeAddin32bit2010InstallerPath + @"Plug-In for PowerPoint.msi";
        public static string Outlookaddin2010Installer = OfficeAddin32bit2010InstallerPath + @"Plug-In for Outlook.msi";

        //Fonction d'initialisation Office 2010 version 64 bits (OS ET Office)
        public static void InitAddins2010Installer()
        {
            // On 32-bit Windows nothing is changed, so all four 2010 installers stay in the X86
            // folder.
            if (OPI.Utils.Is64BitSystem())
            {
                // Each program is checked on its own. With 64-bit Word 2016 and 32-bit Excel, only
                // the Word installer moves to X64, and Office 2013 and 2016 share the 2010 X64 MSI
                // folder.
                if (Is64BitOffice2010(WordOffice) || Is64BitOffice2013(WordOffice) || Is64BitOffice2016(WordOffice))
                {
                    Wordaddin2010Installer = OfficeAddin64bit2010InstallerPath + @"Plug-In for Word.msi";
                }

                if (Is64BitOffice2010(ExcelOffice) || Is64BitOffice2013(ExcelOffice) || Is64BitOffice2016(ExcelOffice))
                {
                    Exceladdin2010Installer = OfficeAddin64bit2010InstallerPath + @"Plug-In for Excel.msi";
                }

                if (Is64BitOffice2010(PowerpointOffice) || Is64BitOffice2013(PowerpointOffice) || Is64BitOffice2016(PowerpointOffice))
                {
                    Powerpointaddin2010Installer = OfficeAddin64bit2010InstallerPath + @"Plug-In for PowerPoint.msi";
                }

                if (Is64BitOffice2010(OutlookOffice) || Is64BitOffice2013(OutlookOffice) || Is64BitOffice2016(OutlookOffice))
                {
                    Outlookaddin2010Installer = OfficeAddin64bit2010InstallerPath + @"Plug-In for Outlook.msi";
                }
            }

        }

        //Fonction détermination Office 2010 64 bits sur Windows 64 bits
        private static bool Is64BitOffice2010(string office)
        {
            try
            {
                // Opens the 64-bit registry view explicitly so a 32-bit process is not redirected
                // to Wow6432Node. Only the presence of the InstallRoot key is tested, not its
                // values, and OpenSubKey gives null when it is absent.
                return (RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\14.0\" + office + @"\InstallRoot") != null);
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error("impossible de lire la valeur de la clé InstallRoot", typeof(AddInManagerUtility), ex);
                return false;
            }
        }

        //Fonction détermination Office 2013 64 bits sur Windows 64 bits
        private static bool Is64BitOffice2013(string office)
        {
            try
            {
                // Same test as Is64BitOffice2010 with the 15.0 version key.
                return (RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\15.0\" + office + @"\InstallRoot") != null);
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error("impossible de lire la valeur de la clé InstallRoot", typeof(AddInManagerUtility), ex);
                return false;
            }
        }

        //Fonction détermination Office 2016 64 bits sur Windows 64 bits
        private static bool Is64BitOffice2016(string office)
        {
            try
            {
                // Same test with the 16.0 version key.
                return (RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\16.0\" + office + @"\InstallRoot") != null);
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error("impossible de lire la valeur de la clé InstallRoot", typeof(AddInManagerUtility), ex);
                return false;
            }
        }


        //Fonction de test d'une application en cours d'exécution
        public static bool IsProcessRunning(string process)
        {
            try
            {
                // Only the running names are upper-cased, not the argument, so a caller passing
                // "winword" never matches. Any number of matching processes counts as running.
                List<Process> plist = Process.GetProcesses().Where(productProc => productProc.ProcessName.ToUpper() == process).ToList();

                if (plist.Count > 0)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                // A failure while enumerating processes is logged and reported as not running.
                OPI.LogFileManager.Fatal("", typeof(AddInManagerUtility), ex);
                return false;
            }
        }


        //Fonction pour démarrer un programme avec des paramètres spécifiques
        public static bool ExecuteProcess(string path, string arguments)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(path, arguments);
                // With shell execute off, path must name an executable file rather than a document
                // opened through its file association.
                startInfo.UseShellExecute = false;
                Process process = new Process
                {
                    StartInfo = startInfo,
                    EnableRaisingEvents = true
                };
                process.Start();
                // Blocks the calling thread until the child process exits, so a caller on the UI
                // thread freezes for the whole install.
                process.WaitForExit();
                // Only exit code zero counts as success. Any other code, or a failure to start,
                // returns false.
                if (process.ExitCode == 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(@"ExecuteProcess", typeof(FrmManager), ex);
            }
            return false;
        }

        /// <summary>
        /// Shared registry roots. GetUninstallStringFromRegistery reassigns the current-user root
        /// on each call.
        /// </summary>
        public static RegistryKey RegKeyhkcu = Registry.CurrentUser;
        public static RegistryKey RegKeyhkcr = Registry.ClassesRoot;
        public static RegistryKey RegKeyhklm = Registry.LocalMachine;

        
        public static string GetUninstallStringFromRegistery(string addinName)
        {
            try
            {
                
                RegKeyhkcu = Microsoft.Win32.Registry.CurrentUser;

                // Only per-user uninstall entries are searched. If the Uninstall key is missing,
                // the null result throws, and the catch returns an empty string.
                string[] app = RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall").GetSubKeyNames();

                for (int i = 0; i < app.Length; i++)
                {
                    // Convert.ToString turns a missing DisplayName into an empty string, so such
                    // entries simply fail to match. The match ignores case, and the first matching
                    // entry wins.
                    if (Convert.ToString(RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + app[i]).GetValue("DisplayName")).ToLower() == addinName.ToLower())
                    {
                        // An entry that matches but has no UninstallString throws here, and that
                        // is caught and reported as "".
                        return RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\" + app[i]).GetValue("UninstallString").ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(@"", typeof(AddInManagerUtility), ex);
            }
            // An empty string means no matching entry was found or the lookup failed.
            return "";
        }

        public static bool IsAddinInstalled(string addin, string programOffice)
        {
            try
            {
                // Opens the key read-only under the current user. Existence of the add-in key is
                // the whole test.
                if (RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Office\" + programOffice + @"\Addins\" + addin, false) != null) return true;
                else return false;
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(@"", typeof(AddInManagerUtility), ex);
                return false;
            }
        }

        public static bool IsAddin2007Installed(string addin, string programOffice)
        {
            try
            {
                if (OPI.Utils.Is64BitSystem())
                {
                    // On 64-bit Windows the Wow6432Node path is tried first. The ?? falls back to
                    // the unredirected 12.0 User Settings path only when the first lookup returns
                    // null.
                    if ((RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\12.0\User Settings\" + addin + @"\Create\SOFTWARE\Microsoft\Office\" + programOffice + @"\Addins\" + addin)
                        ?? RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\" + addin + @"\Create\SOFTWARE\Microsoft\Office\" + programOffice + @"\Addins\" + addin)) != null)
                    {
                        return true;
                    }
                }
                else
                {
                    // 32-bit Windows has a single registry view, so one lookup is enough.
                    if (RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\" + addin + @"\Create\SOFTWARE\Microsoft\Office\" + programOffice + @"\Addins\" + addin) != null)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(@"", typeof(AddInManagerUtility), ex);
                return false;
            }
        }

        internal static bool IsAddin2010Installed(string addin, string programOffice)
        {
            try
            {
                if (OPI.Utils.Is64BitSystem())
                {
                    // The 32-bit registration under Wow6432Node is tried first, then the explicit
                    // 64-bit view, so an add-in registered for either Office bitness counts as
                    // installed.
                    if ((RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\" + programOffice + @"\Addins\" + addin)
                    ?? RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\" + programOffice + @"\Addins\" + addin)) != null)
                    {
                        return true;
                    }
                }
                else
                {
                    // Without a 64-bit system, only the native machine-wide Addins key is checked.
                    if (RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\" + programOffice + @"\Addins\" + addin) != null)
                    {
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(@"", typeof(AddInManagerUtility), ex);
                return false;
            }
        }

    }
}
