/*
 * Pairs a member card, written as the member_id attribute, with the 0408 vouchers to spend from
 * it. The 0408 request holds an array of these, and each voucher carries an id attribute and an
 * amount child.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0408
{
    /// <summary>
    /// 卡信息
    /// 可共用
    /// </summary>
    public class card
    {
        private string _member_id;	 /// <summary>
        /// 卡号
        /// </summary>
        [XmlAttribute]
        public string member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }

        private voucher[] _voucher_list;	 /// <summary>
        /// 会员代金券列表
        /// </summary>
        public voucher[] voucher_list
        {
            get { return _voucher_list; }
            set { _voucher_list = value; }
        }

    }
}
