/*
 * Models one line of the completed-payment list returned by 0404, with every value a string
 * written as a child element of item. The same type is also the single entry of
 * amount_list_waiting_grant_voucher, so a change here changes both XML shapes.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0404
{
    /// <summary>
    /// 已完成支付清单
    /// item
    /// </summary>
    public class item
    {
        private string _pay_type;	 /// <summary>
        /// 支付方式
        /// 
        /// </summary>
        public string pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }

        /// <summary>
        /// Required only for the pay type named above, but the class does not enforce that, so a
        /// null or empty value passes through.
        /// </summary>
        private string _article_inx;	 /// <summary>
        /// 单品序号
        /// 支付类型为“拉手价”时必填
        /// </summary>
        public string article_inx
        {
            get { return _article_inx; }
            set { _article_inx = value; }
        }

        private string _amount;	 /// <summary>
        /// 金额
        /// 支付类型为“拉手价”时，金额按照原交易金额
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private string _add_up_type;	 /// <summary>
        /// 是否积分
        /// </summary>
        public string add_up_type
        {
            get { return _add_up_type; }
            set { _add_up_type = value; }
        }

        private string _promotion;	 /// <summary>
        /// 重置积分累加日期标识
        /// </summary>
        public string promotion
        {
            get { return _promotion; }
            set { _promotion = value; }
        }

        /// <summary>
        /// For some pay types this one string holds several IDs joined by '#', and callers must
        /// split it themselves. When a trailing '#' is present, as noted above, splitting "A#B#"
        /// gives A, B and an empty last piece.
        /// </summary>
        private string _voucher;	 /// <summary>
        /// 支付代金券号
        /// 支付456支付时，购券ID以‘#’分隔
        /// 支付578支付时，购券ID以‘#’分隔
        /// 校验时在末尾加入‘#’，进行分隔
        /// </summary>
        public string voucher
        {
            get { return _voucher; }
            set { _voucher = value; }
        }

        private string _grant_rule;	 /// <summary>
        /// 赠券规则
        /// </summary>
        public string grant_rule
        {
            get { return _grant_rule; }
            set { _grant_rule = value; }
        }

    }
}
