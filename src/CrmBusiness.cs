/*
 * Handles a mall order's exchanges with a CRM service. It saves product lines as a sale or return
 * bill, checks and freezes coupons, charges stored-value cards, works out the member's
 * full-reduction split and runs the order through prepare, confirm and cancel steps. Three service
 * objects built from the config in the constructor make every remote call, and the config's
 * ModelType picks between a flat bill and one split into sub-bills per shop and counter. CrmOrder
 * runs the steps in a fixed order: save, validate coupons, freeze and confirm them, charge cards,
 * build the pay list, query the reduction, then optionally prepare and confirm. Errors come back
 * through the ref string rMsg, each stage returns null once it is non-empty, and later failures
 * undo coupon freezes or card charges already made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CrmLib.Param;

namespace CrmLib
{
    /// <summary>
    /// Holds one config and the three CRM service objects built from it; public methods report
    /// service failures through the rMsg parameter.
    /// </summary>
    public class CrmBusiness
    {
        /// <summary>
        /// Member-side service, used for coupon queries, the full-reduction split, registration and
        /// point or coupon gifts.
        /// </summary>
        private ICrmHY hy = null;
        /// <summary>
        /// Order-side service, used for saving bills, coupon freeze prepare and confirm, card
        /// charges and the order prepare, confirm and cancel steps.
        /// </summary>
        private ICrmOrder order = null;
        /// <summary>
        /// Card-side service, used here only to check each coupon number against a saved bill.
        /// </summary>
        private IDisCard discard = null;
        /// <summary>
        /// Its ModelType decides whether bills go out flat or as sub-bills, and whether a
        /// cash-on-delivery order is confirmed at once (O2OQZJ only).
        /// </summary>
        private CrmConfig _config = null;

        /// <summary>
        /// The factory calls run once here, so every method of one instance talks to the services
        /// chosen by the same config.
        /// </summary>
        public CrmBusiness(CrmConfig config)
        {
            _config = config;
            hy = CrmObj.GetHYCrmObj(config);
            order = CrmObj.GetOrderCrmObj(config);
            discard = CrmObj.GetCardCrmObj(config);
        }

        #region 共用
        /// <summary>
        /// Merges the three payment lists into one pay list and sums every amount into yfJe, which
        /// is reset to zero first. Coupon rows and card rows are appended as they come. An
        /// electronic-voucher row whose type matches an earlier row is folded into that row: a
        /// coupon row of type A for 10 followed by a voucher row of type A for 5 leaves one pay of
        /// type A for 15.00, and yfJe is 15. Null lists are skipped, so all-null input gives an
        /// empty list and zero.
        /// </summary>
        private List<pay> GetFKFS(List<DzQFkfs> dzqFkfsList, List<YhqFkfs> yhqFkfsList, List<CzkFkfs> czkFkfs, ref decimal yfJe)
        {
            yfJe = 0;
            List<pay> FKFS = new List<pay>();
            if (dzqFkfsList != null)
            {
                foreach (DzQFkfs item in dzqFkfsList)
                {
                    // The amount is the decimal's default string form, unlike the two-decimal form
                    // written for merged and voucher rows.
                    FKFS.Add(new pay() { amount = item.fkje + "", type = item.fkfsId, yhqid = item.yhqId });
                    yfJe += item.fkje;
                }
            }
            if (yhqFkfsList != null)
            {
                pay p = null;
                foreach (YhqFkfs item in yhqFkfsList)
                {
                    // Only the first row of the same type is matched. The merged row is removed
                    // and re-added, so it moves to the end of the list and takes the later voucher
                    // id.
                    p = FKFS.Find(o => o.type == item.fkfsId);
                    if (p != null)
                    {
                        FKFS.Remove(p);
                        p.yhqid = item.yhqId;
                        // An empty amount counts as 0 before the voucher amount is added, and the
                        // sum is written with two decimals.
                        p.amount = (decimal.Parse(string.IsNullOrEmpty(p.amount)? "0" : p.amount) + item.fkje).ToString("F2");
                        FKFS.Add(p);
                    }
                    else
                    {
                        FKFS.Add(new pay() { amount = item.fkje.ToString("F2"), type = item.fkfsId, yhqid = item.yhqId });
                    }
                    yfJe += item.fkje;
                }
            }
            if (czkFkfs != null)
            {
                foreach (CzkFkfs item in czkFkfs)
                {
                    // Card rows carry no voucher id.
                    FKFS.Add(new pay() { amount = item.fkje + "", type = item.fkfsId});
                    yfJe += item.fkje;
                }
            }
            return FKFS;
        }

        /// <summary>
        /// Saves a flat sale bill from one array of product lines and returns the server bill id,
        /// with totalje set to the sum of the lines' xsje. An empty or null array sets rMsg and
        /// returns an empty string. A null reply from SaveSP returns null and leaves
        /// productDecMoneyList null. Shopping time and accounting date come from the local clock at
        /// call time.
        /// </summary>
        private string SaveOrderSp(string OrderID,
                                string HYID,
                                string hyk_no,
                                sp[] Splist,
                                out decimal totalje,
                                ref List<Result.ProductDecMoney> productDecMoneyList,
                                ref string rMsg)
        {
            productDecMoneyList = null;
            totalje = 0;
            if (Splist == null || Splist.Length == 0)
            {
                rMsg = "没有商品上传";
                return "";
            }

            // Each sp becomes one article; inx_old is blank because a sale line refers to no
            // earlier bill.
            List<article> l = new List<article>();
            foreach (sp item in Splist)
            {
                l.Add(new article()
                {
                    inx = item.inx,
                    inx_old = "",
                    dept_sale = item.bmdm,
                    code = item.spcode,
                    quantity = item.xssl,
                    amount = item.xsje,
                    amount_discount = item.amount_discount,
                    bj_bcjhd = item.bj_bcjhd,
                    no_cent = item.no_cent,
                    discount_bill_id = item.discount_bill_id,
                    rate_discount = item.rate_discount
                });
                // xsje is the line amount, so the total sums xsje alone, as SaveOrderSp_MD does.
                totalje += decimal.Parse(item.xsje);
            }
            // Type Sale with a blank bill_id_old marks a new sale rather than a return.
            SPList sp = new SPList()
            {
                bill_id = OrderID,
                member_id = HYID,
                type = OperateType.Sale,
                bill_id_old = "",
                time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                date_account = DateTime.Now.ToString("yyyy-MM-dd"),
                member_code = hyk_no,
                article_list = l.ToArray()
            };

            // The reply's per-product reduction list is passed back through the ref parameter so
            // CrmOrder can total it.
            Result.SavaSPReturn spRe = order.SaveSP(sp, ref rMsg);
            if (spRe != null)
            {
                productDecMoneyList = spRe.productDecMoneyList;
                return spRe.server_bill_id;
            }
            return null;
        }

        /// <summary>
        /// Works like SaveOrderSp but builds one sub-bill per SpInfo, each with its own index,
        /// counter number and shop code. It also sends the member discount and spxfje_qqkzk of
        /// every line. totalje adds xsje across all sub-bills: two sub-bills with lines of 30 and
        /// of 20 and 50 give 100.
        /// </summary>
        private string SaveOrderSp_MD(string OrderID,
                                string HYID,
                                List<SpInfo> Splist,
                                List<article_voucher_disc> disc_voucherList,
                                out decimal totalje,
                                ref List<Result.ProductDecMoney> productDecMoneyList,
                                ref string rMsg)
        {
            productDecMoneyList = null;
            totalje = 0;
            if (Splist == null || Splist.Count == 0)
            {
                rMsg = "没有商品上传";
                return "";
            }

            List<sub_bill> sub_bill_list = new List<sub_bill>();
            List<article> l = null;
           
            foreach (SpInfo spinfo in Splist)
            {
                l = new List<article>();
                foreach (sp item in spinfo.sparray)
                {
                    l.Add(new article()
                    {
                        inx = item.inx,
                        inx_old = "",
                        dept_sale = item.bmdm,
                        code = item.spcode,
                        quantity = item.xssl,
                        amount = item.xsje,
                        amount_discount = item.amount_discount,
                        amount_discount_member = item.amount_discount_member,
                        spxfje_qqkzk = item.spxfje_qqkzk,
                        bj_bcjhd = item.bj_bcjhd,
                        no_cent = item.no_cent,
                        discount_bill_id = item.discount_bill_id,
                        rate_discount = item.rate_discount
                    });
                    // Like SaveOrderSp, this sums xsje alone and does not multiply by quantity.
                    // CrmOrder's ServerBillID branch uses the same rule, so both totals agree.
                    totalje += decimal.Parse(item.xsje);
                }
                sub_bill_list.Add(new sub_bill() { article_list = l.ToArray(), inx = spinfo.subinx, sktno = spinfo.sktno, shop_code = spinfo.fdbh });
            }

            // No member_code is sent in this form; the member is identified by member_id only.
            SPList sp = new SPList()
            {
                bill_id = OrderID,
                member_id = HYID,
                type = OperateType.Sale,
                bill_id_old = "",
                time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                date_account = DateTime.Now.ToString("yyyy-MM-dd"),
                sub_bill_list = sub_bill_list.ToArray()
            };

            // The discount voucher list is attached only when given; otherwise the field keeps
            // SPList's default.
            if (disc_voucherList != null)
            {
                sp.voucher_disc_list = disc_voucherList.ToArray();
            }

            Result.SavaSPReturn spRe = order.SaveSP(sp, ref rMsg);
            if (spRe != null)
            {
                productDecMoneyList = spRe.productDecMoneyList;
                return spRe.server_bill_id;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Asks the member service which coupons the member can use on a saved bill, so the bill
        /// must be saved first for the server to know its lines.
        /// </summary>
        private Result.YHQInfo GetAvailCoupon(string server_bill_id, string hyCode, ref string rMsg)
        {
            return hy.QueryYHJ(hyCode, server_bill_id, ref rMsg);
        }

        /// <summary>
        /// Freezes the given coupons against a saved bill and returns the service's transaction id,
        /// with total set to the amount frozen. Electronic vouchers flagged isTransCrmMianE go by
        /// number and count at face value MianE; unflagged ones go as voucher entries at their paid
        /// amount. Every coupon goes by number and counts MianE or fkje according to its flag. A
        /// flagged voucher of face 20 plus a coupon paying 15 gives total 35.
        /// </summary>
        private string UseAvailCoupon(string HYID, string server_bill_id, List<DzQFkfs> dzqFkfsList, List<YhqFkfs> yhqFkfsList, out decimal total, ref string rMsg)
        {
            total = 0;
            decimal d = 0;

            int iCountToTransCrmVoucher = 0;
            bool hasTransCrmCode = false;
            if (dzqFkfsList != null && dzqFkfsList.Count > 0)
            {
                iCountToTransCrmVoucher++;
            }
            if (yhqFkfsList != null && yhqFkfsList.Count > 0)
            {
                hasTransCrmCode = true;
            }
            // With nothing to freeze it returns null and total 0 without a call, and CrmOrder then
            // skips the confirm because the id is empty.
            if (iCountToTransCrmVoucher == 0 && !hasTransCrmCode)
            {
                return null;
            }

            CardList cl = new CardList();
            List<card> cards = new List<card>();
            cl.server_bill_id = server_bill_id;
            cl.type = OperateType.Pay;

            List<voucher> v = new List<voucher>();
            List<string> codeList = new List<string>();
            if (dzqFkfsList != null)
            {
                foreach (DzQFkfs item in dzqFkfsList)
                {
                    if (item.isTransCrmMianE)
                    {
                        d += item.MianE;
                        codeList.Add(item.haoMa);
                    }
                    else
                    {
                        v.Add(new voucher() { amount = item.fkje + "", id = item.yhqId });
                        d += item.fkje;
                    }
                }
            }
            if (yhqFkfsList != null)
            {
                foreach (YhqFkfs item in yhqFkfsList)
                {
                    d += item.isTransCrmMianE ? item.MianE : item.fkje;
                    codeList.Add(item.haoMa);
                }
            }

            // All vouchers go under one card entry for the member, even when that voucher list is
            // empty.
            cards.Add(new card() { member_id = HYID, voucher_list = v.ToArray() });
            total = d;
            cl.card_list = cards.ToArray();
            cl.code_list = codeList.ToArray();
           
            // The freeze is only prepared here; CrmOrder confirms it through DealCouponConfirm,
            // and the cancel paths release it.
            return order.CouponFreezePrepare(cl, ref rMsg);
        }

        /// <summary>
        /// Charges stored-value cards for a saved bill and returns the service's transaction id,
        /// with cardtotal the sum of fkje. A null or empty list makes no call and returns an empty
        /// string and 0, which callers read as no card transaction to cancel.
        /// </summary>
        private string UseAvailCard(string server_bill_id, List<CzkFkfs> czklist, out decimal cardtotal,ref string msg)
        {
            decimal je = 0;
            if (czklist != null)
            {
                if (czklist.Count > 0)
                {
                    List<CZKInfo> czkInfos = new List<CZKInfo>();
                    foreach (CzkFkfs czkFkfs in czklist)
                    {
                        // member_id and recycle pass through unchanged for each card.
                        czkInfos.Add(new CZKInfo() { amount = czkFkfs.fkje.ToString(), member_id = czkFkfs.member_id, recycle = czkFkfs.recycle });
                        je += czkFkfs.fkje;
                    }
                    cardtotal = je;
                    return order.CZKDeal(server_bill_id, czkInfos, ref msg);
                }
            }
            cardtotal = 0;
            return "";
        }

        /// <summary>
        /// Overload for steps that carry no bill id; it passes an empty server_bill_id.
        /// </summary>
        private string DealCouponConfirm(string step, string total,string server_transaction_id, ref string rMsg)
        {
            return DealCouponConfirm(step, total, "", server_transaction_id, ref rMsg);
        }

        /// <summary>
        /// Sends one coupon freeze step, confirm or cancel as step says, for a transaction; total
        /// is the frozen amount as text.
        /// </summary>
        private string DealCouponConfirm(string step, string total, string server_bill_id, string server_transaction_id, ref string rMsg)
        {
            YHQConfirm yHQConfirm = new YHQConfirm();
            yHQConfirm.step = step;
            yHQConfirm.server_bill_id = server_bill_id;
            yHQConfirm.total_amount = total;
            yHQConfirm.server_transaction_id = server_transaction_id;
            return order.CouponFreezeConfirm(yHQConfirm, ref rMsg);
        }

        /// <summary>
        /// 付款计算-准备
        /// </summary>
        public Result.OrderInfo DealOrderProcessPrepare(string server_bill_id, List<pay> FKFS, bool isPaymentOnline, string bNoXFJE, ref string rMsg)
        {
            // Passes 0 as payBackCouponVipId.
            return DealOrderProcessPrepare(server_bill_id, 0, FKFS, isPaymentOnline, bNoXFJE, ref rMsg);
        }

        /// <summary>
        /// 获取满减商品和满减分摊值
        /// </summary>
        public List<Result.ProductDecMoney> DealMemberDecMoney(string server_bill_id, List<pay> payList, ref string decMoney, ref string msg)
        {
            // decMoney receives the total reduction and the list its split per product; CrmOrder
            // rejects the result unless the two agree.
            return hy.QueryMemberDecMoney(server_bill_id, payList, ref decMoney, ref msg);
        }

        /// <summary>
        /// 付款计算-准备
        /// </summary>
        public Result.OrderInfo DealOrderProcessPrepare(string server_bill_id, int payBackCouponVipId, List<pay> FKFS, bool isPaymentOnline, string bNoXFJE, ref string rMsg)
        {
            // Copies each pay with inx set to its position, and sets xp_yq to Yes once any pay
            // carries a coupon id. The step is Prepare, cash_on_delivery is the inverse of
            // isPaymentOnline, and an empty bNoXFJE goes out as null.
            string xp_yq = OperateType.No;
            List<pay> fkfs = new List<pay>();
            if (FKFS != null && FKFS.Count > 0)
            {
                foreach (pay item in FKFS)
                {
                    // IndexOf returns the first equal entry, so inx is the position in the list as
                    // passed in.
                    fkfs.Add(new pay() { amount = item.amount, inx = FKFS.IndexOf(item).ToString(), type = item.type, yhqid = item.yhqid });
                    if (!string.IsNullOrEmpty(item.yhqid))
                    {
                        xp_yq = OperateType.Yes;//优惠券
                    }
                }
            }

            OrderSubmitInfo orderprepare = new OrderSubmitInfo()
            {
                server_bill_id = server_bill_id,
                step = OperateType.Prepare,
                bNoXFJE = string.IsNullOrEmpty(bNoXFJE) ? null : bNoXFJE,
                xp_yq = xp_yq,
                payBackCouponVipId = payBackCouponVipId,
                cash_on_delivery = isPaymentOnline ? OperateType.No : OperateType.Yes,
                pay_list = fkfs.ToArray()
            };
            // The same call serves prepare, confirm and cancel, told apart by the step field;
            // callers read rMsg to tell failure from success.
            Result.OrderInfo orderInfo = order.OrderPrepareOrConfirm(orderprepare, ref rMsg);
            if (orderInfo == null && !string.IsNullOrEmpty(rMsg))
            {
                return null;
            }

            return orderInfo;
        }

        /// <summary>
        /// 付款计算-确认
        /// </summary>
        public Result.OrderInfo DealOrderProcessConfirm(string server_bill_id, ref string rMsg)
        {
            // Confirm needs only the bill id; the payments were fixed by the preceding prepare.
            OrderSubmitInfo orderprepare = new OrderSubmitInfo() { server_bill_id = server_bill_id, step = OperateType.Confirm };
            Result.OrderInfo orderInfo = order.OrderPrepareOrConfirm(orderprepare, ref rMsg);
            return orderInfo;
        }

        /// <summary>
        /// 付款计算-准备
        /// </summary>
        public Result.OrderInfo DealOrderProcessPrepare(string server_bill_id,
                                                        List<DzQFkfs> dzqFkfsList,
                                                        List<YhqFkfs> yhqFkfsList,
                                                        List<CzkFkfs> czkFkfs,
                                                        bool isPaymentOnline, string bNoXFJE, ref string rMsg)
        {
            // Builds the pay list through GetFKFS, discards its total, then runs the plain
            // prepare.
            List<pay> fkfs = new List<pay>();
            decimal d = 0;
            fkfs = GetFKFS(dzqFkfsList, yhqFkfsList, czkFkfs, ref d);
            return DealOrderProcessPrepare(server_bill_id, fkfs, isPaymentOnline, bNoXFJE, ref rMsg);
        }

        /// <summary>
        /// 取消订单
        /// </summary>
        public Result.OrderInfo DealOrderProcessCancel(string server_bill_id, ref string rMsg)
        {
            // Cancel also needs only the bill id; CrmOrderTuiHuoPayment calls it after a refused
            // prepare, a failed confirm or a failed card charge.
            OrderSubmitInfo orderprepare = new OrderSubmitInfo() { server_bill_id = server_bill_id, step = OperateType.Cancel };
            Result.OrderInfo orderInfo = order.OrderPrepareOrConfirm(orderprepare, ref rMsg);
            return orderInfo;
        }

        /// <summary>
        /// Saves a flat return bill against the earlier bill Old_JLBH and returns the whole SaveSP
        /// reply, because the return path needs its granted voucher list and not just the id. An
        /// empty or null product array sets rMsg and returns null.
        /// </summary>
        private Result.SavaSPReturn CancelOrderSp(string OrderID,
                                string Old_JLBH,
                                string HYID,
                                string HYCode,
                                sp[] Splist,
                                out decimal totalje,
                                ref string rMsg)
        {
            totalje = 0;
            if (Splist == null || Splist.Length == 0)
            {
                rMsg = "没有商品上传";
                return null;
            }

            List<article> l = new List<article>();
            foreach (sp item in Splist)
            {
                // inx_old carries each line's index in the earlier bill so the server can match
                // the returned lines.
                l.Add(new article()
                {
                    inx = item.inx,
                    inx_old = item.inx_old,
                    dept_sale = item.bmdm,
                    code = item.spcode,
                    quantity = item.xssl,
                    amount = item.xsje,
                    amount_discount = item.amount_discount,
                    bj_bcjhd = item.bj_bcjhd,
                    no_cent = item.no_cent,
                    discount_bill_id = item.discount_bill_id,
                    rate_discount = item.rate_discount
                });
                // xsje is the line amount, like in SaveOrderSp.
                totalje += decimal.Parse(item.xsje);
            }

            // Type Return with bill_id_old set links this bill to the sale being returned.
            SPList sp = new SPList()
            {
                bill_id = OrderID,
                member_id = HYID,
                type = OperateType.Return,
                bill_id_old = Old_JLBH,
                time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                date_account = DateTime.Now.ToString("yyyy-MM-dd"),
                member_code = HYCode,
                article_list = l.ToArray()
            };

            return order.SaveSP(sp, ref rMsg);
        }

        /// <summary>
        /// Sub-bill form of CancelOrderSp, grouped per SpInfo as in SaveOrderSp_MD, with an empty
        /// list giving null and a message.
        /// </summary>
        private Result.SavaSPReturn CancelOrderSp_MD(string OrderID,
                                string Old_JLBH,
                                string HYID,
                                List<SpInfo> Splist,
                                out decimal totalje,
                                ref string rMsg)
        {
            totalje = 0;
            if (Splist == null || Splist.Count == 0)
            {
                rMsg = "没有商品上传";
                return null;
            }

            List<sub_bill> sub_bill_list = new List<sub_bill>();
            List<article> l = null;
            
            foreach (SpInfo spinfo in Splist)
            {
                l = new List<article>();
                foreach (sp item in spinfo.sparray)
                {
                    l.Add(new article()
                    {
                        inx = item.inx,
                        inx_old = item.inx_old,
                        dept_sale = item.bmdm,
                        code = item.spcode,
                        quantity = item.xssl,
                        amount = item.xsje,
                        amount_discount = item.amount_discount,
                        amount_discount_member = item.amount_discount_member,
                        spxfje_qqkzk = item.spxfje_qqkzk,
                        bj_bcjhd = item.bj_bcjhd,
                        no_cent = item.no_cent,
                        discount_bill_id = item.discount_bill_id,
                        rate_discount = item.rate_discount
                    });
                    // Adds each line's xsje as it stands, the same rule as the sale builders.
                    totalje += decimal.Parse(item.xsje);
                }
                sub_bill_list.Add(new sub_bill() { article_list = l.ToArray(),inx = spinfo.subinx, sktno = spinfo.sktno, shop_code = spinfo.fdbh });
            }

            SPList sp = new SPList()
            {
                bill_id = OrderID,
                member_id = HYID,
                type = OperateType.Return,
                bill_id_old = Old_JLBH,
                time_shopping = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"),
                date_account = DateTime.Now.ToString("yyyy-MM-dd"),
                sub_bill_list = sub_bill_list.ToArray()
            };

            // The reply is returned as is, null included, with any message left in rMsg.
            Result.SavaSPReturn spRe = order.SaveSP(sp, ref rMsg);
            return spRe;
        }
        #endregion


        /// <summary>
        /// 获取CRM SessionID
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentSessionID()
        {
            // Static pass-through, so it needs neither an instance nor a config.
            return Crm.GetCurrentSessionID();
        }

        /// <summary>
        /// Mall下订单
        /// </summary>
        /// <param name="HYID">会员ID，CRM获取的</param>
        /// <param name="hyk_no">会员卡号，用于查询会员优惠券信息</param>
        /// <param name="OrderID">订单ID，微商平台传过来的（如T1212121212121212）</param>
        /// <param name="Splist">商品行项目</param>
        /// <param name="dzqFkfsList">电子券支付类型，不使用传null</param>
        /// <param name="yhqFkfsList">优惠券支付类型，不使用传null</param>
        /// <param name="IsPaymentOnLine">判断是否是货到付款（在线支付为 true）</param>
        /// <param name="ServerBillID">单据ID，第一次写入服务端后返回值，写入数据库，用于验证修改订单是否处理（保留）</param>
        public Result.OrderInfo CrmOrder(string HYID,
                                        string hyk_no,
                                        string OrderID,
                                        bool IsPaymentOnLine,
                                        List<SpInfo> Splist,
                                        List<article_voucher_disc> disc_voucherList,
                                        List<DzQFkfs> dzqFkfsList,
                                        List<YhqFkfs> yhqFkfsList,
                                        List<CzkFkfs> czkFkfs,
                                        string ServerBillID,
                                        string bNoXFJE,
                                        string qwFKfs,
                                        ref string rMsg)
        {
            List<Result.ProductDecMoney> productDecMoneyList = null;
            // Runs the full order flow with isLockVoucher true, so the order is also prepared, and
            // drops the product reduction list.
            return CrmOrder(HYID, hyk_no, OrderID, IsPaymentOnLine, Splist, disc_voucherList,
                dzqFkfsList, yhqFkfsList, czkFkfs, ServerBillID, bNoXFJE, qwFKfs, true, ref productDecMoneyList, ref rMsg);
        }

          /// <summary>
        /// Mall下订单
        /// </summary>
        /// <param name="HYID">会员ID，CRM获取的</param>
        /// <param name="hyk_no">会员卡号，用于查询会员优惠券信息</param>
        /// <param name="OrderID">订单ID，微商平台传过来的（如T1212121212121212）</param>
        /// <param name="Splist">商品行项目</param>
        /// <param name="dzqFkfsList">电子券支付类型，不使用传null</param>
        /// <param name="yhqFkfsList">优惠券支付类型，不使用传null</param>
        /// <param name="IsPaymentOnLine">判断是否是货到付款（在线支付为 true）</param>
        /// <param name="ServerBillID">单据ID，第一次写入服务端后返回值，写入数据库，用于验证修改订单是否处理（保留）</param>
        public Result.OrderInfo CrmOrder(string HYID,
                                        string hyk_no,
                                        string OrderID,
                                        bool IsPaymentOnLine,
                                        List<SpInfo> Splist,
                                        List<article_voucher_disc> disc_voucherList,
                                        List<DzQFkfs> dzqFkfsList,
                                        List<YhqFkfs> yhqFkfsList,
                                        List<CzkFkfs> czkFkfs,
                                        string ServerBillID,
                                        string bNoXFJE,
                                        string qwFKfs,
                                        bool isLockVoucher,
                                        ref List<Result.ProductDecMoney> productDecMoneyList,
                                        ref string rMsg)
        {
            // Places one order and returns the order info, or null with rMsg set. With
            // ServerBillID empty the bill is saved first. With ServerBillID given the saved bill
            // is reused and spje is summed again from the lines. Coupons are checked, frozen and
            // confirmed, cards charged, the pay list built and topped up with a qwFKfs row for any
            // shortfall, and the member reduction queried. When isLockVoucher is false it stops
            // there; otherwise it prepares the order and, for cash on delivery in O2OQZJ mode,
            // also confirms it.
            productDecMoneyList = null;
            string server_bill_id = "";
            string server_transaction_id = "";
            string ret_crm_server_transaction_id_czk = "";
            // rMsg is cleared at entry, so each later non-empty check sees only messages raised by
            // this call.
            rMsg = "";
            decimal yhqje = 0;

            //将商品信息保存到服务端
            decimal spje = 0;
            // The two sub-bill modes send every SpInfo group; other modes send only the first
            // group's lines.
            if (_config.ModelType == ModelType.O2OQZJ || _config.ModelType == ModelType.B2CWEBZQJ)
            {
                if (string.IsNullOrEmpty(ServerBillID))
                {
                    server_bill_id = SaveOrderSp_MD(OrderID, HYID, Splist, disc_voucherList,
                        out spje, ref productDecMoneyList, ref rMsg);
                    if (productDecMoneyList != null)
                    {
                        // Totals the per-product reductions the save returned.
                        yhqje = productDecMoneyList.Sum(o => decimal.Parse(o.productDecMoney));
                    }
                }
                else
                {
                    server_bill_id = ServerBillID;
                    // No save happens on this branch, so productDecMoneyList stays null and spje
                    // comes from the lines: lines of 40 and 60 give 100.
                    spje = Splist.Sum(A => A.sparray.Sum(B => decimal.Parse(B.xsje)));
                }
            }
            else
            {
                if (string.IsNullOrEmpty(ServerBillID))
                {
                    // Splist must hold at least one group here, since only the first is read.
                    server_bill_id = SaveOrderSp(OrderID, HYID, hyk_no, Splist[0].sparray, out spje, ref productDecMoneyList, ref rMsg);
                    if (productDecMoneyList != null)
                    {
                        yhqje = productDecMoneyList.Sum(o => decimal.Parse(o.productDecMoney));
                    }
                }
                else
                {
                    server_bill_id = ServerBillID;
                    spje = Splist.Sum(A => A.sparray.Sum(B => decimal.Parse(B.xsje)));
                }
            }
            if (!string.IsNullOrEmpty(rMsg))
            {
                return null;
            }

            //判定电子优惠券、优惠券有效性
            if (dzqFkfsList != null)
            {
                // The returned coupon list is not kept; only a message left in rMsg matters here.
                GetAvailCoupon(server_bill_id, hyk_no,ref rMsg);
            }
            if (yhqFkfsList != null)
            {
                foreach (YhqFkfs item in yhqFkfsList)
                {
                    // Each coupon number is checked against the saved bill, and a failure is seen
                    // through rMsg after the loop.
                    discard.QueryAvailidYHJ(item.haoMa, server_bill_id, ref rMsg);
                }
            }
            if (!string.IsNullOrEmpty(rMsg))
            {
                return null;
            }

            // Starts as "0" so the failure branch parses it as zero when no coupons were frozen.
            string server_transaction_id_xjq = "0";
            //使用电子卷
            string prepare_id = "";
            if (dzqFkfsList != null || yhqFkfsList != null)
            {
                // yhqje is replaced by the frozen coupon total, such as 35 for a face-20 voucher
                // plus a 15 coupon, and that amount as text becomes the confirm total.
                server_transaction_id = UseAvailCoupon(HYID, server_bill_id, dzqFkfsList, yhqFkfsList, out yhqje, ref rMsg);
                server_transaction_id_xjq = yhqje + "";
                if (string.IsNullOrEmpty(rMsg) && !string.IsNullOrEmpty(server_transaction_id))
                {
                    // The freeze is confirmed only when it returned an id and raised no message.
                    prepare_id = DealCouponConfirm(OperateType.Confirm, server_transaction_id_xjq, server_bill_id, server_transaction_id, ref rMsg);
                }
            }
            else
            {
                yhqje = 0;
            }
            if (!string.IsNullOrEmpty(rMsg))
            {
                return null;
            }

            //使用第三方储值卡支付
            decimal czkje = 0;
            if (czkFkfs != null && czkFkfs.Count > 0)
            {
                // The card transaction id is kept so that a failed prepare can cancel the charge.
                ret_crm_server_transaction_id_czk = UseAvailCard(server_bill_id, czkFkfs, out czkje, ref rMsg);
            }
            else
            {
                czkje = 0;
                ret_crm_server_transaction_id_czk = "";
            }
            if (!string.IsNullOrEmpty(rMsg))
            {
                return null;
            }

            decimal yfje = 0;
            List<pay> FKFS = GetFKFS(dzqFkfsList, yhqFkfsList, czkFkfs, ref yfje);

            if (FKFS == null || FKFS.Count <= 0)
            {
                FKFS = new List<pay>();
            }

            // When a fallback payment type is given and the listed payments fall short of the
            // goods total, the gap goes to that type: goods of 100 with 30 in coupons and cards
            // add a row of 70.
            if (!string.IsNullOrEmpty(qwFKfs))
            {
                if (yfje < spje)
                {
                    FKFS.Add(new pay() { amount = (spje - yfje) + "", type = qwFKfs, yhqid = "" });
                }
            }

            Result.OrderInfo orderInfo = new Result.OrderInfo();
            string decMoney = "0";
            // The reduction is queried only when the payments add up to more than zero; otherwise
            // decMoney stays "0" and nothing is taken off.
            if (FKFS.Sum(o => float.Parse(o.amount)) > 0)
            {
                productDecMoneyList = DealMemberDecMoney(server_bill_id, FKFS, ref decMoney, ref rMsg);
                if (!string.IsNullOrEmpty(rMsg))
                {
                    return null;
                }
                if (productDecMoneyList != null && productDecMoneyList.Count > 0)
                {
                    // The split must add up to the total exactly: parts 3 and 2 against a total of
                    // 5 pass, but against 6 they fail with a message naming both figures.
                    if (productDecMoneyList.Sum(o=>decimal.Parse(o.productDecMoney)) != decimal.Parse(decMoney))
                    {
                        rMsg = "crm-满减分摊(" + productDecMoneyList.Sum(o => decimal.Parse(o.productDecMoney)) + ")<>总满减金额(" + decimal.Parse(decMoney) + ")";
                        return null;
                    }
                    if (orderInfo == null) orderInfo = new Result.OrderInfo();
                    orderInfo.tDecMoney = decMoney;
                    orderInfo.productDecMoneyList = productDecMoneyList;
                }
            }

            //货到付款的,准备促销-保存cash_on_delivery=N
            //已确认的到前方支付
            pay payQWFkfs;

            // The reduction is taken off the fallback row, so a row of 70 with decMoney 5 becomes
            // 65.00. Without a row of that type the pay list is left as it is.
            payQWFkfs = FKFS.Find(o => o.type == qwFKfs);
            if (payQWFkfs != null)
            {
                payQWFkfs.amount = (decimal.Parse(payQWFkfs.amount) - decimal.Parse(decMoney)).ToString("F2");
            }
            // ret_totalje holds coupons plus cards, while the goods total goes in ret_totalspje.
            orderInfo.ret_totalspje = spje + "";
            orderInfo.ret_totalje = (yhqje + czkje).ToString();
            orderInfo.ret_server_bill_id = server_bill_id;
            orderInfo.ret_server_transaction_id = server_transaction_id;
            orderInfo.ret_crm_server_transaction_id_czk = ret_crm_server_transaction_id_czk;
            // Without locking, the info carries the reduction and totals but no prepare has run,
            // and no coupon or card step is undone here.
            if (isLockVoucher == false)
            {
                return orderInfo;
            }
            else
            {
                // The prepare reply replaces the object built above, which is why the ret fields
                // are filled again below.
                orderInfo = DealOrderProcessPrepare(server_bill_id, FKFS, IsPaymentOnLine, bNoXFJE, ref rMsg);

                if (string.IsNullOrEmpty(rMsg))
                {
                    orderInfo.ret_totalspje = spje + "";
                    orderInfo.ret_totalje = (yhqje + czkje).ToString();
                    orderInfo.ret_server_bill_id = server_bill_id;
                    orderInfo.ret_server_transaction_id = server_transaction_id;
                    orderInfo.ret_crm_server_transaction_id_czk = ret_crm_server_transaction_id_czk;
                    // Only O2OQZJ confirms a cash-on-delivery order at once; other modes reach the
                    // final return with ret_HDFKBJ as the prepare reply left it.
                    if (IsPaymentOnLine == false)
                    {
                        if (_config.ModelType == ModelType.O2OQZJ)
                        {
                            //已确认的到前方支付
                            Result.OrderInfo orderInfoConfirm = DealOrderProcessConfirm(server_bill_id, ref rMsg);

                            if (string.IsNullOrEmpty(rMsg))
                            {
                                // Points and granted vouchers come from the confirm reply and are
                                // copied onto the prepare result that is returned.
                                orderInfo.total_cent_valid = orderInfoConfirm.total_cent_valid;
                                orderInfo.total_cent_period = orderInfoConfirm.total_cent_period;
                                orderInfo.grant_voucher_list = orderInfoConfirm.grant_voucher_list;
                                orderInfo.amount_list_waiting_grant_voucher = orderInfoConfirm.amount_list_waiting_grant_voucher;
                                orderInfo.ret_HDFKBJ = true;

                                return orderInfo;
                            }
                            else
                            {
                                return null;
                            }
                        }
                    }
                    else
                    {
                        // Online payment stops after prepare; CrmPayment prepares and confirms it
                        // later.
                        orderInfo.ret_HDFKBJ = false;
                        return orderInfo;
                    }
                }
                else
                {
                    // When prepare fails, a confirmed coupon freeze with a positive amount is
                    // cancelled, and so is a card payment, as CrmCancelOrder does. Each cancel's own
                    // message is appended to rMsg after a dash.
                    if (decimal.Parse(server_transaction_id_xjq) > 0)
                    {
                        string msg = "";
                        //已确认的到前方支付
                        prepare_id = DealCouponConfirm(OperateType.Cancel, server_transaction_id_xjq, server_bill_id, server_transaction_id, ref msg);
                        rMsg = rMsg + "-" + msg;
                    }
                    if (!string.IsNullOrEmpty(ret_crm_server_transaction_id_czk))
                    {
                        string msg;
                        // The card cancel takes the transaction id parsed as an int and the
                        // charged amount as a double.
                        CrmObj.GetCashCardCrmObj(_config).CancelCrmCashCardPayment(int.Parse(ret_crm_server_transaction_id_czk), (double)czkje, out msg);
                        rMsg = rMsg + "-" + msg;
                    }
                    return null;
                }
            }

            return orderInfo;
        }

        /// <summary>
        /// Mall下订单-支付
        /// </summary>
        /// <param name="server_bill_id">当前订单ID，服务器保存后返回</param>
        /// <param name="rMsg">错误信息返回</param>
        public Result.OrderInfo CrmPayment(string server_bill_id, List<pay> FKFS, string bNoXFJE, ref string rMsg)
        {
            // Runs prepare as online payment, then confirm, and returns the prepare reply because
            // it carries the payment figures; the confirm reply is dropped. A message from either
            // step gives null.
            rMsg = "";
            Result.OrderInfo prepare = DealOrderProcessPrepare(server_bill_id, FKFS, true, bNoXFJE, ref rMsg);

            if (rMsg != "")
                return null;

            Result.OrderInfo orderInfo = DealOrderProcessConfirm(server_bill_id, ref rMsg);
            if (string.IsNullOrEmpty(rMsg))
            {
                return prepare;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Mall会员注册
        /// </summary>
        /// <param name="register">注册信息</param>
        /// <param name="rMsg">错误信息返回</param>
        public Result.RegisterReturn Register(Register register, decimal jf, List<YHQInfoAttr> list, ref string rMsg)
        {
            // Gifts run only after a registration that left no message, using the new member id
            // and location code, and points are sent only when jf is positive. The registration
            // reply is returned either way, so callers must read rMsg to learn whether a gift
            // failed.
            Result.RegisterReturn registerReturn = hy.Register(register, ref rMsg);
            if (string.IsNullOrEmpty(rMsg))
            {
                if (jf > 0)
                {
                    hy.GiftCent(registerReturn.member_id, register.location_code, jf.ToString(), "", ref rMsg);
                }
                if (list != null && list.Count > 0)
                {
                    hy.GiftCoupon(registerReturn.member_id, register.location_code, list, ref rMsg);
                }

            }
            return registerReturn;
        }


        public Result.YHQInfo QueryYHQ(string OrderID, string HYID, string HYCode, List<SpInfo> Splist, List<article_voucher_disc> disc_voucherList, out string server_bill_id, ref List<Result.ProductDecMoney> productDecMoneyList, ref string rMsg)
        {
            // Saves the bill in the mode's form, then asks which coupons fit it. B2CQZJ sends only
            // the first SpInfo's lines, and a ModelType outside the three tested saves nothing and
            // leaves server_bill_id empty.
            rMsg = "";
            server_bill_id = "";
            decimal spje ;
            if (_config.ModelType == ModelType.O2OQZJ)
            {
                server_bill_id = SaveOrderSp_MD(OrderID, HYID, Splist, disc_voucherList, out spje, ref productDecMoneyList, ref rMsg);
            }
            if (_config.ModelType == ModelType.B2CQZJ)
            {
                server_bill_id = SaveOrderSp(OrderID, HYID, HYCode, Splist[0].sparray, out spje, ref productDecMoneyList, ref rMsg);
            }
            if (_config.ModelType == ModelType.B2CWEBZQJ)
            {
                server_bill_id = SaveOrderSp_MD(OrderID, HYID, Splist, disc_voucherList, out spje, ref productDecMoneyList, ref rMsg);
            }
            // A save failure stops here, before any coupon query.
            if (rMsg != "")
            {
                return null;
            }

            // server_bill_id is already set through the out parameter even if this query fails, so
            // the caller can keep the saved bill.
            Result.YHQInfo yHQInfo = GetAvailCoupon(server_bill_id, HYCode, ref rMsg);
            if (string.IsNullOrEmpty(rMsg))
            {
                return yHQInfo;
            }
            else
            {
                return null;
            }
        }

        public Result.YHQInfo QueryYHQ(string OrderID, string HYID, string HYCode, List<SpInfo> Splist, List<article_voucher_disc> disc_voucherList, out string server_bill_id, ref string rMsg)
        {
            // Drops the reduction list the save returns.
            List<Result.ProductDecMoney> productDecMoneyList = null;
            return QueryYHQ(OrderID, HYID, HYCode, Splist, disc_voucherList, out server_bill_id, ref productDecMoneyList, ref rMsg);
        }

        /// <summary>
        /// Mall当前订单取消
        /// </summary>
        /// <param name="yhqtotal">优惠券金额</param>
        /// <param name="server_transaction_id">当前交易ID，服务器保存后返回</param>
        /// <param name="FKFS">Mall中的付款方式</param>
        public Result.OrderInfo CrmCancelOrder(decimal yhqtotal, string server_transaction_id, List<pay> FKFS, string server_bill_id, ref string rMsg)
        {
            // Cancels only the coupon freeze, passing a zero card amount and no card transaction.
            return CrmCancelOrder(yhqtotal, server_transaction_id, 0, "", FKFS, server_bill_id, ref rMsg);
        }

        public Result.OrderInfo CrmCancelOrder(decimal yhqtotal, string server_transaction_id, decimal ckztotal, string czk_server_transaction_id, List<pay> FKFS, string server_bill_id, ref string rMsg)
        {
            // Releases the coupon freeze of the given transaction, and on a message returns at
            // once without touching the card charge. With a card transaction id, the card cancel
            // writes its own message into rMsg. Every path returns null, so the outcome is read
            // from rMsg.
            YHQConfirm yHQConfirm = new YHQConfirm();
            yHQConfirm.server_transaction_id = server_transaction_id;
            yHQConfirm.server_bill_id = server_bill_id;
            yHQConfirm.step = OperateType.Cancel;
            yHQConfirm.total_amount = yhqtotal.ToString();
            string prepare_id = order.CouponFreezeConfirm(yHQConfirm, ref rMsg);

            if (rMsg != "")
            {
                return null;
            }
            if (!string.IsNullOrEmpty(czk_server_transaction_id))
            {
                ICrmCashCard cc = CrmObj.GetCashCardCrmObj(_config);
                cc.CancelCrmCashCardPayment(int.Parse(czk_server_transaction_id), (double)ckztotal, out rMsg);
            }
            return null;
        }
        /// <summary>
        /// MALL退换货
        /// </summary>
        public void CrmOrderTuiHuo(string HYID, string HYCode, string OrderID, string Old_OrderID, List<SpInfo> Splist, out string server_bill_id,out decimal qianMaiQuanJe, ref string rMsg)
        {
            // Saves a return bill in the mode's form and sums the diff_deduct of the vouchers
            // granted back into qianMaiQuanJe: "3.50", an empty value and "1" give 4.50.
            // server_bill_id stays empty when no reply came back.
            qianMaiQuanJe = 0;
            decimal spje;
            Result.SavaSPReturn sp = null;
            server_bill_id = "";
            if (_config.ModelType == ModelType.B2CWEBZQJ)
            {
                sp = CancelOrderSp_MD(OrderID, Old_OrderID, HYID, Splist, out spje, ref rMsg);
            }
            if (_config.ModelType == ModelType.O2OQZJ)
            {
                sp = CancelOrderSp_MD(OrderID, Old_OrderID, HYID, Splist, out spje, ref rMsg);
            }
            if (_config.ModelType == ModelType.B2CQZJ)
            {
                // B2CQZJ returns only the first SpInfo's lines, as a flat bill.
                sp = CancelOrderSp(OrderID, Old_OrderID, HYID, HYCode, Splist[0].sparray, out spje, ref rMsg);
            }
            if (!string.IsNullOrEmpty(rMsg))
            {
                return;
            }
            server_bill_id = sp != null ? sp.server_bill_id : "";
            if (sp != null && sp.grant_voucher_list != null)
            {
                
               
                foreach (Result.voucher ch in sp.grant_voucher_list)
                {

                    qianMaiQuanJe += decimal.Parse(string.IsNullOrEmpty(ch.diff_deduct)? "0" : ch.diff_deduct);

                }
            }
        }

        public Result.OrderInfo CrmOrderTuiHuoPayment(string server_bill_id, List<CzkFkfs> czkFkfs, List<pay> FKFS, string bNoXFJE, out Result.OrderInfo prepare, ref string rMsg)
        {
            // Passes -1 as payBackCouponVipId, where the plain prepare overload passes 0.
            return CrmOrderTuiHuoPayment(server_bill_id, -1, czkFkfs, FKFS, bNoXFJE, out prepare, ref rMsg);
        }

        public Result.OrderInfo CrmOrderTuiHuoPayment(string server_bill_id, int payBackCouponVipId, List<CzkFkfs> czkFkfs, List<pay> FKFS, string bNoXFJE, out Result.OrderInfo prepare, ref string rMsg)
        {
            // Prepares the return as online payment and stops on a null reply or any message.
            prepare = DealOrderProcessPrepare(server_bill_id, payBackCouponVipId, FKFS, true, bNoXFJE, ref rMsg);
            if (prepare == null || rMsg != "")
            {
                return null;
            }
            else if (prepare.bRequire_buy_jf == OperateType.Yes)
            {
                // When prepare sets bRequire_buy_jf to Yes the process is cancelled; if the cancel
                // raises no message, the flag itself becomes the message.
                DealOrderProcessCancel(server_bill_id, ref rMsg);
                if (rMsg == "")
                {
                    rMsg = "bRequire_buy_jf=" + prepare.bRequire_buy_jf;
                }
                return null;
            }
            // The bill id is stamped on the prepare reply that the caller gets through the out
            // parameter.
            prepare.ret_server_bill_id = server_bill_id;

            if (string.IsNullOrEmpty(rMsg))
            {
                Result.OrderInfo orderInfo = DealOrderProcessConfirm(server_bill_id, ref rMsg);

                if (!string.IsNullOrEmpty(rMsg))
                {
                    // A failed confirm cancels the process and charges no card. The message reads
                    // as the confirm error followed by any cancel error.
                    string msg = "";
                    DealOrderProcessCancel(server_bill_id, ref msg);
                    rMsg = rMsg + " " + msg;
                    return null;
                }

                // Cards are charged only after a successful confirm, and the card transaction id
                // is stored on the prepare reply.
                if (czkFkfs != null && czkFkfs.Count > 0)
                {
                    string msg = "";
                    List<CZKInfo> czkInfos = new List<CZKInfo>();
                    foreach (CzkFkfs item in czkFkfs)
                    {
                        czkInfos.Add(new CZKInfo() { amount = item.fkje.ToString(), member_id = item.member_id, recycle = item.recycle });
                    }
                    prepare.ret_crm_server_transaction_id_czk = order.CZKDeal(server_bill_id, czkInfos, ref msg);
                    // A failed card charge cancels the process, and the message reads as the card
                    // error followed by any cancel error. The confirm reply is still returned, so
                    // callers must read rMsg.
                    if (!string.IsNullOrEmpty(msg))
                    {
                        DealOrderProcessCancel(server_bill_id, ref rMsg);
                        rMsg = msg + " " + rMsg;
                    }
                }


                // Returns the confirm reply, while the payment figures and card transaction id are
                // on prepare.
                return orderInfo;
            }
            else
            {
                return null;
            }
        }
    }
}
