namespace OfficeAPI.Models
{
    /// <summary>
    /// One value of a list, a user or a group; SublistId names the list its dependent sublist
    /// then offers.
    /// </summary>
    public class IndexListItem
    {
        public IndexListItem()
        {
        }

        public IndexListItem(string id, string name)
        {
            ID = id;
            Name = name;
        }

        public IndexListItem(string id, string name, string sublistId)
            : this(id, name)
        {
            SublistId = sublistId;
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public string SublistId { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
