/*
 * Static gateway between the Office add-ins and the document portal's REST services. InitRest
 * stores the connection settings in ObSetting, and most server calls then build a fresh request
 * object from them through ObWsRequest. Workflows (V2 document types or V3 filing categories,
 * chosen by the server version), folders, list values, users and groups are read either from the
 * server or, when the data cache is on, from JSON files that server reads rewrite. Uploads of
 * single files or of a mail with its attachments go through AddDocumentRest to AddDocumentV3,
 * which also sends a SHA-256 checksum; mail uploads record each outcome in history items and
 * balloon notices. Static fields hold the version, the loaded workflows, the users and groups, and
 * the ids still in progress.
 */
using OPI;
using OfficeAPI.Helper;
using OfficeAPI.Models;
using SyviRioApi;
using SyviRioApi.Common;
using SyviRioApi.Common.Request;
using SyviRioApi.Common.Serialisation;
using SyviRioApi.Common.Utility;
using SyviRioApi.WSRestRequest.GetRequest;
using SyviRioApi.WSRestRequest.PostRequest;
using SyviRioApi.WSRestResponse;
using SyviRioApi.WSRestV2Request;
using SyviRioApi.WSRestV2Request.DocumentTypes;
using SyviRioApi.WSRestV2Request.Folders;
using SyviRioApi.WSRestV2Request.GroupsUsers;
using SyviRioApi.WSRestV2Response;
using SyviRioApi.WSRestV2Response.DocumentTypes;
using SyviRioApi.WSRestV2Response.Folders;
using SyviRioApi.WSRestV2Response.GroupsUsers;
using SyviRioApi.WSRestV3Request.ApiKey;
using SyviRioApi.WSRestV3Request.Browse;
using SyviRioApi.WSRestV3Request.Filing;
using SyviRioApi.WSRestV3Response.ApiKey;
using SyviRioApi.WSRestV3Response.Filling;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace OfficeAPI
{
    public static class SyviRioApi
    {
        public static object ThisAddIn { get; private set; }

        /// <summary>
        /// Server version packed by VersionNumber; -1 means not yet known. CheckAVailablePlugin
        /// sets it, GetVersion fills it lazily, and GetWorflows compares it to choose the V2 or V3
        /// calls.
        /// </summary>
        public static int _version = -1;
        /// <summary>
        /// FileId values of history items still marked in progress. Each upload path removes an id
        /// once it saves success or error, and quitInprogress hands whatever remains to the history
        /// helper.
        /// </summary>
        public static List<string> InprogressList = new List<string>();
        /// <summary>
        /// Workflows last built by GetWorflows; they are returned again as they are when it is
        /// called with fromCache true.
        /// </summary>
        private static Models.Workflows wfs;
        /// <summary>
        /// Connection settings stored by InitRest and read by ObWsRequest and the cache checks;
        /// before InitRest runs, methods that read it hit a null reference, which their catch
        /// blocks log.
        /// </summary>
        public static SyviRioPortalSetting ObSetting;
        /// <summary>
        /// Users and groups held by GetUsersGroups; rebuilt when it is called with fromCache false
        /// or nothing is held yet.
        /// </summary>
        private static List<UserGroup> usersGroups;
        /// <summary>
        /// Description that marks the API key GetApiKey reuses or creates on the server.
        /// </summary>
        const string DescriptionAPIKey = "DOM";

        /// <summary>
        /// Its the main method to be call on opens of Word, Excel, Powerpoint addin.
        /// </summary>
        /// <param name="oSetting"></param>
        public static void InitRest(SyviRioPortalSetting oSetting)
        {
            // Only stores the settings: nothing is contacted here, and _version and the held
            // workflows, users and groups are not cleared.
            ObSetting = oSetting;
        }

        /// <summary>
        /// Builds the request object for the current ObSetting; authentification selects
        /// TimeOutAuthentification, otherwise TimeOutAllRequest is used. Returns null if building
        /// fails, for instance before InitRest, and callers pass that value straight to the facade.
        /// </summary>
        private static ObWsRequest ObWsRequest(bool authentification)
        {
            try
            {
                int timeOut = authentification ? ObSetting.TimeOutAuthentification : ObSetting.TimeOutAllRequest;
                var obWsRequest = new ObWsRequest(
                    ObSetting.DbUser,
                    ObSetting.DbPwd,
                    ObSetting.DbApiKey,
                    ObSetting.DbAdress,
                    ObSetting.Port.ToString(),
                    ObSetting.IsHttps,
                    GetProxy(ObSetting),
                    timeOut,
                    null, ObSetting.HttpWebRequestKeepAlive
                    , false, true
                    );
                LogFileManager.Debug($"obWsRequest : {ObSetting.DbUser} {ObSetting.DbAdress}", typeof(SyviRioApi));
                return obWsRequest;
            }
            catch (Exception ex)
            {
                LogFileManager.Error(ex.Message, typeof(SyviRioApi), ex);
                return null;
            }
        }

        /// <summary>
        /// Returns the folder id with its direct subfolders. With the data cache on and fromCache
        /// true, an existing &lt;id&gt;.json file is read and the server is not contacted;
        /// otherwise ExploreV2 queries the server and rewrites that file. Any exception gives null.
        /// </summary>
        public static OfficeAPI.Models.Folder ExplorerRest(string id, string name, bool fromCache)
        {
            try
            {
                string filepath = OfficeConst.FoldersPortalFolder + string.Format("{0}.json", id);
                OfficeAPI.Models.Folder folderModels = new OfficeAPI.Models.Folder(id, name);
                // A cache file that deserializes to null or lists no folders yields the folder
                // with an empty SubFolders list; there is no fallback to the server in that case.
                if (ObSetting.UseDMSDataCache && fromCache && File.Exists(filepath))
                {
                    FolderGetObject folderGetObjFromFile = Utilities.GetValuesFromCacheFile(filepath, typeof(FolderGetObject)) as FolderGetObject;
                    if (folderGetObjFromFile != null && folderGetObjFromFile.folders != null && folderGetObjFromFile.folders.Count > 0)
                    {
                        foreach (var folder in folderGetObjFromFile.folders)
                        {
                            folderModels.SubFolders.Add(new OfficeAPI.Models.Folder(folder.folder.idFolder, folder.folder.name));
                        }
                    }
                    return folderModels;
                }
                else
                {
                    return ExploreV2(id, name);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error(ex.Message, typeof(SyviRioApi), ex);
                return null;
            }
        }

        /// <summary>
        /// This method is used to explore and build portal folders path.
        /// </summary>
        /// <param name="idFolder">The id of the folder to explore.</param>
        /// <returns>List of subfolders of the explored folder.</returns>
        public static OfficeAPI.Models.Folder ExploreV2(string idFolder, string name)
        {
            // The folder is returned only if the whole loop succeeds; a response without folder
            // data throws inside the loop, and the catch returns null rather than a partly filled
            // folder.
            ObResponseFolderGet folderGetResponse = null;
            OfficeAPI.Models.Folder folder = new OfficeAPI.Models.Folder(idFolder, name);

            try
            {
                // Called with mode OfficeConst.modeFolder and three empty filters; only the direct
                // children in FolderGetObj.folders are read.
                folderGetResponse = WSRestV2Facade.FolderGet(new ObRequestFolderGet(ObWsRequest(false), idFolder, OfficeConst.modeFolder, string.Empty, string.Empty, string.Empty));

                foreach (var item in folderGetResponse.FolderGetObj.folders)
                {
                    folder.SubFolders.Add(new OfficeAPI.Models.Folder(item.folder.idFolder, item.folder.name));
                }

                // The raw response text is cached, so ExplorerRest can later deserialize it as
                // FolderGetObject; it is written only after the subfolder list was built without
                // error.
                if (ObSetting.UseDMSDataCache)
                {
                    SyviRioApi.WriteToFile(OfficeConst.FoldersPortalFolder + string.Format("{0}.json", idFolder), folderGetResponse.Result);
                }
                return folder;
            }
            catch (Exception ex)
            {
                LogFileManager.Error(ex.Message, typeof(SyviRioApi), ex);
                return null;
            }
        }

        /// <summary>
        /// Returns null when UseProxy is off or building the proxy fails, so the request then gets
        /// no proxy object; the WebProxy created first is returned only on the proxy path.
        /// </summary>
        private static WebProxy GetProxy(SyviRioPortalSetting obpSetting)
        {
            var proxy = new WebProxy();

            try
            {
                if (obpSetting.UseProxy)
                {
                    if (obpSetting.AutomaticProxy)
                    {
                        // Automatic mode takes the system default proxy from
                        // WebProxy.GetDefaultProxy and ignores the configured address and login.
                        proxy = WebProxy.GetDefaultProxy();
                    }
                    else
                    {
                        // Manual mode joins OfficeConst.HttpUrl, the address and the port into one
                        // URI and attaches the configured login; a malformed address makes the Uri
                        // constructor throw, and the method then returns null.
                        Uri proxyUri = new Uri(OfficeConst.HttpUrl + obpSetting.ProxyAddress + ":" + obpSetting.ProxyPort);
                        proxy.Address = proxyUri;
                        proxy.Credentials = new NetworkCredential(obpSetting.ProxyLogin, obpSetting.ProxyPassword);
                    }

                    return proxy;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }

            return null;
        }

        /// <summary>
        /// Returns the API key whose description is DescriptionAPIKey, creating one on the server
        /// when the account has none, or null on missing fields or any error. It works only from
        /// the connection passed in, never from ObSetting, so it can run before InitRest.
        /// </summary>
        public static string GetApiKey(SyviRioPortalSetting connection)
        {
            LogFileManager.Debug($"Start GetApiKey ({connection.DbAdress}:{connection.Port}, {connection.DbUser})", typeof(SyviRioApi));
            string XLogin, XPassWord, Url;

            XLogin = string.Empty;
            Url = string.Empty;
            string dbApiKey = string.Empty;
            ObResponseGetApiKeys response = null;

            try
            {
                Url = connection.DbAdress;

                // Address, user and password must be non-empty; the port is checked through its
                // string form.
                if ((string.IsNullOrEmpty(Url) || string.IsNullOrEmpty(connection.Port.ToString())) ||
                    (string.IsNullOrEmpty(connection.DbUser) || string.IsNullOrEmpty(connection.DbPwd)))
                {
                    LogFileManager.Error("Fields mandatory not entered", typeof(SyviRioApi));
                    return null;
                }

                XLogin = connection.DbUser;
                XPassWord = connection.DbPwd;
                var obWsRequest = new ObWsRequest(XLogin, XPassWord, connection.DbApiKey, Url, connection.Port.ToString(), connection.IsHttps,
                    GetProxy(connection), connection.TimeOutAuthentification, null, connection.HttpWebRequestKeepAlive
                        , false, true
                    );
                // The same request object serves the list call and, when needed, the add call
                // below.
                response = WSRestV3Facade.GetApiKeys(new ObRequestGetApiKeys(obWsRequest));

                // A new key is added when the list is null, empty, or has no entry with this
                // description; otherwise the first matching key is reused and any other keys on
                // the server are left alone.
                if (response.ApiKeys == null || !response.ApiKeys.Any() || !response.ApiKeys.Where(x => x.description == DescriptionAPIKey).Any())
                {
                    dbApiKey = WSRestV3Facade.AddApiKey(new ObRequestAddApiKey(obWsRequest, DescriptionAPIKey)).ApiKey.api_key;
                }
                else
                    dbApiKey = response.ApiKeys.Where(x => x.description == DescriptionAPIKey).FirstOrDefault().api_key;

            }
            catch (ObException ex)
            {
                // The server code only chooses which message is logged; every ObException ends in
                // null. INTERNAL_ERROR whose message is USER_DISABLED_NOT_ALLOWED_CONNECTION is
                // logged as an incorrect username.
                switch (ex.code)
                {
                    case "INTERNAL_ERROR":
                        if (ex.Message == "USER_DISABLED_NOT_ALLOWED_CONNECTION")
                        {
                            LogFileManager.Error("Incorrect username", typeof(SyviRioApi), ex);
                            break;
                        }
                        LogFileManager.Error("There was an error in the authentication process", typeof(SyviRioApi), ex);
                        break;
                    case "INVALID_CREDENTIALS":
                        LogFileManager.Error("Incorrect password", typeof(SyviRioApi), ex);
                        break;
                    case "INVALID_LICENSE":
                        LogFileManager.Error("API licence is not activated", typeof(SyviRioApi), ex);
                        break;
                    default:
                        LogFileManager.Error("There was an error in the authentication process", typeof(SyviRioApi), ex);
                        break;
                }
                LogFileManager.Error("Fail to connect to server", typeof(SyviRioApi), ex);
                return null;
            }
            catch (WebException ex)
            {
                // Network failures and other exceptions are logged alike and also return null.
                LogFileManager.Error("Error GetApiKey", typeof(SyviRioApi), ex);
                return null;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("Error GetApiKey", typeof(SyviRioApi), ex);
                return null;
            }

            return dbApiKey;
        }

        /// <summary>
        /// Method used by the Portal addin to chech if the SyviRioApi setting are Ok.
        /// </summary>
        /// <param name="obpSettings">Portal connection settings</param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public static bool CheckSyviRioPortalSettingREST(SyviRioPortalSetting obpSettings, ref string errMsg)
        {
            // Stays false; the method returns true only from the try block, when the
            // authentication response text contains no <error> marker.
            bool res = false;

            try
            {
                ObWsRequest obWsRequest = new ObWsRequest(obpSettings.DbUser, obpSettings.DbPwd, obpSettings.DbApiKey, obpSettings.DbAdress, obpSettings.Port.ToString(), obpSettings.IsHttps,
                    GetProxy(obpSettings), obpSettings.TimeOutAuthentification, null, obpSettings.HttpWebRequestKeepAlive
                        , false, true
                    );
                var request = new ObGetRequestAuthentication(obWsRequest);
                var response = WSRestFacade.Authentication(request);
                // The check is textual: any occurrence of <error> in the response body counts as
                // failure.
                return !response.Result.Contains("<error>");
            }
            catch (Exception ex)
            {
                // The exception message is read as a leading code before the first colon: a
                // message such as "2: ..." gives code 2 and the incorrect password text. Any other
                // prefix gets the generic connection error.
                switch (ex.Message.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries)[0].Trim())
                {
                    case "1":
                        errMsg = I18n._("SyviRioApi.msg.IncorrectUsername");
                        break;
                    case "2":
                        errMsg = I18n._("SyviRioApi.msg.IncorrectPassword");
                        break;
                    case "3":
                        errMsg = I18n._("SyviRioApi.msg.UsernameDeactivated");
                        break;
                    case "4":
                        errMsg = I18n._("SyviRioApi.msg.InvalidOrExpiredLicense");
                        break;
                    default:
                        errMsg = I18n._("ExplorerAddin.msg.ErrorWebserviceConnexion");
                        break;
                }
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }

            return res;
        }

        /// <summary>
        /// Builds workflows from V2 document types, taken from the cache file when LoadWfsFromCache
        /// allows it and from the server otherwise. Any exception gives an empty Workflows rather
        /// than null.
        /// </summary>
        private static OfficeAPI.Models.Workflows GetWorflowsV2(bool fromcache)
        {
            try
            {
                List<DocumentType> types = null;

                // The cache test looks at the filing categories folder, while the V2 types
                // themselves are read from DefaultTypeDocPortalFile; when that yields no types the
                // server is asked instead.
                if (LoadWfsFromCache(fromcache))
                {
                    DocumentTypes typesResponse = Utilities.GetValuesFromCacheFile(OfficeConst.DefaultTypeDocPortalFile, typeof(DocumentTypes)) as DocumentTypes;
                    types = typesResponse?.types;
                    if (typesResponse?.types == null)
                    {
                        // fallback to default way
                        GetDocTypesV2FromPortal(out types);
                    }
                }
                else
                {
                    GetDocTypesV2FromPortal(out types);
                }

                return ConvertResultV2ToWorkflowsObject(types);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return new OfficeAPI.Models.Workflows();
            }
        }

        /// <summary>
        /// Leaves types null unless the server returns at least one type. With the cache on it
        /// first deletes the filing categories folder and then writes the raw response to
        /// DefaultTypeDocPortalFile.
        /// </summary>
        private static void GetDocTypesV2FromPortal(out List<DocumentType> types)
        {
            types = null;
            try
            {
                var response = WSRestV2Facade.DocumentTypes(new ObRequestDocumentTypesGET(ObWsRequest(false)));
                if (response != null && response.DocumentTypes != null && response.DocumentTypes.types != null && response.DocumentTypes.types.Count > 0)
                {
                    types = response.DocumentTypes.types;
                    if (ObSetting.UseDMSDataCache)
                    {
                        Utilities.DeleteDirectory(OfficeConst.FilingCategoriesPortalFolder);
                        SyviRioApi.WriteToFile(OfficeConst.DefaultTypeDocPortalFile, response.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Turns each document type into a Workflow and each of its metadata into an Index_Dom;
        /// null types give an empty Workflows.
        /// </summary>
        private static OfficeAPI.Models.Workflows ConvertResultV2ToWorkflowsObject(List<DocumentType> types)
        {
            OfficeAPI.Models.Workflows workFlows = new OfficeAPI.Models.Workflows();
            if (types != null)
            {
                foreach (DocumentType item in types)
                {
                    var auto = item.type.rule.active;
                    // The naming pattern is resolved only for types whose rule is active (Auto);
                    // manual types keep an empty OriginalDocNaming. The grammar name fills both of
                    // the last two constructor arguments.
                    var originalDocNaming = auto ? GetFolderNaming(item.type.rule.grammar.tree) : string.Empty;
                    var workFlow = new OfficeAPI.Models.Workflow(item.type.id, item.type.name, auto, originalDocNaming, item.type.rule.grammar.name, item.type.rule.grammar.name);

                    foreach (Metadatas mdt in item.type.metadatas)
                    {
                        // An autoincrement text that is missing or not a boolean parses as false.
                        bool.TryParse(mdt.metadata.autoincrement, out bool autoIncrement);
                        // Metadata without a list gets an empty list id. Whether users may add
                        // list values comes from OfficeConst.AllowAddListItem for every V2 index,
                        // whereas V3 reads it from each metadata.
                        var indexDom = new OfficeAPI.Models.Index_Dom(mdt.metadata.id, mdt.metadata.name, mdt.metadata.type, mdt.metadata.list == null ? string.Empty : mdt.metadata.list.id, mdt.metadata.mandatory, autoIncrement, OfficeConst.AllowAddListItem);
                        // Sublist types are matched case-insensitively and keep the id of the
                        // parent metadata they depend on.
                        if (indexDom.Type.ToUpper() == "SUBLIST")
                        {
                            indexDom.ParentIndex = mdt.metadata.parent_metadata;
                        }
                        workFlow.Indexs.Add(indexDom);
                    }

                    workFlows.workflows.Add(workFlow);
                }
            }
            return workFlows;
        }

        /// <summary>
        /// V3 counterpart of GetWorflowsV2: cached filing categories are read from every *.json
        /// file in the folder, and if any of them has null results the whole set is fetched again
        /// from the server.
        /// </summary>
        private static OfficeAPI.Models.Workflows GetWorflowsV3(bool fromcache)
        {
            try
            {
                List<FilingCategories> filingCategoriesList = null;

                if (LoadWfsFromCache(fromcache))
                {
                    filingCategoriesList = new List<FilingCategories>();
                    foreach (var file in Directory.GetFiles(OfficeConst.FilingCategoriesPortalFolder, "*.json"))
                    {
                        // Each file holds one response page as written by GetDocTypesV3FromPortal,
                        // taken in the order Directory.GetFiles returns them.
                        filingCategoriesList.Add(Utilities.GetValuesFromCacheFile(file, typeof(FilingCategories)) as FilingCategories);
                    }
                    if (filingCategoriesList.Any(type => type.results == null))
                    {
                        GetDocTypesV3FromPortal(out filingCategoriesList);
                    }
                }
                else
                {
                    GetDocTypesV3FromPortal(out filingCategoriesList);
                }

                return ConvertResultV3ToWorkflowsObject(filingCategoriesList);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return new OfficeAPI.Models.Workflows();
            }
        }

        /// <summary>
        /// Requests the filing categories with the "Core" argument and leaves the list null when
        /// the server returns nothing.
        /// </summary>
        private static void GetDocTypesV3FromPortal(out List<FilingCategories> filingCategoriesList)
        {
            filingCategoriesList = null;
            try
            {
                var response = WSRestV3Facade.GetFilingCategoriesList(ObWsRequest(false), "Core", null, null, null, null);
                if (response != null && response.Count > 0)
                {
                    filingCategoriesList = new List<FilingCategories>();
                    foreach (var item in response)
                    {
                        filingCategoriesList.Add(item.filingCategories);
                    }
                    if (ObSetting.UseDMSDataCache)
                    {
                        // The folder is emptied first so pages from an earlier, longer answer
                        // cannot remain: five old pages followed by three new ones would otherwise
                        // leave files 4 and 5 to be read back. Pages are written as
                        // TypeDocPortalFile numbered from 1.
                        Utilities.DeleteDirectory(OfficeConst.FilingCategoriesPortalFolder);
                        for (int i = 0; i < response.Count; i++)
                        {
                            SyviRioApi.WriteToFile(string.Format(OfficeConst.TypeDocPortalFile, (i + 1)), response[i].Result);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Same mapping as the V2 version, but over several pages of results; pages whose results
        /// are null are skipped.
        /// </summary>
        private static OfficeAPI.Models.Workflows ConvertResultV3ToWorkflowsObject(List<FilingCategories> filingCategoriesList)
        {
            OfficeAPI.Models.Workflows workFlows = new OfficeAPI.Models.Workflows();
            foreach (var filingCategories in filingCategoriesList)
            {
                if (filingCategories.results != null)
                {
                    foreach (var item in filingCategories.results)
                    {
                        var auto = item.filingCategory.rule.active;
                        // Active rules get a naming pattern resolved from grammarTree; others keep
                        // an empty string.
                        var originalDocNaming = auto ? GetFolderNaming(item.filingCategory.rule.grammarTree) : string.Empty;
                        var workFlow = new OfficeAPI.Models.Workflow(item.filingCategory.id, item.filingCategory.name, auto, originalDocNaming, item.filingCategory.rule.grammarName, item.filingCategory.rule.grammarName);

                        foreach (var mdt in item.filingCategory.metadata)
                        {
                            bool.TryParse(mdt.autoincrement, out bool autoIncrement);
                            // Here each metadata decides through addNewValue whether users may add
                            // list values.
                            var indexDom = new OfficeAPI.Models.Index_Dom(mdt.id, mdt.name, mdt.type, mdt.idList == null ? string.Empty : mdt.idList, mdt.mandatory, autoIncrement, mdt.addNewValue);
                            if (indexDom.Type.ToUpper() == "SUBLIST")
                            {
                                // The parent id may arrive in either parent_metadata or
                                // parentMetadata; the first is used when it is non-empty.
                                indexDom.ParentIndex = string.IsNullOrEmpty(mdt.parent_metadata) ? mdt.parentMetadata : mdt.parent_metadata;
                            }
                            // Unlike the sublist test this comparison is case-sensitive.
                            // User-group indexes copy their restriction flag and the allowed user
                            // and group ids, which GetUsersGroups later uses to narrow its list.
                            if (indexDom.Type == "USER_GROUP")
                            {
                                indexDom.HasRestrictedUsers = mdt.hasRestrictedUsers;
                                indexDom.GroupsRestriction = mdt.usersAndGroupsRestriction.groups;
                                indexDom.UsersRestriction = mdt.usersAndGroupsRestriction.users;
                            }
                            workFlow.Indexs.Add(indexDom);
                        }

                        workFlows.workflows.Add(workFlow);
                    }
                }
            }
            return workFlows;
        }

        /// <summary>
        /// True only when the cache is on, the caller asked for it, and the filing categories
        /// folder exists with at least one JSON file.
        /// </summary>
        private static bool LoadWfsFromCache(bool fromCache)
        {
            return ObSetting.UseDMSDataCache && fromCache && Directory.Exists(OfficeConst.FilingCategoriesPortalFolder)
                && Directory.GetFiles(OfficeConst.FilingCategoriesPortalFolder, "*.json").Any();
        }

        /// <summary>
        /// Turns a rule's grammar tree into a readable naming path. For
        /// /idFolder&lt;42&gt;/&lt;DocumentName&gt;, the segment idFolder&lt;42&gt; yields id 42;
        /// it is replaced by the server path of folder 42, say /Docs/Invoices, giving
        /// //Docs/Invoices/&lt;DocumentName&gt;, and collapsing doubled slashes leaves
        /// /Docs/Invoices/&lt;DocumentName&gt;.
        /// </summary>
        private static string GetFolderNaming(string grammarTree)
        {
            string originalDocNamingv2 = string.Empty;
            try
            {
                string idFolderInString = "/idFolder<";
                if (grammarTree.StartsWith(idFolderInString))
                {
                    var idFolderFullString = grammarTree.Split('/')[1];
                    var idFolderString = idFolderFullString.Replace(idFolderInString.Remove(0, 1), "").Replace(">", "");
                    var folderpath = string.Empty;
                    // Folder id 1 gets no path lookup, so /idFolder<1>/<DocumentName> becomes
                    // //<DocumentName> and then /<DocumentName>.
                    if (idFolderString != "1")
                        folderpath = SyviRioApi.GetFolderPath(idFolderString);
                    // Triple slashes are collapsed before doubles, because a single Replace of
                    // "//" turns "///" into "//" rather than "/".
                    originalDocNamingv2 = grammarTree.Replace(idFolderFullString, folderpath).Replace("///", "/").Replace("//", "/");
                }
                else
                    originalDocNamingv2 = grammarTree.Replace("///", "/").Replace("//", "/");
                // A trailing slash is cut, so /Docs/ becomes /Docs. On an exception the value
                // built so far is returned.
                if (originalDocNamingv2.EndsWith("/"))
                    originalDocNamingv2 = originalDocNamingv2.Remove(originalDocNamingv2.LastIndexOf("/"));
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            return originalDocNamingv2;
        }

        /// <summary>
        /// Asks the server for the folder's path; any error gives an empty string, which leaves the
        /// folder part out of the naming pattern.
        /// </summary>
        private static string GetFolderPath(string idFolder)
        {
            string path = string.Empty;
            try
            {
                path = WSRestV2Facade.FolderInfoGet(new ObRequestFolderInfoGet(SyviRioApi.ObWsRequest(false), idFolder)).FolderGetObj.folder.path;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            return path;
        }

        /// <summary>
        /// Makes sure the server has a document type named OfficeConst.DomMail, creating it with
        /// three VARCHAR indexes whose names come from the INDEX_FROM, INDEX_SUBJECT and INDEX_TO
        /// settings. A newly created type is not added to wfs, so it appears only after workflows
        /// are next loaded. Failures are only logged.
        /// </summary>
        private static void CheckOutlookTypeDoc(OfficeAPI.Models.Workflows wfs)
        {
            try
            {
                if (!wfs.workflows.Any(wf => wf.Name == OfficeConst.DomMail))
                {
                    var response = WSRestFacade.AddDocumentType(new ObPostRequestAddDocumentType(SyviRioApi.ObWsRequest(false),
                        OfficeConst.DomMail, new List<string> { OPISettings.get("INDEX_FROM"), OPISettings.get("INDEX_SUBJECT"), OPISettings.get("INDEX_TO") },
                        new List<string> { "VARCHAR", "VARCHAR", "VARCHAR" }, new List<string>()));
                    LogFileManager.Info("TypeDoc added: " + OfficeConst.DomMail + "IdTypeDoc: " + response.IdDocumentType, typeof(SyviRioApi));
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("Error when trying to add document type " + OfficeConst.DomMail, typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Entry point for workflow lists; returns null when the version cannot be read. When a
        /// list is already held and fromCache is true it is returned without rebuilding; otherwise
        /// it is rebuilt through the V2 or V3 path, which may itself read the cache files, and the
        /// mail type check runs.
        /// </summary>
        public static OfficeAPI.Models.Workflows GetWorflows(SyviRioPortalSetting obSettings, bool fromOutlook, bool fromCache)
        {
            try
            {
                if (GetVersion() == -1)
                    return null;

                if (wfs == null || !fromCache)
                {
                    // Servers from version 6.1.1.4 on get the V3 filing category calls; older
                    // servers get the V2 document type calls. Each part of the version takes two
                    // digits of _version, so 6.1.1.4 is 6010104.
                    if (_version >= 6010104)
                        wfs = GetWorflowsV3(fromCache);
                    else
                        wfs = GetWorflowsV2(fromCache);

                    CheckOutlookTypeDoc(wfs);

                    // Callers other than Outlook do not see the mail type. The first matching
                    // workflow is removed from the shared wfs object itself, so the held list no
                    // longer contains it for later cached calls.
                    if (!fromOutlook)
                    {
                        if (wfs.workflows.Any(wf => wf.Name == OfficeConst.DomMail))
                        {
                            wfs.workflows.Remove(wfs.workflows.Where(w => (w.Name == OfficeConst.DomMail)).First());
                        }
                    }
                }

                return wfs;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return null;
            }
        }

        /// <summary>
        /// Returns a new Workflows holding only the non-automatic entries, sharing the same
        /// Workflow objects; null input gives null and an error gives what was collected so far.
        /// </summary>
        public static OfficeAPI.Models.Workflows GetManualWorklows(OfficeAPI.Models.Workflows wfs)
        {
            Models.Workflows wfsObtenues = new Models.Workflows();

            try
            {
                if (wfs == null)
                    return null;

                foreach (var wfo in wfs.workflows.Where(wf => wf.Auto == false))
                {
                    wfsObtenues.workflows.Add(wfo);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }

            return wfsObtenues;
        }

        #region List Items
        /// <summary>
        /// List values are fetched only through the V3 call; lastError carries a translation key on
        /// failure and stays empty on success.
        /// </summary>
        public static List<OfficeAPI.Models.IndexListItem> GetListItems(string idList, out string lastError)
        {
            lastError = string.Empty;
            try
            {
                return GetListItemsV3(idList, out lastError);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return new List<OfficeAPI.Models.IndexListItem>();
            }
        }
        #endregion

        #region UpLoadDocument
        /// <summary>
        /// Archive document on portal using REST API.
        /// </summary>
        /// <param name="currentFile"></param>
        /// <param name="listIndex"></param>
        /// <param name="currWf"></param>
        /// <param name="docName"></param>
        /// <param name="idPortalFolder"></param>
        /// <returns></returns>
        private static bool AddDocumentRest(FileInfo currentFile, List<Index> listIndex, OfficeAPI.Models.Workflow currWf, string docName, string idPortalFolder, out string lastError)
        {
            // Maps index names to the workflow's index ids and chooses the document name before
            // delegating to AddDocumentV3. Returns false without uploading when any index name has
            // no match in currWf.Indexs; two indexes resolving to the same id make Dictionary.Add
            // throw and also give false.
            lastError = string.Empty;
            try
            {
                // Application.DoEvents here and in finally lets the Office window process messages
                // while the upload blocks the thread.
                Application.DoEvents();

                Dictionary<string, string> Indexes = new Dictionary<string, string>();
                foreach (Index index in listIndex)
                {
                    string idIndexByWorkflowIdAndIndexName = (from idx in currWf.Indexs where idx.Name == index.Name select idx.ID).FirstOrDefault();
                    if (string.IsNullOrEmpty(idIndexByWorkflowIdAndIndexName))
                    {
                        LogFileManager.Error("error getIdIndexByWorkflowIdAndIndexName", typeof(SyviRioApi));
                        return false;
                    }
                    Indexes.Add(idIndexByWorkflowIdAndIndexName, index.Value);
                }
                string DocNameOrigin;
                // When the workflow's naming pattern contains <DocumentName>, the actual file's
                // name is used, otherwise docName. Only the last extension is stripped, so
                // Report.v2.pdf becomes Report.v2.
                if (!string.IsNullOrEmpty(currWf.OriginalDocNaming) && currWf.OriginalDocNaming.Contains("<DocumentName>"))
                {
                    DocNameOrigin = Path.GetFileNameWithoutExtension(currentFile.Name);
                }
                else
                {
                    DocNameOrigin = Path.GetFileNameWithoutExtension(docName);
                }
                return AddDocumentV3(currentFile, Indexes, currWf.Id, DocNameOrigin, idPortalFolder, out lastError);
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return false;
            }
            finally
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Sends one file and its metadata through the V3 add call together with a SHA-256 checksum
        /// of the file. Success means the response result converts to a non-empty string. On
        /// failure lastError receives a translation key derived from the server error code.
        /// </summary>
        private static bool AddDocumentV3(FileInfo currentFile, Dictionary<string, string> indexes, string workflowId, string docName, string idPortalFolder, out string lastError)
        {
            LogFileManager.Debug($"docName : {docName}", typeof(SyviRioApi));
            lastError = string.Empty;
            try
            {
                Document2 documentModelToSend = new Document2
                {
                    idParentFolder = idPortalFolder,
                    name = docName,
                    description = docName,
                    type = workflowId,
                    file = currentFile.FullName
                };

                foreach (KeyValuePair<string, string> index in indexes)
                {
                    documentModelToSend.metadatas.Add(index.Key, index.Value);
                }

                // The checksum is computed from the same path sent as the file; if that file is
                // missing the hash is an empty string and the request still goes out.
                var documentResponse = WSRestV3Facade.AddDocument(new ObRequestAddDocument(ObWsRequest(false), documentModelToSend, GetSHA256HashFromFile(currentFile.FullName), ObChecksumAlgo.SHA256, string.Empty));
                return !string.IsNullOrEmpty(documentResponse.Result.ToString());
            }
            catch (ObException ex)
            {
                // Codes are folded into fewer keys: EXTERNAL_USER counts as BAD_CREDENTIALS,
                // FILE_REQUIRED and MISSING_CHECKSUM both become MISSING_PARAMETERS, and unknown
                // codes share the generic key.
                switch (ex.code)
                {
                    case "INTERNAL_ERROR":
                        lastError = "INTERNAL_ERROR_ErrorConnectingToServer";
                        break;
                    case "DISABLED_ACCOUNT":
                        lastError = "DISABLED_ACCOUNT";
                        break;
                    case "EXTERNAL_USER":
                    case "BAD_CREDENTIALS":
                        lastError = "BAD_CREDENTIALS";
                        break;
                    case "NOT_AUTHORIZED_USER":
                        lastError = "NOT_AUTHORIZED_USER";
                        break;
                    case "NO_MORE_SPACE_ON_DEVICE":
                        lastError = "NO_MORE_SPACE_ON_DEVICE";
                        break;
                    case "FILE_REQUIRED":
                    case "MISSING_CHECKSUM":
                        lastError = "MISSING_PARAMETERS";
                        break;
                    case "OTHER_ERROR":
                    default:
                        lastError = "OfficeAPI.SyviRioApi.AddDocumentV3.Error.Other";
                        break;
                }
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return false;
            }
            catch (WebException ex)
            {
                lastError = "OfficeAPI.SyviRioApi.WebExceptionManager.ServerError";
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return false;
            }
            catch (Exception ex)
            {
                lastError = "OfficeAPI.SyviRioApi.AddDocumentV3.Error.Other";
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return false;
            }
        }

        /// <summary>
        /// Returns the file's SHA-256 as 64 lowercase hex characters, two per byte of the 32-byte
        /// hash, or an empty string when the file does not exist or cannot be read.
        /// </summary>
        private static string GetSHA256HashFromFile(string filePath)
        {
            try
            {
                if (File.Exists(filePath))
                {
                    using (SHA256 mySHA256 = SHA256.Create())
                    {
                        using (FileStream fileStream = File.OpenRead(filePath))
                        {
                            byte[] hashValue = mySHA256.ComputeHash(fileStream);
                            StringBuilder hash = new StringBuilder();
                            for (int i = 0; i < hashValue.Length; i++)
                            {
                                // Format x2 pads each byte to two digits, so byte 10 becomes 0a
                                // and the string length stays fixed.
                                hash.Append(hashValue[i].ToString("x2").ToLower());
                            }
                            LogFileManager.Info($"Hash string of {filePath}is : {hash}", typeof(SyviRioApi));
                            return hash.ToString();
                        }
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                LogFileManager.Error("An error occured when Calculating sha256", typeof(SyviRioApi), ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Creates a folder under idParentFolder and returns its new id as text, taken from the
        /// last segment of the response's ContentLocation; an exception gives null.
        /// </summary>
        private static string AddFolderRest(SyviRioPortalSetting syviRioPortalSetting, string idParentFolder, string nameNewFolder)
        {
            try
            {
                Folder2 folderModel = new Folder2
                {
                    idParent = idParentFolder,
                    name = nameNewFolder
                };

                var response = WSRestV2Facade.AddFolderPost(new ObRequestAddFolderPost(ObWsRequest(false), folderModel));
                int idNewFolderCreate = 0;

                // For a location ending in /folders/123 the text after the last slash, 123, is
                // parsed. A missing location, a last slash at index 0 or 1, or a non-numeric tail
                // leaves the id 0, so the method then returns "0" rather than null.
                if (!string.IsNullOrEmpty(response?.ContentLocation) && response.ContentLocation.LastIndexOf("/") > 1)
                {
                    int.TryParse(response.ContentLocation.Substring(response.ContentLocation.LastIndexOf("/") + 1), out idNewFolderCreate);
                }

                LogFileManager.Info("Folder added with id " + idNewFolderCreate, typeof(SyviRioApi));
                return idNewFolderCreate.ToString();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
                return null;
            }
        }

        /// <summary>
        /// Looks up, on the server and not in the cache, a direct subfolder whose name equals
        /// nameDestinationFolder exactly and returns the first match's id. No match gives null and
        /// an exception an empty string; callers test both with IsNullOrEmpty.
        /// </summary>
        private static string IdDestinationPortalFolder(string idParentFolder, string nameDestinationFolder)
        {
            string idDestinationFolderSelected = string.Empty;
            try
            {
                idDestinationFolderSelected = (from subfolder in ExplorerRest(idParentFolder, "", false).SubFolders where subfolder.Name == nameDestinationFolder select subfolder.ID).FirstOrDefault();
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            return idDestinationFolderSelected;
        }

        /// <summary>
        /// Reads the server version and plugin list with the passed settings. Besides answering, it
        /// stores the packed version in _version, so GetVersion later skips its own request. Any
        /// error gives false.
        /// </summary>
        public static bool CheckAVailablePlugin(string pluginName, SyviRioPortalSetting obpSettings)
        {
            var isPresent = false;
            try
            {
                ObResponseVersion pluginListGet = null;

                pluginListGet = WSRestV2Facade.Version(new ObRequestVersion(new ObWsRequest(
                        obpSettings.DbUser, obpSettings.DbPwd, obpSettings.DbApiKey, obpSettings.DbAdress, obpSettings.Port.ToString(), obpSettings.IsHttps,
                        GetProxy(obpSettings), obpSettings.TimeOutAuthentification, null, obpSettings.HttpWebRequestKeepAlive
                        , false, false
                    )));
                _version = VersionNumber(pluginListGet.Version.app.version);
                // The check is textual: the raw response is split on the word plugins, and
                // pluginName is searched as a substring in the second non-empty piece, normally
                // the text after the first occurrence. If the word is absent the index throws and
                // false is returned.
                isPresent = pluginListGet.Result.Split(new string[] { "plugins" }, StringSplitOptions.RemoveEmptyEntries)[1].Contains(pluginName);
            }
            catch (Exception e)
            {
                LogFileManager.Error("", typeof(SyviRioApi), e);
            }

            return isPresent;
        }

        /// <summary>
        /// The server version as a number that compares in version order: each of four parts
        /// takes two digits, missing parts count as 0, so "6.1.1.4" is 6010104 and "7.0" is
        /// 7000000. A part that is not a number throws.
        /// </summary>
        private static int VersionNumber(string version)
        {
            // Parts after the fourth are dropped by Take(4), so 6.1.1.4.9 packs the same as
            // 6.1.1.4.
            return version.Split('.').Concat(new[] { "0", "0", "0" }).Take(4).Aggregate(0, (number, part) => number * 100 + int.Parse(part));
        }

        /// <summary>
        /// Returns _version, asking the server only while it is still -1. A failure returns -1 and
        /// leaves _version unset, so the next call tries again.
        /// </summary>
        private static int GetVersion()
        {
            try
            {
                LogFileManager.Debug($"GetVersion : {ObSetting.DbUser} {ObSetting.DbAdress}", typeof(SyviRioApi));
                if (_version == -1)
                {
                    LogFileManager.Debug($"GetVersion11 : {ObSetting.DbUser} {ObSetting.DbAdress}", typeof(SyviRioApi));
                    ObResponseVersion pluginListGet = WSRestV2Facade.Version(new ObRequestVersion(SyviRioApi.ObWsRequest(false)));
                    _version = VersionNumber(pluginListGet.Version.app.version);

                }
            }
            catch (Exception e)
            {
                LogFileManager.Error("", typeof(SyviRioApi), e);
                return -1;
            }
            return _version;
        }

        /// <summary>
        /// Archives one non-mail file: copies it into its working folder, normalises the index
        /// values, uploads the copy through AddDocumentRest and shows a balloon for success or
        /// failure with sCounter appended. The working folder is deleted in finally whatever the
        /// outcome.
        /// </summary>
        public static bool UploadDocumentRest(MyFile currentFile, OfficeAPI.Models.Workflow currWf, List<Index> listIndex, string docNaming, string currPortalFolder, string sCounter)
        {
            string lastError = null;
            try
            {
                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;
                currentFile.WorkingFolder.Create();
                currentFile.ItemFile.CopyTo(currentFile.WorkingFolder + @"\" + currentFile.ItemFile.Name);
                // The later upload uses this copy, not ItemFile.
                currentFile.MyFileNamePdfOrWord = new FileInfo(currentFile.WorkingFolder + @"\" + currentFile.ItemFile.Name);

                List<Index> unFormatedIndexToSend = new List<Index>();
                foreach (Index index in listIndex)
                {
                    Index NewIdx = new Index(index.Name, index.Value, index.Type);
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    // Type names are compared in lower case. Date values are converted with
                    // Utilities.DateToUs; list values, which hold the chosen item id, are kept, or
                    // set to an empty string and logged when missing.
                    if (NewIdx.Type == "date")
                    {
                        NewIdx.Value = Utilities.DateToUs(index.Value);
                        LogFileManager.Info("Index Date value :" + NewIdx.Value, typeof(SyviRioApi));
                    }

                    if (NewIdx.Type == "list")
                    {
                        string idIndex = NewIdx.Value;
                        if (string.IsNullOrEmpty(idIndex))
                        {
                            LogFileManager.Error("erreur lors de la récupération de valeur index type list", typeof(SyviRioApi));
                            NewIdx.Value = "";
                        }
                        else
                        {
                            NewIdx.Value = idIndex;
                        }
                    }

                    unFormatedIndexToSend.Add(NewIdx);
                }

                // Display label only: names longer than 15 characters are cut to their first 16
                // and followed by "...", so a 20-character name shows its first 16 characters.
                String newDocName = " [ " + docNaming + " ]";
                if (docNaming.Length > 15)
                {
                    newDocName = " [ " + docNaming.Substring(0, 16) + "... ]";
                }

                Application.DoEvents();
                Cursor.Current = Cursors.WaitCursor;

                // docNaming reaches AddDocumentRest unshortened; the label above is used only in
                // the balloons.
                if (AddDocumentRest(currentFile.MyFileNamePdfOrWord, unFormatedIndexToSend, currWf, docNaming, currPortalFolder, out lastError))
                {
                    LogFileManager.Debug("ID Portal DestinationFolder = " + currPortalFolder, typeof(SyviRioApi));
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    Utilities.ShowInfoBull(string.Format(I18n._("Addin.DocArchived"), newDocName) + sCounter, false, string.Empty, newDocName, false);
                    LogFileManager.Debug("DocArchived", typeof(SyviRioApi));
                    return true;
                }
                else
                {
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;
                    Utilities.ShowInfoBull(string.Format(I18n._("Addin.DocNotArchived"), newDocName) + sCounter, true, I18n._("Addin.DocNotArchived"), newDocName, false);
                    LogFileManager.Debug("DocNotArchived", typeof(SyviRioApi));
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Fatal("", typeof(SyviRioApi), ex);
                return false;
            }
            finally
            {
                Utilities.DeleteDirectory(currentFile.WorkingFolder);
            }
        }

        /// <summary>
        /// Archives one mail and its selected attachments. The mail file and attachments are sent
        /// according to the workflow kind and the selection, results are counted in nbrArchivedDocs
        /// and nbrErronedDocs, and for a selected mail its history item is saved and a balloon
        /// shown. The working folder is deleted in finally.
        /// </summary>
        public static void UpLoadDocumentREST(MyMail currentMail, OfficeAPI.Models.Workflow currWf, List<Index> listIndex, string msgSubject, string idDestinationPortalFolder, out int nbrArchivedDocs, out int nbrErronedDocs)
        {
            string lastError = null;

            nbrArchivedDocs = 0;
            nbrErronedDocs = 0;

            try
            {
                Application.DoEvents();

                // History entry for the mail itself; its Id is filled in only when the mail is
                // selected, just before it is saved below.
                HistoryItem history = new HistoryItem
                {
                    FilingId = currentMail.MyMailId.ToString(),
                    FileId = currentMail.MessageID,
                    Title = currentMail.MailSubject,
                    Status = DOMEnum.StatusDocument.InProgress.ToString(),
                    Rule = currWf.Name
                };

                // messageFileName keeps the raw pattern, including any <DocumentName> placeholder,
                // and is the name sent to the server and used for the subfolder; docNaming, with
                // the subject substituted, only builds the display label.
                string messageFileName = msgSubject;
                string docNaming = messageFileName.Replace("<DocumentName>", currentMail.MailSubject);

                msgSubject = " [ " + docNaming + " ]";
                // Same shortening rule as UploadDocumentRest; the msgSubject parameter is
                // overwritten with this label.
                if (docNaming.Length > 15)
                {
                    msgSubject = " [ " + docNaming.Substring(0, 16) + "... ]";
                }

                List<Index> unFormatedIdxToSend = PrepareIndexToSend(listIndex, currWf);

                // Stays true unless the mail file upload itself fails; attachment failures are
                // counted separately and do not change it.
                bool mailArchived = true;

                Application.DoEvents();

                // Automatic workflows pass an empty folder id for the mail and the attachments.
                // Attachments of a selected mail are sent only after the mail itself succeeded;
                // when the mail is not selected they are sent alone.
                if (currWf.Auto)
                {
                    if (currentMail.IsCheked)
                    {
                        if (!AddDocumentRest(currentMail.MyMailPdfOrWordFile, unFormatedIdxToSend, currWf, messageFileName, string.Empty, out lastError))
                        {
                            mailArchived = false;
                        }
                        else
                        {
                            SendPjs(currentMail, unFormatedIdxToSend, currWf, string.Empty, ref nbrArchivedDocs, ref nbrErronedDocs);
                        }
                    }
                    else
                    {
                        SendPjs(currentMail, unFormatedIdxToSend, currWf, string.Empty, ref nbrArchivedDocs, ref nbrErronedDocs);
                    }
                }
                else
                {
                    // Manual workflow with attachments and a selected mail: a subfolder named
                    // messageFileName is looked up under the destination, created when missing,
                    // and receives the mail and then its attachments. If the mail is not selected
                    // the attachments go straight into the destination folder.
                    if (currentMail.PJ.Count > 0)
                    {
                        if (currentMail.IsCheked)
                        {
                            string idDestinationFolderSelected = IdDestinationPortalFolder(idDestinationPortalFolder, messageFileName);
                            if (string.IsNullOrEmpty(idDestinationFolderSelected))
                            {
                                idDestinationFolderSelected = AddFolderRest(ObSetting, idDestinationPortalFolder, messageFileName);
                            }

                            if (AddDocumentRest(currentMail.MyMailPdfOrWordFile, unFormatedIdxToSend, currWf, messageFileName, idDestinationFolderSelected, out lastError))
                            {
                                SendPjs(currentMail, unFormatedIdxToSend, currWf, idDestinationFolderSelected, ref nbrArchivedDocs, ref nbrErronedDocs);
                            }
                            else
                            {
                                mailArchived = false;
                            }
                        }
                        else
                        {
                            SendPjs(currentMail, unFormatedIdxToSend, currWf, idDestinationPortalFolder, ref nbrArchivedDocs, ref nbrErronedDocs);
                        }
                    }
                    else
                    {
                        // Manual workflow without attachments: the mail file is uploaded into the
                        // destination whether or not IsCheked is set, while the history below is
                        // only saved when it is.
                        if (!AddDocumentRest(currentMail.MyMailPdfOrWordFile, unFormatedIdxToSend, currWf, messageFileName, idDestinationPortalFolder, out lastError))
                        {
                            mailArchived = false;
                        }
                    }
                }

                // Outcome bookkeeping for the mail runs only for a selected mail; attachment
                // outcomes were already recorded by SendPjs.
                if (currentMail.IsCheked)
                {
                    history.Id = currentMail.IdHistoryItem;
                    if (mailArchived)
                    {
                        history.Status = DOMEnum.StatusDocument.Success.ToString();
                        DBHelperHistory.UpdateHistoryItem(history);
                        InprogressList.Remove(history.FileId);

                        Application.DoEvents();
                        Utilities.ShowInfoBull(string.Format(I18n._("OutlookAddin.MailArchived"), msgSubject), false, string.Empty, msgSubject, true);

                        nbrArchivedDocs++;
                    }
                    else
                    {
                        // On failure every selected attachment is marked as ignored in history,
                        // and the error count grows by the mail plus PJ.Count, so a mail with
                        // three attachments adds 4.
                        IgnoredPjs(currentMail, currWf);

                        history.Status = DOMEnum.StatusDocument.Error.ToString();
                        history.ErrorMessage = lastError;
                        DBHelperHistory.UpdateHistoryItem(history);
                        InprogressList.Remove(history.FileId);

                        string popupMsg = string.Format(I18n._("OutlookAddin.MailNotArchived"), msgSubject);
                        string notifCenterMsg = " - " + string.Format(I18n._("OutlookAddin.MailNotArchived"), currentMail.MailSubject);
                        if (!string.IsNullOrEmpty(lastError))
                        {
                            notifCenterMsg = notifCenterMsg + " : " + I18n._(lastError);
                        }

                        Utilities.ShowInfoBull(popupMsg, true, I18n._("OutlookAddin.MailNotArchived"), msgSubject, true);

                        nbrErronedDocs += (1 + currentMail.PJ.Count);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception is only logged; counts already added are kept and the working
                // folder is still removed.
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            finally
            {
                Utilities.DeleteDirectory(currentMail.WorkingFolder);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Copies each index and converts date values with Utilities.DateToUs, leaving the caller's
        /// list untouched; list values are not changed here. On an exception the copies made so far
        /// are returned.
        /// </summary>
        private static List<Index> PrepareIndexToSend(List<Index> listIndex, OfficeAPI.Models.Workflow currWf)
        {
            List<Index> unFormatedIndexToSend = new List<Index>();
            try
            {
                foreach (Index index in listIndex)
                {
                    Index NewIdx = new Index(index.Name, index.Value, index.Type);
                    if (NewIdx.Type == "date")
                    {
                        NewIdx.Value = Utilities.DateToUs(NewIdx.Value);
                    }

                    unFormatedIndexToSend.Add(NewIdx);
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }

            return unFormatedIndexToSend;
        }

        /// <summary>
        /// Uploads each selected attachment with the mail's index values into idDestinationFolder,
        /// saves a history entry per attachment and updates the counters. A failed attachment shows
        /// a balloon and the loop moves on; an exception stops the loop and leaves the rest
        /// uncounted.
        /// </summary>
        private static void SendPjs(MyMail currentMail, List<Index> listMailIndex, OfficeAPI.Models.Workflow currWf, string idDestinationFolder, ref int nbrArchivedDocs, ref int nbrErronedDocs)
        {
            string lastError = null;
            // FileId suffix counting only selected attachments from 1: with A selected, B not and
            // C selected, A gets _1 and C gets _2.
            int index = 1;
            try
            {
                foreach (PJ pj in currentMail.PieceJointe)
                {
                    if (pj.pjChecked)
                    {
                        HistoryItem history = new HistoryItem
                        {
                            FilingId = currentMail.MyMailId.ToString(),
                            FileId = Utilities.GetMailMessageId(currentMail) + "_" + index,
                            Title = pj.NamePJ,
                            Status = DOMEnum.StatusDocument.InProgress.ToString(),
                            Rule = currWf.Name
                        };
                        // The Id comes from the attachment, so the saved status is tied to that
                        // attachment's own history entry.
                        history.Id = pj.IdHistoryItem;

                        if (!AddDocumentRest(pj.filePj, listMailIndex, currWf, pj.NamePJ, idDestinationFolder, out lastError))
                        {
                            history.Status = DOMEnum.StatusDocument.Error.ToString();
                            history.ErrorMessage = lastError;
                            DBHelperHistory.UpdateHistoryItem(history);
                            InprogressList.Remove(history.FileId);

                            Utilities.ShowInfoBull(string.Format(I18n._("OutlookAddin.AttachementNotArchived"), pj.NamePJ, currentMail.MailSubject), true, I18n._("OutlookAddin.AttachementNotArchived"), currentMail.MailSubject, true);

                            nbrErronedDocs++;
                        }
                        else
                        {
                            history.Status = DOMEnum.StatusDocument.Success.ToString();
                            DBHelperHistory.UpdateHistoryItem(history);
                            InprogressList.Remove(history.FileId);

                            nbrArchivedDocs++;
                        }
                        index++;
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Marks the selected attachments of a mail whose own upload failed as errors with the
        /// IgnoredDueParentsError key, without trying to upload them.
        /// </summary>
        private static void IgnoredPjs(MyMail currentMail, OfficeAPI.Models.Workflow currWf)
        {
            int index = 1;
            try
            {
                // As in SendPjs, only the selected attachments are marked, and the suffix advances
                // for them alone.
                foreach (PJ pj in currentMail.PieceJointe.Where(p => p.pjChecked))
                {
                    HistoryItem history = new HistoryItem
                    {
                        FilingId = currentMail.MyMailId.ToString(),
                        FileId = Utilities.GetMailMessageId(currentMail) + "_" + index,
                        Title = pj.NamePJ,
                        Status = DOMEnum.StatusDocument.Error.ToString(),
                        Rule = currWf.Name,
                        ErrorMessage = "OfficeAPI.SyviRioApi.IgnoredDueParentsError",
                        Id = pj.IdHistoryItem
                    };
                    DBHelperHistory.UpdateHistoryItem(history);
                    index++;
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }
        #endregion

        #region PrivateMethods
        /// <summary>
        /// Fetches the values of list idList. The raw response is cached only when the cache is on
        /// and the list has values. Each value becomes an IndexListItem whose third argument is its
        /// sublist id, or null when it has no sublist. On failure lastError gets a key and an empty
        /// list is returned.
        /// </summary>
        private static List<OfficeAPI.Models.IndexListItem> GetListItemsV3(string idList, out string lastError)
        {
            lastError = string.Empty;
            var listIndexItems = new List<OfficeAPI.Models.IndexListItem>();
            try
            {
                var response = WSRestV3Facade.GetList(new ObRequestGetList(ObWsRequest(false), idList));
                if (response != null && response.ListGetObj != null && response.ListGetObj.values != null && response.ListGetObj.values.Count > 0 && ObSetting.UseDMSDataCache)
                {
                    WriteToFile(OfficeConst.ListPortalFolder + idList + ".json", response.Result);
                }

                // A response without values throws here and is handled by the catch like any other
                // failure.
                listIndexItems.AddRange(response.ListGetObj.values.Select(listValue =>
                     listValue.sublist == null
                    ? new OfficeAPI.Models.IndexListItem(listValue.id, listValue.name, null)
                    : new OfficeAPI.Models.IndexListItem(listValue.id, listValue.name, listValue.idSublist)
                ));
            }
            catch (Exception ex)
            {
                lastError = ParseErrorForGetListItemsV3(ex, OfficeConst.ListPortalFolder + idList + ".json");
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }

            return listIndexItems;
        }

        /// <summary>
        /// Maps the exception to a translation key and also writes that key into the list's cache
        /// file, replacing any cached JSON. Types are matched exactly, so a subclass of
        /// WebException or ObException falls to the generic key.
        /// </summary>
        private static string ParseErrorForGetListItemsV3(Exception ex, string fileFullPath)
        {
            string error = string.Empty;
            if (ex.GetType() == typeof(ObException))
            {
                switch (((ObException)ex).code)
                {
                    case "INTERNAL_ERROR":
                        error = "INTERNAL_ERROR_ErrorConnectingToServer";
                        break;
                    case "DISABLED_ACCOUNT":
                        error = "DISABLED_ACCOUNT";
                        break;
                    case "EXTERNAL_USER":
                    case "BAD_CREDENTIALS":
                        error = "BAD_CREDENTIALS";
                        break;
                    case "NOT_AUTHORIZED_USER":
                        error = "NOT_AUTHORIZED_USER_OPERATION";
                        break;
                    case "LIST_NOT_FOUND":
                        error = "LIST_NOT_FOUND";
                        break;
                    case "OTHER_ERROR":
                    default:
                        error = "OfficeAPI.SyviRioApi.GetListItemsV3.Error.Other";
                        break;
                }
            }
            else if (ex.GetType() == typeof(WebException))
            {
                error = "OfficeAPI.SyviRioApi.WebExceptionManager.ServerError";
            }
            else
            {
                error = "OfficeAPI.SyviRioApi.GetListItemsV3.Error.Other";
            }
            WriteToFile(fileFullPath, error);
            return error;
        }

        /// <summary>
        /// Rewrites a cache file: creates the cache folders, deletes any old file, then writes data
        /// as UTF-8. The delete matters because File.OpenWrite does not truncate, so a shorter new
        /// text would otherwise keep the tail of the old one.
        /// </summary>
        private static void WriteToFile(string fileFullPath, string data)
        {
            Utilities.CreateCacheFolders();

            if (File.Exists(fileFullPath))
                Utilities.DeleteFile(fileFullPath);

            using (FileStream fs = File.OpenWrite(fileFullPath))
            {
                byte[] info = new UTF8Encoding(true).GetBytes(data);
                fs.Write(info, 0, info.Length);
            }
        }

        /// <summary>
        /// Passes the ids still in InprogressList to the history helper as one string joined by
        /// quote-comma-quote, so ids A and B give A','B. Nothing happens when the list is empty,
        /// and the list itself is not cleared.
        /// </summary>
        internal static void quitInprogress()
        {
            if (InprogressList.Any())
            {
                DBHelperHistory.updateInprogress(String.Join("','", InprogressList));
            }
        }

        /// <summary>
        /// Users first, then groups. Each part catches its own errors, so a failure in one still
        /// returns the other.
        /// </summary>
        private static List<UserGroup> GetUsersAndGroups(bool fromCache)
        {
            var objUser_Groups = new List<UserGroup>();
            try
            {
                objUser_Groups.AddRange(GetUsers(fromCache));
                objUser_Groups.AddRange(GetGroups(fromCache));
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }

            return objUser_Groups;
        }

        /// <summary>
        /// Reads users from the cache file when allowed and present, else from the server. When the
        /// server gives no users the object stays null, the loop throws and an empty list is
        /// returned.
        /// </summary>
        private static List<UserGroup> GetUsers(bool fromCache)
        {
            var objUsers = new List<UserGroup>();

            try
            {
                Users userObjects;
                if (ObSetting.UseDMSDataCache && fromCache && File.Exists(OfficeConst.UsersPortalFile))
                {
                    userObjects = Utilities.GetValuesFromCacheFile(OfficeConst.UsersPortalFile, typeof(Users)) as Users;
                }
                else
                {
                    GetUsersFromPortal(out userObjects);
                }

                foreach (var item in userObjects.users)
                {
                    objUsers.Add(new UserGroup
                    {
                        Id = item.user.idUser,
                        Name = item.user.name,
                        IsUser = true
                    });
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            return objUsers;
        }

        /// <summary>
        /// Sets userObjects only when the server returns at least one user, and only then rewrites
        /// the cache file.
        /// </summary>
        private static void GetUsersFromPortal(out Users userObjects)
        {
            userObjects = null;

            try
            {
                var response = WSRestV2Facade.Users(new ObRequestUsers(ObWsRequest(false), string.Empty, string.Empty, string.Empty, string.Empty));

                if (response != null && response.Users.users.Any())
                {
                    userObjects = response.Users;
                    if (ObSetting.UseDMSDataCache)
                    {
                        SyviRioApi.WriteToFile(OfficeConst.UsersPortalFile, response.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Same flow as GetUsers, for groups. Group names go through I18n._, so names that are
        /// translation keys show translated; user names are taken as they are.
        /// </summary>
        private static List<UserGroup> GetGroups(bool fromCache)
        {
            var objGroups = new List<UserGroup>();

            try
            {
                Groups groupObjects;
                if (ObSetting.UseDMSDataCache && fromCache && File.Exists(OfficeConst.GroupsPortalFile))
                {
                    groupObjects = Utilities.GetValuesFromCacheFile(OfficeConst.GroupsPortalFile, typeof(Groups)) as Groups;
                }
                else
                {
                    GetGroupsFromPortal(out groupObjects);
                }

                foreach (var item in groupObjects.groups)
                {
                    objGroups.Add(new UserGroup
                    {
                        Id = item.group.idGroup,
                        Name = I18n._(item.group.name),
                        IsUser = false
                    });
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
            return objGroups;
        }

        /// <summary>
        /// Same as GetUsersFromPortal, for groups: set and cached only when at least one group
        /// comes back.
        /// </summary>
        private static void GetGroupsFromPortal(out Groups groupObjects)
        {
            groupObjects = null;

            try
            {
                var response = WSRestV2Facade.Groups(new ObRequestGroups(ObWsRequest(false)));

                if (response != null && response.Groups.groups.Any())
                {
                    groupObjects = response.Groups;
                    if (ObSetting.UseDMSDataCache)
                    {
                        SyviRioApi.WriteToFile(OfficeConst.GroupsPortalFile, response.Result);
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("", typeof(SyviRioApi), ex);
            }
        }

        /// <summary>
        /// Returns users and groups as IndexListItem entries with ids user:&lt;id&gt; or
        /// group:&lt;id&gt;. The combined list is held in usersGroups and rebuilt when fromCache is
        /// false or nothing is held yet. For an index with restricted users only the ids named in
        /// its restrictions are listed.
        /// </summary>
        public static List<IndexListItem> GetUsersGroups(bool fromCache, Index_Dom index = null)
        {
            var indexItems = new List<IndexListItem>();

            try
            {
                if (usersGroups == null || !fromCache)
                    usersGroups = GetUsersAndGroups(fromCache);

                // With UsersRestriction [5] and GroupsRestriction [9], where user 5 is known and
                // group 9 is not, the result holds user:5 with its name, while group:9 gets a null
                // name that the final filter drops.
                if (index != null && index.HasRestrictedUsers == true)
                {
                    foreach (var idUser in index.UsersRestriction)
                    {
                        indexItems.Add(new IndexListItem
                        {
                            ID = "user:" + idUser,
                            Name = usersGroups.FirstOrDefault(item => item.IsUser && item.Id == idUser)?.Name
                        });
                    }
                    foreach (var idGroup in index.GroupsRestriction)
                    {
                        indexItems.Add(new IndexListItem
                        {
                            ID = "group:" + idGroup,
                            Name = usersGroups.FirstOrDefault(item => !item.IsUser && item.Id == idGroup)?.Name
                        });
                    }
                }
                else
                {
                    foreach (var item in usersGroups)
                    {
                        indexItems.Add(new IndexListItem
                        {
                            ID = item.IsUser ? "user:" + item.Id : "group:" + item.Id,
                            Name = item.Name
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                LogFileManager.Error("An error occured on GetUsersGroups", typeof(SyviRioApi), ex);
            }

            // Entries with a null id or name are dropped, so restricted ids unknown to the loaded
            // users and groups never appear.
            return indexItems.Where(i => i.ID != null && i.Name != null).ToList();
        }
        #endregion
    }
}
