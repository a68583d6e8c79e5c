/*
 * Runs the CrmBusiness order, cancel, payment and return flows in B2CWEBZQJ mode, where balances
 * are read by member code through GetVipCard, GetVipCoupon and ValidateCZK. The constructor builds
 * one CrmBusiness and one ICrmHY from the fixture config, and the helpers use the ICrmHY to read
 * points, voucher and card balances. Tests on shared member C1001 compare balances before and
 * after each call, while payment and return tests register a new member so absolute values hold.
 * Amounts in this mode come back with two decimals, and returned goods and their payment carry
 * negative amounts.
 */
using System.Collections.Generic;
using System.Linq;
using CrmLib.Param;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// The CrmBusiness flows in B2CWEBZQJ mode.
    /// </summary>
    [Collection("CrmServer")]
    public class BusinessWebTests
    {
        private readonly CrmServerFixture server;
        /// <summary>
        /// xUnit creates a new class instance for each test, so these are built again for every
        /// test.
        /// </summary>
        private readonly CrmBusiness business;
        private readonly ICrmHY hy;

        public BusinessWebTests(CrmServerFixture server)
        {
            this.server = server;
            business = new CrmBusiness(server.Config(ModelType.B2CWEBZQJ));
            hy = CrmObj.GetHYCrmObj(server.Config(ModelType.B2CWEBZQJ));
        }

        private double Cent(string code)
        {
            string msg = "";
            // condType 2 selects by the given member code; ValidCent comes back as a double.
            return hy.GetVipCard(new VipCardInfo { condType = 2, condValue = code }, ref msg).ValidCent;
        }

        private double Coupon(string code, int couponType)
        {
            string msg = "";
            // A member without a voucher of that type counts as 0, which the return test relies on
            // after its voucher is taken back.
            Result.Coupon coupon = hy.GetVipCoupon(new VipCoupon { condType = 2, condValue = code }, ref msg).coupons.FirstOrDefault(c => c.CouponType == couponType);
            return coupon == null ? 0 : coupon.Balance;
        }

        private decimal Card(string code)
        {
            string msg = "";
            // The code goes in the second argument, with the first left empty.
            return decimal.Parse(hy.ValidateCZK("", code, "", "0", ref msg).balance);
        }

        private Result.RegisterReturn NewMember()
        {
            string rMsg = "";
            // 0 points and a null voucher list register a member with no gifts.
            return business.Register(new Register { web_user_name = "褚四", mobile = CrmServerFixture.Mobile(), hyktype = "1", idcard_Type = "1" }, 0, null, ref rMsg);
        }

        private Result.OrderInfo Order(ref string rMsg)
        {
            List<DzQFkfs> coupons = new List<DzQFkfs> { new DzQFkfs { fkfsId = "05", yhqId = "11", fkje = 10 } };
            List<CzkFkfs> cards = new List<CzkFkfs> { new CzkFkfs { fkfsId = "03", member_id = "5001", fkje = 20 } };
            // Goods of 150 and 100 give the 250 asserted as ret_totalspje, and 10 from voucher 11
            // plus 20 from card 5001 give the 30 in ret_totalje.
            return business.CrmOrder("1001", "C1001", CrmServerFixture.OrderId(), true, CrmServerFixture.Goods("A001", 150, "A002", 100), null, coupons, null, cards, "", null, "01", ref rMsg);
        }

        [Fact]
        public void CrmOrderPaysWithCouponCardAndSpendDiscountAndPrepares()
        {
            string rMsg = "";
            double coupon = Coupon("C1001", 11);
            decimal card = Card("C1001");
            Result.OrderInfo order = Order(ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal("250", order.ret_totalspje);
            Assert.Equal("30", order.ret_totalje);
            Assert.Equal("250.00", order.cent_gain);
            // The card's own transaction id is returned, which CrmCancelOrder needs to give the
            // card payment back.
            Assert.False(string.IsNullOrEmpty(order.ret_crm_server_transaction_id_czk));
            // The 10 voucher payment is split over the lines as 6.00 and 4.00, matching the shares
            // of 150 and 100 in 250.
            Assert.Equal(new[] { "6.00", "4.00" }, order.pay_article_list.Select(i => i.amount));
            Assert.All(order.pay_article_list, i => Assert.Equal("05", i.pay_type));
            Assert.Equal(coupon - 10, Coupon("C1001", 11));
            Assert.Equal(card - 20, Card("C1001"));
        }

        [Fact]
        public void CrmCancelOrderGivesBackTheCouponsAndTheCardPayment()
        {
            string rMsg = "";
            double coupon = Coupon("C1001", 11);
            decimal card = Card("C1001");
            Result.OrderInfo order = Order(ref rMsg);
            // Each amount is paired with its transaction id: 10 with the voucher transaction, 20
            // with the card transaction.
            business.CrmCancelOrder(10, order.ret_server_transaction_id, 20, order.ret_crm_server_transaction_id_czk, null, order.ret_server_bill_id, ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal(coupon, Coupon("C1001", 11));
            Assert.Equal(card, Card("C1001"));
        }

        [Fact]
        public void CrmPaymentConfirmsTheBillAndAddsPoints()
        {
            string rMsg = "", serverBillId;
            Result.RegisterReturn member = NewMember();
            Result.YHQInfo coupons = business.QueryYHQ(CrmServerFixture.OrderId(), member.member_id, member.member_code, CrmServerFixture.Goods("A001", 60, "A002", 40), null, out serverBillId, ref rMsg);
            // A new member has no vouchers; the list may be null, so an empty array stands in for
            // the check.
            Assert.Empty(coupons.voucher_list ?? new Result.voucher[0]);
            Result.OrderInfo prepared = business.CrmPayment(serverBillId, new List<pay> { new pay { type = "01", amount = "100" } }, null, ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal("100.00", prepared.cent_gain);
            Assert.Equal(100, Cent(member.member_code));
            Assert.Equal(10, Coupon(member.member_code, 12));
        }

        [Fact]
        public void CrmOrderTuiHuoReturnsGoodsAndTakesBackPointsAndVouchers()
        {
            string rMsg = "", serverBillId, orderId = CrmServerFixture.OrderId();
            Result.RegisterReturn member = NewMember();
            business.QueryYHQ(orderId, member.member_id, member.member_code, CrmServerFixture.Goods("A001", 60, "A002", 40), null, out serverBillId, ref rMsg);
            business.CrmPayment(serverBillId, new List<pay> { new pay { type = "01", amount = "100" } }, null, ref rMsg);
            decimal voucherDeduct;
            // A return in this mode carries a negative amount, and the payment below is -60 as
            // well.
            business.CrmOrderTuiHuo(member.member_id, member.member_code, CrmServerFixture.OrderId(), orderId, CrmServerFixture.Goods("A001", -60), out serverBillId, out voucherDeduct, ref rMsg);
            Assert.Equal(10, voucherDeduct);
            Result.OrderInfo prepare;
            Result.OrderInfo confirmed = business.CrmOrderTuiHuoPayment(serverBillId, null, new List<pay> { new pay { type = "01", amount = "-60" } }, null, out prepare, ref rMsg);
            Assert.Equal("", rMsg);
            Assert.Equal("-60.00", prepare.cent_gain);
            Assert.Equal("40.00", confirmed.total_cent_valid);
            Assert.Equal(40, Cent(member.member_code));
            // Taking back voucher 12 leaves no voucher of that type, so the helper reads 0.
            Assert.Equal(0, Coupon(member.member_code, 12));
        }

        [Fact]
        public void CrmOrderTuiHuoPaymentWhoseConfirmFailsChargesNoCard()
        {
            string rMsg = "", serverBillId;
            decimal card = Card("C1001");
            // The bill is uploaded without CrmPayment, so it has no payment prepare for the return
            // payment to confirm.
            business.QueryYHQ(CrmServerFixture.OrderId(), "1001", "C1001", CrmServerFixture.Goods("A001", 60), null, out serverBillId, ref rMsg);
            Result.OrderInfo prepare;
            List<CzkFkfs> cards = new List<CzkFkfs> { new CzkFkfs { fkfsId = "03", member_id = "5001", fkje = 20 } };
            Assert.Null(business.CrmOrderTuiHuoPayment(serverBillId, cards, null, null, out prepare, ref rMsg));
            Assert.StartsWith("单据未做付款准备:" + serverBillId, rMsg);
            // The card balance is unchanged, so the card payment passed in was not charged when
            // the confirm failed.
            Assert.Equal(card, Card("C1001"));
        }

        [Fact]
        public void QueryYHQGivesTheCouponsPayableForTheUploadedBill()
        {
            string rMsg = "", serverBillId;
            Result.YHQInfo coupons = business.QueryYHQ(CrmServerFixture.OrderId(), "1002", "C1002", CrmServerFixture.Goods("A001", 15), null, out serverBillId, ref rMsg);
            Assert.Equal("", rMsg);
            // The result names the member by code.
            Assert.Equal("C1002", coupons.member_code);
            Assert.Equal("15.00", coupons.voucher_list[0].payable);
        }
    }
}
