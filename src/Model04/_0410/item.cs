/*
 * Models one completed-payment line returned by 0410. It is a smaller shape than the 0404 item,
 * with only pay type, article index and amount.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0410
{
    /// <summary>
    /// 已完成支付清单
    /// </summary>
    public class item
    {
        private string _pay_type;	 /// <summary>
        /// 支付方式
        /// step=10 为支付类型，step=4时，为“订单折扣”
        /// </summary>
        public string pay_type
        {
            get { return _pay_type; }
            set { _pay_type = value; }
        }

        private string _article_inx;	 /// <summary>
        /// 单品序号
        /// 支付类型为“订单折扣”且折扣单品时必填
        /// </summary>
        public string article_inx
        {
            get { return _article_inx; }
            set { _article_inx = value; }
        }

        /// <summary>
        /// For the order-discount type the amount carries a minus sign, so a 5.00 discount comes
        /// back as -5.00 and summing the amounts nets the discount out.
        /// </summary>
        private string _amount;	 /// <summary>
        /// 金额
        /// 支付类型为“订单折扣”时，金额：减号显示
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

    }
}
