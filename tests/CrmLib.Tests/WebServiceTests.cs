/*
 * Exercises the member (ICrmHY), order (ICrmOrder) and cash card (ICrmCashCard) interfaces built
 * from the ModelType.B2CWEBZQJ configuration against the shared "CrmServer" fixture. The helpers
 * save a sale bill and return its server id, or read a stored-value card balance or a coupon
 * balance, so a test can compare amounts before and after an operation. Several tests follow a
 * prepare, confirm or cancel, then repeat pattern: the balance moves, returns on cancel, and the
 * repeated step is refused with a message. Results are checked mostly as the formatted strings the
 * service returns, such as two-decimal amounts.
 */
using System.Collections.Generic;
using System.Linq;
using CrmLib.Param;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// Member, order and cash card jobs in B2CWEBZQJ mode, through the typed PosWebService proxy.
    /// </summary>
    [Collection("CrmServer")]
    public class WebServiceTests
    {
        /// <summary>
        /// The fixture is kept so tests can build a cash card object from the same configuration
        /// when they need one.
        /// </summary>
        private readonly CrmServerFixture server;
        private readonly ICrmHY hy;
        private readonly ICrmOrder order;

        public WebServiceTests(CrmServerFixture server)
        {
            this.server = server;
            hy = CrmObj.GetHYCrmObj(server.Config(ModelType.B2CWEBZQJ));
            order = CrmObj.GetOrderCrmObj(server.Config(ModelType.B2CWEBZQJ));
        }

        /// <summary>
        /// Saves a "sale" bill for the member with a fixture order id and no source order. goods
        /// are passed on to CrmServerFixture.Bill; callers give them as code and amount pairs, e.g.
        /// "A001", 150, "A002", 100. Returns the server_bill_id string that other calls take.
        /// </summary>
        private string Save(string memberId, params object[] goods)
        {
            string msg = "";
            return order.SaveSP(CrmServerFixture.Bill(ModelType.B2CWEBZQJ, memberId, "sale", CrmServerFixture.OrderId(), "", goods), ref msg).server_bill_id;
        }

        /// <summary>
        /// Reads a stored-value card balance by card code. Only C1002 is queried with password
        /// "246810"; other codes use an empty password. If ValidateCZK returns null, reading
        /// balance throws.
        /// </summary>
        private decimal Card(string code)
        {
            string msg = "";
            return decimal.Parse(hy.ValidateCZK("", code, code == "C1002" ? "246810" : "", "0", ref msg).balance);
        }

        /// <summary>
        /// Looks up coupons by card code (condType 2) and returns the Balance of the first coupon
        /// of the given type; First throws if there is none.
        /// </summary>
        private double Coupon(string code, int couponType)
        {
            string msg = "";
            return hy.GetVipCoupon(new VipCoupon { condType = 2, condValue = code }, ref msg).coupons.First(c => c.CouponType == couponType).Balance;
        }

        [Fact]
        public void MemberDiscountRatesEachArticle()
        {
            string msg = "";
            // Articles come back in the order sent (inx 7 then 8), each rated "0.9000" under
            // discount bill "102".
            Result.MemberDiscount discount = hy.MemberDiscount(1002, 2, new[] { new sp { inx = "7", spcode = "A001", bmdm = "D1", crmmdcode = "S01" }, new sp { inx = "8", spcode = "A002", bmdm = "D1", crmmdcode = "S01" } }, ref msg);
            Assert.Equal(new[] { "7", "8" }, discount.article.Select(a => a.inx));
            Assert.All(discount.article, a => Assert.Equal("0.9000", a.rate_discount));
            Assert.All(discount.article, a => Assert.Equal("102", a.discount_bill_id));
        }

        [Fact]
        public void QueryMemberDecMoneySplitsTheSpendDiscount()
        {
            string msg = "", total = "";
            // The bill totals 150 + 100 = 250, paid as one type "01" payment of 250. The 20.00
            // spend discount is split by line amount: 20 × 150 / 250 = 12.00 and 20 × 100 / 250 =
            // 8.00, with indexes 1 and 2 following the goods order.
            string billId = Save("1003", "A001", 150, "A002", 100);
            List<Result.ProductDecMoney> split = hy.QueryMemberDecMoney(billId, new List<pay> { new pay { type = "01", amount = "250" } }, ref total, ref msg);
            Assert.Equal("20.00", total);
            Assert.Equal(new[] { "12.00", "8.00" }, split.Select(p => p.productDecMoney));
            Assert.Equal(new[] { "1", "2" }, split.Select(p => p.productInx));
        }

        [Fact]
        public void QueryYHJLimitsThePayableToTheBill()
        {
            string msg = "";
            // A 20.00 voucher against a 15 bill keeps balance 20.00, but its payable is capped at
            // 15.00 in both lists.
            Result.YHQInfo coupons = hy.QueryYHJ("C1002", Save("1002", "A001", 15), ref msg);
            Assert.Equal("1002", coupons.member_id);
            Assert.Equal("20.00", coupons.voucher_list[0].balance);
            Assert.Equal("15.00", coupons.voucher_list[0].payable);
            Assert.Equal("15.00", coupons.payable_voucher_list[0].payable);
        }

        [Fact]
        public void ValidateCZKChecksTheCardPassword()
        {
            string msg = "";
            // The right password gives member 5002, card type 2; a wrong password gives null and
            // the password error message.
            Result.CZKInfo card = hy.ValidateCZK("", "C1002", "246810", "0", ref msg);
            Assert.Equal("5002", card.member_id);
            Assert.Equal("2", card.hyktype);
            Assert.Null(hy.ValidateCZK("", "C1002", "000000", "0", ref msg));
            Assert.Equal("卡密码错误", msg);
        }

        [Fact]
        public void GetVipCardGivesTheMemberCard()
        {
            string msg = "";
            // condType 2 looks the member up by card code; C1002 maps to CardID 1002.
            Result.VipCardInfoResult card = hy.GetVipCard(new VipCardInfo { condType = 2, condValue = "C1002" }, ref msg);
            Assert.Equal(1002, card.CardID);
            Assert.Equal("李四", card.VipName);
            Assert.Equal("金卡", card.CardTypeName);
            Assert.True(card.CanDisc);
        }

        [Fact]
        public void RegisterGivesANewMemberAndRefusesAKnownMobile()
        {
            string msg = "";
            Register register = new Register { web_user_name = "冯二", mobile = CrmServerFixture.Mobile(), hyktype = "2", sex_type = "2", idcard_Type = "1", idcard_code = "X1" };
            hy.Register(new Register { web_user_name = "冯一", mobile = CrmServerFixture.Mobile(), hyktype = "1" }, ref msg);
            Result.RegisterReturn added = hy.Register(register, ref msg);
            // The new member's code is "C" followed by its member id.
            Assert.Equal("C" + added.member_id, added.member_code);
            Assert.Equal("冯二", hy.GetVipCard(new VipCardInfo { condType = 2, condValue = added.member_code }, ref msg).VipName);
            // The member_id from ValidateCZK is used as the cash card id for the payment below.
            string cardId = hy.ValidateCZK("", added.member_code, "", "0", ref msg).member_id;
            int transId;
            // Paying 1 from the new member's card is refused with the insufficient-balance message
            // naming the member code.
            Assert.False(CrmObj.GetCashCardCrmObj(server.Config(ModelType.B2CWEBZQJ)).CrmCashCardPay(int.Parse(Save(added.member_id, "A001", 10)), new List<CrmCashCardInfo> { new CrmCashCardInfo { cardId = cardId, amount = "1" } }, out transId, out msg));
            Assert.Equal("储值卡余额不足:" + added.member_code, msg);
            // Registering the same mobile again gives a result with null member_id and the
            // already-registered message.
            Result.RegisterReturn again = hy.Register(register, ref msg);
            Assert.Null(again.member_id);
            Assert.Equal("手机号已注册:" + register.mobile, msg);
        }

        [Fact]
        public void ChangeHYXXChangesTheName()
        {
            string msg = "";
            Result.RegisterReturn added = hy.Register(new Register { web_user_name = "陈三", mobile = CrmServerFixture.Mobile(), hyktype = "1", idcard_Type = "1" }, ref msg);
            // msg is passed as the assertion message, so a refusal shows the server text; the new
            // name is then read back through GetVipCard.
            Assert.True(hy.ChangeHYXX(new HyModifyInfo { vip_id = added.member_id, web_user_name = "陈叁", mobile = CrmServerFixture.Mobile() }, ref msg), msg);
            Assert.Equal("陈叁", hy.GetVipCard(new VipCardInfo { condType = 2, condValue = added.member_code }, ref msg).VipName);
        }

        [Fact]
        public void GetVipCouponListsTheMembersCoupons()
        {
            string msg = "";
            // With requireValidDate set, C1002 has exactly one coupon, of balance 20.
            Result.VipCouponResult result = hy.GetVipCoupon(new VipCoupon { condType = 2, condValue = "C1002", requireValidDate = true }, ref msg);
            Assert.Equal(1002, result.vipId);
            Assert.Equal("C1002", result.vipCode);
            Result.Coupon coupon = Assert.Single(result.coupons);
            Assert.Equal("现金券", coupon.CouponTypeName);
            Assert.Equal(20, coupon.Balance);
        }

        [Fact]
        public void UpdateVipCentReportsSuccessAndRefusal()
        {
            string msg = "";
            VipCardInfo card = new VipCardInfo { condType = 2, condValue = "C1003" };
            double before = hy.GetVipCard(card, ref msg).ValidCent;
            // Adding 15 points raises ValidCent by exactly 15.
            Result.UpdateVipCentResult added = hy.UpdateVipCent(new UpdateVipCent { vipId = 1003, updateCent = 15, updateType = 1, storeCode = "S01", posid = "P01", billId = 1 }, ref msg);
            Assert.True(added.SuccFlag, added.msg);
            Assert.Equal(before + 15, hy.GetVipCard(card, ref msg).ValidCent);
            // A deduction larger than the points held is refused; the reason is in the result's
            // msg field, not in the ref msg.
            Result.UpdateVipCentResult refused = hy.UpdateVipCent(new UpdateVipCent { vipId = 1003, updateCent = -100000, updateType = 1 }, ref msg);
            Assert.False(refused.SuccFlag);
            Assert.StartsWith("积分不足:", refused.msg);
        }

        [Fact]
        public void SaveSPSavesASaleWithItsSpendDiscountAndItsReturn()
        {
            string msg = "", orderId = CrmServerFixture.OrderId();
            // The sale returns the same 12.00 / 8.00 split as QueryMemberDecMoney does for 150 and
            // 100.
            Result.SavaSPReturn sale = order.SaveSP(CrmServerFixture.Bill(ModelType.B2CWEBZQJ, "1003", "sale", orderId, "", "A001", 150, "A002", 100), ref msg);
            Assert.Equal(new[] { "12.00", "8.00" }, sale.productDecMoneyList.Select(p => p.productDecMoney));
            // The return bill has its own order id, names the sale's order id as its source, and
            // carries -150. The save must leave msg empty, and the new bill's server id must be
            // numerically larger than the sale's.
            Result.SavaSPReturn back = order.SaveSP(CrmServerFixture.Bill(ModelType.B2CWEBZQJ, "1003", "return", CrmServerFixture.OrderId(), orderId, "A001", -150), ref msg);
            Assert.Equal("", msg);
            Assert.True(int.Parse(back.server_bill_id) > int.Parse(sale.server_bill_id));
        }

        [Fact]
        public void CouponFreezeConfirmAndCancelMoveTheBalance()
        {
            string msg = "";
            double before = Coupon("C1001", 11);
            string billId = Save("1001", "A001", 40);
            // Freezing 5 from voucher 11 of member 1001 lowers the coupon balance by 5 at once.
            string transId = order.CouponFreezePrepare(new CardList { server_bill_id = billId, card_list = new[] { new card { member_id = "1001", voucher_list = new[] { new voucher { id = "11", amount = "5" } } } } }, ref msg);
            Assert.Equal(before - 5, Coupon("C1001", 11));
            // Confirm and cancel answer with the strings "True" or "False". A cancel after confirm
            // still succeeds and gives the 5 back; a second cancel returns "False" with a status
            // message naming the transaction.
            Assert.Equal("True", order.CouponFreezeConfirm(new YHQConfirm { step = "confirm", server_transaction_id = transId, server_bill_id = billId, total_amount = "5" }, ref msg));
            Assert.Equal("True", order.CouponFreezeConfirm(new YHQConfirm { step = "cancel", server_transaction_id = transId, server_bill_id = billId, total_amount = "5" }, ref msg));
            Assert.Equal(before, Coupon("C1001", 11));
            Assert.Equal("False", order.CouponFreezeConfirm(new YHQConfirm { step = "cancel", server_transaction_id = transId, server_bill_id = billId, total_amount = "5" }, ref msg));
            Assert.Equal("交易" + transId + "状态为cancel,不能cancel", msg);
        }

        [Fact]
        public void OrderPrepareAndConfirmAddThePoints()
        {
            string msg = "";
            VipCardInfo card = new VipCardInfo { condType = 2, condValue = "C1003" };
            double before = hy.GetVipCard(card, ref msg).ValidCent;
            string billId = Save("1003", "A001", 30, "A002", 20);
            Result.OrderInfo prepared = order.OrderPrepareOrConfirm(new OrderSubmitInfo { step = "prepare", server_bill_id = billId, pay_list = new[] { new pay { type = "01", amount = "50" } } }, ref msg);
            // Paying 50 here gains "50.00" points, and bRequire_buy_jf is "N".
            Assert.Equal("50.00", prepared.cent_gain);
            Assert.Equal("N", prepared.bRequire_buy_jf);
            // Confirm is sent without a pay list; afterwards total_cent_valid is the old points
            // plus 50, in F2 format.
            Result.OrderInfo confirmed = order.OrderPrepareOrConfirm(new OrderSubmitInfo { step = "confirm", server_bill_id = billId }, ref msg);
            Assert.Equal("", msg);
            Assert.Equal((before + 50).ToString("F2"), confirmed.total_cent_valid);
            // Confirming a fresh bill that had no prepare step returns null, and the message
            // starts with the not-prepared text.
            Assert.Null(order.OrderPrepareOrConfirm(new OrderSubmitInfo { step = "confirm", server_bill_id = Save("1003", "A001", 30) }, ref msg));
            Assert.StartsWith("单据未做付款准备", msg);
        }

        [Fact]
        public void CZKDealPaysWithTheCardsGiven()
        {
            string msg = "";
            decimal before = Card("C1003");
            // Card member_id 5003 is the card read through code C1003, so its balance must fall by
            // exactly 15; the returned transaction id must be a positive integer string.
            string transId = order.CZKDeal(Save("1003", "A001", 40), new List<CZKInfo> { new CZKInfo { member_id = "5003", amount = "15" } }, ref msg);
            Assert.True(int.Parse(transId) > 0, msg);
            Assert.Equal(before - 15, Card("C1003"));
            // An amount over the balance makes CZKDeal return null with the insufficient-balance
            // message.
            Assert.Null(order.CZKDeal(Save("1003", "A001", 40), new List<CZKInfo> { new CZKInfo { member_id = "5003", amount = "100000" } }, ref msg));
            Assert.StartsWith("储值卡余额不足", msg);
        }

        [Fact]
        public void CrmCashCardPaysAndCancelsOnce()
        {
            string msg;
            int transId;
            ICrmCashCard cash = CrmObj.GetCashCardCrmObj(server.Config(ModelType.B2CWEBZQJ));
            decimal before = Card("C1001");
            // Card 5001 is the card read through code C1001; the bill id string is parsed to int
            // for this interface.
            Assert.True(cash.CrmCashCardPay(int.Parse(Save("1001", "A001", 40)), new List<CrmCashCardInfo> { new CrmCashCardInfo { cardId = "5001", amount = "12" } }, out transId, out msg), msg);
            Assert.Equal(before - 12, Card("C1001"));
            Assert.True(cash.CancelCrmCashCardPayment(transId, 12, out msg), msg);
            Assert.Equal(before, Card("C1001"));
            // Cancelling the same transaction a second time is refused with a message naming the
            // transaction id.
            Assert.False(cash.CancelCrmCashCardPayment(transId, 12, out msg));
            Assert.Equal("交易已撤销:" + transId, msg);
        }
    }
}
