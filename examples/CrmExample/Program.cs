/*
 * Runs one member lookup and one order against a CRM server from the command line. Five arguments
 * give the server address, port, login user, password and member card, and they fill a CrmConfig
 * with model type O2OQZJ and fixed company, store, machine and cashier codes. The member found by
 * QueryHY supplies the member id for CrmOrder, and one msg string collects the server's text from
 * both calls. Exit code 2 means bad usage, 1 means the lookup or the order failed, and 0 means
 * success.
 */
using System;
using System.Collections.Generic;
using CrmLib;
using CrmLib.Param;

namespace CrmExample
{
    /// <summary>
    /// Looks up a member on a CRM server (socket mode O2OQZJ) and places an order of two goods
    /// lines for it.
    ///   mono examples/CrmExample/bin/CrmExample.exe 127.0.0.1 9100 pos01 123456 C1001
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Only the first five arguments are read; any extra ones are ignored.
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: CrmExample.exe <ip> <port> <user> <password> <member card>");
                return 2;
            }
            CrmConfig config = new CrmConfig
            {
                IP = args[0],
                port = int.Parse(args[1]),
                ModelType = ModelType.O2OQZJ,
                login = new CrmLib.Model04._0000.zalvivex_req { company = "1", store = "S01", machine = "P01", cashier = "001", zalvivex_user = args[2], password = args[3] }
            };
            string msg = "";
            CrmLib.Result.HYInfo member = CrmObj.GetHYCrmObj(config).QueryHY(args[4], ref msg);
            // A returned object whose memberid is null is treated the same as no member at all.
            if (member == null || member.memberid == null)
            {
                Console.WriteLine("member not found: " + msg);
                return 1;
            }
            Console.WriteLine("member {0} {1} ({2}), points {3}, stored value {4}", member.memberid, member.name, member.type_name, member.cent_available, member.czkye);

            sp[] goods =
            {
                new sp { inx = "1", spcode = "A001", bmdm = "D1", xssl = "1", xsje = "60.00", crmmdcode = "S01" },
                new sp { inx = "2", spcode = "A002", bmdm = "D1", xssl = "2", xsje = "40.00", crmmdcode = "S01" }
            };
            List<SpInfo> bill = new List<SpInfo> { new SpInfo { fdbh = "S01", sktno = "P01", subinx = "1", sparray = goods } };
            // Ten digits from local time, month down to second, so two runs within the same second
            // produce the same order id.
            string orderId = DateTime.Now.ToString("MMddHHmmss");
            // A null result means the order was refused, and msg then holds whatever text the call
            // left there.
            CrmLib.Result.OrderInfo order = new CrmBusiness(config).CrmOrder(member.memberid, args[4], orderId, true, bill, null, null, null, null, "", null, "01", ref msg);
            if (order == null)
            {
                Console.WriteLine("order refused: " + msg);
                return 1;
            }
            Console.WriteLine("order {0}: server bill {1}, goods total {2}, points to gain {3}", orderId, order.ret_server_bill_id, order.ret_totalspje, order.cent_gain);
            foreach (CrmLib.Result.item line in order.pay_article_list)
            {
                Console.WriteLine("  article {0} paid {1} by {2}", line.article_inx, line.amount, line.pay_type);
            }
            return 0;
        }
    }
}
