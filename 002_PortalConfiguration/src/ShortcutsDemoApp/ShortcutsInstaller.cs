/*
 * Installer custom action that puts a shortcut to the executing assembly on the desktop and in a
 * program-menu subfolder, and removes shortcuts on uninstall or rollback. The shortcut name,
 * target and description are read lazily from the cached properties. Install and DeleteShortcuts
 * both build paths by appending OfficeConst.ConfigShortcutPath to a base folder. Errors during
 * shortcut creation or deletion are shown in message boxes rather than thrown, so they do not
 * abort the installer. Each message box blocks until it is dismissed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Reflection;

namespace ShortcutsDemoApp
{
    /// <summary>
    /// Lets the setup tooling discover this class and call its Install, Uninstall and Rollback
    /// overrides.
    /// </summary>
    [RunInstaller(true)]
    public class ShortcutsInstaller : Installer
    {
        private string _location;
        private string _name;
        private string _description;

        private string QuickLaunchFolder
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Internet Explorer\Quick Launch";
            }
        }

        /// <summary>
        /// Lazily cached on first read. The location is that of this installer's own assembly, so
        /// the shortcut launches the assembly that contains this class.
        /// </summary>
        private string ShortcutTarget
        {
            get
            {
                if (this._location == null)
                    this._location = Assembly.GetExecutingAssembly().Location;
                return this._location;
            }
        }

        private string ShortcutName
        {
            get
            {
                if (this._name == null)
                    this._name = OfficeAPI.OfficeConst.ConfigShortcutName;
                return this._name;
            }
        }

        /// <summary>
        /// Uses the same constant as ShortcutName, so the description and the file name are
        /// identical.
        /// </summary>
        private string ShortcutDescription
        {
            get
            {
                if (this._description == null)
                    this._description = OfficeAPI.OfficeConst.ConfigShortcutName;
                return this._description;
            }
        }

        public override void Install(IDictionary savedState)
        {
            base.Install(savedState);
            string folder;
            try
            {
                // The WSH shell object resolves the all-users desktop. If that COM call throws,
                // folder becomes null and the current user's desktop is used instead.
                folder = new IWshRuntimeLibrary.WshShell().SpecialFolders.Item("AllUsersDesktop").ToString();
            }
            catch
            {
                folder = null;
            }
            if (folder == null)
                folder = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            this.CreateShortcut(folder, this.ShortcutName, this.ShortcutTarget, this.ShortcutDescription);
            // ConfigShortcutPath is concatenated without Path.Combine, so the separator must come
            // from the constant itself. Create leaves an existing folder untouched.
            string path = new IWshRuntimeLibrary.WshShell().SpecialFolders.Item("AllUsersPrograms").ToString() + OfficeAPI.OfficeConst.ConfigShortcutPath;
            new DirectoryInfo(path).Create();
            this.CreateShortcut(path, this.ShortcutName, this.ShortcutTarget, this.ShortcutDescription);
            // Runs only after both shortcuts have been written.
            RefreshIcon();
        }

        public override void Uninstall(IDictionary savedState)
        {
            base.Uninstall(savedState);
            this.DeleteShortcuts();
        }

        public override void Rollback(IDictionary savedState)
        {
            base.Rollback(savedState);
            this.DeleteShortcuts();
        }

        private void CreateShortcut(string folder, string name, string target, string description)
        {
            // The .lnk extension is what makes the WSH shortcut object write a shell link. The
            // same name pattern is used by DeleteShortcut to find the file again.
            string shortcutFile = Path.Combine(folder, name + ".lnk");
            try
            {
                IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)new IWshRuntimeLibrary.WshShell().CreateShortcut(shortcutFile);
                shortcut.TargetPath = target;
                shortcut.Description = description;
                shortcut.Save();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("The shortcut \"{0}\" could not be created.\n\n{1}", shortcutFile, ex), "Create Shortcut", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Tries every location either step may have used: the all-users desktop, the user's
        /// desktop, and the user's and common program folders. It then removes the now-empty parent
        /// folders.
        /// </summary>
        private void DeleteShortcuts()
        {
            try
            {
                string allUsersDesktop = new IWshRuntimeLibrary.WshShell().SpecialFolders.Item("AllUsersDesktop").ToString();
                string startMenuFolder = Environment.GetFolderPath(Environment.SpecialFolder.StartMenu) + OfficeAPI.OfficeConst.ConfigShortcutPath;
                this.DeleteShortcut(allUsersDesktop, this.ShortcutName);
                this.DeleteShortcut(startMenuFolder, this.ShortcutName);
                this.DeleteShortcut(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), this.ShortcutName);
                string programsFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonPrograms) + OfficeAPI.OfficeConst.ConfigShortcutPath;
                this.DeleteShortcut(programsFolder, this.ShortcutName);
                // Deletes the menu subfolder itself once its shortcut is gone.
                OfficeAPI.Utilities.DeleteDirectory(programsFolder);
                System.Threading.Thread.Sleep(2000);
                // Counts the parent folders to inspect. For example, "\X\Y" splits into 2 parts,
                // giving 1 level, so only X is checked.
                int parentLevels = OfficeAPI.OfficeConst.ConfigShortcutPath.Split(new[] { "\\" }, StringSplitOptions.RemoveEmptyEntries).Length - 1;
                int index = 0;
                string parentFolder = Directory.GetParent(programsFolder).ToString();
                // Each level waits two seconds, so the cleanup takes at least 2 s plus 2 s per
                // parent level. If a folder is missing, GetFiles throws, and the remaining levels
                // are skipped through the outer catch.
                while (index < parentLevels)
                {
                    System.Threading.Thread.Sleep(2000);
                    // A folder is removed only if it holds no files and no subfolders.
                    if (Directory.GetFiles(parentFolder).Length == 0 && Directory.GetDirectories(parentFolder).Length == 0)
                    {
                        OfficeAPI.Utilities.DeleteDirectory(parentFolder);
                    }
                    parentFolder = Directory.GetParent(parentFolder).ToString();
                    ++index;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Some shortcuts could not be deleted.\n\n{0}", ex.Message), "Delete Shortcut", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void DeleteShortcut(string folder, string name)
        {
            string fileName = Path.Combine(folder, name + ".lnk");
            FileInfo fileInfo = new FileInfo(fileName);
            // A missing shortcut is silently skipped, so deleting from locations that were never
            // used is harmless.
            if (!fileInfo.Exists)
                return;
            try
            {
                fileInfo.Delete();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("The shortcut \"{0}\" could not be deleted.\n\n{1}", fileName, ex), "Delete Shortcut", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void RefreshIcon()
        {
            try
            {
                // RefreshIcon.bat is looked for next to the executing assembly. If it is absent,
                // nothing is launched.
                string file = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "RefreshIcon.bat");
                if (!File.Exists(file))
                    return;
                // Starts explorer.exe hidden with the batch file as its argument. It is not
                // awaited, and any exception is swallowed so that installation still completes.
                new System.Diagnostics.Process()
                {
                    StartInfo = {
            FileName = "explorer.exe",
            Arguments = file,
            WindowStyle = System.Diagnostics.ProcessWindowStyle.Hidden,
            CreateNoWindow = true
          }
                }.Start();
            }
            catch (Exception)
            {
            }
        }
    }
}
