/*
 * Describes one shopping bill as strings plus three arrays. sub_bill_list holds sub_bill entries,
 * each with its own article array; article_list holds articles at bill level; voucher_disc_list
 * holds article_voucher_disc rows that tie a voucher's discount to an article row through
 * article_inx. Type, times and dates are all text, so keeping the documented codes and
 * yyMMdd-style formats is the caller's job.
 */
namespace CrmLib.Param
{
    public class SPList
    {


        private string _member_id;
        private string _member_code;
        private string _type;
        private string _time_shopping;
        private string _date_account;
        private string _bill_id_old;
        private string _bill_id;
        /// <summary>
        /// All three arrays are null until assigned and are exposed by reference, so a caller that
        /// fills an array after assigning it changes what this bill holds.
        /// </summary>
        private sub_bill[] _sub_bill_list;
        private article[] _article_list;
        private article_voucher_disc[] _voucher_disc_list;

        /// <summary>
        ///会员id
        /// </summary>
        public string member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }
        /// <summary>
        /// 会员卡号
        /// </summary>
        public string member_code
        {
            get { return _member_code; }
            set { _member_code = value; }
        }
        /// <summary>
        /// 1：正常消费
        ///2： 退货  
        /// </summary>
        public string type
        {
            // type is text, so the "1" and "2" codes from its doc must be compared as strings.
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        ///购物时间	如   yyMMddHHmm:  
        /// </summary>
        public string time_shopping
        {
            get { return _time_shopping; }
            set { _time_shopping = value; }
        }
        /// <summary>
        /// 记帐日期		如：yyMMdd
        /// </summary>
        public string date_account
        {
            get { return _date_account; }
            set { _date_account = value; }
        }
        /// <summary>
        /// 原通道单号(退货时应传入要退货的通道单号)
        /// </summary>
        public string bill_id_old
        {
            get { return _bill_id_old; }
            set { _bill_id_old = value; }
        }
        /// <summary>
        /// 预订单号（生成预订单时传入15位的预订单号）
        /// </summary>
        public string bill_id
        {
            get { return _bill_id; }
            set { _bill_id = value; }
        }


        public sub_bill[] sub_bill_list
        {
            get { return _sub_bill_list; }
            set { _sub_bill_list = value; }
        }

        public article[] article_list
        {
            get { return _article_list; }
            set { _article_list = value; }
        }
        public article_voucher_disc[] voucher_disc_list
        {
            get { return _voucher_disc_list; }
            set { _voucher_disc_list = value; }
        }


    }

    /// <summary>
    /// One discount detail row: which voucher (by code or by id), which article row, how much,
    /// under which discount bill and at what rate; every value is a string.
    /// </summary>
    public class article_voucher_disc
    {
        private string _voucher_code;

        /// <summary>
        /// 优惠券号
        /// 给绑定了活动的优惠券按劵号记录的优惠明细
        /// </summary>
        public string voucher_code
        {
            get { return _voucher_code; }
            set { _voucher_code = value; }
        }

        private string _article_inx;

        /// <summary>
        /// 行商品序号（对应小票 article_list。inx）
        /// 
        ///  该劵对该行商品作了优惠。(一行商品可能会有多张券都作为折扣劵计算了优惠。)
        ///  如果该行是全单行促销，也记在该行上。
        ///  如果是全单劵促销带优惠，按来单该劵金额大小顺序排序第一行 记在第一行(即门店原来写了多少记多少)
        /// </summary>
        public string article_inx
        {
            get { return _article_inx; }
            set { _article_inx = value; }
        }

        private string _voucher_id;

        /// <summary>
        /// 优惠券ID	
        /// 给绑定了他的优惠劵按劵ID记录的优惠明细
        /// </summary>
        public string voucher_id
        {
            get { return _voucher_id; }
            set { _voucher_id = value; }
        }

        /// <summary>
        /// Held as text; per its doc the value is negative, and nothing here checks the sign.
        /// </summary>
        private string _amount_disc;

        /// <summary>
        /// 优惠金额
        /// 小于0 负数
        /// 注：一行商品可能会有多张券都作为折扣劵计算了优惠，则该行会记录多条优惠明细
        /// </summary>
        public string amount_disc
        {
            get { return _amount_disc; }
            set { _amount_disc = value; }
        }

        private string _disc_bill_id;

        /// <summary>
        /// 优惠单号	
        /// 该劵对应的活动单号
        /// </summary>
        public string disc_bill_id
        {
            get { return _disc_bill_id; }
            set { _disc_bill_id = value; }
        }

        /// <summary>
        /// Also text; per its doc empty, "0" and "1" all mean no discount, so any reader must treat
        /// those three the same.
        /// </summary>
        private string _rate_disc;

        /// <summary>
        /// 折扣率（不传入或传入 0 或 1 都表示无折扣）
        /// </summary>
        public string rate_disc
        {
            get { return _rate_disc; }
            set { _rate_disc = value; }
        }
    }
}
