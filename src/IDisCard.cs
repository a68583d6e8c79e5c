/*
 * Declares voucher operations: listing, granting, looking up, binding and unbinding coupons and
 * discount vouchers, and querying or cancelling lottery tickets. Both kinds of grant follow
 * prepare, then confirm or cancel, keyed by the send bill id string that the prepare call returns.
 */
using System;
using System.Collections.Generic;
using CrmLib.Result;

namespace CrmLib
{
    /// <summary>
    /// 优惠券、折扣券和奖券功能
    /// </summary>
    public interface IDisCard
    {
        List<Result.voucher> QueryAvailidYHJ(ref string msg);
        string GrantAvailidYHJ_Prepare(Param.voucher voucher, ref string msg);
        string[] GrantAvailidYHJ_Confirm(string send_bill_id, ref string msg);
        bool GrantAvailidYHJ_Cancel(string send_bill_id, ref string msg);
        /// <summary>
        /// Overload of the listing call: given a voucher code it returns a single YHQInfo2 instead
        /// of a list.
        /// </summary>
        YHQInfo2 QueryAvailidYHJ(string voucher_code, ref string msg);
        YHQInfo2 QueryAvailidYHJ(string voucher_code, string server_bill_id, ref string msg);
        bool BindVoucherToHY(string vip_id, string[] voucherCodeList, ref string msg);
        bool UnBindVoucherFromHY(string vip_id, string[] voucherCodeList, ref string msg);
        List<Result.voucher> QueryAvailidZKJ(ref string msg);
        string GrantZKJ_Prepare(Param.voucher voucher, ref string msg);
        string[] GrantZKJ_Confirm(string send_bill_id, ref string msg);
        bool GrantZKJ_Cancel(string send_bill_id, ref string msg);
        MemberDiscount Cal_ZKJZK(string voucher_code, List<Param.article> articleList, ref string msg);
        List<Result.voucher> QueryHyZKJ(string hykno, ref string msg);
        /// <summary>
        /// Unlike the prepare and confirm grants, this grants in one call and hands the new codes
        /// back through out voucherCodeList; voucherType picks the kind.
        /// </summary>
        bool GrantVoucher(string voucherId, string crmhyid, DateTime begin_date, DateTime end_date, decimal Amount, int sendNum, VoucherType voucherType, out List<string> voucherCodeList, ref string msg);
        List<Lottery> QueryLottery(List<string> lottery_codeList, ref string msg);
        bool CancelLottery(List<string> lottery_codeList, ref string msg);
    }
}
