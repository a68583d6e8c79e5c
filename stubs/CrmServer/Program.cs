// Stand-in for the CRM server that CrmLib talks to. It cannot be had here, so this console program
// answers on loopback: the socket protocol on the first port, and the web service
// PosWebService.asmx (with its WSDL) on the second. Its state is in memory, seeded from
// crmdata.json beside the program.
//   mono stubs/CrmServer/bin/CrmServer.exe <socketPort> <httpPort>
using System;
using System.IO;
using System.Threading;
using System.Web.Hosting;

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
            // The web service runs in an ASP.NET application domain over this folder, whose bin/
            // holds this program; the socket side and the state live in that domain too.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", Path.GetFullPath(Path.Combine(bin, "..")));
            host.Start(int.Parse(args[0]), int.Parse(args[1]), Path.Combine(bin, "crmdata.json"));
            Console.WriteLine("CrmServer ready: socket 127.0.0.1:{0}, web service http://127.0.0.1:{1}/PosWebService.asmx", args[0], args[1]);
            Thread.Sleep(Timeout.Infinite);
        }
    }

    public class Host : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Start(int socketPort, int httpPort, string dataFile)
        {
            CrmState.Load(dataFile);
            SocketServer.Start(socketPort);
            HttpServer.Start(httpPort);
        }
    }
}
