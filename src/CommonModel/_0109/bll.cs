/*
 * Request and response for CRM app 0109, which confirms or cancels a coupon freeze by step, total
 * amount and server transaction id; the response reports the prior status.
 */
using CrmLib.Model04;

namespace CrmLib.CommonModel._0109
{
    /// <summary>
    /// 优惠券冻结确认或取消（B2C）0109
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0109";
        }

        public string step { get; set; }
        public string total_amount { get; set; }
        public string server_transaction_id { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string status_before_perform { get; set; }
    }
}
