// Stand-in portal server: mono PortalServer.exe <port> <data folder> [seed file]
using System;
using System.Threading;

namespace PortalServer
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: PortalServer.exe <port> <data folder> [seed file]");
                return 2;
            }
            var server = new Server(port, args[1], args.Length > 2 ? args[2] : null);
            server.Start();
            Console.WriteLine("Portal stand-in listening on http://127.0.0.1:" + port + "/ (data in " + args[1] + ")");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
