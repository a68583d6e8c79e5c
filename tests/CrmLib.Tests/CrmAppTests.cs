/*
 * Exercises the member app client against the web service URL of the server that the shared
 * fixture starts. It covers registration, password login, token check, card listing, password
 * change and third-party login. A test that needs a fresh member registers one under a mobile from
 * CrmServerFixture.Mobile(), whose counter only increases within a run. Those tests therefore do
 * not collide with each other or with the members the server already holds, such as 13800000001.
 */
using Xunit;

namespace CrmLib.Tests
{
    /// <summary>
    /// CrmApp calls the web service by name through DynamicCode, with the store login DES-encrypted
    /// and the passwords sent as MD5 text.
    /// </summary>
    [Collection("CrmServer")]
    public class CrmAppTests
    {
        private readonly ICrmApp app;

        public CrmAppTests(CrmServerFixture server)
        {
            // One client serves every test in the class. The URL comes from the B2CWEBZQJ config,
            // and the three strings after it go to the CrmApp constructor as given.
            app = new CrmApp(server.Config(ModelType.B2CWEBZQJ).WebServiceUrl, "pos01", "123456", "CRMAPP01");
        }

        private AppVipCard Register(string mobile, string password, int platType = 0, string platUserId = "")
        {
            string msg;
            AppVipCard card;
            // Fails the calling test with the server's message if registration is refused. The
            // nickname is fixed, so the login test can assert it and the third-party test can show
            // it replaced.
            Assert.True(app.vipRegisterInfo(out msg, out card, mobile, password, "", "阿福", platType, platUserId), msg);
            return card;
        }

        [Fact]
        public void RegisteredMemberLogsInWithItsPasswordOnly()
        {
            string msg, mobile = CrmServerFixture.Mobile();
            AppVipCard card, registered = Register(mobile, "pw1");
            Assert.Equal("阿福", registered.vipNickName);
            Assert.Equal("普通卡", registered.vipCardTypeName);
            Assert.True(app.vipLogin(out msg, out card, mobile, "pw1"), msg);
            Assert.Equal(registered.vipId, card.vipId);
            Assert.Equal(mobile, card.mobile);
            // For the same mobile with a wrong password, the call returns false and the refusal
            // text comes back through msg.
            Assert.False(app.vipLogin(out msg, out card, mobile, "pw2"));
            Assert.Equal("密码错误", msg);
            // Mobile 13800000001 with password abc123 is a member the server holds from the start,
            // independent of anything registered here.
            Assert.True(app.vipLogin(out msg, out card, "13800000001", "abc123"), msg);
            Assert.Equal("C1001", card.vipCode);
        }

        [Fact]
        public void RegisterWithoutMobileIsRefusedBeforeAnyCall()
        {
            string msg;
            AppVipCard card;
            Assert.False(app.vipRegisterInfo(out msg, out card, "", "pw", "", "", 0, ""));
            Assert.Equal("手机号不能为空", msg);
        }

        [Fact]
        public void CheckTokenGivesTheTokensMember()
        {
            string msg;
            AppVipCard card;
            // TK1001 resolves to member 1001. A token the server does not know, such as TK0000,
            // returns false with the token message.
            Assert.True(app.vipCheckToken(out msg, out card, "TK1001"), msg);
            Assert.Equal(1001, card.vipId);
            Assert.Equal("小张", card.vipNickName);
            Assert.False(app.vipCheckToken(out msg, out card, "TK0000"));
            Assert.Equal("token无效", msg);
        }

        [Fact]
        public void GetCardsListsTheCardsOfTheMobile()
        {
            string msg;
            AppVipCard[] cards;
            // Assert.Single also checks that mobile 13800000002 owns exactly one card.
            Assert.True(app.vipGetCards(out msg, out cards, "13800000002"), msg);
            AppVipCard card = Assert.Single(cards);
            Assert.Equal("C1002", card.vipCode);
            Assert.Equal(2, card.vipCardTypeId);
        }

        [Fact]
        public void UpdatePasswordNeedsTheOldOne()
        {
            string msg, mobile = CrmServerFixture.Mobile();
            AppVipCard card;
            Register(mobile, "old");
            Assert.False(app.updatePassword(out msg, mobile, "wrong", "new", "update"));
            // The refusal text carries the mode argument, so mode "update" with a wrong old
            // password yields this message. Mode "reset" is accepted below with an empty old
            // password.
            Assert.Equal("不能update密码", msg);
            Assert.True(app.updatePassword(out msg, mobile, "old", "new", "update"), msg);
            Assert.True(app.vipLogin(out msg, out card, mobile, "new"), msg);
            // Reset ignores the old password, so the chain old, then new, then reset leaves reset
            // as the password that logs in.
            Assert.True(app.updatePassword(out msg, mobile, "", "reset", "reset"), msg);
            Assert.True(app.vipLogin(out msg, out card, mobile, "reset"), msg);
        }

        [Fact]
        public void OtherLoginFindsTheMemberBoundToThePlatformUser()
        {
            string msg, mobile = CrmServerFixture.Mobile();
            AppVipCard card, registered = Register(mobile, "pw", 2, "wx-" + mobile);
            Assert.True(app.vipOtherLogin(out msg, out card, new AppOtherLoginInfo { platType = 2, platUserId = "wx-" + mobile, nickName = "微信阿福" }), msg);
            Assert.Equal(registered.vipId, card.vipId);
            // The nickname comes from the AppOtherLoginInfo just sent, not the one given at
            // registration, while vipId still matches the registered member.
            Assert.Equal("微信阿福", card.vipNickName);
            Assert.False(app.vipOtherLogin(out msg, out card, new AppOtherLoginInfo { platType = 2, platUserId = "wx-nobody" }));
            Assert.Equal("第三方账号未绑定会员", msg);
        }
    }
}
