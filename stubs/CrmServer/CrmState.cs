// Stand-in for the CRM server: its in-memory state, seeded from crmdata.json, and the plain rules
// that the socket side and the web service side both apply. Callers hold CrmState.Lock.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace CrmServer
{
    /// <summary>
    /// A request the CRM refuses; the message goes back to the caller.
    /// </summary>
    public class CrmRefused : Exception
    {
        public CrmRefused(string message) : base(message) { }
    }

    public class StoreLogin { public string company, store, user, password; }
    public class GrantRule { public int coupon, validDays; public string name; public decimal per, amount; }
    public class MemberType { public string code, name; public decimal rate; public int discBillId; }
    public class CouponAccount
    {
        public int id;
        public string name, validDate;
        public decimal balance, frozen;
        public decimal Available => balance - frozen;
    }
    public class Member
    {
        public int id, cardId, flower, platType;
        public string code, name, type, mobile, email, activeCode, cardPassword, password, token, nickName, platUserId;
        public decimal cent, centTotal, balance;
        public List<CouponAccount> coupons = new List<CouponAccount>();
    }
    public class VoucherStock { public string id, name, kind, begin, end; public decimal value, rate; public int stock; }
    public class VoucherCode { public string code, id, password = "", state = ""; public int vip, uses = 1; }
    public class Lottery { public string code, cjzt, zjdj, zjsj, ljsj, bj_zf = "N"; }
    public class FullReduction { public decimal over, minus; }
    public class PromRule { public string dept, article; public CrmLib.Result.CrmPromBillItemDesc rule; }
    public class CrmData
    {
        public StoreLogin login;
        public string appKey;
        public decimal centPerYuan;
        public FullReduction fullReduction;
        public GrantRule grant;
        public List<MemberType> memberTypes;
        public List<Member> members;
        public List<VoucherStock> vouchers;
        public List<VoucherCode> codes;
        public List<Lottery> lotteries;
        public Dictionary<string, string> goods;
        public List<PromRule> promRules;
    }

    public class BillLine { public int inx; public string subInx, shop, dept, code; public decimal quantity, amount, discount; public bool noCent; }
    public class Bill
    {
        public int id;
        public string clientId, type, store, pos;
        public DateTime time = DateTime.Now;
        public Member member;
        public Bill old;
        public List<BillLine> lines;
        public string status = "saved";
        public List<KeyValuePair<string, decimal>> pays = new List<KeyValuePair<string, decimal>>();
        public HashSet<string> paidSubBills = new HashSet<string>();
        public decimal centGain, granted;
        public bool Return => type == "return";
    }
    public class Freeze { public int id; public Bill bill; public List<(CouponAccount account, decimal amount)> coupons; public List<VoucherCode> codes; public string status = "prepare"; }
    public class CardPayment { public int id; public List<(Member member, decimal amount)> cards; public string status = "confirm"; }
    public class GrantBill { public int id, count; public VoucherStock stock; public string status = "prepare"; public List<VoucherCode> codes = new List<VoucherCode>(); }

    public static class CrmState
    {
        public static readonly object Lock = new object();
        public static CrmData Data;
        static readonly HashSet<string> sessions = new HashSet<string>();
        static readonly List<Bill> bills = new List<Bill>();
        static readonly List<Freeze> freezes = new List<Freeze>();
        static readonly List<CardPayment> cardPayments = new List<CardPayment>();
        static readonly List<GrantBill> grantBills = new List<GrantBill>();
        static int lastId;

        /// <summary>
        /// One counter numbers every bill, transaction and code the CRM hands out.
        /// </summary>
        public static int NextId() => ++lastId;

        public static void Load(string path)
        {
            Data = JsonConvert.DeserializeObject<CrmData>(File.ReadAllText(path));
            foreach (Member m in Data.members)
            {
                m.centTotal = m.cent;
            }
        }

        public static string Login(string user, string password)
        {
            if (user != Data.login.user || password != Data.login.password)
            {
                throw new CrmRefused("用户名或密码错误");
            }
            string id = Guid.NewGuid().ToString("N");
            sessions.Add(id);
            return id;
        }

        public static bool HasSession(string id) => id != null && sessions.Contains(id);

        /// <summary>
        /// Finds a member by card code, mobile or member id.
        /// </summary>
        public static Member FindMember(string key) =>
            Data.members.FirstOrDefault(m => m.code == key || m.mobile == key || m.id.ToString() == key) ?? throw new CrmRefused("会员不存在:" + key);

        public static Member FindCard(int cardId) => Data.members.FirstOrDefault(m => m.cardId == cardId) ?? throw new CrmRefused("卡不存在:" + cardId);

        public static MemberType TypeOf(string code) =>
            Data.memberTypes.FirstOrDefault(t => t.code == code) ?? throw new CrmRefused("会员类型不存在:" + code);

        public static string Money(decimal value) => value.ToString("F2");

        public static string Cent(decimal value) => value.ToString("0.##");

        #region 小票
        public static Bill SaveBill(string memberId, string type, string clientId, string oldClientId, List<BillLine> lines, string store, string pos)
        {
            if (lines.Count == 0)
            {
                throw new CrmRefused("单据没有商品");
            }
            Bill bill = new Bill { id = NextId(), clientId = clientId, type = type, lines = lines, store = store, pos = pos };
            bill.member = string.IsNullOrEmpty(memberId) || memberId == "0" ? null : FindMember(memberId);
            if (bill.Return)
            {
                bill.old = bills.LastOrDefault(b => !b.Return && b.clientId == oldClientId) ?? throw new CrmRefused("原单不存在:" + oldClientId);
                bill.member = bill.member ?? bill.old.member;
            }
            bills.Add(bill);
            return bill;
        }

        public static Bill FindBill(string id) => bills.FirstOrDefault(b => b.id.ToString() == id) ?? throw new CrmRefused("单据不存在:" + id);

        public static decimal Total(Bill bill) => bill.lines.Sum(l => Math.Abs(l.amount));

        /// <summary>
        /// Points: centPerYuan for each whole yuan of the goods that earn points.
        /// </summary>
        public static decimal CentOf(Bill bill) => Math.Floor(bill.lines.Where(l => !l.noCent).Sum(l => Math.Abs(l.amount)) * Data.centPerYuan);

        /// <summary>
        /// The points one line of a bill earns (a return line takes them back).
        /// </summary>
        public static decimal LineCent(Bill bill, BillLine line) =>
            line.noCent || bill.member == null ? 0 : (bill.Return ? -1 : 1) * Math.Floor(Math.Abs(line.amount) * Data.centPerYuan);

        /// <summary>
        /// Vouchers granted for a sale: the grant amount for each whole "per" of the total.
        /// </summary>
        static decimal GrantFor(decimal total) => Math.Floor(total / Data.grant.per) * Data.grant.amount;

        /// <summary>
        /// What a return takes back of the vouchers its sale granted: the grant less what the goods
        /// kept still earn.
        /// </summary>
        public static decimal DiffDeduct(Bill ret) => ret.old.granted - GrantFor(Math.Max(0, Total(ret.old) - Total(ret)));

        public static CouponAccount GrantAccount(Member m)
        {
            CouponAccount account = m.coupons.FirstOrDefault(c => c.id == Data.grant.coupon);
            if (account == null)
            {
                account = new CouponAccount { id = Data.grant.coupon, name = Data.grant.name };
                m.coupons.Add(account);
            }
            account.validDate = DateTime.Today.AddDays(Data.grant.validDays).ToString("yyyy-MM-dd");
            return account;
        }

        public static void Prepare(Bill bill, IEnumerable<KeyValuePair<string, decimal>> pays)
        {
            if (bill.status == "confirmed")
            {
                throw new CrmRefused("单据已结算:" + bill.id);
            }
            bill.pays = pays.ToList();
            bill.centGain = bill.member == null ? 0 : bill.Return ? -CentOf(bill) : CentOf(bill);
            bill.status = "prepared";
        }

        /// <summary>
        /// A return that takes back more points than the member holds needs points bought first.
        /// </summary>
        public static bool NeedBuyCent(Bill bill) => bill.member != null && bill.member.cent + bill.centGain < 0;

        public static void Confirm(Bill bill)
        {
            if (bill.status != "prepared")
            {
                throw new CrmRefused("单据未做付款准备:" + bill.id);
            }
            if (bill.member != null)
            {
                if (NeedBuyCent(bill))
                {
                    throw new CrmRefused("会员积分不足");
                }
                bill.member.cent += bill.centGain;
                bill.member.centTotal += Math.Max(0, bill.centGain);
                CouponAccount account = GrantAccount(bill.member);
                bill.granted = bill.Return ? -Math.Min(Math.Max(0, DiffDeduct(bill)), account.Available) : GrantFor(Total(bill));
                account.balance += bill.granted;
            }
            bill.status = "confirmed";
        }

        public static void Cancel(Bill bill)
        {
            if (bill.status == "confirmed" && bill.member != null)
            {
                bill.member.cent -= bill.centGain;
                bill.member.centTotal -= Math.Max(0, bill.centGain);
                GrantAccount(bill.member).balance -= bill.granted;
                bill.granted = 0;
            }
            bill.status = "cancelled";
        }

        /// <summary>
        /// Shares each payment over the lines by their amounts; the last line takes what is left.
        /// </summary>
        public static List<(string payType, BillLine line, decimal amount)> Split(List<BillLine> lines, IEnumerable<KeyValuePair<string, decimal>> pays)
        {
            var result = new List<(string, BillLine, decimal)>();
            decimal total = lines.Sum(l => Math.Abs(l.amount));
            foreach (KeyValuePair<string, decimal> pay in pays)
            {
                decimal left = pay.Value;
                for (int i = 0; i < lines.Count; i++)
                {
                    decimal share = i == lines.Count - 1 || total == 0 ? left : Math.Round(pay.Value * Math.Abs(lines[i].amount) / total, 2);
                    left -= share;
                    result.Add((pay.Key, lines[i], share));
                }
            }
            return result;
        }

        /// <summary>
        /// 回单付款 of one sub-bill (all of them when no index is given); each is paid once.
        /// </summary>
        public static List<BillLine> PaySubBill(Bill bill, string subInx)
        {
            List<BillLine> lines = bill.lines.Where(l => string.IsNullOrEmpty(subInx) || l.subInx == subInx).ToList();
            if (lines.Count == 0)
            {
                throw new CrmRefused("子单不存在:" + subInx);
            }
            if (!bill.paidSubBills.Add(subInx ?? ""))
            {
                throw new CrmRefused("子单已付款:" + subInx);
            }
            return lines;
        }

        /// <summary>
        /// 满减: "minus" off for each whole "over" paid, shared over the lines of the bill.
        /// </summary>
        public static List<(string payType, BillLine line, decimal amount)> DecMoney(Bill bill, decimal paid) =>
            Split(bill.lines, new[] { new KeyValuePair<string, decimal>("", Math.Floor(paid / Data.fullReduction.over) * Data.fullReduction.minus) });

        public static IEnumerable<Bill> ConfirmedBills(Member m, DateTime from, DateTime to) =>
            bills.Where(b => b.member == m && b.status == "confirmed" && b.time.Date >= from && b.time.Date <= to);
        #endregion

        #region 优惠券
        public static decimal Payable(CouponAccount account, Bill bill) => bill == null ? account.Available : Math.Min(account.Available, Total(bill));

        public static CouponAccount Coupon(Member m, int couponType) =>
            m.coupons.FirstOrDefault(c => c.id == couponType) ?? throw new CrmRefused("会员没有该券:" + couponType);

        /// <summary>
        /// Holds coupon amounts and coded vouchers until the freeze is confirmed or cancelled.
        /// </summary>
        public static Freeze Freeze(Bill bill, IEnumerable<(Member member, int couponType, decimal amount)> items, IEnumerable<string> codes)
        {
            var coupons = items.Select(i => (Coupon(i.member, i.couponType), i.amount)).ToList();
            foreach (var held in coupons.GroupBy(c => c.Item1))
            {
                if (held.Key.Available < held.Sum(c => c.amount))
                {
                    throw new CrmRefused("券余额不足:" + held.Key.name);
                }
            }
            List<VoucherCode> vouchers = codes.Select(FindCode).ToList();
            VoucherCode unusable = vouchers.FirstOrDefault(v => v.state != "" || v.uses <= 0);
            if (unusable != null)
            {
                throw new CrmRefused("券不可用:" + unusable.code);
            }
            coupons.ForEach(c => c.Item1.frozen += c.amount);
            vouchers.ForEach(v => v.state = "frozen");
            Freeze freeze = new Freeze { id = NextId(), bill = bill, coupons = coupons, codes = vouchers };
            freezes.Add(freeze);
            return freeze;
        }

        /// <summary>
        /// Confirms (the held amounts are spent) or cancels (they are released or given back) a
        /// freeze, and returns its state before the step.
        /// </summary>
        public static string FreezeStep(string transId, string step)
        {
            Freeze freeze = freezes.FirstOrDefault(f => f.id.ToString() == transId) ?? throw new CrmRefused("交易不存在:" + transId);
            string before = freeze.status;
            if (step != "confirm" && step != "cancel" || before == "cancel" || step == before)
            {
                throw new CrmRefused("交易" + transId + "状态为" + before + ",不能" + step);
            }
            foreach (var (account, amount) in freeze.coupons)
            {
                if (before == "prepare")
                {
                    account.frozen -= amount;
                }
                account.balance += step == "confirm" ? -amount : before == "confirm" ? amount : 0;
            }
            foreach (VoucherCode v in freeze.codes)
            {
                v.uses += step == "confirm" ? -1 : before == "confirm" ? 1 : 0;
                v.state = step == "confirm" ? "used" : "";
            }
            freeze.status = step;
            return before;
        }

        /// <summary>
        /// The coupon payments confirmed on a bill, each shared over its lines.
        /// </summary>
        public static IEnumerable<(string couponType, BillLine line, decimal amount)> CouponShares(Bill bill) =>
            freezes.Where(f => f.bill == bill && f.status == "confirm").SelectMany(f => f.coupons)
                .SelectMany(c => Split(bill.lines, new[] { new KeyValuePair<string, decimal>(c.account.id.ToString(), c.amount) }));

        public static void GiftCoupon(Member m, int couponType, decimal amount, string validDate)
        {
            CouponAccount account = m.coupons.FirstOrDefault(c => c.id == couponType);
            if (account == null)
            {
                // 券名取数据里该券类型的名称
                string name = couponType == Data.grant.coupon ? Data.grant.name : Data.members.SelectMany(o => o.coupons).FirstOrDefault(c => c.id == couponType)?.name;
                account = new CouponAccount { id = couponType, name = name ?? throw new CrmRefused("券类型不存在:" + couponType) };
                m.coupons.Add(account);
            }
            account.balance += amount;
            account.validDate = validDate;
        }
        #endregion

        #region 储值卡
        public static CardPayment PayByCards(IEnumerable<(Member member, decimal amount)> cards)
        {
            var list = cards.ToList();
            foreach (var paid in list.GroupBy(c => c.member))
            {
                if (paid.Key.balance < paid.Sum(c => c.amount))
                {
                    throw new CrmRefused("储值卡余额不足:" + paid.Key.code);
                }
            }
            list.ForEach(c => c.member.balance -= c.amount);
            CardPayment payment = new CardPayment { id = NextId(), cards = list };
            cardPayments.Add(payment);
            return payment;
        }

        public static void CancelCardPayment(string transId, decimal amount)
        {
            CardPayment payment = cardPayments.FirstOrDefault(p => p.id.ToString() == transId) ?? throw new CrmRefused("交易不存在:" + transId);
            if (payment.status == "cancel")
            {
                throw new CrmRefused("交易已撤销:" + transId);
            }
            if (payment.cards.Sum(c => c.amount) != amount)
            {
                throw new CrmRefused("撤销金额不符:" + Money(amount));
            }
            payment.cards.ForEach(c => c.member.balance += c.amount);
            payment.status = "cancel";
        }

        /// <summary>
        /// Moves stored value from one card to another and returns the receiving card's balance.
        /// </summary>
        public static decimal Transfer(Member from, Member to, decimal amount)
        {
            decimal moved = Math.Abs(amount);
            if (from.balance < moved)
            {
                throw new CrmRefused("储值卡余额不足:" + from.code);
            }
            from.balance -= moved;
            to.balance += moved;
            return to.balance;
        }
        #endregion

        #region 会员
        /// <summary>
        /// Registers a member; a mobile already registered gives back that member.
        /// </summary>
        public static (Member member, bool existed) Register(string name, string mobile, string email, string type, string password)
        {
            Member m = Data.members.FirstOrDefault(o => !string.IsNullOrEmpty(mobile) && o.mobile == mobile);
            if (m != null)
            {
                return (m, true);
            }
            TypeOf(type);
            m = new Member { id = Data.members.Max(o => o.id) + 1, cardId = Data.members.Max(o => o.cardId) + 1, name = name, mobile = mobile, email = email, type = type, password = password };
            m.code = "C" + m.id;
            Data.members.Add(m);
            return (m, false);
        }

        public static int GiftCent(Member m, decimal cent)
        {
            m.cent += cent;
            m.centTotal += Math.Max(0, cent);
            return NextId();
        }
        #endregion

        #region 券号
        public static VoucherCode FindCode(string code) => Data.codes.FirstOrDefault(c => c.code == code) ?? throw new CrmRefused("券不存在:" + code);

        public static VoucherStock StockOf(VoucherCode code) => Data.vouchers.First(v => v.id == code.id);

        public static VoucherStock FindStock(string kind, string id) =>
            Data.vouchers.FirstOrDefault(v => v.kind == kind && v.id == id) ?? throw new CrmRefused("券类型不存在:" + id);

        /// <summary>
        /// Uses a coded voucher once; its password must match and it must have uses left.
        /// </summary>
        public static VoucherCode UseCode(string code, string password)
        {
            VoucherCode v = FindCode(code);
            if (v.password != (password ?? ""))
            {
                throw new CrmRefused("券密码错误");
            }
            if (v.uses <= 0 || v.state != "")
            {
                throw new CrmRefused("券不可用:" + code);
            }
            v.uses--;
            return v;
        }

        /// <summary>
        /// Reserves vouchers from stock; confirm issues their codes, cancel puts them back.
        /// </summary>
        public static GrantBill GrantPrepare(VoucherStock stock, int count)
        {
            if (count <= 0 || stock.stock < count)
            {
                throw new CrmRefused("可发放数量不足:" + stock.stock);
            }
            stock.stock -= count;
            GrantBill grant = new GrantBill { id = NextId(), stock = stock, count = count };
            grantBills.Add(grant);
            return grant;
        }

        public static GrantBill GrantStep(string kind, string sendBillId, string step)
        {
            GrantBill grant = grantBills.FirstOrDefault(g => g.id.ToString() == sendBillId && g.stock.kind == kind) ?? throw new CrmRefused("发放单不存在:" + sendBillId);
            if (grant.status != "prepare")
            {
                throw new CrmRefused("发放单" + sendBillId + "状态为" + grant.status);
            }
            if (step == "confirm")
            {
                for (int i = 0; i < grant.count; i++)
                {
                    grant.codes.Add(new VoucherCode { code = (kind == "YHJ" ? "Q" : "Z") + NextId().ToString("D6"), id = grant.stock.id });
                }
                Data.codes.AddRange(grant.codes);
            }
            else
            {
                grant.stock.stock += grant.count;
            }
            grant.status = step;
            return grant;
        }

        public static void Bind(Member m, IEnumerable<string> codes, bool bind)
        {
            List<VoucherCode> list = codes.Select(FindCode).ToList();
            if (list.Count == 0)
            {
                throw new CrmRefused("没有券号");
            }
            VoucherCode wrong = list.FirstOrDefault(v => bind ? v.vip != 0 && v.vip != m.id : v.vip != m.id);
            if (wrong != null)
            {
                throw new CrmRefused((bind ? "券已绑定其他会员:" : "券未绑定该会员:") + wrong.code);
            }
            list.ForEach(v => v.vip = bind ? m.id : 0);
        }

        public static Lottery FindLottery(string code) => Data.lotteries.FirstOrDefault(l => l.code == code) ?? throw new CrmRefused("奖券不存在:" + code);
        #endregion
    }
}
