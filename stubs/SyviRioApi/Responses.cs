// Stand-in for the portal client library: the answers, each with its raw body in Result.
using System.Collections.Generic;

namespace SyviRioApi.WSRestResponse
{
    public class ObResponseAuthentication { public string Result { get; set; } }
    public class ObResponseAddDocumentType
    {
        public string IdDocumentType { get; set; }
        public string Result { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Response
{
    public class ObResponseVersion
    {
        public Data.VersionInfo Version { get; set; }
        public string Result { get; set; }
    }

    public class ObResponseAddFolder
    {
        public string ContentLocation { get; set; }
        public string Result { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Response.Folders
{
    public class ObResponseFolderGet
    {
        public FolderGetObject FolderGetObj { get; set; }
        public string Result { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Response.DocumentTypes
{
    public class ObResponseDocumentTypes
    {
        public DocumentTypes DocumentTypes { get; set; }
        public string Result { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Response.GroupsUsers
{
    public class ObResponseUsers
    {
        public Users Users { get; set; }
        public string Result { get; set; }
    }

    public class ObResponseGroups
    {
        public Groups Groups { get; set; }
        public string Result { get; set; }
    }
}

namespace SyviRioApi.WSRestV3Response.ApiKey
{
    public class ObResponseGetApiKeys
    {
        public List<Data.ApiKeyItem> ApiKeys { get; set; }
        public string Result { get; set; }
    }

    public class ObResponseAddApiKey
    {
        public Data.ApiKeyItem ApiKey { get; set; }
        public string Result { get; set; }
    }
}

namespace SyviRioApi.WSRestV3Response.Filling
{
    /// <summary>
    /// One page of the filing categories, with its raw body.
    /// </summary>
    public class FilingCategoriesPage
    {
        public FilingCategories filingCategories { get; set; }
        public string Result { get; set; }
    }

    public class ObResponseAddDocument
    {
        public string Result { get; set; }
    }

    public class ObResponseGetList
    {
        public Common.Serialisation.ListObjectGet ListGetObj { get; set; }
        public string Result { get; set; }
    }
}
