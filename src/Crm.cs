/*
 * Crm gives a point-of-sale one object for member lookup, discounts, coupons, stored-value cards,
 * points and sale-bill settlement, and routes every call by the ModelType given to the
 * constructor. In B2CWEBZQJ mode most calls go through a static SOAP proxy, PosWebService, whose
 * credentials ride in a CrmSoapHeader. In the O2OQZJ and B2CQZJ modes, each call fills a
 * zalvivex_req model, turns it into XML with XMLHelper, sends it through CrmSocket and reads back
 * the matching zalvivex_resp. Socket calls first pass CheckLogin, which logs in when needed and
 * caches the session id in a static field that all instances share. When a reply reports a session
 * failure, IsSessionTimeOut clears that id and the calling method calls itself again, so it logs
 * in anew and resends the same request. Most methods return null or false on failure and leave the
 * reason in the ref msg string; sale flows start with SaveSP, whose server bill id feeds QueryYHJ,
 * CouponFreezePrepare, CZKDeal and OrderPrepareOrConfirm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrmLib.CrmWebService;
using CrmLib.Model04._0000;
using System.Xml.Serialization;
using CrmLib.Result;
using CrmLib.Param;

namespace CrmLib
{
    /// <summary>
    /// Crm keeps two kinds of connection state. Static fields hold the SOAP proxy, its header and
    /// the session id, and every instance in the process shares them. Per-instance fields hold the
    /// socket, its address and the login request, and only the socket-mode branch of the
    /// constructor fills them.
    /// </summary>
    class Crm : CrmLib.ICrmHY, CrmLib.ICrmOrder, CrmLib.IDisCard
    {
        /********数据成员********************/
        private string IP;//webservice接口
        /// <summary>
        /// IP and Port are copied from the constructor only in socket mode, and their one use is
        /// building crmsocket; in B2CWEBZQJ mode they stay empty and zero.
        /// </summary>
        private int Port;//webservice端口
        /// <summary>
        /// This field is static, so one login serves every Crm instance. An empty value means not
        /// logged in and makes CheckLogin call Login. IsSessionTimeOut empties it when the server
        /// rejects the session. Each socket-mode construction overwrites it with its session_id
        /// argument, or with empty when that argument is null or empty.
        /// </summary>
        private static string session_id = "";//CRM平台会话ID
        /// <summary>
        /// This stays null in B2CWEBZQJ mode. In this class it is used by Login and by code that
        /// has already passed CheckLogin.
        /// </summary>
        private CrmSocket crmsocket = null;//连接收银系统的socket对象
        /// <summary>
        /// Login serializes this request object as it is. It is set only in socket mode and keeps
        /// the caller's reference rather than a copy. In B2CWEBZQJ mode it stays null, so Login
        /// reports that it cannot log in.
        /// </summary>
        private Model04._0000.zalvivex_req login;//全渠道登录信息
        /// <summary>
        /// This chooses the branch in every method that has more than one implementation; the code
        /// compares it against B2CWEBZQJ, O2OQZJ and B2CQZJ.
        /// </summary>
        private ModelType ModelType;

        /// <summary>
        /// This holds a copy of all constructor arguments, with the login request rebuilt field by
        /// field. CZKDeal reads it when it asks CrmObj for the cash-card object.
        /// </summary>
        private CrmConfig _config;
        
        /// <summary>
        /// 如果使用webservice则是
        /// </summary>
        private static PosWebService posWebService;
        /// <summary>
        /// crmSoapHeader, posWebService and serviceUrl are static. Constructing any B2CWEBZQJ
        /// instance therefore replaces the proxy and header that every other instance uses. The
        /// header carries the login user and password on each SOAP call.
        /// </summary>
        private static CrmSoapHeader crmSoapHeader;
        private static string serviceUrl;
        /// <summary>
        /// The constructor reads login's fields before it branches, so login must not be null in
        /// either mode. Apart from _config, it fills only the fields that belong to the chosen
        /// transport.
        /// </summary>
        public Crm(string session_id, string ip, int port, string webServiceUrl, Model04._0000.zalvivex_req login, ModelType modeltype)
        {
            _config = new CrmConfig();
            _config.IP = ip;
            _config.ModelType = modeltype;
            _config.port = port;
            _config.Session_id = session_id;
            _config.WebServiceUrl = webServiceUrl;
            // _config gets its own zalvivex_req holding the user, company, password and session_id
            // from login. Later changes to the caller's object therefore do not reach _config,
            // though this.login in socket mode still points at the caller's object.
            _config.login = new CrmLib.Model04._0000.zalvivex_req { zalvivex_user = login.zalvivex_user, company = login.company, password = login.password, session_id = login.session_id };
            // B2CWEBZQJ sets up only the SOAP proxy. IP, Port, this.login and crmsocket keep their
            // defaults, which is why the socket-only methods cannot log in on an instance built in
            // this mode.
            if (modeltype == ModelType.B2CWEBZQJ)
            {
                this.ModelType = modeltype;
                serviceUrl = webServiceUrl;
                // The header takes the user and password from login, and the company and session
                // fields of login play no part in this mode.
                crmSoapHeader = new CrmSoapHeader();
                crmSoapHeader.UserId = login.zalvivex_user;
                crmSoapHeader.Password = login.password;
                posWebService = new PosWebService();
                // The endpoint URL and the header are attached to the shared proxy once here, and
                // every later posWebService call in any instance reuses them.
                posWebService.Url = webServiceUrl;
                posWebService.CrmSoapHeaderValue = crmSoapHeader;
            }
            else
            {
                IP = ip;
                Port = port;
                this.login = login;
                // This writes the shared static session id. A new socket-mode instance therefore
                // resets the session for all instances, and a null or empty argument forces the
                // next CheckLogin to log in again.
                Crm.session_id = string.IsNullOrEmpty(session_id) ? "" : session_id;
                this.ModelType = modeltype;
                crmsocket = new CrmSocket(IP, Port);
            }
        }
        #region session_id功能
        #region 登录功能
        /// <summary>
        /// 登录CRM平台
        /// </summary>
        /// <param name="msg"></param>
        private void Login(ref string msg)
        {
            // this.login is null in B2CWEBZQJ mode, which sends control to the else branch with
            // the cannot-login message.
            if (this.login != null)
            {
                string html_str = XMLHelper.Serialize(login);
                // Send reports transport failures by putting text into msg. A non-empty msg
                // returns here and leaves session_id unchanged, so CheckLogin sees the login as
                // failed.
                string keySend = crmsocket.Send(html_str, ref msg);
                if (msg != "")
                    return;
                // The reply is read as a zalvivex_resp, and its session_id becomes the shared
                // session. If the server returns no session id, the field stays empty and
                // CheckLogin treats the attempt as failed.
                zalvivex_resp model = (CrmLib.Model04._0000.zalvivex_resp)XMLHelper.Deserialize(keySend, typeof(CrmLib.Model04._0000.zalvivex_resp));
                session_id = model.session_id;
            }
            else
            {
                msg = "不能登录";
            }
        }
        /// <summary>
        /// 检测是否登录
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool CheckLogin(ref string msg)
        {
            // A cached session skips the login round trip entirely. On that path msg is not
            // touched, so it keeps whatever text the caller passed in.
            if (string.IsNullOrEmpty(session_id))
            {
                Login(ref msg);
                // Login can fail quietly by storing an empty session id from the reply, so the
                // field is checked again rather than trusting msg alone.
                if (string.IsNullOrEmpty(session_id))
                {
                    // The fixed prefix is put in front of any transport message left by Login, so
                    // the caller sees both the login failure and its cause.
                    msg = "登录失败 or　没有登录" + msg;
                    return false;
                }
            }
            return true;
        }
        #region webservice
        /// <summary>
        /// 判断是否需要再次登录
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool IsSessionTimeOut(string type)
        {
            // A fail_type counts as a timeout only when it equals "session" in any letter case;
            // "SESSION", for example, lowers to "session" and returns true. Clearing session_id
            // here makes the caller's recursive retry pass through Login again. Any other
            // fail_type leaves the session alone, and the caller reports resp.message.
            if (type.ToLower().Equals("session"))
            {
                session_id = "";
                return true;
            }
            return false;
        }
        #endregion
        /// <summary>
        /// 获取当前的sessionID
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentSessionID()
        {
            // This returns the shared static value. It reflects the most recent login or
            // constructor write by any instance, and it is empty before the first one.
            return session_id;
        }
        #endregion
        /// <summary>
        /// 查询会员卡
        /// </summary>
        /// <param name="hyk_no">会员卡号</param>
        /// <param name="msg">错误信息</param>
        /// <returns></returns>
        public HYInfo QueryHY(string hyk_no, ref string msg)
        {
            // This is the socket path only. The request carries the card number as member_code
            // together with the cached session id.
            if (CheckLogin(ref msg))
            {
                Model04._0401.zalvivex_req model = new Model04._0401.zalvivex_req { app = "0401", member_code = hyk_no, session_id = session_id };
                string html_str = XMLHelper.Serialize(model);
                string html_get = crmsocket.Send(html_str, ref msg);
                // Only an empty reply stops here. The msg from Send is not read on this path, so
                // any reply text that came back is parsed.
                if (string.IsNullOrEmpty(html_get))
                {
                    return null;
                }
                // hy is returned even when the server refuses the card or the cast gives null. An
                // HYInfo with no fields set, together with a non-empty msg, therefore means
                // failure, and callers need to check msg rather than null.
                HYInfo hy = new HYInfo();
                Model04._0401.zalvivex_resp resp = null;
                try
                {
                    resp = XMLHelper.Deserialize(html_get, typeof(Model04._0401.zalvivex_resp)) as Model04._0401.zalvivex_resp;
                    if (resp != null)
                    {
                        // success is upper-cased before it is compared with OperateType.Yes, so
                        // the flag's letter case does not matter. Every response check in this
                        // class uses the same test.
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // On success the member fields are copied one for one from resp.member
                            // into hy, with no conversion.
                            hy.memberid = resp.member.id;
                            hy.name = resp.member.name;
                            hy.type_code = resp.member.type_code;
                            hy.type_name = resp.member.type_name;
                            hy.date_valid = resp.member.date_valid;
                            hy.discount_method = resp.member.discount_method;
                            hy.lastdate_shopping = resp.member.lastdate_shopping;
                            hy.save_shopping_detail = resp.member.save_shopping_detail;
                            hy.permit_voucher = resp.member.permit_voucher;
                            hy.permit_valuedcard = resp.member.permit_valuedcard;
                            //yhq多出的
                            hy.cumulate_cent = resp.member.cumulate_cent;
                            hy.cent_available = resp.member.cent_available;
                            hy.cent_period = resp.member.cent_period;
                            hy.cent_bn = resp.member.cent_bn;
                            //czk多出的
                            hy.czkye = resp.member.czkye;
                            hy.yhqye = resp.member.yhqye;
                            hy.hello = resp.member.hello;
                            hy.xfje = resp.member.xfje;
                            hy.xfje_max = resp.member.xfje_max;
                        }
                        else
                        {
                            // On a session failure the cached id is cleared and the method calls
                            // itself with the same card number. That call logs in again and
                            // resends, and its result is returned as it is.
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return QueryHY(hyk_no, ref  msg);
                            }
                            msg = resp.message;
                        }
                    }
                    return hy;
                }
                catch (Exception ex)
                {
                    // A parse or cast exception ends up as msg with a null result; the half-filled
                    // hy is dropped.
                    msg = ex.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 查询折扣
        /// </summary>
        /// <param name="vipId">会员ID</param>
        /// <param name="member_type">会员折扣类型</param>
        /// <param name="SP">商品</param>
        /// <param name="msg">错误信息</param>
        /// <returns></returns>
        public MemberDiscount MemberDiscount(int vipId, int member_type, CrmLib.Param.sp[] SP, ref string msg)
        {
            // There are two implementations: the GetArticleVipDisc SOAP call in B2CWEBZQJ mode,
            // and a socket request in the other modes. Both return a MemberDiscount whose articles
            // carry inx so the caller can match each rate to its line.
            if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
            {
                List<DeptArticleCode> deptList = new List<DeptArticleCode>();
                ArticleVipDisc[] outArr = null;
                string mdid = "";
                int i = 0;
                // A null or empty SP sends an empty department/article list and an empty store
                // code to the service.
                if (SP != null && SP.Length > 0)
                {
                    // Each item becomes a department and article code pair. mdid is overwritten on
                    // every pass, so only the last item's crmmdcode is sent as the store.
                    foreach (sp s in SP)
                    {
                        deptList.Add(new DeptArticleCode { ArticleCode = s.spcode, DeptCode = s.bmdm });
                        mdid = s.crmmdcode;
                    }
                }
                // msg is passed as out here, so the service's message replaces whatever text the
                // caller put in.
                bool result = posWebService.GetArticleVipDisc(vipId, member_type, mdid, deptList.ToArray(), out msg, out outArr);
                if (result)
                {
                    MemberDiscount discount = new MemberDiscount();
                    // member_type is echoed back as text so that callers can check which member
                    // type the rates apply to.
                    discount.member_type = member_type.ToString();

                    List<CrmLib.Result.article> articleList = new List<Result.article>();
                    if (outArr != null)
                    {
                        // Output entries pair with SP by position: the i-th discount from the
                        // service takes SP[i].inx. The service's array is therefore taken to
                        // follow the order of the request list.
                        i = 0;
                        foreach (ArticleVipDisc item in outArr)
                        {
                            // Rates are formatted with four decimals; a DiscRate of 0.95 becomes
                            // "0.9500", and MultiDiscRate is formatted the same way. The bill id
                            // and precision type become their plain ToString text.
                            articleList.Add(new CrmLib.Result.article()
                            {

                                inx = SP[i].inx,
                                discount_bill_id = item.DiscBillId.ToString(),
                                rate_discount = item.DiscRate.ToString("F4"),//折扣
                                zkjd = item.PrecisionType.ToString(),
                                rate_discount_mul = item.MultiDiscRate.ToString("F4")
                            });
                            i++;
                        }
                    }
                    discount.article = articleList.ToArray();
                    return discount;
                }
                else
                {
                    // A refused call returns null, and the reason is in msg from the service's out
                    // parameter.
                    return null;
                }
            }
            else
            {
                #region Other
                // In socket mode the whole request sits inside a try block, so exceptions from
                // serializing or parsing come back as null with the exception text in msg.
                if (CheckLogin(ref msg))
                {
                    try
                    {
                        List<Model04._0402.article> articleList = new List<Model04._0402.article>();

                        // Request articles carry department, article code, line index, and sh_code
                        // as company; a null or empty SP sends an empty article list.
                        if (SP != null && SP.Length > 0)
                        {
                            foreach (CrmLib.Param.sp s in SP)
                            {
                                articleList.Add(new Model04._0402.article { dept_sale = s.bmdm, code = s.spcode, inx = s.inx, company = s.sh_code });
                            }
                        }
                        // datetime is the local current time in "yyyy-MM-dd HH:mm:ss" form, and
                        // member_type goes as decimal text.
                        Model04._0402.zalvivex_req model = new Model04._0402.zalvivex_req
                        {
                            app = "0402",
                            datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                            member_type = member_type.ToString(),
                            session_id = session_id,
                            article_list = articleList.ToArray()
                        };
                        string html_str = XMLHelper.Serialize(model);
                        string html_get = crmsocket.Send(html_str, ref msg);
                        // In this class a non-empty msg after Send means the socket call failed,
                        // and the method gives up before parsing.
                        if (msg != "")
                            return null;

                        MemberDiscount htkf = new MemberDiscount();
                        Model04._0402.zalvivex_resp resp = (CrmLib.Model04._0402.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0402.zalvivex_resp));
                        // On success a missing article_list produces an empty array rather than
                        // null. zkjd is passed through as text, and no multi-discount rate is
                        // filled on this path.
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            htkf.member_type = member_type.ToString();

                            List<CrmLib.Result.article> articlelist = new List<Result.article>();
                            if (resp.article_list != null)
                            {
                                foreach (CrmLib.Model04._0402.article p in resp.article_list)
                                {
                                    articlelist.Add(new CrmLib.Result.article()
                                    {
                                        inx = p.inx,
                                        discount_bill_id = p.discount_bill_id,
                                        rate_discount = p.rate_discount,
                                        zkjd = p.zkjd
                                    });
                                }
                            }
                            htkf.article = articlelist.ToArray();
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                // On a session failure the same arguments are sent again after the
                                // cleared session forces a new login through CheckLogin.
                                return MemberDiscount(vipId, member_type, SP, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                        return htkf;
                    }
                    catch (Exception err)
                    {
                        msg = err.Message;
                        return null;
                    }
                }
                return null;
                #endregion
            }
        }
        /// <summary>
        /// 由server_bill_id查询小票未优惠前应收小计
        /// 返回应减金额
        /// </summary>
        /// <param name="server_bill_id"></param>
        /// <param name="payList">付款方式集合</param>
        public List<ProductDecMoney> QueryMemberDecMoney(string server_bill_id, List<CrmLib.Param.pay> payList, ref string tDecMoney, ref string msg)
        {

            // Only B2CWEBZQJ is handled. Every other mode falls to the final null and leaves msg
            // and tDecMoney untouched.
            if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
            {
                List<RSaleBillPayment> listPayment = new List<RSaleBillPayment>();
                if (payList != null && payList.Count > 0)
                {
                    foreach (CrmLib.Param.pay item in payList)
                    {
                        // Each payment's amount goes through double.Parse with no try block, so
                        // non-numeric text throws to the caller. A null or empty payList sends no
                        // payments.
                        listPayment.Add(new RSaleBillPayment() { PayMoney = double.Parse(item.amount), PayTypeCode = item.type }) ;
                    }
                }
                double decMoney = 0;
                List<ProductDecMoney> resultList = null;
                RSaleBillArticleDecMoney[] outList;
                // server_bill_id must be integer text, such as the id SaveSP returns in this mode;
                // int.Parse throws on anything else.
                bool result = posWebService.CalcRSaleBillDecMoney(int.Parse(server_bill_id), listPayment.ToArray(), out msg, out decMoney, out outList);
                if (result)
                {
                    // The total reduction comes back as two-decimal text, so 12.3 becomes "12.30".
                    // Per-line reductions use the same format and are keyed by the article's line
                    // index.
                    tDecMoney = decMoney.ToString("F2");
                    resultList = new List<ProductDecMoney>();
                    if (outList != null)
                    {
                        foreach (RSaleBillArticleDecMoney item in outList)
                        {
                            resultList.Add(new ProductDecMoney { productDecMoney = item.DecMoney.ToString("F2"), productInx = item.ArticleInx.ToString() });
                        }
                    }
                    return resultList;
                }
                else
                {
                    // On refusal the method returns null. tDecMoney keeps the caller's value, and
                    // msg holds the service's reason.
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// 查询优惠券信息
        /// </summary>
        /// <param name="hyk_no">会员卡号</param>
        /// <param name="server_bill_id">小票唯一性编码（由WebService服务器返回）注：CRM上没有返回
        /// 这个值从计算商品和支付等操作获取</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        /// <remarks>这个方法最好放到收单的时候调用</remarks>
        public YHQInfo QueryYHJ(string hyk_no, string server_bill_id, ref string msg)
        {
            // yhq is created up front but is returned only from success paths; every failure gives
            // null.
            YHQInfo yhq = new YHQInfo();
            try
            {
                #region B2CWEBZQJ
                // The whole method sits in one try block. Parse errors, such as a server_bill_id
                // that is not integer text, therefore come back as null with the exception text in
                // msg.
                if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
                {
                    // The card number is looked up with condition type 2. The verify code, the
                    // card to check and the unnamed string argument are all sent empty.
                    int condType = 2;
                    string condValue = hyk_no;
                    string verifyCode = "";
                    string cardCodeToCheck = "";
                    int billId = int.Parse(server_bill_id);
                    int vipId = 0;
                    string CardCode = "";
                    CrmWebService.Coupon[] arrt = null;
                    CouponPayLimit[] arrt1 = null;
                    // A false result from the service returns null, with its reason already in msg
                    // through the out parameter.
                    if (!posWebService.GetVipCouponToPay(condType, condValue, verifyCode, cardCodeToCheck, "", billId, out msg, out vipId, out CardCode, out arrt, out arrt1))
                    {
                        return null;
                    }
                    yhq.member_id = vipId.ToString();
                    yhq.member_code = CardCode;
                    if (arrt != null)
                    {
                        List<Result.voucher> pList = new List<Result.voucher>();
                        foreach (var item in arrt)
                        {
                            // payable and code start empty. payable is filled only when a pay
                            // limit exists for the same coupon type, and code stays empty.
                            Result.voucher voucher = new Result.voucher()
                            {
                                balance = item.Balance.ToString("F2"),
                                id = item.CouponType.ToString(),
                                name = item.CouponTypeName,
                                payable = "",
                                code = "",
                            };
                            if (arrt1 != null)
                            {
                                // SingleOrDefault throws when two limits share a coupon type, and
                                // the outer catch then turns the call into null with the exception
                                // text.
                                CouponPayLimit temp = arrt1.SingleOrDefault(o => o.CouponType == item.CouponType);
                                // payable is the smaller of the limit and the balance. A balance
                                // of 30.00 with a limit of 50 gives "30.00", and a limit of 20
                                // gives "20.00". An equal limit of 30 takes the else branch and
                                // still gives "30.00". The balance is parsed again from its
                                // two-decimal text.
                                if (temp != null)
                                {
                                    //最大使用金额>余额
                                    if (temp.LimitMoney > float.Parse(voucher.balance))
                                    {
                                        voucher.payable = voucher.balance;
                                    }
                                    else
                                    {
                                        voucher.payable = temp.LimitMoney.ToString("F2");
                                    }

                                }
                            }
                            pList.Add(voucher);
                        }
                        yhq.voucher_list = pList.ToArray();
                    }
                    // payable_voucher_list lists every pay limit from the service, including
                    // coupon types with no voucher in arrt. Its entries have empty names and the
                    // limit as payable.
                    if (arrt1 != null)
                    {
                        List<Result.voucher> OPList = new List<Result.voucher>();
                        foreach (CouponPayLimit item in arrt1)
                        {
                            OPList.Add(new Result.voucher() { id = item.CouponType.ToString(), name = "", payable = item.LimitMoney.ToString("F2") });
                        }
                        yhq.payable_voucher_list = OPList.ToArray();
                    }
                    return yhq;
                }
                #endregion
                else
                {
                    #region O2OQZJ或者B2CQZJ
                    if (CheckLogin(ref msg))
                    {
                        // The O2OQZJ and B2CQZJ modes use different request models and response
                        // shapes. Any other mode ends with a fixed message and null.
                        if (this.ModelType == CrmLib.ModelType.O2OQZJ)
                        {
                            Model04._0407.zalvivex_req model = new Model04._0407.zalvivex_req { app = "0407", member_code = hyk_no, server_bill_id = server_bill_id, session_id = session_id };
                            string html_str = XMLHelper.Serialize(model);
                            string html_get = crmsocket.Send(html_str, ref msg);
                            if (msg != "")
                                return null;
                            Model04._0407.zalvivex_resp resp = new Model04._0407.zalvivex_resp();
                            // The new response object serves only to supply its type to
                            // Deserialize; the parsed result then replaces it.
                            resp = (CrmLib.Model04._0407.zalvivex_resp)XMLHelper.Deserialize(html_get, resp.GetType());
                            if (resp.success.ToUpper() == OperateType.Yes)
                            {
                                yhq.member_id = resp.member_id;
                                List<Result.voucher> pList = new List<Result.voucher>();
                                // When either voucher list is missing, the result gets an empty
                                // array, so callers can loop without a null check.
                                if (resp.voucher_list != null)
                                {
                                    foreach (Model04._0407.voucher item in resp.voucher_list)
                                    {
                                        // validdate and content (as summary) are copied only in
                                        // this mode; the B2CQZJ branch fills fewer voucher fields.
                                        pList.Add(new Result.voucher() { balance = item.balance, id = item.id, name = item.name, payable = item.payable, code = item.code, validdate = item.validdate, summary = item.content });
                                    }
                                }
                                yhq.voucher_list = pList.ToArray();
                                List<Result.voucher> payAbleList = new List<Result.voucher>();
                                if (resp.payable_voucher_list != null)
                                {
                                    foreach (Model04._0407.voucher item in resp.payable_voucher_list)
                                    {
                                        payAbleList.Add(new Result.voucher() { id = item.id, name = item.name, payable = item.payable });
                                    }
                                }
                                yhq.payable_voucher_list = payAbleList.ToArray();
                                return yhq;
                            }
                            else
                            {
                                if (IsSessionTimeOut(resp.fail_type))
                                {
                                    return QueryYHJ(hyk_no, server_bill_id, ref msg);
                                }
                                msg = resp.message;
                                return null;
                            }
                        }
                        else if (this.ModelType == CrmLib.ModelType.B2CQZJ)
                        {
                            // This request asks for valid dates and for the amount payable across
                            // all members. time_shopping is the local current time in "yyyy-MM-dd
                            // HH:mm:ss" form.
                            CommonModel._0107.zalvivex_req model = new CommonModel._0107.zalvivex_req
                            {
                                app = "0107",
                                member_code = hyk_no,
                                server_bill_id = server_bill_id,
                                session_id = session_id,
                                require_valid_date = OperateType.Yes,
                                time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                                get_payable_all_member = OperateType.Yes
                            };

                            string html_str = XMLHelper.Serialize(model);
                            string html_get = crmsocket.Send(html_str, ref msg);
                            if (msg != "")
                                return null;
                            CommonModel._0107.zalvivex_resp resp = new CommonModel._0107.zalvivex_resp();
                            resp = (CrmLib.CommonModel._0107.zalvivex_resp)XMLHelper.Deserialize(html_get, resp.GetType());
                            if (resp.success.ToUpper() == OperateType.Yes)
                            {
                                yhq.member_id = resp.member_id;
                                yhq.member_code = resp.member_code;
                                List<Result.voucher> pList = new List<Result.voucher>();
                                // Here the lists are read without a null check; an exception while
                                // reading them is caught by the outer handler and gives null.
                                foreach (CrmLib.CommonModel._0107.voucher item in resp.voucher_list)
                                {
                                    pList.Add(new Result.voucher() { balance = item.balance, id = item.id, name = item.name, payable = item.payable });
                                }
                                yhq.voucher_list = pList.ToArray();
                                List<Result.voucher> payAbleList = new List<Result.voucher>();
                                foreach (CrmLib.CommonModel._0107.voucher item in resp.payable_voucher_list)
                                {
                                    payAbleList.Add(new Result.voucher() { id = item.id, name = item.name, payable = item.payable });
                                }
                                yhq.payable_voucher_list = payAbleList.ToArray();
                                // Both payable totals are copied as text, for all members and for
                                // the member alone, so the caller can compare them.
                                yhq.payable_all_member = resp.payable_all_member;
                                yhq.payable_self_member = resp.payable_self_member;
                                return yhq;
                            }
                            else
                            {
                                if (IsSessionTimeOut(resp.fail_type))
                                {
                                    return QueryYHJ(hyk_no, server_bill_id, ref msg);
                                }
                                msg = resp.message;
                                return null;
                            }
                        }
                        else
                        {
                            msg = "未调用接口";
                            return null;
                        }
                    }
                    #endregion
                    return null;
                }
            }
            catch (Exception err)
            {
                msg = err.Message;
                return null;
            }
        }
        /// <summary>
        /// 查询积分
        /// </summary>
        /// <param name="vip_id">会员ID</param>
        /// <param name="company">公司编号</param>
        /// <param name="msg">错误信息</param>
        /// <returns></returns>
        public JFInfo QueryJF(string vip_id, string company, ref string msg)
        {
            // This is socket-only and has no try block, so a failed cast or parse throws to the
            // caller instead of filling msg.
            if (CheckLogin(ref msg))
            {
                // The query condition holds the company and member id, and the server returns
                // period, total, valid and yearly figures in balance.
                CommonModel._0342.zalvivex_req model = new CommonModel._0342.zalvivex_req { app = "0342", cond = new CrmLib.CommonModel._0342.cond { company = company, vip_id = vip_id }, session_id = session_id };
                string html_str = XMLHelper.Serialize(model);
                string html_get = crmsocket.Send(html_str, ref msg);
                if (msg != "")
                    return null;
                CommonModel._0342.zalvivex_resp resp = (CrmLib.CommonModel._0342.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0342.zalvivex_resp));
                if (resp.success.ToUpper() == OperateType.Yes)
                {
                    JFInfo jf = new JFInfo
                    {
                        stage_cent = resp.balance.stage_cent,
                        total_cent = resp.balance.total_cent,
                        valid_cent = resp.balance.valid_cent,
                        year_cent = resp.balance.year_cent
                    };
                    return jf;
                }
                else
                {
                    if (IsSessionTimeOut(resp.fail_type))
                    {
                        return QueryJF(vip_id, company, ref msg);
                    }
                    else
                    {
                        msg = resp.message;
                        return null;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 查询储值卡
        /// </summary>
        /// <param name="member_code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public CrmLib.Result.CZKInfo QueryCZK(string member_code, string active_code, ref string msg)
        {
            
            if (CheckLogin(ref msg))
            {
                // active_code and member_code are sent as given. The request is built before the
                // try, but serializing and parsing happen inside it.
                CommonModel._0357.zalvivex_req req = new CommonModel._0357.zalvivex_req { active_code = active_code, app = "0357", member_code = member_code, session_id = session_id };
                try
                {
                    string html_str = XMLHelper.Serialize(req);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    if (msg != "")
                        return null;
                    CommonModel._0357.zalvivex_resp resp = (CrmLib.CommonModel._0357.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0357.zalvivex_resp));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        // Only balance and member_id are filled on success; the other CZKInfo
                        // fields stay unset.
                        return new CrmLib.Result.CZKInfo { balance = resp.balance, member_id = resp.member_id };
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return QueryCZK(member_code, active_code, ref msg);
                        }
                        msg = resp.message;
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 验证储值卡
        /// </summary>
        /// <param name="member_id"></param>
        /// <param name="member_code"></param>
        /// <param name="bj_web"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public CrmLib.Result.CZKInfo ValidateCZK(string member_id, string member_code, string bj_web, ref string msg)
        {
            // This overload sends an empty card password. It is also the overload that the socket
            // branch's session retry calls.
            return ValidateCZK(member_id, member_code, "", bj_web, ref msg);
        }
        /// <summary>
        /// 验证储值卡
        /// </summary>
        /// <param name="member_id"></param>
        /// <param name="member_code"></param>
        /// <param name="bj_web"></param>
        /// <returns></returns>
        public CrmLib.Result.CZKInfo ValidateCZK(string member_id, string member_code, string card_pwd, string bj_web, ref string msg)
        {

            #region B2CWEBZQJ
            if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
            {
                bool flag = false;
                // A bj_web of "1" asks GetCashCard to read from its cache; any other value,
                // including null, sets the flag false.
                bool isRetrievalFromCache = (bj_web == "1") ? true : false;

                // The card number is looked up with condition type 2, together with the given
                // password; the verify code, card to check and extra info are sent empty.
                int condType = 2;
                string condValue = member_code;
                string verifyCode = "";
                string cardCodeToCheck = "";
                string cardPassword = card_pwd;
                string outCardInfo = "";
                CashCard card;
                flag = posWebService.GetCashCard(condType, condValue, verifyCode, cardCodeToCheck, cardPassword, outCardInfo, isRetrievalFromCache, out msg, out card);
                // A successful call that returns no card still gives null. Fields that CashCard
                // does not supply are set to empty strings.
                if (flag)
                {
                    if (card != null)
                    {
                        CrmLib.Result.CZKInfo czk = new CrmLib.Result.CZKInfo
                        {
                            balance = card.Balance.ToString("F2"),
                            bottom = "",
                            date_valid = "",
                            hyktype = card.CardTypeId.ToString(),
                            member_code = card.CardCode,
                            member_id = card.CardId.ToString(),
                            member_name = ""
                        };
                        return czk;
                    }
                }
                return null;
            }
            #endregion
            #region O2OQZJ and B2CQZJ
            else
            {
                if (CheckLogin(ref msg))
                {
                    // Only member_id and bj_web are sent. member_code and card_pwd play no part in
                    // this branch, so the retry through the four-argument overload resends the
                    // same request.
                    CommonModel._0105.zalvivex_req req = new CommonModel._0105.zalvivex_req { app = "0105", member_id = member_id, bj_web = bj_web, session_id = session_id };
                    string html_str = XMLHelper.Serialize(req);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    // A transport failure returns null with msg as Send left it. This branch has
                    // no try block, so parse exceptions reach the caller.
                    if (string.IsNullOrEmpty(msg))
                    {
                        CommonModel._0105.zalvivex_resp resp = (CrmLib.CommonModel._0105.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0105.zalvivex_resp));
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            CrmLib.Result.CZKInfo czk = new CrmLib.Result.CZKInfo
                            {
                                balance = resp.balance,
                                bottom = resp.bottom,
                                date_valid = resp.date_valid,
                                hyktype = resp.hyktype,
                                member_code = resp.member_code,
                                member_id = resp.member_id,
                                member_name = resp.member_name
                            };
                            return czk;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return ValidateCZK(member_id, member_code, bj_web, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                return null;
            }
            #endregion
        }

        /// <summary>
        /// 获取会员机信息
        /// </summary>
        /// <param name="vipcard"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public VipCardInfoResult GetVipCard(VipCardInfo vipcard, ref string msg)
        {
            // msg is cleared first, so on success it holds only what the service returns.
            VipCardInfoResult result = new VipCardInfoResult();
            msg = "";
            if (this.ModelType == ModelType.B2CWEBZQJ)
            {
                bool isFlag = false;
                VipCard card = new VipCard();
                // A failed lookup still returns result with its default fields, so msg is the
                // failure signal. Modes other than B2CWEBZQJ get null.
                isFlag = posWebService.GetVipCard(vipcard.condType, vipcard.condValue, vipcard.cardCodeToCheck, vipcard.verifyCode, out msg, out card);
                if (isFlag)
                {
                    result.CardID = card.CardId;
                    result.CardCode = card.CardCode;
                    result.VipName = card.VipName;
                    result.CardTypeId = card.CardTypeId;
                    result.CardTypeName = card.CardTypeName;
                    result.CanCent = card.CanCent;
                    result.CanOwnCoupon = card.CanOwnCoupon;
                    result.CanDisc = card.CanDisc;
                    result.ValidCent = card.ValidCent;
                    result.Hello = card.Hello;
                }
                return result;
            }
            else
                return null;
        }
        /// <summary>
        /// 注册会员
        /// </summary>
        /// <param name="register"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public RegisterReturn Register(Register register, ref string msg)
        {
            // result is shared by both branches, and msg is reset so that a leftover message is
            // not mistaken for a failure.
            RegisterReturn result = new CrmLib.Result.RegisterReturn();
            msg = "";
            #region B2CWEBZQJ
            if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
            {
                bool isFlag = false;
                Crm_Vip_Info_In vipInfoIN = new Crm_Vip_Info_In();
                vipInfoIN.e_mail = register.e_mail;
                // hyktype and idcard_Type go through int.Parse with no try block, so empty or
                // non-numeric text throws. sex_type falls back to 0 when it is empty.
                vipInfoIN.vipType = int.Parse(register.hyktype);
                vipInfoIN.location_code = register.location_code;
                vipInfoIN.member_password = register.member_password;
                vipInfoIN.mobile = register.mobile;
                vipInfoIN.gender = int.Parse(string.IsNullOrEmpty(register.sex_type)?"0":register.sex_type);
                vipInfoIN.vipName = register.web_user_name;//客户名称
                vipInfoIN.idcard_Type = int.Parse(register.idcard_Type);//证件类型
                vipInfoIN.job_type = 1;//当前默认为1：教师
                vipInfoIN.income_type = 1;//当前默认为1：<2000
                vipInfoIN.idcard_code = register.idcard_code;//会员卡
                vipInfoIN.kinds_of_info = "";//当前无
                vipInfoIN.phone = "";//家庭电话当前无
                vipInfoIN.ways_of_receive_info = "";//当前无
                vipInfoIN.post_code = "";//当前无
                vipInfoIN.contact_time = "";//当前无
                vipInfoIN.birthday = "";//当前无
                vipInfoIN.address = "";//地址:当前无

                Crm_Vip_Info_Out vipInfoInOut = new Crm_Vip_Info_Out();
                vipInfoInOut.member_code = "";
                vipInfoInOut.member_id = 0;
                // On refusal this branch still returns result with its fields unset, so msg is the
                // failure signal. The socket branch returns null instead.
                isFlag = posWebService.VipRegisterInfo(vipInfoIN, out msg, out vipInfoInOut);
                if (isFlag)
                {
                    result.member_code = vipInfoInOut.member_code;
                    result.member_id = vipInfoInOut.member_id.ToString();
                }
                return result;
            }

            #endregion
            #region O2OQZJ和B2CQZJ
            else
            {
                // The socket request sends only name, e-mail, card type, location, password,
                // mobile and sex; the id card fields are not part of it.
                if (CheckLogin(ref msg))
                {
                    CommonModel._0324.vip_info vip = new CommonModel._0324.vip_info
                    {
                        web_user_name = register.web_user_name,//客户名称
                        e_mail = register.e_mail,//电子邮件
                        hyktype = register.hyktype,//默认为2,手机注册为4
                        location_code = register.location_code,//地区：当前无
                        member_password = register.member_password,//客户密码
                        mobile = register.mobile,//手机号码
                        sex_type = register.sex_type,//1,男,2,女,3未知
                    };
                    CommonModel._0324.zalvivex_req model = new CrmLib.CommonModel._0324.zalvivex_req { app = "0324", session_id = session_id, vip_info = vip };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    CommonModel._0324.zalvivex_resp resp = null;
                    // A non-empty reply and an empty msg are both needed to parse. Otherwise the
                    // method returns null with msg as Send left it.
                    if (!string.IsNullOrEmpty(html_get) && string.IsNullOrEmpty(msg))
                    {
                        resp = (CommonModel._0324.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CommonModel._0324.zalvivex_resp));
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            result.member_code = resp.member_code;
                            result.member_id = resp.member_id;
                            // mobile_exist is filled only on this path; the SOAP registration does
                            // not report it.
                            result.mobile_exist = resp.mobile_exist;
                            return result;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return Register(register, ref msg);
                            }
                            else
                            {
                                msg = resp.message;
                                return null;
                            }
                        }
                    }
                    else
                        return null;
                }
                return null;
            }
            #endregion
        }
        /// <summary>
        /// 修改会员信息
        /// </summary>
        /// <param name="hyxx"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool ChangeHYXX(HyModifyInfo hyxx, ref string msg)
        {
            #region B2CWEBZQJ
            if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
            {
                bool flag = false;
                VipInfoUpdated vipInfoIn = new VipInfoUpdated();
                vipInfoIn.Address = hyxx.address;
                // birthday and e_mail are set only when non-empty, so an empty value leaves the
                // proxy object's own default instead of overwriting it.
                if (!string.IsNullOrEmpty(hyxx.birthday))
                    vipInfoIn.birthday = hyxx.birthday;
                vipInfoIn.idcard_code = hyxx.idcard_code;
                if (!string.IsNullOrEmpty(hyxx.e_mail))
                    vipInfoIn.EMail = hyxx.e_mail;
                // An empty sex_type becomes gender 0. vip_id must be integer text, because
                // int.Parse has no try around it.
                vipInfoIn.gender = int.Parse(string.IsNullOrEmpty(hyxx.sex_type) ? "0" : hyxx.sex_type);
                vipInfoIn.Mobile = hyxx.mobile;
                vipInfoIn.vipName = hyxx.web_user_name;
                vipInfoIn.CardId = int.Parse(hyxx.vip_id);
                vipInfoIn.post_code = hyxx.post_code;
                msg = "";
                // msg is cleared before the call and then replaced by the service's out message;
                // the bool is returned directly.
                flag = posWebService.UpdateVipInfo(vipInfoIn, out msg);
                return flag;
            }

            #endregion
            #region O2OQZJ and B2CQZJ
            else
            {
                if (CheckLogin(ref msg))
                {
                    // The socket request sends only e_mail, mobile and vip_id. The address,
                    // birthday, name, id card and post code fields of hyxx are not sent.
                    CommonModel._0321.vip_info vip = new CommonModel._0321.vip_info
                    {
                        e_mail = hyxx.e_mail,
                        mobile = hyxx.mobile,
                        vip_id = hyxx.vip_id,

                    };
                    CommonModel._0321.zalvivex_req model = new CrmLib.CommonModel._0321.zalvivex_req { app = "0321", session_id = session_id, vip_info = vip };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    CommonModel._0321.zalvivex_resp resp = null;
                    RegisterReturn result = new CrmLib.Result.RegisterReturn();
                    // Success needs both reply text and an empty msg. A transport failure returns
                    // false with msg from Send.
                    if (!string.IsNullOrEmpty(html_get) && string.IsNullOrEmpty(msg))
                    {
                        resp = (CommonModel._0321.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CommonModel._0321.zalvivex_resp));
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            return true;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return ChangeHYXX(hyxx, ref msg);
                            }
                            else
                            {
                                msg = resp.message;
                                return false;
                            }
                        }
                    }
                    else
                        return false;
                }
                return false;
            }
            #endregion
        }
        /// <summary>
        /// 赠送积分
        /// </summary>
        /// <param name="vip_id"></param>
        /// <param name="location_code"></param>
        /// <param name="cent"></param>
        /// <param name="bz"></param>
        /// <param name="msg"></param>
        /// <returns>成功返回积分流水号，失败则返回msg信息</returns>
        public string GiftCent(string vip_id, string location_code, string cent, string bz, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                // All four condition values go as the caller's strings, with no parsing on this
                // side.
                CrmLib.CommonModel._0323.cond cond = new CommonModel._0323.cond
                {
                    bz = bz,
                    gift_cent = cent,
                    location_code = location_code,
                    vip_id = vip_id
                };
                CommonModel._0323.zalvivex_req model = new CrmLib.CommonModel._0323.zalvivex_req { app = "0323", cond = cond, session_id = session_id };
                string html_str = XMLHelper.Serialize(model);
                string html_get = crmsocket.Send(html_str, ref msg);
                CommonModel._0323.zalvivex_resp resp;
                // There are three outcomes: the points bill id on success; the server's message
                // text as the return value on refusal, with msg unchanged; and null on a transport
                // or login failure.
                if (string.IsNullOrEmpty(msg))
                {
                    resp = (CommonModel._0323.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CommonModel._0323.zalvivex_resp));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        return resp.bill_id;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return GiftCent(vip_id, location_code, cent, bz, ref msg);
                        }
                        else
                        {
                            return resp.message;
                        }
                    }
                }
                else
                    return null;
            }
            return null;
        }
        /// <summary>
        /// 赠送优惠券
        /// </summary>
        /// <param name="vip_id"></param>
        /// <param name="location_code"></param>
        /// <param name="voucher_list"></param>
        /// <param name="msg"></param>
        public void GiftCoupon(string vip_id, string location_code, List<YHQInfoAttr> voucher_list, ref string msg)
        {
            // The method returns nothing. msg alone separates success, where msg is left as it
            // was, from failure. There is no try block, so exceptions reach the caller.
            if (CheckLogin(ref msg))
            {
                List<CommonModel._0354.voucher> vList = new List<CommonModel._0354.voucher>();
                // Each YHQInfoAttr becomes one voucher entry with amount, valid date and type id;
                // the list is sent in the caller's order.
                foreach (YHQInfoAttr item in voucher_list)
                {
                    vList.Add(new CrmLib.CommonModel._0354.voucher { amount = item.amount, date_valid = item.date_valid, id = item.id });
                }
                CommonModel._0354.cond cond = new CommonModel._0354.cond
                {
                    location_code = location_code,
                    vip_id = vip_id,
                    voucher_list = vList.ToArray()
                };

                CommonModel._0354.zalvivex_req model = new CommonModel._0354.zalvivex_req { app = "0354", cond = cond, session_id = session_id };
                string html_str = XMLHelper.Serialize(model);
                string html_get = crmsocket.Send(html_str, ref msg);
                // The reply is parsed before msg is checked. The branch below runs only when msg
                // is empty and parsing produced a response.
                CommonModel._0354.zalvivex_resp resp = (CrmLib.CommonModel._0354.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0354.zalvivex_resp));
                if (string.IsNullOrEmpty(msg) && resp != null)
                {
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        return;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            // The retry's outcome reaches the caller through msg, since the method
                            // returns nothing.
                            GiftCoupon(vip_id, location_code, voucher_list, ref msg);
                        }
                        else
                        {
                            msg = resp.message;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 使用优惠券
        /// </summary>
        /// <param name="code"></param>
        /// <param name="pwd"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public UseCoupon UseCoupon(string code, string pwd, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                // The coupon is identified by code and password inside cond, next to the cached
                // session id.
                CommonModel._0353.zalvivex_req model = new CommonModel._0353.zalvivex_req
                {
                    app = "0353",
                    session_id = session_id,
                    cond = new CrmLib.CommonModel._0353.cond { code = code, password = pwd }
                };
                string html_str = XMLHelper.Serialize(model);
                string html_get = crmsocket.Send(html_str, ref msg);
                CommonModel._0353.zalvivex_resp resp;
                if (msg != "")
                    return null;
                else
                {
                    resp = new CommonModel._0353.zalvivex_resp();
                    // The catch rethrows, so parse errors reach the caller unchanged. Only
                    // transport and server failures come back through msg and null.
                    try
                    {
                        resp = (CrmLib.CommonModel._0353.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0353.zalvivex_resp));
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // On success the caller gets the member id, the remaining balance as
                            // ye, and the coupon id.
                            return new UseCoupon { member_id = resp.member_id, ye = resp.ye, yhqid = resp.yhqid };
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return UseCoupon(code, pwd, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    catch (Exception)
                    {

                        throw;
                    }
                }
            }
            return null;

        }
        /// <summary>
        /// 会员卡余额转让(从会员1号卡往2号卡上转余额，2号卡会计算转让成功后的余额返回)
        /// </summary>
        /// <param name="from_member_id">要往外转余额的1号会员卡</param>
        /// <param name="to_member_id">要往2号会员卡转入余额的2号会员卡</param>
        /// <param name="amount">要转让的金额 注：传负数</param>
        /// <param name="location_code">门店编号</param>
        /// <param name="msg"></param>
        /// <returns>转让成功返回2号会员卡余额转让后的金额</returns>
        public string HYCardTransfer(string from_member_id, string to_member_id, string amount, string location_code, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                // The source card and the amount travel together in member_id_from, and the target
                // goes as member_id_to alongside the store's location_code.
                CommonModel._0356.zalvivex_req model = new CommonModel._0356.zalvivex_req
                {
                    app = "0356",
                    session_id = session_id,
                    location_code = location_code,
                    member_id_to = to_member_id,
                    member_id_from = new CrmLib.CommonModel._0356.member_id_from { amount = amount, id = from_member_id }
                };
                string html_str = XMLHelper.Serialize(model);
                string html_get = crmsocket.Send(html_str, ref msg);
                CommonModel._0356.zalvivex_resp resp;
                if (msg != "")
                    return null;
                else
                {
                    try
                    {
                        resp = (CrmLib.CommonModel._0356.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0356.zalvivex_resp));
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // On success the receiving card's balance after the transfer comes
                            // back as text.
                            return resp.transfer_money;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return HYCardTransfer(from_member_id, to_member_id, amount, location_code, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A parse error returns an empty string, while transport and server
                        // failures return null; in both cases the reason is in msg.
                        msg = ex.Message;
                        return "";
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 获取Vip优惠券（WebService模式）
        /// </summary>
        /// <param name="vipCoupon"></param>
        /// <returns></returns>
        public VipCouponResult GetVipCoupon(VipCoupon vipCoupon, ref string msg)
        {
            // This calls the shared SOAP proxy directly without checking ModelType, so it relies
            // on a B2CWEBZQJ instance having set posWebService.
            bool isFlag = false;
            CrmWebService.Coupon[] couponList = null;
            string vipCode = "";
            int vipId;
            VipCouponResult result = new VipCouponResult();
            isFlag = posWebService.GetVipCoupon(vipCoupon.condType, vipCoupon.condValue, vipCoupon.verifyCode, vipCoupon.cardCodeToCheck, vipCoupon.storeCode, vipCoupon.requireValidDate, out msg, out vipId, out vipCode, out couponList);
            // On failure result keeps its defaults, and msg holds the service's reason.
            if (isFlag)
            {
                result.vipCode = vipCode;
                result.vipId = vipId;
                List<CrmLib.Result.Coupon> couponresult = new List<CrmLib.Result.Coupon>();
                // Each service coupon is copied into a Result.Coupon with the same type, type name
                // and balance.
                foreach (CrmLib.CrmWebService.Coupon item in couponList)
                {
                    couponresult.Add(new CrmLib.Result.Coupon() { CouponType = item.CouponType, CouponTypeName = item.CouponTypeName, Balance = item.Balance });
                }
                result.coupons = couponresult.ToArray();
            }
            return result;
        }

        /// <summary>
        /// 积分调整(WebService模式)
        /// </summary>
        /// <param name="updateVip"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public UpdateVipCentResult UpdateVipCent(UpdateVipCent updateVip, ref string msg)
        {
            // Like GetVipCoupon, this goes straight to the shared SOAP proxy. The result mirrors
            // the service's flag and message whatever the outcome.
            bool SuccFlag = false;
            UpdateVipCentResult result = new UpdateVipCentResult();
            SuccFlag = posWebService.UpdateVipCent(updateVip.vipId, updateVip.updateCent, updateVip.updateType, updateVip.storeCode, updateVip.posid, updateVip.billId, out msg);
            if (SuccFlag)
            {
                result.msg = msg;
                result.SuccFlag = SuccFlag;
                return result;
            }
            else
            {
                result.msg = msg;
                result.SuccFlag = SuccFlag;
                return result;
            }
        }
        #endregion
        #region 第一组函数

        #region 收单相关
        /// <summary>
        /// 储值卡扣款
        /// </summary>
        /// <param name="server_bill_id"></param>
        /// <param name="card_list"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string CZKDeal(string server_bill_id, List<CrmLib.Param.CZKInfo> card_list, ref string msg)
        {
            try
            {
                #region B2CWEBZQJ
                if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
                {
                    // Each card becomes a CrmCashCardInfo, with its amount and with member_id used
                    // as the cash card id.
                    List<CrmLib.Param.CrmCashCardInfo> cCashCardInfo = new List<CrmLib.Param.CrmCashCardInfo>();
                    foreach (CrmLib.Param.CZKInfo item in card_list)
                    {
                        cCashCardInfo.Add(new CrmLib.Param.CrmCashCardInfo() { amount = item.amount, cardId = item.member_id });
                    }
                    // The card payment goes through a separate cash-card object built from this
                    // instance's _config. The returned server bill id is passed back as the
                    // result, and a refused payment gives null.
                    ICrmCashCard crmcash = CrmObj.GetCashCardCrmObj(_config);
                    int outserverbillid;
                    // server_bill_id must be integer text; a parse error is caught below and gives
                    // null with msg.
                    if (!crmcash.CrmCashCardPay(int.Parse(server_bill_id), cCashCardInfo, out outserverbillid, out msg))
                        return null;
                    return outserverbillid.ToString();
                }
                #endregion
                #region O2OQZJ,B2CQZJ
                else
                {
                    // In socket mode a failed CheckLogin falls through to the null at the end of
                    // the try block.
                    if (CheckLogin(ref msg))
                    {
                        List<CommonModel._0106.card> cardList = new List<CommonModel._0106.card>();
                        foreach (CrmLib.Param.CZKInfo item in card_list)
                        {
                            // The recycle flag is passed through for each card, next to the amount
                            // and member id.
                            cardList.Add(new CrmLib.CommonModel._0106.card { amount = item.amount, member_id = item.member_id, recycle = item.recycle });
                        }
                        CommonModel._0106.zalvivex_req model = new CrmLib.CommonModel._0106.zalvivex_req { app = "0106", session_id = session_id, server_bill_id = server_bill_id, card_list = cardList.ToArray() };
                        string html_str = XMLHelper.Serialize(model);
                        string html_get = crmsocket.Send(html_str, ref msg);
                        // A transport failure returns an empty string rather than null. A server
                        // refusal returns null with resp.message. Neither gives a transaction id.
                        if (string.IsNullOrEmpty(msg))
                        {
                            CommonModel._0106.zalvivex_resp resp_b2c_rich = (CrmLib.CommonModel._0106.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0106.zalvivex_resp));
                            if (resp_b2c_rich.success.ToUpper() == OperateType.Yes)
                            {
                                // The server's transaction id for the deduction is the success
                                // result.
                                return resp_b2c_rich.server_transaction_id;
                            }
                            else
                            {
                                if (IsSessionTimeOut(resp_b2c_rich.fail_type))
                                {
                                    return CZKDeal(server_bill_id, card_list, ref msg);
                                }
                                msg = resp_b2c_rich.message;
                                return null;
                            }
                        }
                        else
                            return "";
                    }
                }
                #endregion
                return null;
            }
            catch (Exception err)
            {
                msg = err.Message;
                return null;
            }
        }
        /// <summary>
        /// 保存小票商品
        /// </summary>
        /// <param name="SP">小票信息</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public SavaSPReturn SaveSP(SPList SP, ref string msg)
        {
            try
            {
                // One SavaSPReturn is shared by all three branches, and each branch fills only the
                // fields its service returns.
                SavaSPReturn result = new SavaSPReturn();
                #region B2CWEBZQJ
                if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
                {
                    RSaleBillHead head = new RSaleBillHead();
                    int serverBillId;
                    double decMoney = 0;
                    RSaleBillArticleDecMoney[] decMoneyList;
                    RSaleBillArticlePromFlag[] promFlagList;
                    List<RSaleBillArticle> articleList = new List<RSaleBillArticle>();
                    double totalMoney = 0;
                    string storeCode = "";
                    string posId = "";
                    // Articles from every sub-bill go into one flat list. storeCode and posId are
                    // overwritten for each sub-bill, so the head carries the last sub-bill's shop
                    // and till.
                    foreach (CrmLib.Param.sub_bill subBill in SP.sub_bill_list)
                    {
                        storeCode = subBill.shop_code;
                        posId = subBill.sktno;
                        foreach (CrmLib.Param.article item in subBill.article_list)
                        {
                            RSaleBillArticle billArticle = new RSaleBillArticle();
                            // inx, quantity and amount are parsed with no checks. The old line
                            // index, both discounts, the discount bill id and the rate are
                            // optional and are set only when non-empty.
                            billArticle.Inx = int.Parse(item.inx);
                            if (!string.IsNullOrEmpty(item.inx_old))
                            {
                                billArticle.OriginalInx = int.Parse(item.inx_old);
                            }
                            billArticle.DeptCode = item.dept_sale;
                            billArticle.ArticleCode = item.code;
                            billArticle.SaleNum = double.Parse(item.quantity);
                            billArticle.SaleMoney = double.Parse(item.amount);
                            if (!string.IsNullOrEmpty(item.amount_discount))
                            {
                                billArticle.DiscMoney = double.Parse(item.amount_discount);
                            }
                            if (!string.IsNullOrEmpty(item.amount_discount_member))
                            {
                                billArticle.VipDiscMoney = double.Parse(item.amount_discount_member);
                            }
                            // These flags are true only when the text equals OperateType.Yes
                            // exactly, without the upper-casing used for response success flags.
                            billArticle.IsNoCent = item.no_cent == OperateType.Yes;
                            billArticle.IsNoProm = item.bj_bcjhd == OperateType.Yes;
                            if (!string.IsNullOrEmpty(item.discount_bill_id))
                            {
                                billArticle.VipDiscBillId = int.Parse(item.discount_bill_id);
                            }
                            if (!string.IsNullOrEmpty(item.rate_discount))
                            {
                                billArticle.VipDiscRate = double.Parse(item.rate_discount);
                            }
                            articleList.Add(billArticle);
                            // totalMoney adds up SaleMoney over all lines, and its sign chooses
                            // between the sale call and the return call below.
                            totalMoney += billArticle.SaleMoney;
                        }
                    }
                    head.StoreCode = storeCode;
                    head.PosId = posId;
                    head.BillId = int.Parse(SP.bill_id);
                    // A bill whose amounts add up to more than zero is a sale (0); zero or less is
                    // a return (1). Amounts "-20" and "5" give -15, so BillType is 1 and the
                    // return path runs.
                    head.BillType = totalMoney > 0 ? 0 : 1;
                    head.VipId = int.Parse(SP.member_id);
                    // SaleTime is the local current time, and AccountDate is today's date alone in
                    // "yyyy-MM-dd" form.
                    head.SaleTime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                    head.AccountDate = DateTime.Now.Date.ToString("yyyy-MM-dd");
                    head.Cashier = "";
                    head.OriginalPosId = "";
                    // Return bills take the current till as the original till, and sales leave it
                    // empty.
                    if (head.BillType == 1)
                    {
                        head.OriginalPosId = posId;
                    }
                    if (!string.IsNullOrEmpty(SP.bill_id_old))
                    {
                        head.OriginalBillId = int.Parse(SP.bill_id_old);
                    }
                    // Return bills go through SaveRSaleBackBillArticles. Coupons given back on the
                    // return are listed in grant_voucher_list, and productDecMoneyList stays unset
                    // on this path.
                    if (head.BillType == 1)
                    {
                        OfferBackCoupon[] offerBackList;
                        CouponPayback[] couponPaybackList;
                        if (posWebService.SaveRSaleBackBillArticles(head, articleList.ToArray(), out msg, out serverBillId, out offerBackList, out couponPaybackList))
                        {
                            result.server_bill_id = serverBillId.ToString();
                            if (offerBackList != null && offerBackList.Length > 0)
                            {
                                List<Result.voucher> grantList = new List<Result.voucher>();
                                foreach (OfferBackCoupon item in offerBackList)
                                {
                                    grantList.Add(new Result.voucher()
                                    {
                                        name = item.CouponTypeName,
                                        amount = item.OfferMoney.ToString("F2"),
                                        id = item.CouponType.ToString(),
                                        date_valid = item.ValidDate,
                                        balance = item.Balance.ToString("F2"),
                                        diff_deduct = item.Difference.ToString("F2")
                                    });
                                }
                                result.grant_voucher_list = grantList.ToArray();
                            }
                            return result;
                        }
                        return null;
                    }
                    // Sales go through SaveRSaleBillArticles. Per-line reductions come back as
                    // two-decimal text keyed by line index, and a missing list gives an empty one.
                    if (posWebService.SaveRSaleBillArticles(head, articleList.ToArray(), out msg, out serverBillId, out decMoney, out decMoneyList, out promFlagList))
                    {
                        result.productDecMoneyList = new List<ProductDecMoney>();
                        if (decMoneyList != null)
                        {
                            foreach (RSaleBillArticleDecMoney item in decMoneyList)
                            {
                                result.productDecMoneyList.Add(new ProductDecMoney { productDecMoney = item.DecMoney.ToString("F2"), productInx = item.ArticleInx.ToString() });
                            }
                        }
                        result.server_bill_id = serverBillId.ToString();
                        return result;
                    }
                    return null;
                }
                #endregion
                #region O2OQZJ
                if (this.ModelType == CrmLib.ModelType.O2OQZJ)
                {
                    // The O2OQZJ path keeps the sub-bill structure, unlike the B2CWEBZQJ path,
                    // which flattens it.
                    if (!CheckLogin(ref msg))
                    {
                        return null;
                    }
                    Model04._0403.zalvivex_req model = new Model04._0403.zalvivex_req();
                    decimal xfje_qqkzk = 0;
                    // The head copies type, account date, old bill id and shopping time as text
                    // from SP.
                    Model04._0403.head head = new Model04._0403.head { type = SP.type, date_account = SP.date_account, bill_id_old = SP.bill_id_old, time_shopping = SP.time_shopping };
                    List<Model04._0403.sub_bill> subBillList = new List<Model04._0403.sub_bill>();
                    Model04._0403.sub_bill tempSubBill = null;
                    List<Model04._0403.article> articleList = null;
                    Model04._0403.article tempArticle = null;
                    foreach (CrmLib.Param.sub_bill subBill in SP.sub_bill_list)
                    {
                        articleList = new List<Model04._0403.article>();
                        tempSubBill = new Model04._0403.sub_bill();
                        foreach (CrmLib.Param.article item in subBill.article_list)
                        {
                            tempArticle = new Model04._0403.article();
                            tempArticle.inx = item.inx;
                            tempArticle.inx_old = item.inx_old;
                            tempArticle.dept_sale = item.dept_sale;
                            tempArticle.code = item.code;
                            tempArticle.quantity = item.quantity;
                            tempArticle.amount = item.amount;
                            tempArticle.amount_discount = item.amount_discount;
                            tempArticle.amount_discount_member = item.amount_discount_member;
                            // xfje_qqkzk adds up spxfje_qqkzk over every article of every sub-bill
                            // in decimal and skips empty values. "3.50" and "1.20" give 4.70, sent
                            // as "4.70".
                            if (!string.IsNullOrEmpty(item.spxfje_qqkzk))
                            {
                                xfje_qqkzk += decimal.Parse(item.spxfje_qqkzk);
                            }
                            tempArticle.no_cent = item.no_cent;
                            tempArticle.bj_bcjhd = item.bj_bcjhd;
                            tempArticle.discount_bill_id = item.discount_bill_id;
                            tempArticle.rate_discount = item.rate_discount;
                            articleList.Add(tempArticle);
                        }
                        tempSubBill.article_list = articleList.ToArray();
                        // Each sub-bill keeps its own inx and shop_code here, and its articles
                        // stay grouped under it.
                        tempSubBill.inx = subBill.inx;
                        tempSubBill.shop_code = subBill.shop_code;
                        subBillList.Add(tempSubBill);
                    }
                    head.xfje_qqkzk = xfje_qqkzk.ToString();
                    Model04._0403.bill bill = new Model04._0403.bill { head = head, id = SP.bill_id, sub_bill_list = subBillList.ToArray() };
                    List<Model04._0403.code> codeList = new List<Model04._0403.code>();
                    List<Model04._0403.article_voucher_disc> discList = new List<Model04._0403.article_voucher_disc>();
                    if (SP.voucher_disc_list != null)
                    {
                        foreach (CrmLib.Param.article_voucher_disc item in SP.voucher_disc_list)
                        {
                            // Voucher codes are de-duplicated. Several discount lines that use one
                            // voucher_code add a single code entry, but each still adds its own
                            // discount entry.
                            if (codeList.Find(o => o.codevalue == item.voucher_code) == null)
                            {
                                codeList.Add(new Model04._0403.code { codevalue = item.voucher_code });
                            }
                            discList.Add(new Model04._0403.article_voucher_disc
                            {
                                article_inx = item.article_inx,
                                disc_bill_id = item.disc_bill_id,
                                amount_disc = item.amount_disc,
                                rate_disc = item.rate_disc,
                                voucher_id = item.voucher_id
                            });
                        }
                    }
                    // Both lists are always set, as empty arrays when SP has no voucher discounts.
                    bill.disc_voucher_code_list = codeList.ToArray();
                    bill.article_voucher_disc_list = discList.ToArray();
                    model.member_id = SP.member_id;
                    model.bill = bill;
                    Model04._0403.zalvivex_resp resp = new Model04._0403.zalvivex_resp();
                    model.session_id = session_id;
                    model.app = "0403";
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    if (msg != "")
                        return null;
                    // An as-cast gives null on a type mismatch, and the null access that follows
                    // is caught by the outer handler.
                    resp = XMLHelper.Deserialize(html_get, resp.GetType()) as Model04._0403.zalvivex_resp;
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        result.server_bill_id = resp.server_bill_id;
                        result.server_bill_id_old = resp.server_bill_id_old;
                        result.thjf = resp.thjf;
                        result.member_code_cent = resp.member_code_cent;
                        if (resp.grant_voucher_list != null)
                        {
                            List<Result.voucher> grantList = new List<Result.voucher>();
                            foreach (Model04._0403.voucher item in resp.grant_voucher_list)
                            {
                                grantList.Add(new Result.voucher()
                                {
                                    name = item.name,
                                    amount = item.amount,
                                    id = item.id,
                                    date_valid = item.date_valid,
                                    balance = item.balance,
                                    diff_deduct = item.diff_deduct
                                });
                            }
                            result.grant_voucher_list = grantList.ToArray();
                        }
                        if (resp.pay_voucher_list != null)
                        {
                            // Vouchers from every card are flattened into one list. When no card
                            // carries vouchers, pay_voucher_list is null rather than an empty
                            // array.
                            List<Result.voucher> payVoucherList = null;
                            foreach (Model04._0403.card card in resp.pay_voucher_list)
                            {
                                if (card.voucher != null)
                                {
                                    if (payVoucherList == null)
                                    {
                                        payVoucherList = new List<Result.voucher>();
                                    }
                                    foreach (Model04._0403.voucher item in card.voucher)
                                    {
                                        payVoucherList.Add(new Result.voucher() { id = item.id, name = item.name, amount = item.amount });
                                    }
                                }
                            }
                            result.pay_voucher_list = payVoucherList == null ? null : payVoucherList.ToArray();
                        }
                        return result;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return SaveSP(SP, ref msg);
                        }
                        msg = resp.message;
                        return null;
                    }
                }
                #endregion
                #region Other
                // This path serves B2CQZJ and any other socket mode. It reads SP.article_list
                // directly rather than sub_bill_list and sends member_code as well as member_id.
                if (!CheckLogin(ref msg))
                {
                    return null;
                }
                CommonModel._0103.zalvivex_req req = new CommonModel._0103.zalvivex_req();
                CommonModel._0103.head reqHead = new CommonModel._0103.head { type = SP.type, date_account = SP.date_account, bill_id_old = SP.bill_id_old, time_shopping = SP.time_shopping };
                List<CommonModel._0103.article> reqArticleList = new List<CommonModel._0103.article>();
                CommonModel._0103.article reqArticle = null;
                foreach (CrmLib.Param.article item in SP.article_list)
                {
                    reqArticle = new CommonModel._0103.article();
                    reqArticle.inx = item.inx;
                    reqArticle.inx_old = item.inx_old;
                    reqArticle.dept_sale = item.dept_sale;
                    reqArticle.code = item.code;
                    reqArticle.quantity = item.quantity;
                    reqArticle.amount = item.amount;
                    reqArticle.amount_discount = item.amount_discount;
                    // The member discount and the spxfje_qqkzk values are not sent on this path;
                    // only the fields set here travel.
                    reqArticle.no_cent = item.no_cent;
                    reqArticle.bj_bcjhd = item.bj_bcjhd;
                    reqArticle.discount_bill_id = item.discount_bill_id;
                    reqArticle.rate_discount = item.rate_discount;
                    reqArticleList.Add(reqArticle);
                }
                CommonModel._0103.bill reqBill = new CommonModel._0103.bill { head = reqHead, id = SP.bill_id, article_list = reqArticleList.ToArray() };
                req.app = "0103";
                req.member_id = SP.member_id;
                req.member_code = SP.member_code;
                req.bill = reqBill;
                req.session_id = session_id;
                CommonModel._0103.zalvivex_resp reqResp = new CommonModel._0103.zalvivex_resp();
                string req_str = XMLHelper.Serialize(req);
                string req_get = crmsocket.Send(req_str, ref msg);
                if (msg != "")
                    return null;
                reqResp = XMLHelper.Deserialize(req_get, reqResp.GetType()) as CommonModel._0103.zalvivex_resp;
                if (reqResp.success.ToUpper() == OperateType.Yes)
                {
                    // On success only the bill ids, thjf and member_code_cent are filled; no
                    // voucher lists come back on this path.
                    result.server_bill_id = reqResp.server_bill_id;
                    result.server_bill_id_old = reqResp.server_bill_id_old;
                    result.thjf = reqResp.thjf;
                    result.member_code_cent = reqResp.member_code_cent;
                    return result;
                }
                if (IsSessionTimeOut(reqResp.fail_type))
                {
                    return SaveSP(SP, ref msg);
                }
                msg = reqResp.message;
                return null;
                #endregion
            }
            catch (Exception err)
            {
                msg = err.Message;
                return null;
            }
        }
        /// <summary>
        /// 储值卡冻结准备　
        /// 为了和储值卡扣款区别开来,应用此函数
        /// </summary>
        /// <param name="CardList">储值卡列表</param>
        /// <param name="msg"></param>
        /// <returns>服务器的交易流水号（用于储值卡扣款请求的流水）</returns>
        public string CouponFreezePrepare(CardList CardList, ref string msg)
        {
            try
            {

                #region B2CWEBZQJ
                // The SOAP path checks its inputs first and returns null with a specific message
                // for each missing part.
                if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
                {
                    if (CardList == null)
                    {
                        msg = "CardList 参数不能为null";
                        return null;
                    }
                    if (string.IsNullOrEmpty(CardList.server_bill_id))
                    {
                        msg = "CardList.server_bill_id 参数不能为空";
                        return null;
                    }
                    if (CardList.card_list == null)
                    {
                        msg = "CardList.card_list 参数不能为null";
                        return null;
                    }
                    // server_bill_id must be integer text; card member ids, voucher ids and
                    // amounts are also parsed, and a failure is caught below.
                    int outserver_billid = int.Parse(CardList.server_bill_id);
                    int transId;
                    List<CouponPayment> pList = new List<CouponPayment>();
                    foreach (CrmLib.Param.card item in CardList.card_list)
                    {
                        // Cards without a voucher list are skipped instead of failing.
                        if (item.voucher_list == null)
                        {
                            continue;
                        }
                        else
                        {
                            foreach (CrmLib.Param.voucher v in item.voucher_list)
                            {
                                // Each voucher gives one CouponPayment carrying the card's member
                                // id, the voucher id as coupon type and the amount as a double.
                                pList.Add(new CouponPayment
                                {
                                    VipId = int.Parse(item.member_id),
                                    CouponType = int.Parse(v.id),
                                    PayMoney = double.Parse(v.amount)
                                });

                            }
                        }

                    }

                    // On success the transaction id comes back as text, so 1234 becomes "1234".
                    // That value is the server_transaction_id which CouponFreezeConfirm sends.
                    bool result = posWebService.PrepareTransCouponPayment(outserver_billid, pList.ToArray(), out msg, out transId);
                    if (!result)
                    {
                        return null;
                    }
                    else
                    {
                        return transId.ToString();
                    }
                }
                #endregion
                #region Other
                if (CheckLogin(ref msg))
                {
                    //组装数据包
                    if (this.ModelType == CrmLib.ModelType.O2OQZJ)
                    {
                        Model04._0408.zalvivex_req model = new Model04._0408.zalvivex_req();
                        model.type = CardList.type;
                        model.server_bill_id = CardList.server_bill_id;

                        List<Model04._0408.card> cardList = new List<Model04._0408.card>();
                        Model04._0408.card tempCard = null;
                        List<Model04._0408.voucher> voucherList = null;
                        foreach (CrmLib.Param.card item in CardList.card_list)
                        {
                            voucherList = new List<Model04._0408.voucher>();
                            foreach (CrmLib.Param.voucher v in item.voucher_list)
                            {
                                voucherList.Add(new Model04._0408.voucher { amount = v.amount, id = v.id });
                            }
                            // Cards whose voucher lists are empty are left out, and card_list is
                            // left unset when no card remains.
                            if (voucherList != null && voucherList.Count > 0)
                            {
                                tempCard = new Model04._0408.card();
                                tempCard.member_id = item.member_id;
                                tempCard.voucher_list = voucherList.ToArray();
                                cardList.Add(tempCard);
                            }

                        }
                        if (cardList.Count > 0)
                        {
                            model.card_list = cardList.ToArray();
                        }
                        List<Model04._0408.code> voucherCodeList = new List<Model04._0408.code>();
                        // code_list is optional; without it an empty code array is sent.
                        if (CardList.code_list != null)
                        {
                            foreach (string code in CardList.code_list)
                            {
                                voucherCodeList.Add(new Model04._0408.code { codevalue = code });
                            }
                        }
                        model.voucher_code_list = voucherCodeList.ToArray();

                        model.session_id = session_id;
                        model.app = "0408";
                        Model04._0408.zalvivex_resp resp = null;
                        string html_str = XMLHelper.Serialize(model);
                        string html_get = crmsocket.Send(html_str, ref msg);
                        if (msg != "")
                            return null;
                        resp = (CrmLib.Model04._0408.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0408.zalvivex_resp));

                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            return resp.server_transaction_id;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return CouponFreezePrepare(CardList, ref msg);
                            }
                            else
                            {
                                msg = resp.message;
                                return null;
                            }
                        }
                    }
                    else
                    {
                        //组装数据包
                        CommonModel._0108.zalvivex_req model = new CommonModel._0108.zalvivex_req();
                        model.type = CardList.type;
                        model.server_bill_id = CardList.server_bill_id;


                        // Unlike the O2OQZJ path, every card is sent here even when it has no
                        // vouchers, and code_list is not sent.
                        List<CommonModel._0108.card> cardList = new List<CommonModel._0108.card>();
                        CommonModel._0108.card tempCard = null;
                        List<CommonModel._0108.voucher> voucherList = null;
                        foreach (CrmLib.Param.card item in CardList.card_list)
                        {
                            voucherList = new List<CommonModel._0108.voucher>();
                            foreach (CrmLib.Param.voucher v in item.voucher_list)
                            {
                                voucherList.Add(new CommonModel._0108.voucher { amount = v.amount, id = v.id });
                            }
                            tempCard = new CommonModel._0108.card();
                            tempCard.member_id = item.member_id;
                            tempCard.voucher_list = voucherList.ToArray();
                            cardList.Add(tempCard);
                        }
                        model.card_list = cardList.ToArray();

                        model.session_id = session_id;
                        model.app = "0108";
                        CommonModel._0108.zalvivex_resp resp = null;
                        string html_str = XMLHelper.Serialize(model);
                        string html_get = crmsocket.Send(html_str, ref msg);
                        if (msg != "")
                            return null;
                        resp = ((CrmLib.CommonModel._0108.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0108.zalvivex_resp)));

                        // Both socket paths return the server transaction id, or null with
                        // resp.message on refusal.
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            return resp.server_transaction_id;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return CouponFreezePrepare(CardList, ref msg);
                            }
                            else
                            {
                                msg = resp.message;
                                return null;
                            }
                        }
                    }
                }
                #endregion
                return null;
            }
            catch (Exception err)
            {
                msg = err.Message;
                return null;
            }
        }

        /// <summary>
        /// 储值卡冻结确定
        /// </summary>
        /// <param name="yhq"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string CouponFreezeConfirm(YHQConfirm yhq, ref string msg)
        {
            try
            {
                #region B2CWEBZQJ
                if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
                {
                    bool isFlag = false;
                    // A step that lowers to OperateType.Confirm confirms. Any other step cancels
                    // the prepared payment.
                    if (yhq.step.ToLower() == OperateType.Confirm)
                    {
                        // The transaction id, the bill id and the total must all parse, and the
                        // catch below turns a failure into null.
                        isFlag = posWebService.ConfirmTransCouponPayment(int.Parse(yhq.server_transaction_id), int.Parse(yhq.server_bill_id), double.Parse(yhq.total_amount), out msg);
                    }
                    else
                    {
                        isFlag = posWebService.CancelTransCouponPayment(int.Parse(yhq.server_transaction_id), int.Parse(yhq.server_bill_id), double.Parse(yhq.total_amount), out msg);
                    }
                    // The outcome comes back as bool text, "True" or "False", with the reason in
                    // msg. The socket modes return status_before_perform instead.
                    return isFlag.ToString();
                }
                #endregion

                #region O2O,B2C
                else
                {
                    if (CheckLogin(ref msg))
                    {
                        // Socket modes other than O2OQZJ and B2CQZJ reach the final null with msg
                        // unchanged.
                        if (this.ModelType == CrmLib.ModelType.O2OQZJ)
                        {
                            Model04._0409.zalvivex_req model = new Model04._0409.zalvivex_req();
                            // step and total_amount go as the caller's text; the server, not this
                            // method, tells confirm from cancel here.
                            model.step = yhq.step;
                            model.total_amount = yhq.total_amount;
                            model.server_transaction_id = yhq.server_transaction_id;
                            model.session_id = session_id;
                            model.app = "0409";
                            Model04._0409.zalvivex_resp resp = new Model04._0409.zalvivex_resp();
                            string html_str = XMLHelper.Serialize(model);
                            string html_get = crmsocket.Send(html_str, ref msg);
                            if (msg != "")
                                return null;
                            resp = (CrmLib.Model04._0409.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0409.zalvivex_resp));
                            if (resp.success.ToUpper() == OperateType.Yes)
                            {
                                return resp.status_before_perform;
                            }
                            else
                            {
                                if (IsSessionTimeOut(resp.fail_type))
                                {
                                    return CouponFreezeConfirm(yhq, ref msg);
                                }
                                msg = resp.message;
                                return null;
                            }
                        }
                        else if (this.ModelType == CrmLib.ModelType.B2CQZJ)
                        {
                            CommonModel._0109.zalvivex_req model = new CommonModel._0109.zalvivex_req();
                            model.step = yhq.step;
                            model.total_amount = yhq.total_amount;
                            model.server_transaction_id = yhq.server_transaction_id;
                            model.session_id = session_id;
                            model.app = "0109";
                            CommonModel._0109.zalvivex_resp resp = new CommonModel._0109.zalvivex_resp();
                            string html_str = XMLHelper.Serialize(model);
                            string html_get = crmsocket.Send(html_str, ref msg);
                            if (msg != "")
                                return null;
                            resp = (CommonModel._0109.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CommonModel._0109.zalvivex_resp));
                            if (resp.success.ToUpper() == OperateType.Yes)
                            {
                                return resp.status_before_perform;
                            }
                            else
                            {
                                if (IsSessionTimeOut(resp.fail_type))
                                {
                                    return CouponFreezeConfirm(yhq, ref msg);
                                }
                                msg = resp.message;
                                return null;
                            }
                        }
                        else
                            return null;
                    }
                }
                #endregion
                return null;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return null;
            }
        }
        /// <summary>
        ///(1)收单,由此得到付款信息；(2)确定
        /// </summary>
        /// <param name="orderinfo">step: prepare confirm</param>
        /// <param name="msg"></param>
        /// <returns>返回实体收银系统可避免再次调用MemberDiscount函数</returns>
        public OrderInfo OrderPrepareOrConfirm(OrderSubmitInfo orderinfo, ref string msg)
        {
            try
            {
                // orderInfoNew is shared by every branch, and each branch fills only the fields
                // its service returns.
                OrderInfo orderInfoNew = new OrderInfo();
                #region B2CWEBZQJ
                if (this.ModelType == CrmLib.ModelType.B2CWEBZQJ)
                {
                    // The confirm step checks out the bill. Any other step is treated as prepare
                    // and needs a pay list.
                    if (orderinfo.step.ToLower() == OperateType.Confirm)
                    {
                        int outsave_billid = int.Parse(orderinfo.server_bill_id);
                        double outAmount;
                        double outaccount;
                        string outaccountname;
                        OfferCoupon[] grantVoucherList;
                        SaleMoneyLeftWhenPromCalc[] salemoneyleftList;
                        // A refused confirm gives null, with the reason in msg.
                        bool result = posWebService.CheckOutRSaleBill(outsave_billid, out msg, out outAmount, out outaccount, out outaccountname, out grantVoucherList, out salemoneyleftList);
                        // A refused checkout returns null, and the service's reason is left in
                        // msg.
                        if (!result) return null;
                        //附加信息
                        orderInfoNew.cent_gain = outAmount.ToString("F2");
                        orderInfoNew.total_cent_valid = outaccount.ToString("F2");
                        if (grantVoucherList != null)
                        {
                            List<CrmLib.Result.ordervoucher> oList = new List<CrmLib.Result.ordervoucher>();
                            foreach (OfferCoupon item in grantVoucherList)
                            {
                                oList.Add(new CrmLib.Result.ordervoucher
                                {
                                    id = item.CouponType.ToString(),
                                    date_valid = item.ValidDate,
                                    amount = item.OfferMoney.ToString("F2"),
                                    balance = item.Balance.ToString("F2"),
                                    name = item.CouponTypeName
                                });
                            }
                            orderInfoNew.grant_voucher_list = oList.ToArray();
                        }
                        return orderInfoNew;
                    }
                    else
                    {

                        // With no pay_list, the prepare step returns an empty OrderInfo without
                        // calling the service.
                        if (orderinfo.pay_list != null && orderinfo.pay_list.Length > 0)
                        {
                            CrmWebService.RSaleBillPayment[] payList = new CrmWebService.RSaleBillPayment[orderinfo.pay_list.Length];
                            bool isBz = false;
                            int payBackCouponVipId = orderinfo.payBackCouponVipId;
                            int i = 0;
                            int outsave_billid = int.Parse(orderinfo.server_bill_id);
                            foreach (CrmLib.Param.pay item in orderinfo.pay_list)
                            {
                                // Payments keep the caller's order. Each type code is copied and
                                // each amount goes through double.Parse.
                                payList[i] = new RSaleBillPayment() { PayTypeCode = item.type, PayMoney = double.Parse(item.amount) };
                                i++;
                            }
                            if (orderinfo.xp_yq != null)
                            {
                                // xp_yq equal to Yes in any letter case sets isBz; null leaves it
                                // false.
                                isBz = (orderinfo.xp_yq.ToUpper() == OperateType.Yes) ? true : false;
                            }
                            double outAmount;
                            bool outCentFlag;
                            bool outNeedBuyCent;
                            string outaccountname;
                            RSaleBillArticleCent[] outSuccArticleCent;
                            RSaleBillArticleCoupon[] outSuccArticleCoupon;
                            OfferBackCoupon[] outPaybackCoupon;
                            CouponPayback[] outBlackVipCouponPayback;
                            bool result = posWebService.PrepareCheckOutRSaleBill(outsave_billid, payList, payBackCouponVipId, isBz, out msg, out outAmount, out outCentFlag, out outNeedBuyCent, out outaccountname, out outSuccArticleCent, out outSuccArticleCoupon, out outPaybackCoupon, out outBlackVipCouponPayback);

                            if (!result) return null;
                            // msg is cleared after a successful prepare, so a message left by the
                            // service does not read as a failure.
                            msg = "";
                            ///赋值局部变量
                            #region 组装付款成功的明细
                            orderInfoNew.cent_gain = outAmount.ToString("F2");

                            //暂时只有抵扣商品券的数据
                            List<CrmLib.Result.item> artlist = new List<CrmLib.Result.item>();
                            // pay_type comes from the first payment whose yhqid equals the coupon
                            // type. If none matches, First throws and the outer catch returns
                            // null.
                            if (outSuccArticleCoupon != null)
                            {
                                foreach (RSaleBillArticleCoupon item in outSuccArticleCoupon)
                                {
                                    artlist.Add(new CrmLib.Result.item()
                                    {
                                        code = item.CouponType.ToString(),
                                        article_inx = item.ArticleInx.ToString(),
                                        amount = item.SharedMoney.ToString("F2"),
                                        pay_type = orderinfo.pay_list.First(o => o.yhqid == item.CouponType.ToString()).type
                                    });
                                }
                            }
                            // bRequire_buy_jf is Yes or No according to whether the service asks
                            // to buy points.
                            orderInfoNew.bRequire_buy_jf = outNeedBuyCent ? OperateType.Yes : OperateType.No;
                            orderInfoNew.pay_article_list = artlist.ToArray();
                            #endregion
                            return orderInfoNew;
                        }
                        return orderInfoNew;
                    }
                }
                #endregion
                #region Other
                if (CheckLogin(ref msg))
                {
                    if (this.ModelType == CrmLib.ModelType.O2OQZJ)
                    {
                        #region O2O区域模式
                        Model04._0404.zalvivex_req model = new Model04._0404.zalvivex_req();
                        // The prepare step sends the pay list and its option flags; the other
                        // steps send only step and bill id.
                        if (orderinfo.step.ToLower() == OperateType.Prepare)
                        {
                            model.step = orderinfo.step;
                            model.server_bill_id = orderinfo.server_bill_id;
                            model.cash_on_delivery = orderinfo.cash_on_delivery;
                            model.bNoXFJE = orderinfo.bNoXFJE;
                            model.xp_yq = orderinfo.xp_yq;
                            List<CrmLib.Model04._0404.pay> paylist = new List<CrmLib.Model04._0404.pay>();
                            if (orderinfo.pay_list != null)
                            {

                                foreach (CrmLib.Param.pay p in orderinfo.pay_list)
                                {
                                    paylist.Add(new CrmLib.Model04._0404.pay { inx = p.inx, amount = p.amount, type = p.type });
                                }
                            }
                            model.pay_list = paylist.ToArray();
                        }
                        else
                        {
                            model.step = orderinfo.step;
                            model.server_bill_id = orderinfo.server_bill_id;
                        }
                        model.session_id = session_id;
                        model.app = "0404";
                        Model04._0404.zalvivex_resp resp = null;
                        string html_str = XMLHelper.Serialize(model);
                        string html_get = crmsocket.Send(html_str, ref msg);
                        if (msg != "")
                            return null;
                        resp = (CrmLib.Model04._0404.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0404.zalvivex_resp));
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // A successful prepare fills pay split and voucher data. A successful
                            // confirm fills point totals and granted vouchers.
                            if (orderinfo.step.ToLower() == OperateType.Prepare)
                            {

                                orderInfoNew.cent_gain = resp.cent_gain;////贝壳
                                List<CrmLib.Result.item> artlist = new List<CrmLib.Result.item>();
                                if (resp.pay_article_list != null)
                                {
                                    foreach (CrmLib.Model04._0404.item item in resp.pay_article_list)
                                    {
                                        artlist.Add(new CrmLib.Result.item() { pay_type = item.pay_type, article_inx = item.article_inx, amount = item.amount });
                                    }
                                }
                                orderInfoNew.pay_article_list = artlist.ToArray();
                                orderInfoNew.bRequire_buy_jf = resp.bRequire_buy_jf;
                                List<CrmLib.Result.card> vcList = new List<CrmLib.Result.card>();
                                if (resp.pay_voucher_list != null)
                                {
                                    foreach (CrmLib.Model04._0404.card card in resp.pay_voucher_list)
                                    {
                                        // Each card carries one voucher, copied with its id, valid
                                        // date, name, amount and balance.
                                        vcList.Add(new CrmLib.Result.card
                                        {
                                            member_code = card.member_code,
                                            voucher = new CrmLib.Result.voucher
                                            {
                                                id = card.voucher.id,
                                                date_valid = card.voucher.date_valid,
                                                name = card.voucher.name,
                                                amount = card.voucher.amount,
                                                balance = card.voucher.balance
                                            }
                                        });
                                    }
                                }
                                orderInfoNew.pay_voucher_list = vcList.ToArray();
                            }
                            else
                            {
                                orderInfoNew.cent_gain = resp.cent_gain;
                                orderInfoNew.total_cent_valid = resp.total_cent_valid;
                                orderInfoNew.total_cent_period = resp.total_cent_period;
                                if (resp.grant_voucher_list != null)
                                {
                                    List<CrmLib.Result.ordervoucher> vList = new List<CrmLib.Result.ordervoucher>();
                                    foreach (var item in resp.grant_voucher_list)
                                    {
                                        vList.Add(new CrmLib.Result.ordervoucher
                                        {
                                            id = item.id,
                                            date_valid = item.date_valid,
                                            amount = item.amount,
                                            balance = item.balance,
                                            name = item.name
                                        });
                                    }
                                    orderInfoNew.grant_voucher_list = vList.ToArray();
                                }
                                // A single pending grant item is copied when present, and the
                                // field stays unset otherwise.
                                if (resp.amount_list_waiting_grant_voucher != null)
                                {
                                    CrmLib.Result.item amountlist = new Result.item
                                    {
                                        add_up_type = resp.amount_list_waiting_grant_voucher.item.add_up_type,
                                        promotion = resp.amount_list_waiting_grant_voucher.item.promotion,
                                        voucher = resp.amount_list_waiting_grant_voucher.item.voucher,
                                        grant_rule = resp.amount_list_waiting_grant_voucher.item.grant_rule,
                                        amount = resp.amount_list_waiting_grant_voucher.item.amount
                                    };
                                    orderInfoNew.amount_list_waiting_grant_voucher = amountlist;
                                }
                            }
                            return orderInfoNew;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return OrderPrepareOrConfirm(orderinfo, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                        #endregion
                    }
                    else if (this.ModelType == CrmLib.ModelType.B2CQZJ)
                    {
                        #region B2C区域模式
                        // Both steps send time_shopping as the local current time; only prepare
                        // adds the pay list.
                        CommonModel._0104.zalvivex_req model = new CommonModel._0104.zalvivex_req();
                        if (orderinfo.step.ToLower() == OperateType.Prepare)
                        {
                            model.step = orderinfo.step;
                            model.time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            model.server_bill_id = orderinfo.server_bill_id;
                            List<CommonModel._0104.pay> paylist = new List<CommonModel._0104.pay>();
                            if (orderinfo.pay_list != null)
                            {

                                foreach (CrmLib.Param.pay p in orderinfo.pay_list)
                                {
                                    paylist.Add(new CommonModel._0104.pay { inx = p.inx, amount = p.amount, type = p.type });
                                }
                            }
                            model.pay_list = paylist.ToArray();
                        }
                        else
                        {
                            model.step = orderinfo.step;
                            model.server_bill_id = orderinfo.server_bill_id;
                            model.time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        }
                        model.session_id = session_id;
                        model.app = "0104";
                        CommonModel._0104.zalvivex_resp resp = null;
                        string html_str = XMLHelper.Serialize(model);
                        string html_get = crmsocket.Send(html_str, ref msg);
                        if (msg != "")
                            return null;
                        resp = (CrmLib.CommonModel._0104.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0104.zalvivex_resp));
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // The same response mapping is used whatever the step, and cent_gain
                            // is set twice with one value.
                            orderInfoNew.cent_gain = resp.cent_gain;
                            List<CrmLib.Result.item> artlist = new List<CrmLib.Result.item>();
                            if (resp.article_list != null)
                            {
                                foreach (CommonModel._0104.article item in resp.article_list)
                                {
                                    artlist.Add(new CrmLib.Result.item()
                                    {
                                        article_inx = item.inx,
                                        code = item.code,
                                        cent_sp = item.cent_sp,
                                        dept_sale = item.dept_sale,
                                    });
                                }
                            }
                            orderInfoNew.pay_article_list = artlist.ToArray();
                            orderInfoNew.cent_gain = resp.cent_gain;
                            orderInfoNew.total_cent_valid = resp.total_cent_valid;
                            orderInfoNew.total_cent_period = resp.total_cent_period;
                            orderInfoNew.total_cent_bh = resp.total_cent_bh;
                            orderInfoNew.total_cent_cs = resp.total_cent_cs;
                            orderInfoNew.company_cent = resp.company_cent;
                            orderInfoNew.bRequire_buy_jf = resp.bRequire_buy_jf;
                            return orderInfoNew;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return OrderPrepareOrConfirm(orderinfo, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                        #endregion
                    }
                    else
                    {
                        return null;
                    }
                }
                #endregion
                return null;
            }
            catch (Exception err)
            {
                msg = err.Message;
                return null;
            }
        }
        /// <summary>
        /// 回单付款
        /// </summary>
        /// <param name="hdfk"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public HDFKReturnInfo OrderHDFK(HDFKInfo hdfk, ref string msg)
        {

            if (CheckLogin(ref msg))
            {
                try
                {
                    // This request model is used in every ModelType, and only the socket path
                    // exists for it.
                    CrmLib.Model04._0410.zalvivex_req model = new CrmLib.Model04._0410.zalvivex_req();
                    model.step = hdfk.step;
                    model.server_bill_id = hdfk.server_bill_id;
                    model.sub_bill_inx = hdfk.sub_bill_inx;
                    model.time_pay = hdfk.time_pay;
                    model.date_account = hdfk.date_account;
                    List<CrmLib.Model04._0410.pay> payList = new List<CrmLib.Model04._0410.pay>();
                    if (hdfk.pay_list != null)
                    {
                        foreach (CrmLib.Param.pay item in hdfk.pay_list)
                        {
                            payList.Add(new CrmLib.Model04._0410.pay { amount = item.amount, inx = item.inx, type = item.type });
                        }
                    }
                    model.pay_list = payList.ToArray();
                    model.app = "0410";
                    model.session_id = session_id;
                    HDFKReturnInfo result = new HDFKReturnInfo();
                    List<CrmLib.Result.hdfkitem> resultItem = new List<Result.hdfkitem>();
                    CrmLib.Model04._0410.zalvivex_resp resp = null;
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    if (msg != "")
                        return null;
                    resp = (CrmLib.Model04._0410.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0410.zalvivex_resp));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        // Without a pay_article_list, an empty array is returned instead of null.
                        if (resp.pay_article_list != null && resp.pay_article_list != null)
                        {
                            foreach (CrmLib.Model04._0410.item item in resp.pay_article_list)
                            {
                                resultItem.Add(new Result.hdfkitem
                                {
                                    amount = item.amount,
                                    article_inx = item.article_inx,
                                    pay_type = item.pay_type
                                });
                            }
                        }
                        result.pay_article_list = resultItem.ToArray();

                        return result;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return OrderHDFK(hdfk, ref msg);
                        }
                        msg = resp.message;
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 销退
        /// </summary>
        /// <param name="info"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public CrmLib.Result.item[] ReceiveBackSP(ReceiveBackSpInfo info, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    // Payments keep their index, type and amount as text; a null pay_list sends an
                    // empty list.
                    List<Model04._0411.pay> payList = new List<Model04._0411.pay>();
                    if (info.pay_list != null)
                    {
                        foreach (CrmLib.Param.pay item in info.pay_list)
                        {
                            payList.Add(new Model04._0411.pay { inx = item.inx, type = item.type, amount = item.amount });
                        }
                    }
                    Model04._0411.zalvivex_req model = new Model04._0411.zalvivex_req
                    {
                        app = "0411",
                        date_account = info.date_account,
                        step = info.step,
                        server_bill_id = info.server_bill_id,
                        session_id = session_id,
                        time_pay = info.time_pay,
                        pay_list = payList.ToArray()
                    };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    if (msg != "")
                        return null;
                    CrmLib.Model04._0411.zalvivex_resp resp = null;
                    List<CrmLib.Result.item> artlist = new List<CrmLib.Result.item>();
                    resp = (CrmLib.Model04._0411.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0411.zalvivex_resp));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        if (resp.pay_article_list != null)
                        {
                            foreach (CrmLib.Model04._0411.item item in resp.pay_article_list)
                            {
                                artlist.Add(new CrmLib.Result.item()
                                {
                                    article_inx = item.article_inx,
                                    pay_type = item.pay_type,
                                    amount = item.amount
                                });
                            }
                        }
                        // On success each item pairs an article index with a pay type and amount,
                        // and a missing list gives an empty array.
                        return artlist.ToArray();
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return ReceiveBackSP(info, ref msg);
                        }
                        msg = resp.message;
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// 查询平台下会员所有有效未使用的优惠券
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<Result.voucher> QueryAvailidYHJ(ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0421.zalvivex_req model = new Model04._0421.zalvivex_req
                    {
                        app = "0421",
                        session_id = session_id
                    };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0421.zalvivex_resp resp = null;
                    // The reply is parsed even when Send failed. msg from Send is then either kept
                    // or replaced by the checks below.
                    resp = ((CrmLib.Model04._0421.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0421.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            List<CrmLib.Result.voucher> result = new List<Result.voucher>();
                            // A missing voucher_list is treated as failure with a fixed message,
                            // so GrantYhqVoucher, which checks msg first, stops here.
                            if (resp.voucher_list != null)
                            {
                                foreach (CrmLib.Model04._0421.voucher item in resp.voucher_list)
                                {
                                    result.Add(new CrmLib.Result.voucher
                                    {
                                        id = item.id,
                                        name = item.name,
                                        begin_date = item.begin_date,
                                        end_date = item.end_date,
                                        value_m = item.value_m,
                                        stock_num = item.stock_num
                                    });
                                }
                                // msg is cleared on success, and GrantYhqVoucher relies on that
                                // empty msg to go on to the grant.
                                msg = "";
                                return result;
                            }
                            else
                            {
                                msg = "没有刮卡优惠券信息";
                                return null;
                            }
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return QueryAvailidYHJ(ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 发放优惠券准备
        /// </summary>
        /// <param name="voucher"></param>
        /// <param name="msg"></param>
        /// <returns>成功返回数据发放标识，失败返回空</returns>
        public string GrantAvailidYHJ_Prepare(CrmLib.Param.voucher voucher, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    // The prepare step sends the voucher type, date range, face value and count to
                    // be issued.
                    Model04._0422.zalvivex_req model = new Model04._0422.zalvivex_req
                    {
                        app = "0422",
                        session_id = session_id,
                        step = OperateType.Prepare
                    };
                    Model04._0422.voucher voucherData = new CrmLib.Model04._0422.voucher
                    {
                        begin_date = voucher.begin_date,
                        end_date = voucher.end_date,
                        id = voucher.id,
                        send_num = voucher.send_num,
                        value_m = voucher.value_m
                    };
                    model.voucher = voucherData;
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0422.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0422.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0422.zalvivex_resp)));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        msg = "";
                        // On success the send bill id is returned, and the confirm and cancel
                        // steps need it.
                        return resp.send_bill_id;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return GrantAvailidYHJ_Prepare(voucher, ref msg);
                        }
                        msg = resp.message;
                        // Failures return an empty string rather than null; GrantYhqVoucher checks
                        // IsNullOrEmpty, so both read as failure.
                        return "";
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return "";
                }
            }
            return "";
        }
        /// <summary>
        ///  发放优惠券确认发放
        /// </summary>
        /// <param name="send_bill_id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string[] GrantAvailidYHJ_Confirm(string send_bill_id, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    // The confirm step sends only the send bill id from the prepare step.
                    Model04._0422.zalvivex_req model = new Model04._0422.zalvivex_req
                    {
                        app = "0422",
                        session_id = session_id,
                        step = OperateType.Confirm,
                        send_bill_id = send_bill_id
                    };
                    IList<string> resultList = new List<string>();
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0422.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0422.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0422.zalvivex_resp)));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        // Each issued code is copied in the order the server lists it.
                        foreach (CrmLib.Model04._0422.code item in resp.voucher_code_list)
                        {
                            resultList.Add(item.codevalue);
                        }
                        msg = "";
                        return resultList.ToArray();
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return GrantAvailidYHJ_Confirm(send_bill_id, ref msg);
                        }
                        msg = resp.message;
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 发放优惠券取消发放
        /// </summary>
        /// <param name="send_bill_id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool GrantAvailidYHJ_Cancel(string send_bill_id, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    // The cancel step undoes a prepared grant. GrantYhqVoucher calls it when
                    // confirm fails.
                    Model04._0422.zalvivex_req model = new Model04._0422.zalvivex_req
                    {
                        app = "0422",
                        session_id = session_id,
                        step = OperateType.Cancel,
                        send_bill_id = send_bill_id
                    };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0422.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0422.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0422.zalvivex_resp)));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        msg = "";
                        return true;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return GrantAvailidYHJ_Cancel(send_bill_id, ref msg);
                        }
                        msg = resp.message;
                        return false;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 查询未绑定优惠券
        /// </summary>
        /// <param name="voucher_code"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public YHQInfo2 QueryAvailidYHJ(string voucher_code, ref string msg)
        {
            // This overload leaves out the bill id, so the server looks up the voucher code alone.
            return QueryAvailidYHJ(voucher_code, null, ref msg);
        }
        /// <summary>
        /// 查询未绑定优惠券
        /// 这里server_bill_id为可选属性，可以选择按不按采用查询的方式
        /// </summary>
        /// <param name="voucher_code"></param>
        /// <param name="server_bill_id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public YHQInfo2 QueryAvailidYHJ(string voucher_code, string server_bill_id, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0423.zalvivex_req model = new Model04._0423.zalvivex_req
                    {
                        app = "0423",
                        session_id = session_id,
                        voucher_code = voucher_code
                    };
                    // server_bill_id is optional and is left unset when empty.
                    if (!string.IsNullOrEmpty(server_bill_id))
                    {
                        model.server_bill_id = server_bill_id;
                    }
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0423.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0423.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0423.zalvivex_resp)));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        msg = "";
                        YHQInfo2 result = new YHQInfo2();
                        CrmLib.Result.voucher voucher = new CrmLib.Result.voucher();
                        voucher.id = resp.voucher.id;
                        voucher.name = resp.voucher.name;
                        voucher.begin_date = resp.voucher.begin_date;
                        voucher.end_date = resp.voucher.end_date;
                        voucher.value_m = resp.voucher.value_m;
                        voucher.vip_id = resp.voucher.vip_id;
                        List<Result.voucher> payableList = new List<Result.voucher>();
                        if (resp.payable_voucher_list != null)
                        {
                            // The payable entries use the Model04._0407.voucher type inside this
                            // response, and only id, name and payable are copied.
                            foreach (Model04._0407.voucher item in resp.payable_voucher_list)
                            {
                                payableList.Add(new CrmLib.Result.voucher
                                {
                                    id = item.id,
                                    name = item.name,
                                    payable = item.payable
                                });
                            }
                        }
                        result.voucher = voucher;
                        result.payable_voucher_list = payableList.ToArray();
                        return result;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return QueryAvailidYHJ(voucher_code, server_bill_id, ref msg);
                        }
                        msg = resp.message;
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 将优惠券绑定到会员
        /// </summary>
        /// <param name="vip_id"></param>
        /// <param name="voucherCodeList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool BindVoucherToHY(string vip_id, string[] voucherCodeList, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0424.zalvivex_req model = new Model04._0424.zalvivex_req
                    {
                        app = "0424",
                        session_id = session_id,
                        vip_id = vip_id
                    };
                    List<Model04._0424.code> codeList = new List<Model04._0424.code>();
                    // Each code becomes one code element, in the caller's order. A null list
                    // throws, and the catch turns that into false with msg.
                    foreach (var item in voucherCodeList)
                    {
                        codeList.Add(new Model04._0424.code { codevalue = item });
                    }
                    model.voucher_code_list = codeList.ToArray();
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0424.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0424.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0424.zalvivex_resp)));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        msg = "";
                        return true;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return BindVoucherToHY(vip_id, voucherCodeList, ref msg);
                        }
                        msg = resp.message;
                        return false;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 解绑优惠券
        /// </summary>
        /// <param name="vip_id"></param>
        /// <param name="voucherCodeList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool UnBindVoucherFromHY(string vip_id, string[] voucherCodeList, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0425.zalvivex_req model = new Model04._0425.zalvivex_req
                    {
                        app = "0425",
                        session_id = session_id,
                        vip_id = vip_id
                    };
                    List<Model04._0425.code> codeList = new List<Model04._0425.code>();
                    // Unbinding sends the same code list shape as binding, under its own request
                    // model.
                    foreach (var item in voucherCodeList)
                    {
                        codeList.Add(new Model04._0425.code { codevalue = item });
                    }
                    model.voucher_code_list = codeList.ToArray();
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0425.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0425.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0425.zalvivex_resp)));
                    if (resp.success.ToUpper() == OperateType.Yes)
                    {
                        msg = "";
                        return true;
                    }
                    else
                    {
                        if (IsSessionTimeOut(resp.fail_type))
                        {
                            return UnBindVoucherFromHY(vip_id, voucherCodeList, ref msg);
                        }
                        msg = resp.message;
                        return false;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 获取刮卡折扣券
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<Result.voucher> QueryAvailidZKJ(ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0431.zalvivex_req model = new Model04._0431.zalvivex_req
                    {
                        app = "0431",
                        session_id = session_id
                    };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0431.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0431.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0431.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // A missing voucher_list is a failure with a fixed message, which
                            // makes GrantZkqVoucher stop before issuing.
                            if (resp.voucher_list != null)
                            {
                                List<CrmLib.Result.voucher> result = new List<Result.voucher>();
                                foreach (CrmLib.Model04._0431.voucher item in resp.voucher_list)
                                {
                                    result.Add(new CrmLib.Result.voucher
                                    {
                                        id = item.id,
                                        name = item.name,
                                        begin_date = item.begin_date,
                                        end_date = item.end_date,
                                        value_m = item.value_m,
                                        stock_num = item.stock_num
                                    });
                                }
                                msg = "";
                                return result;
                            }
                            else
                            {
                                msg = "没有刮卡折扣券信息";
                                return null;
                            }
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return QueryAvailidZKJ(ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 发放折扣券准备
        /// </summary>
        /// <param name="voucher"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string GrantZKJ_Prepare(CrmLib.Param.voucher voucher, ref string msg)
        {

            if (CheckLogin(ref msg))
            {
                try
                {
                    // Unlike the coupon grant, no face value is sent for discount vouchers.
                    Model04._0432.zalvivex_req model = new Model04._0432.zalvivex_req { app = "0432", session_id = session_id, step = OperateType.Prepare };
                    Model04._0432.voucher voucherData = new CrmLib.Model04._0432.voucher
                    {
                        begin_date = voucher.begin_date,
                        end_date = voucher.end_date,
                        id = voucher.id,
                        send_num = voucher.send_num,
                    };
                    model.voucher = voucherData;
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0432.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0432.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0432.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            msg = "";
                            return resp.send_bill_id;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return GrantZKJ_Prepare(voucher, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            // A failed login returns an empty string while other failures return null.
            // GrantZkqVoucher checks IsNullOrEmpty, so both stop it.
            return "";
        }
        /// <summary>
        /// 发放折扣券确认
        /// </summary>
        /// <param name="send_bill_id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public string[] GrantZKJ_Confirm(string send_bill_id, ref string msg)
        {

            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0432.zalvivex_req model = new Model04._0432.zalvivex_req { app = "0432", session_id = session_id, step = OperateType.Confirm, send_bill_id = send_bill_id };
                    IList<string> resultList = new List<string>();
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0432.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0432.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0432.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // A missing code list gives an empty array on success rather than
                            // null.
                            if (resp.voucher_code_list != null)
                            {
                                foreach (CrmLib.Model04._0432.code item in resp.voucher_code_list)
                                {
                                    resultList.Add(item.codevalue);
                                }
                            }
                            msg = "";
                            return resultList.ToArray();
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return GrantZKJ_Confirm(send_bill_id, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 发放折扣券取消
        /// </summary>
        /// <param name="send_bill_id"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public bool GrantZKJ_Cancel(string send_bill_id, ref string msg)
        {

            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0432.zalvivex_req model = new Model04._0432.zalvivex_req { app = "0432", session_id = session_id, step = OperateType.Cancel, send_bill_id = send_bill_id };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0432.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0432.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0432.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            msg = "";
                            return true;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return GrantZKJ_Cancel(send_bill_id, ref msg);
                            }
                            msg = resp.message;
                            return false;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return false;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return false;
                }
            }
            return false;
        }
        /// <summary>
        /// 计算刮卡折扣券折扣
        /// </summary>
        /// <param name="voucher_code"></param>
        /// <param name="articleList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public MemberDiscount Cal_ZKJZK(string voucher_code, List<CrmLib.Param.article> articleList, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0433.zalvivex_req model = new Model04._0433.zalvivex_req
                    {
                        app = "0433",
                        session_id = session_id,
                        datetime = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                        voucher_code = voucher_code
                    };
                    List<Model04._0433.article> atList = new List<Model04._0433.article>();
                    // Each article sends index, department, code and company for the server to
                    // price against the voucher.
                    foreach (CrmLib.Param.article item in articleList)
                    {
                        atList.Add(new Model04._0433.article { inx = item.inx, dept_sale = item.dept_sale, code = item.code, company = item.company });
                    }
                    model.article_list = atList.ToArray();
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0433.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0433.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0433.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            MemberDiscount result = new MemberDiscount();
                            List<CrmLib.Result.article> artList = new List<Result.article>();
                            // Discount lines come back keyed by inx. A missing list gives an empty
                            // array, and a missing voucher gives an empty voucher object.
                            if (resp.article_list != null)
                            {
                                foreach (CrmLib.Model04._0433.article item in resp.article_list)
                                {
                                    artList.Add(new CrmLib.Result.article { inx = item.inx, rate_discount = item.rate_discount, discount_bill_id = item.discount_bill_id, zkjd = item.zkjd });
                                }
                            }
                            CrmLib.Result.voucher voucher = new CrmLib.Result.voucher();
                            if (resp.voucher != null)
                            {
                                voucher.id = resp.voucher.id;
                                voucher.name = resp.voucher.name;
                                voucher.begin_date = resp.voucher.begin_date;
                                voucher.end_date = resp.voucher.end_date;
                            }
                            result.voucher = voucher;
                            result.article = artList.ToArray();
                            msg = "";
                            return result;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return Cal_ZKJZK(voucher_code, articleList, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        ///  查询会员已领取的刮卡折扣券
        /// </summary>
        /// <param name="hykno"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public List<Result.voucher> QueryHyZKJ(string hykno, ref string msg)
        {

            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0434.zalvivex_req model = new Model04._0434.zalvivex_req
                    {
                        app = "0434",
                        session_id = session_id,
                        member_code = hykno
                    };
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0434.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0434.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0434.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            if (resp.voucher_list != null)
                            {
                                List<CrmLib.Result.voucher> result = new List<Result.voucher>();
                                foreach (CrmLib.Model04._0434.voucher item in resp.voucher_list)
                                {
                                    // yhqcode becomes code and content becomes summary in the
                                    // result voucher.
                                    result.Add(new CrmLib.Result.voucher
                                    {
                                        id = item.id,
                                        name = item.name,
                                        begin_date = item.begin_date,
                                        end_date = item.end_date,
                                        code = item.yhqcode,
                                        summary = item.content
                                    });
                                }
                                msg = "";
                                return result;
                            }
                            else
                            {
                                msg = "没有刮卡折扣券信息";
                                return null;
                            }
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return QueryHyZKJ(hykno, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 注意：适用于O2O项目(发放优惠券）
        /// voucherId:券编号
        /// crmhyid：会员id
        /// begin_date:开始日期
        /// end_date:结束日期
        /// Amount:发放金额
        /// sendNum:发放数量
        /// voucherType:优惠型或者折扣券
        /// voucherCodeList:优惠券的代码集合
        /// msg:错误信息
        /// </summary>
        /// <returns></returns>
        public bool GrantVoucher(string voucherId
                 , string crmhyid
                 , DateTime begin_date
                 , DateTime end_date
                 , decimal Amount
                 , int sendNum
                 , VoucherType voucherType
                 , out List<string> voucherCodeList
                 , ref string msg
             )
        {
            // voucherType chooses the coupon or discount grant chain. Any other value returns
            // false with an empty code list.
            voucherCodeList = new List<string>();
            bool hasFlag = false;
            if (voucherType == VoucherType.YouHui)
            {
                hasFlag = GrantYhqVoucher(voucherId, crmhyid, begin_date, end_date, Amount, sendNum, out  voucherCodeList, ref msg);
            }
            if (voucherType == VoucherType.ZheKou)
            {
                hasFlag = GrantZkqVoucher(voucherId, crmhyid, begin_date, end_date, Amount, sendNum, out voucherCodeList, ref msg);
            }
            return hasFlag;
        }
        /// <summary>
        /// 发放优惠券
        /// </summary>
        /// <param name="voucherId"></param>
        /// <param name="crmhyid"></param>
        /// <param name="begin_date"></param>
        /// <param name="end_date"></param>
        /// <param name="Amount"></param>
        /// <param name="sendNum"></param>
        /// <param name="voucherCodeList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool GrantYhqVoucher(string voucherId
                 , string crmhyid
                 , DateTime begin_date
                 , DateTime end_date
                 , decimal Amount
                 , int sendNum
                 , out List<string> voucherCodeList
                 , ref string msg
                 )
        {
            // The grant runs in order: query stock, match the type, prepare, confirm, cancel on a
            // failed confirm, then bind to the member if one is given.
            voucherCodeList = new List<string>();
            List<Result.voucher> voucherList = this.QueryAvailidYHJ(ref msg);
            if (!string.IsNullOrEmpty(msg))
            {
                return false;
            }
            if (voucherList == null || voucherList.Count <= 0)
            {
                msg = "没有可发放的券列表";
                return false;
            }
            // A type matches when its id is equal, its dates fall on the given days and its face
            // value equals Amount in decimal; "50" matches 50.00m. The date test needs begin_date
            // and end_date with no time part, because only the listed dates are truncated.
            var v1 = voucherList.Where(o => o.id == voucherId && DateTime.Parse(o.begin_date).Date == begin_date && DateTime.Parse(o.end_date).Date == end_date && decimal.Parse(o.value_m) == Amount);
            if (v1 == null || v1.Count() <= 0)
            {
                msg = "没有符合条件(" + voucherId+";"+begin_date+";"+end_date+";"+Amount+")的券类型";
                return false;
            }
            else if (int.Parse(v1.First().stock_num) < sendNum)
            {
                // The first match's stock_num must be at least sendNum. A stock of "5" with
                // sendNum 8 fails here, and both numbers go into msg.
                msg = "可发放数量(" + int.Parse(v1.First().stock_num) + ")<发放数量(" + sendNum + ")";
                return false;
            }
            //发放优惠券
            CrmLib.Param.voucher voucher = new CrmLib.Param.voucher();
            voucher.id = voucherId;
            voucher.begin_date = begin_date.ToString("yyyy-MM-dd");
            voucher.end_date = end_date.ToString("yyyy-MM-dd");
            // The face value goes as two-decimal text, so 50m becomes "50.00", and the dates go in
            // "yyyy-MM-dd" form.
            voucher.value_m = Amount.ToString("F2");
            voucher.send_num = sendNum.ToString();
            string voucherSendBillId = GrantAvailidYHJ_Prepare(voucher, ref msg);
            // A prepare that yields no send bill id, or leaves a message, ends the grant before
            // anything is issued.
            if (!string.IsNullOrEmpty(msg) || string.IsNullOrEmpty(voucherSendBillId))
            {
                return false;
            }
            string[] voucherCodes = GrantAvailidYHJ_Confirm(voucherSendBillId, ref msg);
            if (!string.IsNullOrEmpty(msg))
            {
                // The confirm error is kept while cancel runs and is then joined with cancel's
                // message. A confirm error E followed by a successful cancel, which empties msg,
                // gives "E;".
                string temp = msg;
                GrantAvailidYHJ_Cancel(voucherSendBillId, ref msg);
                msg = temp + ";" + msg;
                return false;
            }//发放优惠券成功
            // The issued codes go into voucherCodeList before binding, so the caller gets them
            // even when binding fails.
            voucherCodeList.AddRange(voucherCodes);//发放优惠券的代码
            //发放后绑定会员与优惠券
            if (string.IsNullOrEmpty(crmhyid))
            {
                // Without a member id the codes are issued but not bound, and the grant counts as
                // a success.
                return true;
            }
            // Binding succeeds only when BindVoucherToHY returns true and leaves msg empty;
            // otherwise the suffix marks the failure as a binding failure.
            if (BindVoucherToHY(crmhyid, voucherCodeList.ToArray(), ref msg) && string.IsNullOrEmpty(msg))
            {
                return true;
            }
            else
            {
                msg = msg + "-绑定失败";
                return false;
            }
        }
        /// <summary>
        /// 发放折扣券
        /// </summary>
        /// <param name="voucherId"></param>
        /// <param name="crmhyid"></param>
        /// <param name="begin_date"></param>
        /// <param name="end_date"></param>
        /// <param name="Amount"></param>
        /// <param name="sendNum"></param>
        /// <param name="voucherCodeList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        private bool GrantZkqVoucher(string voucherId
                 , string crmhyid
                 , DateTime begin_date
                 , DateTime end_date
                 , decimal Amount
                 , int sendNum
                 , out List<string> voucherCodeList
                 , ref string msg
                )
        {
            voucherCodeList = new List<string>();

            // This follows the coupon chain but uses the discount voucher query, prepare, confirm
            // and cancel calls.
            List<Result.voucher> voucherList = this.QueryAvailidZKJ(ref msg);
            if (!string.IsNullOrEmpty(msg))
            {
                return false;
            }
            if (voucherList == null || voucherList.Count <= 0)
            {
                msg = "没有可发放的券列表";
                return false;
            }
            // The match ignores Amount: only the id and the date range are compared, with the same
            // date-only rule.
            var v1 = voucherList.Where(o => o.id == voucherId && DateTime.Parse(o.begin_date).Date == begin_date && DateTime.Parse(o.end_date).Date == end_date);
            if (v1 == null || v1.Count() <= 0)
            {
                msg = "没有符合条件(" + voucherId + ";" + begin_date + ";" + end_date + ")的券类型";
                return false;
            }
            else if (int.Parse(v1.First().stock_num) < sendNum)
            {
                msg = "可发放数量(" + int.Parse(v1.First().stock_num) + ")<发放数量(" + sendNum + ")";
                return false;
            }
            // No face value is set for discount vouchers, so Amount plays no part after this
            // point.
            CrmLib.Param.voucher voucher = new CrmLib.Param.voucher();
            voucher.id = voucherId;
            voucher.begin_date = begin_date.ToString("yyyy-MM-dd");
            voucher.end_date = end_date.ToString("yyyy-MM-dd");
            voucher.send_num = sendNum.ToString();
            string voucherSendBillId = GrantZKJ_Prepare(voucher, ref msg);
            if (!string.IsNullOrEmpty(msg) || string.IsNullOrEmpty(voucherSendBillId))
            {
                return false;
            }
            string[] voucherCodes = GrantZKJ_Confirm(voucherSendBillId, ref msg);
            if (!string.IsNullOrEmpty(msg))
            {
                string temp = msg;
                // As in the coupon chain, the confirm error is kept and joined with cancel's
                // message, separated by a semicolon.
                GrantZKJ_Cancel(voucherSendBillId, ref msg);
                msg = temp + ";" + msg;
                return false;
            }
            voucherCodeList.AddRange(voucherCodes);
            if (string.IsNullOrEmpty(crmhyid))
            {
                return true;
            }
            // A failed bind or a leftover message gets the binding-failure suffix. The issued
            // codes stay in voucherCodeList either way.
            if (!BindVoucherToHY(crmhyid, voucherCodeList.ToArray(), ref msg) || !string.IsNullOrEmpty(msg))
            {
                msg = msg + "-绑定失败";
                return false;
            }
            return true;
        }

        #region 储值卡相应的功能
        #region 双彩票
        /// <summary>
        /// 获取彩票信息
        /// </summary>
        /// <param name="lottery_codeList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        /// <remarks>可以调用PosService里面的PosService.QueryLottery(string $lottery_code)</remarks>
        public List<Lottery> QueryLottery(List<string> lottery_codeList, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    Model04._0355.zalvivex_req model = new Model04._0355.zalvivex_req
                    {
                        app = "0355",
                        session_id = session_id
                    };
                    // An empty or null code list is rejected only after the login check, with a
                    // fixed message and null.
                    if (lottery_codeList == null || lottery_codeList.Count <= 0)
                    {
                        msg = "没有券号";
                        return null;
                    }
                    // One lottery element is built per code, in list order.
                    Model04._0355.lottery[] lotteryArr = new Model04._0355.lottery[lottery_codeList.Count];
                    int i = 0;
                    for (; i < lottery_codeList.Count; i++)
                    {
                        lotteryArr[i] = new Model04._0355.lottery { lottery_code = lottery_codeList[i] };
                    }
                    model.lottery_list = lotteryArr;
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0355.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0355.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0355.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            if (resp.lottery_list != null)
                            {
                                List<CrmLib.Result.Lottery> result = new List<Result.Lottery>();
                                foreach (CrmLib.Model04._0355.lottery item in resp.lottery_list)
                                {
                                    // Each lottery result is copied field by field, with no
                                    // conversion.
                                    result.Add(new CrmLib.Result.Lottery
                                    {
                                        bj_zf = item.bj_zf,
                                        cjzt = item.cjzt,
                                        ljsj = item.ljsj,
                                        lottery_code = item.lottery_code,
                                        zjdj = item.zjdj,
                                        zjsj = item.zjsj
                                    });
                                }
                                return result;
                            }
                            else
                            {
                                msg = "没有奖券信息";
                                return null;
                            }
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return QueryLottery(lottery_codeList, ref msg);
                            }
                            msg = resp.message;
                            return null;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }
            }
            return null;
        }
        /// <summary>
        /// 撤销奖券
        /// </summary>
        /// <param name="lottery_codeList"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        /// <remarks>可以调用PosService里面的PosService.CancelLottery(string $lottery_code)</remarks>
        public bool CancelLottery(List<string> lottery_codeList, ref string msg)
        {
            if (CheckLogin(ref msg))
            {
                try
                {
                    // This request model shares the app value with HYCardTransfer, but it comes
                    // from the Model04 namespace and carries a lottery list.
                    Model04._0356.zalvivex_req model = new Model04._0356.zalvivex_req { app = "0356", session_id = session_id };
                    if (lottery_codeList == null || lottery_codeList.Count <= 0)
                    {
                        msg = "没有券号";
                        return false;
                    }
                    Model04._0356.lottery[] lotteryArr = new Model04._0356.lottery[lottery_codeList.Count];
                    int i = 0;
                    for (; i < lottery_codeList.Count; i++)
                    {
                        lotteryArr[i] = new Model04._0356.lottery { lottery_code = lottery_codeList[i] };
                    }
                    model.lottery_list = lotteryArr;
                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    Model04._0356.zalvivex_resp resp = null;
                    resp = ((CrmLib.Model04._0356.zalvivex_resp)XMLHelper.Deserialize(html_get, typeof(CrmLib.Model04._0356.zalvivex_resp)));
                    if (resp != null)
                    {
                        if (resp.success.ToUpper() == OperateType.Yes)
                        {
                            // Success clears msg and returns true, and a session failure resends
                            // the same code list after a new login.
                            msg = "";
                            return true;
                        }
                        else
                        {
                            if (IsSessionTimeOut(resp.fail_type))
                            {
                                return CancelLottery(lottery_codeList, ref msg);
                            }
                            msg = resp.message;
                            return false;
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return false;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return false;
                }
            }
            return false;
        }
        #endregion
        #endregion
        #endregion
        #region 第二组函数
        #region 会员消费记录
        /// <summary>
        /// 根据会员Id获取会员近期消费
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="bDate">开始时间（yyyy-MM-dd)</param>
        /// <param name="eDate">结束时间（yyyy-MM-dd）</param>
        /// <param name="msg"></param>
        /// <returns></returns>
        /// <remarks>调用于个人中心的消费记录</remarks>
        public List<HyXfjlInfo> GetHyXfjlInfoList(string userId, string bDate, string eDate, ref string msg)
        {
            // hyxfjlList stays null when CheckLogin fails, so a failed login returns null with
            // CheckLogin's message.
            List<HyXfjlInfo> hyxfjlList = null;
            if (CheckLogin(ref msg))
            {
                try
                {
                    CommonModel._0302.zalvivex_req model = new CrmLib.CommonModel._0302.zalvivex_req { app = "0302", session_id = session_id };
                    // All three parameters are required, and the check runs after the login
                    // succeeds.
                    if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(bDate) || string.IsNullOrEmpty(eDate))
                    {
                        msg = "参数不能为空";
                        return null;
                    }

                    CommonModel._0302.cond cond = new CrmLib.CommonModel._0302.cond();
                    cond.vip_id = userId;
                    cond.date1 = bDate;
                    cond.date2 = eDate;
                    model.cond = cond;


                    string html_str = XMLHelper.Serialize(model);
                    string html_get = crmsocket.Send(html_str, ref msg);
                    CrmLib.CommonModel._0302.zalvivex_resp resp = null;
                    resp = XMLHelper.Deserialize(html_get, typeof(CrmLib.CommonModel._0302.zalvivex_resp)) as CrmLib.CommonModel._0302.zalvivex_resp;
                    // A missing reply or item list is reported as "Error" with null, and each
                    // record is copied as text.
                    if (resp != null && resp.item != null)
                    {
                        hyxfjlList = new List<HyXfjlInfo>();
                        foreach (var modelTemp in resp.item)
                        {
                            hyxfjlList.Add(new HyXfjlInfo()
                            {
                                BillId = modelTemp.bill_id,
                                Cent = modelTemp.cent,
                                DiscAmount = modelTemp.disc_m,
                                PosNo = modelTemp.pos_id,
                                ProductCode = modelTemp.prod_code,
                                ProductName = modelTemp.prod_name,
                                SaleAmount = modelTemp.sale_m,
                                SaleNum = modelTemp.sale_num,
                                ShopName = modelTemp.shop_name,
                                TimeShoping = modelTemp.time_shopping,
                                transId = modelTemp.seq_id
                            });
                        }
                    }
                    else
                    {
                        msg = "Error";
                        return null;
                    }
                }
                catch (Exception err)
                {
                    msg = err.Message;
                    return null;
                }

            }
            // The filled list is returned with msg as Send left it, since a successful reply does
            // not clear msg here.
            return hyxfjlList;
        }
        #endregion
        #endregion
    }
}
