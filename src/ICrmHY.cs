/*
 * Declares the member operations of the library: lookups, discounts, coupons, points, stored-value
 * cards, registration, transfers and spending records. Every method takes a message string by ref,
 * so an implementation can hand text back beside its return value.
 */
using System.Collections.Generic;
using CrmLib.Param;
using CrmLib.Result;

namespace CrmLib
{
    /// <summary>
    /// 会员相关功能
    /// </summary>
    public interface ICrmHY
    {
        HYInfo QueryHY(string hyk_no, ref string msg);
        MemberDiscount MemberDiscount(int vipId, int member_type, sp[] SP, ref string msg);
        /// <summary>
        /// tDecMoney is passed by ref as well as msg, so one call can return a total as text next
        /// to its per-product list.
        /// </summary>
        List<ProductDecMoney> QueryMemberDecMoney(string server_bill_id, List<pay> payList, ref string tDecMoney, ref string msg);
        YHQInfo QueryYHJ(string hyk_no, string server_bill_id, ref string msg);
        JFInfo QueryJF(string vip_id, string company, ref string msg);
        Result.CZKInfo QueryCZK(string member_code, string active_code, ref string msg);
        /// <summary>
        /// The two ValidateCZK overloads differ only by card_pwd, inserted before bj_web.
        /// </summary>
        Result.CZKInfo ValidateCZK(string member_id, string member_code, string bj_web, ref string msg);
        Result.CZKInfo ValidateCZK(string member_id, string member_code, string card_pwd, string bj_web, ref string msg);
        VipCardInfoResult GetVipCard(VipCardInfo vipcard, ref string msg);
        RegisterReturn Register(Register register, ref string msg);
        bool ChangeHYXX(HyModifyInfo hyxx, ref string msg);
        string GiftCent(string vip_id, string location_code, string cent, string bz, ref string msg);
        /// <summary>
        /// Returns void, so only msg can carry text back to the caller.
        /// </summary>
        void GiftCoupon(string vip_id, string location_code, List<YHQInfoAttr> voucher_list, ref string msg);
        UseCoupon UseCoupon(string code, string pwd, ref string msg);
        string HYCardTransfer(string from_member_id, string to_member_id, string amount, string location_code, ref string msg);
        VipCouponResult GetVipCoupon(VipCoupon vipCoupon, ref string msg);
        UpdateVipCentResult UpdateVipCent(UpdateVipCent updateVip, ref string msg);
        /// <summary>
        /// Both dates travel as strings; this interface fixes no format for them.
        /// </summary>
        List<HyXfjlInfo> GetHyXfjlInfoList(string userId, string bDate, string eDate, ref string msg);
    }
}
