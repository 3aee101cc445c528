/*
 * Every value here is computed once, when the class is first used. RootFolder follows wherever
 * this library was loaded from, and the user paths follow the Windows account running the process.
 * No member creates a folder or file; they only name them. The portal cache paths are built by
 * plain concatenation onto trailing separators.
 */
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO;

namespace OfficeAPI
{
    /// <summary>
    /// Paths, names, colours and registry roots shared by every part. Install files (settings,
    /// translations, images) sit beside the programs; per-user files (portal settings, caches,
    /// history, logs) sit under the user's application-data folders. Folder paths that callers
    /// append names to end with a separator.
    /// </summary>
    public static class OfficeConst
    {
        /// <summary>
        /// frmWait reads this. Folders, PortalFolders and DmsLoad load the portal's root folder
        /// tree. WFPropToClassIt, LdAp_Wf and Workflows load the rules with the mail rule kept, and
        /// any other value loads the rules without it.
        /// </summary>
        public enum LoadAction
        {
            StartWorkflow,
            Folders,
            WorkFlow,
            WF,
            WFPropToClassIt,
            DmsLoad,
            LdAp_Wf,
            PortalFolders,
            Workflows
        }

        /// <summary>
        /// Path.Combine adds no trailing separator, so this string is appended to the folder paths
        /// that callers extend with +.
        /// </summary>
        private static readonly string Separator = Path.DirectorySeparatorChar.ToString();

        /// <summary>
        /// The install folder: the folder of this library, beside the programs.
        /// </summary>
        public static readonly string RootFolder = Path.GetDirectoryName(typeof(OfficeConst).Assembly.Location);

        public static readonly string ConfigFile = Path.Combine(RootFolder, "Configuration", "OfficeManager");
        public static readonly string ConfigFileForLogAddins = Path.Combine(RootFolder, "Configuration", "log4net.config");
        /// <summary>
        /// ImagesFolder must stay declared above the icon and button paths. Static initializers run
        /// in text order, so a later declaration would pass null to Path.Combine, which throws and
        /// fails the whole type's initialization.
        /// </summary>
        private static readonly string ImagesFolder = Path.Combine(RootFolder, "Images");

        /// <summary>
        /// ApplicationData is the roaming profile and LocalApplicationData stays on the machine. So
        /// user settings travel with the account, while the caches and logs below UserDataFolder do
        /// not.
        /// </summary>
        private static readonly string UserFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SyviRio", "OfficeManager");
        private static readonly string UserDataFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SyviRio", "OfficeManager");

        public static readonly string CONFIG_USER_FOLDER = Path.Combine(UserFolder, "Configuration") + Separator;
        public static readonly string LogFileName = "OfficeManager";
        public static readonly string LogFile = Path.Combine(UserDataFolder, "Logs", LogFileName + ".log");
        public static readonly string KMClient = "km";
        /// <summary>
        /// Distinct from a mail's working folder, which MyMail places directly under the temp path,
        /// named by its Guid.
        /// </summary>
        public static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "SyviRio") + Separator;

        public static readonly string PortalDataFolder = Path.Combine(UserDataFolder, "PortalData") + Separator;
        /// <summary>
        /// These rely on PortalDataFolder ending with a separator; without it, "Lists" would be
        /// glued onto the folder's own name.
        /// </summary>
        public static readonly string ListPortalFolder = PortalDataFolder + "Lists" + Separator;
        public static readonly string FoldersPortalFolder = PortalDataFolder + "Folders" + Separator;
        public static readonly string FilingCategoriesPortalFolder = PortalDataFolder + "FilingCategories" + Separator;
        /// <summary>
        /// A format string: string.Format(TypeDocPortalFile, "3") gives
        /// ...\FilingCategories\FilingCategories3.json.
        /// </summary>
        public static readonly string TypeDocPortalFile = FilingCategoriesPortalFolder + "FilingCategories{0}.json";
        public static readonly string DefaultTypeDocPortalFile = PortalDataFolder + "DocumentTypes.json";
        public static readonly string UsersPortalFile = PortalDataFolder + "Users.json";
        public static readonly string GroupsPortalFile = PortalDataFolder + "Groups.json";

        public static readonly string LogoIcon = Path.Combine(ImagesFolder, "Logo.ico");
        public static readonly string FilingIcon = Path.Combine(ImagesFolder, "Filing.ico");
        public static readonly string BtnSaveNormal = Path.Combine(ImagesFolder, "BtnSaveNormal.png");
        public static readonly string BtnSaveHover = Path.Combine(ImagesFolder, "BtnSaveHover.png");
        public static readonly string BtnCancelNormal = Path.Combine(ImagesFolder, "BtnCancelNormal.png");
        public static readonly string BtnCancelHover = Path.Combine(ImagesFolder, "BtnCancelHover.png");
        public static readonly string BtnRefreshList = Path.Combine(ImagesFolder, "BtnRefreshList.png");
        public static readonly string BtnRefreshListHover = Path.Combine(ImagesFolder, "BtnRefreshListHover.png");
        public static readonly string BtnInstallNormal = Path.Combine(ImagesFolder, "BtnInstallNormal.png");
        public static readonly string BtnInstallHover = Path.Combine(ImagesFolder, "BtnInstallHover.png");
        public static readonly string BtnNotInstalledNormal = Path.Combine(ImagesFolder, "BtnNotInstalledNormal.png");
        public static readonly string BtnNotInstalledHover = Path.Combine(ImagesFolder, "BtnNotInstalledHover.png");

        /// <summary>
        /// PrincipalColor and GbxForeColor hold the same RGB (0, 102, 161) as separate fields, so
        /// changing one leaves the other as it is.
        /// </summary>
        public static readonly Color PrincipalColor = Color.FromArgb(0, 102, 161);
        public static readonly Color DisabledColor = Color.LightGray;
        public static readonly Color GbxForeColor = Color.FromArgb(0, 102, 161);
        /// <summary>
        /// Colour names kept as strings, unlike the Color fields above.
        /// </summary>
        public static readonly string ForeColor = "White";
        public static readonly string SpecialForeColor = "White";

        public static readonly string HttpUrl = "http://";
        public static readonly string HttpsUrl = "https://";
        public static readonly string HttpDefaultPort = "80";
        public static readonly string HttpsPort = "443";

        public static readonly string DomMail = "DomMail";
        public static readonly bool AllowAddListItem = false;
        public static readonly string modeFolder = "folders";

        public static readonly string AddinmanagerProcess = "AddInManager";
        public static readonly string SyvirioDmsConfigurationProcess = "PortalConfiguration";
        public static readonly string ConfigShortcutName = "SyviRio Portal Configuration";
        /// <summary>
        /// Begins with a backslash, so join it by concatenation. Path.Combine treats it as rooted
        /// and drops whatever came before it.
        /// </summary>
        public static readonly string ConfigShortcutPath = "\\SyviRio\\Office Manager";

        /// <summary>
        /// The product language, mapped to a full culture by InstallCulture.
        /// </summary>
        public static readonly string Culture = "en";

        /// <summary>
        /// Registry's own root keys: subkeys opened from hkcu are per-user, and those opened from
        /// hklm are machine-wide.
        /// </summary>
        public static readonly RegistryKey RegKeyhkcu = Registry.CurrentUser;
        public static readonly RegistryKey RegKeyhklm = Registry.LocalMachine;

        /// <summary>
        /// Returns the install folder.
        /// </summary>
        public static string init()
        {
            // Reading RootFolder runs every static initializer of the class first, so a failing
            // path surfaces here as a TypeInitializationException.
            return RootFolder;
        }
    }
}
