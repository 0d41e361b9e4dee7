// Stand-in for the maker's driver update web site: starts UpdateServer on a folder until Enter
// (or end of input) is read.
using System;

namespace DriverUpdateServer
{
    public static class Program
    {
        /// <summary>
        /// DriverUpdateServer folder [port]   (port 8765 by default, as in the catalog's app.config)
        /// </summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: DriverUpdateServer folder [port]");
                return 2;
            }
            int port = args.Length > 1 ? int.Parse(args[1]) : 8765;
            UpdateServer server = new UpdateServer(args[0], port);
            server.Start();
            Console.WriteLine("Serving {0} at {1}", args[0], server.BaseAddress);
            if (Console.ReadLine() == null)
            {
                // no console input (started in the background): serve until killed
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            server.Stop();
            return 0;
        }
    }
}
