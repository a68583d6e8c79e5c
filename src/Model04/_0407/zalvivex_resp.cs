/*
 * Extends resp with the 0407 result: the member ID and two arrays of this namespace's voucher
 * type, one for all vouchers and one for those payable by the 456 method.
 */
using System.Xml.Serialization;

namespace CrmLib.Model04._0407
{
    /// <summary>
    /// 主CRM返回数据
    /// </summary>
    public class zalvivex_resp : resp
    {
        private string _member_id;	 /// <summary>
        /// 会员ID
        /// </summary>
        public string member_id
        {
            get { return _member_id; }
            set { _member_id = value; }
        }

        private voucher[] _voucher_list;	 /// <summary>
        /// 代金券列表
        /// </summary>
        public voucher[] voucher_list
        {
            get { return _voucher_list; }
            set { _voucher_list = value; }
        }

        /// <summary>
        /// Entries here supply the code values that the 0408 request repeats in voucher_code_list.
        /// The array is null when the XML has no such element.
        /// </summary>
        private voucher[] _payable_voucher_list;	 /// <summary>
        /// 456代金券支付列表
        /// </summary>
        public voucher[] payable_voucher_list
        {
            get { return _payable_voucher_list; }
            set { _payable_voucher_list = value; }
        }

    }
}
