/*
 * Drives the object from CrmObj.GetCrmCWObj, built over the B2CWEBZQJ config, against the shared
 * server. It covers flower counts, point deduction and promotion rules. Counts are compared with a
 * value read first rather than with absolute numbers, because other tests in the collection change
 * the same members.
 */
using System.Collections.Generic;
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// Crm_CW calls the web service by name through DynamicCode's proxy compiled from the WSDL.
    /// </summary>
    [Collection("CrmServer")]
    public class CrmCwTests
    {
        private readonly CrmServerFixture server;
        private readonly ICrm_Cw cw;

        public CrmCwTests(CrmServerFixture server)
        {
            this.server = server;
            cw = CrmObj.GetCrmCWObj(server.Config(ModelType.B2CWEBZQJ));
        }

        private int Flowers(int memberId)
        {
            string msg = "";
            int flowers = 0;
            // Fails the test with the server message if the read is refused. The count comes back
            // through the ref argument.
            Assert.True(cw.GetUserInfoFlower(memberId, ref flowers, ref msg), msg);
            return flowers;
        }

        [Fact]
        public void AddAndReduceFlowerChangeWhatGetUserInfoFlowerReads()
        {
            string msg = "";
            int before = Flowers(1001);
            Assert.True(cw.AddFlower(1001, "S01", 1, 30, "送花", ref msg), msg);
            Assert.Equal(before + 30, Flowers(1001));
            Assert.True(cw.ReduceFlower(1001, "S01", 2, 50, "用花", ref msg), msg);
            // Starting from a count b, the sequence is b+30 after adding and b-20 after taking 50.
            // Member 1001 must therefore hold at least 20 beforehand for the reduction to succeed.
            Assert.Equal(before - 20, Flowers(1001));
        }

        [Fact]
        public void ReduceFlowerRefusesZeroAndMoreThanHeld()
        {
            string msg = "";
            Assert.False(cw.ReduceFlower(1002, "S01", 1, 0, "", ref msg));
            Assert.Equal("翠花数量必须大于0", msg);
            Assert.False(cw.ReduceFlower(1002, "S01", 1, 5, "", ref msg));
            // Member 1002 holds no flowers, so taking 5 is refused with a message ending in the
            // held count.
            Assert.Equal("翠花不足:0", msg);
        }

        [Fact]
        public void ReduceCentTakesThePointsAndRefusesZeroBeforeAnyCall()
        {
            string msg = "";
            Param.VipCardInfo card = new Param.VipCardInfo { condType = 2, condValue = "C1003" };
            ICrmHY hy = CrmObj.GetHYCrmObj(server.Config(ModelType.B2CWEBZQJ));
            // Points are read through the member client of the same config, looking the card up by
            // condType 2 with card code C1003.
            double before = hy.GetVipCard(card, ref msg).ValidCent;
            Assert.True(cw.ReduceCent(1003, "S01", "P01", 1, 10, "兑换", ref msg), msg);
            Assert.Equal(before - 10, hy.GetVipCard(card, ref msg).ValidCent);
            Assert.False(cw.ReduceCent(1003, "S01", "P01", 1, 0, "", ref msg));
            Assert.Equal("积分必须大于0", msg);
        }

        [Fact]
        public void SearchArticlePromRuleGivesTheRulesOfTheArticle()
        {
            string msg;
            List<Result.CrmPromBillItemDesc> rules;
            Assert.True(cw.SearchArticlePromRule(1001, 1, "S01", "D2", "B001", out msg, out rules), msg);
            Result.CrmPromBillItemDesc rule = Assert.Single(rules);
            Assert.Equal(8, rule.PromId);
            Assert.Equal("买面包送券", rule.PromDesc);
            // Member 1001 with arguments 1, S01, D2 and B001 matches exactly one rule, id 8, whose
            // first item has valueY 5.
            Assert.Equal(5, rule.items[0].valueY);
        }
    }
}
