// Stand-in for Outlook (host program): the mailbox, filled with .eml files, and the add-in,
// created and started as the VSTO runtime does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.VisualStudio.Tools.Applications.Runtime;
using Microsoft.Win32;
using MimeKit;

namespace OutlookHost
{
    public class HostSession
    {
        public const string InternetMessageId = "http://schemas.microsoft.com/mapi/proptag/0x1035001F";

        public Application Application { get; private set; }
        public OutlookAddInBase AddIn { get; private set; }

        public MAPIFolder Inbox
        {
            get { return Application.Session.GetDefaultFolder(OlDefaultFolders.olFolderInbox); }
        }

        /// <summary>
        /// Registers this program as Outlook, puts the mails in the Inbox and starts the add-in.
        /// </summary>
        public static HostSession Start(string addInPath, IEnumerable<string> emlFiles)
        {
            using (var appPath = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\App Paths\outlook.exe"))
                appPath.SetValue("", typeof(HostSession).Assembly.Location);
            var session = new HostSession { Application = new Application("Mailbox") };
            foreach (string file in emlFiles)
                session.Inbox.Items.Add(ReadMail(file));
            session.AddIn = AddInRuntime.Load(Assembly.LoadFrom(addInPath), session.Application);
            return session;
        }

        public static MailItem ReadMail(string file)
        {
            var message = MimeMessage.Load(file);
            var sender = message.From.Mailboxes.FirstOrDefault();
            // A mail with only an HTML part gets its raw HTML as Body here, while Outlook keeps
            // HTML in HTMLBody and gives Body as plain text.
            var mail = new MailItem
            {
                Subject = message.Subject,
                SenderName = sender == null ? string.Empty : string.IsNullOrEmpty(sender.Name) ? sender.Address : sender.Name,
                To = string.Join("; ", message.To.Mailboxes.Select(m => string.IsNullOrEmpty(m.Name) ? m.Address : m.Name)),
                SentOn = message.Date.LocalDateTime,
                Body = message.TextBody ?? message.HtmlBody ?? string.Empty
            };
            if (!string.IsNullOrEmpty(message.MessageId))
                mail.PropertyAccessor.SetProperty(InternetMessageId, "<" + message.MessageId + ">");
            // Only MimePart attachments are copied, so attached messages (MessagePart) are
            // dropped, while Outlook lists them as attachments.
            foreach (MimePart part in message.Attachments.OfType<MimePart>())
            {
                using (var content = new MemoryStream())
                {
                    part.Content.DecodeTo(content);
                    mail.Attachments.Add(part.FileName, content.ToArray());
                }
            }
            return mail;
        }

        /// <summary>
        /// Closing Outlook: the add-in hears Quit, then shuts down.
        /// </summary>
        public void Quit()
        {
            Application.Quit();
            AddIn.Dispose();
        }
    }
}
