// Stand-in for the portal client library: the JSON shapes of the portal's answers. Property names
// are the JSON keys, so a body kept in a cache file reads back into the same class.
using System.Collections.Generic;

namespace SyviRioApi.Data
{
    public class FolderEntry { public FolderData folder { get; set; } }
    public class FolderData
    {
        public string idFolder { get; set; }
        public string name { get; set; }
        public string path { get; set; }
    }

    public class DocTypeData
    {
        public string id { get; set; }
        public string name { get; set; }
        public RuleV2 rule { get; set; }
        public List<WSRestV2Response.DocumentTypes.Metadatas> metadatas { get; set; }
    }
    public class RuleV2
    {
        public bool active { get; set; }
        public WSRestV2Response.DocumentTypes.Grammar grammar { get; set; }
    }
    public class MetadataV2
    {
        public string id { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public ListRef list { get; set; }
        public bool mandatory { get; set; }
        public string autoincrement { get; set; }
        public string parent_metadata { get; set; }
    }
    public class ListRef { public string id { get; set; } }

    public class FilingCategoryResult { public FilingCategory filingCategory { get; set; } }
    public class FilingCategory
    {
        public string id { get; set; }
        public string name { get; set; }
        public RuleV3 rule { get; set; }
        public List<MetadataV3> metadata { get; set; }
    }
    public class RuleV3
    {
        public bool active { get; set; }
        public string grammarName { get; set; }
        public string grammarTree { get; set; }
    }
    public class MetadataV3
    {
        public string id { get; set; }
        public string name { get; set; }
        public string type { get; set; }
        public string idList { get; set; }
        public bool mandatory { get; set; }
        public string autoincrement { get; set; }
        public bool addNewValue { get; set; }
        public string parent_metadata { get; set; }
        public string parentMetadata { get; set; }
        public bool hasRestrictedUsers { get; set; }
        public UsersAndGroupsRestriction usersAndGroupsRestriction { get; set; }
    }
    public class UsersAndGroupsRestriction
    {
        public List<string> users { get; set; }
        public List<string> groups { get; set; }
    }

    public class ListValue
    {
        public string id { get; set; }
        public string name { get; set; }
        public string idSublist { get; set; }
        public SublistRef sublist { get; set; }
    }
    public class SublistRef
    {
    }

    public class UserEntry { public UserData user { get; set; } }
    public class UserData
    {
        public string idUser { get; set; }
        public string name { get; set; }
    }
    public class GroupEntry { public GroupData group { get; set; } }
    public class GroupData
    {
        public string idGroup { get; set; }
        public string name { get; set; }
    }

    public class VersionInfo
    {
        public AppVersion app { get; set; }
    }
    public class AppVersion { public string version { get; set; } }

    public class ApiKeyItem
    {
        public string api_key { get; set; }
        public string description { get; set; }
    }
}

namespace SyviRioApi.Common.Serialisation
{
    public class ListObjectGet
    {
        public List<Data.ListValue> values { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Response.Folders
{
    public class FolderGetObject
    {
        public Data.FolderData folder { get; set; }
        public List<Data.FolderEntry> folders { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Response.DocumentTypes
{
    public class DocumentTypes { public List<DocumentType> types { get; set; } }
    public class DocumentType { public Data.DocTypeData type { get; set; } }
    public class Metadatas { public Data.MetadataV2 metadata { get; set; } }
    public class Grammar
    {
        public string name { get; set; }
        public string tree { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Response.GroupsUsers
{
    public class Users { public List<Data.UserEntry> users { get; set; } }
    public class Groups { public List<Data.GroupEntry> groups { get; set; } }
}

namespace SyviRioApi.WSRestV3Response.Filling
{
    public class FilingCategories
    {
        public int pageCount { get; set; }
        public List<Data.FilingCategoryResult> results { get; set; }
    }
}
