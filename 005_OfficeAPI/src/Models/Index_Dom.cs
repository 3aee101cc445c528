using System.Collections.Generic;

namespace OfficeAPI.Models
{
    /// <summary>
    /// An index (metadata) a rule asks for: its type, whether it is mandatory, and for a list
    /// the list it takes its values from.
    /// </summary>
    public class Index_Dom
    {
        public Index_Dom(string id, string name, string type, string listId, bool mandatory, bool autoIncrement, bool allowAddListItem)
        {
            ID = id;
            Name = name;
            Type = type ?? string.Empty;
            IsMandatory = mandatory;
            IsAutoincrement = autoIncrement;
            AllowAddListItem = allowAddListItem;
            oIndexList = new IndexList(listId ?? string.Empty);
            UsersRestriction = new List<string>();
            GroupsRestriction = new List<string>();
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public bool IsMandatory { get; set; }
        public bool IsAutoincrement { get; set; }
        public bool AllowAddListItem { get; set; }

        /// <summary>
        /// For a sublist, the id of the index whose chosen item gives its values.
        /// </summary>
        public string ParentIndex { get; set; }

        public IndexList oIndexList { get; set; }

        public bool HasRestrictedUsers { get; set; }
        public List<string> UsersRestriction { get; set; }
        public List<string> GroupsRestriction { get; set; }
    }
}
