/*
 * A dialog that takes a list of files, lets the user check some of them, pick a workflow ("rule")
 * in the combo box, fill in that workflow's index fields and then file the checked documents. The
 * constructor wraps each FileInfo in a MyFile, lists them in lvwDocuments keyed by MyFileId, and
 * loads the workflows into cmbWorkFlow. Picking a workflow redraws its index controls in
 * pnlIndexes and switches between an automatic mode, which uploads the first checked file
 * directly, and a manual mode, which opens a folder picker. After each pass, filed items leave the
 * list, the workflow list is reloaded, and the form closes once the list is empty. Several flags
 * (_listInitialized, _checkAllModified, _initWfs, _canCloseForm) stop event handlers from acting
 * while other code changes the controls.
 */
using OfficeAPI;
using OfficeAPI.Forms;
using OfficeAPI.Models;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using OPI;
using Index = OfficeAPI.Index;
using Utilities = OfficeAPI.Utilities;

// Create Dossier Facade (Forms) pour la gestion du WorkFlow
namespace ExplorerAddIn
{
    public partial class frmExplorerAddInWorkFlow : Form
    {
        /// <summary>
        /// Files given to the constructor, wrapped as MyFile; each list view item holds the
        /// MyFileId in sub-item 1, and GetCurrentDocument maps an item back to its entry here.
        /// </summary>
        private List<MyFile> MyFiles;
        /// <summary>
        /// Id of the workflow last read from the combo in cmbWorkFlow_SelectedIndexChanged.
        /// </summary>
        private string _idWorkflow;

        /// <summary>
        /// True when the current workflow is Auto. ClassementDocument then uploads directly instead
        /// of opening the folder picker, and the document title row stays collapsed.
        /// </summary>
        private bool _ruleAuto;
        /// <summary>
        /// Manual workflows derived from _workflows, fetched on the first call with more than one
        /// file and reused afterwards.
        /// </summary>
        private Workflows _wfManual;
        /// <summary>
        /// Full workflow list passed to the constructor; LoadWorkflows fetches it only if it is
        /// null.
        /// </summary>
        private Workflows _workflows;
        /// <summary>
        /// Outcome of the last filing pass; when true, RefreshDocument selects the first workflow
        /// again.
        /// </summary>
        private bool _archived;
        /// <summary>
        /// Cached count of checked list items, refreshed after each change to the check state and
        /// each filing pass; exactly one checked file in manual mode shows the title row.
        /// </summary>
        private int _chekedItems;
        private Workflow _currentWf;
        /// <summary>
        /// Id of the workflow whose index controls are currently drawn; empty means none. The
        /// selection handler redraws only when the new id differs or a rebinding is in progress,
        /// and uses this id to restore the selection after the combo is rebound.
        /// </summary>
        private string _oldWf = string.Empty;
        /// <summary>
        /// Cleared while a filing pass runs so FormClosing cancels any close request; every early
        /// return of the pass sets it back.
        /// </summary>
        private bool _canCloseForm = true;
        /// <summary>
        /// Stays false until Load, so the check changes made by the constructor do not run the
        /// ItemChecked logic.
        /// </summary>
        private bool _listInitialized;
        /// <summary>
        /// Cleared while ItemChecked syncs ckCheckAll, so that change does not check or uncheck
        /// every item in turn.
        /// </summary>
        private bool _checkAllModified = true;
        /// <summary>
        /// Set just before a new data source is bound. It lets the selection handler redraw even
        /// when the id is unchanged and restore the earlier choice; the handler's finally block
        /// clears it.
        /// </summary>
        private bool _initWfs;
        /// <summary>
        /// Counts data source bindings; the previous selection is restored only from the second
        /// binding on.
        /// </summary>
        private int _nbVisite;
        /// <summary>
        /// Files filed successfully. The auto path appends to it; the manual path replaces it with
        /// the picker's list. RefreshListViewFiles removes these items from the list.
        /// </summary>
        private List<MyFile> _classedFiles = new List<MyFile>();

        /// <summary>
        ///     Constructeur de la classe
        /// </summary>
        public frmExplorerAddInWorkFlow()
        {
            // Builds the controls only. MyFiles stays null and no workflows are loaded on this
            // path.
            InitializeComponent();
        }

