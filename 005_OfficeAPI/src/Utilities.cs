/*
 * Static helpers for an Office add-in: file and folder cleanup, name checks, registry and process
 * queries, configuration and logging setup, tray notifications, mail history records, and above
 * all a dynamic index form. DrawIndexeOnSelectedWorkFlowChanged builds one input control per
 * workflow index in a panel and keeps the workflow, panel and naming labels in static fields,
 * which the event handlers it wires read later, so it must run before they fire. Control names and
 * Tags encode index type, name, ID, list ID and sublist level, and the handlers split them on '_'
 * to find related combo boxes. When a list item is chosen, dependent sublist combos are filled
 * from a JSON cache file or a live SyviRioApi call, deeper levels are cleared, and the panel is
 * re-read so the interpreted folder and document names can be shown. Many methods catch, log and
 * return a default rather than throw.
 */
using Microsoft.Win32;
using OfficeAPI.Fonts;
using OfficeAPI.Helper;
using OfficeAPI.Models;
using OPI;
using SyviRioApi;
using SyviRioApi.Common.GrammarInterpreter;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace OfficeAPI
{
    /// <summary>
    /// Holds only static members; the four fields below are shared by every index panel this class
    /// builds, so building a second panel replaces the state that the first panel's handlers read.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// Built from the selected workflow in DrawIndexeOnSelectedWorkFlowChanged; the validating,
        /// drop-down and naming handlers read it to look up index settings and the Auto flag.
        /// </summary>
        private static Workflow _curentWorkflow;
        /// <summary>
        /// Panel holding the generated index controls; handlers search its direct children by name
        /// to find sublist combos and their refresh buttons.
        /// </summary>
        private static Panel _pnlIndexes;
        /// <summary>
        /// Label that receives the interpreted folder name; set from the caller's argument, then
        /// replaced by a panel child named labelFolderNamingValue if one exists.
        /// </summary>
        private static Label _labelFolderNamingValue;
        /// <summary>
        /// Label that receives the interpreted document name; likewise replaced by a panel child
        /// named exactly _labelDocNamingValue if one exists.
        /// </summary>
        private static Label _labelDocNamingValue;

        public static string ReplaceIllegalChar(string name, string toReplace)
        {
            // Splitting on 's' yields nine one-character strings: double quote, colon, pipe,
            // question mark, backslash, greater-than, less-than, asterisk and slash.
            string[] chars = "\"s:s|s?s\\s>s<s*s/".Split('s');
            for (int i = 0; i < chars.Length; i++)
            {
                try
                {
                    // Each character is tested and replaced on its own pass; with toReplace "_"
                    // the name a:b?c becomes a_b_c, and a null toReplace removes the characters. A
                    // null name makes every pass throw, so nine errors are logged and null is
                    // returned.
                    if (name.IndexOf(chars[i]) >= 0)
                    {
                        name = name.Replace(chars[i], toReplace);
                    }
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", typeof(Utilities), ex);
                }
            }

            return name;
        }
        /// <summary>
        /// Swaps each listed two-character sequence for a single accented letter. The lone "Ã" rule
        /// must stay last: run earlier, it would turn "Ã©" into "à©" and the two-character rules
        /// would no longer match. A null name throws to the caller.
        /// </summary>
        public static string ReplaceUTF8Char(string name)
        {
            name = name.Replace("Ã©", "é");
            name = name.Replace("Ã¨", "è");
            name = name.Replace("Ã¯", "ï");
            name = name.Replace("Ã¢", "â");
            name = name.Replace("Ãª", "ê");
            name = name.Replace("Ã®", "î");
            name = name.Replace("Ã»", "û");
            name = name.Replace("Ã¼", "ü");
            name = name.Replace("Ã", "à");

            return name;
        }

        /// <summary>
        /// Returns true when str contains at least one of the nine characters ReplaceIllegalChar
        /// handles and false otherwise, e.g. a/b gives true and ab gives false. A null str throws,
        /// since nothing here catches.
        /// </summary>
        public static bool IsValidateString(string str)
        {
            bool ret = false;
            if (str.Contains("<") || str.Contains(">") || str.Contains("/") || str.Contains("\\") || str.Contains("*") || str.Contains("?") || str.Contains("|") || str.Contains(":") || str.Contains("\""))
            {
                ret = true;
            }

            return ret;
        }
        /// <summary>
        /// Delegates to the path overload, so a failure is logged and reported as false rather than
        /// thrown.
        /// </summary>
        public static bool DeleteFile(FileInfo fileToDelete)
        {
            return DeleteFile(fileToDelete.FullName);
        }
        /// <summary>
        /// Returns false only when File.Delete throws, such as for a file in use, denied access or
        /// a bad path; File.Delete does not throw for a missing file, so that case returns true.
        /// </summary>
        public static bool DeleteFile(string fileToDelete)
        {
            try
            {

                File.Delete(fileToDelete);
                return true;
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("", typeof(Utilities), ex);
                return false;
            }

        }

        /// <summary>
        /// Returns true only when the path has no extension: a path ending in report gives true and
        /// one ending in report.docx gives false. A path FileInfo rejects is logged and gives
        /// false.
        /// </summary>
        public static bool IsLocalFile(string fullName)
        {
            bool ret = false;
            try
            {
                FileInfo inf = new FileInfo(fullName);
                if (string.IsNullOrEmpty(inf.Extension))
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                ret = false;
                LogFileManager.Error("", typeof(Utilities), ex);
            }

            return ret;
        }


        /// <summary>
        /// Deletes the top-level files only and leaves subfolders in place. The result is true in
        /// every case, because the results of DeleteFile are ignored and its failures are only
        /// logged.
        /// </summary>
        public static bool DeleteDirectoryFiles(DirectoryInfo directory)
        {
            // A folder that does not exist counts as already empty.
            if (!directory.Exists)
                return true;
            foreach (FileInfo info in directory.GetFiles())
            {
                Utilities.DeleteFile(info);
            }
            return true;
        }
        public static bool DeleteDirectoryFiles(string directory)
        {
            return DeleteDirectoryFiles(new DirectoryInfo(directory));
        }


        /// <summary>
        /// Deletes the folder and everything under it. A folder that does not exist gives true; any
        /// exception gives false with no log entry.
        /// </summary>
        public static bool DeleteDirectory(DirectoryInfo directory)
        {
            try
            {
                if (System.IO.Directory.Exists(directory.FullName))
                    directory.Delete(true);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool DeleteDirectory(string directory)
        {
            return DeleteDirectory(new DirectoryInfo(directory));
        }



        /// <summary>
        /// Returns the file's whole content as bytes; a missing file or a failure opening it throws
        /// to the caller, since nothing here catches.
        /// </summary>
        public static byte[] GetFileBytes(string Fichier)
        {
            // Read access, sharing writes, so a read-only file, or one another process holds for
            // writing, can be read. The int cast limits this to files under 2 GB.
            using (Stream fs = new FileStream(Fichier, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
            byte[] b = new BinaryReader(fs).ReadBytes((int)fs.Length);
            fs.Close();
            return b;
            }
        }

        /// <summary>
        /// Returns true only when the settings file exists, loads and has a non-empty DbAdress; the
        /// database password, API key and, if set, proxy password in obpSettings are then decrypted
        /// in place. The path is folder and file name joined by plain concatenation, with no
        /// separator added. obpSettings is overwritten as soon as the file loads, so a caller can
        /// receive a loaded object together with false when DbAdress is empty.
        /// </summary>
        public static bool IsPortalConfigured(ref SyviRioPortalSetting obpSettings)
        {
            try
            {
                var configPath = OfficeConst.CONFIG_USER_FOLDER;
                if (!Directory.Exists(configPath))
                {
                    Directory.CreateDirectory(configPath);
                }
                LogFileManager.Info("chemin config Portal : " + configPath + OPISettings.get("DMSV4_SETTING_FILE"), typeof(Utilities), null);

                if (File.Exists(configPath + OPISettings.get("DMSV4_SETTING_FILE")))
                {
                    obpSettings = ObjectXMLSerializer<SyviRioPortalSetting>.Load(configPath + OPISettings.get("DMSV4_SETTING_FILE"));
                    if (!string.IsNullOrEmpty(obpSettings.DbAdress))
                    {
                        // Decryption changes only the object in memory; the settings file is not
                        // written here.
                        obpSettings.DbPwd = EncryptionDecryption.DecryptString(obpSettings.DbPwd);
                        obpSettings.DbApiKey = EncryptionDecryption.DecryptString(obpSettings.DbApiKey);
                        if (!string.IsNullOrEmpty(obpSettings.ProxyPassword))
                        {
                            obpSettings.ProxyPassword = EncryptionDecryption.DecryptString(obpSettings.ProxyPassword);
                        }

                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, including one while decrypting, ends here and the method returns
                // false; obpSettings may then hold a partly decrypted object.
                LogFileManager.Fatal("", typeof(Utilities), ex);
            }

            return false;
        }
        /// <summary>
        /// Reads the Culture value under HKLM\SOFTWARE\SyviRio\productName, through the Wow6432Node
        /// branch on a 64-bit system. An empty or whitespace value gives the OFFICE_DEFAULT_LANG
        /// setting; so does a missing key, because OpenSubKey then returns null and the GetValue
        /// call on it throws into the catch.
        /// </summary>
        public static string GetCultureFromRegkey(string productName)
        {
            try
            {
                string ret = string.Empty;
                if (Utils.Is64BitSystem())
                {
                    ret = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Wow6432Node\\SyviRio\\" + productName).GetValue("Culture", "").ToString();
                    LogFileManager.Debug("System is 64Bits Culture :" + ret, typeof(Utilities));
                }
                else
                {
                    ret = Registry.LocalMachine.OpenSubKey("SOFTWARE\\SyviRio\\" + productName).GetValue("Culture", "").ToString();
                    LogFileManager.Debug("System is 32Bits Cutlture : " + ret, typeof(Utilities));
                }

                if (ret.Trim() != "")
                    return ret;
                else
                    return OPISettings.get("OFFICE_DEFAULT_LANG");
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal(ex.Message ?? "", typeof(Utilities), ex);
                return OPISettings.get("OFFICE_DEFAULT_LANG");
            }
        }

        /// <summary>
        /// Returns true for an existing folder, or, without touching the disk further, when the
        /// path equals its own root, so D:\ counts as a directory even if the drive is absent. For
        /// C:\docs\a.txt that does not exist neither comparison holds and the result is false;
        /// exceptions from the Path calls are logged and also give false.
        /// </summary>
        public static bool IsDirectory(string path)
        {
            bool ret = false;
            try
            {
                if (System.IO.Directory.Exists(path))
                    return true;
                if (String.CompareOrdinal(Path.GetPathRoot(path), path) == 0)
                    ret = true;
                else if (String.CompareOrdinal(Path.GetDirectoryName(path), path) == 0)
                    ret = true;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            return ret;
        }

        /// <summary>
        /// Reorders a slash-separated day/month/year string into year-month-day, so dd/MM/yyyy
        /// becomes yyyy-MM-dd. Nothing is validated: parts beyond the third are dropped, and fewer
        /// than three parts or a null input throws inside the try and returns the input unchanged.
        /// </summary>
        public static string DateToUs(string sDate)
        {
            try
            {
                return sDate.Split('/')[2] + "-" + sDate.Split('/')[1] + "-" + sDate.Split('/')[0];
            }
            catch (Exception)
            {
                return sDate;
            }
        }

        /// <summary>
        /// Shows a tray balloon through a temporary NotifyIcon, then blocks the calling thread for
        /// two seconds before hiding and disposing the icon, so a call on the UI thread freezes the
        /// window for that time. If the logo icon cannot be loaded the error is logged and no
        /// balloon appears, but the wait still happens.
        /// </summary>
        public static void ShowInfoBull(string message, bool isError)
        {
            NotifyIcon NotifyIco = new NotifyIcon();
            try
            {

                NotifyIco.Icon = new Icon(OfficeConst.LogoIcon);
                NotifyIco.Visible = true;
                NotifyIco.ShowBalloonTip(500, I18n._("ProductName"), message, isError ? ToolTipIcon.Error : ToolTipIcon.Info);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            finally
            {
                if (NotifyIco != null)
                {
                    System.Threading.Thread.Sleep(2000); // to display balon on tops icons
                    NotifyIco.Visible = false;
                    NotifyIco.Dispose();
                }


            }
        }

        /// <summary>
        /// Shows the same balloon as the two-argument overload and, for errors, a modal message box
        /// made by formatting errorMsg with docName as {0}. The box is skipped for Outlook callers
        /// and when errorMsg contains {1}, since String.Format with one argument throws
        /// FormatException on that placeholder. It is shown inside finally before the two-second
        /// wait, so the tray icon stays until the user closes it; errorMsg must not be null when
        /// isError is true, or Contains throws out of the finally block.
        /// </summary>
        public static void ShowInfoBull(string message, bool isError, string errorMsg, string docName, bool fromOutlook)
        {
            NotifyIcon NotifyIco = new NotifyIcon();
            try
            {

                NotifyIco.Icon = new Icon(OfficeConst.LogoIcon);
                NotifyIco.Visible = true;
                NotifyIco.ShowBalloonTip(500, I18n._("ProductName"), message, isError ? ToolTipIcon.Error : ToolTipIcon.Info);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            finally
            {
                if (isError)
                {
                    if (!errorMsg.Contains("{1}") && !fromOutlook)
                        MessageBox.Show(String.Format(errorMsg, docName), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                System.Threading.Thread.Sleep(2000); // to display balon on tops icons
                NotifyIco.Visible = false;
                NotifyIco.Dispose();
            }
        }

        /// <summary>
        /// Counts processes whose name matches processName ignoring case and whose session equals
        /// the current process's session, and returns true for two or more. processName is given
        /// without .exe, as Process.ProcessName carries no extension; when the calling program is
        /// itself the named process it is part of the count, so true means another copy runs in
        /// this session. Enumeration failures are logged as fatal and give false.
        /// </summary>
        public static bool IsMoreThanInstancePerSession(string processName)
        {
            try
            {
                Process[] procs = System.Diagnostics.Process.GetProcesses();
                var lstProc = (from proc in procs
                               where proc.ProcessName.ToUpper() == processName.ToUpper() && proc.SessionId == System.Diagnostics.Process.GetCurrentProcess().SessionId
                               select proc).ToList();
                return lstProc.Count > 1;
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("IsMoreThanInstancePerSession", typeof(Utilities), ex);
                return false;
            }
        }
        /// <summary>
        /// Same count over all sessions, so copies started by other users on the same machine also
        /// count.
        /// </summary>
        public static bool IsMoreThanInstance(string processName)
        {
            try
            {
                Process[] procs = System.Diagnostics.Process.GetProcesses();
                var lstProc = (from proc in procs
                               where proc.ProcessName.ToUpper() == processName.ToUpper()
                               select proc).ToList();
                return lstProc.Count > 1;
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("IsMoreThanInstance", typeof(Utilities), ex);
                return false;
            }
        }
        /// <summary>
        /// True when at least one process has the name, in any session; failures give false.
        /// </summary>
        public static bool IsProcessRunning(string processName)
        {

            try
            {
                Process[] procs = System.Diagnostics.Process.GetProcesses();
                var lstProc = (from proc in procs
                               where proc.ProcessName.ToUpper() == processName.ToUpper()
                               select proc).ToList();
                return lstProc.Count >= 1;
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("IsProcessRunning", typeof(Utilities), ex);
                return false;
            }
        }

        /// <summary>
        /// Empties the folder named by %temp%: subfolders first, recursively, then files. One try
        /// covers both loops, so the first item that cannot be deleted, such as a file another
        /// program holds open, stops the whole pass and leaves the remaining items.
        /// </summary>
        public static void CleanTemp()
        {
            try
            {
                DirectoryInfo di = new DirectoryInfo(Environment.ExpandEnvironmentVariables("%temp%"));
                foreach (DirectoryInfo dir in di.GetDirectories())
                {
                    dir.Delete(true);
                }
                foreach (FileInfo file in di.GetFiles())
                {
                    file.Delete();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("CleanTempCache failed", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Builds the files to archive for the mail in uploadMailData; the success flag from
        /// CreateMailFiles is discarded and failures are only logged.
        /// </summary>
        public static void CreateFilesToArchive(UploadMailData uploadMailData)
        {
            try
            {
                CreateMailFiles(uploadMailData.Mymail);

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Prepares the mail's working folder: removes it with its content, recreates it, collects
        /// the checked attachments into PJ, lets CreatePJs produce them and, when the mail itself
        /// is checked, stores the PDF conversion in MyMailPdfOrWordFile. Returns false if any step
        /// throws; steps done before the failure are not undone.
        /// </summary>
        private static bool CreateMailFiles(MyMail currentMail)
        {
            try
            {
                // When this delete fails it only returns false, which is not checked here; Create
                // then leaves the existing folder and its files in place.
                Utilities.DeleteDirectory(currentMail.WorkingFolder);
                currentMail.WorkingFolder.Create();

                // PJ is rebuilt as a new list on each call, so attachments unchecked since an
                // earlier call are not carried over.
                currentMail.PJ = new List<FileInfo>();
                foreach (var pj in currentMail.PieceJointe)
                {
                    if (pj.pjChecked)
                        currentMail.PJ.Add(pj.filePj);
                }
                currentMail.CreatePJs();

                if (currentMail.IsCheked)
                    currentMail.MyMailPdfOrWordFile = currentMail.ConvertMailToPdf();

                return true;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
                return false;
            }
        }

        /// <summary>
        /// The config file is loaded first because GetCultureFromRegkey falls back to
        /// OFFICE_DEFAULT_LANG and the i18n path uses CONFIGURATION_FOLDER and I18N_FILE, all read
        /// from OPISettings. The culture comes from the OfficeManager registry key, and the default
        /// language is passed again as I18n's own fallback; a failure is logged and I18n may stay
        /// uninitialised.
        /// </summary>
        public static void InitEnvironment()
        {
            try
            {
                OPISettings.loadConfigByFileName(OfficeConst.ConfigFile);

                I18n.Init(GetCultureFromRegkey("OfficeManager"),
                                  OPISettings.get("OFFICE_DEFAULT_LANG"),
                                  OfficeConst.RootFolder + OPISettings.get("CONFIGURATION_FOLDER") + "\\" + OPISettings.get("I18N_FILE"), OfficeConst.LogFileName);

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }
        /// <summary>
        /// Sets the log4net global property LogName, which a log4net configuration can reference to
        /// name its log file; it is set before configuring so appenders see the value when they are
        /// built.
        /// </summary>
        public static void InitLog()
        {
            log4net.GlobalContext.Properties["LogName"] = OfficeConst.LogFile;
        }
        /// <summary>
        /// InitLog runs first so the property exists when ConfigureAndWatch reads the add-in log
        /// configuration; ConfigureAndWatch also reloads that file whenever it changes.
        /// </summary>
        public static void InitLogForAddins()
        {
            InitLog();
            log4net.Config.XmlConfigurator.ConfigureAndWatch(new System.IO.FileInfo(OfficeConst.ConfigFileForLogAddins));
        }

        public static void InitConfigSettings()
        {
            try
            {
                // this is used to see if its already has been read (if you std like this feature)
                if (string.IsNullOrEmpty(ConfigurationSettings.AppSettings.Get("OB-APPLICATION")))
                {
                    // this wil attamt to place the access info for the app-settings back to the object
                    AppDomain.CurrentDomain.SetData("APP_CONFIG_FILE", (OfficeConst.ConfigFile + ".config"));
                    // force the app config file to be re-read
                    ResetConfig();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Uses reflection on System.Configuration: the private init state is set back to 0 and the
        /// cached config system and current client paths are set to null, so the next app-settings
        /// access rebuilds them from APP_CONFIG_FILE. It depends on those private field and type
        /// names; if one is absent, GetField returns null or First throws, and the exception
        /// reaches InitConfigSettings, which logs it.
        /// </summary>
        private static void ResetConfig()
        {
            FieldInfo initStateField = typeof(ConfigurationManager).GetField("s_initState", BindingFlags.NonPublic | BindingFlags.Static);
            initStateField.SetValue(null, 0);

            FieldInfo configSystemField = typeof(ConfigurationManager).GetField("s_configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            configSystemField.SetValue(null, null);

            Assembly fxAssembly = typeof(ConfigurationManager).Assembly;
            Type clientConfigPathsType = fxAssembly.GetTypes().Where(x => (x.FullName == "System.Configuration.ClientConfigPaths")).First();

            FieldInfo currentPathsField = clientConfigPathsType.GetField("s_current", BindingFlags.NonPublic | BindingFlags.Static);
            currentPathsField.SetValue(null, null); //  this is the key to the bunch, without this line, the app settings will NOT be re-read.
        }

        /// <summary>
        /// Brings the child nodes of parentNode in line with f.SubFolders. A node is kept when a
        /// subfolder has an ID equal to its Tag and a Name equal to its Text; that subfolder is
        /// then removed from f.SubFolders, so after the first loop the list holds only folders
        /// without a node, and those get new nodes at the end. Example: nodes A and B with
        /// subfolders B and C keeps B, removes A and adds C, leaving f.SubFolders holding only C.
        /// </summary>
        public static void DrawNodesForFolder(OfficeAPI.Models.Folder f, TreeNode parentNode)
        {
            try
            {
                ArrayList treeNodeToRemove = new ArrayList();
                foreach (TreeNode treeNode in parentNode.Nodes)
                {
                    bool found = false;
                    foreach (OfficeAPI.Models.Folder subFolder in f.SubFolders)
                    {
                        if (subFolder.ID.Equals(treeNode.Tag) && subFolder.Name.Equals(treeNode.Text))
                        {
                            found = true;
                            // The break right after Remove ends the inner loop, so enumeration
                            // never continues over the changed list.
                            f.SubFolders.Remove(subFolder);
                            break;
                        }
                    }
                    if (!found)
                    {
                        // Nodes are collected and removed after the loop rather than while
                        // parentNode.Nodes is being enumerated.
                        treeNodeToRemove.Add(treeNode);
                    }
                }

                foreach (TreeNode treeNode in treeNodeToRemove)
                {
                    parentNode.Nodes.Remove(treeNode);
                }

                foreach (OfficeAPI.Models.Folder folder in f.SubFolders)
                {
                    TreeNode tnode = new TreeNode();
                    tnode.Text = folder.Name;
                    tnode.Tag = folder.ID;

                    parentNode.Nodes.Add(tnode);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Returns Base64 of the string's bytes in Encoding.Default, which on .NET Framework is the
        /// machine's ANSI code page, so the output for non-ASCII text can differ between machines.
        /// A null input throws inside the try, is logged and gives an empty string.
        /// </summary>
        public static string EncodeTo64(string toEncode)
        {
            try
            {
                return Convert.ToBase64String(Encoding.Default.GetBytes(toEncode));
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            return "";
        }

        /// <summary>
        /// Finds outlook.exe through the App Paths registry key, current user first and local
        /// machine second, whose default value is the executable path. It switches on the file's
        /// major version and compares the full product version, turned into one number by
        /// GetVersion, with the threshold for that major version. Majors other than 12, 14 and 15,
        /// a missing key, a missing file (major 0) and any failure give false.
        /// </summary>
        public static bool CheckOutlookVersion()
        {
            try
            {
                RegistryKey RegOutlook = OfficeConst.RegKeyhkcu.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe", false) ?? OfficeConst.RegKeyhklm.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe", false);
                if (RegOutlook != null)
                {
                    // If the key has no default value, GetValue returns null and ToString throws,
                    // which is logged and gives false.
                    var version = GetMajorVersion(RegOutlook.GetValue(String.Empty).ToString());
                    // Example: ProductVersion 15.0.5000.1000 becomes 15050001000, which is not
                    // below 15044201017, so a major version of 15 returns true.
                    long verInfo = GetVersion(RegOutlook.GetValue(String.Empty).ToString());
                    LogFileManager.Info("Outlook Version : " + verInfo, typeof(Utilities));

                    switch (version)
                    {
                        case (12): //outlook 2007
                            if (verInfo >= 12066805000)
                                return true;
                            break;
                        case (14): //outlook 2010
                            if (verInfo >= 14070151000)
                                return true;
                            break;
                        case (15): //outlook 2013
                            if (verInfo >= 15044201017)
                                return true;
                            break;
                    }
                }

            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("", typeof(Utilities), ex);
            }
            return false;
        }

        /// <summary>
        /// Returns FileMajorPart from the file's version resource, or 0 when the file is absent or
        /// the read fails.
        /// </summary>
        private static int GetMajorVersion(string path)
        {
            int version = 0;

            if (System.IO.File.Exists(path))
            {
                try
                {
                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(path);
                    version = myFileVersionInfo.FileMajorPart;
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", typeof(Utilities), ex);
                }
            }

            return version;
        }

        /// <summary>
        /// Removes the dots from ProductVersion and parses the digits as one long, so
        /// 15.0.5000.1000 gives 15050001000. Returns 0 when the file is absent or the version holds
        /// anything long.Parse rejects, such as letters or spaces.
        /// </summary>
        private static long GetVersion(string path)
        {
            long version = 0;
            if (System.IO.File.Exists(path))
            {
                try
                {
                    FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(path);
                    LogFileManager.Info("Version MSO : " + myFileVersionInfo.ProductVersion, typeof(Utilities));
                    version = long.Parse(myFileVersionInfo.ProductVersion.Replace(".", ""));
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", typeof(Utilities), ex);
                }
            }
            return version;
        }


        /// <summary>
        /// Returns false and asks the user to fill the indexes when any mandatory index has a null
        /// or empty Value; a value of spaces counts as filled here. An empty list is valid, and a
        /// null list throws inside the try and gives false.
        /// </summary>
        public static bool ValidIndexes(List<Index> listIndex)
        {
            try
            {
                if (listIndex.Where(index => index.IsMandatory && string.IsNullOrEmpty(index.Value)).Count() > 0)
                {
                    MessageBox.Show(I18n._("frmWorkFlow.msg.FillIndex"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal(ex.Message ?? "", typeof(Utilities), ex);
                return false;
            }
        }
        /// <summary>
        /// Appends one Index per input control in pnlIndexes to listIndex, which is added to rather
        /// than replaced; labels and buttons are skipped. The index name comes from the control's
        /// Tag, except for list and sublist combos, where it is the second part of the control
        /// name, and IsMandatory is looked up in currWf by that name. If a control throws, for
        /// example one with a null Tag, the loop stops and listIndex keeps only the entries made so
        /// far.
        /// </summary>
        public static void FillCurrentWorkFlowIndex(ref List<Index> listIndex, System.Windows.Forms.Panel pnlIndexes, Workflow currWf)
        {
            try
            {

                // DoEvents here and inside the loop lets pending window messages, including the
                // panel's own event handlers, run while the controls are being read.
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                foreach (var ctrl in pnlIndexes.Controls)
                {
                    Application.DoEvents();
                    if (ctrl is System.Windows.Forms.TextBox)
                    {
                        Index idx = new Index();
                        idx.Name = ((System.Windows.Forms.TextBox)ctrl).Tag.ToString();
                        idx.Value = ((System.Windows.Forms.TextBox)ctrl).Text.Trim();
                        idx.IsMandatory = IsMandatoryIndex(currWf, idx.Name);
                        var ctrlName = ((System.Windows.Forms.TextBox)ctrl).Name;
                        // The type comes from the name prefix given in
                        // DrawIndexeOnSelectedWorkFlowChanged: text fields use TEXT_, plain
                        // VARCHAR fields STRING_, and NUMBER, INT and DECIMAL fields all NUMBER_,
                        // so all three are sent as number.
                        if (ctrlName.StartsWith("TEXT")) idx.Type = "text";
                        else if (ctrlName.StartsWith("STRING")) idx.Type = "string";
                        else if (ctrlName.StartsWith("NUMBER")) idx.Type = "number";
                        else if (ctrlName.StartsWith("DECIMAL")) idx.Type = "DECIMAL";
                        else if (ctrlName.StartsWith("VARCHAR")) idx.Type = "VARCHAR";
                        listIndex.Add(idx);
                    }
                    if (ctrl is System.Windows.Forms.ComboBox)
                    {
                        Index idx = new Index();
                        // USER_GROUP is checked before any split: its prefix itself contains an
                        // underscore, so splitting USER_GROUP3 on '_' would give GROUP3 as the
                        // index name.
                        if (((System.Windows.Forms.ComboBox)ctrl).Name.StartsWith("USER_GROUP"))
                        {
                            idx.Name = ((System.Windows.Forms.ComboBox)ctrl).Tag.ToString();
                            idx.IsMandatory = IsMandatoryIndex(currWf, idx.Name);
                            if (((System.Windows.Forms.ComboBox)ctrl).SelectedItem != null)
                            {
                                // The stored Value is the selected item's ID, while DisplayValue
                                // keeps the visible text for the naming grammar.
                                idx.Value = ((System.Windows.Forms.ComboBox)ctrl).SelectedItem != null ? ((OfficeAPI.Models.IndexListItem)((System.Windows.Forms.ComboBox)ctrl).SelectedItem).ID : "";
                                idx.DisplayValue = ((System.Windows.Forms.ComboBox)ctrl).Text.Trim();
                            }
                            else
                            {
                                idx.Value = "";
                            }
                            idx.Type = "USER_GROUP";
                        }
                        else
                        {
                            // Names are cmbList{i}_{name}_{id} or cmbSubList{i}_{name}_{id}, so
                            // part 1 is the index name, e.g. cmbList2_Client_17 gives Client; an
                            // index name that itself contains '_' would be cut short.
                            idx.Name = ((System.Windows.Forms.ComboBox)ctrl).Name.Split('_')[1];
                            idx.IsMandatory = IsMandatoryIndex(currWf, idx.Name);
                            try
                            {
                                // For a cmbList this Tag is the list ID; for a sublist it is the
                                // parentIndex_listId_level string.
                                idx.AssociatedListName = ((System.Windows.Forms.ComboBox)ctrl).Tag.ToString();
                            }
                            catch (Exception)
                            {
                                idx.AssociatedListName = "";
                            }
                            // Unlike the USER_GROUP branch, the value here is the displayed text,
                            // not an item ID, so typed free text is kept even when no item is
                            // selected.
                            if (((System.Windows.Forms.ComboBox)ctrl).SelectedItem != null || ((System.Windows.Forms.ComboBox)ctrl).Text != "")
                            {
                                idx.Value = ((System.Windows.Forms.ComboBox)ctrl).Text.Trim();
                            }
                            else
                            {
                                idx.Value = "";
                            }
                            idx.Type = "list";
                        }
                        listIndex.Add(idx);
                    }
                    if (ctrl is System.Windows.Forms.CheckBox)
                    {
                        Index idx = new Index();
                        idx.Name = ((System.Windows.Forms.CheckBox)ctrl).Tag.ToString();
                        idx.IsMandatory = IsMandatoryIndex(currWf, idx.Name);
                        // Booleans are sent as the strings 1 and 0.
                        idx.Value = ((System.Windows.Forms.CheckBox)ctrl).Checked ? "1" : "0";
                        idx.Type = "boolean";
                        listIndex.Add(idx);
                    }
                    if (ctrl is System.Windows.Forms.DateTimePicker)
                    {
                        Index idx = new Index();
                        idx.Name = ((System.Windows.Forms.DateTimePicker)ctrl).Tag.ToString();
                        idx.IsMandatory = IsMandatoryIndex(currWf, idx.Name);

                        // An unchecked picker gives an empty value, matching the blank display set
                        // for optional dates.
                        idx.Value = ((System.Windows.Forms.DateTimePicker)ctrl).Checked ? DateIndexValue(((System.Windows.Forms.DateTimePicker)ctrl).Value) : string.Empty;
                        idx.Type = "date";
                        listIndex.Add(idx);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the date as a day-first French short date. In the fr-FR culture
        /// ToShortDateString already gives dd/MM/yyyy; in any other culture its short date is
        /// parsed back and written with fr-FR, whose default form is dd/MM/yyyy HH:mm:ss, and the
        /// first 10 characters keep only the date. If parsing fails, the current culture's short
        /// date is returned as it is.
        /// </summary>
        private static string DateIndexValue(DateTime date)
        {
            string selectedDate = date.ToShortDateString();
            try
            {
                System.Globalization.CultureInfo cultureInfoFr = System.Globalization.CultureInfo.GetCultureInfo("fr-FR");
                System.Globalization.CultureInfo cultureInfocurent = System.Globalization.CultureInfo.CurrentCulture;
                if (cultureInfocurent.Name != cultureInfoFr.Name)
                {
                    DateTime parsedDate = DateTime.Parse(selectedDate, cultureInfocurent);
                    return parsedDate.ToString(cultureInfoFr).Substring(0, 10);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            return selectedDate;
        }

        /// <summary>
        /// Takes IsMandatory from the first workflow index with exactly that name; when none
        /// matches, First throws and the result is false after a log entry.
        /// </summary>
        private static bool IsMandatoryIndex(Workflow currentWf, string indexName)
        {
            try
            {
                return currentWf.Indexs.Where(index => index.Name == indexName).First().IsMandatory;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
                return false;
            }
        }

        /// <summary>
        /// Reads the current panel values, turns them into grammar indexes and lets
        /// GrammarInterpretation fill the workflow's folder and document naming patterns. For
        /// USER_GROUP indexes the visible name is used rather than the stored ID, so generated
        /// names show user or group names. On any exception the ref outputs keep their incoming
        /// values.
        /// </summary>
        public static void SetFolderAndDocNaming(Workflow currWf, System.Windows.Forms.Panel pnlIndexes, ref string folderNaming, ref string docNaming, string fileName = null)
        {
            try
            {
                List<Index> listIndex = new List<Index>();
                FillCurrentWorkFlowIndex(ref listIndex, pnlIndexes, currWf);

                List<global::SyviRioApi.Common.GrammarInterpreter.Index> aIndexes = (from index in listIndex
                                                                             select new global::SyviRioApi.Common.GrammarInterpreter.Index()
                                                                             {
                                                                                 Name = index.Name,
                                                                                 Type = index.Type,
                                                                                 Value = index.Type == "USER_GROUP" ? index.DisplayValue : index.Value
                                                                             }).ToList();


                global::SyviRioApi.WSRestV2Response.DocumentTypes.Grammar G = new global::SyviRioApi.WSRestV2Response.DocumentTypes.Grammar();

                // The replacement is written back into currWf.DocNaming, so once a call with a
                // file name has run the placeholder is gone, and a later call with another file
                // name keeps the first one.
                if (!string.IsNullOrEmpty(fileName) && currWf.DocNaming.Contains("<DocumentName>"))
                    currWf.DocNaming = currWf.DocNaming.Replace("<DocumentName>", fileName);
                G.name = currWf.DocNaming;
                G.tree = currWf.FolderNaming;

                // The grammar is interpreted twice with the same input, once for the tree and once
                // for the name.
                folderNaming = GrammarInterpretation.GetInterpretedGrammar(G, aIndexes).tree;
                docNaming = GrammarInterpretation.GetInterpretedGrammar(G, aIndexes).name;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// On Validated, clears the text unless it is a number whose first digit is 1 to 9, with an
        /// optional comma or dot part: 12,5 and 3.25 stay, while 0.5, 007, -1 and 1. are cleared.
        /// The sender must be a TextBox; otherwise the cast throws and is logged.
        /// </summary>
        public static void DecimalValidated(object sender, EventArgs e)
        {
            try
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^[1-9]\\d*([,\\.]\\d+)?$");
                if (!r.Match(((TextBox)sender).Text).Success)
                {
                    ((System.Windows.Forms.TextBox)sender).Text = "";
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("", typeof(Utilities), ex);
            }
        }
        /// <summary>
        /// Keeps only 1 to 100 digits: 0 and 42 stay, while -3, 1.5 and a 101-digit string are
        /// cleared. In .NET, \d also accepts decimal digits from other Unicode scripts.
        /// </summary>
        public static void NumericValidated(object sender, EventArgs e)
        {
            try
            {
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("^\\d{1,100}$");
                if (!r.Match(((TextBox)sender).Text).Success)
                {
                    ((TextBox)sender).Text = "";
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("", typeof(Utilities), ex);
            }
        }
        /// <summary>
        /// Adds three text indexes for sender, subject and recipients, named by the INDEX_FROM,
        /// INDEX_SUBJECT and INDEX_TO settings. A mail without a subject gets one built from the
        /// OutlookAddin.MailWithoutObject template, which receives sender, recipients, date and
        /// time as {0} to {3}. A failure part way leaves the indexes added so far in listIndex.
        /// </summary>
        public static void LoadDefaultMailListIndex(ref List<Index> listIndex, Microsoft.Office.Interop.Outlook.MailItem mail)
        {
            try
            {

                // SentOn's short date and long time, the two parts of its string form, with '/'
                // and ':' turned into '-'.
                var oParam = new string[]{mail.SenderName
                                                        ,mail.To
                                                        ,mail.SentOn.ToString("d").Replace("/","-")
                                                        ,mail.SentOn.ToString("T").Replace(":","-")
                                                        };
                Index idx = new Index();
                idx.Name = OPISettings.get("INDEX_FROM");
                idx.Value = mail.SenderName;
                idx.Type = "text";
                listIndex.Add(idx);

                idx = new Index();
                idx.Name = OPISettings.get("INDEX_SUBJECT");
                // The date and time in oParam already have '/' and ':' replaced, both characters
                // ReplaceIllegalChar treats as illegal, so the built subject takes neither from
                // them.
                idx.Value = string.IsNullOrEmpty(mail.Subject) ? string.Format(I18n._("OutlookAddin.MailWithoutObject"), oParam) : mail.Subject;
                idx.Type = "text";
                listIndex.Add(idx);

                idx = new Index();
                idx.Name = OPISettings.get("INDEX_TO");
                idx.Value = mail.To;
                idx.Type = "text";
                listIndex.Add(idx);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }
        

        /// <summary>
        /// Only sets the disabled back color; Enabled and the button image are left unchanged.
        /// </summary>
        public static void BackgroundImageBtnNotAvailable(Button btn)
        {
            try
            {
                btn.BackColor = OfficeConst.DisabledColor;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Renders the sync font icon at 24 pixels on the principal color; btnRefreshCmb_MouseLeave
        /// draws the same image to undo the hover shade.
        /// </summary>
        private static Image GetImage()
        {
            var properties = new FontManager.Properties(FontIcon.Sync)
            {
                BackColor = OfficeConst.PrincipalColor,
                ForeColor = Color.FromName(OfficeConst.ForeColor),
                Size = 24
            };

            return properties.AsImage();
        }
        /// <summary>
        /// Adds one row per workflow index to pnlIndexes: a name label, a red star for mandatory
        /// indexes, an input control at x = 145 sized widhCtrl and, when the DMS data cache is on,
        /// a refresh button right of it. Controls already in the panel are not removed. It also
        /// stores the workflow, panel and naming labels in the static fields that the handlers
        /// wired here read.
        /// </summary>
        public static void DrawIndexeOnSelectedWorkFlowChanged(Workflow selectedworkflow, ref Panel pnlIndexes, ref Label docnaming, ref Label folderNaming, int widhCtrl = 400)
        {
            try
            {
                _curentWorkflow = new Workflow(selectedworkflow);
                _pnlIndexes = pnlIndexes;
                _labelDocNamingValue = docnaming;
                _labelFolderNamingValue = folderNaming;

                Application.DoEvents();
                // A label already in the panel with one of these names takes over from the label
                // arguments; the second name keeps its leading underscore, so only a label named
                // exactly _labelDocNamingValue matches.
                foreach (var ctrl in _pnlIndexes.Controls)
                {
                    if (ctrl.GetType().Equals(typeof(System.Windows.Forms.Label)))
                    {
                        System.Windows.Forms.Label lblSouceLink = ctrl as System.Windows.Forms.Label;
                        switch (lblSouceLink.Name)
                        {
                            case "labelFolderNamingValue":
                                _labelFolderNamingValue = lblSouceLink;
                                break;
                            case "_labelDocNamingValue":
                                _labelDocNamingValue = lblSouceLink;
                                break;
                            default:
                                break;

                        }
                    }
                }

                // Refresh buttons are 24 by 24, matching the 24-pixel icon from GetImage.
                Size imageSize = new Size(24, 24);

                ComboBox cmbList;
                Button btnRefreshCmb;
                TextBox txtLink;

                // The DomMail workflow gets only an explanatory label and no index inputs.
                if (selectedworkflow.Name == OfficeConst.DomMail)
                {
                    System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
                    lbl.AutoSize = false;
                    lbl.Location = new Point(3, 4);
                    lbl.Width = 460;
                    lbl.Height = 60;
                    lbl.Text = string.Format(I18n._("frmOfficeWorkFlow.msg.ClassAll"), I18n._("frmOfficeWorkFlow.text.IndexAuto"));
                    pnlIndexes.Controls.Add(lbl);

                }
                else
                {
                    // i numbers the rows and goes into every control name; oldListId and oldMaxLvl
                    // carry the latest LIST or VARCHAR list and sublist depth to the SUBLIST
                    // indexes after it, and levels records depths already given out.
                    int i = 0;
                    string oldListId = string.Empty;
                    int oldMaxLvl = 0;
                    List<Level> levels = null;

                    foreach (var index in selectedworkflow.Indexs)
                    {
                        Application.DoEvents();
                        System.Windows.Forms.Label lbl = new System.Windows.Forms.Label();
                        lbl.Name = "lbl" + i;
                        #region setIndexMaxLenght
                        // Names of 23 characters or more are cut to their first 21 plus two dots,
                        // so a 30-character name shows as 23 characters.
                        if (index.Name.Length >= 23)
                        {
                            lbl.Text = index.Name.Substring(0, 21) + "..";
                        }
                        else
                        {
                            lbl.Text = index.Name;
                        }
                        // Labels sit 4 pixels below their row's input at y = 40i, e.g. row 2 has
                        // its label at 84 and its input at 80.
                        lbl.Location = new Point(3, 4 + i * 40);
                        lbl.Width = 130;
                        lbl.UseMnemonic = false;
                        #endregion
                        pnlIndexes.Controls.Add(lbl);

                        if (index.IsMandatory)
                        {
                            lbl = new System.Windows.Forms.Label();
                            lbl.Name = "lblMandatory" + i;
                            lbl.Text = "*";
                            lbl.Location = new Point(130, 4 + i * 40);
                            lbl.Width = 10;
                            lbl.Text = "*";
                            lbl.ForeColor = System.Drawing.Color.Red;
                            pnlIndexes.Controls.Add(lbl);

                        }

                        // Types not handled here get only their label; i still advances, leaving
                        // an empty row.
                        switch (index.Type.ToUpper())
                        {
                            case "DATE":
                                DateTimePicker dateTimePicker = new DateTimePicker();
                                dateTimePicker.Name = "dtPicker" + i;
                                dateTimePicker.Tag = index.Name;
                                dateTimePicker.Format = DateTimePickerFormat.Short;
                                dateTimePicker.Size = new Size(widhCtrl, 21);
                                dateTimePicker.Location = new Point(145, i * 40);

                                // Mandatory dates start checked with the picker's default value;
                                // optional ones start unchecked and, through the one-space custom
                                // format, show nothing until checked.
                                if (index.IsMandatory)
                                {
                                    dateTimePicker.Checked = true;
                                }
                                else
                                {
                                    dateTimePicker.Format = DateTimePickerFormat.Custom;
                                    dateTimePicker.CustomFormat = " ";
                                    dateTimePicker.Checked = false;
                                }

                                // The picker's own checkbox marks a date as given;
                                // FillCurrentWorkFlowIndex sends an empty value while it is
                                // unchecked.
                                dateTimePicker.ShowCheckBox = true;
                                dateTimePicker.ValueChanged += new EventHandler(dtPicker_ValueChanged);
                                pnlIndexes.Controls.Add(dateTimePicker);
                                break;
                            case "LIST":
                                {
                                    // A new top-level list restarts the sublist depth and becomes
                                    // the list that following SUBLIST combos chain to through
                                    // their Tag.
                                    oldMaxLvl = 0;
                                    cmbList = new ComboBox();
                                    oldListId = index.ID;
                                    // The name holds row, index name and index ID, which handlers
                                    // split on '_' to get the name (part 1) and the ID (part 2);
                                    // the Tag is the list ID used as the cache file name.
                                    cmbList.Name = "cmbList" + i + "_" + index.Name + "_" + index.ID;
                                    cmbList.Tag = index.oIndexList.ID;
                                    cmbList.Size = new Size(widhCtrl, 21);
                                    cmbList.Location = new Point(145, i * 40);
                                    cmbList.SelectedIndexChanged += new EventHandler(cmbList_SelectedIndexChanged);
                                    cmbList.KeyPress += new KeyPressEventHandler(cmbList_KeyPress);
                                    cmbList.DropDown += new EventHandler(cmbList_DropDown);
                                    cmbList.TextChanged += new EventHandler(cmbList_TextChanged);
                                    cmbList.Validating += new CancelEventHandler(cmbList_Validating);

                                    cmbList.DisplayMember = "Name";
                                    cmbList.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                                    cmbList.AutoCompleteSource = AutoCompleteSource.ListItems;
                                    pnlIndexes.Controls.Add(cmbList);

                                    // With the data cache on, a refresh button is added and the
                                    // list may be prefetched in the background; without it, items
                                    // are fetched from the portal each time the list drops down.
                                    if (SyviRioApi.ObSetting.UseDMSDataCache)
                                    {
                                        btnRefreshCmb = new Button();
                                        btnRefreshCmb.Size = imageSize;
                                        // With the default widhCtrl of 400 the button sits at x =
                                        // 550, five pixels right of the input.
                                        btnRefreshCmb.Location = new Point(145 + widhCtrl + 5, i * 40);
                                        btnRefreshCmb.Name = "btnRefreshCmb" + i + "_" + index.Name + "_" + index.ID;
                                        btnRefreshCmb.Tag = index.oIndexList.ID;

                                        btnRefreshCmb.Image = GetImage();
                                        btnRefreshCmb.FlatStyle = FlatStyle.Flat;
                                        btnRefreshCmb.FlatAppearance.BorderSize = 0;

                                        btnRefreshCmb.Click += new EventHandler(btnRefreshCmb_Click);
                                        btnRefreshCmb.MouseDown += new MouseEventHandler(btnRefreshCmb_MouseDown);
                                        btnRefreshCmb.MouseLeave += new EventHandler(btnRefreshCmb_MouseLeave);
                                        btnRefreshCmb.MouseHover += new EventHandler(btnRefreshCmb_MouseHover);
                                        pnlIndexes.Controls.Add(btnRefreshCmb);

                                        GetListValuesFromPortalOnBackground(cmbList);
                                    }
                                }
                                break;
                            case "TEXT":
                                txtLink = new System.Windows.Forms.TextBox();
                                txtLink.Name = "TEXT_TextBox" + i;
                                txtLink.Tag = index.Name;
                                txtLink.Size = new Size(widhCtrl, 21);
                                txtLink.Location = new Point(145, i * 40);
                                txtLink.TextChanged += new EventHandler(txtLibelle_TextChanged);
                                pnlIndexes.Controls.Add(txtLink);
                                break;
                            case "STRING":
                                txtLink = new System.Windows.Forms.TextBox();
                                txtLink.Name = "STRING_TextBox" + i;
                                txtLink.Tag = index.Name;

                                txtLink.Size = new Size(widhCtrl, 21);
                                txtLink.Location = new Point(145, i * 40);
                                txtLink.TextChanged += new EventHandler(txtLibelle_TextChanged);
                                pnlIndexes.Controls.Add(txtLink);
                                break;
                            case "VARCHAR":
                                // A VARCHAR index without a list ID becomes a plain text box with
                                // the STRING_ prefix; with a list ID it is built like a LIST
                                // combo.
                                if (index.oIndexList.ID.Trim().Equals(""))
                                {
                                    txtLink = new System.Windows.Forms.TextBox();
                                    txtLink.Name = "STRING_TextBox" + i;
                                    txtLink.Tag = index.Name;

                                    txtLink.Size = new Size(widhCtrl, 21);
                                    txtLink.Location = new Point(145, i * 40);
                                    txtLink.TextChanged += new EventHandler(txtLibelle_TextChanged);
                                    pnlIndexes.Controls.Add(txtLink);
                                }
                                else
                                {
                                    oldMaxLvl = 0;
                                    cmbList = new ComboBox();
                                    oldListId = index.ID;
                                    cmbList.Name = "cmbList" + i + "_" + index.Name + "_" + index.ID;
                                    cmbList.Tag = index.oIndexList.ID;
                                    cmbList.Size = new Size(widhCtrl, 21);
                                    cmbList.Location = new Point(145, i * 40);
                                    cmbList.SelectedIndexChanged += new EventHandler(cmbList_SelectedIndexChanged);
                                    cmbList.KeyPress += new KeyPressEventHandler(cmbList_KeyPress);
                                    cmbList.DropDown += new EventHandler(cmbList_DropDown);
                                    cmbList.TextChanged += new EventHandler(cmbList_TextChanged);
                                    cmbList.Validating += new CancelEventHandler(cmbList_Validating);
                                    cmbList.DisplayMember = "Name";
                                    cmbList.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                                    cmbList.AutoCompleteSource = AutoCompleteSource.ListItems;
                                    pnlIndexes.Controls.Add(cmbList);

                                    if (SyviRioApi.ObSetting.UseDMSDataCache)
                                    {
                                        btnRefreshCmb = new Button();
                                        btnRefreshCmb.Size = imageSize;
                                        btnRefreshCmb.Location = new Point(145 + widhCtrl + 5, i * 40);
                                        btnRefreshCmb.Name = "btnRefreshCmb" + i + "_" + index.Name + "_" + index.ID;
                                        btnRefreshCmb.Tag = index.oIndexList.ID;

                                        btnRefreshCmb.Image = GetImage();
                                        btnRefreshCmb.FlatStyle = FlatStyle.Flat;
                                        btnRefreshCmb.FlatAppearance.BorderSize = 0;

                                        btnRefreshCmb.MouseDown += new MouseEventHandler(btnRefreshCmb_MouseDown);
                                        btnRefreshCmb.MouseLeave += new EventHandler(btnRefreshCmb_MouseLeave);
                                        btnRefreshCmb.MouseHover += new EventHandler(btnRefreshCmb_MouseHover);
                                        btnRefreshCmb.Click += new EventHandler(btnRefreshCmb_Click);
                                        pnlIndexes.Controls.Add(btnRefreshCmb);

                                        GetListValuesFromPortalOnBackground(cmbList);
                                    }
                                }
                                break;
                            case "SUBLIST":

                                // When levels holds an entry whose ParentIndexId equals this
                                // index's ParentIndex, its LevelNum and FirstLevel are reused;
                                // otherwise this sublist is one level deeper than the last and a
                                // new Level is recorded. Example: a LIST with ID 7 followed by a
                                // SUBLIST with ParentIndex 7 starts levels and gets Tag 7_7_1; a
                                // next SUBLIST with ParentIndex 9, if no recorded level matches 9,
                                // gets Tag 9_7_2.
                                if (levels != null && levels.Count > 0)
                                {
                                    Level oldLvl = new Level();
                                    try
                                    {
                                        // First throws when no level matches, and the catch turns
                                        // that into null.
                                        oldLvl = levels.Where(l => l.ParentIndexId.Equals(index.ParentIndex)).First();
                                    }
                                    catch (Exception)
                                    {
                                        oldLvl = null;
                                    }
                                    if (oldLvl != null && !string.IsNullOrEmpty(oldLvl.ParentIndexId))
                                    {
                                        oldMaxLvl = oldLvl.LevelNum;
                                        oldListId = oldLvl.FirstLevel;
                                    }
                                    else
                                    {
                                        oldMaxLvl = oldMaxLvl + 1;
                                        levels.Add(new Level(index.ParentIndex, oldListId, oldMaxLvl));
                                    }
                                }
                                else
                                {
                                    levels = new List<Level>();
                                    oldMaxLvl = oldMaxLvl + 1;
                                    levels.Add(new Level(index.ParentIndex, oldListId, oldMaxLvl));
                                }

                                cmbList = new ComboBox();
                                cmbList.Name = "cmbSubList" + i + "_" + index.Name + "_" + index.ID;
                                cmbList.DropDownStyle = ComboBoxStyle.DropDown;
                                cmbList.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                                cmbList.AutoCompleteSource = AutoCompleteSource.ListItems;
                                cmbList.Items.Clear();
                                // Tag holds parentIndex_listId_level; handlers use part 0 to find
                                // the children of a selected index, part 1 to find all sublists of
                                // one list and part 2 to clear deeper levels.
                                cmbList.Tag = index.ParentIndex + "_" + oldListId + "_" + oldMaxLvl;
                                cmbList.Size = new Size(widhCtrl, 21);
                                cmbList.Location = new Point(145, i * 40);
                                cmbList.SelectedIndexChanged += new EventHandler(cmbList_SelectedIndexChanged);
                                cmbList.KeyPress += new KeyPressEventHandler(cmbList_KeyPress);
                                cmbList.TextChanged += new EventHandler(cmbList_TextChanged);
                                cmbList.Validating += new CancelEventHandler(cmbList_Validating);
                                // Sublists start empty and get no DropDown handler, so their items
                                // arrive only when the parent selection changes or their refresh
                                // button is clicked.
                                index.oIndexList.Items = new List<IndexListItem>();
                                cmbList.DataSource = index.oIndexList.Items;
                                cmbList.DisplayMember = "Name";

                                pnlIndexes.Controls.Add(cmbList);

                                if (SyviRioApi.ObSetting.UseDMSDataCache)
                                {
                                    btnRefreshCmb = new Button();
                                    btnRefreshCmb.Size = imageSize;
                                    btnRefreshCmb.Location = new Point(145 + widhCtrl + 5, i * 40);
                                    btnRefreshCmb.Name = "btnRefreshSublistCmb" + i + "_" + index.Name + "_" + index.ID;
                                    // The Tag starts empty and is set to the sublist ID by
                                    // UpdateRefreshButton when a parent item is chosen; the button
                                    // name mirrors the combo name, so either is found from the
                                    // other by swapping the prefix.
                                    btnRefreshCmb.Tag = "";

                                    btnRefreshCmb.Image = GetImage();
                                    btnRefreshCmb.FlatStyle = FlatStyle.Flat;
                                    btnRefreshCmb.FlatAppearance.BorderSize = 0;
                                    btnRefreshCmb.MouseDown += new MouseEventHandler(btnRefreshCmb_MouseDown);
                                    btnRefreshCmb.MouseLeave += new EventHandler(btnRefreshCmb_MouseLeave);
                                    btnRefreshCmb.MouseHover += new EventHandler(btnRefreshCmb_MouseHover);
                                    btnRefreshCmb.Click += new EventHandler(btnRefreshCmb_Click);
                                    pnlIndexes.Controls.Add(btnRefreshCmb);
                                }
                                break;
                            // NUMBER, INT and DECIMAL boxes share the NUMBER_ prefix and differ in
                            // their Validated handler: whole numbers for NUMBER and INT, decimals
                            // for DECIMAL.
                            case "NUMBER":
                                txtLink = new System.Windows.Forms.TextBox();
                                txtLink.Name = "NUMBER_TextBox" + i;
                                txtLink.Tag = index.Name;

                                txtLink.Size = new Size(widhCtrl, 21);
                                txtLink.Location = new Point(145, i * 40);
                                txtLink.Validated += new EventHandler(NumericValidated);
                                txtLink.TextChanged += new EventHandler(txtLibelle_TextChanged);
                                pnlIndexes.Controls.Add(txtLink);
                                break;
                            case "INT":
                                {

                                    txtLink = new System.Windows.Forms.TextBox();
                                    txtLink.Name = "NUMBER_TextBox" + i;
                                    txtLink.Tag = index.Name;

                                    txtLink.Size = new Size(widhCtrl, 21);
                                    txtLink.Location = new Point(145, i * 40);
                                    txtLink.Validated += new EventHandler(NumericValidated);
                                    txtLink.TextChanged += new EventHandler(txtLibelle_TextChanged);
                                    pnlIndexes.Controls.Add(txtLink);

                                    // An auto-increment index shows as a disabled, 20-pixel-wide
                                    // box holding 1, with an explanatory label 25 pixels right of
                                    // its left edge.
                                    if (index.IsAutoincrement)
                                    {

                                        txtLink.Enabled = false;
                                        txtLink.Text = "1";
                                        txtLink.Width = 20;
                                        System.Windows.Forms.Label lblAutoIncrement = new System.Windows.Forms.Label();
                                        lblAutoIncrement.Text = I18n._("OfficeAPI.label.AutoIncrementIndex");
                                        lblAutoIncrement.Location = new Point((txtLink.Location.X) + 25, i * 40);
                                        lblAutoIncrement.Size = new Size(widhCtrl, 21);
                                        pnlIndexes.Controls.Add(lblAutoIncrement);
                                    }
                                }
                                break;
                            case "DECIMAL":
                                txtLink = new System.Windows.Forms.TextBox();
                                txtLink.Name = "NUMBER_TextBox" + i;
                                txtLink.Tag = index.Name;

                                txtLink.Size = new Size(widhCtrl, 21);
                                txtLink.Location = new Point(145, i * 40);
                                txtLink.Validated += new EventHandler(DecimalValidated);
                                txtLink.TextChanged += new EventHandler(txtLibelle_TextChanged);
                                pnlIndexes.Controls.Add(txtLink);
                                break;

                            case "BOOLEAN":
                                System.Windows.Forms.CheckBox chkBox = new System.Windows.Forms.CheckBox();
                                chkBox.Name = "BOOLEAN" + i;
                                chkBox.Tag = index.Name;
                                chkBox.Location = new Point(145, i * 40);
                                chkBox.CheckedChanged += new EventHandler(ckBox_CheckedChanged);
                                pnlIndexes.Controls.Add(chkBox);
                                break;
                            case "USER_GROUP":
                                cmbList = new ComboBox();
                                // This name has no underscore-separated parts after the prefix;
                                // handlers recognise it by the USER_GROUP prefix and read the
                                // index name from Tag.
                                cmbList.Name = "USER_GROUP" + i;
                                cmbList.DropDownStyle = ComboBoxStyle.DropDown;
                                cmbList.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                                cmbList.AutoCompleteSource = AutoCompleteSource.ListItems;
                                cmbList.Items.Clear();
                                cmbList.Tag = index.Name;
                                cmbList.Size = new Size(widhCtrl, 21);
                                cmbList.Location = new Point(145, i * 40);
                                cmbList.SelectedIndexChanged += new EventHandler(cmbList_SelectedIndexChanged);
                                cmbList.DropDown += new EventHandler(cmbList_DropDown);
                                cmbList.KeyPress += new KeyPressEventHandler(cmbList_KeyPress);
                                cmbList.TextChanged += new EventHandler(cmbList_TextChanged);
                                cmbList.Validating += new CancelEventHandler(cmbList_Validating);
                                index.oIndexList.Items = new List<IndexListItem>();
                                cmbList.DataSource = index.oIndexList.Items;
                                cmbList.DisplayMember = "Name";

                                pnlIndexes.Controls.Add(cmbList);

                                if (SyviRioApi.ObSetting.UseDMSDataCache)
                                {
                                    btnRefreshCmb = new Button();
                                    btnRefreshCmb.Size = imageSize;
                                    btnRefreshCmb.Location = new Point(145 + widhCtrl + 5, i * 40);
                                    // Each user-group refresh button gets this fixed name, which
                                    // btnRefreshCmb_Click checks because its Tag is empty.
                                    btnRefreshCmb.Name = "btnRefreshUserGroup";
                                    btnRefreshCmb.Tag = "";

                                    btnRefreshCmb.Image = GetImage();
                                    btnRefreshCmb.FlatStyle = FlatStyle.Flat;
                                    btnRefreshCmb.FlatAppearance.BorderSize = 0;
                                    btnRefreshCmb.MouseDown += new MouseEventHandler(btnRefreshCmb_MouseDown);
                                    btnRefreshCmb.MouseLeave += new EventHandler(btnRefreshCmb_MouseLeave);
                                    btnRefreshCmb.MouseHover += new EventHandler(btnRefreshCmb_MouseHover);
                                    btnRefreshCmb.Click += new EventHandler(btnRefreshCmb_Click);
                                    pnlIndexes.Controls.Add(btnRefreshCmb);
                                }
                                break;
                        }

                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            finally
            {
                // Lets the new controls paint before returning, also after an exception.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Passes straight through to SyviRioApi.quitInprogress.
        /// </summary>
        public static void quitInprogress()
        {
            SyviRioApi.quitInprogress();
        }

        /// <summary>
        /// When focus leaves a combo with no selected item, text that matches no item exactly is
        /// not kept for USER_GROUP indexes or indexes that do not allow new list items: the first
        /// item is selected, which is the blank entry InitComboBoxData puts first, or the text is
        /// cleared when there are no items. Validation is never cancelled, so focus always moves
        /// on, and if no workflow index has the derived name the text is left alone.
        /// </summary>
        static void cmbList_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                ComboBox cmb = (ComboBox)sender;
                if (cmb != null && cmb.SelectedItem == null)
                {
                    string indexName;
                    // USER_GROUP names cannot be split on '_' like the others, so their index name
                    // comes from Tag.
                    if (cmb.Name.StartsWith("USER_GROUP"))
                    {
                        indexName = cmb.Tag.ToString();
                    }
                    else
                    {
                        indexName = cmb.Name.Split('_')[1];
                    }
                    OfficeAPI.Models.Index_Dom iDom = _curentWorkflow.Indexs.Find(i => i.Name == indexName);
                    if (iDom != null)
                    {
                        if (!iDom.AllowAddListItem || iDom.Type == "USER_GROUP")
                        {
                            if (cmb.FindStringExact(cmb.Text) < 0)
                            {
                                if (cmb.Items.Count > 0)
                                {
                                    cmb.SelectedItem = cmb.Items[0];

                                }
                                else
                                {
                                    cmb.Text = string.Empty;
                                }

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }
        /// <summary>
        /// Typing into a list or sublist combo, where no item is selected, empties the sublists
        /// that depend on it, then recomputes the folder and document names. Part 2 of the name is
        /// the combo's index ID: for a cmbList it is matched against part 1 of sublist Tags, for a
        /// cmbSubList against part 0.
        /// </summary>
        private static void cmbList_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ComboBox cmb = (ComboBox)sender;
                if (!cmb.Name.StartsWith("USER_GROUP"))
                {
                    if (cmb != null && cmb.SelectedItem == null)
                    {
                        string idIndex;
                        idIndex = cmb.Name.Split('_')[2];
                        if (cmb.Name.StartsWith("cmbList"))
                        {
                            FindAndClearChildrensOfList(idIndex);
                        }
                        if (cmb.Name.StartsWith("cmbSubList"))
                        {
                            FindAndClearChildrensOfSublist(idIndex, cmb.Name);
                        }
                    }
                }
                SetFolderAndDocNaming(ref _labelFolderNamingValue, ref _labelDocNamingValue);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Darkens the icon background, through ChangeColorBrightness at -0.4, while the pointer
        /// rests on the button; MouseDown does the same and MouseLeave restores it.
        /// </summary>
        private static void btnRefreshCmb_MouseHover(object sender, EventArgs e)
        {
            var properties = new FontManager.Properties(FontIcon.Sync)
            {
                BackColor = FontManager.ChangeColorBrightness(OfficeConst.PrincipalColor, -0.4f),
                ForeColor = Color.FromName(OfficeConst.ForeColor),
                Size = 24
            };

            ((Button)sender).Image = properties.AsImage();
        }

        /// <summary>
        /// Restores the normal icon, the same image GetImage builds.
        /// </summary>
        private static void btnRefreshCmb_MouseLeave(object sender, EventArgs e)
        {
            var properties = new FontManager.Properties(FontIcon.Sync)
            {
                BackColor = OfficeConst.PrincipalColor,
                ForeColor = Color.FromName(OfficeConst.ForeColor),
                Size = 24
            };

            ((Button)sender).Image = properties.AsImage();
        }

        /// <summary>
        /// Shows the darkened icon while the button is pressed.
        /// </summary>
        private static void btnRefreshCmb_MouseDown(object sender, MouseEventArgs e)
        {
            var properties = new FontManager.Properties(FontIcon.Sync)
            {
                BackColor = FontManager.ChangeColorBrightness(OfficeConst.PrincipalColor, -0.4f),
                ForeColor = Color.FromName(OfficeConst.ForeColor),
                Size = 24
            };

            ((Button)sender).Image = properties.AsImage();
        }

        /// <summary>
        /// A button with a list ID in its Tag drops that list's cache file and fetches it again;
        /// the user-group button, whose Tag is empty, fetches users and groups. Only sublist
        /// buttons put the result into their combo here; other combos load their data again in
        /// cmbList_DropDown. A sublist button whose Tag is still empty, because no parent item has
        /// been chosen, loads an empty list, leaving only the blank entry.
        /// </summary>
        private static void btnRefreshCmb_Click(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

                string lastError = string.Empty;
                Button btn = (Button)sender;
                List<IndexListItem> lstIndex = new List<IndexListItem>();

                // The null-conditional call sends a null Tag, like an empty one, on to the
                // user-group check.
                if (!string.IsNullOrEmpty(btn.Tag?.ToString()))
                {
                    lstIndex = RefreshListFile(btn.Tag.ToString(), out lastError);
                }
                else if (btn.Name == "btnRefreshUserGroup")
                {
                    lstIndex = SyviRioApi.GetUsersGroups(false);
                }

                if (btn.Name.StartsWith("btnRefreshSublistCmb"))
                {
                    // cmbSubList{i}_{name}_{id} and btnRefreshSublistCmb{i}_{name}_{id} share
                    // their suffix, so swapping the prefix gives the combo's name.
                    var cmbCtrlId = btn.Name.Replace("btnRefreshSublistCmb", "cmbSubList");
                    var findedControl = _pnlIndexes.Controls.Find(cmbCtrlId, false).FirstOrDefault();

                    if (findedControl != null)
                    {
                        var foundCombobox = findedControl as ComboBox;
                        if (foundCombobox != null)
                        {
                            InitComboBoxData(lstIndex, foundCombobox);
                        }
                    }
                }

                if (!String.IsNullOrEmpty(lastError))
                {
                    // lastError is itself a translation key and goes through I18n before it is
                    // inserted into the message.
                    MessageBox.Show(String.Format(I18n._("OfficeApi.Utilities.ErrorMsgListesValues"), I18n._(lastError)), I18n._("error"), MessageBoxButtons.OK, MessageBoxIcon.Error); //Erreur de récupération des valeurs de liste
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes ListPortalFolder plus idList plus .json when present, then asks SyviRioApi for
        /// the list items; lastError receives the error key from that call.
        /// </summary>
        public static List<IndexListItem> RefreshListFile(string idList, out string lastError)
        {
            if (File.Exists(OfficeConst.ListPortalFolder + idList + ".json"))
            {
                Utilities.DeleteFile(OfficeConst.ListPortalFolder + idList + ".json");
            }

            return SyviRioApi.GetListItems(idList, out lastError);
        }

        /// <summary>
        /// Starts a BackgroundWorker only when the list's cache file is missing. The worker is new
        /// on each call, so the -= lines find nothing to remove and each handler is attached once.
        /// </summary>
        private static void GetListValuesFromPortalOnBackground(ComboBox cmbList)
        {
            if (!File.Exists(OfficeConst.ListPortalFolder + cmbList.Tag + ".json"))
            {
                BackgroundWorker backgroundWorkerFillList = new BackgroundWorker();
                backgroundWorkerFillList.DoWork -= new DoWorkEventHandler(backgroundWorkerFillList_DoWork);
                backgroundWorkerFillList.DoWork += new DoWorkEventHandler(backgroundWorkerFillList_DoWork);
                backgroundWorkerFillList.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundWorkerFillList_RunWorkerCompleted);
                backgroundWorkerFillList.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerFillList_RunWorkerCompleted);
                backgroundWorkerFillList.RunWorkerAsync(cmbList);
            }
        }

        /// <summary>
        /// Reloads a LIST, VARCHAR-list or USER_GROUP combo each time it opens. With the cache on,
        /// users and groups come from GetUsersGroups(true, ...) and list items from the JSON cache
        /// file, each value carrying its sublist ID when it has a sublist; a missing file gives an
        /// empty list. Without the cache both come from live calls and an error key is shown. The
        /// result is bound through InitComboBoxData, which adds a blank first entry.
        /// </summary>
        private static void cmbList_DropDown(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

                ComboBox cmbList = (ComboBox)sender;
                global::SyviRioApi.Common.Serialisation.ListObjectGet tmpList;

                List<IndexListItem> lstIndex = new List<IndexListItem>();
                if (SyviRioApi.ObSetting.UseDMSDataCache)
                {

                    if (cmbList.Name.StartsWith("USER_GROUP"))
                    {
                        // If no workflow index has the name held in Tag, lstIndex stays empty and
                        // the combo ends with only the blank entry.
                        Index_Dom iDom = _curentWorkflow.Indexs.Find(i => i.Name == cmbList.Tag.ToString());
                        if (iDom != null)
                            lstIndex = SyviRioApi.GetUsersGroups(true, iDom);
                    }
                    else
                    {
                        // The path is ListPortalFolder plus the list ID from Tag plus .json, the
                        // same file RefreshListFile deletes.
                        tmpList = GetValuesFromCacheFile(OfficeConst.ListPortalFolder + cmbList.Tag + ".json", typeof(global::SyviRioApi.Common.Serialisation.ListObjectGet)) as global::SyviRioApi.Common.Serialisation.ListObjectGet;
                        if (tmpList != null)
                        {
                            lstIndex.AddRange((from listValue in tmpList.values
                                               select listValue.sublist == null ?
                                                new IndexListItem(listValue.id, listValue.name, null) :
                                                new IndexListItem(listValue.id, listValue.name, listValue.idSublist)).ToList());
                        }
                    }
                }
                else
                {
                    string lastError = string.Empty;
                    if (cmbList.Name.StartsWith("USER_GROUP"))
                    {
                        Index_Dom iDom = _curentWorkflow.Indexs.Find(i => i.Name == cmbList.Tag.ToString());
                        if (iDom != null)
                            lstIndex = SyviRioApi.GetUsersGroups(false, iDom);
                    }
                    else
                    {
                        lstIndex = SyviRioApi.GetListItems(cmbList.Tag.ToString(), out lastError);
                    }

                    if (!String.IsNullOrEmpty(lastError))
                    {
                        MessageBox.Show(I18n._(lastError), I18n._("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
                InitComboBoxData(lstIndex, cmbList);

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Reads the JSON file and deserializes it to type with JavaScriptSerializer, returning
        /// null when the file is missing, empty or not valid for that type. While another handle
        /// keeps the file locked, the loop retries at once with no pause. An empty file is deleted.
        /// If reading throws, LockCondition keeps its last value, so a failure after a locked pass
        /// retries while one on the first pass ends the loop.
        /// </summary>
        public static object GetValuesFromCacheFile(string filePath, Type type)
        {
            bool LockCondition = false;
            object res = null;
            do
            {
                try
                {
                    if (File.Exists(filePath))
                    {
                        if (!IsFileLocked(filePath))
                        {

                            String jsonFromFile = File.ReadAllText(filePath);
                            if (!string.IsNullOrEmpty(jsonFromFile))
                            {

                                JavaScriptSerializer json_serializer = new JavaScriptSerializer();
                                // The limit equals the text's own length, so it is always large
                                // enough for this text, including files above the serializer's
                                // default limit.
                                json_serializer.MaxJsonLength = jsonFromFile.Length;
                                try
                                {

                                    res = json_serializer.Deserialize(jsonFromFile, type);
                                }
                                catch (Exception)
                                {

                                    // The file text itself goes through I18n and is shown with a
                                    // hint to use the refresh button, which deletes and refetches
                                    // the file.
                                    MessageBox.Show(I18n._(jsonFromFile) + "\n" + I18n._("OfficeApi.Utilities.RefreshRequestFromBtn"), I18n._("error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                                }

                            }
                            else
                                DeleteFile(filePath);
                            LockCondition = false;
                        }
                        else
                            LockCondition = true;

                    }
                }
                catch (Exception ex)
                {
                    LogFileManager.Error("", typeof(Utilities), ex);
                }
            } while (LockCondition);
            return res;
        }
        /// <summary>
        /// Tries to open the file for reading with no sharing; any IOException counts as locked,
        /// and since FileNotFoundException is an IOException a missing file also gives true. Other
        /// exceptions, such as UnauthorizedAccessException, are not caught and reach the caller.
        /// </summary>
        public static bool IsFileLocked(string file)
        {
            FileStream stream = null;

            try
            {
                FileInfo fileInfo = new FileInfo(file);
                stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (IOException e)
            {
                LogFileManager.Info("", typeof(Utilities), e);
                return true;
            }
            finally
            {
                if (stream != null)
                {
                    stream.Close();
                }
            }

            //file is not locked
            return false;
        }

        /// <summary>
        /// Nothing is done on completion; DoWork already catches and logs its own errors.
        /// </summary>
        static void backgroundWorkerFillList_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Calls GetListItems for the combo's list ID on the worker thread and discards the
        /// returned items, then sets the combo's DropDownStyle; the combo itself gets its items
        /// when it drops down.
        /// </summary>
        static void backgroundWorkerFillList_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                string lastError = string.Empty;
                ComboBox cmbList = e.Argument as ComboBox;
                SyviRioApi.GetListItems(cmbList.Tag.ToString(), out lastError);
                cmbList.DropDownStyle = ComboBoxStyle.DropDown;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Closes the open list on any key, so typing goes to the text and its autocomplete rather
        /// than the dropped list.
        /// </summary>
        static void cmbList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                ((ComboBox)sender).DroppedDown = false;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// When a list or sublist item is chosen, each other sublist whose Tag part 0 equals this
        /// combo's index ID is updated: with the cache on its refresh button learns the item's
        /// sublist ID, then it is loaded with that sublist's values, or, when the item has no
        /// sublist, dependent combos are cleared through ClearSubcontrols. The folder and document
        /// names are recomputed afterwards for every combo, USER_GROUP included.
        /// </summary>
        static void cmbList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var cmb = (ComboBox)sender;
                if (!cmb.Name.StartsWith("USER_GROUP"))
                {

                    if (cmb != null && cmb.SelectedItem != null)
                    {
                        IndexListItem iDomLi = cmb.SelectedItem as IndexListItem;
                        string parentIndexId;
                        // Part 2 of the name is this combo's index ID, e.g. 17 in
                        // cmbList2_Client_17.
                        parentIndexId = cmb.Name.Split('_')[2];

                        foreach (var ctrl in _pnlIndexes.Controls)
                        {
                            if (ctrl.GetType().Equals(typeof(System.Windows.Forms.ComboBox)) && (((ComboBox)ctrl).Name.StartsWith("cmbSubList")))
                            {
                                if (ctrl.GetType().Equals(typeof(System.Windows.Forms.ComboBox)) && !((ComboBox)ctrl).Name.Equals(cmb.Name)
                                 && (!String.IsNullOrEmpty(((ComboBox)ctrl).Tag.ToString())) && ((ComboBox)ctrl).Tag.ToString().Split('_')[0].Equals(parentIndexId))
                                {

                                    if (SyviRioApi.ObSetting.UseDMSDataCache)
                                    {
                                        UpdateRefreshButton(((ComboBox)ctrl).Name, iDomLi.SublistId);
                                    }

                                    if (iDomLi.SublistId != null)
                                    {
                                        LoadDataForComboBox(iDomLi.SublistId, ctrl);
                                    }
                                    else
                                        ClearSubcontrols(cmb, parentIndexId);
                                }
                            }
                        }
                    }
                }
                SetFolderAndDocNaming(ref _labelFolderNamingValue, ref _labelDocNamingValue);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Fills control, which must be a ComboBox, with the items of list subListId: from the JSON
        /// cache file when the cache is on and the file exists, otherwise from a live GetListItems
        /// call whose error key is not shown. A cache file that cannot be read or deserialized
        /// gives an empty list.
        /// </summary>
        private static void LoadDataForComboBox(string subListId, object control)
        {
            try
            {
                if (SyviRioApi.ObSetting.UseDMSDataCache && File.Exists(OfficeConst.ListPortalFolder + subListId + ".json"))
                {
                    List<IndexListItem> lstIndex = new List<IndexListItem>();
                    global::SyviRioApi.Common.Serialisation.ListObjectGet tmpList = GetValuesFromCacheFile(OfficeConst.ListPortalFolder + subListId + ".json", typeof(global::SyviRioApi.Common.Serialisation.ListObjectGet)) as global::SyviRioApi.Common.Serialisation.ListObjectGet;
                    if (tmpList != null)
                    {
                        lstIndex.AddRange((from listValue in tmpList.values
                                           select listValue.sublist == null ?
                                            new IndexListItem(listValue.id, listValue.name, null) :
                                            new IndexListItem(listValue.id, listValue.name, listValue.idSublist)).ToList());
                    }
                    ComboBox foundCombobox = (ComboBox)control;
                    InitComboBoxData(lstIndex, foundCombobox);
                }
                else
                {
                    string lastError = string.Empty;

                    List<IndexListItem> lstIndex = SyviRioApi.GetListItems(subListId, out lastError);
                    ComboBox foundCombobox = (ComboBox)control;
                    InitComboBoxData(lstIndex, foundCombobox);
                }

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// For a top-level combo, clears each sublist of its list, one whose Tag part 1 equals
        /// idIndex. For a sublist, clears sublists of the same list (part 1) at a deeper level
        /// (part 2): with cmb's Tag 7_7_1, sublists tagged 9_7_2 and 12_7_3 are cleared, while
        /// 7_7_1 itself and any tagged with list 8 are kept. Names are recomputed in both cases; a
        /// level that is not an integer makes int.Parse throw, which is logged and stops the pass.
        /// </summary>
        private static void ClearSubcontrols(ComboBox cmb, string idIndex)
        {
            try
            {
                if (cmb.Name.StartsWith("cmbList"))
                {
                    FindAndClearChildrensOfList(idIndex);
                    SetFolderAndDocNaming(ref _labelFolderNamingValue, ref _labelDocNamingValue);
                }
                else
                {
                    foreach (var uiCtrl in _pnlIndexes.Controls)
                    {
                        if (uiCtrl.GetType().Equals(typeof(System.Windows.Forms.ComboBox)) && (((ComboBox)uiCtrl).Name.StartsWith("cmbSubList")))
                        {
                            ComboBox cmbx = (ComboBox)uiCtrl;
                            if (cmbx.Tag.ToString().Split('_')[1].Equals(cmb.Tag.ToString().Split('_')[1])
                                    && int.Parse(cmbx.Tag.ToString().Split('_')[2]) > int.Parse(cmb.Tag.ToString().Split('_')[2]))
                            {
                                ClearCombobox(cmbx);
                            }
                        }
                    }

                    SetFolderAndDocNaming(ref _labelFolderNamingValue, ref _labelDocNamingValue);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Finds the refresh button paired with a sublist combo, e.g. cmbSubList3_Region_9 gives
        /// btnRefreshSublistCmb3_Region_9, and stores sublistId in its Tag so a click refetches
        /// that sublist. Only direct children of the panel are searched; with the cache off no such
        /// button exists and nothing changes.
        /// </summary>
        private static void UpdateRefreshButton(string cmbName, string sublistId)
        {
            try
            {
                var btnCtrlId = "btnRefreshSublistCmb" + cmbName.Replace("cmbSubList", "");
                var findedControl = _pnlIndexes.Controls.Find(btnCtrlId, false).FirstOrDefault();
                var foundBtn = findedControl as Button;
                if (foundBtn != null)
                    foundBtn.Tag = sublistId;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Any checkbox change refreshes the folder and document names.
        /// </summary>
        public static void ckBox_CheckedChanged(object sender, EventArgs e)
        {
            SetFolderAndDocNaming(ref _labelFolderNamingValue, ref _labelDocNamingValue);
        }

        /// <summary>
        /// Returns a width fitting the widest item name in the combo's font plus a vertical
        /// scrollbar; an empty combo gives just the scrollbar width. Every item must be an
        /// IndexListItem, or the cast throws to the caller.
        /// </summary>
        private static int SetDropDownWidth_comboBox(ComboBox cb)
        {
            int maxWidth = 0;
            int temp = 0;

            foreach (var item in cb.Items)
            {
                temp = TextRenderer.MeasureText(((IndexListItem)item).Name, cb.Font).Width;
                if (temp > maxWidth)
                {
                    maxWidth = temp;
                }
            }
            return maxWidth + SystemInformation.VerticalScrollBarWidth;
        }

        /// <summary>
        /// Same measure for a combo of Workflow items; an item of another type stops the loop, is
        /// logged, and the width measured so far is returned.
        /// </summary>
        public static int SetDropDownWidth_comboBoxWf(ComboBox cb)
        {
            int maxWidth = 0;
            int temp = 0;
            try
            {

                foreach (var item in cb.Items)
                {
                    temp = TextRenderer.MeasureText(((OfficeAPI.Models.Workflow)item).Name, cb.Font).Width;
                    if (temp > maxWidth)
                    {
                        maxWidth = temp;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            return maxWidth + SystemInformation.VerticalScrollBarWidth;
        }


        /// <summary>
        /// Inserts a blank item with empty ID and name at position 0 of indexListItems, which
        /// changes the caller's list, binds the list as the combo's data source showing Name, and
        /// widens the drop-down to fit. cmbList_Validating falls back to Items[0], which is this
        /// blank item.
        /// </summary>
        private static void InitComboBoxData(List<IndexListItem> indexListItems, ComboBox comboBox)
        {
            try
            {

                indexListItems.Insert(0, new IndexListItem("", string.Empty));
                comboBox.DisplayMember = "Name";
                comboBox.DataSource = indexListItems;
                comboBox.DropDownWidth = SetDropDownWidth_comboBox(comboBox);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Shows the date in short format while the picker is checked and blanks the display with
        /// the one-space custom format while it is not, then recomputes the names.
        /// </summary>
        private static void dtPicker_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                DateTimePicker dtPicker = (DateTimePicker)sender;
                if (dtPicker.Checked)
                    dtPicker.Format = DateTimePickerFormat.Short;
                else
                {
                    dtPicker.Format = DateTimePickerFormat.Custom;
                    dtPicker.CustomFormat = " ";
                }
                SetFolderAndDocNaming(ref _labelFolderNamingValue, ref _labelDocNamingValue);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Each keystroke in a text index re-reads the whole panel to refresh the names.
        /// </summary>
        private static void txtLibelle_TextChanged(object sender, EventArgs e)
        {
            SetFolderAndDocNaming(ref _labelFolderNamingValue, ref _labelDocNamingValue);
        }

        /// <summary>
        /// Does nothing unless the current workflow's Auto flag is set; otherwise re-reads the
        /// panel, interprets the naming grammar and writes the folder and document names into the
        /// two labels. It reads the static fields, so DrawIndexeOnSelectedWorkFlowChanged must have
        /// run first; otherwise _curentWorkflow is null and the call throws, as nothing here
        /// catches.
        /// </summary>
        public static void SetFolderAndDocNaming(ref Label labelFolderNamingValue, ref Label labelDocNamingValue, string docName = null)
        {
            if (_curentWorkflow.Auto)
            {
                string folderNaming = string.Empty;
                string docNaming = string.Empty;
                SetFolderAndDocNaming(_curentWorkflow, _pnlIndexes, ref folderNaming, ref docNaming, docName);
                labelFolderNamingValue.Text = folderNaming;
                labelDocNamingValue.Text = docNaming;
            }
        }

        /// <summary>
        /// Binds a new empty list, so the combo ends with only the blank entry from
        /// InitComboBoxData.
        /// </summary>
        private static void ClearCombobox(ComboBox cmbx)
        {
            try
            {
                InitComboBoxData(new List<IndexListItem>(), cmbx);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Empties each sublist combo whose Tag part 1, its list ID, equals idIndex, and blanks the
        /// Tag of its refresh button so a click loads nothing until a parent item is chosen again.
        /// </summary>
        private static void FindAndClearChildrensOfList(string idIndex)
        {
            try
            {
                foreach (var uiCtrl in _pnlIndexes.Controls)
                {
                    if (uiCtrl.GetType().Equals(typeof(System.Windows.Forms.ComboBox)) && (((ComboBox)uiCtrl).Name.StartsWith("cmbSubList")))
                    {
                        ComboBox cmbx = (ComboBox)uiCtrl;
                        if (cmbx.Tag.ToString().Split('_')[1].Equals(idIndex))
                        {
                            UpdateRefreshButton(cmbx.Name, string.Empty);
                            ClearCombobox(cmbx);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Empties only sublists whose Tag part 0, their parent index, equals idIndex, skipping the
        /// combo being typed into, and blanks their refresh buttons' Tags.
        /// </summary>
        private static void FindAndClearChildrensOfSublist(string idIndex, string parentComboboxName)
        {
            try
            {
                foreach (var uiCtrl in _pnlIndexes.Controls)
                {
                    if (uiCtrl.GetType().Equals(typeof(System.Windows.Forms.ComboBox)) && (((ComboBox)uiCtrl).Name.StartsWith("cmbSubList")) && !((ComboBox)uiCtrl).Name.Equals(parentComboboxName))
                    {
                        ComboBox cmbx = (ComboBox)uiCtrl;
                        if (cmbx.Tag.ToString().Split('_')[0].Equals(idIndex))
                        {
                            UpdateRefreshButton(cmbx.Name, string.Empty);
                            ClearCombobox(cmbx);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Shows the wait form modally to load the workflows; only when it reports PortalSynchro
        /// does the workflow form open, also modally, for docFullName with the loaded workflows.
        /// </summary>
        public static void ShowfrmOfficeWorkFlow(SyviRioPortalSetting obpSettings, string docFullName)
        {
            try
            {
                frmWait frmWait = new frmWait(obpSettings, OfficeConst.LoadAction.WF, false, true);
                frmWait.ShowDialog();
                if (frmWait.PortalSynchro)
                {
                    frmOfficeWorkFlow frmOfficeWorkFlow = new frmOfficeWorkFlow(new FileInfo(docFullName), frmWait.Workflows);
                    frmOfficeWorkFlow.ShowDialog();
                }

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }
        /// <summary>
        /// Returns true only when the FileInfo constructor throws for the path, such as for a
        /// format it does not support; any path it accepts gives false, whether or not the file
        /// exists.
        /// </summary>
        public static bool IsWebDavFile(string fileFullPath)
        {
            bool isWebDav = false;
            try
            {
                FileInfo f = new FileInfo(fileFullPath);
                isWebDav = false;
            }
            catch (Exception ex)
            {
                isWebDav = true;
                LogFileManager.Error("", typeof(Utilities), ex);
            }
            return isWebDav;
        }

        /// <summary>
        /// Tries name_0, name_1 and so on in TempFolder, not in the original file's folder, and
        /// returns the first full path not yet taken, so a suffix is always added. docExtension is
        /// appended as given and needs its dot: C:\a\Report.docx with .pdf gives TempFolder plus
        /// Report_0.pdf, or Report_1.pdf if that exists.
        /// </summary>
        public static string GetUniqueFileName(string fullPath, string docExtension)
        {
            int i = 0;
            string rename;
            string name = System.IO.Path.GetFileNameWithoutExtension(fullPath);
            string newFileFullPath;
            do
            {
                rename = name + "_" + i + docExtension;
                newFileFullPath = OfficeConst.TempFolder + rename;
                i++;
            } while (System.IO.File.Exists(newFileFullPath));
            LogFileManager.Debug("Nouveau nom du fichier :" + newFileFullPath, typeof(Utilities));
            return newFileFullPath;
        }

        /// <summary>
        /// Takes the upload data as object and hands its mail, workflow, indexes, document name and
        /// destination folder to UpLoadDocumentREST, which fills the two counts. An argument of
        /// another type makes the as cast give null and the next line throw.
        /// </summary>
        public static void UploadRest(object uploadMailData, out int nbrArchivedDocs, out int nbrErronedDocs)
        {
            var uploadMail = uploadMailData as UploadMailData;

            SyviRioApi.UpLoadDocumentREST(uploadMail.Mymail, uploadMail.Workflow, uploadMail.Indexes, uploadMail.DocName, uploadMail.IdPortalDestFolder, out nbrArchivedDocs, out nbrErronedDocs);
        }

        /// <summary>
        /// Creates the list, folder and filing-category cache folders when missing; a failure is
        /// logged and folders not yet created stay missing.
        /// </summary>
        public static void CreateCacheFolders()
        {
            try
            {
                //Check Cache folders
                if (!System.IO.Directory.Exists(OfficeConst.ListPortalFolder))
                    System.IO.Directory.CreateDirectory(OfficeConst.ListPortalFolder);
                if (!System.IO.Directory.Exists(OfficeConst.FoldersPortalFolder))
                    System.IO.Directory.CreateDirectory(OfficeConst.FoldersPortalFolder);
                if (!System.IO.Directory.Exists(OfficeConst.FilingCategoriesPortalFolder))
                    System.IO.Directory.CreateDirectory(OfficeConst.FilingCategoriesPortalFolder);
            }
            catch(Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
            }
        }

        /// <summary>
        /// Starts from the MyMailId string and replaces it with the MAPI property read through the
        /// mail item's PropertyAccessor. If the read throws, for instance when the mail lacks the
        /// property, the MyMailId string is returned.
        /// </summary>
        public static string GetMailMessageId(MyMail currentMail)
        {
            string mailId = currentMail.MyMailId.ToString();
            try
            {
                Microsoft.Office.Interop.Outlook.PropertyAccessor oPropertiesAccessor = currentMail.ItemMail.PropertyAccessor;
                mailId = oPropertiesAccessor.GetProperty(@"http://schemas.microsoft.com/mapi/proptag/0x1035001F");
            }
            catch (Exception ex)
            {
                LogFileManager.Info("The mail don't contain internet Header", typeof(Utilities), ex);
            }
            return mailId;
        }

        /// <summary>
        /// Records the mail as an in-progress history item under its MessageID and returns the
        /// value from DBHelperHistory.AddHistoryItem, or -1 when anything throws. The ID joins
        /// SyviRioApi.InprogressList before the database insert, so it stays listed even when the
        /// insert fails.
        /// </summary>
        public static int AddHistoryItem(MyMail currentMail, string workflowName)
        {
            try
            {
                HistoryItem historicItem = new HistoryItem();
                historicItem.FilingId = currentMail.MyMailId.ToString();
                historicItem.FileId = currentMail.MessageID;
                historicItem.Title = currentMail.MailSubject;
                historicItem.Status = DOMEnum.StatusDocument.InProgress.ToString();
                historicItem.Rule = workflowName;
                SyviRioApi.InprogressList.Add(historicItem.FileId);
                return DBHelperHistory.AddHistoryItem(historicItem);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
                return -1;
            }
        }

        /// <summary>
        /// Records one attachment as an in-progress item whose FileId is the message ID plus _ and
        /// i, e.g. X_2 for message ID X and i = 2, so each attachment of a mail gets its own ID.
        /// Returns the insert result, or -1 on failure, again after the ID has joined
        /// InprogressList.
        /// </summary>
        public static int AddAttachementOfHistoryItem(MyMail currentMail, string title, string workflowName, int i)
        {
            try
            {
                HistoryItem hi = new HistoryItem();
                hi.FilingId = currentMail.MyMailId.ToString();
                hi.FileId = Utilities.GetMailMessageId(currentMail) + "_" + i;
                hi.Title = title;
                hi.Status = DOMEnum.StatusDocument.InProgress.ToString();
                hi.Rule = workflowName;
                SyviRioApi.InprogressList.Add(hi.FileId);
                int idHistoryParent = DBHelperHistory.AddHistoryItem(hi);
                LogFileManager.Info("IdHistoryItem :" + idHistoryParent, typeof(Utilities));

                return idHistoryParent;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(Utilities), ex);
                return -1;
            }
        }
    }
}
