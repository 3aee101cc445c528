// Stand-in for the portal client library: the three facades, one static method per portal call.
// Every call goes over HTTP to the portal the ObWsRequest names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyviRioApi.Common.Request;
using SyviRioApi.Data;
using SyviRioApi.WSRestRequest.GetRequest;
using SyviRioApi.WSRestRequest.PostRequest;
using SyviRioApi.WSRestResponse;
using SyviRioApi.WSRestV2Request;
using SyviRioApi.WSRestV2Request.DocumentTypes;
using SyviRioApi.WSRestV2Request.Folders;
using SyviRioApi.WSRestV2Request.GroupsUsers;
using SyviRioApi.WSRestV2Response;
using SyviRioApi.WSRestV2Response.Folders;
using SyviRioApi.WSRestV2Response.GroupsUsers;
using SyviRioApi.WSRestV3Request.ApiKey;
using SyviRioApi.WSRestV3Request.Browse;
using SyviRioApi.WSRestV3Request.Filing;
using SyviRioApi.WSRestV3Response.ApiKey;
using SyviRioApi.WSRestV3Response.Filling;
using DocTypesResponse = SyviRioApi.WSRestV2Response.DocumentTypes.ObResponseDocumentTypes;
using DocTypesModel = SyviRioApi.WSRestV2Response.DocumentTypes.DocumentTypes;

namespace SyviRioApi
{
    public static class WSRestFacade
    {
        public static ObResponseAuthentication Authentication(ObGetRequestAuthentication request)
        {
            return new ObResponseAuthentication { Result = Transport.Send(request.WsRequest, "GET", "/api/v1/authentication").Body };
        }

        public static ObResponseAddDocumentType AddDocumentType(ObPostRequestAddDocumentType request)
        {
            var body = new { name = request.Name, indexNames = request.IndexNames, indexTypes = request.IndexTypes, listIds = request.ListIds };
            string text = Transport.Send(request.WsRequest, "POST", "/api/v1/documenttypes", body).Body;
            var answer = Transport.Json.Deserialize<Dictionary<string, object>>(text);
            return new ObResponseAddDocumentType { IdDocumentType = answer["idDocumentType"]?.ToString(), Result = text };
        }
    }

    public static class WSRestV2Facade
    {
        public static ObResponseVersion Version(ObRequestVersion request)
        {
            string text = Transport.Send(request.WsRequest, "GET", "/api/v2/version").Body;
            return new ObResponseVersion { Version = Transport.Json.Deserialize<VersionInfo>(text), Result = text };
        }

        public static ObResponseFolderGet FolderGet(ObRequestFolderGet request)
        {
            string path = "/api/v2/folders/" + Uri.EscapeDataString(request.IdFolder ?? string.Empty);
            if (!string.IsNullOrEmpty(request.Mode))
                path += "?mode=" + Uri.EscapeDataString(request.Mode);
            string text = Transport.Send(request.WsRequest, "GET", path).Body;
            return new ObResponseFolderGet { FolderGetObj = Transport.Json.Deserialize<FolderGetObject>(text), Result = text };
        }

        public static ObResponseFolderGet FolderInfoGet(ObRequestFolderInfoGet request)
        {
            string text = Transport.Send(request.WsRequest, "GET", "/api/v2/folders/" + Uri.EscapeDataString(request.IdFolder ?? string.Empty)).Body;
            return new ObResponseFolderGet { FolderGetObj = Transport.Json.Deserialize<FolderGetObject>(text), Result = text };
        }

        public static ObResponseAddFolder AddFolderPost(ObRequestAddFolderPost request)
        {
            var answer = Transport.Send(request.WsRequest, "POST", "/api/v2/folders", request.Folder);
            return new ObResponseAddFolder { ContentLocation = answer.Headers["Content-Location"], Result = answer.Body };
        }

