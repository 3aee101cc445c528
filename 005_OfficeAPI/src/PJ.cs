using System.IO;

namespace OfficeAPI
{
    /// <summary>
    /// One attachment of a mail being filed. PJid is the attachment's position in the mail, so
    /// it is unique within the mail.
    /// </summary>
    public class PJ
    {
        public bool pjChecked { get; set; }
        public FileInfo filePj { get; set; }
        public string NamePJ { get; set; }
        public string PJid { get; set; }
        public int IdHistoryItem { get; set; } = -1;
    }
}
