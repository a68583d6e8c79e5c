/*
 * Describes one voucher type returned by the 0407 query, with id as an attribute and the name,
 * balance, offset amount, product code, validity and usage text as child elements, all unparsed
 * strings. zalvivex_resp in this namespace uses it for both of its voucher lists.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0407
{
    /// <summary>
    /// 代金券类型查询结果
    /// </summary>
    public class voucher
    {
        /// <summary>
        /// Holds a type identifier rather than a single voucher number, unlike the id of the 0403
        /// and 0404 voucher classes.
        /// </summary>
        private string _id;	 /// <summary>
        /// 代金券类型
        /// </summary>
        [XmlAttribute]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        private string _name;	 /// <summary>
        /// 代金券类型名
        /// 
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The 0408 voucher notes tell callers to base the spend amount on this balance.
        /// </summary>
        private string _balance;	 /// <summary>
        /// 余额
        /// </summary>
        public string balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        private string _payable;	 /// <summary>
        /// 轧差
        /// 同类代金券轧差
        /// </summary>
        public string payable
        {
            get { return _payable; }
            set { _payable = value; }
        }

        /// <summary>
        /// Per the 0408 notes, the code of each entry in payable_voucher_list is the value that
        /// 0408 sends back through its code element.
        /// </summary>
        private string _code;	 /// <summary>
        /// 产品编号
        /// </summary>
        public string code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _validdate;	 /// <summary>
        /// 有效期
        /// </summary>
        public string validdate
        {
            get { return _validdate; }
            set { _validdate = value; }
        }

        private string _content;	 /// <summary>
        /// 使用规则说明
        /// </summary>
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }

    }
}
