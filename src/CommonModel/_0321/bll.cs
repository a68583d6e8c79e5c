/*
 * Request for CRM app 0321, which changes a member's mobile number and e-mail; the response adds
 * nothing to the shared resp base.
 */
using CrmLib.Model04;

namespace CrmLib.CommonModel._0321
{
    /// <summary>
    /// 会员信息修改（电子邮件、手机号）0321
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0321";
        }

        public vip_info vip_info { get; set; }
    }

    public class vip_info
    {
        public string vip_id { get; set; }
        public string mobile { get; set; }
        public string e_mail { get; set; }
    }

    public class zalvivex_resp : resp
    {
    }
}
