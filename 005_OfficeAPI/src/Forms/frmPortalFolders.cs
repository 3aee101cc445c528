/*
 * Lets the user pick a portal folder in a tree, then files either local files or mails into it,
 * depending on which public constructor built the form. The tree starts from the root folder and
 * the subfolders it already holds. Every child gets a "..." placeholder with no Tag, and opening a
 * node whose only child is that placeholder fetches its subfolders from the portal. On Classer,
 * files are uploaded one by one, and the ones that succeed are gathered in ClassedFiles and
 * Archived. The mail path only builds UploadMailData entries and sets btnClassClicked, for the
 * caller to read after the dialog closes.
 */
using OfficeAPI.Models;
using OPI;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace OfficeAPI.Forms
{
    /// <summary>
    /// Shows the portal's folder tree, loading each folder's subfolders when it is opened, and
    /// files into the folder the user chooses: local files are uploaded here; mails are made
    /// into upload items that the caller queues.
    /// </summary>
    public partial class frmPortalFolders : Form
    {
        private readonly Folder _root;
        /// <summary>
        /// Only one of _files and _mails is set, by whichever public constructor was used;
        /// btnClass_Click takes the file path whenever _files is non-null.
        /// </summary>
        private readonly List<MyFile> _files;
        private readonly List<MyMail> _mails;
        /// <summary>
        /// Index values passed with every upload; under the mail rule, ClassMails swaps them for a
        /// list built for each mail.
        /// </summary>
        private readonly List<Index> _indexes;
        private readonly Workflow _workflow;
        /// <summary>
        /// Title given when exactly one file or mail is filed.
        /// </summary>
        private readonly string _docName;

        /// <summary>
        /// True once the user confirmed a folder for the mails.
        /// </summary>
        public bool btnClassClicked;
        /// <summary>
        /// Starts empty, so a caller reading it after Cancel finds no items; ClassMails replaces it
        /// with a new list.
        /// </summary>
        public List<UploadMailData> uploadMailDataList = new List<UploadMailData>();

        public frmPortalFolders(Folder root, List<MyFile> files, List<Index> indexes, Workflow workflow, string docName)
            : this(root, indexes, workflow, docName)
        {
            _files = files;
        }

        public frmPortalFolders(Folder root, List<MyMail> mails, List<Index> indexes, Workflow workflow, string docName)
            : this(root, indexes, workflow, docName)
        {
            _mails = mails;
        }

        /// <summary>
        /// Runs before the body of either public constructor, so _files or _mails is assigned after
        /// the controls and translations are set up. Any exception is only logged and the form is
        /// still built; one thrown before ClassedFiles is assigned leaves it null.
        /// </summary>
        private frmPortalFolders(Folder root, List<Index> indexes, Workflow workflow, string docName)
        {
            try
            {
                InitializeComponent();
                _root = root;
                _indexes = indexes;
                _workflow = workflow;
                _docName = docName;
                ClassedFiles = new List<MyFile>();
                // Translated texts replace the designer's defaults; each of these two calls logs
                // its own errors, so a failure in one does not stop the other.
                Traduction();
                InitResources();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Whether any file was filed.
        /// </summary>
        public bool Archived { get; private set; }

        /// <summary>
        /// The files filed into the chosen folder.
        /// </summary>
        public List<MyFile> ClassedFiles { get; private set; }

        private void Traduction()
        {
            try
            {
                Text = I18n._("frmPortalFolders.TitleForm");
                lblChooseFolder.Text = I18n._("frmPortalFolders.lblChooseFolder");
                btnClass.Text = I18n._("frm.control.Class");
                btnCancel.Text = I18n._("frm.control.Cancel");
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        private void InitResources()
        {
            try
            {
                Icon = new Icon(OfficeConst.LogoIcon);
                btnClass.BackColor = btnCancel.BackColor = OfficeConst.PrincipalColor;
                btnClass.ForeColor = btnCancel.ForeColor = Color.FromName(OfficeConst.ForeColor);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        private void frmPortalFolders_Load(object sender, EventArgs e)
        {
            try
            {
                // The node's Tag holds the folder id; BeforeExpand and btnClass_Click read it back
                // with ToString.
                var rootNode = new TreeNode(_root.Name) { Tag = _root.ID };
                tvwFolders.Nodes.Add(rootNode);
                ShowSubFolders(rootNode, _root);
                rootNode.Expand();
                // Preselecting the root lets Classer file into it straight away.
                tvwFolders.SelectedNode = rootNode;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// A folder's subfolders are fetched when it is opened; each new node gets a placeholder
        /// child so it can be opened in turn.
        /// </summary>
        private void tvwFolders_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            try
            {
                // Only the placeholder child that ShowSubFolders adds has no Tag, so this test is
                // true for a node whose subfolders are not loaded yet.
                if (e.Node.Nodes.Count == 1 && e.Node.Nodes[0].Tag == null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    Folder folder = SyviRioApi.ExplorerRest(e.Node.Tag.ToString(), e.Node.Text, true);
                    // A null result leaves the placeholder in place, so opening the node again
                    // retries the fetch.
                    if (folder != null)
                        ShowSubFolders(e.Node, folder);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
            finally
            {
                // Reset in finally so the wait cursor goes away even when the fetch throws.
                Cursor.Current = Cursors.Default;
            }
        }

        private static void ShowSubFolders(TreeNode node, Folder folder)
        {
            Utilities.DrawNodesForFolder(folder, node);
            foreach (TreeNode child in node.Nodes)
            {
                // Children that already hold nodes are left alone; any other child gets one "..."
                // node so the tree shows it as expandable, even if the portal later returns no
                // subfolders for it.
                if (child.Nodes.Count == 0)
                    child.Nodes.Add(new TreeNode("..."));
            }
        }

        private void btnClass_Click(object sender, EventArgs e)
        {
            try
            {
                TreeNode node = tvwFolders.SelectedNode;
                // A null Tag means there is no folder id: either nothing is selected or the "..."
                // placeholder is.
                if (node == null || node.Tag == null)
                {
                    MessageBox.Show(I18n._("frmPortalFolders.msg.SelectFolder"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                string idFolder = node.Tag.ToString();
                Cursor.Current = Cursors.WaitCursor;
                // Both buttons stay disabled while the uploads block the UI thread; finally turns
                // them back on.
                btnClass.Enabled = btnCancel.Enabled = false;
                if (_files != null)
                    ClassFiles(idFolder);
                else
                    ClassMails(idFolder);
                // Reached only when filing did not throw; after an exception the dialog stays open
                // for another try.
                Close();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
            finally
            {
                btnClass.Enabled = btnCancel.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Uploads each file into the folder: a single file under the title typed, several files
        /// each under its own name.
        /// </summary>
        private void ClassFiles(string idFolder)
        {
            for (int i = 0; i < _files.Count; i++)
            {
                // Progress suffix passed to the upload: with 3 files it is " (1/3)", " (2/3)", "
                // (3/3)"; with one file it is empty.
                string counter = _files.Count > 1 ? " (" + (i + 1) + "/" + _files.Count + ")" : string.Empty;
                string name = _files.Count == 1 ? _docName : _files[i].ItemFile.Name;
                // Only files whose upload returns true are recorded; a failed one is skipped and
                // the loop goes on.
                if (SyviRioApi.UploadDocumentRest(_files[i], _workflow, _indexes, name, idFolder, counter))
                    ClassedFiles.Add(_files[i]);
            }
            // True as soon as at least one file went through, e.g. 1 of 3.
            Archived = ClassedFiles.Count > 0;
        }

        /// <summary>
        /// One upload item per mail: several mails are each named by their subject, and the
        /// mail rule takes its indexes from each mail.
        /// </summary>
        private void ClassMails(string idFolder)
        {
            uploadMailDataList = new List<UploadMailData>();
            foreach (MyMail mail in _mails)
            {
                // By default every mail shares the same _indexes list object.
                List<Index> indexes = _indexes;
                // For the rule named OfficeConst.DomMail, each mail gets a fresh list filled from
                // that mail.
                if (_workflow.Name == OfficeConst.DomMail)
                {
                    indexes = new List<Index>();
                    Utilities.LoadDefaultMailListIndex(ref indexes, mail.ItemMail);
                }
                // Several mails each take their own subject as title; a single mail takes
                // _docName.
                uploadMailDataList.Add(new UploadMailData(mail, _workflow, indexes, _mails.Count > 1 ? mail.MailSubject : _docName, idFolder, false));
            }
            // Set only here, so it stays false on the file path and on Cancel.
            btnClassClicked = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes without filing anything.
            Close();
        }
    }
}
