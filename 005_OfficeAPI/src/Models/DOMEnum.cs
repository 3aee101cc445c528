namespace OfficeAPI.Models
{
    public class DOMEnum
    {
        /// <summary>
        /// The names are stored in the history, so they must not change.
        /// </summary>
        public enum StatusDocument
        {
            InProgress,
            Success,
            Error
        }
    }
}
