/*
 * Holds one item row as strings, in the shape of article but with different names for several
 * values. Each value except bmdm has a counterpart in article under the same or another name:
 * sh_code for company, crmmdcode for dept_sale, spcode for code, xssl for quantity and xsje for
 * amount. Nothing in this class converts between sp and article. Rows travel in SpInfo.sparray.
 */
namespace CrmLib.Param
{
    public class sp
    {
        private string _sh_code;
        private string _crmmdcode;
        private string _spcode;
        private string _inx;
        private string _bmdm;
        private string _xssl;
        private string _xsje;
        private string _inx_old;
        private string _amount_discount;
        private string _amount_discount_member;
        private string _spxfje_qqkzk;
        private string _no_cent;
        private string _bj_bcjhd;
        private string _discount_bill_id;
        private string _rate_discount;

        /// <summary>
        /// 公司代码
        /// 流水内：代码(3位)
        /// </summary>
        public string sh_code
        {
            get { return _sh_code; }
            set { _sh_code = value; }
        }
        /// <summary>
        /// 销售门店
        ///  门店发送方式：  CRM门店编码(较长)
        /// 小票内： 8位门店编码
        /// </summary>
        public string crmmdcode
        {
            // Per its doc the code takes a longer CRM form in one sending path and an eight-digit
            // form on a receipt, so this field accepts either and checks neither.
            get { return _crmmdcode; }
            set { _crmmdcode = value; }
        }
        /// <summary>
        /// 货号
        /// </summary>
        public string spcode
        {
            get { return _spcode; }
            set { _spcode = value; }
        }
        /// <summary>
        /// 序号
        /// </summary>
        public string inx
        {
            get { return _inx; }
            set { _inx = value; }
        }
        /// <summary>
        /// 前台部门编码
        /// 流水内：（全部的销售部门均可）
        /// </summary>
        public string bmdm
        {
            // The one value with no counterpart in article; it is carried as text only.
            get { return _bmdm; }
            set { _bmdm = value; }
        }
        /// <summary>
        /// 数量 <6位：：
        /// </summary>
        public string xssl
        {
            // Text, so keeping the under-six-digit limit in its doc falls to the caller.
            get { return _xssl; }
            set { _xssl = value; }
        }
        /// <summary>
        ///  金额 0-1000 <8位：：
        /// </summary>
        public string xsje
        {
            // Text as well; the 0-1000 range and the length limit in its doc are not checked here.
            get { return _xsje; }
            set { _xsje = value; }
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
        /// 活动折扣金额
        /// 0在原来折扣金额计算逻辑下计算得到(不可为负数）
        /// 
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
            // Flag kept as text: per its doc "1" skips points and "0" counts them, and any other
            // string passes through unchecked.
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
        /// Undocumented text value with the same name as article.rate_discount; no conversion to a
        /// number happens here.
        /// </summary>
        public string rate_discount
        {
            get { return _rate_discount; }
            set { _rate_discount = value; }
        }

    }
}
