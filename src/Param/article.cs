/*
 * Serializable description of one article row, with every value held as a string. Quantities,
 * amounts and flags such as no_cent and bj_bcjhd are text, so the documented limits and 0/1 codes
 * are not enforced here. Rows are placed in SPList.article_list or sub_bill.article_list, and
 * article_voucher_disc.article_inx refers back to inx.
 */
using System;

namespace CrmLib.Param
{
    [Serializable()]
    public class article
    {
        private string _inx;
        private string _inx_old;
        private string _dept_sale;
        private string _code;

        /// <summary>
        /// Quantity as text; per its doc it stays under six digits, and nothing here trims it or
        /// checks that limit.
        /// </summary>
        private string _quantity;

        
        /// <summary>
        /// Amount as text; its doc limits it to 0-1000 and fewer than eight digits, which the
        /// setter does not enforce.
        /// </summary>
        private string _amount;
        /// <summary>
        /// Per its doc, empty and "0" both mean no discount, so readers must treat the two alike
        /// when deciding whether a discount applies.
        /// </summary>
        private string _amount_discount;
        private string _amount_discount_member;
        private string _spxfje_qqkzk;
        private string _no_cent;
        private string _bj_bcjhd;
        /// <summary>
        /// discount_bill_id is the text that links this row to discount detail records, so both
        /// sides must hold the same string.
        /// </summary>
        private string _discount_bill_id;
        private string _rate_discount;
        private string _company;


        /// <summary>
        /// 序号
        /// </summary>
        public string inx
        {
            get { return _inx; }
            set { _inx = value; }
        }

        /// <summary>
        /// 促销优惠行号 同一类折扣，inx相同(预定义货品时需要传入，生成预订单15位编码时采用的序号)
        /// </summary>
        public string inx_old
        {
            get { return _inx_old; }
            set { _inx_old = value; }
        }
        /// <summary>
        /// 销售门店
        /// </summary>
        public string dept_sale
        {
            get { return _dept_sale; }
            set { _dept_sale = value; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }


        /// <summary>
        /// 数量 <6位：：
        /// </summary>
        public string quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }
       
        /// <summary>
        ///  金额 0-1000 <8位：：
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        /// <summary>
        /// 活动折扣金额
        /// 0在原来折扣金额计算逻辑下计算得到(不可为负数）
        ///空或者0表示没有折扣
        /// </summary>
        public string amount_discount
        {
            get { return _amount_discount; }
            set { _amount_discount = value; }
        }

        /// <summary>
        /// 会员折扣金额
        /// </summary>
        public string amount_discount_member
        {
            get { return _amount_discount_member; }
            set { _amount_discount_member = value; }
        }

        /// <summary>
        ///  积分倍增消费金额
        /// </summary>
        public string spxfje_qqkzk
        {
            get { return _spxfje_qqkzk; }
            set { _spxfje_qqkzk = value; }
        }
        /// <summary>
        /// 不计算积分
        /// 0 积分计算
        /// 1 不进行积分计算
        /// </summary>
        public string no_cent
        {
            get { return _no_cent; }
            set { _no_cent = value; }
        }
        /// <summary>
        /// 不参与促销活动
        /// 0 参与参与促销活动
        /// 1 不参与促销活动
        /// </summary>
        public string bj_bcjhd
        {
            get { return _bj_bcjhd; }
            set { _bj_bcjhd = value; }
        }
        /// <summary>
        /// 优惠明细中存储的活动单号（用来关联优惠明细）
        ///  预定商品使用预定单的15位单号
        /// </summary>
        public string discount_bill_id
        {
            get { return _discount_bill_id; }
            set { _discount_bill_id = value; }
        }
        /// <summary>
        /// Has no doc of its own; it shares its name with sp.rate_discount and, like it, is a plain
        /// string with no numeric conversion.
        /// </summary>
        public string rate_discount
        {
            get { return _rate_discount; }
            set { _rate_discount = value; }
        }
        /// <summary>
        /// 公司编码
        /// </summary>
        public string company
        {
            get { return _company; }
            set { _company = value; }
        }


    }
}
