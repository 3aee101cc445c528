/*
 * Serves as the entry point for the add-in manager, running either a silent uninstall or the
 * interactive manager window depending on the command line. With "uninstall" as the first argument
 * it loads settings and translations, warns if Word, Excel, PowerPoint or Outlook is running, and
 * then removes one fixed subkey from the Explorer shell keys of several document types and of
 * folders. With no arguments it sets the UI culture from the registry, refuses to start a second
 * instance and runs the manager form.
 */
using Microsoft.Win32;
using OfficeAPI;
using OPI;
using System;
using System.Windows.Forms;

namespace AddInManager
{
    /// <summary>
    /// AddInManager main class
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Assigned only on the uninstall path, and it must be set before
        /// UninstallAllExplorerAddins runs, because that method reads the form's document-type
        /// registry keys from it; in window mode it stays null.
        /// </summary>
        public static FrmManager _frmManager;

        /// <summary>
        /// Main method : if you use an argument uninstall, it uninstall all Explorer addins
        /// </summary>
        [STAThread]
        static void Main(String[] args)
        {
            try
            {
                OfficeAPI.Utilities.InitLog();

                // Any first argument other than "uninstall" matches neither branch, so the program
                // exits without doing anything.
                if (args.Length > 0)
                {
                    if (args[0] == "uninstall")
                    {
                        _frmManager = new FrmManager();

                        // Settings must be loaded before I18n.init, whose language and file-path
                        // arguments are read from them.
                        OPISettings.loadConfigByFileName(OfficeConst.ConfigFile);

                        I18n.init(OfficeAPI.Utilities.GetCultureFromRegkey("OfficeManager"), OPISettings.get("OFFICE_DEFAULT_LANG"), OfficeConst.RootFolder +
                           OPISettings.get("CONFIGURATION_FOLDER") + "\\" + OPISettings.get("I18N_FILE"));

                        if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Wordprocess)
                            || AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Excelprocess)
                            || AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Powerpointprocess)
                            || AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Outlookprocess))
                             {
                                // The message only informs the user: the uninstall goes ahead once
                                // it is dismissed, whether or not the Office processes have
                                // closed.
                                MessageBox.Show(I18n._("Program.msg.CloseMicrosoftOfficeContinueUninstall"), I18n._("Information"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.DefaultDesktopOnly);
                            }

                        UninstallAllExplorerAddins();
                    }
                }
                else
                {
                    OfficeAPI.Utilities.CleanTemp();
                    SetCulture();

                    OfficeAPI.Utilities.InitEnvironment();

                    I18n.add(OfficeConst.RootFolder + OPISettings.get("CONFIGURATION_FOLDER") + "\\" + OPISettings.get("OPI_FILE"));
                    
                    // Checked before any window is created, so a second launch shows a notice and
                    // returns without opening another manager.
                    if (OfficeAPI.Utilities.IsMoreThanInstance(OfficeConst.AddinmanagerProcess))
                    {
                        OfficeAPI.Utilities.ShowInfoBull(I18n._("Program.msg.MultipleInstance"), true);
                        return;
                    }

                    // These two calls must come before the first form is created, since WinForms
                    // rejects changing the text rendering default after a window exists.
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    // This is a new instance separate from _frmManager, which is not used on this
                    // path.
                    Application.Run(new FrmManager());
                }

            }
            catch (Exception e)
            {
                // Any exception from either path is logged as fatal and Main then returns, ending
                // the process.
                LogFileManager.Fatal("", typeof(Program), e);
            }
        }

        /// <summary>
        /// Set Language
        /// </summary>
        public static void SetCulture()
        {
            try
            {
                string language = OfficeAPI.Utilities.GetCultureFromRegkey("OfficeManager");

                // Passing false ignores the user's own overrides of the culture's formats; an
                // unknown culture name throws, gets logged, and leaves the thread culture
                // unchanged.
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language, false);
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(language, false);
            }
            catch (Exception e)
            {
                LogFileManager.Fatal("", typeof(Program), e);
            }
        }

        /// <summary>
        /// Uninstall all explorer addins
        /// </summary>
        public static void UninstallAllExplorerAddins()
        {
            try
            {
                // Each document-type key is skipped when null; the "shell" subkey opened beneath
                // it is writable so its child can be deleted.
                if (_frmManager.RegKeydocType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeydocType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeydocxType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeydocxType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeyxlsType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeyxlsType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeyxlsxType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeyxlsxType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeypptType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeypptType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeypptxType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeypptxType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeyppsType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeyppsType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeyppsxType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeyppsxType.OpenSubKey("shell", true));
                }

                if (_frmManager.RegKeypdfType != null)
                {
                    ExplorerDeleteSubKeyTree(_frmManager.RegKeypdfType.OpenSubKey("shell", true));
                }

                // Folders get the same treatment through the "Directory\shell" key under
                // HKEY_CLASSES_ROOT.
                ExplorerDeleteSubKeyTree(Registry.ClassesRoot.OpenSubKey("Directory\\shell", true));
            }
            catch (Exception e)
            {
                LogFileManager.Fatal("", typeof(Program), e);
            }
        }

        /// <summary>
        /// Delete explorer sub key tree 
        /// </summary>
        /// <param name="regKey"></param>
        private static void ExplorerDeleteSubKeyTree(RegistryKey regKey)
        {
            // A null key makes the delete throw, which is caught and logged as an error, so one
            // missing key does not stop the remaining deletions.
            try
            {
                //Delete Keyname
                regKey.DeleteSubKeyTree("SyviRioPortal");
            }
            catch (Exception e)
            {
                LogFileManager.Error("ExplorerDeleteSubKeyTree", typeof(Program), e);
            }
            finally
            {
                // The key is closed in every case, including after a failed delete; the null check
                // covers keys that OpenSubKey could not find.
                regKey?.Close();
            }
        }
    }
}
