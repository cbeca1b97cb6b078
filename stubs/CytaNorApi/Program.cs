// STAND-IN: the cloud platform's REST API and its identity server, which can't be had here.
// A small HttpListener program on loopback: it issues client-credentials tokens, serves the pending
// nominals of a JSON data file and keeps what the bridge sends back, printing one line per request.
// Usage: mono CytaNorApi.exe <url prefix> <client id> <client secret> <data file>
using System;
using System.Threading;

namespace CytaNorApi
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: CytaNorApi.exe <url prefix> <client id> <client secret> <data file>");
                Environment.Exit(1);
            }

            using (var server = new CloudApiServer(args[0], args[1], args[2], args[3]))
            {
                server.Start();
                Console.WriteLine($"cloud stand-in listening on {args[0]}");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