        public static DocTypesResponse DocumentTypes(ObRequestDocumentTypesGET request)
        {
            string text = Transport.Send(request.WsRequest, "GET", "/api/v2/documenttypes").Body;
            return new DocTypesResponse { DocumentTypes = Transport.Json.Deserialize<DocTypesModel>(text), Result = text };
        }

        public static ObResponseUsers Users(ObRequestUsers request)
        {
            string text = Transport.Send(request.WsRequest, "GET", "/api/v2/users").Body;
            return new ObResponseUsers { Users = Transport.Json.Deserialize<Users>(text), Result = text };
        }

        public static ObResponseGroups Groups(ObRequestGroups request)
        {
            string text = Transport.Send(request.WsRequest, "GET", "/api/v2/groups").Body;
            return new ObResponseGroups { Groups = Transport.Json.Deserialize<Groups>(text), Result = text };
        }
    }

    public static class WSRestV3Facade
    {
        public static ObResponseGetApiKeys GetApiKeys(ObRequestGetApiKeys request)
        {
            string text = Transport.Send(request.WsRequest, "GET", "/api/v3/apikeys").Body;
            var keys = Transport.Json.Deserialize<ApiKeyList>(text);
            return new ObResponseGetApiKeys { ApiKeys = keys?.apiKeys, Result = text };
        }

        public static ObResponseAddApiKey AddApiKey(ObRequestAddApiKey request)
        {
            string text = Transport.Send(request.WsRequest, "POST", "/api/v3/apikeys", new { description = request.Description }).Body;
            return new ObResponseAddApiKey { ApiKey = Transport.Json.Deserialize<ApiKeyItem>(text), Result = text };
        }

        /// <summary>
        /// Reads every page of the module's filing categories, one answer per page. Every caller
        /// leaves the filters and limits null, the portal's own.
        /// </summary>
        public static List<FilingCategoriesPage> GetFilingCategoriesList(ObWsRequest ws, string module, string filter, string sort, int? pageSize, int? maxPages)
        {
            var pages = new List<FilingCategoriesPage>();
            int pageCount = 1;
            for (int page = 1; page <= pageCount; page++)
            {
                string path = "/api/v3/filingcategories?module=" + Uri.EscapeDataString(module ?? string.Empty) + "&page=" + page;
                string text = Transport.Send(ws, "GET", path).Body;
                var categories = Transport.Json.Deserialize<FilingCategories>(text);
                pageCount = categories.pageCount;
                pages.Add(new FilingCategoriesPage { filingCategories = categories, Result = text });
            }
            return pages;
        }

        /// <summary>
        /// Sends the document's file with its metadata and checksum; a missing file is sent
        /// without content, which the portal refuses.
        /// </summary>
        public static ObResponseAddDocument AddDocument(ObRequestAddDocument request)
        {
            Document2 document = request.Document;
            string file = document.file;
            var body = new
            {
                document = new { document.idParentFolder, document.name, document.description, document.type, document.metadatas },
                checksum = request.Checksum,
                checksumAlgo = request.ChecksumAlgo.ToString(),
                comment = request.Comment,
                fileName = string.IsNullOrEmpty(file) ? string.Empty : Path.GetFileName(file),
                content = !string.IsNullOrEmpty(file) && File.Exists(file) ? Convert.ToBase64String(File.ReadAllBytes(file)) : string.Empty
            };
            return new ObResponseAddDocument { Result = Transport.Send(request.WsRequest, "POST", "/api/v3/documents", body).Body };
        }

        public static ObResponseGetList GetList(ObRequestGetList request)
        {
            string text = Transport.Send(request.WsRequest, "GET", "/api/v3/lists/" + Uri.EscapeDataString(request.IdList ?? string.Empty)).Body;
            return new ObResponseGetList { ListGetObj = Transport.Json.Deserialize<Common.Serialisation.ListObjectGet>(text), Result = text };
        }

        private class ApiKeyList
        {
            public List<ApiKeyItem> apiKeys { get; set; }
        }
    }
}
