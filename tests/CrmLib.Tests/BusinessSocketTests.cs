/*
 * Exercises CrmBusiness and the ICrmHY object from CrmObj.GetHYCrmObj against the shared
 * CrmServerFixture in the O2OQZJ and B2CQZJ modes, with every call built from a fresh CrmConfig
 * from server.Config(mode). Small helpers read valid_cent, a voucher balance and a card balance,
 * so tests compare values before and after an order, cancel, payment or return. Sale chains
 * QueryYHQ, which yields the server bill id, into CrmPayment, and the return tests refer back to
 * the order id it gives. The last tests point the config at a wrong password, a closed port or a
 * local relay from Peer, to drive the session and reply checks of the socket transport.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using CrmLib.Param;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// The CrmBusiness flows over the socket transport, and the session and transport branches
    /// that every socket call rests on.
    /// </summary>
    [Collection("CrmServer")]
    public class BusinessSocketTests
    {
        /// <summary>
        /// The fixture is shared by the "CrmServer" collection, so members such as 1001 keep the
        /// changes earlier tests made; that is why tests read balances before acting and assert
        /// deltas.
        /// </summary>
        private readonly CrmServerFixture server;

        public BusinessSocketTests(CrmServerFixture server)
        {
            this.server = server;
        }

        /// <summary>
        /// A fresh mobile from CrmServerFixture.Mobile gives an account no other test has touched,
        /// so point and voucher assertions can use absolute values; msg is not checked here.
        /// </summary>
        private Result.RegisterReturn NewMember(ModelType mode)
        {
            string msg = "";
            return CrmObj.GetHYCrmObj(server.Config(mode)).Register(new Register { web_user_name = "吴十", mobile = CrmServerFixture.Mobile(), hyktype = "1" }, ref msg);
        }

        private decimal Cent(ModelType mode, string memberId)
        {
            string msg = "";
            // msg is never checked, so a failed query shows up as an exception from the parse or
            // the member access rather than as a wrong number.
            return decimal.Parse(CrmObj.GetHYCrmObj(server.Config(mode)).QueryJF(memberId, "1", ref msg).valid_cent);
        }

        private decimal Coupon(ModelType mode, string memberCode, string couponId)
        {
            string msg = "";
            // The voucher is looked up by member code, not member id; First throws if no voucher
            // with that id is listed.
            return decimal.Parse(CrmObj.GetHYCrmObj(server.Config(mode)).QueryYHJ(memberCode, "", ref msg).voucher_list.First(v => v.id == couponId).balance);
        }

        private decimal Card(ModelType mode, string memberId)
        {
            string msg = "";
            // The member id goes in the first argument here, whereas the web tests pass a code in
            // the second.
            return decimal.Parse(CrmObj.GetHYCrmObj(server.Config(mode)).ValidateCZK(memberId, "", "0", ref msg).balance);
        }

        /// <summary>
        /// A paid and confirmed sale of A001 for 60 and A002 for 40; returns its order id.
        /// </summary>
        private string Sale(ModelType mode, Result.RegisterReturn member)
        {
            // Each sale gets a new order id, so a return can point at exactly this sale.
            string msg = "", serverBillId, orderId = CrmServerFixture.OrderId();
            CrmBusiness business = new CrmBusiness(server.Config(mode));
            // QueryYHQ sets serverBillId, which CrmPayment needs, so the two calls must run in
            // this order.
            business.QueryYHQ(orderId, member.member_id, member.member_code, CrmServerFixture.Goods("A001", 60, "A002", 40), null, out serverBillId, ref msg);
            business.CrmPayment(serverBillId, new List<pay> { new pay { type = "01", amount = "100" } }, null, ref msg);
            // msg is passed by ref through both calls, so this sees whatever text is left after
            // the payment.
            Assert.Equal("", msg);
            return orderId;
        }

        private Result.OrderInfo Order(ModelType mode, bool online, string memberId, ref string rMsg)
        {
            // 10 from voucher 11 plus 20 from the member's card is the 30 the tests expect in
            // ret_totalje.
            List<DzQFkfs> coupons = new List<DzQFkfs> { new DzQFkfs { fkfsId = "05", yhqId = "11", fkje = 10 } };
            List<CzkFkfs> cards = new List<CzkFkfs> { new CzkFkfs { fkfsId = "03", member_id = memberId, fkje = 20 } };
            List<SpInfo> goods = CrmServerFixture.Goods("A001", 60, "A002", 40);
            // Only the quantity of A001 changes to 2; the tests still expect ret_totalspje of 100,
            // the sum of the 60 and 40 amounts.
            goods[0].sparray[0].xssl = "2";
            // The member code is built as "C" plus the id, giving C1001 for 1001; the empty string
            // sits where the refused-prepare test passes an already settled bill id.
            return new CrmBusiness(server.Config(mode)).CrmOrder(memberId, "C" + memberId, CrmServerFixture.OrderId(), online, goods, null, coupons, null, cards, "", null, "01", ref rMsg);
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void CrmOrderPaysWithCouponAndCardAndPrepares(ModelType mode)
        {
            string rMsg = "";
            // Read before ordering, because voucher 11 and the card of 1001 are also spent and
            // given back by other tests in the collection.
            decimal coupon = Coupon(mode, "C1001", "11"), card = Card(mode, "1001");
            Result.OrderInfo order = Order(mode, true, "1001", ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal("100", order.ret_totalspje);
            Assert.Equal("30", order.ret_totalje);
            Assert.Equal("100", order.cent_gain);
            // An online order (true) leaves ret_HDFKBJ false; the cash-on-delivery test below gets
            // true.
            Assert.False(order.ret_HDFKBJ);
            Assert.Equal(coupon - 10, Coupon(mode, "C1001", "11"));
            Assert.Equal(card - 20, Card(mode, "1001"));
        }

        [Fact]
        public void CrmOrderForAnUnknownMemberGivesNullWithTheRefusal()
        {
            string rMsg = "";
            // Member 9999 is not registered, so the order gives null and the refusal names the id.
            Assert.Null(Order(ModelType.B2CQZJ, true, "9999", ref rMsg));
            Assert.Equal("会员不存在:9999", rMsg);
        }

        [Fact]
        public void CrmOrderWhosePrepareIsRefusedGivesTheCardPaymentBack()
        {
            string rMsg = "", serverBillId;
            CrmBusiness business = new CrmBusiness(server.Config(ModelType.O2OQZJ));
            // The bill is uploaded and fully paid first, so the later CrmOrder on the same
            // serverBillId meets a settled bill.
            business.QueryYHQ(CrmServerFixture.OrderId(), "1001", "C1001", CrmServerFixture.Goods("A001", 60), null, out serverBillId, ref rMsg);
            business.CrmPayment(serverBillId, new List<pay> { new pay { type = "01", amount = "60" } }, null, ref rMsg);
            // Read after the payment and before CrmOrder, so equality at the end shows the 20
            // charged to the card was handed back when the prepare was refused.
            decimal card = Card(ModelType.O2OQZJ, "1001");
            List<CzkFkfs> cards = new List<CzkFkfs> { new CzkFkfs { fkfsId = "03", member_id = "1001", fkje = 20 } };
            Assert.Null(business.CrmOrder("1001", "C1001", CrmServerFixture.OrderId(), true, CrmServerFixture.Goods("A001", 60), null, null, null, cards, serverBillId, null, "01", ref rMsg));
            // StartsWith, because the refusal may carry more text after the bill id.
            Assert.StartsWith("单据已结算:" + serverBillId, rMsg);
            Assert.Equal(card, Card(ModelType.O2OQZJ, "1001"));
        }

        [Fact]
        public void CrmOrderCashOnDeliveryConfirmsAtOnce()
        {
            string rMsg = "";
            decimal before = Cent(ModelType.O2OQZJ, "1001");
            // false selects cash on delivery, which is confirmed at once.
            Result.OrderInfo order = Order(ModelType.O2OQZJ, false, "1001", ref rMsg);
            Assert.Equal("", rMsg);
            Assert.True(order.ret_HDFKBJ);
            // Confirmation adds the order's 100 points to the balance read just before, e.g. 250
            // before gives 350.
            Assert.Equal(before + 100, decimal.Parse(order.total_cent_valid));
            Assert.Equal("10.00", order.grant_voucher_list[0].amount);
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void CrmCancelOrderGivesTheCouponsBack(ModelType mode)
        {
            string rMsg = "";
            decimal coupon = Coupon(mode, "C1001", "11");
            Result.OrderInfo order = Order(mode, true, "1001", ref rMsg);
            // 10 matches the fkje paid from voucher 11 in Order, and the transaction and bill ids
            // come from that order's result.
            new CrmBusiness(server.Config(mode)).CrmCancelOrder(10, order.ret_server_transaction_id, null, order.ret_server_bill_id, ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal(coupon, Coupon(mode, "C1001", "11"));
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void CrmPaymentConfirmsTheBillAndAddsPoints(ModelType mode)
        {
            // A new member starts at zero, so the 100 sale must give exactly 100 points and a
            // voucher 12 of balance 10.
            Result.RegisterReturn member = NewMember(mode);
            Sale(mode, member);
            Assert.Equal(100, Cent(mode, member.member_id));
            Assert.Equal(10, Coupon(mode, member.member_code, "12"));
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void CrmOrderTuiHuoReturnsGoodsAndTakesThePointsBack(ModelType mode)
        {
            string rMsg = "", serverBillId;
            decimal voucherDeduct;
            Result.RegisterReturn member = NewMember(mode);
            // The return refers to this original order id while carrying its own new one.
            string orderId = Sale(mode, member);
            CrmBusiness business = new CrmBusiness(server.Config(mode));
            List<SpInfo> goods = CrmServerFixture.Goods("A001", 60);
            // Returning 1.5 of A001 at amount 60 still takes back 60 points, as asserted below.
            goods[0].sparray[0].xssl = "1.5";
            business.CrmOrderTuiHuo(member.member_id, member.member_code, CrmServerFixture.OrderId(), orderId, goods, out serverBillId, out voucherDeduct, ref rMsg);
            // Only O2OQZJ deducts 10 from vouchers on this return; B2CQZJ deducts nothing.
            Assert.Equal(mode == ModelType.O2OQZJ ? 10 : 0, voucherDeduct);
            Result.OrderInfo prepare;
            // The confirmed result is returned, and the prepare step's result comes back through
            // the out parameter.
            Result.OrderInfo confirmed = business.CrmOrderTuiHuoPayment(serverBillId, null, new List<pay> { new pay { type = "01", amount = "60" } }, null, out prepare, ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal("-60", prepare.cent_gain);
            // 100 points from the sale minus 60 taken back leaves 40.
            Assert.Equal("40", confirmed.total_cent_valid);
            Assert.Equal(40, Cent(mode, member.member_id));
        }

        [Fact]
        public void CrmOrderTuiHuoPaymentCancelsWhenPointsMustBeBought()
        {
            string rMsg = "", serverBillId;
            decimal voucherDeduct;
            Result.RegisterReturn member = NewMember(ModelType.O2OQZJ);
            string orderId = Sale(ModelType.O2OQZJ, member);
            // Taking away the 100 points from the sale leaves nothing to cover the 60 the return
            // takes back.
            CrmObj.GetHYCrmObj(server.Config(ModelType.O2OQZJ)).GiftCent(member.member_id, "S01", "-100", "", ref rMsg);
            CrmBusiness business = new CrmBusiness(server.Config(ModelType.O2OQZJ));
            business.CrmOrderTuiHuo(member.member_id, member.member_code, CrmServerFixture.OrderId(), orderId, CrmServerFixture.Goods("A001", 60), out serverBillId, out voucherDeduct, ref rMsg);
            Result.OrderInfo prepare;
            Assert.Null(business.CrmOrderTuiHuoPayment(serverBillId, null, new List<pay> { new pay { type = "01", amount = "60" } }, null, out prepare, ref rMsg));
            Assert.Equal("bRequire_buy_jf=Y", rMsg);
            // The payment is cancelled, so the balance stays at the 0 left after the gift of -100.
            Assert.Equal(0, Cent(ModelType.O2OQZJ, member.member_id));
        }

        [Fact]
        public void RegisterGiftsPointsAndCoupons()
        {
            string rMsg = "";
            Register register = new Register { web_user_name = "郑一", mobile = CrmServerFixture.Mobile(), hyktype = "2", location_code = "S01" };
            // The member is granted 30 points and voucher 12 with amount "500", which the
            // assertion below expects as balance 5.
            Result.RegisterReturn member = new CrmBusiness(server.Config(ModelType.O2OQZJ)).Register(register, 30, new List<YHQInfoAttr> { new YHQInfoAttr { id = "12", date_valid = "2026-12-31", amount = "500" } }, ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal(30, Cent(ModelType.O2OQZJ, member.member_id));
            Assert.Equal(5, Coupon(ModelType.O2OQZJ, member.member_code, "12"));
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void QueryYHQGivesTheCouponsPayableForTheUploadedBill(ModelType mode)
        {
            string rMsg = "", serverBillId;
            // Member 1002 has a voucher of balance 20.00 and the bill is 15, so payable comes out
            // at 15.00 in both lists.
            Result.YHQInfo coupons = new CrmBusiness(server.Config(mode)).QueryYHQ(CrmServerFixture.OrderId(), "1002", "C1002", CrmServerFixture.Goods("A001", 15), null, out serverBillId, ref rMsg);
            Assert.Equal("", rMsg);
            Assert.False(string.IsNullOrEmpty(serverBillId));
            Assert.Equal("1002", coupons.member_id);
            Assert.Equal("20.00", coupons.voucher_list[0].balance);
            Assert.Equal("15.00", coupons.voucher_list[0].payable);
            Assert.Equal("15.00", coupons.payable_voucher_list[0].payable);
        }

        [Fact]
        public void AStaleSessionLogsInAgainAndRetries()
        {
            string msg = "";
            // A first query makes sure a valid session exists, so its id can be compared after the
            // retry.
            CrmObj.GetHYCrmObj(server.Config(ModelType.O2OQZJ)).QueryHY("C1001", ref msg);
            string valid = CrmBusiness.GetCurrentSessionID();
            CrmConfig config = server.Config(ModelType.O2OQZJ);
            // The stale id is set on this config only; the query must still succeed, and the
            // shared current session id must change to one that is neither stale nor the earlier
            // one.
            config.Session_id = "stale";
            Result.HYInfo member = CrmObj.GetHYCrmObj(config).QueryHY("C1001", ref msg);
            Assert.Equal("", msg);
            Assert.Equal("张三", member.name);
            Assert.NotEqual("stale", CrmBusiness.GetCurrentSessionID());
            Assert.NotEqual(valid, CrmBusiness.GetCurrentSessionID());
        }

        [Fact]
        public void AWrongStoreLoginIsReported()
        {
            string msg = "";
            CrmConfig config = server.Config(ModelType.O2OQZJ);
            // A wrong password makes the login fail, so the query gives null and msg begins with
            // the login-failure text.
            config.login.password = "wrong";
            Assert.Null(CrmObj.GetHYCrmObj(config).QueryHY("C1001", ref msg));
            Assert.StartsWith("登录失败", msg);
        }

        [Fact]
        public void NothingListeningIsReportedInMsg()
        {
            string msg = "";
            CrmConfig config = server.Config(ModelType.O2OQZJ);
            // Binding port 0 lets the OS pick a free port; stopping the listener leaves nothing
            // there, so the connect is refused.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            config.port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Assert.Null(CrmObj.GetHYCrmObj(config).QueryHY("C1001", ref msg));
            Assert.StartsWith("登录失败 or　没有登录", msg);
            // The message must be longer than the fixed prefix, so some detail about the failure
            // follows it.
            Assert.True(msg.Length > "登录失败 or　没有登录".Length);
        }

        /// <summary>
        /// A peer that passes the first requests on to the stand-in and answers the next one with
        /// the given text, then closes.
        /// </summary>
        private int Peer(int passOn, string reply)
        {
            // Port 0 gives a free port, returned to the caller once the listener is started.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                // passOn + 1 connections are accepted, one request each: the first passOn are
                // relayed and the last gets the reply; the test below counts on two relayed
                // connections being enough for its first QueryHY.
                for (int i = 0; i <= passOn; i++)
                {
                    using (TcpClient client = listener.AcceptTcpClient())
                    {
                        NetworkStream stream = client.GetStream();
                        // An 18-byte header is read first; its 8 ASCII digits at offset 10 give
                        // the body length, and that many bytes plus 8 more follow, e.g. "00000120"
                        // means 128 more bytes.
                        byte[] request = Read(stream, 18);
                        request = request.Concat(Read(stream, int.Parse(Encoding.ASCII.GetString(request, 10, 8)) + 8)).ToArray();
                        if (i < passOn)
                        {
                            using (TcpClient crm = new TcpClient("127.0.0.1", server.SocketPort))
                            {
                                crm.GetStream().Write(request, 0, request.Length);
                                // CopyTo returns only when the server closes its side, so the
                                // whole answer reaches the client before this connection is
                                // disposed.
                                crm.GetStream().CopyTo(stream);
                            }
                        }
                        else
                        {
                            // reply.Length serves as the byte count, which holds for ASCII text;
                            // disposing the client right after closes the connection behind the
                            // reply.
                            stream.Write(Encoding.ASCII.GetBytes(reply), 0, reply.Length);
                        }
                    }
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            // The thread is a background thread, so an accept still pending does not keep the test
            // process alive.
            return ((IPEndPoint)listener.LocalEndpoint).Port;
        }

        private static byte[] Read(NetworkStream stream, int size)
        {
            byte[] buffer = new byte[size];
            // NetworkStream.Read may return fewer bytes than asked, so it loops until size bytes
            // are in the buffer.
            for (int read = 0; read < size; read += stream.Read(buffer, read, size - read)) { }
            return buffer;
        }

        [Theory]
        [InlineData("XXXXXXXX0800000010<a/>")]
        [InlineData("BFCRMXML0800000100<zalvivex")]
        public async Task AReplyWithoutTheMarkerOrCutShortIsReportedNotTakenFromTheLastCall(string reply)
        {
            string msg = "";
            CrmConfig config = server.Config(ModelType.O2OQZJ);
            config.port = Peer(2, reply);
            ICrmHY hy = CrmObj.GetHYCrmObj(config);
            // The first query goes through the relay to the server and must give the real member.
            Assert.Equal("张三", hy.QueryHY("C1001", ref msg).name);
            Task<Result.HYInfo> second = Task.Run(() => hy.QueryHY("C1002", ref msg));
            // The second query must finish within 10 seconds; WhenAny returns the delay task
            // instead if it hangs.
            Assert.Same(second, await Task.WhenAny(second, Task.Delay(10000)));
            // null with a non-empty msg shows the bad reply is reported rather than answered with
            // the first call's data.
            Assert.Null(await second);
            Assert.NotEqual("", msg);
        }
    }
}
