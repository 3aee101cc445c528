/*
 * Takes a path from the command line, turns it into a list of files and hands them to a workflow
 * dialog. Main first checks the portal configuration. If a portal is configured, a directory
 * argument is searched recursively by GetFiles, which keeps only files whose extensions are listed
 * in preferences (read through GetAllowedExtensions and InitPreferences); a single file path is
 * used as given, without filtering. A wait form then synchronises with the portal and supplies the
 * workflows for the final form. Exceptions in Main are logged and end the program.
 */
namespace ExplorerAddIn
{
    using OfficeAPI;
    using OPI;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    internal static class Program
    {
        /// <summary>
        /// Filled by the portal check in Main and then passed to the wait form.
        /// </summary>
        private static SyviRioPortalSetting _obpSettings = new SyviRioPortalSetting();

        [STAThread]
        private static void Main(string[] args)
        {
            try
            {
                Utilities.InitLog();
                List<FileInfo> lstFileInfo = new List<FileInfo>();
                Utilities.InitEnvironment();
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Cursor.Current = Cursors.WaitCursor;
                // Passed by ref, so the check can fill or replace the settings that the wait form
                // uses later.
                if (!Utilities.IsPortalConfigured(ref _obpSettings))
                {
                    Utilities.ShowInfoBull(I18n._("ExplorerAddin.msg.ConfigureDMS"), true);
                    Cursor.Current = Cursors.Arrow;
                }
                else
                {
                    // Expects a path in args[0]. With no arguments the indexing throws, and the
                    // catch below logs the exception.
                    if (Utilities.IsDirectory(args[0]))
                        lstFileInfo = Program.GetFiles(new DirectoryInfo(args[0]));
                    else
                        lstFileInfo = new List<FileInfo>
            {
              new FileInfo(args[0])
            };
                    // The list is empty only when a folder holds no file with an allowed
                    // extension. A single file path always gives one entry.
                    if (lstFileInfo.Count > 0)
                    {
                        frmWait frmWait = new frmWait(_obpSettings, OfficeConst.LoadAction.StartWorkflow, false, true, null, null);
                        frmWait.ShowDialog();
                        // If the wait form reports no synchronisation, the workflow form is not
                        // shown.
                        if (!frmWait.PortalSynchro)
                            return;
                        Cursor.Current = Cursors.WaitCursor;
                        new frmExplorerAddInWorkFlow(lstFileInfo, frmWait.Workflows).ShowDialog();
                    }
                    else
                        Utilities.ShowInfoBull(string.Format(I18n._("ExplorerAddin.msg.typeDoc"), OPISettings.get("PREF_EXTENSIONS")), true);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Program), ex);
            }
        }

        private static List<FileInfo> GetFiles(DirectoryInfo directoryInfo)
        {
            List<FileInfo> fileInfoList;
            try
            {
                List<string> allowedExtensions = Program.GetAllowedExtensions();
                List<FileInfo> allowedFiles = new List<FileInfo>();
                FileInfo[] files = directoryInfo.GetFiles("*.*", SearchOption.AllDirectories);
                // A preference entry "all" turns off filtering, so every file in the folder tree
                // is kept. If GetAllowedExtensions returned null, Find throws here and the catch
                // returns an empty list.
                if (allowedExtensions.Find(bk => bk.ToLower() == "all") != null)
                {
                    fileInfoList = files.ToList();
                }
                else
                {
                    foreach (FileInfo fileInfo in files)
                    {
                        // FileInfo.Extension keeps its leading dot. For example, "report.PDF"
                        // gives ".pdf", which matches the entry ".pdf" but not the entry "pdf".
                        if (allowedExtensions.Find(bk => bk.ToLower() == fileInfo.Extension.ToLower()) != null)
                            allowedFiles.Add(fileInfo);
                    }
                    fileInfoList = allowedFiles;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Program), ex);
                fileInfoList = new List<FileInfo>();
            }
            return fileInfoList;
        }

        public static List<string> GetAllowedExtensions()
        {
            try
            {
                List<string> list = new List<string>();
                Program.InitPreferences();
                // Entries are trimmed and lowercased, so "PDF, .docx" becomes "pdf" and ".docx".
                foreach (string extension in PreferencesManager.GetValueOfAttribute("PREF_EXTENSIONS").Split(',')) list.Add(extension.Trim().ToLower());
                return list;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Program), ex);
                return null;
            }
        }

        private static void InitPreferences()
        {
            // Reloads the preference file from the configuration folder each time this method is
            // called.
            PreferencesManager.init(OfficeConst.RootFolder + OPISettings.get("CONFIGURATION_FOLDER") + "\\" + OPISettings.get("PREFENRENCE_FILE"));
            // A default from OPISettings is added only when the key is missing, so an existing
            // user value is kept.
            if (PreferencesManager.GetValueOfAttribute("PREF_EXTENSIONS") == null)
                PreferencesManager.AddAttributeToPrefernces("PREF_EXTENSIONS", OPISettings.get("PREF_EXTENSIONS"));
            if (PreferencesManager.GetValueOfAttribute("PREF_SENDTIMEOUT") == null)
                PreferencesManager.AddAttributeToPrefernces("PREF_SENDTIMEOUT", OPISettings.get("PREF_SENDTIMEOUT"));
            // Applies the same rule to the third key by returning early when it already exists.
            if (PreferencesManager.GetValueOfAttribute("PREF_MAXZIPSIZE") != null)
                return;
            PreferencesManager.AddAttributeToPrefernces("PREF_MAXZIPSIZE", OPISettings.get("PREF_MAXZIPSIZE"));
        }
    }
}
