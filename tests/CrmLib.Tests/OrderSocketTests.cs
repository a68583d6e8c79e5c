/*
 * Covers the order client over the socket transport: sale and return bills, coupon freeze and
 * settlement, payment prepare and confirm, stored-value card payment, pay-on-delivery, return
 * settlement and the purchase history built by CrmBusiness. Theory cases run the same steps under
 * O2OQZJ, which sends goods inside sub-bills, and B2CQZJ, which sends one flat article list, as
 * CrmServerFixture.Bill builds them. Most tests first save a bill through Save and pass its
 * server_bill_id to later calls. Each test thus owns a fresh bill, while members 1001 to 1003 and
 * their balances are shared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrmLib.Param;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// Bill, coupon freeze, checkout and card jobs over the socket transport.
    /// </summary>
    [Collection("CrmServer")]
    public class OrderSocketTests
    {
        private readonly CrmServerFixture server;

        public OrderSocketTests(CrmServerFixture server)
        {
            this.server = server;
        }

        private string Save(ModelType mode, string memberId, params object[] goods)
        {
            string msg = "";
            // Builds a sale with a fresh order id and no old bill id, and returns only the
            // server's bill id. msg is not checked here.
            return CrmObj.GetOrderCrmObj(server.Config(mode)).SaveSP(CrmServerFixture.Bill(mode, memberId, "sale", CrmServerFixture.OrderId(), "", goods), ref msg).server_bill_id;
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void SaveSPSavesASaleAndItsReturn(ModelType mode)
        {
            string msg = "", orderId = CrmServerFixture.OrderId();
            ICrmOrder order = CrmObj.GetOrderCrmObj(server.Config(mode));
            Result.SavaSPReturn sale = order.SaveSP(CrmServerFixture.Bill(mode, "1003", "sale", orderId, "", "A001", 30, "A002", 20), ref msg);
            // The return names the sale's client order id as its old bill id. The server gives
            // back the sale's server bill id as server_bill_id_old.
            Result.SavaSPReturn back = order.SaveSP(CrmServerFixture.Bill(mode, "1003", "return", CrmServerFixture.OrderId(), orderId, "A001", 30), ref msg);
            Assert.Equal("", msg);
            // Server bill ids are numeric and rise, so the return's id exceeds the sale's.
            Assert.True(int.Parse(back.server_bill_id) > int.Parse(sale.server_bill_id));
            Assert.Equal(sale.server_bill_id, back.server_bill_id_old);
            // thjf is 30, the amount of the one returned line A001, and the points go to member
            // code C1003.
            Assert.Equal("30", back.thjf);
            Assert.Equal("C1003", back.member_code_cent);
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void CouponFreezeHoldsUntilConfirmAndCancelGivesItBack(ModelType mode)
        {
            string msg = "";
            ICrmOrder order = CrmObj.GetOrderCrmObj(server.Config(mode));
            ICrmHY hy = CrmObj.GetHYCrmObj(server.Config(mode));
            // Reads the balance of voucher 11 of member C1001 afresh on each call, so it reflects
            // every freeze step.
            Func<decimal> balance = () => decimal.Parse(hy.QueryYHJ("C1001", "", ref msg).voucher_list.First(v => v.id == "11").balance);
            string billId = Save(mode, "1001", "A001", 40);
            decimal before = balance();
            // Prepare takes 5 from the coupon at once and returns the transaction id used by the
            // later confirm and cancel calls.
            string transId = order.CouponFreezePrepare(new CardList { type = "pay", server_bill_id = billId, card_list = new[] { new card { member_id = "1001", voucher_list = new[] { new voucher { id = "11", amount = "5" } } } } }, ref msg);
            Assert.Equal(before - 5, balance());
            // Each confirm call returns the state the transaction had before the step: prepare
            // here, and confirm on the following cancel.
            Assert.Equal("prepare", order.CouponFreezeConfirm(new YHQConfirm { step = "confirm", server_transaction_id = transId, total_amount = "5" }, ref msg));
            Assert.Equal("confirm", order.CouponFreezeConfirm(new YHQConfirm { step = "cancel", server_transaction_id = transId, total_amount = "5" }, ref msg));
            // Cancelling a confirmed freeze returns the 5 to the coupon.
            Assert.Equal(before, balance());
            Assert.Null(order.CouponFreezeConfirm(new YHQConfirm { step = "confirm", server_transaction_id = transId, total_amount = "5" }, ref msg));
            // After cancel, a further confirm is refused with null and a message naming the
            // transaction id and its cancel state.
            Assert.Equal("交易" + transId + "状态为cancel,不能confirm", msg);
        }

        [Fact]
        public void CouponFreezeBeyondTheBalanceIsRefused()
        {
            string msg = "";
            string billId = Save(ModelType.O2OQZJ, "1002", "A001", 40);
            // Member 1002 asks for 500 from coupon 11, more than its balance, so no transaction id
            // is given.
            string transId = CrmObj.GetOrderCrmObj(server.Config(ModelType.O2OQZJ)).CouponFreezePrepare(new CardList { type = "pay", server_bill_id = billId, card_list = new[] { new card { member_id = "1002", voucher_list = new[] { new voucher { id = "11", amount = "500" } } } } }, ref msg);
            Assert.Null(transId);
            Assert.Equal("券余额不足:现金券", msg);
        }

        [Theory]
        [InlineData(ModelType.O2OQZJ)]
        [InlineData(ModelType.B2CQZJ)]
        public void OrderPrepareSplitsThePaysAndConfirmAddsThePoints(ModelType mode)
        {
            string msg = "";
            ICrmOrder order = CrmObj.GetOrderCrmObj(server.Config(mode));
            ICrmHY hy = CrmObj.GetHYCrmObj(server.Config(mode));
            decimal before = decimal.Parse(hy.QueryJF("1003", "1", ref msg).valid_cent);
            string billId = Save(mode, "1003", "A001", 30, "A002", 20);
            // Prepare with one pay of 50 over lines of 30 and 20 spreads it by line amount and
            // reports 50 points to gain.
            Result.OrderInfo prepared = order.OrderPrepareOrConfirm(new OrderSubmitInfo { step = "prepare", server_bill_id = billId, cash_on_delivery = "N", pay_list = new[] { new pay { inx = "0", type = "01", amount = "50" } } }, ref msg);
            Result.OrderInfo confirmed = order.OrderPrepareOrConfirm(new OrderSubmitInfo { step = "confirm", server_bill_id = billId }, ref msg);
            Assert.Equal("", msg);
            Assert.Equal("50", prepared.cent_gain);
            Assert.Equal("N", prepared.bRequire_buy_jf);
            // The two modes report the split in different fields: O2OQZJ as amount with two
            // decimals, B2CQZJ as cent_sp in whole numbers.
            if (mode == ModelType.O2OQZJ)
            {
                Assert.Equal(new[] { "30.00", "20.00" }, prepared.pay_article_list.Select(i => i.amount));
            }
            else
            {
                Assert.Equal(new[] { "30", "20" }, prepared.pay_article_list.Select(i => i.cent_sp));
            }
            // Confirm adds the 50 points, and total_cent_valid matches a fresh QueryJF read.
            Assert.Equal(before + 50, decimal.Parse(confirmed.total_cent_valid));
            Assert.Equal(before + 50, decimal.Parse(hy.QueryJF("1003", "1", ref msg).valid_cent));
        }

        [Fact]
        public void GetHyXfjlInfoListListsTheConfirmedGoods()
        {
            string msg = "", serverBillId;
            // CrmBusiness is built on the same O2OQZJ config. A freshly registered member limits
            // the history to this test's goods.
            CrmBusiness business = new CrmBusiness(server.Config(ModelType.O2OQZJ));
            string orderId = CrmServerFixture.OrderId();
            Result.RegisterReturn member = CrmObj.GetHYCrmObj(server.Config(ModelType.O2OQZJ)).Register(new Register { web_user_name = "周九", mobile = CrmServerFixture.Mobile(), hyktype = "1" }, ref msg);
            // QueryYHQ uploads A001 for 12 and A003 for 8 under the client order id. It gives back
            // the server bill id, which CrmPayment then settles with one pay of 20.
            business.QueryYHQ(orderId, member.member_id, member.member_code, CrmServerFixture.Goods("A001", 12, "A003", 8), null, out serverBillId, ref msg);
            business.CrmPayment(serverBillId, new List<pay> { new pay { type = "01", amount = "20" } }, null, ref msg);
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            List<Result.HyXfjlInfo> records = CrmObj.GetHYCrmObj(server.Config(ModelType.O2OQZJ)).GetHyXfjlInfoList(member.member_id, today, today, ref msg);
            // Records come back in goods order and carry the client order id rather than the
            // server one. Sale amounts have two decimals, and the product names are the server's
            // names for A001 and A003.
            Assert.Equal(new[] { "牛奶", "苹果" }, records.Select(r => r.ProductName));
            Assert.All(records, r => Assert.Equal(orderId, r.BillId));
            Assert.Equal(new[] { "12.00", "8.00" }, records.Select(r => r.SaleAmount));
        }

        [Fact]
        public void CZKDealPaysFromTheCardAndRefusesMoreThanItHolds()
        {
            string msg = "";
            ICrmOrder order = CrmObj.GetOrderCrmObj(server.Config(ModelType.O2OQZJ));
            ICrmHY hy = CrmObj.GetHYCrmObj(server.Config(ModelType.O2OQZJ));
            decimal before = decimal.Parse(hy.ValidateCZK("1001", "C1001", "0", ref msg).balance);
            string billId = Save(ModelType.O2OQZJ, "1001", "A001", 40);
            // Pays 25 of the 40 bill from member 1001's card and returns a transaction id. The
            // balance read afterwards must be 25 lower.
            string transId = order.CZKDeal(billId, new List<CZKInfo> { new CZKInfo { member_id = "1001", amount = "25" } }, ref msg);
            Assert.False(string.IsNullOrEmpty(transId));
            Assert.Equal(before - 25, decimal.Parse(hy.ValidateCZK("1001", "C1001", "0", ref msg).balance));
            // An amount beyond the card balance returns null with a message naming card code
            // C1001.
            Assert.Null(order.CZKDeal(billId, new List<CZKInfo> { new CZKInfo { member_id = "1001", amount = "99999" } }, ref msg));
            Assert.Equal("储值卡余额不足:C1001", msg);
        }

        [Fact]
        public void OrderHDFKSplitsThePayOverTheSubBillOnce()
        {
            string msg = "";
            ICrmOrder order = CrmObj.GetOrderCrmObj(server.Config(ModelType.O2OQZJ));
            string billId = Save(ModelType.O2OQZJ, "1002", "A001", 30, "A002", 10);
            HDFKInfo hdfk = new HDFKInfo { step = "confirm", server_bill_id = billId, sub_bill_inx = "1", time_pay = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), date_account = DateTime.Now.ToString("yyyy-MM-dd"), pay_list = new[] { new pay { inx = "1", type = "02", amount = "40" } } };
            Result.HDFKReturnInfo paid = order.OrderHDFK(hdfk, ref msg);
            Assert.Equal(new[] { "1", "2" }, paid.pay_article_list.Select(i => i.article_inx));
            // The pay is split per article inx as 30.00 and 10.00, the line amounts themselves,
            // since they sum to the 40 paid.
            Assert.Equal(new[] { "30.00", "10.00" }, paid.pay_article_list.Select(i => i.amount));
            // A second payment of the same sub-bill is refused with null and a message naming the
            // sub-bill inx.
            Assert.Null(order.OrderHDFK(hdfk, ref msg));
            Assert.Equal("子单已付款:1", msg);
        }

        [Fact]
        public void ReceiveBackSPSplitsThePayOverTheReturnedGoods()
        {
            string msg = "", orderId = CrmServerFixture.OrderId();
            ICrmOrder order = CrmObj.GetOrderCrmObj(server.Config(ModelType.O2OQZJ));
            order.SaveSP(CrmServerFixture.Bill(ModelType.O2OQZJ, "1002", "sale", orderId, "", "A001", 30, "A002", 10), ref msg);
            // The return takes back both lines of the sale, and its server bill id is what
            // ReceiveBackSP settles.
            string backId = order.SaveSP(CrmServerFixture.Bill(ModelType.O2OQZJ, "1002", "return", CrmServerFixture.OrderId(), orderId, "A001", 30, "A002", 10), ref msg).server_bill_id;
            Result.item[] items = order.ReceiveBackSP(new ReceiveBackSpInfo { step = "confirm", server_bill_id = backId, pay_list = new[] { new pay { inx = "1", type = "01", amount = "20" } } }, ref msg);
            Assert.Equal("", msg);
            // A pay of 20 over returned lines of 30 and 10 is split by share: 20*30/40 gives 15.00
            // and 20*10/40 gives 5.00, each tagged with pay type 01.
            Assert.Equal(new[] { "15.00", "5.00" }, items.Select(i => i.amount));
            Assert.All(items, i => Assert.Equal("01", i.pay_type));
        }
    }
}
