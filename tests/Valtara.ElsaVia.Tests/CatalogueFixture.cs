using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UpdateService;
using Valtara.ElsaVia.Shared.Shared.Data;
using Valtara.ElsaVia.Shared.Shared.Managers;
using Xunit;

namespace Valtara.ElsaVia.Tests
{
    /// <summary>
    /// The seed catalogue loaded, as splash.xaml.cs loads it, into a new database in the test
    /// run's own folder. Tests that share the static connection run one at a time in this collection.
    /// </summary>
    public class CatalogueFixture
    {
        public CatalogueFixture()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FenreRoDatabase.DatabaseFilePath));
            File.Delete(FenreRoDatabase.DatabaseFilePath);
            LoadSeed();
        }

        /// <summary>
        /// Puts the seed catalogue back, for tests that change the catalogue.
        /// </summary>
        public static void LoadSeed()
        {
            var result = ServiceManager.ProcessSeedXmlData();
            if (result.ThrewException)
                throw result.Exception;
        }
    }

    [CollectionDefinition("Catalogue")]
    public class CatalogueCollection : ICollectionFixture<CatalogueFixture>
    {
    }

    /// <summary>
    /// The service replacement from stubs/UpdateService on a free loopback port, with
    /// ELSAVIA_SERVICE_URL pointed at it.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        public UpdateServer Server { get; }

        public ServiceFixture()
        {
            var portListener = new TcpListener(IPAddress.Loopback, 0);
            portListener.Start();
            var port = ((IPEndPoint)portListener.LocalEndpoint).Port;
            portListener.Stop();

            var url = "http://127.0.0.1:" + port + "/clientapi";
            Server = new UpdateServer(url + "/", Path.Combine(AppContext.BaseDirectory, "Catalogue", "Catalogue.xml"), 1);
            Server.Start();
            Environment.SetEnvironmentVariable("ELSAVIA_SERVICE_URL", url);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("ELSAVIA_SERVICE_URL", null);
            Server.Dispose();
        }
    }
}
