using OfficeAPI;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace Tests
{
    /// <summary>
    /// The stand-in portal, started in-process on a free loopback port from the tests' seed,
    /// with its data in a fresh folder.
    /// </summary>
    public sealed class Portal : IDisposable
    {
        public const string Login = "jdoe";
        public const string ApiKey = "test-key";

        public Portal()
        {
            TestEnvironment.Init();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            DataFolder = Path.Combine(TestEnvironment.Root, "portal-" + Guid.NewGuid().ToString("N"));
            Server = new PortalServer.Server(Port, DataFolder, Path.Combine(TestEnvironment.TestData, "seed.json"));
            Server.Start();
            // The programs run against it start fresh: no version or rules loaded, nothing cached.
            OfficeAPI.SyviRioApi._version = -1;
            ForgetLoadedRules();
            Utilities.DeleteDirectory(OfficeConst.PortalDataFolder);
        }

        /// <summary>
        /// What a new program has: no rules loaded yet in the library.
        /// </summary>
        public static void ForgetLoadedRules()
        {
            typeof(OfficeAPI.SyviRioApi).GetField("wfs", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        }

        public PortalServer.Server Server { get; }
        public int Port { get; }
        public string DataFolder { get; }

        /// <summary>
        /// The settings a configured user has once PortalConfiguration saved them: login and API
        /// key, no password. The key is in clear, as IsPortalConfigured hands it out.
        /// </summary>
        public SyviRioPortalSetting Settings(bool useCache = false)
        {
            return new SyviRioPortalSetting
            {
                DbAdress = "127.0.0.1",
                Port = Port,
                DbUser = Login,
                DbApiKey = ApiKey,
                UseDMSDataCache = useCache,
                TimeOutAuthentification = 5000,
                TimeOutAllRequest = 20000
            };
        }

        /// <summary>
        /// Writes the settings file the programs read, the product's way (key encrypted), and
        /// connects the library with the same settings.
        /// </summary>
        public SyviRioPortalSetting Configure(bool useCache = false)
        {
            var saved = Settings(useCache);
            saved.DbApiKey = EncryptionDecryption.EncryptString(ApiKey);
            TestEnvironment.WriteSettings(saved);
            var settings = Settings(useCache);
            OfficeAPI.SyviRioApi.InitRest(settings);
            return settings;
        }

        public PortalServer.PortalDocument Document(string name)
        {
            return Server.State.documents.Single(d => d.name == name);
        }

        public PortalServer.PortalFolder Folder(string name)
        {
            return Server.State.folders.Single(f => f.name == name);
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
