// Stand-in for Outlook (host program): an opened mail's window (an inspector), with the add-in's
// ribbon buttons for it and its menu on the attachments.
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace OutlookHost
{
    public class MailWindow : Form
    {
        public MailWindow(HostSession session, MailItem mail)
        {
            Text = mail.Subject;
            Size = new Size(640, 480);
            var ribbon = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            foreach (RibbonBase addInRibbon in AddInRuntime.RibbonsForInspector(session.AddIn, new Inspector(mail)))
            {
                // All tabs and groups of every add-in ribbon are flattened into one row, and only
                // RibbonButton items are shown, where Outlook draws each tab and group with all
                // its control kinds.
                foreach (var button in addInRibbon.Tabs.SelectMany(t => t.Groups).SelectMany(g => g.Items).OfType<RibbonButton>())
                {
                    var control = new Button { Text = button.Label, Image = button.Image, TextImageRelation = TextImageRelation.ImageAboveText, Size = new Size(110, 58) };
                    control.Click += (s, e) => button.PerformClick();
                    ribbon.Controls.Add(control);
                }
            }
            var header = new Label
            {
                Dock = DockStyle.Top,
                Height = 70,
                Text = "From: " + mail.SenderName + "\nTo: " + mail.To + "\nSent: " + mail.SentOn.ToString("g") + "\nSubject: " + mail.Subject
            };
            var attachments = new ListBox { Dock = DockStyle.Bottom, Height = 60, DisplayMember = "FileName", SelectionMode = SelectionMode.MultiExtended };
            foreach (Attachment attachment in mail.Attachments)
                attachments.Items.Add(attachment);
            attachments.MouseUp += (s, e) =>
            {
                int index = attachments.IndexFromPoint(e.Location);
                if (e.Button != MouseButtons.Right || index < 0)
                    return;
                if (!attachments.GetSelected(index))
                {
                    attachments.ClearSelected();
                    attachments.SetSelected(index, true);
                }
                var selection = new AttachmentSelection(attachments.SelectedItems.Cast<Attachment>());
                MailboxForm.Menu(session.Application.ShowAttachmentContextMenu(selection)).Show(attachments, e.Location);
            };
            var body = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = mail.Body };
            Controls.Add(body);
            Controls.Add(attachments);
            Controls.Add(header);
            Controls.Add(ribbon);
        }
    }
}
