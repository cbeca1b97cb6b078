using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CytaNorApi;

namespace AccountsBridge.Tests
{
    /// <summary>
    /// Hosts the cloud stand-in in-process on a free loopback port, with its seed data.
    /// </summary>
    public sealed class CloudStandIn : IDisposable
    {
        public const string ClientId = "AccountsBridge";
        public const string Secret = "test-secret";

        public CloudStandIn()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}/";
            Server = new CloudApiServer(BaseUrl, ClientId, Secret, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json"));
            Server.Start();
        }

        public string BaseUrl { get; }

        /// <summary>The identity server's address, as the settings hold it: no trailing slash.</summary>
        public string IdentityServerUrl => BaseUrl.TrimEnd('/');

        public CloudApiServer Server { get; }

        public void Dispose() => Server.Dispose();
    }
}
