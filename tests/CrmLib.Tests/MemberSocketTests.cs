/*
 * Runs member jobs of the ICrmHY client over the socket transport, using the O2OQZJ config of the
 * shared server. Each job is checked by reading the value back through another call of the same
 * client. This covers lookups, discounts, points, stored-value cards, registration, profile
 * changes, coupons and card transfers. Members created here get unique mobiles from
 * CrmServerFixture.Mobile(). Members 1001 to 1003 are shared with other classes, so their balances
 * are compared against a value read at the start of the test.
 */
using System.Collections.Generic;
using CrmLib.Param;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// Member jobs over the socket transport, against the stand-in's state.
    /// </summary>
    [Collection("CrmServer")]
    public class MemberSocketTests
    {
        private readonly CrmServerFixture server;
        private readonly ICrmHY hy;

        public MemberSocketTests(CrmServerFixture server)
        {
            this.server = server;
            hy = CrmObj.GetHYCrmObj(server.Config(ModelType.O2OQZJ));
        }

        [Fact]
        public void QueryHYReturnsTheMember()
        {
            string msg = "";
            // Looks the member up by mobile. Success leaves msg empty, which the next assert
            // checks.
            Result.HYInfo member = hy.QueryHY("13800000003", ref msg);
            Assert.Equal("", msg);
            Assert.Equal("1003", member.memberid);
            Assert.Equal("王五", member.name);
            Assert.Equal("普通卡", member.type_name);
        }

        [Fact]
        public void QueryHYOfAnUnknownCardCarriesTheRefusal()
        {
            string msg = "";
            Result.HYInfo member = hy.QueryHY("NOBODY", ref msg);
            // An unknown code still returns an HYInfo object, with memberid null. The refusal text
            // in msg includes the code that was asked for.
            Assert.Null(member.memberid);
            Assert.Equal("会员不存在:NOBODY", msg);
        }

        [Fact]
        public void MemberDiscountRatesByMemberType()
        {
            string msg = "";
            // For member 1002 with member type 2, every line gets rate 0.9000 and discount bill
            // 102. The lines come back in the order sent, matched by inx.
            Result.MemberDiscount discount = hy.MemberDiscount(1002, 2, new[] { new sp { inx = "1", spcode = "A001", bmdm = "D1" }, new sp { inx = "2", spcode = "A002", bmdm = "D1" } }, ref msg);
            Assert.Equal("2", discount.member_type);
            Assert.Equal(new[] { "1", "2" }, System.Array.ConvertAll(discount.article, a => a.inx));
            Assert.All(discount.article, a => Assert.Equal("0.9000", a.rate_discount));
            Assert.All(discount.article, a => Assert.Equal("102", a.discount_bill_id));
        }

        [Fact]
        public void GiftCentAddsToThePointsQueryJFShows()
        {
            string msg = "";
            decimal before = decimal.Parse(hy.QueryJF("1003", "1", ref msg).valid_cent);
            // GiftCent takes the points as a string and returns the new bill id. QueryJF is read
            // before and after, so the check is a difference of 50 whatever the starting total.
            string billId = hy.GiftCent("1003", "S01", "50", "生日赠送", ref msg);
            Result.JFInfo after = hy.QueryJF("1003", "1", ref msg);
            Assert.Equal("", msg);
            Assert.False(string.IsNullOrEmpty(billId));
            Assert.Equal(before + 50, decimal.Parse(after.valid_cent));
        }

        [Fact]
        public void QueryCZKChecksTheActiveCode()
        {
            string msg = "";
            // Card C1002 with active code 6666 yields the same balance ValidateCZK reports. With
            // 1111 the result is null and msg carries the code error.
            Result.CZKInfo card = hy.QueryCZK("C1002", "6666", ref msg);
            Assert.Equal("1002", card.member_id);
            Assert.Equal(hy.ValidateCZK("1002", "C1002", "0", ref msg).balance, card.balance);
            Assert.Null(hy.QueryCZK("C1002", "1111", ref msg));
            Assert.Equal("验证码错误", msg);
        }

        [Fact]
        public void ValidateCZKGivesTheStoredValueCard()
        {
            string msg = "";
            // The arguments are member id, card code and "0". Member 1001 comes back with card
            // type 1.
            Result.CZKInfo card = hy.ValidateCZK("1001", "C1001", "0", ref msg);
            Assert.Equal("C1001", card.member_code);
            Assert.Equal("张三", card.member_name);
            Assert.Equal("1", card.hyktype);
        }

        [Fact]
        public void RegisterGivesANewMemberAndFlagsAKnownMobile()
        {
            string msg = "";
            string mobile = CrmServerFixture.Mobile();
            Register register = new Register { web_user_name = "赵六", mobile = mobile, hyktype = "2", sex_type = "1", e_mail = "zl@example.com", member_password = "pw" };
            Result.RegisterReturn added = hy.Register(register, ref msg);
            // The first registration of a fresh mobile reports N for mobile_exist. The member code
            // is C followed by the new member id.
            Assert.Equal("N", added.mobile_exist);
            Assert.Equal("C" + added.member_id, added.member_code);
            Assert.Equal("赵六", hy.QueryHY(mobile, ref msg).name);
            // Registering the same mobile again returns Y and the existing member id rather than a
            // second member.
            Result.RegisterReturn again = hy.Register(register, ref msg);
            Assert.Equal("Y", again.mobile_exist);
            Assert.Equal(added.member_id, again.member_id);
        }

        [Fact]
        public void ChangeHYXXChangesTheMobile()
        {
            string msg = "";
            Result.RegisterReturn added = hy.Register(new Register { web_user_name = "钱七", mobile = CrmServerFixture.Mobile(), hyktype = "1" }, ref msg);
            string mobile = CrmServerFixture.Mobile();
            // The member registered under one fresh mobile is moved to another and then found by
            // the new mobile through QueryHY.
            Assert.True(hy.ChangeHYXX(new HyModifyInfo { vip_id = added.member_id, mobile = mobile, e_mail = "qq@example.com" }, ref msg));
            Assert.Equal(added.member_id, hy.QueryHY(mobile, ref msg).memberid);
        }

        [Fact]
        public void GiftCouponAddsToTheCouponsQueryYHJShows()
        {
            string msg = "";
            Result.RegisterReturn added = hy.Register(new Register { web_user_name = "孙八", mobile = CrmServerFixture.Mobile(), hyktype = "1" }, ref msg);
            // The coupon amount goes in as 1250 and comes back as balance 12.50, a factor of 100
            // shown with two decimals. The coupon name for id 11 comes from the server.
            hy.GiftCoupon(added.member_id, "S01", new List<YHQInfoAttr> { new YHQInfoAttr { id = "11", date_valid = "2026-12-31", amount = "1250" } }, ref msg);
            // Queries by member code with an empty second argument. Because the member is fresh,
            // voucher_list[0] is the gifted coupon.
            Result.YHQInfo coupons = hy.QueryYHJ(added.member_code, "", ref msg);
            Assert.Equal("", msg);
            Assert.Equal("11", coupons.voucher_list[0].id);
            Assert.Equal("现金券", coupons.voucher_list[0].name);
            Assert.Equal("12.50", coupons.voucher_list[0].balance);
        }

        [Fact]
        public void UseCouponCountsDownItsUses()
        {
            string msg = "";
            Result.UseCoupon first = hy.UseCoupon("Q0001", "1234", ref msg);
            Result.UseCoupon second = hy.UseCoupon("Q0001", "1234", ref msg);
            Assert.Equal("1001", first.member_id);
            Assert.Equal("21", first.yhqid);
            // Remaining uses are read as ye. Two calls with password 1234 must lower it by exactly
            // one, and a wrong password gives null.
            Assert.Equal(int.Parse(first.ye) - 1, int.Parse(second.ye));
            Assert.Null(hy.UseCoupon("Q0001", "0000", ref msg));
            Assert.Equal("券密码错误", msg);
        }

        [Fact]
        public void HYCardTransferMovesTheAmountGivenInFen()
        {
            string msg = "";
            decimal from = decimal.Parse(hy.ValidateCZK("1003", "C1003", "0", ref msg).balance);
            decimal to = decimal.Parse(hy.ValidateCZK("1001", "C1001", "0", ref msg).balance);
            // An amount of -3000 fen moves 30 from card 1003 to card 1001. The returned string is
            // the receiving card's new balance, so a starting balance of 100 gives 130 while the
            // other card drops by 30.
            string balance = hy.HYCardTransfer("1003", "1001", "-3000", "S01", ref msg);
            Assert.Equal(to + 30, decimal.Parse(balance));
            Assert.Equal(from - 30, decimal.Parse(hy.ValidateCZK("1003", "C1003", "0", ref msg).balance));
        }
    }
}
