/*
 * Moves settings left in an old install folder under Program Files into the current configuration
 * location, then encrypts plaintext secrets in the current portal settings file. Main hides its
 * console window, starts logging, then runs three steps in a fixed order: portal settings
 * migration, activation file move, secret encryption. Each step catches and logs its own
 * exceptions, so a failure in one does not stop the later ones. The steps share OPISettings: the
 * first step loads it, and the second reads the settings file name from it without loading it
 * again. OldSyviRioPortalSetting describes the XML layout of the old settings file.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using OPI;
using OfficeAPI;

namespace OfficeManagerMigration
{
    // ReSharper disable once ClassNeverInstantiated.Global
    class Program
    {
        private const string ProductFileName = "Product.xml";
        private const string ClientFileName = "Client.xml";
        private const string ConfigurationFolder = "Configuration";

        /// <summary>
        /// Starts with a backslash because it is appended to the Program Files path by plain string
        /// concatenation, not Path.Combine.
        /// </summary>
        private const string oldApplicationPath = "\\Microsoft Office\\OfficeManager\\";

        [DllImport("user32.dll", EntryPoint = "FindWindow")]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        public static void Main(string[] args)
        {

            // A title no other window has, so the window found is this console.
            string title = Guid.NewGuid().ToString();
            Console.Title = title;

            // Get handle of console.
            IntPtr winHandle = FindWindow(null, title);

            // Hide.
            if (winHandle != IntPtr.Zero)
            {
                // In Win32, 5 is SW_SHOW and 0 is SW_HIDE, so the window always ends up hidden.
                ShowWindow(winHandle, 5);
                ShowWindow(winHandle, 0);
            }

            // Logging must start first because every step reports its failures through
            // LogFileManager.
            Utilities.InitLog();
            // The order matters: activation cleanup keeps an old settings subfolder only while its
            // file still exists, and encryption runs last so that passwords just copied from the
            // old file get encrypted.
            MigrateOldPortalConfiguration();
            MigrateOldActivationFiles();
            EncryptPasswordsPortalConfiguration();

        }

        /// <summary>
        /// Rewrites the current portal settings file so that the database password, API key and
        /// proxy password are stored encrypted, leaving values that already decrypt untouched.
        /// </summary>
        private static void EncryptPasswordsPortalConfiguration() {

            try
            {
                OPISettings.loadConfigByFileName(OfficeConst.ConfigFile);

                // Set the fullpath of the portal configuration file
                var configUserFileName = OfficeConst.CONFIG_USER_FOLDER + OPISettings.get("DMSV4_SETTING_FILE");

                LogFileManager.Info("ConfigUserFileName : " + configUserFileName, typeof(Program), null);

                if (File.Exists(configUserFileName))
                {

                    var dbPasswordChanged = false;
                    var apiKeyChanged = false;
                    var proxyPasswordChanged = false;

                    var dmsPortalSettings = ObjectXMLSerializer<SyviRioPortalSetting>.Load(configUserFileName);

                    // A value counts as plaintext when it is non-empty but DecryptString returns
                    // null or empty for it; empty values are skipped, so they stay empty.
                    if (!string.IsNullOrEmpty(dmsPortalSettings.DbPwd)
                        && string.IsNullOrEmpty(EncryptionDecryption.DecryptString(dmsPortalSettings.DbPwd)))
                    {
                        dbPasswordChanged = true;
                        dmsPortalSettings.DbPwd = EncryptionDecryption.EncryptString(dmsPortalSettings.DbPwd);
                    }

                    if (!string.IsNullOrEmpty(dmsPortalSettings.DbApiKey)
                        && string.IsNullOrEmpty(EncryptionDecryption.DecryptString(dmsPortalSettings.DbApiKey)))
                    {
                        apiKeyChanged = true;
                        dmsPortalSettings.DbApiKey = EncryptionDecryption.EncryptString(dmsPortalSettings.DbApiKey);
                    }

                    if (!string.IsNullOrEmpty(dmsPortalSettings.ProxyPassword) && string.IsNullOrEmpty(EncryptionDecryption.DecryptString(dmsPortalSettings.ProxyPassword)))
                    {
                        proxyPasswordChanged = true;
                        dmsPortalSettings.ProxyPassword = EncryptionDecryption.EncryptString(dmsPortalSettings.ProxyPassword);
                    }

                    // The file is written back only when the database password, API key or proxy
                    // password was encrypted here.
                    if (dbPasswordChanged || apiKeyChanged || proxyPasswordChanged)
                        ObjectXMLSerializer<SyviRioPortalSetting>.Save(dmsPortalSettings, configUserFileName);
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", typeof(Program), e);
            }            
        }

        /// <summary>
        /// Moves Product.xml and Client.xml from the old Configuration folder into the new one,
        /// then removes what remains of the old folder tree.
        /// </summary>
        private static void MigrateOldActivationFiles() {
            try
            {
                var oldConfigurationPath = GetOldConfigurationPath();

                var oldProductFilePath = Path.Combine(oldConfigurationPath, ProductFileName);
                var oldClientFilePath = Path.Combine(oldConfigurationPath, ClientFileName);

                var productFilePath = Path.Combine(OfficeConst.init(), ConfigurationFolder, ProductFileName);
                var clientFilePath = Path.Combine(OfficeConst.init(), ConfigurationFolder, ClientFileName);

                // A file already present at the new location wins; the old copy is not moved and
                // is deleted with the other old files below.
                if (File.Exists(oldProductFilePath) && !File.Exists(productFilePath))
                    File.Move(oldProductFilePath, productFilePath);

                if (File.Exists(oldClientFilePath) && !File.Exists(clientFilePath))
                    File.Move(oldClientFilePath, clientFilePath);

                var oldDirectory = new DirectoryInfo(oldConfigurationPath);
                if (oldDirectory.Exists)
                {
                    // Empties the folder first, because the non-recursive Directory.Delete below
                    // throws on a folder that still has content. A subfolder still holding an old
                    // settings file that failed to migrate is kept, so the next run tries again.
                    oldDirectory.GetFiles().ToList().ForEach(f => f.Delete());
                    // Relies on OPISettings having been loaded by MigrateOldPortalConfiguration
                    // earlier in Main.
                    oldDirectory.GetDirectories().Where(d => !File.Exists(Path.Combine(d.FullName, OPISettings.get("DMSV4_SETTING_FILE")))).ToList().ForEach(d => d.Delete(true));
                }

                if (Directory.Exists(oldConfigurationPath))
                {
                    // Both deletes are non-recursive, so they throw if a kept subfolder remains or
                    // the parent folder holds other items; the exception is caught and logged, and
                    // the folders stay for a later run.
                    Directory.Delete(oldConfigurationPath);
                    Directory.GetParent(oldConfigurationPath).Delete();
                }

            }
            catch (Exception ex) {
                LogFileManager.Error("", typeof(Program), ex);
            }
        }
        /// <summary>
        /// Builds the old Configuration folder path from the Program Files folder, taking Program
        /// Files (x86) on 64-bit systems; for example "C:\Program Files (x86)" gives "C:\Program
        /// Files (x86)\Microsoft Office\OfficeManager\Configuration". Returns an empty string if
        /// this fails.
        /// </summary>
        private static string GetOldConfigurationPath()
        {
            var appPath = oldApplicationPath + ConfigurationFolder;
            try
            {

                if (Utils.Is64BitSystem())
                    return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86) + appPath;
                else
                    return Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + appPath;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Program), ex);
            }
            return "";
        }
        /// <summary>
        /// Converts the old portal settings file, found at
        /// Configuration\&lt;DMSV4_NAME&gt;\&lt;DMSV4_SETTING_FILE&gt; under the old folder, into
        /// the current settings file. Only address, user, password and API key are carried over.
        /// The port becomes the default HTTP port, and the old Port and EndPointAdress are dropped.
        /// An existing current settings file is overwritten.
        /// </summary>
        private static void MigrateOldPortalConfiguration() {

            try
            {
                OPISettings.loadConfigByFileName(OfficeConst.ConfigFile);

                // Set the fullpath of the portal configuration file
                var configUserFileName = OfficeConst.CONFIG_USER_FOLDER + OPISettings.get("DMSV4_SETTING_FILE");

                var oldConfigPath = GetOldConfigurationPath() + "\\" + OPISettings.get("DMSV4_NAME") + "\\" + OPISettings.get("DMSV4_SETTING_FILE");

                if (File.Exists(oldConfigPath))
                {

                    var oldPortalSetting = ObjectXMLSerializer<OldSyviRioPortalSetting>.Load(oldConfigPath);

                    ObjectXMLSerializer<SyviRioPortalSetting>.Save(
                        new SyviRioPortalSetting
                        {
                            DbAdress = oldPortalSetting.DbAdress,
                            DbUser = oldPortalSetting.DbUser,
                            DbPwd = oldPortalSetting.DbPwd,
                            DbApiKey = oldPortalSetting.DbApiKey,
                            Port = int.Parse(OfficeConst.HttpDefaultPort)
                        }, configUserFileName);

                    // Deleting the old file stops later runs from overwriting the current settings
                    // again, and lets the activation step remove its subfolder.
                    Utilities.DeleteFile(oldConfigPath);

                }


            }
            catch (Exception e)
            {
                LogFileManager.Error("", typeof(Program), e);
            }

        }
    }

    /// <summary>
    /// Reads the old file under the root element name SyviRioPortalSetting in the OfficeAPI
    /// namespace, while keeping this class separate from the current settings type.
    /// </summary>
    [XmlRoot(Namespace = "OfficeAPI", IsNullable = false, ElementName = "SyviRioPortalSetting")]
    public class OldSyviRioPortalSetting
    {
        private int _port;
        private string _dbAdress = string.Empty;
        private string _dbUser = string.Empty;
        private string _dbPwd = string.Empty;
        private string _dbApiKey = string.Empty;
        private string _endPointAdress = string.Empty;


        /// <summary>
        /// XmlSerializer calls this constructor before it fills in elements, so elements missing
        /// from the XML leave the strings empty rather than null, and Port stays 0.
        /// </summary>
        public OldSyviRioPortalSetting() {
            DbAdress = "";
            DbUser = "";
            DbPwd = "";
            DbApiKey = "";
            EndPointAdress = "";
        }

        public int Port
        {
            get
            {
                return _port;
            }
            set
            {
                _port = value;
            }
        }

        public string DbAdress
        {
            get
            {
                return _dbAdress;
            }
            set
            {
                _dbAdress = value;
            }
        }

        public string DbUser
        {
            get
            {
                return _dbUser;
            }
            set
            {
                _dbUser = value;
            }
        }

        public string DbPwd
        {
            get
            {
                return _dbPwd;
            }
            set
            {
                _dbPwd = value;
            }
        }

        public string DbApiKey
        {
            get
            {
                return _dbApiKey;
            }
            set
            {
                _dbApiKey = value;
            }
        }

        public string EndPointAdress
        {
            get
            {
                return _endPointAdress;
            }
            set
            {
                _endPointAdress = value;
            }
        }
    }

}
