/*
 * Request and response for CRM app 0107, which queries a member's usable coupons. The request
 * names the member code, the server bill and the shopping time. The response returns two separate
 * lists of the same voucher type, plus payable totals.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0107
{
    /// <summary>
    /// 查询会员可用优惠券（B2C）0107
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0107";
        }

        public string member_code { get; set; }
        public string server_bill_id { get; set; }
        public string require_valid_date { get; set; }
        public string time_shopping { get; set; }
        public string get_payable_all_member { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string member_id { get; set; }
        public string member_code { get; set; }
        public voucher[] voucher_list { get; set; }
        public voucher[] payable_voucher_list { get; set; }
        public string payable_all_member { get; set; }
        public string payable_self_member { get; set; }
    }

    public class voucher
    {
        /// <summary>
        /// The voucher id is written as an XML attribute; name, balance and payable are child
        /// elements.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }
        public string name { get; set; }
        public string balance { get; set; }
        public string payable { get; set; }
    }
}
