/*
 * Shows one Office version's Word, Excel, PowerPoint and Outlook add-in rows and lets the user
 * install or uninstall each add-in through msiexec. The constructor fills the icons and labels
 * from the version number and opens the add-in registry keys. On Load, buttons for Office programs
 * that FrmManager reports missing are disabled, and each remaining button is put in install or
 * uninstall mode depending on whether its key exists. Each button's Tag carries that mode as the
 * string "true" or "false", and the click and mouse handlers read it. A click runs msiexec,
 * re-reads the installed state in a finally block, and reports the start and end of the work
 * through the AddinInstall event.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OfficeAPI;
using OPI;

namespace AddInManager
{
    /// <summary>
    /// One instance serves one Office version: the same four buttons and labels are reused for
    /// 2010, 2013 and 2016, chosen by the number passed to the constructor.
    /// </summary>
    public class uctOffice2010 : UserControl
    {
        #region Declarations

        /// <summary>
        /// Each of these four keys stays null when its add-in key is not found. They are opened
        /// read-only and used only as a presence test in CheckForOfficeAddin.
        /// </summary>
        private Microsoft.Win32.RegistryKey _regKeyaddinword2010;                // Word Addin Registry Key
        private Microsoft.Win32.RegistryKey _regKeyaddinexcel2010;               // Excel Addin Registry Key
        private Microsoft.Win32.RegistryKey _regKeyaddinpowerpoint2010;          // PowerPoint Addin Registry Key
        private Microsoft.Win32.RegistryKey _regKeyaddinoutlook2010;             // Outlook Addin Registry Key

        /// <summary>
        /// Set once in the constructor. 2010, 2013 and 2016 are the only values the switches act
        /// on; any other value keeps the designer's 2010 texts and icons and disables no button.
        /// </summary>
        private readonly int _officeVersion;
        /// <summary>
        /// Designer component container, disposed in Dispose only when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private GroupBox gbxOffice2010;
        private PictureBox pictureBoxOutlook;
        private PictureBox pictureBoxPowerPoint;
        private PictureBox pictureBoxExcel;
        private PictureBox pictureBoxWord;
        private Label labelOutlook;
        private Label labelPowerPoint;
        private Label labelExcel;
        private Label labelWord;
        /// <summary>
        /// The buttons are public, and their Tag is the mode flag. "false" means the add-in is
        /// present and a click uninstalls it; any other value means a click installs it. Tag holds
        /// no value until CheckForOfficeAddin or a click handler assigns one.
        /// </summary>
        public Button installOutlookAddin2010;
        public Button installPowerPointAddin2010;
        public Button installExcelAddin2010;
        public Button installWordAddin2010;

        /// <summary>
        /// begin is true when an install is about to run, and installMessage then holds localized
        /// text formatted with the Office version. begin is false when the work is over, with an
        /// empty message and null EventArgs.
        /// </summary>
        public delegate void AddinInstallHandler(object sender, EventArgs e, string installMessage, bool begin);
        /// <summary>
        /// Raised with begin true on the thread that runs the click handler. Raised with begin
        /// false from the worker thread that RefreshInstall starts.
        /// </summary>
        public event AddinInstallHandler AddinInstall;
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public uctOffice2010(int versionOffice)
        {
            // The controls must exist before the steps below set their colors, images and texts.
            InitializeComponent();
            InitResources();
            // The version is stored before DefineOfficeIcons and Traduction, which both switch on
            // it. Called earlier, they would see the int default 0 and keep the designer defaults.
            _officeVersion = versionOffice;
            DefineOfficeIcons();
            Traduction();
            // The registry keys are opened here but only read on Load, when CheckForOfficeAddin
            // picks each button's mode.
            GetRegistryKeys();
            AddInManagerUtility.InitAddins2010Installer();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to initialize resources like colors
        /// </summary>
        private void InitResources()
        {
            try
            {
                // The four buttons share the color named by OfficeConst.ForeColor. An exception
                // partway through leaves the later assignments undone, and those buttons keep the
                // designer's white text.
                installWordAddin2010.ForeColor = Color.FromName(OfficeConst.ForeColor);
                installExcelAddin2010.ForeColor = Color.FromName(OfficeConst.ForeColor);
                installPowerPointAddin2010.ForeColor = Color.FromName(OfficeConst.ForeColor);
                installOutlookAddin2010.ForeColor = Color.FromName(OfficeConst.ForeColor);
                // The group box takes a ready Color value rather than a color name.
                gbxOffice2010.ForeColor = OfficeConst.GbxForeColor;
            }
            catch (Exception ex)
            {
                // Failures are logged with this control's type and otherwise ignored. Each setup
                // step has its own try, so a failure here does not stop the constructor's later
                // steps.
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to define icons for each Office version
        /// </summary>
        private void DefineOfficeIcons()
        {
            try
            {
                // 2010 uses the 2007 icon resources, while 2013 and 2016 share one set of 20x20
                // images. Any other version keeps the images set in InitializeComponent.
                switch (_officeVersion)
                {
                    case 2010:
                        pictureBoxWord.Image = Properties.Resources.ms_word_2007;
                        pictureBoxExcel.Image = Properties.Resources.ms_excel_2007;
                        pictureBoxPowerPoint.Image = Properties.Resources.ms_powerpoint_2007;
                        pictureBoxOutlook.Image = Properties.Resources.ms_outlook_2007;
                        break;
                    case 2013:
                    case 2016:
                        pictureBoxWord.Image = Properties.Resources.word_2013_20x20;
                        pictureBoxExcel.Image = Properties.Resources.excel_2013_20x20;
                        pictureBoxPowerPoint.Image = Properties.Resources.power_point_2013_20x20;
                        pictureBoxOutlook.Image = Properties.Resources.outlook_2013_20x20;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #endregion

        #region Methods

        /// <summary> 
        /// Method to traduce texts
        /// </summary>
        private void Traduction()
        {
            try
            {
                // Button captions are localized for every version. The group and label texts below
                // are fixed English strings chosen per version.
                installWordAddin2010.Text = I18n._("lblBtnInstall");
                installExcelAddin2010.Text = I18n._("lblBtnInstall");
                installPowerPointAddin2010.Text = I18n._("lblBtnInstall");
                installOutlookAddin2010.Text = I18n._("lblBtnInstall");

                // For example, 2013 sets the group box to "Microsoft Office 2013" and the Word
                // label to "Word Addin 2013". The group box field keeps its 2010 name whatever the
                // version.
                switch (_officeVersion)
                {
                    case 2010:
                        gbxOffice2010.Text = "Microsoft Office 2010";
                        labelWord.Text = "Word Addin 2010";
                        labelExcel.Text = "Excel Addin 2010";
                        labelPowerPoint.Text = "PowerPoint Addin 2010";
                        labelOutlook.Text = "Outlook Addin 2010";
                        break;
                    case 2013:
                        gbxOffice2010.Text = "Microsoft Office 2013";
                        labelWord.Text = "Word Addin 2013";
                        labelExcel.Text = "Excel Addin 2013";
                        labelPowerPoint.Text = "PowerPoint Addin 2013";
                        labelOutlook.Text = "Outlook Addin 2013";
                        break;
                    case 2016:
                        gbxOffice2010.Text = "Microsoft Office 2016";
                        labelWord.Text = "Word Addin 2016";
                        labelExcel.Text = "Excel Addin 2016";
                        labelPowerPoint.Text = "PowerPoint Addin 2016";
                        labelOutlook.Text = "Outlook Addin 2016";
                        break;
                    // An unlisted version keeps the designer's 2010 texts.
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to get registry keys
        /// </summary>
        private void GetRegistryKeys()
        {
            try
            {
                // On a 64-bit system the Wow6432Node path under RegKeyhklm is tried first. If that
                // returns null, ?? falls back to the plain path opened through the 64-bit registry
                // view, so a key found by either lookup leaves the field non-null.
                if (OPI.Utils.Is64BitSystem())
                {
                    // The key paths carry no version number, so the same four keys are checked for
                    // 2010, 2013 and 2016.
                    _regKeyaddinword2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\Word\Addins\Plug-In for Word", false) ??
                                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\Word\Addins\Plug-In for Word", false);
                    _regKeyaddinexcel2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\Excel\Addins\Plug-In for Excel", false) ??
                                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\Excel\Addins\Plug-In for Excel", false);
                    _regKeyaddinpowerpoint2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\PowerPoint\Addins\Plug-In for PowerPoint", false) ??
                                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\PowerPoint\Addins\Plug-In for PowerPoint", false);
                    _regKeyaddinoutlook2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\Outlook\Addins\Plug-In for Outlook", false) ??
                                RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64).OpenSubKey(@"SOFTWARE\Microsoft\Office\Outlook\Addins\Plug-In for Outlook", false);
                }
                else
                {
                    // On a 32-bit system only the plain path is looked up.
                    _regKeyaddinword2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\Word\Addins\Plug-In for Word", false);
                    _regKeyaddinexcel2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\Excel\Addins\Plug-In for Excel", false);
                    _regKeyaddinpowerpoint2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\PowerPoint\Addins\Plug-In for PowerPoint", false);
                    _regKeyaddinoutlook2010 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\Outlook\Addins\Plug-In for Outlook", false);
                }
            }
            catch (Exception ex)
            {
                // An exception stops the remaining lookups and leaves those fields null, which
                // CheckForOfficeAddin reads as not installed.
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Method to check if Office programs are installed
        /// </summary>
        private void CheckForOfficePrograms()
        {
            try
            {
                // Reads FrmManager's static install flags for this version and only ever disables
                // buttons. No button is re-enabled here, and versions outside the three cases keep
                // every button enabled.
                switch (_officeVersion)
                {
                    case 2010:
                        // Each of the four flags is checked on its own, so a missing Word disables
                        // only the Word button.
                        if (!FrmManager.Word2010Installed)
                            installWordAddin2010.Enabled = false;
                        if (!FrmManager.Excel2010Installed)
                            installExcelAddin2010.Enabled = false;
                        if (!FrmManager.PPoint2010Installed)
                            installPowerPointAddin2010.Enabled = false;
                        if (!FrmManager.Outlook2010Installed)
                            installOutlookAddin2010.Enabled = false;
                        break;
                    case 2013:
                        if (!FrmManager.Word2013Installed)
                            installWordAddin2010.Enabled = false;
                        if (!FrmManager.Excel2013Installed)
                            installExcelAddin2010.Enabled = false;
                        if (!FrmManager.PPoint2013Installed)
                            installPowerPointAddin2010.Enabled = false;
                        if (!FrmManager.Outlook2013Installed)
                            installOutlookAddin2010.Enabled = false;
                        break;
                    case 2016:
                        if (!FrmManager.Word2016Installed)
                            installWordAddin2010.Enabled = false;
                        if (!FrmManager.Excel2016Installed)
                            installExcelAddin2010.Enabled = false;
                        if (!FrmManager.PPoint2016Installed)
                            installPowerPointAddin2010.Enabled = false;
                        if (!FrmManager.Outlook2016Installed)
                            installOutlookAddin2010.Enabled = false;
                        break;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method to check for installed applications and set the Add-in installation button state
        /// </summary>
        private void CheckForOfficeAddin()
        {
            // Runs on Load after CheckForOfficePrograms, so Enabled already tells whether the
            // Office program exists. Each button ends in one of three states: disabled with the
            // not-available look, uninstall mode when its registry key was found, or install mode
            // otherwise.
            try
            {
                // Word 2010 Add-in
                if (!installWordAddin2010.Enabled)
                    Utilities.BackgroundImageBtnNotAvailable(installWordAddin2010);
                else if ((_regKeyaddinword2010 != null) && installWordAddin2010.Enabled)
                {
                    // Uninstall mode: the caption switches, Tag becomes "false" for the click and
                    // mouse handlers, and the installed-style image is loaded from file.
                    installWordAddin2010.Text = I18n._("lblBtnUnInstall");
                    installWordAddin2010.Tag = "false";
                    installWordAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                else
                {
                    // Install mode keeps the install caption set by Traduction; only Tag and the
                    // image change.
                    installWordAddin2010.Tag = "true";
                    installWordAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }

                // Excel 2010 Add-in
                if (!installExcelAddin2010.Enabled)
                    Utilities.BackgroundImageBtnNotAvailable(installExcelAddin2010);
                else if ((_regKeyaddinexcel2010 != null) && installExcelAddin2010.Enabled)
                {
                    // Excel, PowerPoint and Outlook repeat the Word steps with their own key and
                    // button.
                    installExcelAddin2010.Text = I18n._("lblBtnUnInstall");
                    installExcelAddin2010.Tag = "false";
                    installExcelAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installExcelAddin2010.Tag = "true";
                    installExcelAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }

                // PowerPoint 2010 Add-in
                if (!installPowerPointAddin2010.Enabled)
                    Utilities.BackgroundImageBtnNotAvailable(installPowerPointAddin2010);
                else if ((_regKeyaddinpowerpoint2010 != null) && installPowerPointAddin2010.Enabled)
                {
                    installPowerPointAddin2010.Text = I18n._("lblBtnUnInstall");
                    installPowerPointAddin2010.Tag = "false";
                    installPowerPointAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installPowerPointAddin2010.Tag = "true";
                    installPowerPointAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }

                // Outlook 2010 Add-in
                if (!installOutlookAddin2010.Enabled)
                    Utilities.BackgroundImageBtnNotAvailable(installOutlookAddin2010);
                else if ((_regKeyaddinoutlook2010 != null) && installOutlookAddin2010.Enabled)
                {
                    installOutlookAddin2010.Text = I18n._("lblBtnUnInstall");
                    installOutlookAddin2010.Tag = "false";
                    installOutlookAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installOutlookAddin2010.Tag = "true";
                    installOutlookAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #endregion

        /// <summary> 
        /// User control onload event
        /// </summary>
        private void uctOffice2010_Load(object sender, EventArgs e)
        {
            // The order matters: CheckForOfficeAddin tests Enabled, which CheckForOfficePrograms
            // sets first.
            try
            {
                // Check if Office programs are installed
                CheckForOfficePrograms();
                // Check if Office addins are installed or not
                CheckForOfficeAddin();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #region Methods

        /// <summary>
        /// Method to install Word Addin
        /// </summary>
        public void installWordAddin2010_Click(object sender, EventArgs e)
        {
            // With Tag "false" the handler runs msiexec /uninstall on the installer path and shows
            // a confirmation only when ExecuteProcess returns true. Any return from the try,
            // including the early exit when Word is running, still runs the finally block. The
            // button state is therefore re-read, and RefreshInstall fires unless InstallAll is
            // set.
            try
            {
                // Check if then Word process is running or not
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Wordprocess))
                {
                    // Nothing is installed or removed while the Office application runs. The
                    // bubble's second argument is true here and false for the uninstall
                    // confirmation.
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.CloseWordFirst"), true);
                    return;
                }

                // If the button is on «File Install» mode
                if (installWordAddin2010.Tag.ToString().ToLower() != "false")
                {
                    // If we choosed install all add-ins
                    if (FrmManager.InstallAll)
                        InstallAddinQuiet(AddInManagerUtility.Wordaddin2010Installer);
                    else
                    {
                        // In single-button mode, subscribers get begin true with the formatted
                        // message before msiexec starts; any {0} in the localized text becomes the
                        // version, such as 2016. Under InstallAll this start event and the later
                        // end event are both skipped.
                        AddinInstall(this, e, string.Format(I18n._("InstallingAddinWord"), _officeVersion), true);
                        // InstallAddinQuiet returns only once no visible VSTO installer window
                        // remains.
                        InstallAddinQuiet(AddInManagerUtility.Wordaddin2010Installer);
                    }
                }
                // If the button is on «File Uninstall» mode
                else if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Wordaddin2010Installer + "\""))
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
            }
            catch (Exception ex)
            {
                // Exceptions are logged rather than shown, and the finally block still refreshes
                // the button.
                LogFileManager.Error("", GetType(), ex);
            }
            finally
            {
                // If Word add-in installed
                if (AddInManagerUtility.IsAddin2010Installed("Plug-In for Word", "Word"))
                {
                    // The state after the attempt comes from IsAddin2010Installed, not from the
                    // registry field read at construction, so caption, Tag and image match what is
                    // installed now. Unlike CheckForOfficeAddin, both branches here also reset the
                    // caption.
                    installWordAddin2010.Text = I18n._("lblBtnUnInstall");
                    installWordAddin2010.Tag = "false";
                    installWordAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                // else Word add-in not installed
                else
                {
                    installWordAddin2010.Text = I18n._("lblBtnInstall");
                    installWordAddin2010.Tag = "true";
                    installWordAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }

                // Stop the progressbar and change back the mouse cursor
                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
        }

        /// <summary>
        /// Method to install Excel Addin
        /// </summary>
        public void installExcelAddin2010_Click(object sender, EventArgs e)
        {
            try
            {
                // Excel repeats the Word flow: process check, install or uninstall by Tag, then a
                // finally block that re-reads the state using the "Plug-In for Excel" key name.
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Excelprocess))
                {
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.CloseExcelFirst"), true);
                    return;
                }
                // If the button is on «File Install» mode
                if (installExcelAddin2010.Tag.ToString().ToLower() != "false")
                {
                    // If we choosed install all add-ins
                    if (FrmManager.InstallAll)
                        InstallAddinQuiet(AddInManagerUtility.Exceladdin2010Installer);
                    else
                    {
                        AddinInstall(this, e, string.Format(I18n._("InstallingAddinExcel"), _officeVersion), true);
                        InstallAddinQuiet(AddInManagerUtility.Exceladdin2010Installer);
                    }
                }
                // If the button is on «File Uninstall» mode
                else if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Exceladdin2010Installer + "\""))
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
            finally
            {
                // If Excel add-in installed
                if (AddInManagerUtility.IsAddin2010Installed("Plug-In for Excel", "Excel"))
                {
                    installExcelAddin2010.Text = I18n._("lblBtnUnInstall");
                    installExcelAddin2010.Tag = "false";
                    installExcelAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                // else Excel add-in not installed
                else
                {
                    installExcelAddin2010.Text = I18n._("lblBtnInstall");
                    installExcelAddin2010.Tag = "true";
                    installExcelAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }

                // Stop the progressbar and change back the mouse cursor
                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
        }

        /// <summary>
        /// Method to install PowerPoint Addin
        /// </summary>
        public void installPowerPointAddin2010_Click(object sender, EventArgs e)
        {
            try
            {
                // PowerPoint follows the same steps with its own process name, installer and key
                // name.
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Powerpointprocess))
                {
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.ClosePowerPointFirst"), true);
                    return;
                }
                // If the button is on «File Install» mode
                if (installPowerPointAddin2010.Tag.ToString().ToLower() != "false")
                {
                    // If we choosed install all add-ins
                    if (FrmManager.InstallAll)
                        InstallAddinQuiet(AddInManagerUtility.Powerpointaddin2010Installer);
                    else
                    {
                        AddinInstall(this, e, string.Format(I18n._("InstallingAddinPowerPoint"), _officeVersion), true);
                        InstallAddinQuiet(AddInManagerUtility.Powerpointaddin2010Installer);
                    }
                }
                // If the button is on «File Uninstall» mode
                else if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Powerpointaddin2010Installer + "\""))
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
            finally
            {
                // If PPoint add-in installed
                if (AddInManagerUtility.IsAddin2010Installed("Plug-In for PowerPoint", "PowerPoint"))
                {
                    installPowerPointAddin2010.Text = I18n._("lblBtnUnInstall");
                    installPowerPointAddin2010.Tag = "false";
                    installPowerPointAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                // else PPoint add-in not installed
                else
                {
                    installPowerPointAddin2010.Text = I18n._("lblBtnInstall");
                    installPowerPointAddin2010.Tag = "true";
                    installPowerPointAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }

                // Stop the progressbar and change back the mouse cursor
                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
        }

        /// <summary>
        /// Method to install Outlook Addin
        /// </summary>
        public void installOutlookAddin2010_Click(object sender, EventArgs e)
        {
            try
            {
                // Outlook follows the same steps with its own process name, installer and key
                // name.
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Outlookprocess))
                {
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.CloseOutlookFirst"), true);
                    return;
                }
                // If the button is on «File Install» mode
                if (installOutlookAddin2010.Tag.ToString().ToLower() != "false")
                {
                    // If we choosed install all add-ins
                    if (FrmManager.InstallAll)
                        InstallAddinQuiet(AddInManagerUtility.Outlookaddin2010Installer);
                    else
                    {
                        AddinInstall(this, e, string.Format(I18n._("InstallingAddinOutlook"), _officeVersion), true);
                        InstallAddinQuiet(AddInManagerUtility.Outlookaddin2010Installer);
                    }
                }
                // If the button is on «File Uninstall» mode
                else if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Outlookaddin2010Installer + "\""))
                    Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
            finally
            {
                // If Outlook add-in installed
                if (AddInManagerUtility.IsAddin2010Installed("Plug-In for Outlook", "Outlook"))
                {
                    installOutlookAddin2010.Text = I18n._("lblBtnUnInstall");
                    installOutlookAddin2010.Tag = "false";
                    installOutlookAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnInstallNormal);
                }
                // else Outlook add-in not installed
                else
                {
                    installOutlookAddin2010.Text = I18n._("lblBtnInstall");
                    installOutlookAddin2010.Tag = "true";
                    installOutlookAddin2010.BackgroundImage = Image.FromFile(OfficeConst.BtnNotInstalledNormal);
                }

                // Stop the progressbar and change back the mouse cursor
                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
        }

        /// <summary>
        /// Method to know when Add-in installation has finished
        /// </summary>
        private bool IsOfficeAddinInstallationFinished()
        {
            // "." names the local machine; every process on it is scanned.
            Process[] processes = Process.GetProcesses(".");
            foreach (Process proc in processes)
            {
                try
                {
                    // A match needs both a process name starting with "vstoinstaller", compared in
                    // lower case so that VSTOInstaller matches, and a non-empty main window title.
                    // A running installer with no window does not count.
                    if ((proc.MainWindowTitle.Length > 0) && (proc.ProcessName.ToLower().StartsWith("vstoinstaller")))
                        return false;
                }
                catch (Exception ex)
                {
                    // A process that cannot be read, for example one that exited during the scan,
                    // is logged and skipped, and the scan goes on.
                    LogFileManager.Error("", GetType(), ex);
                }
            }
            // When no process matches, including when no installer runs at all, the install counts
            // as finished.
            return true;
        }

        #endregion

        #region Buttons mouse events

        /// <summary>
        /// Method to handle MouseLeave on the button
        /// </summary>
        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            try
            {
                // The same three handlers serve all four buttons, and sender tells which one
                // fired.
                var button = (Button)sender;
                // Tag "false" (add-in present) selects the installed-style image set, and any
                // other Tag selects the not-installed set. MouseLeave restores the normal image of
                // that set.
                if (button != null)
                    button.BackgroundImage = Image.FromFile(button.Tag.ToString().ToLower() == "false" ? OfficeConst.BtnInstallNormal : OfficeConst.BtnNotInstalledNormal);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Method to handle MouseHover on the button
        /// </summary>
        private void ButtonMouseHover(object sender, EventArgs e)
        {
            try
            {
                // MouseHover fires once the pointer rests on the button, so the hover image
                // appears after that pause rather than on entry.
                var button = (Button)sender;
                if (button != null)
                    button.BackgroundImage = Image.FromFile(button.Tag.ToString().ToLower() == "false" ? OfficeConst.BtnInstallHover : OfficeConst.BtnNotInstalledHover);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Method to handle MouseDown on the button
        /// </summary>
        private void ButtonMouseDown(object sender, EventArgs e)
        {
            try
            {
                // Pressing shows the same hover image as MouseHover.
                var button = (Button)sender;
                if (button != null)
                    button.BackgroundImage = Image.FromFile(button.Tag.ToString().ToLower() == "false" ? OfficeConst.BtnInstallHover : OfficeConst.BtnNotInstalledHover);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Method used to install an Office Addin quietly and wait until the installation has finished
        /// </summary>
        /// <param name="addinInstallerName"></param>
        private void InstallAddinQuiet(string addinInstallerName)
        {
            try
            {
                // msiexec runs the package with /quiet, so no installer UI appears. Success is
                // judged afterwards by IsAddin2010Installed in the caller's finally block.
                AddInManagerUtility.ExecuteProcess("msiexec", "/package \"" + addinInstallerName + "\" /quiet");
                // Polls with no delay until IsOfficeAddinInstallationFinished reports no visible
                // VSTO installer. The caller, which is the UI thread when reached from a click, is
                // held until then.
                while (IsOfficeAddinInstallationFinished() == false) { }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called from the click handlers' finally blocks when InstallAll is off. It returns at
        /// once, and the end notification follows on a new thread.
        /// </summary>
        private void RefreshInstall()
        {
            var thread = new Thread(UpdateAfterInstall);
            thread.Start();
        }

        private void UpdateAfterInstall()
        {
            // After a 300 ms pause, AddinInstall is raised with begin false, an empty message and
            // null EventArgs. Subscribers run on this worker thread, not the UI thread.
            Thread.Sleep(300);
            AddinInstall(this, null, string.Empty, false);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on a managed dispose with a container present; the base
            // call then releases the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: one group box filling the control holds four rows, Word, Excel,
        /// PowerPoint and Outlook from top to bottom, each with an icon, a label and a button. Each
        /// button is wired to its own click handler and the three shared mouse handlers, and Load
        /// is wired to uctOffice2010_Load. The texts and images set here are the defaults kept for
        /// unlisted versions.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbxOffice2010 = new System.Windows.Forms.GroupBox();
            this.pictureBoxOutlook = new System.Windows.Forms.PictureBox();
            this.pictureBoxPowerPoint = new System.Windows.Forms.PictureBox();
            this.pictureBoxExcel = new System.Windows.Forms.PictureBox();
            this.pictureBoxWord = new System.Windows.Forms.PictureBox();
            this.installOutlookAddin2010 = new System.Windows.Forms.Button();
            this.labelOutlook = new System.Windows.Forms.Label();
            this.installPowerPointAddin2010 = new System.Windows.Forms.Button();
            this.labelPowerPoint = new System.Windows.Forms.Label();
            this.installExcelAddin2010 = new System.Windows.Forms.Button();
            this.labelExcel = new System.Windows.Forms.Label();
            this.installWordAddin2010 = new System.Windows.Forms.Button();
            this.labelWord = new System.Windows.Forms.Label();
            this.gbxOffice2010.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutlook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPowerPoint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWord)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxOffice2010
            // 
            this.gbxOffice2010.BackColor = System.Drawing.Color.White;
            this.gbxOffice2010.Controls.Add(this.pictureBoxOutlook);
            this.gbxOffice2010.Controls.Add(this.pictureBoxPowerPoint);
            this.gbxOffice2010.Controls.Add(this.pictureBoxExcel);
            this.gbxOffice2010.Controls.Add(this.pictureBoxWord);
            this.gbxOffice2010.Controls.Add(this.installOutlookAddin2010);
            this.gbxOffice2010.Controls.Add(this.labelOutlook);
            this.gbxOffice2010.Controls.Add(this.installPowerPointAddin2010);
            this.gbxOffice2010.Controls.Add(this.labelPowerPoint);
            this.gbxOffice2010.Controls.Add(this.installExcelAddin2010);
            this.gbxOffice2010.Controls.Add(this.labelExcel);
            this.gbxOffice2010.Controls.Add(this.installWordAddin2010);
            this.gbxOffice2010.Controls.Add(this.labelWord);
            this.gbxOffice2010.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxOffice2010.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.gbxOffice2010.ForeColor = System.Drawing.Color.Orange;
            this.gbxOffice2010.Location = new System.Drawing.Point(0, 0);
            this.gbxOffice2010.Margin = new System.Windows.Forms.Padding(4);
            this.gbxOffice2010.Name = "gbxOffice2010";
            this.gbxOffice2010.Padding = new System.Windows.Forms.Padding(4);
            this.gbxOffice2010.Size = new System.Drawing.Size(793, 207);
            this.gbxOffice2010.TabIndex = 13;
            this.gbxOffice2010.TabStop = false;
            this.gbxOffice2010.Text = "Microsoft Office 2010";
            // 
            // pictureBoxOutlook
            // 
            this.pictureBoxOutlook.Image = Properties.Resources.ms_outlook_2007;
            this.pictureBoxOutlook.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxOutlook.Location = new System.Drawing.Point(8, 138);
            this.pictureBoxOutlook.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxOutlook.Name = "pictureBoxOutlook";
            this.pictureBoxOutlook.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxOutlook.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxOutlook.TabIndex = 11;
            this.pictureBoxOutlook.TabStop = false;
            // 
            // pictureBoxPowerPoint
            // 
            this.pictureBoxPowerPoint.Image = Properties.Resources.ms_powerpoint_2007;
            this.pictureBoxPowerPoint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxPowerPoint.Location = new System.Drawing.Point(8, 101);
            this.pictureBoxPowerPoint.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxPowerPoint.Name = "pictureBoxPowerPoint";
            this.pictureBoxPowerPoint.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxPowerPoint.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxPowerPoint.TabIndex = 10;
            this.pictureBoxPowerPoint.TabStop = false;
            // 
            // pictureBoxExcel
            // 
            this.pictureBoxExcel.Image = Properties.Resources.ms_excel_2007;
            this.pictureBoxExcel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxExcel.Location = new System.Drawing.Point(8, 64);
            this.pictureBoxExcel.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxExcel.Name = "pictureBoxExcel";
            this.pictureBoxExcel.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxExcel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxExcel.TabIndex = 9;
            this.pictureBoxExcel.TabStop = false;
            // 
            // pictureBoxWord
            // 
            this.pictureBoxWord.Image = Properties.Resources.ms_word_2007;
            this.pictureBoxWord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBoxWord.Location = new System.Drawing.Point(8, 28);
            this.pictureBoxWord.Margin = new System.Windows.Forms.Padding(4);
            this.pictureBoxWord.Name = "pictureBoxWord";
            this.pictureBoxWord.Size = new System.Drawing.Size(20, 20);
            this.pictureBoxWord.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxWord.TabIndex = 8;
            this.pictureBoxWord.TabStop = false;
            // 
            // installOutlookAddin2010
            // 
            this.installOutlookAddin2010.BackgroundImage = Properties.Resources.btn_vista_ok_Off_130_30_white;
            this.installOutlookAddin2010.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installOutlookAddin2010.FlatAppearance.BorderSize = 0;
            this.installOutlookAddin2010.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installOutlookAddin2010.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installOutlookAddin2010.ForeColor = System.Drawing.Color.White;
            this.installOutlookAddin2010.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installOutlookAddin2010.Location = new System.Drawing.Point(473, 132);
            this.installOutlookAddin2010.Margin = new System.Windows.Forms.Padding(4);
            this.installOutlookAddin2010.Name = "installOutlookAddin2010";
            this.installOutlookAddin2010.Size = new System.Drawing.Size(173, 34);
            this.installOutlookAddin2010.TabIndex = 7;
            this.installOutlookAddin2010.Text = "   Installer";
            this.installOutlookAddin2010.UseVisualStyleBackColor = false;
            this.installOutlookAddin2010.Click += new System.EventHandler(this.installOutlookAddin2010_Click);
            this.installOutlookAddin2010.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installOutlookAddin2010.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installOutlookAddin2010.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // labelOutlook
            // 
            this.labelOutlook.AutoSize = true;
            this.labelOutlook.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelOutlook.ForeColor = System.Drawing.Color.Black;
            this.labelOutlook.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelOutlook.Location = new System.Drawing.Point(67, 142);
            this.labelOutlook.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelOutlook.Name = "labelOutlook";
            this.labelOutlook.Size = new System.Drawing.Size(151, 20);
            this.labelOutlook.TabIndex = 6;
            this.labelOutlook.Text = "Outlook Addin 2010";
            // 
            // installPowerPointAddin2010
            // 
            this.installPowerPointAddin2010.BackgroundImage = Properties.Resources.btn_vista_ok_Off_130_30_white;
            this.installPowerPointAddin2010.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installPowerPointAddin2010.FlatAppearance.BorderSize = 0;
            this.installPowerPointAddin2010.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installPowerPointAddin2010.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installPowerPointAddin2010.ForeColor = System.Drawing.Color.White;
            this.installPowerPointAddin2010.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installPowerPointAddin2010.Location = new System.Drawing.Point(473, 95);
            this.installPowerPointAddin2010.Margin = new System.Windows.Forms.Padding(4);
            this.installPowerPointAddin2010.Name = "installPowerPointAddin2010";
            this.installPowerPointAddin2010.Size = new System.Drawing.Size(173, 34);
            this.installPowerPointAddin2010.TabIndex = 5;
            this.installPowerPointAddin2010.Text = "   Installer";
            this.installPowerPointAddin2010.UseVisualStyleBackColor = false;
            this.installPowerPointAddin2010.Click += new System.EventHandler(this.installPowerPointAddin2010_Click);
            this.installPowerPointAddin2010.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installPowerPointAddin2010.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installPowerPointAddin2010.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // labelPowerPoint
            // 
            this.labelPowerPoint.AutoSize = true;
            this.labelPowerPoint.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelPowerPoint.ForeColor = System.Drawing.Color.Black;
            this.labelPowerPoint.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelPowerPoint.Location = new System.Drawing.Point(67, 105);
            this.labelPowerPoint.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelPowerPoint.Name = "labelPowerPoint";
            this.labelPowerPoint.Size = new System.Drawing.Size(176, 20);
            this.labelPowerPoint.TabIndex = 4;
            this.labelPowerPoint.Text = "PowerPoint Addin 2010";
            // 
            // installExcelAddin2010
            // 
            this.installExcelAddin2010.BackgroundImage = Properties.Resources.btn_vista_ok_Off_130_30_white;
            this.installExcelAddin2010.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installExcelAddin2010.FlatAppearance.BorderSize = 0;
            this.installExcelAddin2010.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installExcelAddin2010.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installExcelAddin2010.ForeColor = System.Drawing.Color.White;
            this.installExcelAddin2010.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installExcelAddin2010.Location = new System.Drawing.Point(473, 58);
            this.installExcelAddin2010.Margin = new System.Windows.Forms.Padding(4);
            this.installExcelAddin2010.Name = "installExcelAddin2010";
            this.installExcelAddin2010.Size = new System.Drawing.Size(173, 34);
            this.installExcelAddin2010.TabIndex = 3;
            this.installExcelAddin2010.Text = "   Installer";
            this.installExcelAddin2010.UseVisualStyleBackColor = false;
            this.installExcelAddin2010.Click += new System.EventHandler(this.installExcelAddin2010_Click);
            this.installExcelAddin2010.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installExcelAddin2010.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installExcelAddin2010.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // labelExcel
            // 
            this.labelExcel.AutoSize = true;
            this.labelExcel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelExcel.ForeColor = System.Drawing.Color.Black;
            this.labelExcel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelExcel.Location = new System.Drawing.Point(67, 68);
            this.labelExcel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(130, 20);
            this.labelExcel.TabIndex = 2;
            this.labelExcel.Text = "Excel Addin 2010";
            // 
            // installWordAddin2010
            // 
            this.installWordAddin2010.BackgroundImage = Properties.Resources.btn_vista_ok_Off_130_30_white;
            this.installWordAddin2010.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installWordAddin2010.FlatAppearance.BorderSize = 0;
            this.installWordAddin2010.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installWordAddin2010.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installWordAddin2010.ForeColor = System.Drawing.Color.White;
            this.installWordAddin2010.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installWordAddin2010.Location = new System.Drawing.Point(473, 22);
            this.installWordAddin2010.Margin = new System.Windows.Forms.Padding(4);
            this.installWordAddin2010.Name = "installWordAddin2010";
            this.installWordAddin2010.Size = new System.Drawing.Size(173, 34);
            this.installWordAddin2010.TabIndex = 1;
            this.installWordAddin2010.Text = "   Installer";
            this.installWordAddin2010.UseVisualStyleBackColor = false;
            this.installWordAddin2010.Click += new System.EventHandler(this.installWordAddin2010_Click);
            this.installWordAddin2010.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ButtonMouseDown);
            this.installWordAddin2010.MouseLeave += new System.EventHandler(this.ButtonMouseLeave);
            this.installWordAddin2010.MouseHover += new System.EventHandler(this.ButtonMouseHover);
            // 
            // labelWord
            // 
            this.labelWord.AutoSize = true;
            this.labelWord.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.labelWord.ForeColor = System.Drawing.Color.Black;
            this.labelWord.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelWord.Location = new System.Drawing.Point(67, 32);
            this.labelWord.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWord.Name = "labelWord";
            this.labelWord.Size = new System.Drawing.Size(134, 20);
            this.labelWord.TabIndex = 0;
            this.labelWord.Text = "Word Addin 2010";
            // 
            // uctOffice2010
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbxOffice2010);
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "uctOffice2010";
            this.Size = new System.Drawing.Size(793, 207);
            this.Load += new System.EventHandler(this.uctOffice2010_Load);
            this.gbxOffice2010.ResumeLayout(false);
            this.gbxOffice2010.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOutlook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPowerPoint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWord)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
