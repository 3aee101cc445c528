using OfficeAPI.Models;
using OPI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace OfficeAPI
{
    /// <summary>
    /// Modal "synchronising with the portal" window: while it is shown it connects with the
    /// settings given and loads what the action needs (the rules, or the portal's root folder
    /// with its subfolders), then closes. PortalSynchro tells whether that load succeeded.
    /// </summary>
    public partial class frmWait : Form
    {
        /// <summary>
        /// The Outlook add-in's loads: only they keep the mail rule among the rules.
        /// </summary>
        private static readonly OfficeConst.LoadAction[] OutlookActions = { OfficeConst.LoadAction.WFPropToClassIt, OfficeConst.LoadAction.LdAp_Wf, OfficeConst.LoadAction.Workflows };

        private readonly SyviRioPortalSetting _setting;
        private readonly OfficeConst.LoadAction _action;
        private readonly bool _fromCache;
        private readonly string _idWorkflow;

        /// <summary>
        /// topMost keeps the window above the caller's own (Outlook, or the filing form being
        /// refreshed); fromCache lets the load use the local cache. idWorkflow is the rule the
        /// caller has selected when it reloads the rules.
        /// </summary>
        public frmWait(SyviRioPortalSetting setting, OfficeConst.LoadAction action, bool topMost, bool fromCache, string idWorkflow = null, object parent = null)
        {
            try
            {
                InitializeComponent();
                _setting = setting;
                _action = action;
                _fromCache = fromCache;
                _idWorkflow = idWorkflow;
                TopMost = topMost;
                Traduction();
                InitResources();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        public bool PortalSynchro { get; private set; }
        public Workflows Workflows { get; private set; }
        public Folder RootFolderWithSubfolders { get; private set; }

        private void Traduction()
        {
            try
            {
                Text = I18n._("ProductName");
                lblWait.Text = I18n._("frmWait.lblWait");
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
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        private void frmWait_Shown(object sender, EventArgs e)
        {
            backgroundWorkerLoad.RunWorkerAsync();
        }

        private void backgroundWorkerLoad_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                SyviRioApi.InitRest(_setting);
                switch (_action)
                {
                    case OfficeConst.LoadAction.Folders:
                    case OfficeConst.LoadAction.PortalFolders:
                    case OfficeConst.LoadAction.DmsLoad:
                        RootFolderWithSubfolders = SyviRioApi.ExplorerRest("1", "RootFolder", _fromCache);
                        PortalSynchro = RootFolderWithSubfolders != null;
                        break;
                    default:
                        Workflows = SyviRioApi.GetWorflows(_setting, Array.IndexOf(OutlookActions, _action) >= 0, _fromCache);
                        PortalSynchro = Workflows != null;
                        if (PortalSynchro && !string.IsNullOrEmpty(_idWorkflow))
                            LogFileManager.Info("Rules reloaded, selected rule " + _idWorkflow + (Workflows.workflows.Exists(w => w.Id == _idWorkflow) ? " kept" : " gone"), GetType());
                        break;
                }
            }
            catch (Exception ex)
            {
                PortalSynchro = false;
                LogFileManager.Error("", GetType(), ex);
            }
        }

        private void backgroundWorkerLoad_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                Close();
                // The callers end silently when the load fails, so the user is told here.
                if (!PortalSynchro)
                    Utilities.ShowInfoBull(I18n._("ExplorerAddin.msg.ErrorWebserviceConnexion"), true);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }
    }
}
