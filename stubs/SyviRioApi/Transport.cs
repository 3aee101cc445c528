// Stand-in for the portal client library: the HTTP exchange every facade call goes through.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using SyviRioApi.Common;
using SyviRioApi.Common.Request;

namespace SyviRioApi.Data
{
    internal class RawResponse
    {
        public string Body;
        public WebHeaderCollection Headers;
    }

    internal static class Transport
    {
        internal static readonly JavaScriptSerializer Json = new JavaScriptSerializer { MaxJsonLength = int.MaxValue };

        /// <summary>
        /// Sends one request and returns the body as text. A portal error comes back as an
        /// ObException with the portal's code; a network failure or any other error stays a
        /// WebException.
        /// </summary>
        internal static RawResponse Send(ObWsRequest ws, string method, string path, object body = null)
        {
            var request = (HttpWebRequest)WebRequest.Create(ws.BaseUrl + path);
            request.Method = method;
            request.Proxy = ws.Proxy;
            request.Timeout = ws.TimeOut > 0 ? ws.TimeOut : 100000;
            request.ReadWriteTimeout = request.Timeout;
            request.KeepAlive = ws.KeepAlive;
            request.UseDefaultCredentials = ws.UseDefaultCredentials;
            request.Accept = "application/json";
            if (ws.Authenticate)
            {
                request.Headers["X-Login"] = ws.Login ?? string.Empty;
                if (!string.IsNullOrEmpty(ws.Password))
                    request.Headers["X-Password"] = ws.Password;
                if (!string.IsNullOrEmpty(ws.ApiKey))
                    request.Headers["X-ApiKey"] = ws.ApiKey;
            }
            if (body != null)
            {
                byte[] data = new UTF8Encoding(false).GetBytes(Json.Serialize(body));
                request.ContentType = "application/json; charset=utf-8";
                request.ContentLength = data.Length;
                using (var stream = request.GetRequestStream())
                    stream.Write(data, 0, data.Length);
            }

            try
            {
                using (var response = (HttpWebResponse)request.GetResponse())
                    return new RawResponse { Body = ReadBody(response), Headers = response.Headers };
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse error)
            {
                string text = ReadBody(error);
                throw (Exception)PortalError(text) ?? ex;
            }
        }

        private static string ReadBody(WebResponse response)
        {
            using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                return reader.ReadToEnd().TrimStart('\uFEFF');
        }

        /// <summary>
        /// A JSON error {"code","message"}, or the authentication's XML error, where the message
        /// starts with the error number ("2: ...").
        /// </summary>
        private static ObException PortalError(string text)
        {
            try
            {
                if (text.TrimStart().StartsWith("<error>"))
                {
                    var xml = System.Xml.Linq.XElement.Parse(text);
                    string number = (string)xml.Element("code");
                    return new ObException(number, number + ": " + (string)xml.Element("message"));
                }
                var error = Json.DeserializeObject(text) as System.Collections.Generic.Dictionary<string, object>;
                if (error != null && error.TryGetValue("code", out object code) && code != null)
                    return new ObException(code.ToString(), error.TryGetValue("message", out object message) && message != null ? message.ToString() : code.ToString());
            }
            catch (Exception)
            {
            }
            return null;
        }
    }
}
