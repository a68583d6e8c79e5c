/*
 * Holds one sale line for the 0403 messages as a string-only record that XmlSerializer maps to and
 * from XML. inx is written as an attribute of the element, and every other property is written as
 * a child element. Nothing is parsed or checked here, so quantities, amounts and flags keep
 * whatever text the caller or the CRM supplies, and a null property is left out of the XML.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0403
{
    /// <summary>
    /// 单品信息
    /// </summary>
    public class article
    {
        /// <summary>
        /// Serialized as an XML attribute rather than a child element, so the line index sits on
        /// the article element itself. The article_inx fields of the 0404 and 0410 item classes
        /// carry a value described the same way.
        /// </summary>
        private string _inx;	 /// <summary>
        /// 单品序号
        /// </summary>
        [XmlAttribute]
        public string inx
        {
            get { return _inx; }
            set { _inx = value; }
        }

        /// <summary>
        /// Still written as a child element whenever it is non-null. Leaving it null keeps it out
        /// of the XML.
        /// </summary>
        private string _inx_old;	 /// <summary>
        /// 单品行序号
        /// 旧字段，现不使用
        /// </summary>
        public string inx_old
        {
            get { return _inx_old; }
            set { _inx_old = value; }
        }

        private string _dept_sale;	 /// <summary>
        /// 销售部门
        /// </summary>
        public string dept_sale
        {
            get { return _dept_sale; }
            set { _dept_sale = value; }
        }

        private string _code;	 /// <summary>
        /// 单品编码
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _quantity;	 /// <summary>
        /// 数量
        /// </summary>
        public string quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        /// <summary>
        /// Kept as text, so the quantity-times-price rule noted above is not computed or checked
        /// here. For example, a quantity of 2 at 15.50 must already arrive as 31.00.
        /// </summary>
        private string _amount;	 /// <summary>
        /// 金额
        /// 实收金额 = 销售数量*执行价
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private string _amount_discount;	 /// <summary>
        /// 优惠金额
        /// 折扣优惠之前的总金额-折扣优惠之后的总金额
        /// </summary>
        public string amount_discount
        {
            get { return _amount_discount; }
            set { _amount_discount = value; }
        }

        private string _amount_discount_member;	 /// <summary>
        /// 会员优惠金额
        /// </summary>
        public string amount_discount_member
        {
            get { return _amount_discount_member; }
            set { _amount_discount_member = value; }
        }

        private string _no_cent;	 /// <summary>
        /// 是否积分
        /// 
        /// </summary>
        public string no_cent
        {
            get { return _no_cent; }
            set { _no_cent = value; }
        }

        private string _bj_bcjhd;	 /// <summary>
        /// 是否除外礼品
        /// 
        /// </summary>
        public string bj_bcjhd
        {
            get { return _bj_bcjhd; }
            set { _bj_bcjhd = value; }
        }

        private string _discount_bill_id;	 /// <summary>
        /// 单品折扣类型id
        /// 
        /// </summary>
        public string discount_bill_id
        {
            get { return _discount_bill_id; }
            set { _discount_bill_id = value; }
        }

        /// <summary>
        /// Holds a code from the parameter list noted above, and nothing here validates it against
        /// that list.
        /// </summary>
        private string _rate_discount;	 /// <summary>
        /// 折扣类型
        /// 参见[0402]作业获取参数信息（check_flag = '3',业务类型：discount_rate）
        /// </summary>
        public string rate_discount
        {
            get { return _rate_discount; }
            set { _rate_discount = value; }
        }

    }
}
