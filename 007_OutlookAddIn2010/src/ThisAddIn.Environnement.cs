/*
 * InitEnvironnement reads the portal root setting and the Outlook version check, then takes the
 * Inbox and Deleted Items folders. It hooks the explorer's paste and folder-switch events, the
 * item, folder and attachment context menus, and Quit, then walks the folders and adds the portal
 * folder. Most state is static, shared by every handler and by the threads held in its fields.
 * Each method here catches and logs its own exceptions, so one failing step ends that method
 * quietly.
 */
using Microsoft.Office.Interop.Outlook;
using OfficeAPI;
using OPI;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Exception = System.Exception;

namespace OutlookAddIn2010
{
    /// <summary>
    /// The add-in's state and the wiring of Outlook's events: the right-click menus, pasting
    /// mails on a portal folder, opening a folder, moving one, and quitting.
    /// </summary>
    public sealed partial class ThisAddIn
    {
        /// <summary>
        /// Folder without a namespace means Outlook's interop folder in this file, since
        /// OfficeAPI.Models is not imported. The portal's tree type must be written in full, as in
        /// the third parameter.
        /// </summary>
        public delegate void RefreshNodeCaller(string idRacine, Folder rootFolder, OfficeAPI.Models.Folder rootWithSubFolders);

        /// <summary>
        /// The folder the portal's folders are mirrored under: the Inbox.
        /// </summary>
        private static Folder MyMasterFolder;
        private static string _dmsRootFolder;
        private static frmHistory oFrmhistory;
        internal static SyviRioPortalSetting ObpSettings;
        internal static System.Threading.Thread CreateFilesFromMailItemThread;
        internal static System.Threading.Thread SendToDmsThread;
        /// <summary>
        /// Non-generic Queue: items come out as object and need a cast back to their type.
        /// </summary>
        internal static Queue mailQueue;
        internal static Queue mailReadyToArchiveQueue;
        /// <summary>
        /// True while a thread works through mailQueue, or mailReadyToArchiveQueue; see StartNeeded.
        /// </summary>
        private static bool _creatingFiles, _sendingToDms;

        /// <summary>
        /// The folders whose moves are watched; holding them keeps their events alive.
        /// </summary>
        private static List<Folder> registeredFolders;
        private static List<string> _errorMessages;

        private CustomMessageBox frmCustomMessage;
        private List<MailItem> _mails = new List<MailItem>();
        private MailItem _mailitem;
        private string _versionPro;
        private Folder _mySyviRioDmsFolder;
        private bool _portalIsConfigured;
        private List<Folder> FoldersToDelete;
        private string oldDmsFolder;
        private Folder _myDeletedItemsFolder;
        private bool _isTvBusy;
        private bool _dmsOutlookVersionOk;
        private NotifyIcon _notifyIcon = new NotifyIcon();
        /// <summary>
        /// Kept in a field so the Explorer's wrapper, and with it the paste and folder-switch
        /// handlers, stays alive; a local could be collected and those events would stop.
        /// </summary>
        private Explorer MyExplorer;

        private void InitEnvironnement()
        {
            // One try covers every step. If one fails, for example when ActiveExplorer returns
            // null because no explorer window is open, the remaining hooks and the folder set-up
            // are skipped and only logged.
            try
            {
                _dmsRootFolder = GetDmsRootFolder();
                _dmsOutlookVersionOk = Utilities.CheckOutlookVersion();
                // The as casts yield null rather than throwing when the default folder is not a
                // Folder.
                MyMasterFolder = Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox) as Folder;
                _myDeletedItemsFolder = Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderDeletedItems) as Folder;

                MyExplorer = Application.ActiveExplorer();
                MyExplorer.BeforeItemPaste += MyExplorer_BeforeItemPaste;
                MyExplorer.BeforeFolderSwitch += InMyMaster_BeforeFolderSwitch;
                // These fire each time a menu opens, so their handlers add fresh buttons every
                // time.
                Application.ItemContextMenuDisplay += Application_ItemContextMenuDisplay;
                Application.FolderContextMenuDisplay += Application_FolderContextMenuDisplay;
                Application.AttachmentContextMenuDisplay += Application_AttachmentContextMenuDisplay;
                ((ApplicationEvents_11_Event)Application).Quit += ThisAddIn_Quit;

                EnumerateFoldersInDefaultStore();
                AddDmsFolder(true);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Watches the moves of every folder below this one.
        /// </summary>
        private void EnumerateFolders(Folder folder)
        {
            // Depth-first, and the folder passed in is not itself hooked. A subfolder's failure is
            // caught inside its own call, so its siblings still get hooked, while a failure
            // reading this folder's list ends this level.
            try
            {
                foreach (Folder subFolder in folder.Folders)
                {
                    subFolder.BeforeFolderMove += thisFolder_BeforeFolderMove;
                    registeredFolders.Add(subFolder);
                    EnumerateFolders(subFolder);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// The right-click menu on mails: file them to the portal, or see the filing history.
        /// </summary>
        private void Application_ItemContextMenuDisplay(Microsoft.Office.Core.CommandBar commandBar, Selection selection)
        {
            try
            {
                // Adds a temporary button, left out of saved menus, with id, parameter and
                // position left at missing.
                var classButton = (Microsoft.Office.Core.CommandBarButton)commandBar.Controls.Add(Microsoft.Office.Core.MsoControlType.msoControlButton, missing, missing, missing, true);
                classButton.Caption = I18n._("BtnClass.lbl");
                // BeginGroup draws a separator above this button, setting the two new buttons
                // apart from the menu's own items.
                classButton.BeginGroup = true;
                classButton.Click += CmdButtonClassToPortalClick;

                var historyButton = (Microsoft.Office.Core.CommandBarButton)commandBar.Controls.Add(Microsoft.Office.Core.MsoControlType.msoControlButton, missing, missing, missing, true);
                historyButton.Caption = I18n._("ThisAddin.btnHistory");
                historyButton.Click += CmdButtonHistoryClick;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Same pattern as the item menu, but with one temporary button whose click goes to the
        /// attachment filing handler.
        /// </summary>
        private void CreateCommandBarToAttachmentContextMenuDisplay(Microsoft.Office.Core.CommandBar commandBar, AttachmentSelection selection)
        {
            try
            {
                var button = (Microsoft.Office.Core.CommandBarButton)commandBar.Controls.Add(Microsoft.Office.Core.MsoControlType.msoControlButton, missing, missing, missing, true);
                button.Caption = I18n._("BtnClass.lbl");
                button.Click += cmdClassementSyviRioPortal_Click;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }
    }
}
