using System.Collections.Generic;

namespace OfficeAPI.Models
{
    /// <summary>
    /// The portal list an index takes its values from ("" when it has none), and the values
    /// loaded for it.
    /// </summary>
    public class IndexList
    {
        public IndexList(string id)
        {
            ID = id;
            Items = new List<IndexListItem>();
        }

        public string ID { get; set; }
        public List<IndexListItem> Items { get; set; }
    }
}
