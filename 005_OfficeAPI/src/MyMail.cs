using Microsoft.Office.Interop.Outlook;
using OfficeAPI.Enregistrement;
using OPI;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OfficeAPI
{
    /// <summary>
    /// An Outlook mail being filed, with its attachments. The mail and each attachment start
    /// ticked. Its files are made in its working folder: the ticked attachments, and the mail
    /// itself as a PDF.
    /// </summary>
    public class MyMail
    {
        public MyMail()
        {
            MyMailId = Guid.NewGuid();
            PieceJointe = new List<PJ>();
            PJ = new List<FileInfo>();
            IdHistoryItem = -1;
        }

        public MyMail(MailItem item, bool isChecked)
            : this()
        {
            try
            {
                ItemMail = item;
                IsCheked = isChecked;
                MailSubject = item.Subject ?? string.Empty;
                WorkingFolder = new DirectoryInfo(Path.GetTempPath() + MyMailId);
                MessageID = Utilities.GetMailMessageId(this);
                foreach (Attachment attachment in item.Attachments)
                {
                    PieceJointe.Add(new PJ
                    {
                        PJid = attachment.Index.ToString(),
                        NamePJ = attachment.FileName,
                        filePj = new FileInfo(Path.Combine(WorkingFolder.FullName, attachment.FileName)),
                        pjChecked = true
                    });
                }
            }
            catch (System.Exception ex)
            {
                LogFileManager.Error("", typeof(MyMail), ex);
            }
        }

        public bool IsCheked { get; set; }
        public Guid MyMailId { get; set; }
        public DirectoryInfo WorkingFolder { get; set; }
        public List<PJ> PieceJointe { get; set; }

        /// <summary>
        /// The ticked attachments' files, set just before CreatePJs.
        /// </summary>
        public List<FileInfo> PJ { get; set; }

        public FileInfo MyMailPdfOrWordFile { get; set; }
        public string MailSubject { get; set; }
        public MailItem ItemMail { get; set; }
        public int IdHistoryItem { get; set; }
        public string MessageID { get; set; }

        /// <summary>
        /// A copy with its own attachments: ticking in the filing form, which goes on while a
        /// copy is being filed, does not change what the copy files.
        /// </summary>
        public object Clone()
        {
            var copy = (MyMail)MemberwiseClone();
            copy.PieceJointe = PieceJointe.Select(pj => new PJ
            {
                pjChecked = pj.pjChecked,
                filePj = pj.filePj,
                NamePJ = pj.NamePJ,
                PJid = pj.PJid,
                IdHistoryItem = pj.IdHistoryItem
            }).ToList();
            return copy;
        }

        public bool MailHaveCheckedPJ()
        {
            return PieceJointe.Any(pj => pj.pjChecked);
        }

        /// <summary>
        /// Saves the ticked attachments where their files point.
        /// </summary>
        public void CreatePJs()
        {
            try
            {
                foreach (PJ pj in PieceJointe.Where(p => p.pjChecked))
                {
                    ItemMail.Attachments[int.Parse(pj.PJid)].SaveAsFile(pj.filePj.FullName);
                }
            }
            catch (System.Exception ex)
            {
                LogFileManager.Error("", typeof(MyMail), ex);
            }
        }

        /// <summary>
        /// Writes the mail (sender, recipients, date, subject, body) as a PDF named after its
        /// subject in the working folder. Null when it cannot be written.
        /// </summary>
        public FileInfo ConvertMailToPdf()
        {
            try
            {
                string name = Utilities.ReplaceIllegalChar(MailSubject, "_").Trim();
                var file = new FileInfo(Path.Combine(WorkingFolder.FullName, (name.Length == 0 ? "Mail" : name) + ".pdf"));
                MailPdfWriter.Write(file.FullName, ItemMail.SenderName, ItemMail.To, ItemMail.SentOn, ItemMail.Subject, ItemMail.Body);
                return file;
            }
            catch (System.Exception ex)
            {
                LogFileManager.Error("", typeof(MyMail), ex);
                return null;
            }
        }
    }
}
