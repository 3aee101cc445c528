/*
 * Shows four install/uninstall buttons for the Word, Excel, PowerPoint and Outlook 2007 add-ins
 * and keeps each button's text, Tag and background image in step with whether its add-in is
 * installed. Construction builds the controls, applies colours and the install label, reads the
 * registry once to see which add-ins are already registered, and prepares four idle polling
 * timers. On Load, buttons whose Office program the FrmManager flags report as absent are
 * disabled, and the rest are labelled from the registry results. A button's Tag is the shared
 * state: "false" means the add-in is present and a click uninstalls it, while any other value
 * means a click installs it, and the mouse handlers pick images from the same value. A click runs
 * msiexec, starts that product's timer to poll every two seconds until the add-in is detected,
 * re-reads the installed state in finally, and, unless FrmManager.InstallAll is set, raises
 * AddinInstall again from a background thread to signal the end.
 */
using Microsoft.Win32;
using OPI;
using System;
using System.Timers;
using System.Windows.Forms;

namespace AddInManager
{
    //---------------------------------------------------------------------------
    public partial class uctOffice2007 : UserControl
    {
        #region Champs privés

        /// <summary>
        /// Registry keys opened read-only by GetRegistryKeys. CheckForOfficeAddin only tests them
        /// for null to choose each button's first state, so a non-null key means the add-in's
        /// registration entry was found when the control was built. They are never re-read; after a
        /// click the state comes from AddInManagerUtility.IsAddin2007Installed instead.
        /// </summary>
        private Microsoft.Win32.RegistryKey _regKeyaddinword2007;
        private Microsoft.Win32.RegistryKey _regKeyaddinexcel2007;
        private Microsoft.Win32.RegistryKey _regKeyaddinpowerpoint2007;
        private Microsoft.Win32.RegistryKey _regKeyaddinoutlook2007;
        
        /// <summary>
        /// One polling timer per product. Each is started by its install click and re-arms itself
        /// in its Elapsed handler until the add-in shows up as installed. System.Timers.Timer
        /// raises Elapsed on a thread-pool thread, which is why the handlers send button updates
        /// through Invoke.
        /// </summary>
        private System.Timers.Timer wordTimer2007;
        private System.Timers.Timer excelTimer2007;
        private System.Timers.Timer powerpointTimer2007;
        private System.Timers.Timer outlookTimer2007;

        #endregion

        /// <summary>
        /// The order matters: InitializeComponent must run first because every later step touches
        /// the designer controls, and Traduction sets the install label that CheckForOfficeAddin
        /// may later replace with the uninstall label during Load.
        /// </summary>
        public uctOffice2007()
        {
            InitializeComponent();

            InitResources();

            Traduction();

            // The registry is read once, before Load, so the keys are ready when
            // CheckForOfficeAddin tests them.
            GetRegistryKeys();

            wordTimer2007 = new System.Timers.Timer();
            // The interval is in milliseconds, so each check runs 2 seconds after the last. A new
            // timer is already stopped, and the explicit Stop leaves it idle until a click starts
            // it.
            wordTimer2007.Interval = 2000;
            wordTimer2007.Stop();
            wordTimer2007.Elapsed += wordTimer2007_Elapsed;

            excelTimer2007 = new System.Timers.Timer();
            excelTimer2007.Interval = 2000;
            excelTimer2007.Stop();
            excelTimer2007.Elapsed += excelTimer2007_Elapsed;

            powerpointTimer2007 = new System.Timers.Timer();
            powerpointTimer2007.Interval = 2000;
            powerpointTimer2007.Stop();
            powerpointTimer2007.Elapsed += powerpointTimer2007_Elapsed;

            outlookTimer2007 = new System.Timers.Timer();
            outlookTimer2007.Interval = 2000;
            outlookTimer2007.Stop();
            outlookTimer2007.Elapsed += outlookTimer2007_Elapsed;
        }

