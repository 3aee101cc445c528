// Stand-in for Microsoft.Office.Interop.Outlook (Outlook's object model): a mailbox held in
// memory, with folders, mails and attachments, an explorer and inspectors, and the events the
// add-in hooks. The host program (stubs/OutlookHost) raises the events a user's actions would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Office.Core;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderInbox = 6
    }

    public delegate void ApplicationEvents_11_QuitEventHandler();
    public delegate void ApplicationEvents_11_ItemContextMenuDisplayEventHandler(CommandBar CommandBar, Selection Selection);
    public delegate void ApplicationEvents_11_FolderContextMenuDisplayEventHandler(CommandBar CommandBar, MAPIFolder Folder);
    public delegate void ApplicationEvents_11_AttachmentContextMenuDisplayEventHandler(CommandBar CommandBar, AttachmentSelection Attachments);
    public delegate void ExplorerEvents_10_BeforeItemPasteEventHandler(ref object ClipboardContent, MAPIFolder Target, ref bool Cancel);
    public delegate void ExplorerEvents_10_BeforeFolderSwitchEventHandler(object NewFolder, ref bool Cancel);
    public delegate void MAPIFolderEvents_12_BeforeFolderMoveEventHandler(MAPIFolder MoveTo, ref bool Cancel);

    /// <summary>
    /// Quit is both a method and an event, so the event is reached through this interface, as
    /// with Outlook's own.
    /// </summary>
    public interface ApplicationEvents_11_Event
    {
        event ApplicationEvents_11_QuitEventHandler Quit;
    }

    public class Application : ApplicationEvents_11_Event
    {
        private readonly Explorer _explorer;
        private ApplicationEvents_11_QuitEventHandler _quit;

        public Application(string mailboxName)
        {
            Session = new NameSpace(this, mailboxName);
            _explorer = new Explorer(this);
        }

        public NameSpace Session { get; }

        public event ApplicationEvents_11_ItemContextMenuDisplayEventHandler ItemContextMenuDisplay;
        public event ApplicationEvents_11_FolderContextMenuDisplayEventHandler FolderContextMenuDisplay;
        public event ApplicationEvents_11_AttachmentContextMenuDisplayEventHandler AttachmentContextMenuDisplay;

        event ApplicationEvents_11_QuitEventHandler ApplicationEvents_11_Event.Quit
        {
            add { _quit += value; }
            remove { _quit -= value; }
        }

        public Explorer ActiveExplorer()
        {
            return _explorer;
        }

        /// <summary>
        /// Closing Outlook: the add-ins hear Quit.
        /// </summary>
        public void Quit()
        {
            _quit?.Invoke();
        }

        /// <summary>
        /// A right-click on the selected mails: the add-ins add their buttons to the menu.
        /// </summary>
        public CommandBar ShowItemContextMenu(Selection selection)
        {
            var bar = new CommandBar("Context Menu");
            ItemContextMenuDisplay?.Invoke(bar, selection);
            return bar;
        }

        public CommandBar ShowFolderContextMenu(MAPIFolder folder)
        {
            var bar = new CommandBar("Folder Context Menu");
            FolderContextMenuDisplay?.Invoke(bar, folder);
            return bar;
        }

        public CommandBar ShowAttachmentContextMenu(AttachmentSelection attachments)
        {
            var bar = new CommandBar("Attachment Context Menu");
            AttachmentContextMenuDisplay?.Invoke(bar, attachments);
            return bar;
        }
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, Folder> _defaultFolders = new Dictionary<OlDefaultFolders, Folder>();

        internal NameSpace(Application application, string mailboxName)
        {
            Application = application;
            DefaultStore = new Store(new Folder(null, mailboxName));
            _defaultFolders[OlDefaultFolders.olFolderInbox] = (Folder)DefaultStore.Root.Folders.Add("Inbox");
            _defaultFolders[OlDefaultFolders.olFolderDeletedItems] = (Folder)DefaultStore.Root.Folders.Add("Deleted Items");
        }

        public Application Application { get; }
        public Store DefaultStore { get; }

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folderType)
        {
            return _defaultFolders[folderType];
        }
    }

    public class Store
    {
        internal Store(Folder root)
        {
            Root = root;
        }

        internal Folder Root { get; }

        public MAPIFolder GetRootFolder()
        {
            return Root;
        }
    }

    public interface MAPIFolder
    {
        string Name { get; set; }
        string FolderPath { get; }
        string FullFolderPath { get; }
        Folders Folders { get; }
        Items Items { get; }
        void MoveTo(MAPIFolder DestinationFolder);
        void Delete();
    }

    /// <summary>
    /// A mail folder; its path has Outlook's form, "\\Mailbox\Inbox\Sub".
    /// </summary>
    public class Folder : MAPIFolder
    {
        internal Folder(Folder parent, string name)
        {
            ParentFolder = parent;
            Name = name;
            Folders = new Folders(this);
            Items = new Items(this);
        }

        internal Folder ParentFolder { get; set; }

        public string Name { get; set; }
        public Folders Folders { get; }
        public Items Items { get; }

        public string FolderPath
        {
            get { return ParentFolder == null ? "\\\\" + Name : ParentFolder.FolderPath + "\\" + Name; }
        }

        public string FullFolderPath
        {
            get { return FolderPath; }
        }

        public event MAPIFolderEvents_12_BeforeFolderMoveEventHandler BeforeFolderMove;

        /// <summary>
        /// What Outlook does when the user drags this folder into another one: the add-ins may
        /// cancel the move. Returns whether the folder moved.
        /// </summary>
        public bool UserMoveTo(MAPIFolder destination)
        {
            bool cancel = false;
            BeforeFolderMove?.Invoke(destination, ref cancel);
            if (!cancel)
                MoveTo(destination);
            return !cancel;
        }

        public void MoveTo(MAPIFolder DestinationFolder)
        {
            var destination = (Folder)DestinationFolder;
            ParentFolder?.Folders.Remove(this);
            string name = Name;
            for (int i = 1; destination.Folders.Find(Name) != null; i++)
                Name = name + i;
            destination.Folders.Attach(this);
        }

        public void Delete()
        {
            ParentFolder?.Folders.Remove(this);
            ParentFolder = null;
        }

        public override string ToString()
        {
            return FolderPath;
        }
    }

    /// <summary>
    /// The subfolders of a folder. Enumeration walks a snapshot, so folders may be moved or
    /// deleted inside a foreach over the same collection.
    /// </summary>
    public class Folders : IEnumerable
    {
        private readonly Folder _owner;
        private readonly List<Folder> _folders = new List<Folder>();
        private readonly object _lock = new object();

        internal Folders(Folder owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { lock (_lock) return _folders.Count; }
        }

        public MAPIFolder this[object index]
        {
            get
            {
                lock (_lock)
                    return index is int i ? _folders[i - 1] : _folders.FirstOrDefault(f => string.Equals(f.Name, index?.ToString(), StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Creates a subfolder; a name already used in this folder is refused.
        /// </summary>
        public MAPIFolder Add(string Name, object Type = null)
        {
            if (string.IsNullOrEmpty(Name) || Find(Name) != null)
                throw new COMException("Cannot create the folder \"" + Name + "\".");
            var folder = new Folder(_owner, Name);
            Attach(folder);
            return folder;
        }

        public IEnumerator GetEnumerator()
        {
            lock (_lock)
                return _folders.ToList().GetEnumerator();
        }

        internal Folder Find(string name)
        {
            lock (_lock)
                return _folders.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal void Attach(Folder folder)
        {
            lock (_lock)
                _folders.Add(folder);
            folder.ParentFolder = _owner;
        }

        internal void Remove(Folder folder)
        {
            lock (_lock)
                _folders.Remove(folder);
        }
    }

    /// <summary>
    /// The mails of a folder, enumerated from a snapshot.
    /// </summary>
    public class Items : IEnumerable
    {
        private readonly Folder _owner;
        private readonly List<object> _items = new List<object>();

        internal Items(Folder owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { lock (_items) return _items.Count; }
        }

        /// <summary>
        /// Puts a mail into the folder (the host's way of delivering one).
        /// </summary>
        public object Add(object item)
        {
            if (item is MailItem mail)
            {
                mail.ParentFolder?.Items.Remove(mail);
                mail.ParentFolder = _owner;
            }
            lock (_items)
                _items.Add(item);
            return item;
        }

        internal void Remove(object item)
        {
            lock (_items)
                _items.Remove(item);
        }

        public IEnumerator GetEnumerator()
        {
            lock (_items)
                return _items.ToList().GetEnumerator();
        }
    }

    public class MailItem
    {
        public MailItem()
        {
            Attachments = new Attachments();
            PropertyAccessor = new PropertyAccessor();
        }

        public string Subject { get; set; }
        public string SenderName { get; set; }
        public string To { get; set; }
        public DateTime SentOn { get; set; }
        public string Body { get; set; }
        public Attachments Attachments { get; }
        public PropertyAccessor PropertyAccessor { get; }

        internal Folder ParentFolder { get; set; }

        public object Move(MAPIFolder DestFldr)
        {
            return ((Folder)DestFldr).Items.Add(this);
        }

        public override string ToString()
        {
            return Subject ?? string.Empty;
        }
    }

    public class Attachments : IEnumerable
    {
        private readonly List<Attachment> _attachments = new List<Attachment>();

        internal Attachments()
        {
        }

        public int Count
        {
            get { return _attachments.Count; }
        }

        public Attachment this[object index]
        {
            get { return _attachments[Convert.ToInt32(index) - 1]; }
        }

        /// <summary>
        /// Attaches a file given by its name and content (the host's way of delivering one).
        /// </summary>
        public Attachment Add(string fileName, byte[] content)
        {
            var attachment = new Attachment(_attachments.Count + 1, fileName, content);
            _attachments.Add(attachment);
            return attachment;
        }

        public IEnumerator GetEnumerator()
        {
            return _attachments.ToList().GetEnumerator();
        }
    }

    public class Attachment
    {
        private readonly byte[] _content;

        internal Attachment(int index, string fileName, byte[] content)
        {
            Index = index;
            FileName = fileName;
            _content = content ?? new byte[0];
        }

        public int Index { get; }
        public string FileName { get; }

        public void SaveAsFile(string Path)
        {
            File.WriteAllBytes(Path, _content);
        }
    }

    /// <summary>
    /// MAPI properties of an item by their schema name; a property never set cannot be read.
    /// </summary>
    public class PropertyAccessor
    {
        private readonly Dictionary<string, object> _properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public dynamic GetProperty(string SchemaName)
        {
            if (!_properties.TryGetValue(SchemaName, out object value))
                throw new COMException("The property \"" + SchemaName + "\" is unknown or cannot be found.");
            return value;
        }

        public void SetProperty(string SchemaName, object Value)
        {
            _properties[SchemaName] = Value;
        }
    }

    /// <summary>
    /// Items chosen in the explorer, or dragged onto a folder.
    /// </summary>
    public class Selection : IEnumerable
    {
        private readonly List<object> _items;

        public Selection(IEnumerable<object> items)
        {
            _items = items.ToList();
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.ToList().GetEnumerator();
        }

        public override string ToString()
        {
            return "Selection";
        }
    }

    public class AttachmentSelection : IEnumerable
    {
        private readonly List<Attachment> _attachments;

        public AttachmentSelection(IEnumerable<Attachment> attachments)
        {
            _attachments = attachments.ToList();
        }

        public int Count
        {
            get { return _attachments.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _attachments.ToList().GetEnumerator();
        }
    }

    public class Explorer
    {
        internal Explorer(Application application)
        {
            Application = application;
            Selection = new Selection(new object[0]);
        }

        public Application Application { get; }
        public Selection Selection { get; private set; }
        public MAPIFolder CurrentFolder { get; private set; }

        public event ExplorerEvents_10_BeforeItemPasteEventHandler BeforeItemPaste;
        public event ExplorerEvents_10_BeforeFolderSwitchEventHandler BeforeFolderSwitch;

        public void ClearSelection()
        {
            Selection = new Selection(new object[0]);
        }

        public void AddToSelection(object Item)
        {
            Selection = new Selection(Selection.Cast<object>().Concat(new[] { Item }));
        }

        /// <summary>
        /// Opening a folder: the add-ins may cancel the switch. Returns whether it happened.
        /// </summary>
        public bool SelectFolder(MAPIFolder folder)
        {
            bool cancel = false;
            BeforeFolderSwitch?.Invoke(folder, ref cancel);
            if (!cancel)
                CurrentFolder = folder;
            return !cancel;
        }

        /// <summary>
        /// Dropping or pasting mails onto a folder: unless an add-in cancels the paste, the mails
        /// move there. Returns whether they moved.
        /// </summary>
        public bool PasteItems(Selection items, MAPIFolder target)
        {
            object clipboard = items;
            bool cancel = false;
            BeforeItemPaste?.Invoke(ref clipboard, target, ref cancel);
            if (cancel)
                return false;
            foreach (object item in items)
                (item as MailItem)?.Move(target);
            return true;
        }
    }

    /// <summary>
    /// The window of an opened item.
    /// </summary>
    public class Inspector
    {
        public Inspector(object currentItem)
        {
            CurrentItem = currentItem;
        }

        public object CurrentItem { get; }
    }
}
