using System.Collections.Generic;

namespace OfficeAPI.Models
{
    /// <summary>
    /// A portal folder and the subfolders loaded under it.
    /// </summary>
    public class Folder
    {
        public Folder()
        {
            SubFolders = new List<Folder>();
        }

        public Folder(string id, string name)
            : this()
        {
            ID = id;
            Name = name;
        }

        public string ID { get; set; }
        public string Name { get; set; }
        public List<Folder> SubFolders { get; set; }
    }
}
