/*
 * Declares calls that add, reduce and read a member's flower count, reduce points and search
 * promotion rules for one article. Most return bool and pass text back by ref msg.
 */
using System.Collections.Generic;
using CrmLib.Result;

namespace CrmLib
{
    /// <summary>
    /// 货源专用：翠花、积分和商品促销规则
    /// </summary>
    public interface ICrm_Cw
    {
        bool ReduceFlower(int hyid, string stroeCode, int billid, int flowerNum, string bz, ref string msg);
        bool AddFlower(int hyid, string stroeCode, int billid, int flowerNum, string bz, ref string msg);
        /// <summary>
        /// The count comes back through the ref flowerNum, not through the return value.
        /// </summary>
        bool GetUserInfoFlower(int hyid, ref int flowerNum, ref string msg);
        bool ReduceCent(int hyid, string stroeCode, string posId, int billid, int centNum, string bz, ref string msg);
        /// <summary>
        /// Uses out parameters instead of ref, so an implementation must assign both msg and the
        /// list.
        /// </summary>
        bool SearchArticlePromRule(int hyid, int vipType, string storeCode, string deptCode, string articleCode, out string msg, out List<CrmPromBillItemDesc> promBillItemList);
    }
}
