// Stand-in for the portal client library: connection descriptor, portal error, checksum kind.
using System;
using System.Net;
using System.Security.Cryptography.X509Certificates;

namespace SyviRioApi.Common
{
    /// <summary>
    /// An error the portal answered with; code is the portal's error code.
    /// </summary>
    public class ObException : Exception
    {
        public string code { get; private set; }

        public ObException(string code, string message) : base(message)
        {
            this.code = code;
        }
    }
}

namespace SyviRioApi.Common.Request
{
    /// <summary>
    /// Where and as whom a request goes: login with a password and/or an API key, the server
    /// address, port and scheme, the proxy (null for none) and the timeout.
    /// </summary>
    public class ObWsRequest
    {
        public string Login { get; }
        public string Password { get; }
        public string ApiKey { get; }
        public string Address { get; }
        public string Port { get; }
        public bool IsHttps { get; }
        public WebProxy Proxy { get; }
        public int TimeOut { get; }
        public bool KeepAlive { get; }
        public bool UseDefaultCredentials { get; }
        public bool Authenticate { get; }

        public ObWsRequest(string login, string password, string apiKey, string address, string port, bool isHttps,
            WebProxy proxy, int timeOut, X509Certificate clientCertificate, bool keepAlive, bool useDefaultCredentials, bool authenticate)
        {
            Login = login;
            Password = password;
            ApiKey = apiKey;
            Address = address;
            Port = port;
            IsHttps = isHttps;
            Proxy = proxy;
            TimeOut = timeOut;
            KeepAlive = keepAlive;
            UseDefaultCredentials = useDefaultCredentials;
            Authenticate = authenticate;
        }

        internal string BaseUrl
        {
            get { return (IsHttps ? "https://" : "http://") + (Address ?? string.Empty).TrimEnd('/') + ":" + Port; }
        }
    }
}

namespace SyviRioApi.Common.Utility
{
    public enum ObChecksumAlgo
    {
        SHA256
    }
}
