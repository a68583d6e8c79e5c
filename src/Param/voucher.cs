/*
 * Describes a voucher by id, amount, validity dates, value_m, stock_num and send_num, all stored
 * as strings. No date or number parsing happens here, so comparing dates or counts needs
 * conversion by the caller. The using directive names the class's own namespace and changes
 * nothing.
 */
using CrmLib.Param;

namespace CrmLib.Param
{
    public class voucher
    {
        private string _id;
        /// <summary>
        /// 优惠券id
        /// </summary>
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _amount;
        /// <summary>
        /// 优惠券面额
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private string _begin_date;
        /// <summary>
        /// 生效日期
        /// </summary>
        public string begin_date
        {
            get { return _begin_date; }
            set { _begin_date = value; }
        }

        private string _end_date;
        /// <summary>
        /// 失效时间
        /// </summary>
        public string end_date
        {
            get { return _end_date; }
            set { _end_date = value; }
        }

        /// <summary>
        /// A single string even though its doc describes a collection of face values and amounts;
        /// any joined format is set by callers.
        /// </summary>
        private string _value_m;
        /// <summary>
        /// 优惠券其余面值
        /// 成本价大于0
        /// 循环赋值成 bnames=优惠卷面值和金额的集合
        /// </summary>
        public string value_m
        {
            get { return _value_m; }
            set { _value_m = value; }
        }

        /// <summary>
        /// Counts are kept as text, so comparing stock_num with send_num needs numeric conversion,
        /// since string order puts "10" before "9".
        /// </summary>
        private string _stock_num;
        /// <summary>
        /// 库存量
        /// </summary>
        public string stock_num
        {
            get { return _stock_num; }
            set { _stock_num = value; }
        }

        private string _send_num;
        /// <summary>
        /// 发放数量
        /// </summary>
        public string send_num
        {
            get { return _send_num; }
            set { _send_num = value; }
        }
    }
}
