using System.Collections.Generic;
using System.Linq;

namespace OfficeAPI.Models
{
    /// <summary>
    /// A filing rule of the portal: its indexes and, for an automatic rule, the naming of the
    /// folder and of the document.
    /// </summary>
    public class Workflow
    {
        public Workflow(string id, string name, bool auto, string folderNaming, string docNaming, string originalDocNaming)
        {
            Id = id;
            Name = name;
            Auto = auto;
            FolderNaming = folderNaming;
            DocNaming = docNaming;
            OriginalDocNaming = originalDocNaming;
            Indexs = new List<Index_Dom>();
        }

        public Workflow(Workflow other)
            : this(other.Id, other.Name, other.Auto, other.FolderNaming, other.DocNaming, other.OriginalDocNaming)
        {
            Indexs.AddRange(other.Indexs);
        }

        public string Id { get; set; }

        /// <summary>
        /// The combos bind their value member by this name.
        /// </summary>
        public string ID
        {
            get { return Id; }
        }

        public string Name { get; set; }
        public bool Auto { get; set; }
        public string FolderNaming { get; set; }
        public string DocNaming { get; set; }
        public string OriginalDocNaming { get; set; }
        public List<Index_Dom> Indexs { get; set; }

        /// <summary>
        /// Two rules are equal when the portal describes them the same way, so a reload that
        /// changed nothing keeps the combo's binding.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as Workflow;
            return other != null && Id == other.Id && Name == other.Name && Auto == other.Auto
                && FolderNaming == other.FolderNaming && OriginalDocNaming == other.OriginalDocNaming
                && Indexs.Count == other.Indexs.Count
                && Indexs.Zip(other.Indexs, (a, b) => a.ID == b.ID && a.Name == b.Name && a.Type == b.Type && a.IsMandatory == b.IsMandatory
                    && a.IsAutoincrement == b.IsAutoincrement && a.AllowAddListItem == b.AllowAddListItem && a.ParentIndex == b.ParentIndex
                    && a.oIndexList.ID == b.oIndexList.ID).All(same => same);
        }

        public override int GetHashCode()
        {
            return (Id ?? string.Empty).GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
