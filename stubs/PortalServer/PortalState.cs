// Stand-in portal server: what the portal holds. The seed file and the saved state have this
// shape (JSON); the state is saved in the data folder after every change.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;

namespace PortalServer
{
    public class PortalState
    {
        public string version { get; set; } = "6.1.1.4";
        public List<PortalUser> users { get; set; } = new List<PortalUser>();
        public List<PortalGroup> groups { get; set; } = new List<PortalGroup>();
        public List<PortalFolder> folders { get; set; } = new List<PortalFolder>();
        public List<PortalCategory> categories { get; set; } = new List<PortalCategory>();
        public List<PortalList> lists { get; set; } = new List<PortalList>();
        public List<PortalDocument> documents { get; set; } = new List<PortalDocument>();

        internal static readonly JavaScriptSerializer Json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        public static PortalState Load(string file)
        {
            var state = Json.Deserialize<PortalState>(File.ReadAllText(file));
            if (!state.folders.Any(f => f.idFolder == "1"))
                state.folders.Insert(0, new PortalFolder { idFolder = "1", idParent = "", name = "RootFolder" });
            return state;
        }

        public void Save(string file)
        {
            File.WriteAllText(file, Json.Serialize(this));
        }

        public PortalFolder Folder(string id)
        {
            return folders.FirstOrDefault(f => f.idFolder == id);
        }

        /// <summary>
        /// The names from below the root down to the folder, joined with "/"; "" for the root.
        /// </summary>
        public string PathOf(PortalFolder folder)
        {
            var names = new List<string>();
            for (var f = folder; f != null && f.idFolder != "1"; f = Folder(f.idParent))
                names.Insert(0, f.name);
            return names.Count == 0 ? string.Empty : "/" + string.Join("/", names);
        }

        public string NextId<T>(IEnumerable<T> items, Func<T, string> id)
        {
            return (items.Select(i => int.TryParse(id(i), out int n) ? n : 0).DefaultIfEmpty(0).Max() + 1).ToString();
        }
    }

    public class PortalUser
    {
        public string idUser { get; set; }
        public string login { get; set; }
        public string name { get; set; }
        public string password { get; set; }
        public bool disabled { get; set; }
        public List<PortalApiKey> apiKeys { get; set; } = new List<PortalApiKey>();
    }

    public class PortalApiKey
    {
        public string api_key { get; set; }
        public string description { get; set; }
    }

    public class PortalGroup
    {
        public string idGroup { get; set; }
        public string name { get; set; }
    }

    public class PortalFolder
    {
        public string idFolder { get; set; }
        public string idParent { get; set; }
        public string name { get; set; }
    }

    public class PortalCategory
    {
        public string id { get; set; }
        public string name { get; set; }
        public string module { get; set; } = "Core";
        public PortalRule rule { get; set; } = new PortalRule();
        public List<PortalMetadata> metadata { get; set; } = new List<PortalMetadata>();
    }

    public class PortalRule
    {
        public bool active { get; set; }
        public string grammarName { get; set; } = "";
        public string grammarTree { get; set; } = "";
    }

    public class PortalMetadata
    {
        public string id { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string idList { get; set; } = "";
        public bool mandatory { get; set; }
        public bool autoincrement { get; set; }
        public bool addNewValue { get; set; }
        public string parentMetadata { get; set; } = "";
        public bool hasRestrictedUsers { get; set; }
        public List<string> users { get; set; } = new List<string>();
        public List<string> groups { get; set; } = new List<string>();
        /// <summary>
        /// Last number given to an auto-increment metadata.
        /// </summary>
        public int counter { get; set; }
    }

    public class PortalList
    {
        public string id { get; set; }
        public string name { get; set; }
        public List<PortalListValue> values { get; set; } = new List<PortalListValue>();
    }

    public class PortalListValue
    {
        public string id { get; set; }
        public string name { get; set; }
        public string idSublist { get; set; }
    }

    public class PortalDocument
    {
        public string idDocument { get; set; }
        public string idParentFolder { get; set; }
        public string name { get; set; }
        public Dictionary<string, string> metadatas { get; set; } = new Dictionary<string, string>();
        public string fileName { get; set; }
        public string storedFile { get; set; }
    }
}
