// Stand-in for the CRM server, web service side: the ASMX service PosWebService that the typed
// proxy CrmLib.CrmWebService.PosWebService, CrmCashCard, Crm_CW and CrmApp call. Every method
// checks the CrmSoapHeader and works on the same state as the socket side.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using BF.NetChannel.Common.DataHelper.DataEncrypt;
using CrmLib;
using CrmLib.CrmWebService;
using CrmLib.Result;
using static CrmServer.CrmState;

namespace CrmServer
{
    /// <summary>
    /// The member card as the service gives it; Crm_CW also reads its flowers.
    /// </summary>
    [XmlType(Namespace = CrmLib.CrmWebService.PosWebService.Ns)]
    public class VipCard
    {
        public int CardId, CardTypeId, Flower;
        public string CardCode, VipName, CardTypeName, Hello;
        public bool CanCent, CanOwnCoupon, CanDisc;
        public double ValidCent;
    }

    [WebService(Namespace = CrmLib.CrmWebService.PosWebService.Ns)]
    [WebServiceBinding(ConformsTo = WsiProfiles.None)]
    public class PosWebService : WebService
    {
        public CrmSoapHeader CrmSoapHeaderValue;

        /// <summary>
        /// Runs one call under the state lock once the header's store login checks out (plain, or
        /// DES-encrypted with the app key as CrmApp sends it); a refusal becomes false and msg.
        /// </summary>
        private bool Run(out string msg, Action body)
        {
            msg = "";
            lock (Lock)
            {
                try
                {
                    StoreLogin login = Data.login;
                    byte[] key = System.Text.Encoding.UTF8.GetBytes(Data.appKey);
                    CrmSoapHeader header = CrmSoapHeaderValue ?? new CrmSoapHeader();
                    if (!(header.UserId == login.user && header.Password == login.password)
                        && !(header.UserId == DES.EncryptWebData(login.user, key) && header.Password == DES.EncryptWebData(login.password, key)))
                    {
                        throw new CrmRefused("用户验证失败");
                    }
                    body();
                    return true;
                }
                catch (CrmRefused refused)
                {
                    msg = refused.Message;
                    return false;
                }
            }
        }

        private static double D(decimal value) => (double)value;

        private static List<BillLine> Lines(RSaleBillArticle[] articles) =>
            (articles ?? new RSaleBillArticle[0]).Select(a => new BillLine { inx = a.Inx, dept = a.DeptCode, code = a.ArticleCode, quantity = (decimal)a.SaleNum, amount = (decimal)a.SaleMoney, discount = (decimal)a.DiscMoney, noCent = a.IsNoCent }).ToList();

        private static List<KeyValuePair<string, decimal>> Pays(RSaleBillPayment[] payments) =>
            (payments ?? new RSaleBillPayment[0]).Select(p => new KeyValuePair<string, decimal>(p.PayTypeCode, (decimal)p.PayMoney)).ToList();

        private static RSaleBillArticleDecMoney[] DecMoneyList(List<(string payType, BillLine line, decimal amount)> shares) =>
            shares.Select(s => new RSaleBillArticleDecMoney { ArticleInx = s.line.inx, DecMoney = D(s.amount) }).ToArray();

        private static CrmLib.CrmWebService.Coupon[] Coupons(IEnumerable<CouponAccount> accounts) =>
            accounts.Select(c => new CrmLib.CrmWebService.Coupon { CouponType = c.id, CouponTypeName = c.name, Balance = D(c.Available) }).ToArray();

