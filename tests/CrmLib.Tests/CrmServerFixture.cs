using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using CrmLib.Param;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// Starts the CRM stand-in (stubs/CrmServer, under Mono) on free loopback ports for the tests
    /// of the "CrmServer" collection, and stops it at the end.
    /// </summary>
    public class CrmServerFixture : IDisposable
    {
        public readonly int SocketPort = FreePort(), HttpPort = FreePort();
        private readonly Process server;

        public CrmServerFixture()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            }
            string exe = Path.Combine(dir, "stubs", "CrmServer", "bin", "CrmServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + SocketPort + " " + HttpPort) { UseShellExecute = false, RedirectStandardOutput = true });
            string line = server.StandardOutput.ReadLine();
            Assert.True(line != null && line.StartsWith("CrmServer ready"), "stand-in did not start: " + line);
        }

        public void Dispose()
        {
            server.Kill();
            server.WaitForExit();
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static int orderNo = new Random().Next(100000, 900000);

        /// <summary>
        /// A new numeric order id (the web service mode parses bill ids as numbers).
        /// </summary>
        public static string OrderId()
        {
            return (++orderNo).ToString();
        }

        /// <summary>
        /// A mobile number no member has yet.
        /// </summary>
        public static string Mobile()
        {
            return "139" + (++orderNo).ToString("D8");
        }

        public CrmConfig Config(ModelType mode)
        {
            return new CrmConfig
            {
                IP = "127.0.0.1",
                port = SocketPort,
                WebServiceUrl = "http://127.0.0.1:" + HttpPort + "/PosWebService.asmx",
                ModelType = mode,
                login = new Model04._0000.zalvivex_req { company = "1", store = "S01", machine = "P01", cashier = "001", zalvivex_user = "pos01", password = "123456" }
            };
        }

        /// <summary>
        /// A bill of the given goods in the form each mode uploads: one list (B2CQZJ) or sub-bills.
        /// </summary>
        public static SPList Bill(ModelType mode, string memberId, string type, string billId, string oldBillId, params object[] goods)
        {
            article[] lines = Goods(goods)[0].sparray.Select(s => new article { inx = s.inx, inx_old = s.inx_old, code = s.spcode, dept_sale = s.bmdm, quantity = s.xssl, amount = s.xsje }).ToArray();
            SPList bill = new SPList { bill_id = billId, member_id = memberId, member_code = "C" + memberId, type = type, bill_id_old = oldBillId, time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), date_account = DateTime.Now.ToString("yyyy-MM-dd") };
            if (mode == ModelType.B2CQZJ)
            {
                bill.article_list = lines;
            }
            else
            {
                bill.sub_bill_list = new[] { new sub_bill { inx = "1", shop_code = "S01", sktno = "P01", article_list = lines } };
            }
            return bill;
        }

        /// <summary>
        /// Goods lines of one sub-bill: pairs of article code and amount, one piece each.
        /// </summary>
        public static List<SpInfo> Goods(params object[] codeAndAmount)
        {
            List<sp> lines = new List<sp>();
            for (int i = 0; i < codeAndAmount.Length; i += 2)
            {
                lines.Add(new sp { inx = (i / 2 + 1).ToString(), inx_old = (i / 2 + 1).ToString(), spcode = (string)codeAndAmount[i], bmdm = "D1", xssl = "1", xsje = codeAndAmount[i + 1].ToString(), sh_code = "1", crmmdcode = "S01" });
            }
            return new List<SpInfo> { new SpInfo { fdbh = "S01", sktno = "P01", subinx = "1", sparray = lines.ToArray() } };
        }
    }

    [CollectionDefinition("CrmServer")]
    public class CrmServerCollection : ICollectionFixture<CrmServerFixture>
    {
    }
}
