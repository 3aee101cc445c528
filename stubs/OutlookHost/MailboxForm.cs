// Stand-in for Outlook (host program): the mailbox window. It shows the folders (those the
// add-in creates included) and their mails, and turns the user's actions into Outlook's events:
// selecting a folder (BeforeFolderSwitch), right-clicking mails or a folder (the menus the add-in
// builds),
// dragging mails or a folder onto a folder (BeforeItemPaste, BeforeFolderMove), opening a mail
// (the add-in's ribbon), closing (Quit).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace OutlookHost
{
    public class MailboxForm : Form
    {
        private readonly HostSession _session;
        private readonly TreeView _folders = new TreeView { Dock = DockStyle.Fill, HideSelection = false, AllowDrop = true };
        private readonly ListView _mails = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly Timer _refresh = new Timer { Interval = 1000 };
        private string _shownTree = string.Empty;

        public MailboxForm(HostSession session)
        {
            _session = session;
            Text = "Mailbox";
            Size = new Size(900, 560);
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(_folders);
            split.Panel2.Controls.Add(_mails);
            Controls.Add(split);
            _mails.Columns.Add("From", 160);
            _mails.Columns.Add("Subject", 260);
            _mails.Columns.Add("Sent", 140);

            _folders.AfterSelect += (s, e) => SwitchTo(e.Node);
            _folders.ItemDrag += (s, e) => _folders.DoDragDrop(e.Item, DragDropEffects.Move);
            _folders.DragOver += (s, e) => e.Effect = DragDropEffects.Move;
            _folders.DragDrop += Folders_DragDrop;
            _folders.MouseUp += Folders_MouseUp;
            _mails.SelectedIndexChanged += (s, e) => Select();
            _mails.ItemDrag += (s, e) => _mails.DoDragDrop(Explorer.Selection, DragDropEffects.Move);
            _mails.MouseUp += Mails_MouseUp;
            _mails.DoubleClick += (s, e) => { foreach (ListViewItem item in _mails.SelectedItems) new MailWindow(_session, (MailItem)item.Tag).Show(); };
            _refresh.Tick += (s, e) => ShowFolders();
            Load += (s, e) => { split.SplitterDistance = 280; ShowFolders(); _refresh.Start(); };
            FormClosing += (s, e) => { _refresh.Stop(); _session.Quit(); };
        }

        private Explorer Explorer
        {
            get { return _session.Application.ActiveExplorer(); }
        }

        private MAPIFolder Root
        {
            get { return _session.Application.Session.DefaultStore.GetRootFolder(); }
        }

        private static IEnumerable<MAPIFolder> Tree(MAPIFolder folder)
        {
            return new[] { folder }.Concat(folder.Folders.Cast<MAPIFolder>().SelectMany(Tree));
        }

        /// <summary>
        /// Redraws the folder tree when the add-in added, moved or removed folders.
        /// </summary>
        private void ShowFolders()
        {
            string tree = string.Join("|", Tree(Root).Select(f => f.FolderPath));
            if (tree == _shownTree)
                return;
            _shownTree = tree;
            string selected = (_folders.SelectedNode?.Tag as MAPIFolder)?.FolderPath;
            _folders.BeginUpdate();
            _folders.Nodes.Clear();
            _folders.Nodes.Add(Node(Root));
            _folders.ExpandAll();
            _folders.EndUpdate();
            TreeNode node = Nodes(_folders.Nodes).FirstOrDefault(n => ((MAPIFolder)n.Tag).FolderPath == selected);
            if (node != null)
                _folders.SelectedNode = node;
        }

        private static TreeNode Node(MAPIFolder folder)
        {
            var node = new TreeNode(folder.Name) { Tag = folder };
            foreach (MAPIFolder child in folder.Folders)
                node.Nodes.Add(Node(child));
            return node;
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }

        private void SwitchTo(TreeNode node)
        {
            var folder = node?.Tag as MAPIFolder;
            if (folder == null || folder == Explorer.CurrentFolder || !Explorer.SelectFolder(folder))
                return;
            ShowMails();
        }

        private void ShowMails()
        {
            _mails.Items.Clear();
            if (Explorer.CurrentFolder == null)
                return;
            // Only MailItem entries are listed, so other items in the folder never show, unlike
            // Outlook, whose list shows every item kind, such as meetings and posts.
            foreach (MailItem mail in Explorer.CurrentFolder.Items.OfType<MailItem>())
                _mails.Items.Add(new ListViewItem(new[] { mail.SenderName, mail.Subject, mail.SentOn.ToString("g") }) { Tag = mail });
        }

        private new void Select()
        {
            Explorer.ClearSelection();
            foreach (ListViewItem item in _mails.SelectedItems)
                Explorer.AddToSelection(item.Tag);
        }

        private void Mails_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || Explorer.Selection.Count == 0)
                return;
            Menu(_session.Application.ShowItemContextMenu(Explorer.Selection)).Show(_mails, e.Location);
        }

        /// <summary>
        /// Outlook's folder menu (here its one entry, New Folder, which adds a subfolder), after
        /// the add-ins had their say: they may switch it off.
        /// </summary>
        private void Folders_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || !(_folders.GetNodeAt(e.Location)?.Tag is Folder folder))
                return;
            var bar = _session.Application.ShowFolderContextMenu(folder);
            var create = new ToolStripMenuItem("New Folder", null, (s, a) =>
            {
                // The subfolder is named without asking, New Folder, then New Folder 2, 3 and so
                // on until the name is free, where Outlook's New Folder command asks the user for
                // a name.
                string name = "New Folder";
                for (int i = 2; folder.Folders[name] != null; i++)
                    name = "New Folder " + i;
                folder.Folders.Add(name);
                ShowFolders();
            });
            Menu(bar, create).Show(_folders, e.Location);
        }

        /// <summary>
        /// A context menu: the host's own entries, then the add-ins' buttons; all greyed when an
        /// add-in disabled the bar.
        /// </summary>
        internal static ContextMenuStrip Menu(Microsoft.Office.Core.CommandBar bar, params ToolStripItem[] own)
        {
            var menu = new ContextMenuStrip();
            menu.Items.AddRange(own);
            foreach (var control in bar.Controls.OfType<Microsoft.Office.Core.CommandBarButton>())
            {
                var button = control;
                menu.Items.Add(new ToolStripMenuItem(button.Caption, null, (s, a) => button.Execute()) { Enabled = button.Enabled, Visible = button.Visible });
            }
            foreach (ToolStripItem item in menu.Items)
                item.Enabled &= bar.Enabled;
            return menu;
        }

        private void Folders_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode target = _folders.GetNodeAt(_folders.PointToClient(new Point(e.X, e.Y)));
            var folder = target?.Tag as MAPIFolder;
            if (folder == null)
                return;
            if (e.Data.GetData(typeof(Selection)) is Selection mails)
                Explorer.PasteItems(mails, folder);
            else if (e.Data.GetData(typeof(TreeNode)) is TreeNode dragged && dragged.Tag is Folder moved && moved != folder)
                moved.UserMoveTo(folder);
            ShowMails();
            ShowFolders();
        }
    }
}