        #region 会员
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool GetArticleVipDisc(int vipId, int vipType, string storeCode, DeptArticleCode[] articles, out string msg, out ArticleVipDisc[] discs)
        {
            ArticleVipDisc[] result = null;
            bool ok = Run(out msg, () =>
            {
                MemberType type = TypeOf(vipType.ToString());
                result = (articles ?? new DeptArticleCode[0]).Select(a => new ArticleVipDisc { DiscBillId = type.discBillId, DiscRate = D(type.rate), MultiDiscRate = D(type.rate) }).ToArray();
            });
            discs = result;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool GetVipCouponToPay(int condType, string condValue, string verifyCode, string cardCodeToCheck, string storeCode, int billId, out string msg, out int vipId, out string cardCode, out CrmLib.CrmWebService.Coupon[] coupons, out CouponPayLimit[] payLimits)
        {
            Member m = null;
            Bill bill = null;
            bool ok = Run(out msg, () =>
            {
                m = FindMember(condValue);
                bill = FindBill(billId.ToString());
            });
            vipId = ok ? m.id : 0;
            cardCode = ok ? m.code : null;
            coupons = ok ? Coupons(m.coupons) : null;
            payLimits = ok ? m.coupons.Select(c => new CouponPayLimit { CouponType = c.id, LimitMoney = D(Payable(c, bill)) }).ToArray() : null;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool GetCashCard(int condType, string condValue, string verifyCode, string cardCodeToCheck, string cardPassword, string cardInfo, bool isRetrievalFromCache, out string msg, out CashCard card)
        {
            CashCard result = null;
            bool ok = Run(out msg, () =>
            {
                Member m = FindMember(condValue);
                if (!string.IsNullOrEmpty(m.cardPassword) && m.cardPassword != cardPassword)
                {
                    throw new CrmRefused("卡密码错误");
                }
                result = new CashCard { CardId = m.cardId, CardCode = m.code, CardTypeId = int.Parse(m.type), Balance = D(m.balance) };
            });
            card = result;
            return ok;
        }

        /// <summary>
        /// condType 1 finds the member by id, 2 by card code.
        /// </summary>
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool GetVipCard(int condType, string condValue, string cardCodeToCheck, string verifyCode, out string msg, out VipCard card)
        {
            VipCard result = null;
            bool ok = Run(out msg, () =>
            {
                Member m = Data.members.FirstOrDefault(o => condType == 1 ? o.id.ToString() == condValue : o.code == condValue) ?? throw new CrmRefused("会员不存在:" + condValue);
                MemberType type = TypeOf(m.type);
                result = new VipCard { CardId = m.id, CardCode = m.code, VipName = m.name, CardTypeId = int.Parse(type.code), CardTypeName = type.name, CanCent = true, CanOwnCoupon = true, CanDisc = type.rate < 1, ValidCent = D(m.cent), Hello = m.name + "，您好", Flower = m.flower };
            });
            card = result;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool VipRegisterInfo(Crm_Vip_Info_In vipInfo, out string msg, out Crm_Vip_Info_Out vipInfoOut)
        {
            Crm_Vip_Info_Out result = null;
            bool ok = Run(out msg, () =>
            {
                var (m, existed) = Register(vipInfo.vipName, vipInfo.mobile, vipInfo.e_mail, vipInfo.vipType.ToString(), vipInfo.member_password);
                if (existed)
                {
                    throw new CrmRefused("手机号已注册:" + vipInfo.mobile);
                }
                result = new Crm_Vip_Info_Out { member_id = m.id, member_code = m.code };
            });
            vipInfoOut = result;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool UpdateVipInfo(VipInfoUpdated vipInfo, out string msg)
        {
            return Run(out msg, () =>
            {
                Member m = FindMember(vipInfo.CardId.ToString());
                m.name = string.IsNullOrEmpty(vipInfo.vipName) ? m.name : vipInfo.vipName;
                m.mobile = string.IsNullOrEmpty(vipInfo.Mobile) ? m.mobile : vipInfo.Mobile;
                m.email = string.IsNullOrEmpty(vipInfo.EMail) ? m.email : vipInfo.EMail;
            });
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool GetVipCoupon(int condType, string condValue, string verifyCode, string cardCodeToCheck, string storeCode, bool requireValidDate, out string msg, out int vipId, out string vipCode, out CrmLib.CrmWebService.Coupon[] coupons)
        {
            Member m = null;
            bool ok = Run(out msg, () => m = FindMember(condValue));
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            vipId = ok ? m.id : 0;
            vipCode = ok ? m.code : null;
            coupons = ok ? Coupons(m.coupons.Where(c => c.Available > 0 && (!requireValidDate || string.Compare(c.validDate, today) >= 0))) : null;
            return ok;
        }

        /// <summary>
        /// Adds the signed points; the typed proxy sends no remark, Crm_CW sends bz.
        /// </summary>
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool UpdateVipCent(int vipId, double updateCent, int updateType, string storeCode, string posId, int billId, string bz, out string msg)
        {
            return Run(out msg, () =>
            {
                Member m = FindMember(vipId.ToString());
                if (m.cent + (decimal)updateCent < 0)
                {
                    throw new CrmRefused("积分不足:" + Cent(m.cent));
                }
                GiftCent(m, (decimal)updateCent);
            });
        }
        #endregion

        #region 小票
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool SaveRSaleBillArticles(RSaleBillHead billHead, RSaleBillArticle[] articles, out string msg, out int serverBillId, out double decMoney, out RSaleBillArticleDecMoney[] articleDecMoney, out RSaleBillArticlePromFlag[] articlePromFlags)
        {
            Bill bill = null;
            List<(string payType, BillLine line, decimal amount)> shares = null;
            bool ok = Run(out msg, () =>
            {
                bill = SaveBill(billHead.VipId.ToString(), "sale", billHead.BillId.ToString(), null, Lines(articles), billHead.StoreCode, billHead.PosId);
                shares = DecMoney(bill, Total(bill));
            });
            serverBillId = ok ? bill.id : 0;
            decMoney = ok ? D(shares.Sum(s => s.amount)) : 0;
            articleDecMoney = ok ? DecMoneyList(shares) : null;
            articlePromFlags = null;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool SaveRSaleBackBillArticles(RSaleBillHead billHead, RSaleBillArticle[] articles, out string msg, out int serverBillId, out OfferBackCoupon[] offerBackCoupons, out CouponPayback[] couponPaybacks)
        {
            Bill bill = null;
            OfferBackCoupon[] back = null;
            bool ok = Run(out msg, () =>
            {
                bill = SaveBill(billHead.VipId.ToString(), "return", billHead.BillId.ToString(), billHead.OriginalBillId.ToString(), Lines(articles), billHead.StoreCode, billHead.PosId);
                if (bill.member != null && DiffDeduct(bill) > 0)
                {
                    CouponAccount account = GrantAccount(bill.member);
                    back = new[] { new OfferBackCoupon { CouponType = account.id, CouponTypeName = account.name, ValidDate = account.validDate, OfferMoney = D(bill.old.granted), Balance = D(account.Available), Difference = D(DiffDeduct(bill)) } };
                }
            });
            serverBillId = ok ? bill.id : 0;
            offerBackCoupons = back;
            couponPaybacks = null;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool CalcRSaleBillDecMoney(int serverBillId, RSaleBillPayment[] payments, out string msg, out double decMoney, out RSaleBillArticleDecMoney[] articleDecMoney)
        {
            List<(string payType, BillLine line, decimal amount)> shares = null;
            bool ok = Run(out msg, () => shares = DecMoney(FindBill(serverBillId.ToString()), Pays(payments).Sum(p => p.Value)));
            decMoney = ok ? D(shares.Sum(s => s.amount)) : 0;
            articleDecMoney = ok ? DecMoneyList(shares) : null;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool PrepareCheckOutRSaleBill(int serverBillId, RSaleBillPayment[] payments, int payBackCouponVipId, bool isBz, out string msg, out double amount, out bool centFlag, out bool needBuyCent, out string accountName, out RSaleBillArticleCent[] articleCent, out RSaleBillArticleCoupon[] articleCoupon, out OfferBackCoupon[] paybackCoupon, out CouponPayback[] blackVipCouponPayback)
        {
            Bill bill = null;
            bool ok = Run(out msg, () =>
            {
                bill = FindBill(serverBillId.ToString());
                Prepare(bill, Pays(payments));
            });
            amount = ok ? D(bill.centGain) : 0;
            centFlag = ok && bill.member != null;
            needBuyCent = ok && NeedBuyCent(bill);
            accountName = ok ? bill.member?.name : null;
            articleCent = null;
            articleCoupon = ok ? CouponShares(bill).Select(s => new RSaleBillArticleCoupon { CouponType = int.Parse(s.couponType), ArticleInx = s.line.inx, SharedMoney = D(s.amount) }).ToArray() : null;
            paybackCoupon = null;
            blackVipCouponPayback = null;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool CheckOutRSaleBill(int serverBillId, out string msg, out double amount, out double account, out string accountName, out OfferCoupon[] grantCoupons, out SaleMoneyLeftWhenPromCalc[] saleMoneyLeft)
        {
            Bill bill = null;
            bool ok = Run(out msg, () =>
            {
                bill = FindBill(serverBillId.ToString());
                Confirm(bill);
            });
            amount = ok ? D(bill.centGain) : 0;
            account = ok && bill.member != null ? D(bill.member.cent) : 0;
            accountName = ok ? bill.member?.name : null;
            CouponAccount granted = ok && bill.granted > 0 ? GrantAccount(bill.member) : null;
            grantCoupons = granted == null ? null : new[] { new OfferCoupon { CouponType = granted.id, CouponTypeName = granted.name, ValidDate = granted.validDate, OfferMoney = D(bill.granted), Balance = D(granted.Available) } };
            saleMoneyLeft = null;
            return ok;
        }
        #endregion

        #region 券和卡的支付
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool PrepareTransCouponPayment(int serverBillId, CouponPayment[] payments, out string msg, out int transId)
        {
            Freeze freeze = null;
            bool ok = Run(out msg, () => freeze = Freeze(FindBill(serverBillId.ToString()), (payments ?? new CouponPayment[0]).Select(p => (FindMember(p.VipId.ToString()), p.CouponType, (decimal)p.PayMoney)), new string[0]));
            transId = ok ? freeze.id : 0;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool ConfirmTransCouponPayment(int transId, int serverBillId, double totalAmount, out string msg)
        {
            return Run(out msg, () => FreezeStep(transId.ToString(), "confirm"));
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool CancelTransCouponPayment(int transId, int serverBillId, double totalAmount, out string msg)
        {
            return Run(out msg, () => FreezeStep(transId.ToString(), "cancel"));
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool TransCashCardPayment(int serverBillId, CashCardPayment[] payments, out string msg, out int transId)
        {
            CardPayment payment = null;
            bool ok = Run(out msg, () =>
            {
                FindBill(serverBillId.ToString());
                payment = PayByCards((payments ?? new CashCardPayment[0]).Select(p => (FindCard(p.CardId), (decimal)p.PayMoney)));
            });
            transId = ok ? payment.id : 0;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool CancelTransCashCardPayment(int transId, double totalAmount, out string msg)
        {
            return Run(out msg, () => CancelCardPayment(transId.ToString(), (decimal)totalAmount));
        }
        #endregion

        #region 货源
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool UpdateFlower(int vipId, int flower, int updateType, string storeCode, int billId, string bz, out string msg)
        {
            return Run(out msg, () =>
            {
                Member m = FindMember(vipId.ToString());
                if (m.flower + flower < 0)
                {
                    throw new CrmRefused("翠花不足:" + m.flower);
                }
                m.flower += flower;
            });
        }

        /// <summary>
        /// The promotion rules of the department, and of the article where a rule names one.
        /// </summary>
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool SearchArticlePromRule(string storeCode, string deptCode, string articleCode, int vipId, int vipType, out string msg, out CrmPromBillItemDesc[] rules)
        {
            CrmPromBillItemDesc[] result = null;
            bool ok = Run(out msg, () =>
            {
                FindMember(vipId.ToString());
                result = Data.promRules.Where(r => r.dept == deptCode && (string.IsNullOrEmpty(r.article) || r.article == articleCode)).Select(r => r.rule).ToArray();
            });
            rules = result;
            return ok;
        }
        #endregion

        #region app 会员
        private static AppVipCard Card(Member m)
        {
            MemberType type = TypeOf(m.type);
            return new AppVipCard { vipId = m.id, vipCode = m.code, vipCardTypeId = int.Parse(type.code), vipCardTypeName = type.name, vipNickName = m.nickName ?? m.name, mobile = m.mobile };
        }

        private static Member ByMobile(string mobile) => Data.members.FirstOrDefault(m => m.mobile == mobile) ?? throw new CrmRefused("手机号未注册:" + mobile);

        /// <summary>
        /// Registers an app member; with a card code the existing card takes the mobile and
        /// password. The platform ids let the member log in through that platform later.
        /// </summary>
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool vipRegisterInfo(string mobile, string password, string vipCode, string nickname, int platType, string platUserId, out string msg, out AppVipCard vipCard)
        {
            AppVipCard result = null;
            bool ok = Run(out msg, () =>
            {
                if (Data.members.Any(m => m.mobile == mobile))
                {
                    throw new CrmRefused("手机号已注册:" + mobile);
                }
                Member member = string.IsNullOrEmpty(vipCode) ? Register(nickname, mobile, null, "1", password).member : FindMember(vipCode);
                member.mobile = mobile;
                member.password = password;
                member.nickName = nickname;
                member.platType = platType;
                member.platUserId = platUserId;
                result = Card(member);
            });
            vipCard = result;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool vipLogin(string mobile, string password, out string msg, out AppVipCard vipCard)
        {
            AppVipCard result = null;
            bool ok = Run(out msg, () =>
            {
                Member m = ByMobile(mobile);
                if (m.password != password)
                {
                    throw new CrmRefused("密码错误");
                }
                result = Card(m);
            });
            vipCard = result;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool vipCheckToken(string token, out string msg, out AppVipCard vipCard)
        {
            AppVipCard result = null;
            bool ok = Run(out msg, () => result = Card(Data.members.FirstOrDefault(m => m.token == token) ?? throw new CrmRefused("token无效")));
            vipCard = result;
            return ok;
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool vipGetCards(string mobile, out string msg, out AppVipCard[] vipCards)
        {
            AppVipCard[] result = null;
            bool ok = Run(out msg, () =>
            {
                ByMobile(mobile);
                result = Data.members.Where(m => m.mobile == mobile).Select(Card).ToArray();
            });
            vipCards = result;
            return ok;
        }

        /// <summary>
        /// reset sets a new password, set only a first one, update only with the old one.
        /// </summary>
        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool updatePassword(string mobile, string password_old, string password_new, string action, out string msg)
        {
            return Run(out msg, () =>
            {
                Member m = ByMobile(mobile);
                if (action == "set" && !string.IsNullOrEmpty(m.password) || action == "update" && m.password != password_old || action != "reset" && action != "set" && action != "update")
                {
                    throw new CrmRefused("不能" + action + "密码");
                }
                m.password = password_new;
            });
        }

        [WebMethod, SoapHeader("CrmSoapHeaderValue")]
        public bool vipOtherLogin(AppOtherLoginInfo otherLoginInfo, out string msg, out AppVipCard vipCard)
        {
            AppVipCard result = null;
            bool ok = Run(out msg, () =>
            {
                Member m = Data.members.FirstOrDefault(o => o.platType == otherLoginInfo.platType && !string.IsNullOrEmpty(o.platUserId) && o.platUserId == otherLoginInfo.platUserId) ?? throw new CrmRefused("第三方账号未绑定会员");
                m.nickName = string.IsNullOrEmpty(otherLoginInfo.nickName) ? m.nickName : otherLoginInfo.nickName;
                result = Card(m);
            });
            vipCard = result;
            return ok;
        }
        #endregion
    }
}
