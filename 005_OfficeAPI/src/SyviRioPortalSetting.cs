/*
 * Holds portal connection settings: the Db address, user, password and API key, HTTPS and port,
 * proxy options, timeouts, keep-alive, a DMS data-cache switch and a refresh interval. Each public
 * property reads and writes its own backing field, so XmlSerializer round-trips all of them.
 * Equals compares only seven of these values. Constructing an instance also adds a certificate
 * check to the process-wide ServicePointManager callback.
 */
using System.Xml.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.Net;
using System.Net.Security;

namespace OfficeAPI
{
    /// <summary>
    /// XmlSerializer writes this type under root "SyviRioPortalSetting" in namespace "OfficeAPI".
    /// Only the public read/write properties are persisted.
    /// </summary>
    [XmlRootAttribute("SyviRioPortalSetting", Namespace = "OfficeAPI", IsNullable = false)]
    public class SyviRioPortalSetting
    {
        /// <summary>
        /// Unset fields keep their type defaults (0 or false). The string fields start empty,
        /// except _refreshInterval, which stays null until it is assigned.
        /// </summary>
        private int _port;
        private string _dbAdress = string.Empty;
        private string _dbUser = string.Empty;
        private string _dbPwd = string.Empty;
        private string _dbApiKey = string.Empty;
        private bool _isHttps;
        private bool _useProxy;
        private string _proxyAdress = string.Empty;
        private string _proxyLogin = string.Empty;
        private string _proxyPassword = string.Empty;

        private int _timeOutAuthentification;
        private int _timeOutAllRequest;
        private bool _automaticProxy;
        private int _proxyPort;
        private bool _proxyAuthentification;

        private bool _httpWebRequestKeepAlive;
        private bool _useDMSDataCache;
        private string _refreshInterval;

        public SyviRioPortalSetting()
        {
            DbAdress = "";
            DbUser = "";
            DbPwd = "";
            DbApiKey = "";
            _isHttps = false;
            // The validator is added to the static ServicePointManager callback, which covers
            // every HTTPS connection in the process. A further subscription is added each time an
            // instance is constructed, including when XmlSerializer deserializes one through this
            // parameterless constructor.
            ServicePointManager.ServerCertificateValidationCallback += ValidateServerCertificate;
        }

        /// <summary>
        /// Returns true only when the Db address, password, API key and user, IsHttps, Port and
        /// UseDMSDataCache all match. Proxy, timeout, keep-alive and RefreshInterval values are
        /// ignored. The argument must not be null, because its fields are read directly. This
        /// overload does not override object.Equals.
        /// </summary>
        public bool Equals(SyviRioPortalSetting newSyviRioPortalSetting)
        {
            if (_dbAdress != newSyviRioPortalSetting._dbAdress ||
                _dbPwd != newSyviRioPortalSetting._dbPwd ||
                _dbApiKey != newSyviRioPortalSetting._dbApiKey ||
                _dbUser != newSyviRioPortalSetting._dbUser ||
                _isHttps != newSyviRioPortalSetting._isHttps ||
                _port != newSyviRioPortalSetting._port ||
                _useDMSDataCache != newSyviRioPortalSetting._useDMSDataCache)
                return false;
            else
                return true;
        }

        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public string DbAdress
        {
            get { return _dbAdress; }
            set { _dbAdress = value; }
        }

        public string DbUser
        {
            get { return _dbUser; }
            set { _dbUser = value; }
        }

        public string DbPwd
        {
            get { return _dbPwd; }
            set { _dbPwd = value; }
        }

        public string DbApiKey
        {
            get { return _dbApiKey; }
            set { _dbApiKey = value; }
        }

        public bool IsHttps
        {
            get { return _isHttps; }
            set { _isHttps = value; }
        }

        public bool UseProxy
        {
            get { return _useProxy; }
            set { _useProxy = value; }
        }

        public bool AutomaticProxy
        {
            get { return _automaticProxy; }
            set { _automaticProxy = value; }
        }

        public string ProxyAddress
        {
            get { return _proxyAdress; }
            set { _proxyAdress = value; }
        }

        public int ProxyPort
        {
            get { return _proxyPort; }
            set { _proxyPort = value; }
        }

        public bool ProxyAuthentification
        {
            get { return _proxyAuthentification; }
            set { _proxyAuthentification = value; }
        }

        public string ProxyLogin
        {
            get { return _proxyLogin; }
            set { _proxyLogin = value; }
        }

        public string ProxyPassword
        {
            get { return _proxyPassword; }
            set { _proxyPassword = value; }
        }

        public int TimeOutAuthentification
        {
            get { return _timeOutAuthentification; }
            set { _timeOutAuthentification = value; }
        }

        public int TimeOutAllRequest
        {
            get { return _timeOutAllRequest; }
            set { _timeOutAllRequest = value; }
        }

        public bool HttpWebRequestKeepAlive
        {
            get { return _httpWebRequestKeepAlive; }
            set { _httpWebRequestKeepAlive = value; }
        }

        public bool UseDMSDataCache
        {
            get { return _useDMSDataCache; }
            set { _useDMSDataCache = value; }
        }

        /// <summary>
        /// Kept as a string, with no parsing or range check done here.
        /// </summary>
        public string RefreshInterval
        {
            get { return _refreshInterval; }
            set { _refreshInterval = value; }
        }

        /// <summary>
        /// Accepts a server certificate only when the SSL policy check reported no errors. A name
        /// mismatch or an untrusted chain, for example, makes this return false.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
