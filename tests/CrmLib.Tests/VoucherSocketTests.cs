/*
 * Checks voucher stock, coded and discount voucher grants, member binding and lottery voiding
 * through the socket-mode card object built from the ModelType.O2OQZJ configuration. Each test
 * talks to the shared "CrmServer" collection fixture, so most assertions compare a stock value
 * read before the action with the value read after it, instead of fixed numbers. Grant, prepare
 * and cancel calls change stock on the server, and each test reads it back through the matching
 * query list: QueryAvailidYHJ for cash vouchers and QueryAvailidZKJ for discount vouchers.
 * Failures are checked through the ref msg text the call leaves behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrmLib.Param;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// Voucher stock, coded vouchers, discount vouchers and lotteries over the socket transport.
    /// </summary>
    [Collection("CrmServer")]
    public class VoucherSocketTests
    {
        /// <summary>
        /// xUnit builds a new class instance for each test, so every test gets its own card object
        /// from the same fixture configuration.
        /// </summary>
        private readonly IDisCard discard;
        /// <summary>
        /// Validity window passed to every GrantVoucher call; the Prepare calls pass the same days
        /// as "yyyy-MM-dd" strings.
        /// </summary>
        private static readonly DateTime Begin = new DateTime(2026, 1, 1), End = new DateTime(2026, 12, 31);

        public VoucherSocketTests(CrmServerFixture server)
        {
            discard = CrmObj.GetCardCrmObj(server.Config(ModelType.O2OQZJ));
        }

        /// <summary>
        /// Takes the first entry whose id matches and parses its stock_num; First throws if the id
        /// is missing and int.Parse throws if the stock is not an integer string.
        /// </summary>
        private int Stock(List<Result.voucher> vouchers, string id)
        {
            return int.Parse(vouchers.First(v => v.id == id).stock_num);
        }

        [Fact]
        public void GrantVoucherIssuesCodesFromStockAndBindsThem()
        {
            string msg = "";
            // Stock is read first so the check below is relative: with 50 before, granting 2 codes
            // must leave 48.
            int before = Stock(discard.QueryAvailidYHJ(ref msg), "21");
            List<string> codes;
            // Passing msg as the assertion message makes a refusal show the server's text.
            Assert.True(discard.GrantVoucher("21", "1003", Begin, End, 20m, 2, VoucherType.YouHui, out codes, ref msg), msg);
            Assert.Equal(2, codes.Count);
            Assert.Equal(before - 2, Stock(discard.QueryAvailidYHJ(ref msg), "21"));
            // The single-code query shows the binding to member "1003" and the face value as a
            // two-decimal string.
            Result.YHQInfo2 found = discard.QueryAvailidYHJ(codes[0], ref msg);
            Assert.Equal("1003", found.voucher.vip_id);
            Assert.Equal("20.00", found.voucher.value_m);
        }

        [Fact]
        public void GrantVoucherRefusesMoreThanTheStock()
        {
            string msg = "";
            List<string> codes;
            // 100000 is above the stock, so the grant fails, the message starts with the quantity
            // prefix, and codes comes back empty rather than null.
            Assert.False(discard.GrantVoucher("21", "", Begin, End, 20m, 100000, VoucherType.YouHui, out codes, ref msg));
            Assert.StartsWith("可发放数量(", msg);
            Assert.Empty(codes);
        }

        [Fact]
        public void GrantAvailidYHJCancelPutsTheStockBack()
        {
            string msg = "";
            int before = Stock(discard.QueryAvailidYHJ(ref msg), "21");
            // Prepare takes the stock at once: it drops by send_num (3) before any confirm.
            string sendBillId = discard.GrantAvailidYHJ_Prepare(new voucher { id = "21", begin_date = "2026-01-01", end_date = "2026-12-31", value_m = "20.00", send_num = "3" }, ref msg);
            Assert.Equal(before - 3, Stock(discard.QueryAvailidYHJ(ref msg), "21"));
            Assert.True(discard.GrantAvailidYHJ_Cancel(sendBillId, ref msg));
            Assert.Equal(before, Stock(discard.QueryAvailidYHJ(ref msg), "21"));
            // A second cancel of the same bill is refused, and the message reports the bill's
            // cancel status.
            Assert.False(discard.GrantAvailidYHJ_Cancel(sendBillId, ref msg));
            Assert.Equal("发放单" + sendBillId + "状态为cancel", msg);
        }

        [Fact]
        public void QueryAvailidYHJLimitsThePayableToTheBill()
        {
            string msg = "";
            List<string> codes;
            discard.GrantVoucher("21", "", Begin, End, 20m, 1, VoucherType.YouHui, out codes, ref msg);
            // The payable is "20.00", equal to the voucher's face value.
            Assert.Equal("20.00", discard.QueryAvailidYHJ(codes[0], ref msg).payable_voucher_list[0].payable);
            // An unknown code gives null and sets msg to the not-found message naming the code.
            Assert.Null(discard.QueryAvailidYHJ("NOCODE", ref msg));
            Assert.Equal("券不存在:NOCODE", msg);
        }

        [Fact]
        public void BindAndUnBindVoucherMoveTheCodeBetweenMembers()
        {
            string msg = "";
            List<string> codes;
            discard.GrantVoucher("21", "", Begin, End, 20m, 1, VoucherType.YouHui, out codes, ref msg);
            Assert.True(discard.BindVoucherToHY("1002", codes.ToArray(), ref msg));
            Assert.Equal("1002", discard.QueryAvailidYHJ(codes[0], ref msg).voucher.vip_id);
            // A code bound to 1002 cannot be bound to 1001; the message names the code.
            Assert.False(discard.BindVoucherToHY("1001", codes.ToArray(), ref msg));
            Assert.Equal("券已绑定其他会员:" + codes[0], msg);
            // Bind and unbind both refuse an empty code array with the same message.
            Assert.False(discard.BindVoucherToHY("1002", new string[0], ref msg));
            Assert.Equal("没有券号", msg);
            Assert.False(discard.UnBindVoucherFromHY("1002", new string[0], ref msg));
            Assert.Equal("没有券号", msg);
            Assert.True(discard.UnBindVoucherFromHY("1002", codes.ToArray(), ref msg));
            // After unbinding, vip_id may be null or empty; the ?? "" accepts either.
            Assert.Equal("", discard.QueryAvailidYHJ(codes[0], ref msg).voucher.vip_id ?? "");
            Assert.False(discard.UnBindVoucherFromHY("1002", codes.ToArray(), ref msg));
        }

        [Fact]
        public void GrantedDiscountVoucherIsListedForTheMemberAndDiscounts()
        {
            string msg = "";
            int before = Stock(discard.QueryAvailidZKJ(ref msg), "31");
            List<string> codes;
            // Discount voucher 31 is granted with value 0m; its stock is tracked in the ZKJ list,
            // not the YHJ list.
            Assert.True(discard.GrantVoucher("31", "1003", Begin, End, 0m, 1, VoucherType.ZheKou, out codes, ref msg), msg);
            Assert.Equal(before - 1, Stock(discard.QueryAvailidZKJ(ref msg), "31"));
            // The member's discount voucher list is queried by card code "C1003" for member 1003.
            Assert.Contains(codes[0], discard.QueryHyZKJ("C1003", ref msg).Select(v => v.code));
            // One article is rated with the voucher; the expected rate is "0.9000", four decimals.
            Result.MemberDiscount discount = discard.Cal_ZKJZK(codes[0], new List<article> { new article { inx = "1", code = "A001", dept_sale = "D1" } }, ref msg);
            Assert.Equal("9折刮卡券", discount.voucher.name);
            Assert.Equal("0.9000", discount.article[0].rate_discount);
        }

        [Fact]
        public void GrantZKJCancelPutsTheStockBack()
        {
            string msg = "";
            int before = Stock(discard.QueryAvailidZKJ(ref msg), "31");
            string sendBillId = discard.GrantZKJ_Prepare(new voucher { id = "31", begin_date = "2026-01-01", end_date = "2026-12-31", send_num = "2" }, ref msg);
            Assert.True(discard.GrantZKJ_Cancel(sendBillId, ref msg));
            Assert.Equal(before, Stock(discard.QueryAvailidZKJ(ref msg), "31"));
            // After cancel, Confirm on the same bill returns null.
            Assert.Null(discard.GrantZKJ_Confirm(sendBillId, ref msg));
        }

        [Fact]
        public void CancelLotteryVoidsTheTicketOnce()
        {
            string msg = "";
            List<string> tickets = new List<string> { "L0002" };
            // Before voiding, ticket L0002 has cjzt "0" and bj_zf "N"; cancel turns bj_zf to "Y",
            // and a second cancel fails with a message naming the ticket.
            Result.Lottery lottery = discard.QueryLottery(tickets, ref msg)[0];
            Assert.Equal("0", lottery.cjzt);
            Assert.Equal("N", lottery.bj_zf);
            Assert.True(discard.CancelLottery(tickets, ref msg));
            Assert.Equal("Y", discard.QueryLottery(tickets, ref msg)[0].bj_zf);
            Assert.False(discard.CancelLottery(tickets, ref msg));
            Assert.Equal("奖券已作废:L0002", msg);
        }
    }
}