        /// <summary>
        ///     Constructeur de la classe
        /// </summary>
        /// <param name="fileToarchive">
        ///     Liste des fichiers à archiver
        /// </param>
        /// <param name="wfs">
        /// </param>
        public frmExplorerAddInWorkFlow(List<FileInfo> fileToarchive, Workflows wfs)
        {
            // Order matters: controls must exist before resources and texts are set, MyFiles
            // before the list view, list items before InitControlsProperties checks them, and
            // _workflows before LoadWorkFlowComboBox reads it through LoadWorkflows. An exception
            // is logged and leaves a partly set-up form.
            try
            {
                InitializeComponent();
                InitResources();
                Traduction();
                MyFiles = GetFileToArchive(fileToarchive);
                LoadMyFilesListView();
                InitControlsProperties();
                _workflows = wfs;
                LoadWorkFlowComboBox(MyFiles.Count);
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        private void InitControlsProperties()
        {
            try
            {
                // The naming panels appear only once an automatic workflow is chosen.
                panelDocNaming.Visible = false;
                panelFoderNaming.Visible = false;

                // A single file is checked on the user's behalf. Checking ckCheckAll raises its
                // handler, which checks every item; ItemChecked ignores this because
                // _listInitialized is still false.
                if (MyFiles.Count == 1)
                {
                    lvwDocuments.Items[0].Checked = true;
                    ckCheckAll.Checked = true;
                }

                // Filing needs at least one checked item, and "check all" is shown only for
                // several files. A one-item list is disabled so its only item cannot be unchecked.
                _chekedItems = lvwDocuments.CheckedItems.Count;
                cmdClassement.Enabled = lvwDocuments.CheckedItems.Count > 0;
                ckCheckAll.Visible = MyFiles.Count > 1;
                lvwDocuments.Enabled = !(lvwDocuments.Items.Count == 1);
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        private void InitResources()
        {
            try
            {
                // Icon and button images load from OfficeConst paths; the refresh button is shown
                // only when the UseDMSDataCache setting is on.
                Icon = new Icon(OfficeConst.FilingIcon);
                cmdClassement.BackgroundImage = Image.FromFile(OfficeConst.BtnSaveNormal);
                cmdClassement.ForeColor = Color.FromName(OfficeConst.SpecialForeColor);
                cmdAnnuler.BackgroundImage = Image.FromFile(OfficeConst.BtnCancelNormal);
                cmdAnnuler.ForeColor = Color.FromName(OfficeConst.ForeColor);
                if (OfficeAPI.SyviRioApi.ObSetting.UseDMSDataCache)
                {
                    btnRefreshTypeDoc.Visible = true;
                    btnRefreshTypeDoc.BackgroundImage = Image.FromFile(OfficeConst.BtnRefreshList);
                }
                else
                {
                    btnRefreshTypeDoc.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Chargement de la liste des document a classer
        /// </summary>
        private void LoadMyFilesListView()
        {
            try
            {
                // Cleared first so a reload does not add duplicates. The item text is the file
                // name, and the MyFileId string in sub-item 1 is the key GetCurrentDocument
                // matches on.
                lvwDocuments.Items.Clear();
                foreach (var currFile in MyFiles)
                {
                    var olvItem = new ListViewItem(currFile.ItemFile.Name);
                    olvItem.SubItems.Add(currFile.MyFileId.ToString());
                    lvwDocuments.Items.Add(olvItem);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Event Change du text dans le controle texte du nom de document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDocumentName_TextChanged(object sender, EventArgs e)
        {
            // The character class removes \ / : * ? | > < and ", which are not allowed in Windows
            // file names. Example: typing ":" after "ab" gives text "ab:" with the caret at 3. The
            // colon is removed and the caret is set to 2. Setting Text raises this handler again,
            // but the second pass finds no match.
            var r = new Regex("[" + Regex.Escape("\\") + "/:*?|><\"]");
            var s = txtDocumentName.SelectionStart;

            if (r.IsMatch(txtDocumentName.Text))
            {
                txtDocumentName.Text = r.Replace(txtDocumentName.Text, "");
                txtDocumentName.Select(s - 1, 0);
            }

            // Classer is enabled only while the title holds something besides blanks.
            cmdClassement.Enabled = !txtDocumentName.Text.Trim().Equals("");
        }

        /// <summary>
        ///     Convertie les fichier en myfile et retourne une liste de myfile
        /// </summary>
        /// <param name="FilesToarchive">
        /// </param>
        /// <returns></returns>
        private List<MyFile> GetFileToArchive(List<FileInfo> FilesToarchive)
        {
            // Each FileInfo becomes a MyFile. With exactly one file the title defaults to its full
            // name, extension included. On an exception an empty list is returned, so callers can
            // still read Count.
            var myFiles = new List<MyFile>();
            try
            {
                myFiles.AddRange(FilesToarchive.Select(oItem => new MyFile(oItem)));
                if (myFiles.Count == 1)
                {
                    txtDocumentName.Text = myFiles[0].ItemFile.Name;
                }

                return myFiles;
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
                return new List<MyFile>();
            }
        }

        /// <summary>
        ///     Event changement de la valeur selectionner dans workflow
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbWorkFlow_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Binding a new data source resets the selection and raises this handler. From the
                // second binding on, this block puts back the workflow that was shown before,
                // matched by id, or else selects index 0. Setting SelectedItem or SelectedIndex
                // here can run this handler again before the outer call goes on.
                if (_nbVisite > 1 && _initWfs)
                {
                    var allWfs = new Workflows();
                    foreach (Workflow item in cmbWorkFlow.Items)
                    {
                        allWfs.workflows.Add(item);
                    }

                    var oldWfs = allWfs.workflows.Where(wf => wf.Id == _oldWf).ToList();
                    if (!string.IsNullOrEmpty(_oldWf) && oldWfs.Count > 0)
                    {
                        cmbWorkFlow.SelectedItem = oldWfs.First();
                    }
                    else
                    {
                        _initWfs = false;
                        cmbWorkFlow.SelectedIndex = 0;
                    }
                }

                // The id is compared with _oldWf, so choosing the workflow already shown does
                // nothing unless a rebinding is in progress.
                _currentWf = (Workflow)cmbWorkFlow.SelectedItem;
                _idWorkflow = _currentWf.Id;
                if (_oldWf != _idWorkflow || _initWfs)
                {
                    // DoEvents lets pending paints finish before the wait cursor shows and the
                    // index controls are rebuilt.
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    HideControls();
                    if (_currentWf != null)
                    {
                        Application.DoEvents();
                        Cursor.Current = Cursors.WaitCursor;

                        // Only workflows with indexes draw controls; the helper fills pnlIndexes
                        // and the two naming labels, which it receives by ref.
                        if (_currentWf.Indexs.Count > 0)
                        {
                            Application.DoEvents();
                            Utilities.DrawIndexeOnSelectedWorkFlowChanged(_currentWf, ref pnlIndexes,
                                ref labelDocNamingValue,
                                ref labelFolderNamingValue);
                            Application.DoEvents();
                        }

                        // Records the workflow now drawn, so selecting it again later does not
                        // redraw it.
                        _oldWf = ((Workflow)cmbWorkFlow.SelectedItem).Id;
                        // Auto: the title row (row 2) collapses, the button reads "Class" and the
                        // folder and document naming labels are filled. Manual: the title row is
                        // 35 px only when exactly one file is checked, the button reads "Next"
                        // because a folder picker follows, and the checked item's name goes into
                        // the title.
                        if (_currentWf.Auto)
                        {
                            _ruleAuto = true;
                            tableLayoutMaster.RowStyles[2].Height = 0;
                            cmdClassement.Text = I18n._("frm.control.Class");
                            panelFoderNaming.Visible = true;
                            panelDocNaming.Visible = true;
                            Utilities.SetFolderAndDocNaming(ref labelFolderNamingValue, ref labelDocNamingValue);
                        }
                        else
                        {
                            _ruleAuto = false;
                            tableLayoutMaster.RowStyles[2].Height = _chekedItems == 1 ? 35 : 0;
                            panelFoderNaming.Visible = false;
                            panelDocNaming.Visible = false;
                            cmdClassement.Text = I18n._("frm.control.Next");
                            SetTxtFileName(_chekedItems);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
            finally
            {
                // Always resets the cursor and clears _initWfs, so the restore step runs once per
                // rebinding.
                Application.DoEvents();
                Cursor.Current = Cursors.Arrow;
                _initWfs = false;
            }
        }

        /// <summary>
        ///     Cacher les controles des indexes
        /// </summary>
        private void HideControls()
        {
            try
            {
                // Collapses the title row, hides the naming panels and drops the previous
                // workflow's index controls.
                tableLayoutMaster.RowStyles[2].Height = 0;
                panelFoderNaming.Visible = false;
                panelDocNaming.Visible = false;
                pnlIndexes.Controls.Clear();
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Chargement et actualisation des Workflow de l'utilisateur dans la combobox
        /// </summary>
        /// <param name="nbFiles">
        ///     Nombre de documents à classer
        /// </param>
        private void LoadWorkFlowComboBox(int nbFiles)
        {
            try
            {
                // LoadWorkflows picks the manual or the full list from the file count; the result
                // is bound only if it differs from the combo's current items.
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                var workflows = LoadWorkflows(nbFiles);
                AffectDataSourceToCmbTypDocs(workflows);
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// An empty list shows an information message and leaves the combo as it was.
        /// </summary>
        private void AffectDataSourceToCmbTypDocs(Workflows workflows)
        {
            if (workflows.workflows.Count == 0)
            {
                MessageBox.Show(I18n._("frmOfficeWorkFlow.msg.NoExistantWf"), I18n._("Information"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                return;
            }

            // The combo is rebound only when its content changed, because rebinding resets the
            // selection and redraws the index controls. _initWfs and _nbVisite are set before
            // DataSource, since that assignment raises SelectedIndexChanged. On the first binding
            // _nbVisite is 1, so nothing is restored and the first workflow is drawn.
            if (UpdateWfsData(workflows))
            {
                _nbVisite++;
                _initWfs = true;
                cmbWorkFlow.DataSource = workflows.workflows;
                cmbWorkFlow.DisplayMember = "Name";
                cmbWorkFlow.ValueMember = "ID";
                cmbWorkFlow.DropDownWidth = Utilities.SetDropDownWidth_comboBoxWf(cmbWorkFlow);
            }
        }

        /// <summary>
        ///     Verifie que le workflow retourné de synchronisation est le même que celui déjà en cache
        /// </summary>
        /// <param name="workflows">les workflow recupéré dans le cache</param>
        /// <returns> est false lorsque les workflow son le mêmes</returns>
        private bool UpdateWfsData(Workflows workflows)
        {
            // Returns true when the new list differs from the combo's items. Example: combo ids
            // {A,B} and new ids {B,C} give A and C from the two Except calls; the union counts 2,
            // so the result is true. With the same ids, each new workflow is compared with the
            // same-id item through Workflow.Equals. An empty combo against a non-empty list is
            // true, and an exception gives false, which skips rebinding.
            try
            {
                var allWfs = new Workflows();
                foreach (var item in cmbWorkFlow.Items.Cast<Workflow>())
                {
                    allWfs.workflows.Add(item);
                }

                var newWfs = workflows.workflows.Select(w => w.Id).ToList();
                var oldWfs = allWfs.workflows.Select(w => w.Id).ToList();
                var retWfs = oldWfs.Except(newWfs).ToList().Union(newWfs.Except(oldWfs).ToList()).Count();
                if (retWfs > 0)
                {
                    return true;
                }

                return workflows.workflows.Any(w => !w.Equals(allWfs.workflows.FirstOrDefault(ww => ww.Id == w.Id)));
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
                return false;
            }
        }


        /// <summary>
        ///     Retourne les WF selon le workflow et le nombre de fichier à classer
        /// </summary>
        /// <param name="nbFiles">Nombre de document à classer</param>
        /// <returns></returns>
        private Workflows LoadWorkflows(int nbFiles)
        {
            try
            {
                // More than one file uses the manual list, built from _workflows on first need and
                // cached. One file or none uses _workflows, fetched with the current settings only
                // if it is null. Example: checking 2 of 3 files gives the manual list; unchecking
                // back to 1 gives the full list. An exception yields an empty Workflows, which
                // AffectDataSourceToCmbTypDocs reports as "no workflow".
                if (nbFiles > 1)
                {
                    return _wfManual ?? (_wfManual = OfficeAPI.SyviRioApi.GetManualWorklows(_workflows));
                }

                return _workflows ?? (_workflows = OfficeAPI.SyviRioApi.GetWorflows(OfficeAPI.SyviRioApi.ObSetting, false, false));
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }

            return new Workflows();
        }

        /// <summary>
        ///     Archivage du document
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClassement_Click(object sender, EventArgs e)
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                // Closing is blocked before any check so the form cannot close mid-pass; each
                // early return below allows it again.
                _canCloseForm = false;

                if (lvwDocuments.CheckedItems.Count == 0)
                {
                    MessageBox.Show(I18n._("frmOffice.msg.NoDocumentSelectedToArchive"), I18n._("Information"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    cmdClassement.Enabled = true;
                    cmdAnnuler.Enabled = true;
                    _canCloseForm = true;
                    return;
                }

                if (CheckemptyWrflw())
                {
                    MessageBox.Show(I18n._("OutlookAddin.msg.SelectWF"), I18n._("Information"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    EnableControls();
                    _canCloseForm = true;
                    return;
                }

                // Input is locked during the pass; RefreshDocument and EnableControls unlock it
                // afterwards.
                lvwDocuments.Enabled = false;
                ckCheckAll.Enabled = false;
                cmdAnnuler.Enabled = false;
                cmdClassement.Enabled = false;
                ClassementDocument();
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
            finally
            {
                Application.DoEvents();
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// True when no workflow is selected (index -1); an exception gives false.
        /// </summary>
        private bool CheckemptyWrflw()
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                return cmbWorkFlow.SelectedIndex == -1;
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
                return false;
            }
            finally
            {
                Application.DoEvents();
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        ///     Annulation du classement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAnnuler_Click(object sender, EventArgs e)
        {
            try
            {
                // Closes only after the user confirms; FormClosing can still cancel it while
                // _canCloseForm is false.
                if (MessageBox.Show(I18n._("frmOfficeWorkFlow.msg.ConfirmCancelClass"), I18n._("Information"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Refraichir la liste des documents
        /// </summary>
        private void RefreshListViewFiles()
        {
            try
            {
                // Checked items whose MyFile is in _classedFiles are removed; Contains relies on
                // MyFile equality.
                foreach (ListViewItem item in lvwDocuments.CheckedItems)
                {
                    var file = GetCurrentDocument(item);
                    if (_classedFiles.Contains(file))
                    {
                        lvwDocuments.Items.Remove(item);
                    }
                }

                // A single remaining item is checked, which raises ItemChecked and reloads the
                // workflow list for one file. Otherwise Classer follows the checked count.
                if (lvwDocuments.Items.Count == 1)
                {
                    lvwDocuments.Items[0].Checked = true;
                }
                else
                {
                    cmdClassement.Enabled = lvwDocuments.CheckedItems.Count > 0;
                }

                lvwDocuments.Refresh();
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Classer le document SYVIRIO
        /// </summary>
        private void ClassementDocument()
        {
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                var indexes = new List<Index>();
                // Reads the values typed into the pnlIndexes controls for the current workflow; if
                // validation fails the form is unlocked and nothing is sent.
                Utilities.FillCurrentWorkFlowIndex(ref indexes, pnlIndexes, _currentWf);
                if (!Utilities.ValidIndexes(indexes))
                {
                    EnableControls();
                    _canCloseForm = true;
                    return;
                }

                // Collects the MyFile behind every checked item.
                var files = new List<MyFile>();
                foreach (ListViewItem itemFile in lvwDocuments.CheckedItems)
                {
                    var file = GetCurrentDocument(itemFile);
                    files.Add(file);
                }

                // Auto mode uploads only files[0], named after the document naming label. Example:
                // with three checked files only the first is sent and recorded as filed. It joins
                // _classedFiles only on success.
                if (_ruleAuto)
                {
                    var myFile = files[0];
                    _archived = OfficeAPI.SyviRioApi.UploadDocumentRest(myFile, _currentWf, indexes, labelDocNamingValue.Text, "",
                        string.Empty);
                    if (_archived)
                    {
                        _classedFiles.Add(myFile);
                    }
                }
                else
                {
                    // Manual mode first runs a modal wait form that loads folders. Only if it
                    // reports PortalSynchro does the folder picker open with the files, indexes,
                    // workflow and title. Its Archived and ClassedFiles then replace this form's
                    // state. Otherwise _archived keeps its previous value.
                    var frmWaitFolders = new frmWait(OfficeAPI.SyviRioApi.ObSetting, OfficeConst.LoadAction.Folders, false, true);
                    frmWaitFolders.ShowDialog();
                    if (frmWaitFolders.PortalSynchro)
                    {
                        var frmPortalFolders = new frmPortalFolders(frmWaitFolders.RootFolderWithSubfolders, files, indexes,
                            _currentWf, txtDocumentName.Text);
                        frmPortalFolders.ShowDialog();
                        _archived = frmPortalFolders.Archived;
                        _classedFiles = frmPortalFolders.ClassedFiles;
                    }
                }

                // Filed items must leave the list first; RefreshDocument may then close the form
                // or reload workflows, and the title and button are reset last.
                RefreshListViewFiles();
                RefreshDocument();
                ResetControlsProperties();
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
            finally
            {
                Application.DoEvents();
                Cursor.Current = Cursors.Arrow;
            }
        }

        private void ResetControlsProperties()
        {
            // No checked item clears the title and collapses its row. Otherwise SetTxtFileName
            // fills the title, which it does only for one checked file in manual mode.
            _chekedItems = lvwDocuments.CheckedItems.Count;
            cmdClassement.Enabled = _chekedItems > 0;
            if (_chekedItems == 0)
            {
                txtDocumentName.Text = string.Empty;
                tableLayoutMaster.RowStyles[2].Height = 0;
                return;
            }

            SetTxtFileName(_chekedItems);
        }

        /// <summary>
        /// The list view is not re-enabled here; RefreshDocument sets its state from the item
        /// count.
        /// </summary>
        private void EnableControls()
        {
            try
            {
                ckCheckAll.Enabled = true;
                cmdAnnuler.Enabled = true;
                cmdClassement.Enabled = true;
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Retourne le document courant  à partir de l'item de la vue SelectedItem
        /// </summary>
        /// <param name="oItem">Item Selectionné dans la vue</param>
        /// <returns></returns>
        private MyFile GetCurrentDocument(ListViewItem oItem)
        {
            try
            {
                // Matches the MyFileId string against sub-item 1, ignoring case; null when nothing
                // matches or an exception is caught.
                return MyFiles.FirstOrDefault(item => item.MyFileId.ToString().ToLower() == oItem.SubItems[1].Text.ToLower());
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
                return null;
            }
        }

        /// <summary>
        ///     Actulisation de la liste des documents
        /// </summary>
        private void RefreshDocument()
        {
            try
            {
                // Closing is allowed again. An empty list means every file was filed, so the form
                // closes.
                _canCloseForm = true;
                if (lvwDocuments.Items.Count == 0)
                {
                    Close();
                    return;
                }

                // A single item disables the list. With several items the workflow list is
                // reloaded for the item count rather than the checked count. After a successful
                // pass, selecting index 0 raises the selection handler.
                var nbFile = lvwDocuments.Items.Count;
                lvwDocuments.Enabled = !(nbFile == 1);
                _chekedItems = lvwDocuments.CheckedItems.Count;
                if (nbFile > 1)
                {
                    LoadWorkFlowComboBox(nbFile);
                }

                if (_archived)
                {
                    cmbWorkFlow.SelectedIndex = 0;
                }

                ckCheckAll.Enabled = true;
                EnableControls();
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Event Check Item ListView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lvwDocuments_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            try
            {
                // Runs only after Load. It recounts checked items and syncs ckCheckAll with
                // _checkAllModified cleared so no cascade follows, then reloads workflows for the
                // new count, which may switch between the manual and full lists. Checking all of N
                // items through ckCheckAll runs this N times.
                if (_listInitialized)
                {
                    _chekedItems = lvwDocuments.CheckedItems.Count;
                    cmdClassement.Enabled = _chekedItems > 0;
                    _checkAllModified = false;
                    ckCheckAll.Checked = lvwDocuments.Items.Count == _chekedItems;
                    _checkAllModified = true;
                    LoadWorkFlowComboBox(_chekedItems);
                    // The title row shows only for exactly one checked file under a manual rule.
                    if (_chekedItems == 1 && !_ruleAuto)
                    {
                        tableLayoutMaster.RowStyles[2].Height = 35;
                        SetTxtFileName(_chekedItems);
                    }
                    else
                    {
                        tableLayoutMaster.RowStyles[2].Height = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal(string.Empty, GetType(), ex);
            }
        }

        private void SetTxtFileName(int chekedFiles)
        {
            try
            {
                // Copies the checked item's file name into the title; the TextChanged handler then
                // updates Classer.
                if (chekedFiles == 1 && !_ruleAuto)
                {
                    txtDocumentName.Text = lvwDocuments.CheckedItems[0].Text;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        /// Keeps the single column as wide as the list minus 30 pixels.
        /// </summary>
        private void lvwDocuments_Resize(object sender, EventArgs e)
        {
            try
            {
                ((ListView)sender).Columns[0].Width = ((ListView)sender).Width - 30;
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal(string.Empty, GetType(), ex);
            }
        }

        /// <summary>
        ///     Gestion des languages EN - FR
        /// </summary>
        private void Traduction()
        {
            try
            {
                // Replaces the designer texts with I18n strings. The Classer text is switched
                // again later by workflow type.
                ckCheckAll.Text = I18n._("frmOfficeWorkFlow.control.CheckAll");
                colDocument.Text = I18n._("frmOfficeWorkFlow.control.Document");
                labelNameDoc.Text = I18n._("frm.control.DocTitle");
                labelRule.Text = I18n._("frm.control.Regle");
                labelDocNaming.Text = I18n._("frm.labelDocNaming");
                labelFolderNaming.Text = I18n._("frm.labelFolderNaming");
                cmdClassement.Text = I18n._("frm.control.Class");
                cmdAnnuler.Text = I18n._("frm.control.Cancel");
                Text = I18n._("frmOfficeWorkFlow.TitleForm");
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        //Check tout document
        private void ckCheckAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Skipped when ItemChecked sets the box; otherwise every item is checked or
                // unchecked, and each change raises ItemChecked.
                if (_checkAllModified)
                {
                    if (ckCheckAll.Checked)
                    {
                        foreach (ListViewItem item in lvwDocuments.Items)
                        {
                            item.Checked = true;
                        }
                    }
                    else
                    {
                        foreach (ListViewItem item in lvwDocuments.Items)
                        {
                            item.Checked = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        private void frmExplorerAddInWorkFlow_Load(object sender, EventArgs e)
        {
            // Load runs after the constructor, so from here on ItemChecked reacts to the user's
            // clicks.
            _listInitialized = true;
        }

        /// <summary>
        ///     Event de  fermeture de la fenetre de classement
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmExplorerAddInWorkFlow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // While a filing pass runs every close is cancelled, including the title bar
                // button.
                if (!_canCloseForm)
                {
                    e.Cancel = true;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
        }

        //Mouse Event

        #region Mouse Event

        //Bouton Classer
        /// <summary>
        ///     Event MouseHover button Classer
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClassement_MouseHover(object sender, EventArgs e)
        {
            // Hover and press show the hover image; leaving restores the normal one. Each event
            // loads a new image from disk.
            cmdClassement.BackgroundImage = Image.FromFile(OfficeConst.BtnSaveHover);
        }

        /// <summary>
        ///     Event BtnClassement MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClassement_MouseDown(object sender, MouseEventArgs e)
        {
            cmdClassement.BackgroundImage = Image.FromFile(OfficeConst.BtnSaveHover);
        }

        /// <summary>
        ///     Event BtnClassement MouseLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdClassement_MouseLeave(object sender, EventArgs e)
        {
            cmdClassement.BackgroundImage = Image.FromFile(OfficeConst.BtnSaveNormal);
        }

        //Button Annuler
        /// <summary>
        ///     Event BtnAnnuler MouseDown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAnnuler_MouseDown(object sender, MouseEventArgs e)
        {
            // The Annuler button swaps images in the same way: hover image on press and hover,
            // normal image on leave.
            cmdAnnuler.BackgroundImage = Image.FromFile(OfficeConst.BtnCancelHover);
        }

        /// <summary>
        ///     Event BtnAnnuler MouseHover
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAnnuler_MouseHover(object sender, EventArgs e)
        {
            cmdAnnuler.BackgroundImage = Image.FromFile(OfficeConst.BtnCancelHover);
        }

        /// <summary>
        ///     Event BtnAnnuler MouseLeave
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAnnuler_MouseLeave(object sender, EventArgs e)
        {
            cmdAnnuler.BackgroundImage = Image.FromFile(OfficeConst.BtnCancelNormal);
        }
        #endregion

        private void cmbWorkFlow_Leave(object sender, EventArgs e)
        {
            // Text typed without matching any item leaves SelectedItem null. The text, index
            // controls and naming panels are then cleared, and _oldWf is emptied so the next valid
            // choice is redrawn.
            if (cmbWorkFlow.SelectedItem == null)
            {
                cmbWorkFlow.Text = null;
                pnlIndexes.Controls.Clear();
                _oldWf = string.Empty;
                panelDocNaming.Visible = false;
                panelFoderNaming.Visible = false;
            }
        }

        private void cmbWorkFlow_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Any key press closes the open list; matching then comes from the combo's
            // AutoComplete settings.
            cmbWorkFlow.DroppedDown = false;
        }

        //Event Click on Button to refresh Workflow File
        private void btnRefreshTypeDoc_Click(object sender, EventArgs e)
        {
            // Deletes the cached TypeDocPortalFile if present, then, only when a workflow is
            // selected, reloads workflows through a modal wait form given that workflow's id. On
            // PortalSynchro the result is bound only if it differs; _workflows and _wfManual are
            // not updated.
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                if (File.Exists(OfficeConst.TypeDocPortalFile))
                {
                    Utilities.DeleteFile(OfficeConst.TypeDocPortalFile);
                }

                if (cmbWorkFlow.SelectedIndex != -1)
                {
                    var idWorkflow = ((Workflow)cmbWorkFlow.SelectedItem).Id;
                    var frmWaitWorkflow = new frmWait(OfficeAPI.SyviRioApi.ObSetting, OfficeConst.LoadAction.WorkFlow, true, false,
                        idWorkflow)
                    { StartPosition = FormStartPosition.CenterParent };
                    frmWaitWorkflow.ShowDialog();
                    if (frmWaitWorkflow.PortalSynchro)
                    {
                        AffectDataSourceToCmbTypDocs(frmWaitWorkflow.Workflows);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(string.Empty, GetType(), ex);
            }
            finally
            {
                Application.DoEvents();
                Cursor.Current = Cursors.Default;
            }
        }

        //Event Change icon for MouseHover
        private void btnRefreshTypeDoc_MouseHover(object sender, EventArgs e)
        {
            // Hover shows the hover image; leave and press both show the normal image.
            btnRefreshTypeDoc.BackgroundImage = Image.FromFile(OfficeConst.BtnRefreshListHover);
        }

        private void btnRefreshTypeDoc_MouseLeave(object sender, EventArgs e)
        {
            btnRefreshTypeDoc.BackgroundImage = Image.FromFile(OfficeConst.BtnRefreshList);
        }

        private void btnRefreshTypeDoc_MouseDown(object sender, MouseEventArgs e)
        {
            btnRefreshTypeDoc.BackgroundImage = Image.FromFile(OfficeConst.BtnRefreshList);
        }
    }
}
