using OfficeAPI;
using OfficeAPI.Helper;
using OfficeAPI.Models;
using OPI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookAddIn2010
{
    /// <summary>
    /// The filing history: one row per mail or attachment filed, the latest first, with its
    /// status, and the number of documents filed, in error and in progress.
    /// </summary>
    public partial class frmHistory : Form
    {
        public frmHistory()
        {
            try
            {
                InitializeComponent();
                Traduction();
                Icon = new Icon(OfficeConst.LogoIcon);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        private void Traduction()
        {
            try
            {
                Text = I18n._("FrmHistory.TitleForm");
                colDate.Text = I18n._("FrmHistory.colDate");
                colTitle.Text = I18n._("FrmHistory.colTitle");
                colRule.Text = I18n._("FrmHistory.colRule");
                colStatus.Text = I18n._("FrmHistory.colStatus");
                colError.Text = I18n._("FrmHistory.colError");
                btnClose.Text = I18n._("frm.control.Quit");
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        /// <summary>
        /// Loaded when the window opens, and again each time it comes up, so filings done
        /// meanwhile show.
        /// </summary>
        private void ShowHistory(object sender, EventArgs e)
        {
            try
            {
                var items = DBHelperHistory.GetHistoryItems();
                lvwHistory.BeginUpdate();
                lvwHistory.Items.Clear();
                foreach (HistoryItem item in items)
                {
                    lvwHistory.Items.Add(new ListViewItem(new[]
                    {
                        item.FilingDate, item.Title, item.Rule, I18n._("FrmHistory.Status." + item.Status),
                        string.IsNullOrEmpty(item.ErrorMessage) ? string.Empty : I18n._(item.ErrorMessage)
                    }));
                }
                lvwHistory.EndUpdate();
                lblSuccess.Text = string.Format(I18n._("FrmHistory.NbSuccessFiles"), items.Count(i => i.Status == DOMEnum.StatusDocument.Success.ToString()));
                lblErrors.Text = string.Format(I18n._("FrmHistory.NbErronedFiles"), items.Count(i => i.Status == DOMEnum.StatusDocument.Error.ToString()));
                lblInProgress.Text = string.Format(I18n._("FrmHistory.NbInProcessFiles"), items.Count(i => i.Status == DOMEnum.StatusDocument.InProgress.ToString()));
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
