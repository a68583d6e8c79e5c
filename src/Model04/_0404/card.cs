/*
 * Pairs a card number, written as the member_code attribute, with one 0404 voucher child element
 * that holds a top-up result. zalvivex_resp in this namespace holds an array of these in
 * pay_voucher_list.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0404
{
    /// <summary>
    /// 代金券充值结果
    /// </summary>
    public class card
    {
        private string _member_code;	 /// <summary>
        /// 卡号
        /// </summary>
        [XmlAttribute]
        public string member_code
        {
            get { return _member_code; }
            set { _member_code = value; }
        }

        private voucher _voucher;	 /// <summary>
        /// 代金券信息
        /// </summary>
        public voucher voucher
        {
            get { return _voucher; }
            set { _voucher = value; }
        }

    }
}
