// Stand-in portal server: answers the REST calls of the portal client library on 127.0.0.1,
// from the state kept in its data folder. It lists no plugins, and has no licence states.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace PortalServer
{
    public class Server : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _dataFolder;
        private readonly string _stateFile;
        private readonly object _lock = new object();
        private Thread _thread;

        public PortalState State { get; }
        public int Port { get; }

        /// <summary>
        /// Takes the state saved in the data folder, or else the seed file's.
        /// </summary>
        public Server(int port, string dataFolder, string seedFile)
        {
            Port = port;
            _dataFolder = dataFolder;
            Directory.CreateDirectory(Path.Combine(dataFolder, "documents"));
            _stateFile = Path.Combine(dataFolder, "state.json");
            State = File.Exists(_stateFile) ? PortalState.Load(_stateFile)
                : !string.IsNullOrEmpty(seedFile) ? PortalState.Load(seedFile)
                : new PortalState { folders = { new PortalFolder { idFolder = "1", idParent = "", name = "RootFolder" } } };
            State.Save(_stateFile);
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true, Name = "PortalServer" };
            _thread.Start();
        }

        public void Dispose()
        {
            try { _listener.Stop(); _listener.Close(); } catch (Exception) { }
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var reply = new Reply();
            try
            {
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                lock (_lock)
                {
                    reply = Route(context.Request, body);
                    if (reply.Changed)
                        State.Save(_stateFile);
                }
            }
            catch (Exception ex)
            {
                reply = Error(500, "INTERNAL_ERROR", ex.Message);
            }
            try
            {
                var response = context.Response;
                response.StatusCode = reply.Status;
                response.ContentType = reply.ContentType;
                foreach (var header in reply.Headers)
                    response.Headers[header.Key] = header.Value;
                byte[] data = new UTF8Encoding(false).GetBytes(reply.Body ?? string.Empty);
                response.ContentLength64 = data.Length;
                response.OutputStream.Write(data, 0, data.Length);
                response.Close();
            }
            catch (Exception)
            {
            }
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " -> " + reply.Status);
        }

        private Reply Route(HttpListenerRequest request, string body)
        {
            string[] path = request.Url.AbsolutePath.Trim('/').Split('/').Select(Uri.UnescapeDataString).ToArray();
            string route = request.HttpMethod + " " + string.Join("/", path.Take(3));
            string arg = path.Length > 3 ? path[3] : null;

            switch (route)
            {
                case "GET api/v2/version":
                    return Json(200, new { app = new { version = State.version }, plugins = new string[0] });
                case "GET api/v1/authentication":
                    return Authentication(request);
                case "GET api/v3/apikeys":
                case "POST api/v3/apikeys":
                    return ApiKeys(request, body);
            }

            var user = Authenticate(request, out Reply refused);
            if (user == null)
                return refused;
            switch (route)
            {
                case "POST api/v1/documenttypes": return AddDocumentType(body);
                case "GET api/v2/folders": return GetFolder(arg);
                case "POST api/v2/folders": return AddFolder(body);
                case "GET api/v2/documenttypes": return Json(200, new { types = State.categories.Select(DocumentTypeV2) });
                case "GET api/v2/users": return Json(200, new { users = State.users.Select(u => new { user = new { u.idUser, u.name } }) });
                case "GET api/v2/groups": return Json(200, new { groups = State.groups.Select(g => new { group = new { g.idGroup, g.name } }) });
                case "GET api/v3/filingcategories": return FilingCategories(request);
                case "GET api/v3/lists": return GetList(arg);
                case "POST api/v3/documents": return AddDocument(body);
            }
            return Error(404, "NOT_FOUND", request.Url.AbsolutePath);
        }

        #region Authentication
        private PortalUser UserOf(HttpListenerRequest request)
        {
            string login = request.Headers["X-Login"] ?? string.Empty;
            return State.users.FirstOrDefault(u => string.Equals(u.login, login, StringComparison.OrdinalIgnoreCase));
        }

        private static bool Accepts(PortalUser user, HttpListenerRequest request)
        {
            string key = request.Headers["X-ApiKey"];
            string password = request.Headers["X-Password"];
            return (!string.IsNullOrEmpty(key) && user.apiKeys.Any(k => k.api_key == key))
                || (!string.IsNullOrEmpty(password) && password == user.password);
        }

        private PortalUser Authenticate(HttpListenerRequest request, out Reply refused)
        {
            var user = UserOf(request);
            refused = user == null || !Accepts(user, request) ? Error(401, "BAD_CREDENTIALS", "Wrong login, password or key")
                : user.disabled ? Error(403, "DISABLED_ACCOUNT", "Disabled account") : null;
            return refused == null ? user : null;
        }

        /// <summary>
        /// The first API version's answer is XML; its error numbers are 1 user, 2 password or
        /// key, 3 disabled.
        /// </summary>
        private Reply Authentication(HttpListenerRequest request)
        {
            var user = UserOf(request);
            string code = user == null ? "1" : !Accepts(user, request) ? "2" : user.disabled ? "3" : null;
            if (code != null)
                return new Reply { Status = code == "3" ? 403 : 401, ContentType = "application/xml", Body = "<error><code>" + code + "</code><message>" + (code == "1" ? "Unknown user" : code == "2" ? "Wrong password or key" : "Disabled user") + "</message></error>" };
            return new Reply { ContentType = "application/xml", Body = "<authentication><login>" + System.Security.SecurityElement.Escape(user.login) + "</login></authentication>" };
        }

        /// <summary>
        /// API keys are listed and created with the login and password only.
        /// </summary>
        private Reply ApiKeys(HttpListenerRequest request, string body)
        {
            var user = UserOf(request);
            string password = request.Headers["X-Password"];
            if (user == null || string.IsNullOrEmpty(password) || password != user.password)
                return Error(401, "INVALID_CREDENTIALS", "Wrong login or password");
            if (user.disabled)
                return Error(500, "INTERNAL_ERROR", "USER_DISABLED_NOT_ALLOWED_CONNECTION");
            if (request.HttpMethod == "GET")
                return Json(200, new { apiKeys = user.apiKeys });
            var key = new PortalApiKey { api_key = Guid.NewGuid().ToString("N"), description = Field(Parse(body), "description") };
            user.apiKeys.Add(key);
            return Json(201, key, true);
        }
        #endregion

        #region Folders
        private object FolderJson(PortalFolder f)
        {
            return new { f.idFolder, f.name, path = State.PathOf(f) };
        }

        private Reply GetFolder(string id)
        {
            var folder = State.Folder(id);
            if (folder == null)
                return Error(404, "FOLDER_NOT_FOUND", "Folder " + id);
            return Json(200, new { folder = FolderJson(folder), folders = State.folders.Where(f => f.idParent == id).Select(f => new { folder = FolderJson(f) }) });
        }

        private Reply AddFolder(string body)
        {
            var data = Parse(body);
            string idParent = Field(data, "idParent");
            string name = Field(data, "name");
            if (State.Folder(idParent) == null)
                return Error(404, "FOLDER_NOT_FOUND", "Folder " + idParent);
            if (string.IsNullOrEmpty(name))
                return Error(400, "MISSING_PARAMETERS", "name");
            var folder = CreateFolder(idParent, name);
            var reply = Json(201, new { folder.idFolder }, true);
            reply.Headers["Location"] = reply.Headers["Content-Location"] = "/api/v2/folders/" + folder.idFolder;
            return reply;
        }

        private PortalFolder CreateFolder(string idParent, string name)
        {
            var folder = new PortalFolder { idFolder = State.NextId(State.folders, f => f.idFolder), idParent = idParent, name = name };
            State.folders.Add(folder);
            return folder;
        }
        #endregion

        #region Document types and filing categories
        private static object DocumentTypeV2(PortalCategory c)
        {
            return new
            {
                type = new
                {
                    c.id,
                    c.name,
                    rule = new { c.rule.active, grammar = new { name = c.rule.grammarName, tree = c.rule.grammarTree } },
                    metadatas = c.metadata.Select(m => new
                    {
                        metadata = new
                        {
                            m.id,
                            m.name,
                            m.type,
                            list = string.IsNullOrEmpty(m.idList) ? null : new { id = m.idList },
                            m.mandatory,
                            autoincrement = m.autoincrement ? "true" : "false",
                            parent_metadata = m.parentMetadata
                        }
                    })
                }
            };
        }

        private static object FilingCategoryV3(PortalCategory c)
        {
            return new
            {
                filingCategory = new
                {
                    c.id,
                    c.name,
                    rule = new { c.rule.active, c.rule.grammarName, c.rule.grammarTree },
                    metadata = c.metadata.Select(m => new
                    {
                        m.id,
                        m.name,
                        m.type,
                        m.idList,
                        m.mandatory,
                        autoincrement = m.autoincrement ? "true" : "false",
                        m.addNewValue,
                        parentMetadata = m.parentMetadata,
                        m.hasRestrictedUsers,
                        usersAndGroupsRestriction = new { m.users, m.groups }
                    })
                }
            };
        }

        private const int PageSize = 10;

        private Reply FilingCategories(HttpListenerRequest request)
        {
            var categories = State.categories.Where(c => string.Equals(c.module, request.QueryString["module"] ?? "Core", StringComparison.OrdinalIgnoreCase)).ToList();
            int page = int.TryParse(request.QueryString["page"], out int p) && p > 0 ? p : 1;
            int pageCount = Math.Max(1, (categories.Count + PageSize - 1) / PageSize);
            return Json(200, new { pageCount, results = categories.Skip((page - 1) * PageSize).Take(PageSize).Select(FilingCategoryV3) });
        }

        /// <summary>
        /// A new type has a manual rule and one metadata per index name; a name already used is
        /// refused.
        /// </summary>
        private Reply AddDocumentType(string body)
        {
            var data = Parse(body);
            string name = Field(data, "name");
            if (string.IsNullOrEmpty(name))
                return Error(400, "MISSING_PARAMETERS", "name");
            if (State.categories.Any(c => c.name == name))
                return Error(409, "ALREADY_EXISTS", name);
            var names = List(data, "indexNames");
            var types = List(data, "indexTypes");
            var category = new PortalCategory { id = State.NextId(State.categories, c => c.id), name = name };
            int next = int.Parse(State.NextId(State.categories.SelectMany(c => c.metadata), m => m.id));
            for (int i = 0; i < names.Count; i++)
                category.metadata.Add(new PortalMetadata { id = (next + i).ToString(), name = names[i], type = i < types.Count ? types[i] : "VARCHAR" });
            State.categories.Add(category);
            return Json(201, new { idDocumentType = category.id }, true);
        }
        #endregion

        private Reply GetList(string id)
        {
            var list = State.lists.FirstOrDefault(l => l.id == id);
            if (list == null)
                return Error(404, "LIST_NOT_FOUND", "List " + id);
            return Json(200, new
            {
                values = list.values.Select(v => new
                {
                    v.id,
                    v.name,
                    idSublist = string.IsNullOrEmpty(v.idSublist) ? null : v.idSublist,
                    sublist = string.IsNullOrEmpty(v.idSublist) ? null : new { id = v.idSublist }
                })
            });
        }

        #region Documents
        /// <summary>
        /// Stores the document after checking its SHA-256. Without a folder, an automatic rule
        /// places it by its grammar tree, creating the folders it names, and names it by its
        /// grammar name; a manual rule files it at the root.
        /// </summary>
        private Reply AddDocument(string body)
        {
            var data = Parse(body);
            var document = data.TryGetValue("document", out object d) ? d as Dictionary<string, object> : null;
            string content = Field(data, "content");
            string checksum = Field(data, "checksum");
            if (document == null || string.IsNullOrEmpty(content))
                return Error(400, "FILE_REQUIRED", "No file was sent");
            if (string.IsNullOrEmpty(checksum))
                return Error(400, "MISSING_CHECKSUM", "No checksum was sent");
            var category = State.categories.FirstOrDefault(c => c.id == Field(document, "type"));
            if (category == null)
                return Error(400, "OTHER_ERROR", "Unknown document type");
            byte[] bytes = Convert.FromBase64String(content);
            string sha256;
            using (var sha = SHA256.Create())
                sha256 = string.Concat(sha.ComputeHash(bytes).Select(b => b.ToString("x2")));
            if (!string.Equals(sha256, checksum, StringComparison.OrdinalIgnoreCase))
                return Error(400, "OTHER_ERROR", "The checksum does not match the file");

            var metadatas = new Dictionary<string, string>();
            if (document.TryGetValue("metadatas", out object m) && m is Dictionary<string, object> sent)
                foreach (var pair in sent)
                    metadatas[pair.Key] = pair.Value?.ToString() ?? string.Empty;
            foreach (var meta in category.metadata.Where(x => x.autoincrement))
                metadatas[meta.id] = (++meta.counter).ToString();

            string name = Field(document, "name");
            var values = category.metadata.ToDictionary(x => x.name, x => metadatas.TryGetValue(x.id, out string v) ? v : string.Empty);
            values["DocumentName"] = name;
            string idFolder = Field(document, "idParentFolder");
            if (string.IsNullOrEmpty(idFolder))
            {
                idFolder = category.rule.active ? PlaceByTree(Interpret(category.rule.grammarTree, values)) : "1";
                if (category.rule.active && !string.IsNullOrEmpty(category.rule.grammarName))
                    name = Interpret(category.rule.grammarName, values);
            }
            if (State.Folder(idFolder) == null)
                return Error(400, "OTHER_ERROR", "Unknown folder " + idFolder);

            var stored = new PortalDocument
            {
                idDocument = State.NextId(State.documents, x => x.idDocument),
                idParentFolder = idFolder,
                name = name,
                metadatas = metadatas,
                fileName = Path.GetFileName(Field(data, "fileName"))
            };
            string folder = Path.Combine(_dataFolder, "documents", stored.idDocument);
            Directory.CreateDirectory(folder);
            stored.storedFile = Path.Combine(folder, string.IsNullOrEmpty(stored.fileName) ? "document" : stored.fileName);
            File.WriteAllBytes(stored.storedFile, bytes);
            State.documents.Add(stored);
            return Json(201, new { stored.idDocument, stored.idParentFolder, stored.name }, true);
        }

        private static string Interpret(string grammar, Dictionary<string, string> values)
        {
            return Regex.Replace(grammar ?? string.Empty, "<([^<>]+)>", t => values.TryGetValue(t.Groups[1].Value, out string v) ? v : t.Value);
        }

        /// <summary>
        /// Walks "/idFolder&lt;N&gt;/A/B" (or "/A/B" from the root) down to its last folder,
        /// creating the missing ones, and returns that folder's id.
        /// </summary>
        private string PlaceByTree(string tree)
        {
            var segments = tree.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            string current = "1";
            var start = segments.Count > 0 ? Regex.Match(segments[0], "^idFolder<(\\d+)>$") : Match.Empty;
            if (start.Success && State.Folder(start.Groups[1].Value) != null)
            {
                current = start.Groups[1].Value;
                segments.RemoveAt(0);
            }
            foreach (string segment in segments)
            {
                var child = State.folders.FirstOrDefault(f => f.idParent == current && f.name == segment) ?? CreateFolder(current, segment);
                current = child.idFolder;
            }
            return current;
        }
        #endregion

        #region Replies
        private class Reply
        {
            public int Status = 200;
            public string ContentType = "application/json; charset=utf-8";
            public string Body = string.Empty;
            public bool Changed;
            public Dictionary<string, string> Headers = new Dictionary<string, string>();
        }

        private static Reply Json(int status, object value, bool changed = false)
        {
            return new Reply { Status = status, Body = PortalState.Json.Serialize(value), Changed = changed };
        }

        private static Reply Error(int status, string code, string message)
        {
            return Json(status, new { code, message });
        }

        private static Dictionary<string, object> Parse(string body)
        {
            return string.IsNullOrWhiteSpace(body) ? new Dictionary<string, object>() : PortalState.Json.Deserialize<Dictionary<string, object>>(body) ?? new Dictionary<string, object>();
        }

        private static string Field(Dictionary<string, object> data, string name)
        {
            return data.TryGetValue(name, out object value) && value != null ? value.ToString() : string.Empty;
        }

        private static List<string> List(Dictionary<string, object> data, string name)
        {
            return data.TryGetValue(name, out object value) && value is System.Collections.IEnumerable items && !(value is string)
                ? items.Cast<object>().Select(i => i?.ToString() ?? string.Empty).ToList() : new List<string>();
        }
        #endregion
    }
}
