// Stand-in for the portal client library: one request class per portal call.
using System.Collections.Generic;
using SyviRioApi.Common.Request;
using SyviRioApi.Common.Utility;

namespace SyviRioApi.Data
{
    public abstract class ObRequest
    {
        public ObWsRequest WsRequest { get; }

        protected ObRequest(ObWsRequest wsRequest)
        {
            WsRequest = wsRequest;
        }
    }
}

namespace SyviRioApi.WSRestRequest.GetRequest
{
    public class ObGetRequestAuthentication : Data.ObRequest
    {
        public ObGetRequestAuthentication(ObWsRequest ws) : base(ws) { }
    }
}

namespace SyviRioApi.WSRestRequest.PostRequest
{
    public class ObPostRequestAddDocumentType : Data.ObRequest
    {
        public string Name { get; }
        public List<string> IndexNames { get; }
        public List<string> IndexTypes { get; }
        public List<string> ListIds { get; }

        public ObPostRequestAddDocumentType(ObWsRequest ws, string name, List<string> indexNames, List<string> indexTypes, List<string> listIds) : base(ws)
        {
            Name = name;
            IndexNames = indexNames;
            IndexTypes = indexTypes;
            ListIds = listIds;
        }
    }
}

namespace SyviRioApi.WSRestV2Request
{
    public class ObRequestVersion : Data.ObRequest
    {
        public ObRequestVersion(ObWsRequest ws) : base(ws) { }
    }
}

namespace SyviRioApi.WSRestV2Request.DocumentTypes
{
    public class ObRequestDocumentTypesGET : Data.ObRequest
    {
        public ObRequestDocumentTypesGET(ObWsRequest ws) : base(ws) { }
    }
}

namespace SyviRioApi.WSRestV2Request.Folders
{
    public class ObRequestFolderGet : Data.ObRequest
    {
        public string IdFolder { get; }
        public string Mode { get; }

        /// <summary>
        /// The last three arguments are listing filters; the portal stand-in takes none.
        /// </summary>
        public ObRequestFolderGet(ObWsRequest ws, string idFolder, string mode, string filter, string sort, string fields) : base(ws)
        {
            IdFolder = idFolder;
            Mode = mode;
        }
    }

    public class ObRequestFolderInfoGet : Data.ObRequest
    {
        public string IdFolder { get; }

        public ObRequestFolderInfoGet(ObWsRequest ws, string idFolder) : base(ws)
        {
            IdFolder = idFolder;
        }
    }

    public class ObRequestAddFolderPost : Data.ObRequest
    {
        public Folder2 Folder { get; }

        public ObRequestAddFolderPost(ObWsRequest ws, Folder2 folder) : base(ws)
        {
            Folder = folder;
        }
    }

    public class Folder2
    {
        public string idParent { get; set; }
        public string name { get; set; }
    }
}

namespace SyviRioApi.WSRestV2Request.GroupsUsers
{
    public class ObRequestUsers : Data.ObRequest
    {
        /// <summary>
        /// The four filters are sent empty by every caller; the portal stand-in lists everyone.
        /// </summary>
        public ObRequestUsers(ObWsRequest ws, string login, string name, string email, string group) : base(ws) { }
    }

    public class ObRequestGroups : Data.ObRequest
    {
        public ObRequestGroups(ObWsRequest ws) : base(ws) { }
    }
}

namespace SyviRioApi.WSRestV3Request.ApiKey
{
    public class ObRequestGetApiKeys : Data.ObRequest
    {
        public ObRequestGetApiKeys(ObWsRequest ws) : base(ws) { }
    }

    public class ObRequestAddApiKey : Data.ObRequest
    {
        public string Description { get; }

        public ObRequestAddApiKey(ObWsRequest ws, string description) : base(ws)
        {
            Description = description;
        }
    }
}

namespace SyviRioApi.WSRestV3Request.Browse
{
    public class ObRequestGetList : Data.ObRequest
    {
        public string IdList { get; }

        public ObRequestGetList(ObWsRequest ws, string idList) : base(ws)
        {
            IdList = idList;
        }
    }
}

namespace SyviRioApi.WSRestV3Request.Filing
{
    public class Document2
    {
        public string idParentFolder { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string type { get; set; }
        /// <summary>
        /// Full path of the local file to send.
        /// </summary>
        public string file { get; set; }
        public Dictionary<string, string> metadatas { get; set; } = new Dictionary<string, string>();
    }

    public class ObRequestAddDocument : Data.ObRequest
    {
        public Document2 Document { get; }
        public string Checksum { get; }
        public ObChecksumAlgo ChecksumAlgo { get; }
        public string Comment { get; }

        public ObRequestAddDocument(ObWsRequest ws, Document2 document, string checksum, ObChecksumAlgo checksumAlgo, string comment) : base(ws)
        {
            Document = document;
            Checksum = checksum;
            ChecksumAlgo = checksumAlgo;
            Comment = comment;
        }
    }
}
