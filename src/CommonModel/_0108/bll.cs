/*
 * Request and response for CRM app 0108, coupon freeze preparation. Each card is keyed by a member
 * id attribute and carries its own list of vouchers, each with an id attribute and an amount. The
 * response returns a server transaction id.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0108
{
    /// <summary>
    /// 优惠券冻结准备（B2C）0108
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0108";
        }

        public string type { get; set; }
        public string server_bill_id { get; set; }
        public card[] card_list { get; set; }
    }

    public class card
    {
        [XmlAttribute]
        public string member_id { get; set; }
        public voucher[] voucher_list { get; set; }
    }

    public class voucher
    {
        [XmlAttribute]
        public string id { get; set; }
        public string amount { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string server_transaction_id { get; set; }
    }
}
