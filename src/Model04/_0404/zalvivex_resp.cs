/*
 * Extends the shared resp type with the 0404 result: points gained, the completed-payment list,
 * point totals, granted vouchers, the threshold-amount group and voucher top-up results.
 * XmlSerializer fills it from the response XML. Each array maps to a wrapper element whose
 * children are named after the element type, such as item, voucher and card. An array missing from
 * the XML stays null, so readers must check for null before iterating.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0404
{
    /// <summary>
    /// 主CRM返回数据
    /// </summary>
    public class zalvivex_resp : resp
    {
        private string _cent_gain;	 /// <summary>
        /// 增加积分
        /// 
        /// </summary>
        public string cent_gain
        {
            get { return _cent_gain; }
            set { _cent_gain = value; }
        }

        private item[] _pay_article_list;	 /// <summary>
        /// 已完成支付清单
        /// 
        /// </summary>
        public item[] pay_article_list
        {
            get { return _pay_article_list; }
            set { _pay_article_list = value; }
        }

        /// <summary>
        /// Carries 1 or 0 as text rather than a bool, so compare it against the string "1"; any
        /// other value is not rejected.
        /// </summary>
        private string _bRequire_buy_jf;	 /// <summary>
        /// 代购标识
        /// 1 是  0 否
        /// </summary>
        public string bRequire_buy_jf
        {
            get { return _bRequire_buy_jf; }
            set { _bRequire_buy_jf = value; }
        }

        /// <summary>
        /// The sum described above is not computed here; the value is taken from the response as it
        /// is.
        /// </summary>
        private string _total_cent_valid;	 /// <summary>
        /// 永久积分
        /// 可用积分+预售积分
        /// </summary>
        public string total_cent_valid
        {
            get { return _total_cent_valid; }
            set { _total_cent_valid = value; }
        }

        private string _total_cent_period;	 /// <summary>
        /// 冻结积分
        /// </summary>
        public string total_cent_period
        {
            get { return _total_cent_period; }
            set { _total_cent_period = value; }
        }

        private voucher[] _grant_voucher_list;	 /// <summary>
        /// 赠券列表
        /// </summary>
        public voucher[] grant_voucher_list
        {
            get { return _grant_voucher_list; }
            set { _grant_voucher_list = value; }
        }

        /// <summary>
        /// Holds one group, not a list. Whether it carries the first 0403 amounts or a later summed
        /// total, as noted above, this class does not tell the two apart.
        /// </summary>
        private amount_list_waiting_grant_voucher _amount_list_waiting_grant_voucher;	 /// <summary>
        /// 赠券满额金额明细
        /// 第一笔0403的赠券满额前金额，后续的0403在全部完成后，将全部的金额相加返回
        /// </summary>
        public amount_list_waiting_grant_voucher amount_list_waiting_grant_voucher
        {
            get { return _amount_list_waiting_grant_voucher; }
            set { _amount_list_waiting_grant_voucher = value; }
        }

        /// <summary>
        /// Uses the card type, which nests the 0404 voucher, so each entry pairs a card number with
        /// one topped-up voucher.
        /// </summary>
        private card[] _pay_voucher_list;	 /// <summary>
        /// 代金券充值结果
        /// </summary>
        public card[] pay_voucher_list
        {
            get { return _pay_voucher_list; }
            set { _pay_voucher_list = value; }
        }

    }
}