        /// <summary>
        /// Takes the button text colour from a colour-name string and the group box colour from a
        /// Color value in OfficeAPI.OfficeConst, overriding the designer's white and orange. If
        /// something throws, the assignments made before the failure stay and the rest keep their
        /// designer colours.
        /// </summary>
        private void InitResources()
        {
            try
            {
                // Color.FromName looks the string up among known colour names; a name it does not
                // know gives a colour whose ARGB value is zero.
                this.installWordAddin2007.ForeColor = System.Drawing.Color.FromName(OfficeAPI.OfficeConst.ForeColor);
                this.installExcelAddin2007.ForeColor = System.Drawing.Color.FromName(OfficeAPI.OfficeConst.ForeColor);
                this.installPowerPointAddin2007.ForeColor = System.Drawing.Color.FromName(OfficeAPI.OfficeConst.ForeColor);
                this.installOutlookAddin2007.ForeColor = System.Drawing.Color.FromName(OfficeAPI.OfficeConst.ForeColor);
                this.gbxOffice2007.ForeColor = OfficeAPI.OfficeConst.GbxForeColor;

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Polling step for Outlook, run off the UI thread 2 seconds after an install click. The
        /// timer is stopped first so no further tick fires while the check runs. If the add-in is
        /// now found, the button switches to the uninstall label with Tag "false" and polling ends;
        /// otherwise the timer is restarted for another 2-second wait.
        /// </summary>
        private void outlookTimer2007_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                outlookTimer2007.Stop();
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for Outlook", "Outlook"))
                {
                    // Elapsed normally arrives off the UI thread, so the label and Tag are set
                    // through Invoke on the control's thread. The direct branch handles a call
                    // that is already on that thread.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new DelegeteRefreshButtonText(RefreshButtonText), this.installOutlookAddin2007, I18n._("lblBtnUnInstall"), "false");
                    }
                    else
                    {
                        this.installOutlookAddin2007.Text = I18n._("lblBtnUnInstall");
                        this.installOutlookAddin2007.Tag = "false";
                    }
                }
                else
                {
                    // Re-arming here keeps polling going. Only detection stops it, so an install
                    // that never registers is rechecked every 2 seconds for as long as the control
                    // lives.
                    outlookTimer2007.Start();
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged. Stop has already run, so an exception from the installed
                // check leaves this timer stopped and ends polling for Outlook.
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Excel version of the polling step, checking "Plug-In for Excel" under Excel. The timer
        /// path changes the text and Tag but not the background image. The image follows the new
        /// Tag the next time a mouse handler or click handler runs.
        /// </summary>
        private void excelTimer2007_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                excelTimer2007.Stop();
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for Excel", "Excel"))
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new DelegeteRefreshButtonText(RefreshButtonText), this.installExcelAddin2007, I18n._("lblBtnUnInstall"), "false");
                    }
                    else
                    {
                        this.installExcelAddin2007.Text = I18n._("lblBtnUnInstall");
                        this.installExcelAddin2007.Tag = "false";
                    }
                }
                else
                {
                    excelTimer2007.Start();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Word version of the polling step, checking "Plug-In for Word" under Word with the same
        /// stop, check and restart cycle.
        /// </summary>
        private void wordTimer2007_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                wordTimer2007.Stop();
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for Word", "Word"))
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new DelegeteRefreshButtonText(RefreshButtonText), this.installWordAddin2007, I18n._("lblBtnUnInstall"), "false");
                    }
                    else
                    {
                        this.installWordAddin2007.Text = I18n._("lblBtnUnInstall");
                        this.installWordAddin2007.Tag = "false";
                    }
                }
                else
                {
                    wordTimer2007.Start();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// PowerPoint version of the polling step, checking "Plug-In for PowerPoint" under
        /// PowerPoint.
        /// </summary>
        private void powerpointTimer2007_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                powerpointTimer2007.Stop();
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for PowerPoint", "PowerPoint"))
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new DelegeteRefreshButtonText(RefreshButtonText), this.installPowerPointAddin2007, I18n._("lblBtnUnInstall"), "false");
                    }
                    else
                    {
                        this.installPowerPointAddin2007.Text = I18n._("lblBtnUnInstall");
                        this.installPowerPointAddin2007.Tag = "false";
                    }
                }
                else
                {
                    powerpointTimer2007.Start();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Its signature matches RefreshButtonText, so the timer handlers can pass the button, text
        /// and tag as Invoke arguments.
        /// </summary>
        private delegate void DelegeteRefreshButtonText(Button btn, string text, string tag);
        /// <summary>
        /// Runs on the UI thread through Invoke from the timer handlers and applies a button's
        /// label and installed-state Tag together.
        /// </summary>
        private void RefreshButtonText(Button btn, string text, string tag)
        {
            try
            {
                btn.Text = text;
                btn.Tag = tag;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Opens each add-in's registration key read-only from the base key
        /// AddInManagerUtility.RegKeyhklm. Each path is the Office 12.0 User Settings Create branch
        /// for that plug-in with the application's Addins path appended, so the two literals join
        /// into one subkey path. OpenSubKey returns null when the key is absent, and
        /// CheckForOfficeAddin reads that as not installed.
        /// </summary>
        private void GetRegistryKeys()
        {
            try
            {
                // On a 64-bit system the Wow6432Node path is tried first and the plain path
                // second. The ?? operator keeps the first key that exists, so when both exist the
                // Wow6432Node one is used, and when neither exists the field stays null.
                if (Utils.Is64BitSystem())
                {
                    _regKeyaddinword2007 = (AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\12.0\User Settings\Plug-In for Word\Create" + @"\SOFTWARE\Microsoft\Office\Word\Addins\Plug-In for Word", false) ??
                                          AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for Word\Create" + @"\SOFTWARE\Microsoft\Office\Word\Addins\Plug-In for Word", false));

                    _regKeyaddinexcel2007 = (AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\12.0\User Settings\Plug-In for Excel\Create" + @"\SOFTWARE\Microsoft\Office\Excel\Addins\Plug-In for Excel", false) ??
                                            AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for Excel\Create" + @"\SOFTWARE\Microsoft\Office\Excel\Addins\Plug-In for Excel", false));

                    _regKeyaddinpowerpoint2007 = (AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\12.0\User Settings\Plug-In for PowerPoint\Create" + @"\SOFTWARE\Microsoft\Office\PowerPoint\Addins\Plug-In for PowerPoint", false) ??
                                                  AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for PowerPoint\Create" + @"\SOFTWARE\Microsoft\Office\PowerPoint\Addins\Plug-In for PowerPoint", false));

                    _regKeyaddinoutlook2007 = (AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Wow6432Node\Microsoft\Office\12.0\User Settings\Plug-In for Outlook\Create" + @"\SOFTWARE\Microsoft\Office\Outlook\Addins\Plug-In for Outlook", false) ??
                                               AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for Outlook\Create" + @"\SOFTWARE\Microsoft\Office\Outlook\Addins\Plug-In for Outlook", false));
                }
                else
                {
                    // A 32-bit Windows has no Wow6432Node branch, so only the plain path is
                    // opened.
                    _regKeyaddinword2007 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for Word\Create" + @"\SOFTWARE\Microsoft\Office\Word\Addins\Plug-In for Word", false);
                    _regKeyaddinexcel2007 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for Excel\Create" + @"\SOFTWARE\Microsoft\Office\Excel\Addins\Plug-In for Excel", false);
                    _regKeyaddinpowerpoint2007 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for PowerPoint\Create" + @"\SOFTWARE\Microsoft\Office\PowerPoint\Addins\Plug-In for PowerPoint", false);
                    _regKeyaddinoutlook2007 = AddInManagerUtility.RegKeyhklm.OpenSubKey(@"SOFTWARE\Microsoft\Office\12.0\User Settings\Plug-In for Outlook\Create" + @"\SOFTWARE\Microsoft\Office\Outlook\Addins\Plug-In for Outlook", false);
                }
            }
            catch (Exception ex)
            {
                // A failure here leaves every key not yet assigned as null, so those add-ins start
                // out labelled as not installed.
                LogFileManager.Error("", this.GetType(), ex);
            }
            
        }

        //---------------------------------------------------------------------------
        private void uctOffice2007_Load(object sender, EventArgs e)
        {
            // Order matters: CheckForOfficePrograms disables buttons for missing applications, and
            // CheckForOfficeAddin reads that Enabled state to choose between the unavailable look
            // and the installed or not-installed look.
            try
            {
                // Verification de la presence des logiciels
                CheckForOfficePrograms();

                // Verification des modules complementaires Microsoft®
                CheckForOfficeAddin();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        //---------------------------------------------------------------------------
        private void CheckForOfficePrograms()
        {
            // A button is disabled when its FrmManager flag reports that Office 2007 application
            // as absent. Nothing here enables a button, so the others keep the designer's enabled
            // state.
            try
            {
                // Microsoft Word 2007
                if (!FrmManager.Word2007Installed)
                {
                    installWordAddin2007.Enabled = false;
                }

                // Microsoft Excel 2007
                if (!FrmManager.Excel2007Installed)
                {
                    installExcelAddin2007.Enabled = false;
                }

                // Microsoft PowerPoint 2007
                if (!FrmManager.PPoint2007Installed)
                {
                    installPowerPointAddin2007.Enabled = false;
                }

                // Microsoft Outlook 2007
                if (!FrmManager.Outlook2007Installed)
                {
                    installOutlookAddin2007.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        //---------------------------------------------------------------------------
        private void CheckForOfficeAddin()
        {
            // Each product goes through three cases in order. Disabled buttons get the
            // not-available image from OfficeAPI.Utilities, keep the install label and get no Tag.
            // Enabled buttons whose registry key was found get the uninstall label, Tag "false"
            // and the installed image. All others get Tag "true" and the not-installed image. For
            // example, Word present with its key found ends as uninstall with "false", while an
            // absent Excel ends disabled with the not-available image.
            try
            {
                // MS-Word 2007 add-in
                if (!installWordAddin2007.Enabled)
                {
                    OfficeAPI.Utilities.BackgroundImageBtnNotAvailable(installWordAddin2007);
                }
                else if ((_regKeyaddinword2007 != null) && installWordAddin2007.Enabled)
                {
                    // Tag "false" is the installed marker that the click and mouse handlers read;
                    // it means the next click uninstalls.
                    installWordAddin2007.Text = I18n._("lblBtnUnInstall");
                    installWordAddin2007.Tag = "false";
                    installWordAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    // Text is not set here because Traduction has already given every button the
                    // install label.
                    installWordAddin2007.Tag = "true";
                    installWordAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

                // MS-Excel 2007 add-in
                if (!installExcelAddin2007.Enabled)
                {
                    OfficeAPI.Utilities.BackgroundImageBtnNotAvailable(installExcelAddin2007);
                }
                else if ((_regKeyaddinexcel2007 != null) && installExcelAddin2007.Enabled)
                {
                    installExcelAddin2007.Text = I18n._("lblBtnUnInstall");
                    installExcelAddin2007.Tag = "false";
                    installExcelAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installExcelAddin2007.Tag = "true";
                    installExcelAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

                // MS-PowerPoint 2007 add-in
                if (!installPowerPointAddin2007.Enabled)
                {
                    OfficeAPI.Utilities.BackgroundImageBtnNotAvailable(installPowerPointAddin2007);
                }
                else if ((_regKeyaddinpowerpoint2007 != null) && installPowerPointAddin2007.Enabled)
                {
                    installPowerPointAddin2007.Text = I18n._("lblBtnUnInstall");
                    installPowerPointAddin2007.Tag = "false";
                    installPowerPointAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installPowerPointAddin2007.Tag = "true";
                    installPowerPointAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

                //MS-Outlook 2007 add-in
                if (!installOutlookAddin2007.Enabled)
                {
                    OfficeAPI.Utilities.BackgroundImageBtnNotAvailable(installOutlookAddin2007);
                }
                else if ((_regKeyaddinoutlook2007 != null) && installOutlookAddin2007.Enabled)
                {
                    installOutlookAddin2007.Text = I18n._("lblBtnUnInstall");
                    installOutlookAddin2007.Tag = "false";
                    installOutlookAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installOutlookAddin2007.Tag = "true";
                    installOutlookAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        //---------------------------------------------------------------------------
        private void Traduction()
        {
            // Gives every button the localized install label through I18n. Buttons found to be
            // installed are relabelled later, in CheckForOfficeAddin or by the timers.
            try
            {
                this.installWordAddin2007.Text = I18n._("lblBtnInstall");
                this.installExcelAddin2007.Text = I18n._("lblBtnInstall");
                this.installPowerPointAddin2007.Text = I18n._("lblBtnInstall");
                this.installOutlookAddin2007.Text = I18n._("lblBtnInstall");

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        //---------------------------------------------------------------------------

        public delegate void AddinInstallHandler(object sender, EventArgs e, string installMessage, bool begin);

        /// <summary>
        /// Raised at the start of an install outside install-all mode, with begin true and a
        /// localized progress message, before msiexec runs. It is raised again with begin false, an
        /// empty message and null EventArgs, from a worker thread, after every click when
        /// InstallAll is off. That includes uninstalls and clicks refused because the application
        /// is running. Subscribers must marshal their own UI work and must not rely on e being set.
        /// </summary>
        public event AddinInstallHandler AddinInstall;

        //---------------------------------------------------------------------------
        public void installWordAddin2007_Click(object sender, EventArgs e)
        {
            // Public, so it can be called directly as well as from the Click event. A running Word
            // process blocks the action with a message. The return still passes through finally,
            // so the button is re-synced and, outside install-all mode, the end notification still
            // fires.
            try
            {
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Wordprocess))
                {
                    OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.CloseWordFirst"), true);
                    return;
                }

                // Any Tag other than "false", compared case-insensitively, marks the add-in as not
                // installed, so this click installs it; "true" is the usual value.
                if (installWordAddin2007.Tag.ToString().ToLower() != "false")
                {
                        // The polling timer starts before msiexec so the button can switch to the
                        // uninstall label once the add-in is detected. The Enabled test avoids
                        // restarting a timer that is already polling.
                        if (!wordTimer2007.Enabled) { wordTimer2007.Start(); }

                        // In install-all mode the package is run quietly and no begin event is
                        // raised for this add-in. Otherwise AddinInstall announces the start
                        // first, with "2007" passed as the format argument of the localized
                        // message.
                        if (FrmManager.InstallAll)
                        {
                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Wordaddin2007Installer + "\"" + " /quiet");
                        }
                        else
                        {
                            AddinInstall(this, e, string.Format(I18n._("InstallingAddinWord"), "2007"), true);

                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Wordaddin2007Installer + "\"" + " /quiet");
                        }
                }
                else
                {
                    // The uninstall uses the same package path with /uninstall and no /quiet
                    // switch. The confirmation bubble appears only when ExecuteProcess returns
                    // true.
                    if (AddInManagerUtility.ExecuteProcess("msiexec", @"/uninstall " + "\"" + AddInManagerUtility.Wordaddin2007Installer + "\""))
                        OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
            finally
            {
                // Whatever happened above, the button is rebuilt from a fresh IsAddin2007Installed
                // check rather than from its Tag. An install that did not register therefore
                // leaves the install label with Tag "true", and a completed uninstall does the
                // same.
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for Word", "Word"))
                {
                    installWordAddin2007.Text = I18n._("lblBtnUnInstall");
                    installWordAddin2007.Tag = "false";
                    installWordAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installWordAddin2007.Text = I18n._("lblBtnInstall");
                    installWordAddin2007.Tag = "true";
                    installWordAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

                // RefreshInstall is skipped in install-all mode, so that mode gets no end
                // notification for each add-in.
                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
            
        }

        //---------------------------------------------------------------------------
        public void installExcelAddin2007_Click(object sender, EventArgs e)
        {
            // Excel version of the click flow, using the Excel process name, the Excel 2007
            // installer path and the "Plug-In for Excel" check. The same rules hold for the early
            // return, the timer start and the state rebuilt in finally.
            try
            {
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Excelprocess))
                {
                    OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.CloseExcelFirst"), true);
                    return;
                }

                if (installExcelAddin2007.Tag.ToString().ToLower() != "false")
                {
                        if (!excelTimer2007.Enabled) { excelTimer2007.Start(); }

                        if (FrmManager.InstallAll)
                        {
                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Exceladdin2007Installer + "\"" + " /quiet");
                        }
                        else
                        {
                            AddinInstall(this, e, string.Format(I18n._("InstallingAddinExcel"), "2007"), true);

                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Exceladdin2007Installer + "\"" + " /quiet");
                        }
                }
                else
                {
                    if (AddInManagerUtility.ExecuteProcess("msiexec", @"/uninstall " + "\"" + AddInManagerUtility.Exceladdin2007Installer + "\""))
                        OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
            finally
            {
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for Excel", "Excel"))
                {
                    installExcelAddin2007.Text = I18n._("lblBtnUnInstall");
                    installExcelAddin2007.Tag = "false";
                    installExcelAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installExcelAddin2007.Text = I18n._("lblBtnInstall");
                    installExcelAddin2007.Tag = "true";
                    installExcelAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
        }

        //---------------------------------------------------------------------------
        public void installPowerPointAddin2007_Click(object sender, EventArgs e)
        {
            // PowerPoint version of the click flow, keyed on the PowerPoint process, the
            // PowerPoint 2007 installer and the "Plug-In for PowerPoint" check.
            try
            {
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Powerpointprocess))
                {
                    OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.ClosePowerPointFirst"), true);
                    return;
                }

                if (installPowerPointAddin2007.Tag.ToString().ToLower() != "false")
                {
                        if (!powerpointTimer2007.Enabled) { powerpointTimer2007.Start(); }

                        if (FrmManager.InstallAll)
                        {
                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Powerpointaddin2007Installer + "\"" + " /quiet");
                        }
                        else
                        {
                            AddinInstall(this, e, string.Format(I18n._("InstallingAddinPowerPoint"), "2007"), true);

                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Powerpointaddin2007Installer + "\"" + " /quiet");
                        }             
                }
                else
                {
                    if (AddInManagerUtility.ExecuteProcess("msiexec", @"/uninstall " + "\"" + AddInManagerUtility.Powerpointaddin2007Installer + "\""))
                        OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
            finally
            {
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for PowerPoint", "PowerPoint"))
                {
                    installPowerPointAddin2007.Text = I18n._("lblBtnUnInstall");
                    installPowerPointAddin2007.Tag = "false";
                    installPowerPointAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installPowerPointAddin2007.Text = I18n._("lblBtnInstall");
                    installPowerPointAddin2007.Tag = "true";
                    installPowerPointAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
        }

        //---------------------------------------------------------------------------
        public void installOutlookAddin2007_Click(object sender, EventArgs e)
        {
            // Outlook version of the click flow. A running Outlook process blocks both install and
            // uninstall, and the Outlook 2007 installer path is used for each msiexec call.
            try
            {
                if (AddInManagerUtility.IsProcessRunning(AddInManagerUtility.Outlookprocess))
                {
                    OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.CloseOutlookFirst"), true);
                    return;
                }

                if (installOutlookAddin2007.Tag.ToString().ToLower() != "false")
                {
                        if (!outlookTimer2007.Enabled) { outlookTimer2007.Start(); }

                        if (FrmManager.InstallAll)
                        {
                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Outlookaddin2007Installer + "\"" + " /quiet");
                        }
                        else
                        {
                            AddinInstall(this, e, string.Format(I18n._("InstallingAddinOutlook"), "2007"), true);

                            AddInManagerUtility.ExecuteProcess("msiexec",
                                @"/package " + "\"" + AddInManagerUtility.Outlookaddin2007Installer + "\"" + " /quiet");
                        }
                }
                else
                {
                    if (AddInManagerUtility.ExecuteProcess("msiexec", @"/uninstall " + "\"" + AddInManagerUtility.Outlookaddin2007Installer + "\""))
                        OfficeAPI.Utilities.ShowInfoBull(I18n._("AddinManager.msg.AddinUnInstalled"), false);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
            finally
            {
                if (AddInManagerUtility.IsAddin2007Installed("Plug-In for Outlook", "Outlook"))
                {
                    installOutlookAddin2007.Text = I18n._("lblBtnUnInstall");
                    installOutlookAddin2007.Tag = "false";
                    installOutlookAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnInstallNormal);
                }
                else
                {
                    installOutlookAddin2007.Text = I18n._("lblBtnInstall");
                    installOutlookAddin2007.Tag = "true";
                    installOutlookAddin2007.BackgroundImage = System.Drawing.Image.FromFile(OfficeAPI.OfficeConst.BtnNotInstalledNormal);
                }

                if (!FrmManager.InstallAll)
                    RefreshInstall();
            }
        }

        /// <summary>
        /// Restores the resting image when the pointer leaves: the installed image when Tag is
        /// "false", the not-installed image otherwise. Because it reads Tag, it also updates the
        /// image after a timer handler has changed the Tag without touching the image.
        /// </summary>
        private void ButtonMouseLeave(object sender, EventArgs e)
        {
            try
            {
                // The cast throws for a sender that is not a Button, and the catch logs it; the
                // null test only covers a null sender.
                Button btn = (Button)sender;
                if (btn != null)
                    btn.BackgroundImage = System.Drawing.Image.FromFile(btn.Tag.ToString().ToLower() == "false" ? OfficeAPI.OfficeConst.BtnInstallNormal : OfficeAPI.OfficeConst.BtnNotInstalledNormal);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Shows the hover image of the same Tag-based pair, the installed hover image for "false"
        /// and the not-installed hover image otherwise.
        /// </summary>
        private void ButtonMouseHover(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                if (btn != null)
                    btn.BackgroundImage = System.Drawing.Image.FromFile(btn.Tag.ToString().ToLower() == "false" ? OfficeAPI.OfficeConst.BtnInstallHover : OfficeAPI.OfficeConst.BtnNotInstalledHover);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Wired to MouseDown through a MouseEventHandler; the EventArgs parameter accepts
        /// MouseEventArgs by delegate contravariance. It picks the same hover images as
        /// ButtonMouseHover, so a press looks the same as a hover.
        /// </summary>
        private void ButtonMouseDown(object sender, EventArgs e)
        {
            try
            {
                Button btn = (Button)sender;
                if (btn != null)
                    btn.BackgroundImage = System.Drawing.Image.FromFile(btn.Tag.ToString().ToLower() == "false" ? OfficeAPI.OfficeConst.BtnInstallHover : OfficeAPI.OfficeConst.BtnNotInstalledHover);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        //---------------------------------------------------------------------------
        private void RefreshInstall()
        {
            // Runs UpdateAfterInstall on a new thread so the click handler does not wait through
            // the delay. As a result, the end notification is always raised off the UI thread.
            System.Threading.Thread t = new System.Threading.Thread(UpdateAfterInstall);
            t.Start();
        }

        //---------------------------------------------------------------------------
        private void UpdateAfterInstall()
        {
            // The 300 ms pause gives the click handler, which calls RefreshInstall as its last
            // step, time to return before subscribers hear that the action has ended.
            System.Threading.Thread.Sleep(300);
            this.AddinInstall(this, null, string.Empty, false);
        }

        //---------------------------------------------------------------------------

    }
    //===========================================================================
}
