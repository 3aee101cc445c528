/*
 * Runs a panel that installs or uninstalls the Word, Excel, PowerPoint and Outlook 2003 addins by
 * starting msiexec on installer paths from AddInManagerUtility. The constructor opens the registry
 * keys first, and the Load handler then uses them to disable buttons whose application is missing
 * and to label the others. Each button's Tag string carries its state: "false" means the addin is
 * present, so the next click uninstalls, and any other value installs. Every click handler first
 * refuses to run while the target application's process is running. Afterwards it re-checks the
 * addin through AddInManagerUtility.IsAddinInstalled and resets the button's text and Tag. Balloon
 * messages go through one shared NotifyIcon, which is hidden three seconds after each click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using OfficeAPI;

namespace AddInManager
{
    /// <summary>
    /// Four parallel sets of members, one per application, each made of a machine key, a per-user
    /// addin key and a button; the handlers differ only in which set they use.
    /// </summary>
    public class uctOffice2003 : UserControl
    {
        /// <summary>
        /// Registry key for Office 2003 Word
        /// </summary>
        private RegistryKey _regKeyword2003;

        /// <summary>
        /// Registry key for Office 2003 Excel
        /// </summary>
        private RegistryKey _regKeyexcel2003;

        /// <summary>
        /// Registry key for Office 2003 PowerPoint
        /// </summary>
        private RegistryKey _regKeypowerpoint2003;

        /// <summary>
        /// Registry key for Office 2003 Outlook
        /// </summary>
        private RegistryKey _regKeyoutlook2003;

        /// <summary>
        /// Registry key for Word addin
        /// </summary>
        private RegistryKey _regKeyaddinword2003;

        /// <summary>
        /// Registry key for Excel addin
        /// </summary>
        private RegistryKey _regKeyaddinexcel2003;

        /// <summary>
        /// Registry key for PowerPoint addin
        /// </summary>
        private RegistryKey _regKeyaddinpowerpoint2003;

        /// <summary>
        /// Registry key for Outlook addin
        /// </summary>
        private RegistryKey _regKeyaddinoutlook2003;

        /// <summary>
        /// Holds no components, since InitializeComponent never assigns it; Dispose still checks
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox gbxOffice2003;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// The four buttons are public, so code outside this class can read or change their Text
        /// and Tag, and with them the install/uninstall choice the next click makes.
        /// </summary>
        public System.Windows.Forms.Button installOutlookAddin2003;
        public System.Windows.Forms.Button installPowerPointAddin2003;
        public System.Windows.Forms.Button installExcelAddin2003;
        public System.Windows.Forms.Button installWordAddin2003;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox5;
        /// <summary>
        /// Created together with the control but given no Icon; ShowInfoBull assigns one the first
        /// time it runs, and the shell needs it before it will show the balloon.
        /// </summary>
        private NotifyIcon _notifyIcon1 = new NotifyIcon();

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public uctOffice2003()
        {
            // InitializeComponent must come first, because Traduction writes to buttons it
            // creates; run in the other order, Traduction would hit null buttons and only log the
            // error.
            InitializeComponent();
            Traduction();
            // The registry fields must be filled here, before the Load event, because the Load
            // handler's checks read them.
            GetRegistryKeys();
        }
        #endregion Constructor

        #region Events

        #region Add in Office 2003

        /// <summary>
        /// Event to install Word addin
        /// Traited in the InitializeComponent()
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">e object</param>
        public void installWordAddin2003_Click(object sender, EventArgs e)
        {
            try
            {
                // Installing or uninstalling while Word is open is refused; only an error balloon
                // is shown and no msiexec process starts.
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Wordprocess))
                {
                    ShowInfoBull(OPI.I18n._("AddinManager.msg.CloseWordFirst"), true);
                }
                else
                {
                    // Execute MSI to install or uninstall
                    if (installWordAddin2003.Tag.ToString().ToLower() != "false")
                    {
                        // The quotes keep an installer path that contains spaces as one argument;
                        // the return value is ignored, so a successful install shows no balloon.
                        AddInManagerUtility.ExecuteProcess("msiexec", "/package \"" + AddInManagerUtility.Wordaddin2003Installer + "\"");
                    }
                    else
                    {
                        // The success balloon appears only when ExecuteProcess returns true.
                        if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Wordaddin2003Installer + "\""))
                        {
                            ShowInfoBull(OPI.I18n._("AddinManager.msg.AddinUnInstalled"), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged with an empty message, and the finally block still runs.
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
            finally
            {
                // The label is recomputed after every click, including a refused one, from
                // IsAddinInstalled rather than from the registry fields. Example: Tag "false",
                // Word closed, uninstall returns true, IsAddinInstalled then false, so the Text
                // becomes lblBtnInstall and the Tag "true".
                if (AddInManagerUtility.IsAddinInstalled("WordAddIn2003", "Word"))
                {
                    installWordAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installWordAddin2003.Tag = "false";
                }
                else
                {
                    installWordAddin2003.Text = OPI.I18n._("lblBtnInstall");
                    installWordAddin2003.Tag = "true";
                }

                if (_notifyIcon1 != null)
                {
                    // The 3000 ms pause runs on the thread that handles the click, so it happens
                    // even when no balloon was shown; the icon is hidden afterwards so it doesn't
                    // stay in the tray.
                    System.Threading.Thread.Sleep(3000);
                    _notifyIcon1.Visible = false;
                }
            }
        }

        /// <summary>
        ///  Event to install Excel addin(AddinName).
        ///  Traited in the InitializeComponent()
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">e object</param>
        public void installExcelAddin2003_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the Word handler, using the Excel process name and the Excel 2003
                // installer path.
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Excelprocess))
                {
                    ShowInfoBull(OPI.I18n._("AddinManager.msg.CloseExcelFirst"), true);
                }
                else
                {
                    // Execute MSI to install or uninstall
                    if (installExcelAddin2003.Tag.ToString().ToLower() != "false")
                    {
                        AddInManagerUtility.ExecuteProcess("msiexec", "/package \"" + AddInManagerUtility.Exceladdin2003Installer + "\"");
                    }
                    else
                    {
                        if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Exceladdin2003Installer + "\""))
                        {
                            ShowInfoBull(OPI.I18n._("AddinManager.msg.AddinUnInstalled"), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
            finally
            {
                // Checks the addin name "ExcelAddIn2003" under "Excel" to set the label and Tag
                // for the next click.
                if (AddInManagerUtility.IsAddinInstalled("ExcelAddIn2003", "Excel"))
                {
                    installExcelAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installExcelAddin2003.Tag = "false";
                }
                else
                {
                    installExcelAddin2003.Text = OPI.I18n._("lblBtnInstall");
                    installExcelAddin2003.Tag = "true";
                }

                if (_notifyIcon1 != null)
                {
                    System.Threading.Thread.Sleep(3000);
                    _notifyIcon1.Visible = false;
                }
            }

        }

        /// <summary>
        ///  Event to install PowerPoint addin(AddinName).
        ///  Traited in the InitializeComponent()
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">e object</param>
        public void installPowerPointAddin2003_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the Word handler, using the PowerPoint process name and installer
                // path.
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Powerpointprocess))
                {
                    ShowInfoBull(OPI.I18n._("AddinManager.msg.ClosePowerPointFirst"), true);
                }
                else
                {
                    // Execute MSI to install or uninstall
                    if (installPowerPointAddin2003.Tag.ToString().ToLower() != "false")
                    {
                        AddInManagerUtility.ExecuteProcess("msiexec", "/package \"" + AddInManagerUtility.Powerpointaddin2003Installer + "\"");
                    }
                    else
                    {
                        if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Powerpointaddin2003Installer + "\""))
                        {
                            ShowInfoBull(OPI.I18n._("AddinManager.msg.AddinUnInstalled"), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
            finally
            {
                // Reads back the PowerPoint addin state the same way, so the Tag matches the
                // installed state after the msiexec call.
                if (AddInManagerUtility.IsAddinInstalled("PowerPointAddIn2003", "PowerPoint"))
                {
                    installPowerPointAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installPowerPointAddin2003.Tag = "false";
                }
                else
                {
                    installPowerPointAddin2003.Text = OPI.I18n._("lblBtnInstall");
                    installPowerPointAddin2003.Tag = "true";
                }

                if (_notifyIcon1 != null)
                {
                    System.Threading.Thread.Sleep(3000);
                    _notifyIcon1.Visible = false;
                }
            }
        }

        /// <summary>
        ///  Event to install Outlook addin(AddinName).
        ///  Traited in the InitializeComponent()
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">e object</param>
        public void installOutlookAddin2003_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the Word handler, using the Outlook process name and installer
                // path.
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Outlookprocess))
                {
                    ShowInfoBull(OPI.I18n._("AddinManager.msg.CloseOutlookFirst"), true);
                }
                else
                {
                    // Execute MSI to install or uninstall
                    if (installOutlookAddin2003.Tag.ToString().ToLower() != "false")
                    {
                        AddInManagerUtility.ExecuteProcess("msiexec", "/package \"" + AddInManagerUtility.Outlookaddin2003Installer + "\"");
                    }
                    else
                    {
                        if (AddInManagerUtility.ExecuteProcess("msiexec", "/uninstall \"" + AddInManagerUtility.Outlookaddin2003Installer + "\""))
                        {
                            ShowInfoBull(OPI.I18n._("AddinManager.msg.AddinUnInstalled"), false);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
            finally
            {
                // Checks "OutlookAddIn2003" under "Outlook"; the result decides whether the next
                // click installs or uninstalls.
                if (AddInManagerUtility.IsAddinInstalled("OutlookAddIn2003", "Outlook"))
                {
                    installOutlookAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installOutlookAddin2003.Tag = "false";
                }
                else
                {
                    installOutlookAddin2003.Text = OPI.I18n._("lblBtnInstall");
                    installOutlookAddin2003.Tag = "true";
                }

                if (_notifyIcon1 != null)
                {
                    System.Threading.Thread.Sleep(3000);
                    _notifyIcon1.Visible = false;
                }
            }
        }

        /// <summary>
        /// Event to check if Office 2003 is installed. Disable buttons if not.
        /// Manage existing addins
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">e object</param>
        void uctOffice2003_Load(object sender, EventArgs e)
        {
            // The order matters: CheckForOfficePrograms sets Enabled, and CheckForOfficeAddin
            // tests Enabled before it labels a button as uninstall.
            try 
            {
                CheckForOfficePrograms();
                CheckForOfficeAddin();
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
        }
        #endregion

        #endregion Events

        #region Functions

        #region Utilities

        /// <summary>
        /// Method to check Office installation. 
        /// If Office 2003 not installed then buttons Install and UnInstall must be disabled.
        /// </summary>
        private void CheckForOfficePrograms()
        {
            try
            {
                // A null machine key, meaning the InstallRoot key was missing or GetRegistryKeys
                // stopped early, disables the button; nothing here enables a button again.
                if (this._regKeyword2003 == null)
                {
                    installWordAddin2003.Enabled = false;
                }
                if (this._regKeyexcel2003 == null)
                {
                    installExcelAddin2003.Enabled = false;
                }
                if (this._regKeypowerpoint2003 == null)
                {
                    installPowerPointAddin2003.Enabled = false;
                }
                if (this._regKeyoutlook2003 == null)
                {
                    installOutlookAddin2003.Enabled = false;
                }
            }
            catch (Exception e)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), e);
            }
        }

        /// <summary>
        /// Method to open the Registry keys.
        /// </summary>
        private void GetRegistryKeys()
        {
            try
            {
                // 11.0 is the Office 2003 version key. The machine keys are only tested for
                // presence, so they are opened read-only, as a user without admin rights can. If
                // one OpenSubKey throws, the remaining assignments are skipped, those fields stay
                // null, and their buttons end up disabled.
                this._regKeyword2003 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\11.0\Word\InstallRoot");
                // The per-user addin keys have no version number in their paths; they are opened
                // writable, and CheckForOfficeAddin treats a non-null key as an installed addin.
                this._regKeyaddinword2003 = AddInManagerUtility.RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Office\Word\Addins\WordAddIn2003", true);

                this._regKeyexcel2003 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\11.0\Excel\InstallRoot");
                this._regKeyaddinexcel2003 = AddInManagerUtility.RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Office\Excel\Addins\ExcelAddIn2003", true);

                this._regKeypowerpoint2003 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\11.0\PowerPoint\InstallRoot");
                this._regKeyaddinpowerpoint2003 = AddInManagerUtility.RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Office\PowerPoint\Addins\PowerPointAddIn2003", true);

                this._regKeyoutlook2003 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\11.0\Outlook\InstallRoot");
                this._regKeyaddinoutlook2003 = AddInManagerUtility.RegKeyhkcu.OpenSubKey(@"SOFTWARE\Microsoft\Office\Outlook\Addins\OutlookAddin2003", true);
            }
            catch (Exception e)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), e);
            }
        }

        /// <summary>
        /// Method to set the button texts and states depending on the addin keys
        /// present in the registry.
        /// </summary>
        private void CheckForOfficeAddin()
        {
            try
            {
                // The addin key counts only when the button is still enabled. Example: Word 2003
                // absent but the WordAddIn2003 key present gives Tag "true" on a disabled button.
                if (this._regKeyaddinword2003 != null && installWordAddin2003.Enabled)
                {
                    installWordAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installWordAddin2003.Tag = "false";
                }
                else
                {
                    // In the else branch only the Tag is set; the Text keeps the lblBtnInstall
                    // value written by Traduction.
                    installWordAddin2003.Tag = "true";
                }

                if (this._regKeyaddinexcel2003 != null && installExcelAddin2003.Enabled)
                {
                    installExcelAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installExcelAddin2003.Tag = "false";
                }
                else
                {
                    installExcelAddin2003.Tag = "true";
                }

                if (this._regKeyaddinpowerpoint2003 != null && installPowerPointAddin2003.Enabled)
                {
                    installPowerPointAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installPowerPointAddin2003.Tag = "false";
                }
                else
                {
                    installPowerPointAddin2003.Tag = "true";
                }

                if (this._regKeyaddinoutlook2003 != null && installOutlookAddin2003.Enabled)
                {
                    installOutlookAddin2003.Text = OPI.I18n._("lblBtnUnInstall");
                    installOutlookAddin2003.Tag = "false";
                }
                else
                {
                    installOutlookAddin2003.Tag = "true";
                }
            }
            catch (Exception e)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), e);
            }
        }

        /// <summary>
        /// Method to put certain labels in the good language.
        /// </summary>
        private void Traduction()
        {
            try
            {
                // Replaces the designer text "   Installer" with the localized install label on
                // all four buttons; CheckForOfficeAddin may later change some of them to the
                // uninstall label.
                this.installWordAddin2003.Text = OPI.I18n._("lblBtnInstall");
                this.installExcelAddin2003.Text = OPI.I18n._("lblBtnInstall");
                this.installPowerPointAddin2003.Text = OPI.I18n._("lblBtnInstall");
                this.installOutlookAddin2003.Text = OPI.I18n._("lblBtnInstall");
            }
            catch (Exception e)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), e);
            }
        }
        #endregion Utilities

        #region Notify events
        /// <summary>
        /// Method to show balloon tip.
        /// </summary>
        /// <param name="message">Message to display</param>
        /// <param name="isError">is it an error tooltip icon or not</param>
        private void ShowInfoBull(string message, bool isError)
        {
            try
            {
                // The field initializer makes this null only if something assigns null later; in
                // that case a new icon is created so the balloon can still show.
                if (this._notifyIcon1 == null)
                {
                    _notifyIcon1 = new NotifyIcon();
                }
                // Hiding and then showing again makes the icon visible before ShowBalloonTip,
                // whatever state the last click left it in.
                // Without an icon the shell shows neither the tray icon nor its balloon.
                if (_notifyIcon1.Icon == null)
                    _notifyIcon1.Icon = new Icon(OfficeConst.LogoIcon);
                _notifyIcon1.Visible = false;
                _notifyIcon1.Visible = true;
                // Shows the balloon for 800 ms under a fixed title, with an Error icon when
                // isError is true and an Info icon otherwise.
                _notifyIcon1.ShowBalloonTip(800, "Doc Office Manager", message, !isError ? ToolTipIcon.Info : ToolTipIcon.Error);
            }
            catch (Exception e)
            {
                // Failures are logged under the OfficeAPI.Utilities type rather than under this
                // control's type.
                OPI.LogFileManager.Error(String.Empty, typeof(OfficeAPI.Utilities), e);
            }
        }

        private void buttonMouseLeave(object sender, EventArgs e)
        {
            try
            {
                // Shared MouseLeave handler for all four buttons; a sender that isn't a Button
                // throws here and is logged, and a null sender casts to null and is skipped.
                Button btn = (Button)sender;
                if (btn != null)
                {
                    // Restores the normal background image that InitializeComponent sets on the
                    // Word button.
                    btn.BackgroundImage = AddInManager.Properties.Resources.btn_vista_ok_Off_130_30_white;
                }
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
        }

        /// <summary>
        /// Shared MouseHover handler; it swaps in the hover image that the MouseDown handlers also
        /// use.
        /// </summary>
        private void buttonMouseHover(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                if (btn != null)
                {
                    btn.BackgroundImage = AddInManager.Properties.Resources.btn_vista_ok_hover_130_30_white;
                }
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
        }

        /// <summary>
        /// Pressing a button shows the hover image; only MouseLeave puts the normal image back.
        /// </summary>
        private void installWordAddin2003_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                installWordAddin2003.BackgroundImage = AddInManager.Properties.Resources.btn_vista_ok_hover_130_30_white;
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
        }

        /// <summary>
        /// Same as the Word MouseDown handler, for the Excel button.
        /// </summary>
        private void installExcelAddin2003_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                installExcelAddin2003.BackgroundImage = AddInManager.Properties.Resources.btn_vista_ok_hover_130_30_white;
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
        }

        /// <summary>
        /// Same as the Word MouseDown handler, for the PowerPoint button.
        /// </summary>
        private void installPowerPointAddin2003_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                installPowerPointAddin2003.BackgroundImage = AddInManager.Properties.Resources.btn_vista_ok_hover_130_30_white;
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
        }

        /// <summary>
        /// Same as the Word MouseDown handler, for the Outlook button.
        /// </summary>
        private void installOutlookAddin2003_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                installOutlookAddin2003.BackgroundImage = AddInManager.Properties.Resources.btn_vista_ok_hover_130_30_white;
            }
            catch (Exception ex)
            {
                OPI.LogFileManager.Error(String.Empty, this.GetType(), ex);
            }
        }

        #endregion Notify events
        #endregion Functions

        #region Dispose
        /// <summary>
        /// Disposes the designer container, which holds no components in InitializeComponent
        /// here, the notify icon and the registry keys opened by GetRegistryKeys.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Disposing the icon removes it from the tray; resources are released only on the
                // disposing path.
                _notifyIcon1?.Dispose();
                // Closes all eight keys; keys that never opened are null and skipped, and the
                // fields still point at the closed keys afterwards.
                foreach (RegistryKey key in new[] { _regKeyword2003, _regKeyexcel2003, _regKeypowerpoint2003, _regKeyoutlook2003, _regKeyaddinword2003, _regKeyaddinexcel2003, _regKeyaddinpowerpoint2003, _regKeyaddinoutlook2003 })
                    key?.Close();
            }
            // The base class disposes the child controls, including the buttons and the group box.
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uctOffice2003));
            this.gbxOffice2003 = new System.Windows.Forms.GroupBox();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.installOutlookAddin2003 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.installPowerPointAddin2003 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.installExcelAddin2003 = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.installWordAddin2003 = new System.Windows.Forms.Button();
            this.label20 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.gbxOffice2003.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbxOffice2003
            // 
            this.gbxOffice2003.Controls.Add(this.pictureBox8);
            this.gbxOffice2003.Controls.Add(this.pictureBox7);
            this.gbxOffice2003.Controls.Add(this.pictureBox6);
            this.gbxOffice2003.Controls.Add(this.pictureBox5);
            this.gbxOffice2003.Controls.Add(this.installOutlookAddin2003);
            this.gbxOffice2003.Controls.Add(this.label17);
            this.gbxOffice2003.Controls.Add(this.installPowerPointAddin2003);
            this.gbxOffice2003.Controls.Add(this.label18);
            this.gbxOffice2003.Controls.Add(this.installExcelAddin2003);
            this.gbxOffice2003.Controls.Add(this.label19);
            this.gbxOffice2003.Controls.Add(this.installWordAddin2003);
            this.gbxOffice2003.Controls.Add(this.label20);
            this.gbxOffice2003.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbxOffice2003.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.gbxOffice2003.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.gbxOffice2003.ForeColor = System.Drawing.Color.Orange;
            this.gbxOffice2003.Location = new System.Drawing.Point(0, 0);
            this.gbxOffice2003.Name = "gbxOffice2003";
            this.gbxOffice2003.Size = new System.Drawing.Size(595, 168);
            this.gbxOffice2003.TabIndex = 14;
            this.gbxOffice2003.TabStop = false;
            this.gbxOffice2003.Text = "Microsoft Office 2003";
            // 
            // pictureBox8
            // 
            this.pictureBox8.Image = global::AddInManager.Properties.Resources.ms_outlook_2003;
            this.pictureBox8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox8.Location = new System.Drawing.Point(6, 112);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(20, 20);
            this.pictureBox8.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox8.TabIndex = 15;
            this.pictureBox8.TabStop = false;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Image = global::AddInManager.Properties.Resources.ms_powerpoint_2003;
            this.pictureBox7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox7.Location = new System.Drawing.Point(6, 82);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(20, 20);
            this.pictureBox7.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox7.TabIndex = 14;
            this.pictureBox7.TabStop = false;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Image = global::AddInManager.Properties.Resources.ms_excel_2003;
            this.pictureBox6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox6.Location = new System.Drawing.Point(6, 52);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(20, 20);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox6.TabIndex = 13;
            this.pictureBox6.TabStop = false;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Image = global::AddInManager.Properties.Resources.ms_word_2003;
            this.pictureBox5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox5.Location = new System.Drawing.Point(6, 22);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(20, 20);
            this.pictureBox5.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox5.TabIndex = 12;
            this.pictureBox5.TabStop = false;
            // 
            // installOutlookAddin2003
            // 
            this.installOutlookAddin2003.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("installOutlookAddin2003.BackgroundImage")));
            this.installOutlookAddin2003.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installOutlookAddin2003.FlatAppearance.BorderSize = 0;
            this.installOutlookAddin2003.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installOutlookAddin2003.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installOutlookAddin2003.ForeColor = System.Drawing.Color.White;
            this.installOutlookAddin2003.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installOutlookAddin2003.Location = new System.Drawing.Point(355, 108);
            this.installOutlookAddin2003.Name = "installOutlookAddin2003";
            this.installOutlookAddin2003.Size = new System.Drawing.Size(130, 30);
            this.installOutlookAddin2003.TabIndex = 7;
            this.installOutlookAddin2003.Text = "   Installer";
            this.installOutlookAddin2003.UseVisualStyleBackColor = false;
            this.installOutlookAddin2003.MouseLeave += new System.EventHandler(this.buttonMouseLeave);
            this.installOutlookAddin2003.Click += new System.EventHandler(this.installOutlookAddin2003_Click);
            this.installOutlookAddin2003.MouseDown += new System.Windows.Forms.MouseEventHandler(this.installOutlookAddin2003_MouseDown);
            this.installOutlookAddin2003.MouseHover += new System.EventHandler(this.buttonMouseHover);
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label17.ForeColor = System.Drawing.Color.Black;
            this.label17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label17.Location = new System.Drawing.Point(50, 115);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(118, 15);
            this.label17.TabIndex = 6;
            this.label17.Text = "Outlook Addin 2003";
            // 
            // installPowerPointAddin2003
            // 
            this.installPowerPointAddin2003.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("installPowerPointAddin2003.BackgroundImage")));
            this.installPowerPointAddin2003.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installPowerPointAddin2003.FlatAppearance.BorderSize = 0;
            this.installPowerPointAddin2003.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installPowerPointAddin2003.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installPowerPointAddin2003.ForeColor = System.Drawing.Color.White;
            this.installPowerPointAddin2003.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installPowerPointAddin2003.Location = new System.Drawing.Point(355, 78);
            this.installPowerPointAddin2003.Name = "installPowerPointAddin2003";
            this.installPowerPointAddin2003.Size = new System.Drawing.Size(130, 30);
            this.installPowerPointAddin2003.TabIndex = 5;
            this.installPowerPointAddin2003.Text = "   Installer";
            this.installPowerPointAddin2003.UseVisualStyleBackColor = false;
            this.installPowerPointAddin2003.MouseLeave += new System.EventHandler(this.buttonMouseLeave);
            this.installPowerPointAddin2003.Click += new System.EventHandler(this.installPowerPointAddin2003_Click);
            this.installPowerPointAddin2003.MouseDown += new System.Windows.Forms.MouseEventHandler(this.installPowerPointAddin2003_MouseDown);
            this.installPowerPointAddin2003.MouseHover += new System.EventHandler(this.buttonMouseHover);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label18.ForeColor = System.Drawing.Color.Black;
            this.label18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label18.Location = new System.Drawing.Point(50, 85);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(138, 15);
            this.label18.TabIndex = 4;
            this.label18.Text = "PowerPoint Addin 2003";
            // 
            // installExcelAddin2003
            // 
            this.installExcelAddin2003.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("installExcelAddin2003.BackgroundImage")));
            this.installExcelAddin2003.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installExcelAddin2003.FlatAppearance.BorderSize = 0;
            this.installExcelAddin2003.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installExcelAddin2003.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installExcelAddin2003.ForeColor = System.Drawing.Color.White;
            this.installExcelAddin2003.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installExcelAddin2003.Location = new System.Drawing.Point(355, 48);
            this.installExcelAddin2003.Name = "installExcelAddin2003";
            this.installExcelAddin2003.Size = new System.Drawing.Size(130, 30);
            this.installExcelAddin2003.TabIndex = 3;
            this.installExcelAddin2003.Text = "   Installer";
            this.installExcelAddin2003.UseVisualStyleBackColor = false;
            this.installExcelAddin2003.MouseLeave += new System.EventHandler(this.buttonMouseLeave);
            this.installExcelAddin2003.Click += new System.EventHandler(this.installExcelAddin2003_Click);
            this.installExcelAddin2003.MouseDown += new System.Windows.Forms.MouseEventHandler(this.installExcelAddin2003_MouseDown);
            this.installExcelAddin2003.MouseHover += new System.EventHandler(this.buttonMouseHover);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label19.ForeColor = System.Drawing.Color.Black;
            this.label19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label19.Location = new System.Drawing.Point(50, 55);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(102, 15);
            this.label19.TabIndex = 2;
            this.label19.Text = "Excel Addin 2003";
            // 
            // installWordAddin2003
            // 
            this.installWordAddin2003.BackgroundImage = global::AddInManager.Properties.Resources.btn_vista_ok_Off_130_30_white;
            this.installWordAddin2003.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.installWordAddin2003.FlatAppearance.BorderSize = 0;
            this.installWordAddin2003.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.installWordAddin2003.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.installWordAddin2003.ForeColor = System.Drawing.Color.White;
            this.installWordAddin2003.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.installWordAddin2003.Location = new System.Drawing.Point(355, 18);
            this.installWordAddin2003.Name = "installWordAddin2003";
            this.installWordAddin2003.Size = new System.Drawing.Size(130, 30);
            this.installWordAddin2003.TabIndex = 1;
            this.installWordAddin2003.Text = "   Installer";
            this.installWordAddin2003.UseVisualStyleBackColor = false;
            this.installWordAddin2003.MouseLeave += new System.EventHandler(this.buttonMouseLeave);
            this.installWordAddin2003.Click += new System.EventHandler(this.installWordAddin2003_Click);
            this.installWordAddin2003.MouseDown += new System.Windows.Forms.MouseEventHandler(this.installWordAddin2003_MouseDown);
            this.installWordAddin2003.MouseHover += new System.EventHandler(this.buttonMouseHover);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label20.ForeColor = System.Drawing.Color.Black;
            this.label20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label20.Location = new System.Drawing.Point(50, 25);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(104, 15);
            this.label20.TabIndex = 0;
            this.label20.Text = "Word Addin 2003";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 86F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pictureBox1.Image = global::AddInManager.Properties.Resources.ms_word_2003;
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 14);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.Location = new System.Drawing.Point(31, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Word Addin 2003";
            // 
            // uctOffice2003
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.gbxOffice2003);
            this.Name = "uctOffice2003";
            this.Size = new System.Drawing.Size(595, 168);
            this.Load += new System.EventHandler(this.uctOffice2003_Load);
            this.gbxOffice2003.ResumeLayout(false);
            this.gbxOffice2003.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
