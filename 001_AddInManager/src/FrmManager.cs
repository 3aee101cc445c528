/*
 * Detects which Office versions and programs are on the machine from HKEY_LOCAL_MACHINE, shows an
 * install panel for each, and manages a right-click entry in the file-type keys of
 * HKEY_CLASSES_ROOT. The constructor runs its steps in a fixed order: the controls first, then the
 * registry lookups, then the texts, colours, panels and the state of the entry. Panels raise
 * AddinInstall, and one handler turns each event into a message, progress bar and cursor change on
 * the UI thread. The install-all button drives the panels' own click handlers while the static
 * InstallAll flag is raised.
 */
using Microsoft.Win32;
using OfficeAPI;
using OPI;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace AddInManager
{
    /// <summary>
    /// The add-in manager's window: one panel per Office version found on the machine, an
    /// "install all" button, and the Explorer right-click entry that starts ExplorerAddIn.
    /// </summary>
    public partial class FrmManager : Form
    {
        /// <summary>
        /// Name of the verb subkey under shell. Adding writes under it and the state check reads
        /// Directory\shell\ with it, so both must use the same name.
        /// </summary>
        private const string ExplorerVerb = "SyviRioPortal";

        /// <summary>
        /// True only while btnInstallAll_Click runs. Its finally block lowers it again, even when a
        /// panel throws.
        /// </summary>
        public static bool InstallAll { get; set; }

        /// <summary>
        /// Set by GetOfficeVersions each time the form is built. Only this class writes them, and
        /// other code can read them. Four programs times four versions give these sixteen flags.
        /// </summary>
        public static bool Word2007Installed { get; private set; }
        public static bool Excel2007Installed { get; private set; }
        public static bool PPoint2007Installed { get; private set; }
        public static bool Outlook2007Installed { get; private set; }
        public static bool Word2010Installed { get; private set; }
        public static bool Excel2010Installed { get; private set; }
        public static bool PPoint2010Installed { get; private set; }
        public static bool Outlook2010Installed { get; private set; }
        public static bool Word2013Installed { get; private set; }
        public static bool Excel2013Installed { get; private set; }
        public static bool PPoint2013Installed { get; private set; }
        public static bool Outlook2013Installed { get; private set; }
        public static bool Word2016Installed { get; private set; }
        public static bool Excel2016Installed { get; private set; }
        public static bool PPoint2016Installed { get; private set; }
        public static bool Outlook2016Installed { get; private set; }

        /// <summary>
        /// The file-type keys under HKEY_CLASSES_ROOT that get the right-click entry; null for a
        /// type the machine does not know.
        /// </summary>
        public RegistryKey RegKeydocType;
        public RegistryKey RegKeydocxType;
        public RegistryKey RegKeyxlsType;
        public RegistryKey RegKeyxlsxType;
        public RegistryKey RegKeypptType;
        public RegistryKey RegKeypptxType;
        public RegistryKey RegKeyppsType;
        public RegistryKey RegKeyppsxType;
        public RegistryKey RegKeypdfType;

        /// <summary>
        /// Built before settings and translations are loaded (the uninstall mode only needs the
        /// registry keys), so nothing here may fail for their lack.
        /// </summary>
        public FrmManager()
        {
            // One try covers all the steps, so a throw skips every step after it. Traduction and
            // InitResources catch their own errors, so the panels and the entry state are still
            // built when they fail.
            try
            {
                // Must run first, because every later step sets properties on the controls it
                // creates.
                InitializeComponent();
                GetOfficeVersions();
                GetFileTypeKeys();
                Traduction();
                InitResources();
                // Panels are chosen by querying the registry again through AnyOfficeProgram, not
                // from the static flags set just before.
                AddOfficePanels();
                ShowExplorerEntryState();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        private void Traduction()
        {
            try
            {
                // Each text comes from I18n by key. A throw leaves this control and the ones after
                // it with their designer texts.
                Text = I18n._("ProductName");
                gbxExplorer.Text = I18n._("FrmManager.gbxExplorer");
                btnExplorerAdd.Text = I18n._("lblBtnInstall");
                btnExplorerRemove.Text = I18n._("lblBtnUnInstall");
                btnInstallAll.Text = I18n._("FrmManager.btnInstallAll");
                btnClose.Text = I18n._("frm.control.Quit");
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        private void InitResources()
        {
            try
            {
                Icon = new Icon(OfficeConst.LogoIcon);
                gbxExplorer.ForeColor = OfficeConst.GbxForeColor;
                // The four buttons share the principal colour. OfficeConst.ForeColor is a colour
                // name, which Color.FromName turns into a Color.
                foreach (Button button in new[] { btnExplorerAdd, btnExplorerRemove, btnInstallAll, btnClose })
                {
                    button.BackColor = OfficeConst.PrincipalColor;
                    button.ForeColor = Color.FromName(OfficeConst.ForeColor);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        /// <summary>
        /// An Office program is installed when its InstallRoot key exists, in the 64-bit or the
        /// 32-bit layout.
        /// </summary>
        private static bool IsOfficeInstalled(string version, string program)
        {
            // Example: version "14.0" with program "Word" gives
            // Microsoft\Office\14.0\Word\InstallRoot. It is looked up under SOFTWARE and, only
            // when absent there, under SOFTWARE\Wow6432Node.
            string key = @"Microsoft\Office\" + version + @"\" + program + @"\InstallRoot";
            return Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + key) != null
                || Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Wow6432Node\" + key) != null;
        }

        private static bool AnyOfficeProgram(string version)
        {
            // True as soon as one of the four programs has an InstallRoot for the version; the
            // remaining lookups are skipped.
            return IsOfficeInstalled(version, "Word") || IsOfficeInstalled(version, "Excel")
                || IsOfficeInstalled(version, "PowerPoint") || IsOfficeInstalled(version, "Outlook");
        }

        private void GetOfficeVersions()
        {
            try
            {
                // Versions 12.0 to 16.0 back the 2007 to 2016 flags. Version 11.0 is checked only
                // in AddOfficePanels, for the 2003 panel.
                Word2007Installed = IsOfficeInstalled("12.0", "Word");
                Excel2007Installed = IsOfficeInstalled("12.0", "Excel");
                PPoint2007Installed = IsOfficeInstalled("12.0", "PowerPoint");
                Outlook2007Installed = IsOfficeInstalled("12.0", "Outlook");
                Word2010Installed = IsOfficeInstalled("14.0", "Word");
                Excel2010Installed = IsOfficeInstalled("14.0", "Excel");
                PPoint2010Installed = IsOfficeInstalled("14.0", "PowerPoint");
                Outlook2010Installed = IsOfficeInstalled("14.0", "Outlook");
                Word2013Installed = IsOfficeInstalled("15.0", "Word");
                Excel2013Installed = IsOfficeInstalled("15.0", "Excel");
                PPoint2013Installed = IsOfficeInstalled("15.0", "PowerPoint");
                Outlook2013Installed = IsOfficeInstalled("15.0", "Outlook");
                Word2016Installed = IsOfficeInstalled("16.0", "Word");
                Excel2016Installed = IsOfficeInstalled("16.0", "Excel");
                PPoint2016Installed = IsOfficeInstalled("16.0", "PowerPoint");
                Outlook2016Installed = IsOfficeInstalled("16.0", "Outlook");
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        /// <summary>
        /// The key a file type's verbs go under: the program its extension names, or the
        /// extension's own key.
        /// </summary>
        private static RegistryKey FileTypeKey(string extension)
        {
            // Opened read-only, only to read its default value, which names the program id.
            RegistryKey extensionKey = Registry.ClassesRoot.OpenSubKey(extension);
            if (extensionKey == null)
                return null;
            string progId = extensionKey.GetValue("") as string;
            // The chosen key is reopened writable so verbs can be added. If the default value is
            // empty, or names a key that does not exist, the extension key itself is used.
            return (string.IsNullOrEmpty(progId) ? null : Registry.ClassesRoot.OpenSubKey(progId, true))
                ?? Registry.ClassesRoot.OpenSubKey(extension, true);
        }

        private void GetFileTypeKeys()
        {
            try
            {
                // A null result marks an unknown type, and btnExplorerAdd_Click skips it.
                RegKeydocType = FileTypeKey(".doc");
                RegKeydocxType = FileTypeKey(".docx");
                RegKeyxlsType = FileTypeKey(".xls");
                RegKeyxlsxType = FileTypeKey(".xlsx");
                RegKeypptType = FileTypeKey(".ppt");
                RegKeypptxType = FileTypeKey(".pptx");
                RegKeyppsType = FileTypeKey(".pps");
                RegKeyppsxType = FileTypeKey(".ppsx");
                RegKeypdfType = FileTypeKey(".pdf");
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        /// <summary>
        /// One panel per Office version found; the 2007 and later panels report their installs
        /// through AddinInstall.
        /// </summary>
        private void AddOfficePanels()
        {
            try
            {
                // The panel list flows top-down, so the oldest version comes first. The 2003 panel
                // is added without an AddinInstall subscription.
                if (AnyOfficeProgram("11.0"))
                    flpOffice.Controls.Add(new uctOffice2003());
                if (AnyOfficeProgram("12.0"))
                {
                    var panel = new uctOffice2007();
                    panel.AddinInstall += Panel_AddinInstall;
                    flpOffice.Controls.Add(panel);
                }
                foreach (int version in new[] { 2010, 2013, 2016 })
                {
                    // Maps the year to its registry version: 2010 to 14.0, 2013 to 15.0, and
                    // anything else (here 2016) to 16.0. A year with none of the four programs
                    // gets no panel.
                    if (!AnyOfficeProgram(version == 2010 ? "14.0" : version == 2013 ? "15.0" : "16.0"))
                        continue;
                    // One control class serves all three years, told apart by the year passed in.
                    var panel = new uctOffice2010(version) { Width = 595, Height = 168 };
                    panel.AddinInstall += Panel_AddinInstall;
                    flpOffice.Controls.Add(panel);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        /// <summary>
        /// Shows the install under way; the end comes from a worker thread.
        /// </summary>
        private void Panel_AddinInstall(object sender, EventArgs e, string installMessage, bool begin)
        {
            try
            {
                // When called from a worker thread, the handler reposts itself to the UI thread
                // with the same arguments and returns. Windows Forms does not allow these controls
                // to be changed from another thread.
                if (InvokeRequired)
                {
                    BeginInvoke(new Action(() => Panel_AddinInstall(sender, e, installMessage, begin)));
                    return;
                }
                lblInstallMessage.Text = installMessage;
                // A begin value of true shows the marquee bar and the wait cursor. False hides the
                // bar and restores the default cursor.
                progressBarInstall.Visible = begin;
                Cursor = begin ? Cursors.WaitCursor : Cursors.Default;
                // Repaints at once, because the UI thread may stay busy, as in
                // btnInstallAll_Click, which runs the installs on it.
                Refresh();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        /// <summary>
        /// Installs every add-in not yet installed, of every program found, without asking.
        /// </summary>
        private void btnInstallAll_Click(object sender, EventArgs e)
        {
            try
            {
                InstallAll = true;
                // Shows the bar and the message before the first install starts.
                Panel_AddinInstall(this, e, I18n._("FrmManager.btnInstallAll"), true);
                // Only the three panel types are handled, and any other control in the list is
                // passed over. Within a panel, Word, Excel, PowerPoint and Outlook are tried in
                // that order.
                foreach (Control panel in flpOffice.Controls)
                {
                    if (panel is uctOffice2003 office2003)
                    {
                        InstallIfMissing(office2003.installWordAddin2003, office2003.installWordAddin2003_Click);
                        InstallIfMissing(office2003.installExcelAddin2003, office2003.installExcelAddin2003_Click);
                        InstallIfMissing(office2003.installPowerPointAddin2003, office2003.installPowerPointAddin2003_Click);
                        InstallIfMissing(office2003.installOutlookAddin2003, office2003.installOutlookAddin2003_Click);
                    }
                    else if (panel is uctOffice2007 office2007)
                    {
                        InstallIfMissing(office2007.installWordAddin2007, office2007.installWordAddin2007_Click);
                        InstallIfMissing(office2007.installExcelAddin2007, office2007.installExcelAddin2007_Click);
                        InstallIfMissing(office2007.installPowerPointAddin2007, office2007.installPowerPointAddin2007_Click);
                        InstallIfMissing(office2007.installOutlookAddin2007, office2007.installOutlookAddin2007_Click);
                    }
                    else if (panel is uctOffice2010 office2010)
                    {
                        InstallIfMissing(office2010.installWordAddin2010, office2010.installWordAddin2010_Click);
                        InstallIfMissing(office2010.installExcelAddin2010, office2010.installExcelAddin2010_Click);
                        InstallIfMissing(office2010.installPowerPointAddin2010, office2010.installPowerPointAddin2010_Click);
                        InstallIfMissing(office2010.installOutlookAddin2010, office2010.installOutlookAddin2010_Click);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
            finally
            {
                InstallAll = false;
                // Clears the message, hides the bar and restores the cursor, however the loop
                // ended.
                Panel_AddinInstall(this, e, string.Empty, false);
            }
        }

        /// <summary>
        /// A button offers an install when its program is there (enabled) and its Tag is not
        /// "false" (installed).
        /// </summary>
        private static void InstallIfMissing(Button button, EventHandler click)
        {
            // The Tag is compared ignoring case. An enabled button tagged "False" is skipped, an
            // enabled one tagged null or "true" is clicked, and a disabled one is never clicked.
            // The handler is called directly, with the button as sender.
            if (button.Enabled && !"false".Equals(button.Tag?.ToString(), StringComparison.OrdinalIgnoreCase))
                click(button, EventArgs.Empty);
        }

        private string ExplorerCommand
        {
            // Both the program path and the %1 placeholder are quoted, so a path with spaces stays
            // one argument. The shell replaces %1 with the path that was clicked.
            get { return "\"" + Path.Combine(OfficeConst.RootFolder, "ExplorerAddIn.exe") + "\" \"%1\""; }
        }

        /// <summary>
        /// Adds the right-click entry to each known file type and to folders; it starts
        /// ExplorerAddIn with the path clicked.
        /// </summary>
        private void btnExplorerAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // CreateSubKey opens the Directory key, or creates it, so folders get the entry
                // too. The file-type keys were fetched by the constructor.
                var keys = new[] { RegKeydocType, RegKeydocxType, RegKeyxlsType, RegKeyxlsxType, RegKeypptType, RegKeypptxType, RegKeyppsType, RegKeyppsxType, RegKeypdfType, Registry.ClassesRoot.CreateSubKey("Directory") };
                foreach (RegistryKey key in keys)
                {
                    if (key == null)
                        continue;
                    // Writes shell\ plus the verb with the menu text as its default value, and its
                    // command subkey with the command line. Running it again overwrites both
                    // values.
                    using (RegistryKey verb = key.CreateSubKey(@"shell\" + ExplorerVerb))
                    {
                        verb.SetValue("", I18n._("FrmManager.ExplorerMenu"));
                        using (RegistryKey command = verb.CreateSubKey("command"))
                            command.SetValue("", ExplorerCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                // A throw on one key leaves the keys after it in the list unwritten.
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
            // Outside the try, so the label and buttons are refreshed even when the list stopped
            // part way.
            ShowExplorerEntryState();
        }

        private void btnExplorerRemove_Click(object sender, EventArgs e)
        {
            // Hands this form to Program before the static uninstall call runs.
            Program._frmManager = this;
            Program.UninstallAllExplorerAddins();
            ShowExplorerEntryState();
        }

        private void ShowExplorerEntryState()
        {
            try
            {
                // Only the Directory entry is checked, and it stands for the whole set. Exactly
                // one of the two buttons ends up enabled.
                bool installed = Registry.ClassesRoot.OpenSubKey(@"Directory\shell\" + ExplorerVerb) != null;
                lblExplorerState.Text = I18n._(installed ? "FrmManager.ExplorerInstalled" : "FrmManager.ExplorerNotInstalled");
                btnExplorerAdd.Enabled = !installed;
                btnExplorerRemove.Enabled = installed;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(FrmManager), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
