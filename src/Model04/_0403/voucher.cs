/*
 * Describes one voucher in the 0403 messages as string properties for XmlSerializer, with id and
 * date_valid written as attributes and the rest as child elements. It is a separate type from the
 * voucher classes in the other 04xx namespaces, so the namespace in use decides which shape is
 * read or written.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0403
{
    /// <summary>
    /// 券信息
    /// </summary>
    public class voucher
    {
        private string _id;	 /// <summary>
        /// 券id
        /// </summary>
        [XmlAttribute]
        public string id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Kept as text, so nothing here parses it or compares it against a date.
        /// </summary>
        private string _date_valid;	 /// <summary>
        /// 到期日期
        /// </summary>
        [XmlAttribute]
        public string date_valid
        {
            get { return _date_valid; }
            set { _date_valid = value; }
        }

        private string _name;	 /// <summary>
        /// 券名称
        /// </summary>
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        private string _amount;	 /// <summary>
        /// 支付转换后等价金额
        /// </summary>
        public string amount
        {
            get { return _amount; }
            set { _amount = value; }
        }

        private string _balance;	 /// <summary>
        /// 券余额
        /// </summary>
        public string balance
        {
            get { return _balance; }
            set { _balance = value; }
        }

        private string _diff_deduct;	 /// <summary>
        /// 可抵扣金额
        /// </summary>
        public string diff_deduct
        {
            get { return _diff_deduct; }
            set { _diff_deduct = value; }
        }

    }
}
