/*
 * Lets the user file one or more Outlook mails and their attachments under a chosen rule
 * (workflow) and shows live counts of items in progress, filed and in error. The constructor wraps
 * the mail items in MyMail objects, builds a checkbox tree of mails and attachments, then binds
 * the rules combo box; check changes in the tree keep each MyMail's IsCheked and attachment
 * pjChecked flags in step with the nodes. When the rule changes, its index controls are drawn into
 * pnlIndexes and the name row or naming panels are shown or hidden. Filing clones the checked
 * mails, validates indexes, records history items and enqueues UploadMailData objects on
 * ThisAddIn.mailQueue, then marks the filed nodes with the archive image. The fields _initWfs,
 * _nbVisite and _oldWf are shared between the combo binding and its selection handler to restore
 * the previous rule after a rebind.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using File = System.IO.File;
using Exception = System.Exception;
using OPI;
using Microsoft.Office.Interop.Outlook;
using OfficeAPI;
using OfficeAPI.Enregistrement;
using Application = System.Windows.Forms.Application;
using OfficeAPI.Models;
using TreeView = System.Windows.Forms.TreeView;
using OfficeAPI.Fonts;
using System.Drawing;
using CustomTreeView = OfficeAPI.CustomTreeView;
using OfficeAPI.Forms;

namespace OutlookAddIn2010
{
    public partial class frmWorkFlow : Form
    {
        /// <summary>
        /// Backing fields for the three counter properties below; each property setter also
        /// restyles and relabels its label.
        /// </summary>
        private int _docsArchivedCounter;
        private int _docsErronedCounter;
        private int _docsInprogressCounter;
        private string _docsErronedLastOperationCounter;
        /// <summary>
        /// Set only when the user confirms quitting; RefreshMail then closes the form and
        /// FormClosing skips the second confirmation.
        /// </summary>
        private bool _cancelled;
        private string _idWorkflow;
        /// <summary>
        /// Id of the rule whose index controls are currently drawn; the selection handler redraws
        /// only when the new id differs, and cmbWorkFlow_Leave clears it to force a redraw.
        /// </summary>
        private string _oldWf;
        /// <summary>
        /// Stays false while InitializeTreeViewMail checks every node, so tvwMail_AfterCheck
        /// ignores those programmatic checks.
        /// </summary>
        private bool _treeInitialized;
        private int _nbMailsToClass;
        private string _mailSubject;
        /// <summary>
        /// Cleared while filing validation runs (buttons disabled); FormClosing cancels any close
        /// while it is false.
        /// </summary>
        private bool _canCloseForm;
        private string _idDestinationPortalFolder;
        /// <summary>
        /// Mirrors the Auto flag of the selected rule; when true the document name row stays hidden
        /// and filing goes straight to the queue.
        /// </summary>
        private bool _ruleAuto;
        /// <summary>
        /// Manual rules derived from _workflows, computed once by LoadWorkflows and recomputed only
        /// by the refresh button.
        /// </summary>
        private Workflows _wfManual;
        private Workflows _workflows;
        private bool _dragDropMails;
        private Workflow _currentWf;
        /// <summary>
        /// Raised each time a new list is bound to the combo box, so the SelectedIndexChanged
        /// raised by that binding can restore the previously selected rule; always cleared again in
        /// that handler's finally block.
        /// </summary>
        private bool _initWfs;
        /// <summary>
        /// Number of times a list has been bound; the restore path in the selection handler runs
        /// only from the second binding on.
        /// </summary>
        private int _nbVisite;
        private bool _fromCache;
        private List<MailItem> _mailsToarchive;
        /// <summary>
        /// Order matters: controls must exist before InitResources and Traduction touch them, the
        /// MyMail list must be loaded before RefreshMail builds the tree, and the tree must be
        /// built before the combo binding because the selection handler reads checked nodes through
        /// OneCheckedItem.
        /// </summary>
        public frmWorkFlow(List<MailItem> mailsToarchive, string idPortalFolder, bool dragAndDrop, Workflows wfs, bool fromCache)
        {
            // The lists are created before the try block so that later handlers never meet a null
            // list, even if construction fails midway.
            _myMails = new List<MyMail>();
            _oldWf = string.Empty;
            _mailSubject = string.Empty;
            _canCloseForm = true;
            checkedMails = new List<MyMail>();
            _mailsToarchive = new List<MailItem>();

            try
            {
                InitializeComponent();
                InitResources();
                Traduction();
                _dragDropMails = dragAndDrop;
                _idDestinationPortalFolder = idPortalFolder;
                _workflows = wfs;
                _fromCache = fromCache;
                // Keeps a private copy of the caller's list so later changes to the caller's list
                // do not affect this form.
                _mailsToarchive.Clear();
                _mailsToarchive.AddRange(mailsToarchive);
                // With an empty list this leaves _myMails empty and RefreshMail then closes the
                // form.
                LoadMailsToArchive(mailsToarchive);
                RefreshMail();
                InitializeWorkFlowComboBox();
                InitializeErronedDocsLastFilingCounter();
                // The error count starts from the number of history items not yet reset, parsed as
                // an integer; a non-numeric value throws and is logged by the catch below.
                DocsErronedCounter = int.Parse(OfficeAPI.Helper.DBHelperHistory.GetNonResetCountHistoryItem());
                // Assigning through the property (not the field) refreshes the label and runs
                // ShowFilingStatus, so the group box appears only if the error count read above is
                // above zero.
                DocsInprogressCounter = 0;
                DocsArchivedCounter = 0;
                ShowFilingStatus();
            }
            catch (Exception e)
            {
                // Any failure during construction is only logged; the form still opens with
                // whatever was set up before the exception.
                LogFileManager.Error("", GetType(), e);
            }
        }

        /// <summary>
        /// Count of items filed successfully; a value above zero switches the label to bold green,
        /// and a later value of zero leaves that style in place.
        /// </summary>
        public int DocsArchivedCounter
        {
            get { return _docsArchivedCounter; }
            set
            {
                _docsArchivedCounter = value;
                if (_docsArchivedCounter > 0)
                {
                    lblDocsArchived.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
                    lblDocsArchived.ForeColor = Color.Green;
                }
                // The localized format string receives the count as its only argument.
                lblDocsArchived.Text = string.Format(I18n._("FrmHistory.NbSuccessFiles"), _docsArchivedCounter.ToString());
            }
        }
        /// <summary>
        /// Count of items in error; above zero the label turns bold red, and as with the filed
        /// count the style is not reverted at zero.
        /// </summary>
        public int DocsErronedCounter
        {
            get { return _docsErronedCounter; }
            set
            {
                _docsErronedCounter = value;
                if (_docsErronedCounter > 0)
                {
                    lblDocsErroned.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
                    lblDocsErroned.ForeColor = Color.Red;

                }
                lblDocsErroned.Text = string.Format(I18n._("FrmHistory.NbErronedFiles"), _docsErronedCounter.ToString());
            }
        }
        /// <summary>
        /// Count of items queued for filing; unlike the other two counters it reverts to regular
        /// black at zero and refreshes the group box visibility on each assignment.
        /// </summary>
        public int DocsInprogressCounter
        {
            get { return _docsInprogressCounter; }
            set
            {
                _docsInprogressCounter = value;
                // Runs before the label update so the group box becomes visible as soon as the
                // first item is queued.
                ShowFilingStatus();
                if (_docsInprogressCounter > 0)
                {
                    lblDocsInProgress.Font = new Font("Segoe UI", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
                    lblDocsInProgress.ForeColor = Color.Orange;
                }
                else
                {
                    lblDocsInProgress.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                    lblDocsInProgress.ForeColor = Color.Black;
                }
                lblDocsInProgress.Text = string.Format(I18n._("FrmHistory.NbInProcessFiles"), _docsInprogressCounter.ToString());
            }
        }
        private void ShowFilingStatus()
        {
            // The filing status group box is hidden only while all three counters are zero.
            if (DocsInprogressCounter == 0 && DocsErronedCounter == 0 && DocsArchivedCounter == 0)
            {
                gpbFilingStatus.Visible = false;
                return;
            }
            gpbFilingStatus.Visible = true;
        }

        private void InitializeErronedDocsLastFilingCounter()
        {
        }
        /// <summary>
        /// Applies the configured principal and text colors to the three buttons and sets the form
        /// icon from the configured logo file.
        /// </summary>
        private void InitResources()
        {
            try
            {
                Icon = new Icon(OfficeConst.LogoIcon);
                cmdClassement.BackColor = OfficeConst.PrincipalColor;
                cmdClassement.ForeColor = Color.FromName(OfficeConst.ForeColor);
                cmdFermer.BackColor = OfficeConst.PrincipalColor;
                cmdFermer.ForeColor = Color.FromName(OfficeConst.ForeColor);

                btnDetails.BackColor = OfficeConst.PrincipalColor;
                btnDetails.ForeColor = Color.FromName(OfficeConst.ForeColor);
                // The refresh button, which clears cached filing categories and reloads rules, is
                // shown only when the DMS data cache setting is on; its icon is drawn from a font
                // glyph at 24 pixels.
                if (SyviRioApi.ObSetting.UseDMSDataCache)
                {
                    btnRefreshTypeDoc.Visible = true;
                    btnRefreshTypeDoc.Image = OfficeAPI.Fonts.FontManagerExtensions.AsImage(
                                        new OfficeAPI.Fonts.FontManager.Properties(OfficeAPI.Fonts.FontIcon.Sync)
                                        {
                                            BackColor = OfficeConst.PrincipalColor,
                                            ForeColor = Color.FromName(OfficeConst.ForeColor),
                                            Size = 24
                                        });
                }
                else
                {
                    btnRefreshTypeDoc.Visible = false;
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
        }
        /// <summary>
        /// Runs both when the user picks a rule and when a new list is bound by
        /// AffectDataSourceToCmbTypDocs; in the second case _initWfs is true.
        /// </summary>
        private void cmbWorkFlow_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // After a rebind (second binding or later), puts back the rule that was selected
                // before, matched by id; if that rule no longer exists, the first entry is
                // selected and the restore flag cleared. Changing the selection here can raise
                // this handler again.
                if (_nbVisite > 1 && _initWfs)
                {
                    Workflows work = new Workflows();
                    // The combo box items are copied into a Workflows object only to search them
                    // by id.
                    foreach (Workflow item in cmbWorkFlow.Items)
                    {
                        work.workflows.Add(item);
                    }

                    List<Workflow> wfs = work.workflows.Where(wf => { return wf.Id == _oldWf; }).ToList();
                    if (!string.IsNullOrEmpty(_oldWf) && wfs.Count > 0)
                    {
                        cmbWorkFlow.SelectedItem = wfs.First();
                    }
                    else
                    {

                        _initWfs = false;
                        cmbWorkFlow.SelectedIndex = 0;
                    }
                }

                _currentWf = (Workflow)cmbWorkFlow.SelectedItem;
                _idWorkflow = _currentWf.Id;
                // Redraws when the rule really changed or when this call comes from a rebind, so a
                // reloaded rule gets fresh index controls even with the same id.
                if (_oldWf != _idWorkflow || _initWfs)
                {
                    // Clears the previous rule's index controls and hides the name row and naming
                    // panels before the new rule decides what to show.
                    HideControls();

                    if (_currentWf != null)
                    {
                        if (_currentWf.Indexs.Count > 0)
                        {
                            // 542 pixels matches the width given to the combo box and document
                            // name box in the designer layout.
                            int whidth = 542;
                            Utilities.DrawIndexeOnSelectedWorkFlowChanged(_currentWf, ref pnlIndexes, ref labelDocNamingValue, ref labelFolderNamingValue, whidth);
                        }

                        _oldWf = ((Workflow)cmbWorkFlow.SelectedItem).Id;
                        // An auto rule builds folder and document names from its naming patterns,
                        // so the document name row is hidden and the naming panels show the
                        // computed names.
                        if (_currentWf.Auto)
                        {
                            _ruleAuto = true;
                            tableLayoutMaster.RowStyles[2].Height = 0;
                            cmdClassement.Text = I18n._("frm.control.Class");
                            panelFoderNaming.Visible = true;
                            panelDocNaming.Visible = true;
                            Utilities.SetFolderAndDocNaming(ref labelFolderNamingValue, ref labelDocNamingValue, null);
                        }
                        else
                        {
                            _ruleAuto = false;
                            // A manual rule shows the document name row only when exactly one mail
                            // node is checked; the name box then gets the subject found by
                            // OneCheckedItem.
                            tableLayoutMaster.RowStyles[2].Height = OneCheckedItem() ? 38 : 0;
                            txtDocumentName.Text = _mailSubject;
                            panelFoderNaming.Visible = false;
                            panelDocNaming.Visible = false;
                            // In drag-and-drop mode a manual rule files directly, otherwise the
                            // button reads Next because a portal folder must still be chosen.
                            cmdClassement.Text = _dragDropMails ? I18n._("frm.control.Class") : I18n._("frm.control.Next");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
            finally
            {
                // Always cleared, so only the first selection change after a binding takes the
                // restore path.
                _initWfs = false;
            }
        }
        /// <summary>
        /// Returns true only when exactly one top-level mail node is checked, stopping early once a
        /// second one is found. As a side effect it stores in _mailSubject the text of the last
        /// mail node that is checked or has a checked attachment: with A checked and B unchecked
        /// but holding a checked attachment, the result is true and _mailSubject is B's subject.
        /// </summary>
        private bool OneCheckedItem()
        {
            int nbItemChecked = 0;
            try
            {
                foreach (System.Windows.Forms.TreeNode node in tvwMail.Nodes)
                {
                    if (node.Checked)
                    {
                        _mailSubject = node.Text;
                        ++nbItemChecked;
                    }

                    foreach (TreeNode subNode in node.Nodes)
                    {
                        if (subNode.Checked)
                        {
                            _mailSubject = node.Text;
                        }
                    }
                    if (nbItemChecked > 1)
                        return false;
                }
                if (nbItemChecked == 0)
                    return false;
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Row 2 of the master layout holds the document name row; height 0 hides it and 38 shows
        /// it.
        /// </summary>
        private void HideControls()
        {
            try
            {
                tableLayoutMaster.RowStyles[2].Height = 0;

                panelFoderNaming.Visible = false;
                panelDocNaming.Visible = false;
                pnlIndexes.Controls.Clear();
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
        }

        /// <summary>
        /// DoEvents lets the click repaint before the possibly long filing work starts on the UI
        /// thread.
        /// </summary>
        private void cmdClassement_Click(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                ClassementMail();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }
        /// <summary>
        /// Builds one clone per mail whose body or any attachment is checked, validates the
        /// selection and indexes, then dispatches by mode: auto rule, drag-and-drop with a known
        /// portal folder, or manual rule with a portal folder chosen in frmPortalFolders.
        /// </summary>
        private void ClassementMail()
        {
            try
            {
                // Buttons and form closing are blocked during validation and re-enabled on every
                // early return and before dispatch.
                UpdateButtonsStatus(false);
                List<MyMail> mailsToClass = new List<MyMail>();
                List<MyMail> allMails = new List<MyMail>();
                foreach (MyMail currentMail in _myMails)
                {
                    if (currentMail.IsCheked || currentMail.MailHaveCheckedPJ())
                    {
                        // Each clone gets a new id and its own temp working folder named after
                        // that id, and every attachment file path points inside it; the originals
                        // go to allMails because the tree nodes are keyed by the original ids.
                        MyMail newMail = (MyMail)currentMail.Clone();
                        allMails.Add(currentMail);
                        newMail.MyMailId = Guid.NewGuid();
                        // GetTempPath ends with a directory separator, so appending the GUID
                        // yields a folder directly under the temp directory.
                        newMail.WorkingFolder = new DirectoryInfo(Path.GetTempPath() + newMail.MyMailId);
                        foreach (PJ pj in newMail.PieceJointe)
                        {
                            pj.filePj = new FileInfo(newMail.WorkingFolder + "\\" + pj.NamePJ);
                        }
                        mailsToClass.Add(newMail);
                    }
                }
                _nbMailsToClass = mailsToClass.Count();
                if (_nbMailsToClass == 0)
                {
                    MessageBox.Show(I18n._("frmOfficeWorkFlow.msg.NoMailSelectedToArchive"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    UpdateButtonsStatus(true);
                    return;
                }

                if (cmbWorkFlow.SelectedIndex == -1)
                {
                    MessageBox.Show(I18n._("OutlookAddin.msg.SelectWF"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    UpdateButtonsStatus(true);
                    return;
                }
                bool manyItemsChecked = ManyCheckedItems(mailsToClass);

                // Several items (more than one mail, a mail plus an attachment, or two
                // attachments) may go through an auto rule only if one of its auto-increment
                // indexes appears in its naming patterns.
                if (manyItemsChecked && _currentWf.Auto && !IsAutoRuleWithAutoIncrementIndex(_currentWf))
                {
                    MessageBox.Show(I18n._("OutlookAddin.msg.SelectNonAutfOrAutoWithAutoIncrementIndexWf"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    UpdateButtonsStatus(true);
                    return;
                }
                List<Index> indexs = new List<Index>();
                // Reads the values entered in the index controls into indexs; invalid values stop
                // the filing with the buttons re-enabled.
                Utilities.FillCurrentWorkFlowIndex(ref indexs, pnlIndexes, _currentWf);
                if (!Utilities.ValidIndexes(indexs))
                {
                    UpdateButtonsStatus(true);
                    return;
                }

                UpdateButtonsStatus(true);

                if (_ruleAuto)
                {
                    Application.DoEvents();
                    // Marks the filed nodes before queuing, between DoEvents calls so the tree
                    // repaints.
                    UpdateTreeViewStatusAfterClass(allMails, manyItemsChecked);
                    Application.DoEvents();
                    // For each clone the in-progress count rises by one for a checked body plus
                    // one per checked attachment: a checked mail with two checked attachments adds
                    // 3.
                    foreach (MyMail currentMail in mailsToClass)
                    {
                        if (currentMail.IsCheked)
                        {
                            ++DocsInprogressCounter;
                        }
                        if (currentMail.PieceJointe.Where(t => { return t.pjChecked; }).Count() > 0)
                        {
                            DocsInprogressCounter = DocsInprogressCounter + currentMail.PieceJointe.Where(t => { return t.pjChecked; }).Count();
                        }
                        // Auto rule: the document name is the computed name shown in
                        // labelDocNamingValue and the destination folder is left empty.
                        UploadMailData data = new UploadMailData(this, currentMail, _currentWf, indexs, labelDocNamingValue.Text, string.Empty, false);
                        if (currentMail.IsCheked)
                        {
                            // A history entry is created for the mail body only when the body
                            // itself is checked, and its id travels with the queued data.
                            data.Mymail.IdHistoryItem = Utilities.AddHistoryItem(currentMail, _currentWf.Name);
                        }
                        // Attachment history entries are numbered from 1 in the order of checked
                        // attachments only, so skipped attachments leave no gaps.
                        int pjNumber = 1;
                        foreach (OfficeAPI.PJ pj in data.Mymail.PieceJointe)
                        {
                            if (pj.pjChecked)
                            {
                                pj.IdHistoryItem = Utilities.AddAttachementOfHistoryItem(currentMail, pj.NamePJ, _currentWf.Name, pjNumber);
                                ++pjNumber;
                            }
                        }
                        ThisAddIn.mailQueue.Enqueue(data);
                    }
                    // Called once, after the whole batch has been enqueued.
                    AskToStartCreateMailFilesCallback();
                }
                else if (_dragDropMails)
                {
                    // Drag-and-drop: the typed document name is used for a single mail; with
                    // several mails each one is named after its own subject.
                    string docName = txtDocumentName.Text;
                    Application.DoEvents();
                    UpdateTreeViewStatusAfterClass(allMails, manyItemsChecked);
                    Application.DoEvents();
                    foreach (MyMail currentMail in mailsToClass)
                    {
                        if (currentMail.IsCheked)
                        {
                            ++DocsInprogressCounter;
                        }
                        if (currentMail.PieceJointe.Where(t => { return t.pjChecked; }).Count() > 0)
                        {
                            DocsInprogressCounter = DocsInprogressCounter + currentMail.PieceJointe.Where(t => { return t.pjChecked; }).Count();
                        }

                        if (mailsToClass.Count > 1)
                        {
                            docName = currentMail.MailSubject;
                        }
                        // The rule matching OfficeConst.DomMail replaces the entered indexes with
                        // default indexes read from each mail item.
                        if (_currentWf.Name == OfficeConst.DomMail)
                        {
                            indexs = new List<Index>();
                            Utilities.LoadDefaultMailListIndex(ref indexs, currentMail.ItemMail);
                        }
                        // The destination is the portal folder the mails were dropped on, passed
                        // to the constructor.
                        UploadMailData data = new UploadMailData(this, currentMail, _currentWf, indexs, docName, _idDestinationPortalFolder, false);
                        if (currentMail.IsCheked)
                        {
                            data.Mymail.IdHistoryItem = Utilities.AddHistoryItem(currentMail, _currentWf.Name);
                        }
                        int pjNumber = 1;
                        foreach (OfficeAPI.PJ pj in data.Mymail.PieceJointe)
                        {
                            if (pj.pjChecked)
                            {
                                pj.IdHistoryItem = Utilities.AddAttachementOfHistoryItem(currentMail, pj.NamePJ, _currentWf.Name, pjNumber);
                                ++pjNumber;
                            }
                        }
                        ThisAddIn.mailQueue.Enqueue(data);
                    }
                    AskToStartCreateMailFilesCallback();
                }
                else
                {
                    // Manual rule without drag-and-drop: portal folders are loaded in a wait
                    // dialog, then the user picks a folder in frmPortalFolders, which builds the
                    // UploadMailData list itself.
                    frmWait frmWait = new frmWait(SyviRioApi.ObSetting, OfficeConst.LoadAction.PortalFolders, true, true);
                    frmWait.ShowDialog();
                    if (frmWait.PortalSynchro)
                    {
                        frmPortalFolders frmPortalFolders = new frmPortalFolders(frmWait.RootFolderWithSubfolders, mailsToClass, indexs, _currentWf, txtDocumentName.Text);
                        frmPortalFolders.ShowDialog();
                        // Nothing is marked, counted or queued if the folder dialog closes without
                        // its class button being clicked.
                        if (frmPortalFolders.btnClassClicked)
                        {
                            Application.DoEvents();
                            UpdateTreeViewStatusAfterClass(allMails, manyItemsChecked);
                            Application.DoEvents();
                            foreach (UploadMailData data in frmPortalFolders.uploadMailDataList)
                            {
                                if (data.Mymail.IsCheked)
                                {
                                    ++DocsInprogressCounter;
                                }
                                if (data.Mymail.PieceJointe.Where(t => { return t.pjChecked; }).Count() > 0)
                                {
                                    DocsInprogressCounter = DocsInprogressCounter + data.Mymail.PieceJointe.Where(t => { return t.pjChecked; }).Count();
                                }
                                // The data built by the folder dialog is pointed back to this form
                                // before queuing.
                                data.Mywindow = this;
                                if (data.Mymail.IsCheked)
                                {
                                    data.Mymail.IdHistoryItem = Utilities.AddHistoryItem(data.Mymail, _currentWf.Name);
                                }
                                int pjNumber = 1;
                                foreach (OfficeAPI.PJ pj in data.Mymail.PieceJointe)
                                {
                                    if (pj.pjChecked)
                                    {
                                        pj.IdHistoryItem = Utilities.AddAttachementOfHistoryItem(data.Mymail, pj.NamePJ, _currentWf.Name, pjNumber);
                                        ++pjNumber;
                                    }
                                }
                                ThisAddIn.mailQueue.Enqueue(data);
                            }
                            AskToStartCreateMailFilesCallback();
                        }
                    }
                }

            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
        }

        /// <summary>
        /// Sets both buttons and _canCloseForm together, so the form cannot be closed while the
        /// buttons are disabled.
        /// </summary>
        private void UpdateButtonsStatus(bool status)
        {
            try
            {
                cmdFermer.Enabled = status;
                cmdClassement.Enabled = status;
                _canCloseForm = status;
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
        }

        /// <summary>
        /// Finds each filed mail's node by its original id, unchecks the checked attachments and
        /// the mail node, and gives them image index 3 (the image keyed archive.png in the designer
        /// list). When a single item was filed it stops after the first checked attachment.
        /// </summary>
        private void UpdateTreeViewStatusAfterClass(List<MyMail> mailsToClass, bool manyItemsChecked)
        {
            bool finish = false;
            try
            {
                foreach (MyMail item in mailsToClass)
                {
                    // Attachments are handled before the mail node because unchecking a mail node
                    // unchecks all its children in tvwMail_AfterCheck, after which they would no
                    // longer look checked here.
                    TreeNodeCollection nodesMnu = tvwMail.Nodes;
                    TreeNode[] foundNodes = nodesMnu.Find(item.MyMailId.ToString(), true);
                    foreach (System.Windows.Forms.TreeNode node in foundNodes)
                    {
                        //Itérer chaque pièce jointe
                        foreach (TreeNode subNode in node.Nodes)
                        {
                            if (subNode.Checked)
                            {
                                // Each uncheck raises tvwMail_AfterCheck, which clears the
                                // matching flag on the MyMail so filed items are not filed again.
                                subNode.Checked = false;
                                subNode.ImageIndex = subNode.SelectedImageIndex = 3;
                                if (!manyItemsChecked)
                                {
                                    finish = true;
                                    break;
                                }
                            }
                        }
                        if (finish)
                            break;
                        if (node.Checked)
                        {
                            node.Checked = false;
                            node.ImageIndex = node.SelectedImageIndex = 3;
                        }
                    }
                    if (finish)
                        break;
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }

        }
        /// <summary>
        /// Closing goes through the same confirmation as the window close box.
        /// </summary>
        private void cmdFermer_Click(object sender, EventArgs e)
        {
            ConfirmQuit();
        }
        /// <summary>
        /// Loads rules for the current mode and rebinds the combo box only if they differ from the
        /// items already shown; errors are logged.
        /// </summary>
        private void InitializeWorkFlowComboBox()
        {
            try
            {
                Workflows workflows = LoadWorkflows();
                AffectDataSourceToCmbTypDocs(workflows);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// An empty list only shows a message and leaves the current binding untouched.
        /// </summary>
        private void AffectDataSourceToCmbTypDocs(Workflows workflows)
        {
            if (workflows.workflows.Count == 0)
            {
                MessageBox.Show(I18n._("frmOfficeWorkFlow.msg.NoExistantWf"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Binding a new DataSource raises SelectedIndexChanged, so _nbVisite and _initWfs are
            // set first to let that handler restore the previous selection.
            if (UpdateWfsData(workflows))
            {
                ++_nbVisite;
                _initWfs = true;
                _workflows = workflows;

                cmbWorkFlow.DataSource = workflows.workflows;
                cmbWorkFlow.DisplayMember = "Name";
                cmbWorkFlow.ValueMember = "ID";
                cmbWorkFlow.DropDownWidth = Utilities.SetDropDownWidth_comboBoxWf(cmbWorkFlow);
            }
        }
        /// <summary>
        /// Returns true when the incoming list differs from the combo box items, either by a
        /// different set of ids (symmetric difference) or by an entry whose Equals fails against
        /// the item with the same id. On the first call the combo box is empty, so any non-empty
        /// list returns true; an exception gives false.
        /// </summary>
        private bool UpdateWfsData(Workflows workflows)
        {
            try
            {
                Workflows wfs = new Workflows();
                foreach (Workflow item in cmbWorkFlow.Items.Cast<Workflow>())
                {
                    wfs.workflows.Add(item);
                }
                List<string> oldIds = workflows.workflows.Select(w => { return w.Id; }).ToList();
                List<string> newIds = wfs.workflows.Select(w => { return w.Id; }).ToList();
                // Find Union of newWfs and comboWfs 
                IEnumerable<string> diff = oldIds.Except(newIds).ToList().Union(newIds.Except(oldIds).ToList());
                if (diff.Count() > 0)
                    return true;

                if (workflows.workflows.Any(w => { return !w.Equals(wfs.workflows.FirstOrDefault(ww => { return ww.Id == w.Id; })); }))
                    return true;
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
            return false;
        }

        /// <summary>
        /// Outside cache mode the rules are fetched again on every call; in cache mode the list
        /// passed to the constructor (or the first fetched one) is reused.
        /// </summary>
        private Workflows LoadWorkflows()
        {
            try
            {
                if (_workflows == null || !_fromCache)
                {
                    _workflows = SyviRioApi.GetWorflows(SyviRioApi.ObSetting, true, _fromCache);
                }
                if (_dragDropMails)
                {
                    // In drag-and-drop mode only manual rules are offered, computed once from the
                    // full list and reused on later calls.
                    return _wfManual ?? (_wfManual = SyviRioApi.GetManualWorklows(_workflows));
                }
                return _workflows;

            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
            // Reached only after an exception; the empty list makes AffectDataSourceToCmbTypDocs
            // report that no rule exists.
            return new Workflows();

        }
        #region Mail
        /// <summary>
        /// Builds one checked top-level node per mail, keyed by its MyMailId string, with one
        /// checked child per attachment named by its PJid, so the tree handlers and
        /// UpdateTreeViewStatusAfterClass can find the matching objects.
        /// </summary>
        private void InitializeTreeViewMail()
        {
            try
            {
                tvwMail.Nodes.Clear();
                // Image index 0 is the default node image and 1 the selected one; attachment
                // children use index 2 for both.
                tvwMail.ImageList = imageList1;
                tvwMail.ImageIndex = 0;
                tvwMail.SelectedImageIndex = 1;

                for (int i = 0; i < _myMails.Count; i++)
                {
                    tvwMail.Nodes.Add(_myMails[i].MyMailId.ToString(), _myMails[i].MailSubject);

                    tvwMail.Nodes[i].Checked = true;
                    foreach (PJ pj in _myMails[i].PieceJointe)
                    {
                        System.Windows.Forms.TreeNode child = new System.Windows.Forms.TreeNode(pj.filePj.Name, 2, 2);
                        tvwMail.Nodes[i].Nodes.Add(child);
                        child.Name = pj.PJid;
                        child.Checked = true;
                    }
                }
                // Set only after all nodes are built and checked, so the checks above do not run
                // the AfterCheck logic.
                _treeInitialized = true;
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
        }

        /// <summary>
        /// Wraps each Outlook item in a MyMail and adds it to both _myMails and checkedMails, then
        /// shows the name row with the subject only for a single mail.
        /// </summary>
        private void LoadMailsToArchive(List<MailItem> mailsToarchive)
        {
            try
            {
                _myMails = new List<MyMail>();
                foreach (MailItem myMailItem in mailsToarchive)
                {
                    MyMail mail = new MyMail(myMailItem, true);
                    _myMails.Add(mail);
                    checkedMails.Add(mail);
                }
                // No rule is selected yet during construction, so in practice only the mail count
                // decides here.
                if (_ruleAuto || _myMails.Count > 1)
                {
                    tableLayoutMaster.RowStyles[2].Height = 0;
                }
                else
                {
                    tableLayoutMaster.RowStyles[2].Height = 38;
                    txtDocumentName.Text = _myMails[0].MailSubject;
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
                // With an empty input the else branch reads _myMails[0] and throws; the catch
                // resets the list, and RefreshMail then closes the form.
                _myMails = new List<MyMail>();
            }
        }

        /// <summary>
        /// Closes the form when the user cancelled or there is nothing to file; otherwise rebuilds
        /// the tree and re-enables both buttons.
        /// </summary>
        private void RefreshMail()
        {
            try
            {
                // Set before Close so FormClosing does not block the close.
                _canCloseForm = true;
                if (_cancelled || _myMails.Count() == 0)
                {
                    Close();
                }
                else
                {
                    tvwMail.Nodes.Clear();
                    InitializeTreeViewMail();
                    cmdFermer.Enabled = true;
                    cmdClassement.Enabled = true;
                    Application.DoEvents();
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
        }
        #endregion

        private void frmWorkFlow_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
        /// <summary>
        /// Replaces the designer's fixed French texts with localized strings; the counter labels
        /// are overwritten again when the constructor assigns the counters.
        /// </summary>
        private void Traduction()
        {
            try
            {
                label1.Text = I18n._("frmWorkFlow.control.MailTitle");
                labelRule.Text = I18n._("frm.control.Regle");
                labelNameDoc.Text = I18n._("frm.control.DocTitle");
                cmdClassement.Text = I18n._("frm.control.Class");
                cmdFermer.Text = I18n._("frm.control.Quit");
                Text = I18n._("frmOfficeWorkFlow.TitleForm");
                labelDocNaming.Text = I18n._("frm.labelDocNaming");
                labelFolderNaming.Text = I18n._("frm.labelFolderNaming");
                lblDocsInProgress.Text = I18n._("frm.lblDocsInProgress");
                lblDocsArchived.Text = I18n._("frm.lblDocsArchived");
                lblDocsErroned.Text = I18n._("frm.lblDocsErroned");
                btnDetails.Text = I18n._("frm.control.Details");
                gpbFilingStatus.Text = I18n._("frm.control.lblStateOfClassification");
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
        }

        /// <summary>
        /// Switches an expanded mail node to the open image (1) unless it already shows the archive
        /// image (3), so filed nodes keep that mark.
        /// </summary>
        private void tvwMail_AfterExpand(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.ImageIndex != 3)
                {
                    e.Node.ImageIndex = 1;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Puts a collapsed node back to the default image (0), again leaving archived nodes at
        /// index 3.
        /// </summary>
        private void tvwMail_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.ImageIndex != 3)
                    e.Node.ImageIndex = 0;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }
        /// <summary>
        /// Keeps the MyMail flags in step with the tree. Checking or unchecking a mail node sets
        /// its IsCheked and cascades to every attachment node, which raises this handler again at
        /// level 1 for each child, where the attachment's pjChecked is updated.
        /// </summary>
        private void tvwMail_AfterCheck(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (_treeInitialized)
                {
                    MyMail currentMail = new MyMail();
                    if (e.Node.Level == 0)
                    {
                        // GetMailByID returns a new empty MyMail when no id matches, and null only
                        // on an exception.
                        currentMail = GetMailByID(e.Node.Name);
                        if (!e.Node.Checked)
                        {
                            if (currentMail != null)
                            {
                                currentMail.IsCheked = false;
                                foreach (TreeNode subNode in e.Node.Nodes)
                                {
                                    subNode.Checked = false;
                                }
                            }
                        }
                        else
                        {
                            if (currentMail != null)
                            {
                                currentMail.IsCheked = true;
                                foreach (TreeNode subNode in e.Node.Nodes)
                                {
                                    subNode.Checked = true;
                                }
                            }
                        }
                    }
                    if (e.Node.Level == 1)
                    {
                        currentMail = GetMailByID(e.Node.Parent.Name);
                        PJ currentPJ = new PJ();
                        currentPJ = GetPJByID(e.Node.Name, currentMail);
                        if (e.Node.Checked)
                        {
                            if (currentPJ != null)
                            {
                                // IndexOf finds the attachment returned by GetPJByID in the same
                                // list, so the flag is set on the mail's own attachment object.
                                currentMail.PieceJointe[currentMail.PieceJointe.IndexOf(currentPJ)].pjChecked = true;
                            }
                        }
                        else
                        {
                            if (currentPJ != null)
                            {
                                currentMail.PieceJointe[currentMail.PieceJointe.IndexOf(currentPJ)].pjChecked = false;
                            }
                        }
                    }
                    // notPjCheckedMail counts mails whose body is checked; checkedMailsNbr counts
                    // mails with the body or any attachment checked. The local checkedMails list
                    // hides the field of the same name.
                    int checkedMailsNbr = 0;
                    int notPjCheckedMail = 0;
                    string mailSubject = string.Empty;
                    List<MyMail> checkedMails = new List<MyMail>();
                    foreach (MyMail mail in _myMails)
                    {
                        if (mail.IsCheked)
                        {
                            notPjCheckedMail++;
                        }
                        if (mail.IsCheked || mail.MailHaveCheckedPJ())
                        {
                            mailSubject = mail.MailSubject;
                            checkedMails.Add(mail);
                            checkedMailsNbr++;
                        }
                    }
                    // The name row stays hidden for an auto rule, for zero or several involved
                    // mails, or when only attachments are checked; e.g. one mail with just an
                    // attachment checked gives checkedMailsNbr 1 and notPjCheckedMail 0, so the
                    // row is hidden and the box gets that mail's subject.
                    if (_ruleAuto || checkedMailsNbr > 1 || checkedMailsNbr == 0 || notPjCheckedMail == 0)
                    {
                        tableLayoutMaster.RowStyles[2].Height = 0;
                        txtDocumentName.Text = mailSubject;
                    }
                    else
                    {
                        tableLayoutMaster.RowStyles[2].Height = 38;
                        txtDocumentName.Text = checkedMails[0].MailSubject;

                    }
                    // Reloads the rules after each check change; the combo box is rebound only if
                    // UpdateWfsData finds a difference.
                    InitializeWorkFlowComboBox();

                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Returns false in drag-and-drop mode or for more than one mail; for a single mail it
        /// counts the checked body and checked attachments and returns false once the count passes
        /// 1. An empty list, or an exception, yields true.
        /// </summary>
        private bool UseRuleAuto(List<MyMail> mails)
        {
            try
            {
                int itemsCheked = 0;

                if (_dragDropMails || mails.Count > 1)
                    return false;

                if (mails.Count == 1)
                {
                    if (mails[0].IsCheked)
                        itemsCheked++;
                    foreach (PJ pj in mails[0].PieceJointe)
                    {
                        if (pj.pjChecked)
                            itemsCheked++;
                        if (itemsCheked > 1)
                            return false;
                    }
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
            return true;
        }

        /// <summary>
        /// True when the rule has an auto-increment index whose name appears in angle brackets in
        /// the folder or document naming pattern, e.g. index Num with document pattern
        /// Invoice_&lt;Num&gt;; false otherwise or on an exception.
        /// </summary>
        private bool IsAutoRuleWithAutoIncrementIndex(Workflow wf)
        {
            try
            {
                List<Index_Dom> indexes = wf.Indexs.Where(i => { return i.IsAutoincrement; }).ToList();
                if (indexes.Count > 0)
                {
                    LogFileManager.Info("test1", GetType(), null);
                    foreach (Index_Dom ind in indexes)
                    {

                        if (wf.FolderNaming.Contains("<" + ind.Name + ">") || wf.DocNaming.Contains("<" + ind.Name + ">"))
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
            return false;
        }

        /// <summary>
        /// True for more than one mail, for a single mail with its body and at least one attachment
        /// checked, or for a single mail with two or more checked attachments. An empty list throws
        /// at mails[0] and yields false.
        /// </summary>
        private bool ManyCheckedItems(List<MyMail> mails)
        {
            try
            {
                if (mails.Count > 1 || (mails[0].IsCheked && mails[0].MailHaveCheckedPJ()) || (mails[0].PieceJointe.Where(pj => { return pj.pjChecked; }).ToList().Count() > 1))
                    return true;
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
            return false;
        }
        /// <summary>
        /// Linear search over _myMails comparing the id string with the node key; stops at the
        /// first match.
        /// </summary>
        private MyMail GetMailByID(string IdMail)
        {
            try
            {
                int result = 0;
                int counter = 0;
                MyMail currentMail = new MyMail();
                while (result == 0 && counter < _myMails.Count)
                {
                    if (_myMails[counter].MyMailId.ToString() == IdMail)
                    {
                        result = 1;
                        currentMail = _myMails[counter];
                    }
                    counter++;
                }
                return currentMail;
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
                return null;
            }
        }
        /// <summary>
        /// Linear search over the mail's attachments by PJid; returns a new empty PJ when none
        /// matches.
        /// </summary>
        private PJ GetPJByID(string IdPJ, MyMail mail)
        {
            try
            {
                int result = 0;
                int counter = 0;
                PJ currentPJ = new PJ();
                while (result == 0 && counter < mail.PieceJointe.Count)
                {
                    if (mail.PieceJointe[counter].PJid == IdPJ)
                    {
                        result = 1;
                        currentPJ = mail.PieceJointe[counter];
                    }
                    counter++;
                }
                return currentPJ;
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
                return null;
            }
        }

        /// <summary>
        /// On Yes, marks the form as cancelled and lets RefreshMail close it; returns false on No
        /// or on an exception.
        /// </summary>
        private bool ConfirmQuit()
        {
            try
            {
                DialogResult response = MessageBox.Show(I18n._("frmOfficeWorkFlow.msg.ConfirmQuitClass"), I18n._("Question"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (response == DialogResult.Yes)
                {
                    _cancelled = true;
                    RefreshMail();
                    return true;
                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", GetType(), e);
            }
            return false;
        }

        /// <summary>
        /// Blocks closing while filing validation has the buttons disabled; otherwise asks for
        /// confirmation unless the user already confirmed through ConfirmQuit.
        /// </summary>
        private void frmWorkFlow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                if (!_canCloseForm)
                    e.Cancel = true;
                else if (!_cancelled && !ConfirmQuit())
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Keeps the document name usable as a file name: dots become underscores and any of \ / :
        /// * ? | &gt; &lt; " is removed. Typing a slash after "ab" leaves "ab" with the caret moved
        /// back from 3 to 2.
        /// </summary>
        private void txtDocumentName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Regex r = new Regex("[" + Regex.Escape(@"\") + "/:*?|><\"]");
                int pos = txtDocumentName.SelectionStart;
                // Assigning Text raises this handler again; the nested run finds nothing left to
                // change, so the recursion ends there.
                txtDocumentName.Text = txtDocumentName.Text.Replace(".", "_");
                txtDocumentName.Select(pos, 0);
                if (r.IsMatch(txtDocumentName.Text))
                {
                    txtDocumentName.Text = r.Replace(txtDocumentName.Text, "");
                    txtDocumentName.Select(pos - 1, 0);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// The hover and pressed colors of the flat buttons are the principal color passed through
        /// ChangeColorBrightness with -0.4; leaving the button restores the plain principal color.
        /// </summary>
        private void cmdClassement_MouseHover(object sender, EventArgs e)
        {
            cmdClassement.FlatAppearance.MouseOverBackColor = (OfficeConst.PrincipalColor).ChangeColorBrightness(-0.4f);
        }

        private void cmdClassement_MouseLeave(object sender, EventArgs e)
        {
            cmdClassement.BackColor = OfficeConst.PrincipalColor;
        }

        private void cmdClassement_MouseDown(object sender, MouseEventArgs e)
        {
            cmdClassement.FlatAppearance.MouseDownBackColor = (OfficeConst.PrincipalColor).ChangeColorBrightness(-0.4f);
        }

        private void cmdFermer_MouseDown(object sender, MouseEventArgs e)
        {
            cmdFermer.FlatAppearance.MouseDownBackColor = (OfficeConst.PrincipalColor).ChangeColorBrightness(-0.4f);
        }

        private void cmdFermer_MouseHover(object sender, EventArgs e)
        {
            cmdFermer.FlatAppearance.MouseOverBackColor = (OfficeConst.PrincipalColor).ChangeColorBrightness(-0.4f);
        }
        private void cmdFermer_MouseLeave(object sender, EventArgs e)
        {
            cmdFermer.BackColor = OfficeConst.PrincipalColor;
        }

        private void btnDetails_MouseDown(object sender, MouseEventArgs e)
        {
            btnDetails.FlatAppearance.MouseDownBackColor = (OfficeConst.PrincipalColor).ChangeColorBrightness(-0.4f);
        }

        private void btnDetails_MouseHover(object sender, EventArgs e)
        {
            btnDetails.FlatAppearance.MouseOverBackColor = (OfficeConst.PrincipalColor).ChangeColorBrightness(-0.4f);
        }

        private void btnDetails_MouseLeave(object sender, EventArgs e)
        {
            btnDetails.BackColor = OfficeConst.PrincipalColor;
        }

        /// <summary>
        /// When the typed text matches no rule, clears the text and the index controls, forgets
        /// _oldWf so the next selection redraws, and hides the naming panels.
        /// </summary>
        private void cmbWorkFlow_Leave(object sender, EventArgs e)
        {
            if (cmbWorkFlow.SelectedItem == null)
            {
                cmbWorkFlow.Text = null;
                pnlIndexes.Controls.Clear();
                _oldWf = string.Empty;
                panelDocNaming.Visible = false;
                panelFoderNaming.Visible = false;
            }
        }

        /// <summary>
        /// Each key press closes the open drop-down list, leaving the Suggest auto-complete set in
        /// the designer to offer matches.
        /// </summary>
        private void cmbWorkFlow_KeyPress(object sender, KeyPressEventArgs e)
        {
            cmbWorkFlow.DroppedDown = false;
        }

        /// <summary>
        /// Deletes the cached filing categories folder, then reloads rules in a wait dialog for the
        /// selected rule's id; nothing is reloaded when no rule is selected.
        /// </summary>
        private void btnRefreshTypeDoc_Click(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                Utilities.DeleteDirectory(OfficeConst.FilingCategoriesPortalFolder);
                if (cmbWorkFlow.SelectedIndex != -1)
                {
                    string wsId = ((Workflow)cmbWorkFlow.SelectedItem).Id;
                    frmWait frmWait = new frmWait(ThisAddIn.ObpSettings, OfficeConst.LoadAction.Workflows, true, false, wsId);
                    frmWait.StartPosition = FormStartPosition.CenterParent;
                    frmWait.ShowDialog();
                    if (frmWait.PortalSynchro)
                    {
                        // In drag-and-drop mode the manual rules are kept, as LoadWorkflows does.
                        if (_dragDropMails)
                            _wfManual = SyviRioApi.GetManualWorklows(frmWait.Workflows);
                        // Rebinding goes through the same comparison as any other load, so an
                        // unchanged list leaves the combo box and its selection as they were.
                        AffectDataSourceToCmbTypDocs(_dragDropMails ? _wfManual : frmWait.Workflows);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(frmWorkFlow), ex);
            }
            finally
            {
                // Restores the default cursor even when the reload fails.
                Application.DoEvents();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// This button carries its color in the glyph image rather than in BackColor, so hover,
        /// leave and press each redraw the sync icon with the darker or plain principal color.
        /// </summary>
        private void btnRefreshTypeDoc_MouseHover(object sender, EventArgs e)
        {
            btnRefreshTypeDoc.Image = FontManagerExtensions.AsImage(
                                  new FontManager.Properties(FontIcon.Sync)
                                  {
                                      BackColor = OfficeConst.PrincipalColor.ChangeColorBrightness(-0.4f),
                                      ForeColor = Color.FromName(OfficeConst.ForeColor),
                                      Size = 24
                                  });
        }

        private void btnRefreshTypeDoc_MouseLeave(object sender, EventArgs e)
        {
            btnRefreshTypeDoc.Image = FontManagerExtensions.AsImage(
                                  new FontManager.Properties(FontIcon.Sync)
                                  {
                                      BackColor = OfficeConst.PrincipalColor,
                                      ForeColor = Color.FromName(OfficeConst.ForeColor),
                                      Size = 24
                                  });
        }

        private void btnRefreshTypeDoc_MouseDown(object sender, MouseEventArgs e)
        {
            btnRefreshTypeDoc.Image = FontManagerExtensions.AsImage(
                                  new FontManager.Properties(FontIcon.Sync)
                                  {
                                      BackColor = OfficeConst.PrincipalColor.ChangeColorBrightness(-0.4f),
                                      ForeColor = Color.FromName(OfficeConst.ForeColor),
                                      Size = 24
                                  });
        }

        /// <summary>
        /// Opens the filing history view shared by the add-in.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            ThisAddIn.showHistoric();
        }
    }
}
