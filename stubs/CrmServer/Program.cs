// Stand-in for the CRM server that CrmLib talks to. It cannot be had here, so this console program
// answers on loopback: the socket protocol on the first port (the web service side comes on the
// second). Its state is in memory, seeded from crmdata.json beside the program.
//   mono stubs/CrmServer/bin/CrmServer.exe <socketPort> <httpPort>
using System;
using System.IO;
using System.Threading;

namespace CrmServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: CrmServer.exe <socketPort> <httpPort>");
                Environment.Exit(2);
            }
            CrmState.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "crmdata.json"));
            SocketServer.Start(int.Parse(args[0]));
            Console.WriteLine("CrmServer ready: socket 127.0.0.1:{0}", args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
