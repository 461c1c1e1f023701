using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using ZalnoMex.Stubs;

// The services' addresses and the app's data folder are process-wide settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalnoMex.Tests
{
    /// <summary>
    /// Hosts the server stand-in once on a free loopback port and gives every test a new data
    /// folder for the app, with the services pointed at the server.
    /// </summary>
    public abstract class Festival
    {
        protected static readonly string Server = Start();
        /// <summary>A loopback address where nothing listens: the services are down.</summary>
        protected static readonly string Down = FreeAddress();

        static string Start()
        {
            var server = Stubs.Server.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            server.StartAsync().Wait();
            return server.Urls.First();
        }

        static string FreeAddress()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return "http://127.0.0.1:" + port;
        }

        protected Festival()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            Phone.UseServer(Server);
        }

        protected static string DataFile(string name) =>
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), name);
    }
}
