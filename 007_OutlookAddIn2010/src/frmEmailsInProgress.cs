using OfficeAPI;
using OPI;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace OutlookAddIn2010
{
    /// <summary>
    /// Shown when Outlook closes while mails are still being filed: it lists them and closes
    /// itself once the filing threads are done.
    /// </summary>
    public partial class frmEmailsInProgress : Form
    {
        public frmEmailsInProgress()
        {
            try
            {
                InitializeComponent();
                Text = I18n._("ProductName");
                lblWait.Text = I18n._("frmEmailsInProgress.lblWait");
                Icon = new Icon(OfficeConst.LogoIcon);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }

        private void timerProgress_Tick(object sender, EventArgs e)
        {
            try
            {
                var subjects = ThisAddIn.mailReadyToArchiveQueue.ToArray().OfType<UploadMailData>().Select(data => data.Mymail.MailSubject).ToArray();
                if (!subjects.SequenceEqual(lstMails.Items.Cast<string>()))
                {
                    lstMails.Items.Clear();
                    lstMails.Items.AddRange(subjects);
                }
                bool filing = (ThisAddIn.SendToDmsThread != null && ThisAddIn.SendToDmsThread.IsAlive)
                    || (ThisAddIn.CreateFilesFromMailItemThread != null && ThisAddIn.CreateFilesFromMailItemThread.IsAlive);
                if (!filing)
                {
                    timerProgress.Stop();
                    Close();
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", GetType(), ex);
            }
        }
    }
}
