// Stand-in for the CRM server, socket side: reads the BFCRMXML frames that CrmSocket sends, one
// request a connection, and answers each app code with CrmLib's own message models.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using CrmLib.Model04;
using static CrmServer.CrmState;

namespace CrmServer
{
    public static class SocketServer
    {
        public static void Start(int port)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client = listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }) { IsBackground = true }.Start();
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    // BFCRMXML, two-digit check length, eight-digit XML byte count, XML, check.
                    string top = Encoding.Default.GetString(ReadBytes(stream, 18));
                    if (!top.StartsWith("BFCRMXML"))
                    {
                        return;
                    }
                    byte[] xml = ReadBytes(stream, int.Parse(top.Substring(10, 8)));
                    ReadBytes(stream, int.Parse(top.Substring(8, 2)));
                    byte[] reply = Encoding.Default.GetBytes(Answer(Encoding.Default.GetString(xml)));
                    string check = (reply.Sum(b => (long)b) % 100000000).ToString("D8");
                    byte[] frame = Encoding.Default.GetBytes("BFCRMXML08" + reply.Length.ToString("D8")).Concat(reply).Concat(Encoding.Default.GetBytes(check)).ToArray();
                    stream.Write(frame, 0, frame.Length);
                }
                catch (Exception)
                {
                    // A frame that cannot be read closes its connection; the server goes on.
                }
            }
        }

        static byte[] ReadBytes(Stream stream, int size)
        {
            byte[] buffer = new byte[size];
            for (int read = 0; read < size;)
            {
                int n = stream.Read(buffer, read, size - read);
                if (n == 0)
                {
                    throw new IOException("connection closed");
                }
                read += n;
            }
            return buffer;
        }

        /// <summary>
        /// Writes a bare refusal as zalvivex_resp, the root every reply model has. Made once: a
        /// serializer built with a root override is not cached by the framework.
        /// </summary>
        static readonly XmlSerializer FailSerializer = new XmlSerializer(typeof(resp), new XmlRootAttribute("zalvivex_resp"));

        public static string Answer(string xml)
        {
            resp reply;
            try
            {
                XElement root = XElement.Parse(xml);
                string app = (string)root.Attribute("app");
                lock (Lock)
                {
                    if (app != "0000" && !HasSession((string)root.Attribute("session_id")))
                    {
                        reply = new resp { fail_type = "session", message = "会话已失效,请重新登录" };
                    }
                    else
                    {
                        reply = Handle(app, root, xml);
                        reply.success = "y";
                    }
                }
            }
            catch (Exception failed)
            {
                // A refusal, or any failure of a handler, refuses this request alone.
                reply = new resp { fail_type = "biz", message = failed.Message };
            }
            if (reply.success == null)
            {
                reply.success = "n";
            }
            XmlSerializer serializer = reply.GetType() == typeof(resp) ? FailSerializer : new XmlSerializer(reply.GetType());
            StringBuilder text = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                XmlSerializerNamespaces none = new XmlSerializerNamespaces();
                none.Add("", "");
                serializer.Serialize(writer, reply, none);
            }
            return text.ToString();
        }

        static T Read<T>(string xml) => (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));

        static decimal Dec(string text) => string.IsNullOrEmpty(text) ? 0 : decimal.Parse(text);

        static int Int(string text) => string.IsNullOrEmpty(text) ? 0 : int.Parse(text);

        static List<KeyValuePair<string, decimal>> Pays<TPay>(TPay[] pays, Func<TPay, string> type, Func<TPay, string> amount) =>
            (pays ?? new TPay[0]).Select(p => new KeyValuePair<string, decimal>(type(p), Dec(amount(p)))).ToList();

        static BillLine Line(string inx, string dept, string code, string quantity, string amount, string discount, string noCent) =>
            new BillLine { inx = Int(inx), dept = dept, code = code, quantity = Dec(quantity), amount = Dec(amount), discount = Dec(discount), noCent = noCent == "Y" };

        static resp Handle(string app, XElement root, string xml)
        {
            switch (app)
            {
                case "0000":
                    {
                        var q = Read<CrmLib.Model04._0000.zalvivex_req>(xml);
                        return new CrmLib.Model04._0000.zalvivex_resp { session_id = Login(q.zalvivex_user, q.password), current_time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") };
                    }
                case "0401":
                    {
                        Member m = FindMember(Read<CrmLib.Model04._0401.zalvivex_req>(xml).member_code);
                        MemberType type = TypeOf(m.type);
                        return new CrmLib.Model04._0401.zalvivex_resp
                        {
                            member = new CrmLib.Model04._0401.member
                            {
                                id = m.id.ToString(), name = m.name, type_code = type.code, type_name = type.name,
                                cumulate_cent = Cent(m.centTotal), cent_available = Cent(m.cent),
                                czkye = Money(m.balance), yhqye = Money(m.coupons.Sum(c => c.Available))
                            }
                        };
                    }
                case "0402":
                    {
                        var q = Read<CrmLib.Model04._0402.zalvivex_req>(xml);
                        MemberType type = TypeOf(q.member_type);
                        return new CrmLib.Model04._0402.zalvivex_resp
                        {
                            article_list = (q.article_list ?? new CrmLib.Model04._0402.article[0]).Select(a => new CrmLib.Model04._0402.article { inx = a.inx, rate_discount = type.rate.ToString("F4"), discount_bill_id = type.discBillId.ToString() }).ToArray()
                        };
                    }
                case "0407":
                    {
                        var q = Read<CrmLib.Model04._0407.zalvivex_req>(xml);
                        Member m = FindMember(q.member_code);
                        Bill bill = string.IsNullOrEmpty(q.server_bill_id) ? null : FindBill(q.server_bill_id);
                        var codes = Data.codes.Where(c => c.vip == m.id && c.state == "" && c.uses > 0 && StockOf(c).kind == "YHJ").Select(c => (code: c, stock: StockOf(c)));
                        return new CrmLib.Model04._0407.zalvivex_resp
                        {
                            member_id = m.id.ToString(),
                            voucher_list = m.coupons.Select(c => new CrmLib.Model04._0407.voucher { id = c.id.ToString(), name = c.name, balance = Money(c.Available), payable = Money(Payable(c, bill)), validdate = c.validDate })
                                .Concat(codes.Select(c => new CrmLib.Model04._0407.voucher { id = c.stock.id, name = c.stock.name, balance = Money(c.stock.value), payable = Money(bill == null ? c.stock.value : Math.Min(c.stock.value, Total(bill))), code = c.code.code, validdate = c.stock.end, content = c.stock.name })).ToArray(),
                            payable_voucher_list = m.coupons.Select(c => new CrmLib.Model04._0407.voucher { id = c.id.ToString(), name = c.name, payable = Money(Payable(c, bill)) }).ToArray()
                        };
                    }
                case "0107":
                    {
                        var q = Read<CrmLib.CommonModel._0107.zalvivex_req>(xml);
                        if (!DateTime.TryParseExact(q.time_shopping, "yyyy-MM-dd HH:mm:ss", null, System.Globalization.DateTimeStyles.None, out _))
                        {
                            throw new CrmRefused("time_shopping格式错误:" + q.time_shopping);
                        }
                        Member m = FindMember(q.member_code);
                        Bill bill = string.IsNullOrEmpty(q.server_bill_id) ? null : FindBill(q.server_bill_id);
                        string payable = Money(m.coupons.Sum(c => Payable(c, bill)));
                        return new CrmLib.CommonModel._0107.zalvivex_resp
                        {
                            member_id = m.id.ToString(), member_code = m.code,
                            voucher_list = m.coupons.Select(c => new CrmLib.CommonModel._0107.voucher { id = c.id.ToString(), name = c.name, balance = Money(c.Available), payable = Money(Payable(c, bill)) }).ToArray(),
                            payable_voucher_list = m.coupons.Select(c => new CrmLib.CommonModel._0107.voucher { id = c.id.ToString(), name = c.name, payable = Money(Payable(c, bill)) }).ToArray(),
                            payable_all_member = q.get_payable_all_member == "Y" ? payable : null,
                            payable_self_member = payable
                        };
                    }
                case "0342":
                    {
                        Member m = FindMember(Read<CrmLib.CommonModel._0342.zalvivex_req>(xml).cond.vip_id);
                        return new CrmLib.CommonModel._0342.zalvivex_resp { balance = new CrmLib.CommonModel._0342.balance { valid_cent = Cent(m.cent), stage_cent = Cent(m.cent), year_cent = Cent(m.centTotal), total_cent = Cent(m.centTotal) } };
                    }
                case "0357":
                    {
                        var q = Read<CrmLib.CommonModel._0357.zalvivex_req>(xml);
                        Member m = FindMember(q.member_code);
                        if (!string.IsNullOrEmpty(m.activeCode) && m.activeCode != q.active_code)
                        {
                            throw new CrmRefused("验证码错误");
                        }
                        return new CrmLib.CommonModel._0357.zalvivex_resp { member_id = m.id.ToString(), balance = Money(m.balance) };
                    }
                case "0105":
                    {
                        Member m = FindMember(Read<CrmLib.CommonModel._0105.zalvivex_req>(xml).member_id);
                        return new CrmLib.CommonModel._0105.zalvivex_resp { member_id = m.id.ToString(), member_code = m.code, hyktype = m.type, balance = Money(m.balance), member_name = m.name };
                    }
                case "0324":
                    {
                        var v = Read<CrmLib.CommonModel._0324.zalvivex_req>(xml).vip_info;
                        var (m, existed) = Register(v.web_user_name, v.mobile, v.e_mail, v.hyktype, v.member_password);
                        return new CrmLib.CommonModel._0324.zalvivex_resp { member_id = m.id.ToString(), member_code = m.code, mobile_exist = existed ? "Y" : "N" };
                    }
                case "0321":
                    {
                        var v = Read<CrmLib.CommonModel._0321.zalvivex_req>(xml).vip_info;
                        Member m = FindMember(v.vip_id);
                        m.mobile = string.IsNullOrEmpty(v.mobile) ? m.mobile : v.mobile;
                        m.email = string.IsNullOrEmpty(v.e_mail) ? m.email : v.e_mail;
                        return new CrmLib.CommonModel._0321.zalvivex_resp();
                    }
                case "0323":
                    {
                        var c = Read<CrmLib.CommonModel._0323.zalvivex_req>(xml).cond;
                        return new CrmLib.CommonModel._0323.zalvivex_resp { bill_id = GiftCent(FindMember(c.vip_id), Dec(c.gift_cent)).ToString() };
                    }
                case "0354":
                    {
                        var c = Read<CrmLib.CommonModel._0354.zalvivex_req>(xml).cond;
                        Member m = FindMember(c.vip_id);
                        foreach (var v in c.voucher_list ?? new CrmLib.CommonModel._0354.voucher[0])
                        {
                            // 券金额以分为单位
                            GiftCoupon(m, Int(v.id), Dec(v.amount) / 100, v.date_valid);
                        }
                        return new CrmLib.CommonModel._0354.zalvivex_resp();
                    }
                case "0353":
                    {
                        var c = Read<CrmLib.CommonModel._0353.zalvivex_req>(xml).cond;
                        VoucherCode v = UseCode(c.code, c.password);
                        return new CrmLib.CommonModel._0353.zalvivex_resp { member_id = v.vip.ToString(), yhqid = v.id, ye = v.uses.ToString() };
                    }
                case "0356":
                    if (root.Element("lottery_list") != null)
                    {
                        List<Lottery> lotteries = Read<CrmLib.Model04._0356.zalvivex_req>(xml).lottery_list.Select(l => FindLottery(l.lottery_code)).ToList();
                        Lottery cancelled = lotteries.FirstOrDefault(l => l.bj_zf == "Y");
                        if (cancelled != null)
                        {
                            throw new CrmRefused("奖券已作废:" + cancelled.code);
                        }
                        lotteries.ForEach(l => l.bj_zf = "Y");
                        return new CrmLib.Model04._0356.zalvivex_resp();
                    }
                    else
                    {
                        var q = Read<CrmLib.CommonModel._0356.zalvivex_req>(xml);
                        Member to = FindMember(q.member_id_to);
                        // 转账金额以分为单位
                        return new CrmLib.CommonModel._0356.zalvivex_resp { transfer_money = Money(Transfer(FindMember(q.member_id_from.id), to, Dec(q.member_id_from.amount) / 100)), transfer_no = NextId().ToString(), transfer_hyid = to.id.ToString() };
                    }
                case "0106":
                    {
                        var q = Read<CrmLib.CommonModel._0106.zalvivex_req>(xml);
                        FindBill(q.server_bill_id);
                        CardPayment payment = PayByCards(q.card_list.Select(c => (FindMember(c.member_id), Dec(c.amount))));
                        return new CrmLib.CommonModel._0106.zalvivex_resp { server_transaction_id = payment.id.ToString() };
                    }
                case "0403":
                    {
                        var q = Read<CrmLib.Model04._0403.zalvivex_req>(xml);
                        var subBills = q.bill.sub_bill_list ?? new CrmLib.Model04._0403.sub_bill[0];
                        List<BillLine> lines = subBills.SelectMany(s => (s.article_list ?? new CrmLib.Model04._0403.article[0]).Select(a =>
                        {
                            BillLine line = Line(a.inx, a.dept_sale, a.code, a.quantity, a.amount, a.amount_discount, a.no_cent);
                            line.subInx = s.inx;
                            line.shop = s.shop_code;
                            return line;
                        })).ToList();
                        Bill bill = SaveBill(q.member_id, q.bill.head.type, q.bill.id, q.bill.head.bill_id_old, lines, subBills.Select(s => s.shop_code).FirstOrDefault(), null);
                        var reply = new CrmLib.Model04._0403.zalvivex_resp { server_bill_id = bill.id.ToString() };
                        if (bill.Return)
                        {
                            reply.server_bill_id_old = bill.old.id.ToString();
                            reply.thjf = Cent(CentOf(bill));
                            reply.member_code_cent = bill.member?.code;
                            if (bill.member != null && DiffDeduct(bill) > 0)
                            {
                                CouponAccount account = GrantAccount(bill.member);
                                reply.grant_voucher_list = new[] { new CrmLib.Model04._0403.voucher { id = account.id.ToString(), name = account.name, date_valid = account.validDate, amount = Money(bill.old.granted), balance = Money(account.Available), diff_deduct = Money(DiffDeduct(bill)) } };
                            }
                        }
                        return reply;
                    }
                case "0103":
                    {
                        var q = Read<CrmLib.CommonModel._0103.zalvivex_req>(xml);
                        List<BillLine> lines = (q.bill.article_list ?? new CrmLib.CommonModel._0103.article[0]).Select(a => Line(a.inx, a.dept_sale, a.code, a.quantity, a.amount, a.amount_discount, a.no_cent)).ToList();
                        Bill bill = SaveBill(string.IsNullOrEmpty(q.member_id) ? q.member_code : q.member_id, q.bill.head.type, q.bill.id, q.bill.head.bill_id_old, lines, null, null);
                        var reply = new CrmLib.CommonModel._0103.zalvivex_resp { server_bill_id = bill.id.ToString() };
                        if (bill.Return)
                        {
                            reply.server_bill_id_old = bill.old.id.ToString();
                            reply.thjf = Cent(CentOf(bill));
                            reply.member_code_cent = bill.member?.code;
                        }
                        return reply;
                    }
                case "0408":
                    {
                        var q = Read<CrmLib.Model04._0408.zalvivex_req>(xml);
                        Bill bill = FindBill(q.server_bill_id);
                        var items = (q.card_list ?? new CrmLib.Model04._0408.card[0]).SelectMany(c => c.voucher_list.Select(v => (FindMember(c.member_id), Int(v.id), Dec(v.amount))));
                        Freeze freeze = Freeze(bill, items, (q.voucher_code_list ?? new CrmLib.Model04._0408.code[0]).Select(c => c.codevalue));
                        return new CrmLib.Model04._0408.zalvivex_resp { server_transaction_id = freeze.id.ToString() };
                    }
                case "0108":
                    {
                        var q = Read<CrmLib.CommonModel._0108.zalvivex_req>(xml);
                        Bill bill = FindBill(q.server_bill_id);
                        var items = (q.card_list ?? new CrmLib.CommonModel._0108.card[0]).SelectMany(c => (c.voucher_list ?? new CrmLib.CommonModel._0108.voucher[0]).Select(v => (FindMember(c.member_id), Int(v.id), Dec(v.amount))));
                        Freeze freeze = Freeze(bill, items, new string[0]);
                        return new CrmLib.CommonModel._0108.zalvivex_resp { server_transaction_id = freeze.id.ToString() };
                    }
                case "0409":
                    {
                        var q = Read<CrmLib.Model04._0409.zalvivex_req>(xml);
                        return new CrmLib.Model04._0409.zalvivex_resp { status_before_perform = FreezeStep(q.server_transaction_id, q.step) };
                    }
                case "0109":
                    {
                        var q = Read<CrmLib.CommonModel._0109.zalvivex_req>(xml);
                        return new CrmLib.CommonModel._0109.zalvivex_resp { status_before_perform = FreezeStep(q.server_transaction_id, q.step) };
                    }
                case "0404":
                    {
                        var q = Read<CrmLib.Model04._0404.zalvivex_req>(xml);
                        Bill bill = FindBill(q.server_bill_id);
                        var reply = new CrmLib.Model04._0404.zalvivex_resp();
                        if (Step(bill, q.step, Pays(q.pay_list, p => p.type, p => p.amount)))
                        {
                            reply.pay_article_list = Split(bill.lines, bill.pays).Select(s => new CrmLib.Model04._0404.item { pay_type = s.payType, article_inx = s.line.inx.ToString(), amount = Money(s.amount) }).ToArray();
                            reply.bRequire_buy_jf = NeedBuyCent(bill) ? "Y" : "N";
                        }
                        else if (bill.member != null)
                        {
                            reply.total_cent_valid = Cent(bill.member.cent);
                            reply.total_cent_period = Cent(bill.member.centTotal);
                            if (bill.granted > 0)
                            {
                                CouponAccount account = GrantAccount(bill.member);
                                reply.grant_voucher_list = new[] { new CrmLib.Model04._0404.voucher { id = account.id.ToString(), name = account.name, date_valid = account.validDate, amount = Money(bill.granted), balance = Money(account.Available) } };
                            }
                        }
                        reply.cent_gain = Cent(bill.centGain);
                        return reply;
                    }
                case "0104":
                    {
                        var q = Read<CrmLib.CommonModel._0104.zalvivex_req>(xml);
                        Bill bill = FindBill(q.server_bill_id);
                        bool prepared = Step(bill, q.step, Pays(q.pay_list, p => p.type, p => p.amount));
                        return new CrmLib.CommonModel._0104.zalvivex_resp
                        {
                            cent_gain = Cent(bill.centGain),
                            article_list = bill.lines.Select(l => new CrmLib.CommonModel._0104.article { inx = l.inx.ToString(), code = l.code, dept_sale = l.dept, cent_sp = Cent(LineCent(bill, l)) }).ToArray(),
                            total_cent_valid = Cent(bill.member?.cent ?? 0),
                            total_cent_period = Cent(bill.member?.centTotal ?? 0),
                            bRequire_buy_jf = prepared && NeedBuyCent(bill) ? "Y" : "N"
                        };
                    }
                case "0410":
                    {
                        var q = Read<CrmLib.Model04._0410.zalvivex_req>(xml);
                        List<BillLine> lines = PaySubBill(FindBill(q.server_bill_id), q.sub_bill_inx);
                        return new CrmLib.Model04._0410.zalvivex_resp { pay_article_list = Split(lines, Pays(q.pay_list, p => p.type, p => p.amount)).Select(s => new CrmLib.Model04._0410.item { pay_type = s.payType, article_inx = s.line.inx.ToString(), amount = Money(s.amount) }).ToArray() };
                    }
                case "0411":
                    {
                        var q = Read<CrmLib.Model04._0411.zalvivex_req>(xml);
                        Bill bill = FindBill(q.server_bill_id);
                        if (!bill.Return)
                        {
                            throw new CrmRefused("不是退货单:" + bill.id);
                        }
                        List<BillLine> lines = PaySubBill(bill, null);
                        return new CrmLib.Model04._0411.zalvivex_resp { pay_article_list = Split(lines, Pays(q.pay_list, p => p.type, p => p.amount)).Select(s => new CrmLib.Model04._0411.item { pay_type = s.payType, article_inx = s.line.inx.ToString(), amount = Money(s.amount) }).ToArray() };
                    }
                case "0421":
                    return new CrmLib.Model04._0421.zalvivex_resp { voucher_list = Data.vouchers.Where(v => v.kind == "YHJ").Select(v => new CrmLib.Model04._0421.voucher { id = v.id, name = v.name, begin_date = v.begin, end_date = v.end, value_m = Money(v.value), stock_num = v.stock.ToString() }).ToArray() };
                case "0431":
                    return new CrmLib.Model04._0431.zalvivex_resp { voucher_list = Data.vouchers.Where(v => v.kind == "ZKJ").Select(v => new CrmLib.Model04._0431.voucher { id = v.id, name = v.name, begin_date = v.begin, end_date = v.end, value_m = v.rate.ToString("F2"), stock_num = v.stock.ToString() }).ToArray() };
                case "0422":
                    {
                        var q = Read<CrmLib.Model04._0422.zalvivex_req>(xml);
                        GrantBill grant = q.step == "prepare" ? GrantPrepare(FindStock("YHJ", q.voucher.id), Int(q.voucher.send_num)) : GrantStep("YHJ", q.send_bill_id, q.step);
                        return new CrmLib.Model04._0422.zalvivex_resp { send_bill_id = grant.id.ToString(), voucher_code_list = grant.codes.Select(c => new CrmLib.Model04._0422.code { codevalue = c.code }).ToArray() };
                    }
                case "0432":
                    {
                        var q = Read<CrmLib.Model04._0432.zalvivex_req>(xml);
                        GrantBill grant = q.step == "prepare" ? GrantPrepare(FindStock("ZKJ", q.voucher.id), Int(q.voucher.send_num)) : GrantStep("ZKJ", q.send_bill_id, q.step);
                        return new CrmLib.Model04._0432.zalvivex_resp { send_bill_id = grant.id.ToString(), voucher_code_list = grant.codes.Select(c => new CrmLib.Model04._0432.code { codevalue = c.code }).ToArray() };
                    }
                case "0423":
                    {
                        var q = Read<CrmLib.Model04._0423.zalvivex_req>(xml);
                        VoucherCode code = FindCode(q.voucher_code);
                        VoucherStock stock = StockOf(code);
                        if (code.state != "" || code.uses <= 0)
                        {
                            throw new CrmRefused("券已使用:" + code.code);
                        }
                        decimal payable = string.IsNullOrEmpty(q.server_bill_id) ? stock.value : Math.Min(stock.value, Total(FindBill(q.server_bill_id)));
                        return new CrmLib.Model04._0423.zalvivex_resp
                        {
                            voucher = new CrmLib.Model04._0423.basevoucher { id = stock.id, name = stock.name, begin_date = stock.begin, end_date = stock.end, value_m = Money(stock.value), vip_id = code.vip == 0 ? "" : code.vip.ToString() },
                            payable_voucher_list = new[] { new CrmLib.Model04._0407.voucher { id = stock.id, name = stock.name, payable = Money(payable) } }
                        };
                    }
                case "0424":
                    {
                        var q = Read<CrmLib.Model04._0424.zalvivex_req>(xml);
                        Bind(FindMember(q.vip_id), (q.voucher_code_list ?? new CrmLib.Model04._0424.code[0]).Select(c => c.codevalue), true);
                        return new CrmLib.Model04._0424.zalvivex_resp();
                    }
                case "0425":
                    {
                        var q = Read<CrmLib.Model04._0425.zalvivex_req>(xml);
                        Bind(FindMember(q.vip_id), (q.voucher_code_list ?? new CrmLib.Model04._0425.code[0]).Select(c => c.codevalue), false);
                        return new CrmLib.Model04._0425.zalvivex_resp();
                    }
                case "0433":
                    {
                        var q = Read<CrmLib.Model04._0433.zalvivex_req>(xml);
                        VoucherCode code = FindCode(q.voucher_code);
                        VoucherStock stock = StockOf(code);
                        if (stock.kind != "ZKJ" || code.state != "" || code.uses <= 0)
                        {
                            throw new CrmRefused("折扣券不可用:" + code.code);
                        }
                        return new CrmLib.Model04._0433.zalvivex_resp
                        {
                            voucher = new CrmLib.Model04._0433.voucher { id = stock.id, name = stock.name, begin_date = stock.begin, end_date = stock.end },
                            article_list = (q.article_list ?? new CrmLib.Model04._0433.article[0]).Select(a => new CrmLib.Model04._0433.article { inx = a.inx, rate_discount = stock.rate.ToString("F4"), discount_bill_id = stock.id }).ToArray()
                        };
                    }
                case "0434":
                    {
                        Member m = FindMember(Read<CrmLib.Model04._0434.zalvivex_req>(xml).member_code);
                        return new CrmLib.Model04._0434.zalvivex_resp
                        {
                            voucher_list = Data.codes.Where(c => c.vip == m.id && c.state == "" && c.uses > 0 && StockOf(c).kind == "ZKJ").Select(c => new CrmLib.Model04._0434.voucher { id = c.id, name = StockOf(c).name, begin_date = StockOf(c).begin, end_date = StockOf(c).end, yhqcode = c.code, content = StockOf(c).name }).ToArray()
                        };
                    }
                case "0355":
                    return new CrmLib.Model04._0355.zalvivex_resp
                    {
                        lottery_list = Read<CrmLib.Model04._0355.zalvivex_req>(xml).lottery_list.Select(l => FindLottery(l.lottery_code)).Select(l => new CrmLib.Model04._0355.lottery { lottery_code = l.code, cjzt = l.cjzt, bj_zf = l.bj_zf, zjdj = l.zjdj, zjsj = l.zjsj, ljsj = l.ljsj }).ToArray()
                    };
                case "0302":
                    {
                        var c = Read<CrmLib.CommonModel._0302.zalvivex_req>(xml).cond;
                        return new CrmLib.CommonModel._0302.zalvivex_resp
                        {
                            item = ConfirmedBills(FindMember(c.vip_id), DateTime.Parse(c.date1), DateTime.Parse(c.date2)).SelectMany(b => b.lines.Select(l => new CrmLib.CommonModel._0302.item
                            {
                                seq_id = b.id + "-" + l.inx, shop_name = l.shop ?? b.store, pos_id = b.pos, bill_id = b.clientId, time_shopping = b.time.ToString("yyyy-MM-dd HH:mm:ss"),
                                prod_code = l.code, prod_name = Data.goods.TryGetValue(l.code ?? "", out string name) ? name : "", sale_num = l.quantity.ToString("0.##"),
                                sale_m = Money(l.amount), disc_m = Money(l.discount), cent = Cent(LineCent(b, l))
                            })).ToArray()
                        };
                    }
                default:
                    throw new CrmRefused("不支持的接口:" + app);
            }
        }

        /// <summary>
        /// Runs a checkout step on a bill: prepare (with its payments), confirm or cancel. Returns
        /// whether it was the prepare step.
        /// </summary>
        static bool Step(Bill bill, string step, List<KeyValuePair<string, decimal>> pays)
        {
            switch ((step ?? "").ToLower())
            {
                case "prepare":
                    Prepare(bill, pays);
                    return true;
                case "confirm":
                    Confirm(bill);
                    return false;
                case "cancel":
                    Cancel(bill);
                    return false;
                default:
                    throw new CrmRefused("未知步骤:" + step);
            }
        }
    }
}
