/*
 * Edits and saves the SyviRio DMS connection settings (server address, port, HTTPS, user and
 * password, proxy and the cache option) as an XML file in the user config folder. On load, the
 * control keeps a copy of the file on disk and fills its fields from it. On save, it copies the
 * fields into _oObpSetting, gets an API key and checks the connection over REST, checks the plugin
 * licence and the portal version, then writes the file. The password, key and proxy password are
 * encrypted before writing. If the saved settings differ from the copy taken at load, the cached
 * portal data is deleted, and the parent form closes only when the whole path succeeds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using OfficeAPI;
using OPI;
using System.IO;

namespace PortalConfiguration
{
    public partial class uctDMS : UserControl
    {
        #region variables

        /// <summary>
        /// Working settings object: CheckSyviRioPortalSetting fills it from the controls,
        /// SaveObpSetting writes it, and LoadObpSetting replaces it with the file's content.
        /// </summary>
        SyviRioPortalSetting _oObpSetting;
        /// <summary>
        /// Copy of the file taken in uctDMS_Load. SavePortalConfiguration compares it with the
        /// reloaded settings to decide whether the cache must be removed.
        /// </summary>
        SyviRioPortalSetting _oldObpSettingConfig;
        readonly string _configUserDirectoryName;

        #endregion

        /// <summary>
        /// OPISettings is loaded before any OPISettings.get call that looks up the settings file
        /// name. Traduction runs before InitResources so the cache checkbox already has its
        /// translated text, and so its final width, when the info icon is placed. Any exception is
        /// only logged.
        /// </summary>
        public uctDMS()
        {
             try
            { 
            InitializeComponent();
            OPISettings.loadConfigByFileName(OfficeConst.ConfigFile);
            _oObpSetting = new SyviRioPortalSetting();
            _configUserDirectoryName = OfficeConst.CONFIG_USER_FOLDER;
            Traduction();
            InitResources();
            InitComboboxProxyMode();
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        private void InitComboboxProxyMode()
        {
            try
            {
                // Manual must stay at index 0 and Automatic at index 1, because
                // CheckSyviRioPortalSetting and LoadObpSetting map AutomaticProxy to SelectedIndex
                // 1.
                comboBoxProxyMode.Items.Add(I18n._("TypeProxy.ManualProxy"));
                comboBoxProxyMode.Items.Add(I18n._("TypeProxy.AutomaticProxy"));
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        private void InitResources()
        {
            try
            {
                cmdValider.BackColor = labelDMS.ForeColor = labelParamsUseDmsData.ForeColor = OfficeConst.PrincipalColor;
                // The cache checkbox is AutoSize, so its Width follows the translated text; the
                // icon is moved to sit just after its right edge, keeping its vertical position.
                pictureBoxInfo.Location = new System.Drawing.Point(checkBoxUseCacheData.Location.X + checkBoxUseCacheData.Width, pictureBoxInfo.Location.Y);

            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        private void uctDMS_Load(object sender, EventArgs e)
         {
             try
            {
            // The snapshot is read straight from disk, before LoadObpSetting copies the file into
            // the controls; if the file is missing it is a new default SyviRioPortalSetting.
            _oldObpSettingConfig = GetSyviRioPortalSetting;
            LoadObpSetting();
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
         }
        #region "Traduction"
        private void Traduction()
        {
            try
            {
                labelDMS.Text = I18n._("frmSyviRioPortalSetting.gbx");
                lblDBIp.Text = I18n._("frmSyviRioPortalSetting.lblIp");
                lblDBUser.Text = I18n._("frmSyviRioPortalSetting.lblUser");
                lblDBPassword.Text = I18n._("frmSyviRioPortalSetting.lblPasswd");
                cmdValider.Text = I18n._("frmSyviRioPortalSetting.BtnValidate");
                checkBoxUseProxy.Text = I18n._("frmSyviRioPortalSetting.checkBoxUseProxy");
                labelConfigProxy.Text = I18n._("Configuration");
                labelProxyAddress.Text = I18n._("frmSyviRioPortalSetting.lblIp");
                labelProxyLogin.Text = I18n._("frmSyviRioPortalSetting.Login");
                labelProxyPassword.Text = I18n._("frmSyviRioPortalSetting.lblPasswd");
                checkBoxProxyAuthen.Text = I18n._("frmSyviRioPortalSetting.checkBoxProxyAuthentification");
                labelParamsUseDmsData.Text = I18n._("frmSyviRioPortalSetting.labelParamsUseDmsData");
                checkBoxUseCacheData.Text = I18n._("frmSyviRioPortalSetting.checkBoxUseCacheData");
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }
        #endregion
        #region "Events"
        /// <summary>
        /// LoadConfiguration stays true only when validation, the DOM plugin check and the version
        /// check all pass and SavePortalConfiguration does not throw; the finally block then closes
        /// the hosting form. Every other path leaves the form open.
        /// </summary>
        private void cmdValider_Click(object sender, EventArgs e)
        {
            Boolean LoadConfiguration = true;
            
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                if (CheckSyviRioPortalSetting())
                {
                    if (SyviRioApi.CheckAVailablePlugin("DOM", _oObpSetting))
                    {
                        // Each part of the version takes two digits of _version: 6090200 is the
                        // "6.9.2" shown in the message.
                        if (SyviRioApi._version >= 6090200)
                        {
                            SavePortalConfiguration();
                        }
                        else
                        {
                            // With a portal that is too old, the settings are reset to defaults
                            // and written to disk before the version message is shown.
                            InitPortalConfig();
                            MessageBox.Show(string.Format(I18n._("DocOfficeManager.Prerequisites.PortalVersion"), "6.9.2"), I18n._("Information"), MessageBoxButtons.OK);
                            LoadConfiguration = false;
                        }
                    }
                    else
                    {
                        // Without the DOM plugin licence, the settings are likewise reset to
                        // defaults and saved before the licence message is shown.
                        InitPortalConfig();
                        MessageBox.Show(I18n._("labelMessage1.Text") + "\n" + I18n._("labelMessage2.Text"), I18n._("DocOfficeManager.msg.MissingLicence"), MessageBoxButtons.OK);
                        LoadConfiguration = false;
                    }
                }
                else
                {

                    // When the check fails, the settings are still written, but with the key and
                    // password blanked, and the proxy password encrypted.
                    _oObpSetting.DbApiKey = string.Empty;
                    _oObpSetting.DbPwd = string.Empty;
                    SaveObpSetting();
                    LoadConfiguration = false;

                }

            }
            catch (Exception ex)
            {
                // SavePortalConfiguration rethrows after logging, so a failed save lands here with
                // the generic connection error message.
                LoadConfiguration = false;
                LogFileManager.Error("Connexion au portal a échoué", this.GetType(), ex);
                MessageBox.Show(I18n._("ExplorerAddin.msg.ErrorWebserviceConnexion"),I18n._("Information"),MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
                if (LoadConfiguration)
                    CloseConfigurationForm();
            }

           

        }
       
        /// <summary>
        /// Overwrites the settings file with a new SyviRioPortalSetting whose only set value is the
        /// default HTTP port, then reloads the controls from it. Errors, including the one
        /// SaveObpSetting rethrows, are logged here and not passed on.
        /// </summary>
        private void InitPortalConfig()
        {
             try
            {
            _oObpSetting = new SyviRioPortalSetting();
            _oObpSetting.Port = int.Parse(OfficeConst.HttpDefaultPort);
            SaveObpSetting();
            LoadObpSetting();
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }

        }
        /// <summary>
        /// SaveObpSetting encrypts the secret fields of _oObpSetting in place. LoadObpSetting then
        /// replaces _oObpSetting with the object read back from the file, so the comparison below
        /// uses the file's content.
        /// </summary>
        private void SavePortalConfiguration()
        {
            try
            {
                SaveObpSetting();
                
                LoadObpSetting();
                Utilities.ShowInfoBull(I18n._("ManagerAddin.msg.OkWebserviceconnexion"), false);
                // Equality is whatever SyviRioPortalSetting.Equals defines. The warning and the
                // cache deletion happen only when it reports a difference, and then the snapshot
                // moves to the new settings so a second save does not repeat them.
                if (!_oldObpSettingConfig.Equals(_oObpSetting))
                {
                    MessageBox.Show(I18n._("uctDMS.msg.CloseMicrosoftOfficeClassForms"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    _oldObpSettingConfig = _oObpSetting;
                    RemoveCache();
                }

            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
                // A save that failed reaches cmdValider_Click, which keeps the form open.
                throw;
            }
        }

        private void RemoveCache()
        {
            // Deletes the whole folder at OfficeConst.PortalDataFolder.
            Utilities.DeleteDirectory(OfficeConst.PortalDataFolder);
        }

        private void CloseConfigurationForm()
        {
            // FindForm returns null when the control is not hosted on a form; nothing is closed
            // then.
            Form pForm = this.FindForm();
            if (pForm != null)
                pForm.Close();
        }

        /// <summary>
        /// Copies every control value into _oObpSetting, then asks SyviRioApi for an API key and
        /// checks the settings over REST. It returns true only when a key comes back and the REST
        /// check passes. On failure it shows the message the REST check returned, or a generic
        /// connection error when that message is empty.
        /// </summary>
        private Boolean CheckSyviRioPortalSetting()
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

                _oObpSetting.DbAdress = txtDBIp.Text;
                _oObpSetting.DbUser = txtDBUser.Text;
                _oObpSetting.DbPwd = txtDBPwd.Text;
                // int.Parse throws on an empty or non-numeric port; the catch below then shows the
                // connection error and returns false.
                _oObpSetting.Port = int.Parse(txtPort.Text);
                _oObpSetting.IsHttps = checkboxHTTPS.Checked;

                _oObpSetting.UseProxy = checkBoxUseProxy.Checked;
                // A zero timeout is replaced by the default set here; nonzero values already in
                // _oObpSetting are kept.
                if (_oObpSetting.TimeOutAuthentification == 0)
                {
                    _oObpSetting.TimeOutAuthentification = 5000;
                }

                if (_oObpSetting.TimeOutAllRequest == 0)
                {
                    _oObpSetting.TimeOutAllRequest = 100000;
                }

                // Keep-alive has no control on this form; the value is read from the settings file
                // on disk, so whatever the file holds is carried over.
                _oObpSetting.HttpWebRequestKeepAlive = GetHttpWebRequestKeepAlive;

                if (_oObpSetting.UseProxy)
                {
                    // Relies on Automatic being item 1. A SelectedIndex of -1 counts as manual.
                    _oObpSetting.AutomaticProxy = comboBoxProxyMode.SelectedIndex == 1;

                    if (_oObpSetting.AutomaticProxy)
                    {
                        // Automatic mode blanks every manual proxy field, so values typed earlier
                        // are not saved.
                        _oObpSetting.ProxyAddress = string.Empty;
                        _oObpSetting.ProxyPort = 0;
                        _oObpSetting.ProxyAuthentification = false;
                        _oObpSetting.ProxyLogin = string.Empty;
                        _oObpSetting.ProxyPassword = string.Empty;
                    }
                    else
                    {
                        _oObpSetting.ProxyAddress = textBoxProxyAddress.Text;
                        // A manual proxy with an empty or non-numeric port throws here and the
                        // check fails through the catch.
                        _oObpSetting.ProxyPort = int.Parse(textBoxProxyPort.Text);
                        _oObpSetting.ProxyAuthentification = checkBoxProxyAuthen.Checked;

                        if (_oObpSetting.ProxyAuthentification)
                        {
                            _oObpSetting.ProxyLogin = textBoxProxyLogin.Text;
                            _oObpSetting.ProxyPassword = textBoxProxyPassword.Text;
                        }
                        else
                        {
                            _oObpSetting.ProxyLogin = string.Empty;
                            _oObpSetting.ProxyPassword = string.Empty;
                        }
                    }
                }
                else
                {
                    // Without a proxy, all proxy fields are reset so the file never holds stale
                    // proxy data.
                    _oObpSetting.AutomaticProxy = false;
                    _oObpSetting.ProxyAddress = string.Empty;
                    _oObpSetting.ProxyPort = 0;
                    _oObpSetting.ProxyAuthentification = false;
                    _oObpSetting.ProxyLogin = string.Empty;
                    _oObpSetting.ProxyPassword = string.Empty;
                }
                _oObpSetting.UseDMSDataCache = checkBoxUseCacheData.Checked;
                //initialisation ApiKey
                _oObpSetting.DbApiKey = string.Empty;
                // The plain password is still in DbPwd when GetApiKey is called. It is cleared
                // only once a key comes back, so with a valid key the file stores the key and no
                // password.
                _oObpSetting.DbApiKey = SyviRioApi.GetApiKey(_oObpSetting);
                    string msg = string.Empty;
                    bool bIsValidDb = false;
                // A null key leaves bIsValidDb false, so the REST check is skipped and the error
                // message is shown.
                if (_oObpSetting.DbApiKey != null)
                {
                    _oObpSetting.DbPwd = string.Empty;
                   
                    bIsValidDb = SyviRioApi.CheckSyviRioPortalSettingREST(_oObpSetting, ref msg);
                }

                // msg is filled through the ref parameter of the REST check; it stays empty when
                // no key was returned.
                if (!bIsValidDb)
                {
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    
                    MessageBox.Show(!string.IsNullOrEmpty(msg) ? msg : I18n._("ExplorerAddin.msg.ErrorWebserviceConnexion"),I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    
                    return true;
                }

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
                MessageBox.Show(I18n._("ExplorerAddin.msg.ErrorWebserviceConnexion"),I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Encrypts each non-empty secret field in place, so after this call _oObpSetting holds
        /// encrypted values. Empty fields are written as they are. The path is the plain
        /// concatenation of the folder and the file name, with no separator added. Errors are
        /// logged and rethrown to the caller.
        /// </summary>
        private void SaveObpSetting()
        {
           try
            {
            string filepath = _configUserDirectoryName + OPISettings.get("DMSV4_SETTING_FILE");

           
            if (!string.IsNullOrEmpty(_oObpSetting.DbPwd))
                _oObpSetting.DbPwd = EncryptionDecryption.EncryptString(_oObpSetting.DbPwd);

            if(!string.IsNullOrEmpty(_oObpSetting.DbApiKey))
                _oObpSetting.DbApiKey   = EncryptionDecryption.EncryptString(_oObpSetting.DbApiKey);
            
            if (!string.IsNullOrEmpty(_oObpSetting.ProxyPassword))                
                _oObpSetting.ProxyPassword = EncryptionDecryption.EncryptString(_oObpSetting.ProxyPassword);

            // Creates the user config folder on first save so the XML serializer can write the
            // file.
            if (!Directory.Exists(_configUserDirectoryName))
                Directory.CreateDirectory(_configUserDirectoryName);

                ObjectXMLSerializer<SyviRioPortalSetting>.Save(_oObpSetting, filepath);
               
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the settings file, if it exists, into _oObpSetting and copies it into the
        /// controls. If the file is missing, _oObpSetting keeps its current object. Errors are
        /// logged and not rethrown, so the controls may be only partly filled.
        /// </summary>
        private void LoadObpSetting()
        {
             try
            {
            if (!Directory.Exists(_configUserDirectoryName))
                Directory.CreateDirectory(_configUserDirectoryName);

            if (File.Exists(_configUserDirectoryName + OPISettings.get("DMSV4_SETTING_FILE")))
            {
                _oObpSetting = ObjectXMLSerializer<SyviRioPortalSetting>.Load(_configUserDirectoryName + OPISettings.get("DMSV4_SETTING_FILE"));
                
            }
            // Password and user are cleared first, so nothing from earlier input stays on screen
            // if _oObpSetting is null.
            txtDBPwd.Text = string.Empty;
            txtDBUser.Text = string.Empty;
            if (_oObpSetting != null)
            {
                txtDBIp.Text = _oObpSetting.DbAdress;
                string decyptedDBPwd = EncryptionDecryption.DecryptString(_oObpSetting.DbPwd);
                string decyptedDBkey = EncryptionDecryption.DecryptString(_oObpSetting.DbApiKey);
                // If decryption gives an empty string but a stored value exists, the stored text
                // is shown as it is. This lets a value that is not encrypted still load. An empty
                // stored value shows as empty.
                if ((string.IsNullOrEmpty(decyptedDBPwd)) && (!string.IsNullOrEmpty(_oObpSetting.DbPwd)))
                {
                    txtDBPwd.Text = _oObpSetting.DbPwd;
                }
                else
                {
                    txtDBPwd.Text = decyptedDBPwd;
                }
                txtDBUser.Text = _oObpSetting.DbUser;
                // Setting this box raises checkboxHTTPS_CheckedChanged when the value changes, and
                // that handler overwrites txtPort with a default port. txtPort is therefore
                // assigned after it, so the saved port wins.
                checkboxHTTPS.Checked = _oObpSetting.IsHttps;

                // A stored port of 0, as in a new settings object, is shown as an empty box rather
                // than "0".
                txtPort.Text = _oObpSetting.Port.ToString() != "0" ? _oObpSetting.Port.ToString() : string.Empty;
                labelHttp.Text = checkboxHTTPS.Checked ? OfficeConst.HttpsUrl : OfficeConst.HttpUrl;

                // Changing this checkbox runs checkBoxUseProxy_CheckedChanged, which enables the
                // proxy controls before they are filled below.
                checkBoxUseProxy.Checked = _oObpSetting.UseProxy;
                if(_oObpSetting.UseProxy)
                {
                    if(_oObpSetting.AutomaticProxy)  //Proxy Automatic configuration
                    {
                        // Selecting item 1 runs comboBoxProxyMode_SelectedIndexChanged, which
                        // disables and clears the manual proxy fields.
                        comboBoxProxyMode.SelectedIndex = 1;
                    }
                    else //Proxy Manual configuration
                    {
                        // The mode is selected before the address and port are filled, so the
                        // handler, which only enables the fields for Manual, leaves the loaded
                        // values in place.
                        comboBoxProxyMode.SelectedIndex = 0;

                        textBoxProxyAddress.Text = _oObpSetting.ProxyAddress;
                        textBoxProxyPort.Text = _oObpSetting.ProxyPort.ToString();
                        // Checking authentication runs its handler, which enables the login and
                        // password boxes filled just below.
                        checkBoxProxyAuthen.Checked = _oObpSetting.ProxyAuthentification;

                        if (_oObpSetting.ProxyAuthentification)
                        {
                            textBoxProxyLogin.Text = _oObpSetting.ProxyLogin;
                            string decyptedProxyPwd = EncryptionDecryption.DecryptString(_oObpSetting.ProxyPassword);
                            if ((string.IsNullOrEmpty(decyptedProxyPwd)) && (!string.IsNullOrEmpty(_oObpSetting.ProxyPassword)))
                            {
                                textBoxProxyPassword.Text = _oObpSetting.ProxyPassword;
                            }
                            else
                            {
                                textBoxProxyPassword.Text = decyptedProxyPwd;
                            }
                        }
                    }
                    

                }
                checkBoxUseCacheData.Checked = _oObpSetting.UseDMSDataCache;
            }
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        //effet de survol sur le bouton Valider
        private void cmdValider_MouseHover(object sender, EventArgs e)
        {
             try
             {
            // The mouse-over color is the principal color darkened by 40 percent.
            cmdValider.FlatAppearance.MouseOverBackColor = OfficeAPI.Fonts.FontManager.ChangeColorBrightness(OfficeConst.PrincipalColor, -0.4f);// brightness must be in the range -1.0 to 1.0
            }
             catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }

        }

        private void cmdValider_MouseLeave(object sender, EventArgs e)
        {
             try
            {
            // Restores the principal color as the button's normal background.
            cmdValider.BackColor = OfficeConst.PrincipalColor;
            }
             catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Each toggle updates the scheme label and replaces the port with the default port for
        /// that scheme, discarding a custom port the user typed.
        /// </summary>
        private void checkboxHTTPS_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                labelHttp.Text = checkboxHTTPS.Checked ? OfficeConst.HttpsUrl : OfficeConst.HttpUrl;
                txtPort.Text = checkboxHTTPS.Checked ? OfficeConst.HttpsPort : OfficeConst.HttpDefaultPort;
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Shared by txtPort and textBoxProxyPort. A text that int.Parse accepts is normalized: for
        /// example "0080" becomes "80" and "123456" is cut to "12345", and the caret goes to the
        /// end. Empty or non-numeric text is left as it is but fully selected, and the box gets
        /// focus.
        /// </summary>
        private void PortTextBoxTextChanged(object sender, EventArgs e)
        {

            try
            {

                TextBox portTextBox = (TextBox)sender;
                if ((portTextBox.Text.Length != 0) && IsNumeric(portTextBox.Text))
                {
                    string s = portTextBox.Text;
                    // Assigning Text from inside its own TextChanged handler can raise the handler
                    // again; the normalized text parses to itself, so another pass leaves it the
                    // same.
                    portTextBox.Text = Convert.ToInt32(s).ToString();
                    s = portTextBox.Text;
                    portTextBox.Select(s.Length, 0);

                    if (portTextBox.Text.Length > 5)
                        portTextBox.Text = portTextBox.Text.Remove(5);

                    portTextBox.Select(s.Length, 0);
                }
                else
                {
                    portTextBox.Focus();
                    portTextBox.Select(0, portTextBox.Text.Length);
                }

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// True when int.Parse accepts the string. So a sign such as "-5" passes, while decimals
        /// and values outside the int range do not. Each rejected value is also written to the
        /// error log.
        /// </summary>
        private bool IsNumeric(string Nombre)
        {
            try
            {
                int.Parse(Nombre);
                return true;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", this.GetType(), ex);
                return false;

            }
        }

        /// <summary>
        /// obtient les paramètres de configuration préctement sauvegardés
        /// </summary>
        private SyviRioPortalSetting GetSyviRioPortalSetting
        {
            // Reads the file from disk on every access, so each call returns a new object. If the
            // file is missing or fails to load, a default SyviRioPortalSetting is returned.
            get
            {
                try
                {
                    string filepath = _configUserDirectoryName + OPISettings.get("DMSV4_SETTING_FILE");
                    if (File.Exists(filepath))
                    {
                        return ObjectXMLSerializer<SyviRioPortalSetting>.Load(filepath);
                    }
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", this.GetType(), ex);

                }
                return new SyviRioPortalSetting();
            }
        }

        /// <summary>
        /// obtient la propriét KeepAlive de SyviRioPortalSetting. 
        /// elle permet de préciser si on a besoin de communiquer avec le serveur dans la forme http1.0
        /// </summary>
        private Boolean GetHttpWebRequestKeepAlive
        {
            get
            {
                try
                {
                    // Goes through GetSyviRioPortalSetting, so it reads the file again and gives
                    // the default object's value when there is no file.
                    return GetSyviRioPortalSetting.HttpWebRequestKeepAlive;
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", this.GetType(), ex);
                }
                return false;
            }
        }

        /// <summary>
        /// Proxy mode, address, port and the authentication box follow the "use proxy" box. The
        /// login and password boxes follow the authentication box instead.
        /// </summary>
        private void checkBoxUseProxy_CheckedChanged(object sender, EventArgs e)
        {
             try
            {
            comboBoxProxyMode.Enabled           = checkBoxUseProxy.Checked;
            textBoxProxyAddress.Enabled         = checkBoxUseProxy.Checked;
            textBoxProxyPort.Enabled            = checkBoxUseProxy.Checked;
            checkBoxProxyAuthen.Enabled         = checkBoxUseProxy.Checked;
            textBoxProxyLogin.Enabled           = checkBoxProxyAuthen.Checked;
            textBoxProxyPassword.Enabled        = checkBoxProxyAuthen.Checked;

            if(!checkBoxUseProxy.Checked)
            {
                // Index -1 raises comboBoxProxyMode_SelectedIndexChanged with no selected item,
                // which takes its non-manual branch and disables the manual fields.
                comboBoxProxyMode.SelectedIndex = -1;
                textBoxProxyAddress.Text = string.Empty;
                textBoxProxyPort.Text = string.Empty;
                checkBoxProxyAuthen.Checked = false;
                textBoxProxyLogin.Text = string.Empty;
                textBoxProxyPassword.Text = string.Empty;
            }
             }
             catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        /// <summary>
        /// Turning authentication off also clears the login and password, so they cannot be saved
        /// by accident later.
        /// </summary>
        private void checkBoxProxyAuthen_CheckedChanged(object sender, EventArgs e)
        {
             try
            {
            if (checkBoxProxyAuthen.Checked)
            {
                textBoxProxyLogin.Enabled = true;
                textBoxProxyPassword.Enabled = true;
            }
            else
            {
                textBoxProxyLogin.Enabled = false;
                textBoxProxyPassword.Enabled = false;
                textBoxProxyLogin.Text = string.Empty;
                textBoxProxyPassword.Text  = string.Empty;
            }
            }
             catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        private void comboBoxProxyMode_SelectedIndexChanged(object sender, EventArgs e)
        {
             try
            {
            // Compares against the same translated text that InitComboboxProxyMode added, so both
            // must use the same I18n key. Automatic and an empty selection both take the else
            // branch.
            if (object.Equals(comboBoxProxyMode.SelectedItem, I18n._("TypeProxy.ManualProxy")))
            {
                textBoxProxyAddress.Enabled = true;
                textBoxProxyPort.Enabled = true;
                checkBoxProxyAuthen.Enabled = true;
            }
            else
            {
                textBoxProxyAddress.Enabled = false;
                textBoxProxyPort.Enabled = false;
                checkBoxProxyAuthen.Enabled = false;
                textBoxProxyLogin.Enabled = false;
                textBoxProxyPassword.Enabled = false;

                textBoxProxyAddress.Text = string.Empty;
                textBoxProxyPort.Text = string.Empty;
                checkBoxProxyAuthen.Checked = false;
                textBoxProxyLogin.Text = string.Empty;
                textBoxProxyPassword.Text = string.Empty;
            }

            }
             catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }

        }

        /// <summary>
        /// Normalizes the address as it is typed: it trims spaces and removes every
        /// case-insensitive match of the HTTP prefix or, failing that, the HTTPS prefix. It drops
        /// one trailing "/" only when there is no ":", so "host/" becomes "host" but "host:8080/"
        /// stays as it is. The caret is then put at the end.
        /// </summary>
        private void txtDBIp_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtDBIp.Text = txtDBIp.Text.Trim();

                if (txtDBIp.Text.ToLower().Contains(OfficeConst.HttpUrl.ToLower()))
                {
                    txtDBIp.Text = System.Text.RegularExpressions.Regex.Replace(txtDBIp.Text, System.Text.RegularExpressions.Regex.Escape(OfficeConst.HttpUrl), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                }
                else if (txtDBIp.Text.ToLower().Contains(OfficeConst.HttpsUrl.ToLower()))
                {
                    txtDBIp.Text = System.Text.RegularExpressions.Regex.Replace(txtDBIp.Text, System.Text.RegularExpressions.Regex.Escape(OfficeConst.HttpsUrl), string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                }

                if (txtDBIp.Text.EndsWith("/") && !txtDBIp.Text.Contains(":"))
                    txtDBIp.Text = txtDBIp.Text.Remove(txtDBIp.Text.Length - 1);

                txtDBIp.Select();
                txtDBIp.Select(txtDBIp.Text.Length, 0);
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }

        private void txtDBUser_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Trimming on each change means a leading or trailing space is removed as soon as
                // it is typed; the caret is then put back at the end.
                txtDBUser.Text = txtDBUser.Text.Trim();
                txtDBUser.Select();
                txtDBUser.Select(txtDBUser.Text.Length, 0);
            }
            catch (Exception ex)
            {

                LogFileManager.Error("", this.GetType(), ex);
            }
        }
        private void pictureBoxInfo_MouseHover(object sender, EventArgs e)
        {
            // A new ToolTip is created and attached to the info icon on each hover.
            ToolTip toolTip1 = new ToolTip();

            toolTip1.SetToolTip(pictureBoxInfo, I18n._("pictureBoxInfo.ToolTipMessage"));
        }
       
        #endregion
    }
}
