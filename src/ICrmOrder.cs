/*
 * Declares order handling: card deals, saving goods, paired prepare and confirm calls for coupon
 * freezing, order prepare or confirm, cash on delivery and taking goods back. Each call passes
 * text back through a ref msg.
 */
using System.Collections.Generic;
using CrmLib.Param;
using CrmLib.Result;

namespace CrmLib
{
    /// <summary>
    /// 收单相关功能
    /// </summary>
    public interface ICrmOrder
    {
        string CZKDeal(string server_bill_id, List<Param.CZKInfo> card_list, ref string msg);
        SavaSPReturn SaveSP(SPList SP, ref string msg);
        string CouponFreezePrepare(CardList CardList, ref string msg);
        string CouponFreezeConfirm(YHQConfirm yhq, ref string msg);
        OrderInfo OrderPrepareOrConfirm(OrderSubmitInfo orderinfo, ref string msg);
        HDFKReturnInfo OrderHDFK(HDFKInfo hdfk, ref string msg);
        Result.item[] ReceiveBackSP(ReceiveBackSpInfo info, ref string msg);
    }
}
