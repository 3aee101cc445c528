namespace OfficeAPI.Models
{
    /// <summary>
    /// One row of the filing history: a mail or an attachment of one filing.
    /// </summary>
    public class HistoryItem
    {
        public int Id { get; set; }
        public string FilingId { get; set; }
        public string FileId { get; set; }
        public string Title { get; set; }
        public string Status { get; set; }
        public string Rule { get; set; }
        public string ErrorMessage { get; set; }
        public string FilingDate { get; set; }
    }
}
