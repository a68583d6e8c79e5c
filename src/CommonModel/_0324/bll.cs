/*
 * Request and response for CRM app 0324, member registration. vip_info carries the web user name,
 * contact details, card type, location, password and sex type as strings, and the response returns
 * the new member id and code with a mobile_exist value.
 */
using CrmLib.Model04;

namespace CrmLib.CommonModel._0324
{
    /// <summary>
    /// 会员注册 0324
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0324";
        }

        public vip_info vip_info { get; set; }
    }

    public class vip_info
    {
        public string web_user_name { get; set; }
        public string e_mail { get; set; }
        public string hyktype { get; set; }
        public string location_code { get; set; }
        public string member_password { get; set; }
        public string mobile { get; set; }
        public string sex_type { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string member_id { get; set; }
        public string member_code { get; set; }
        public string mobile_exist { get; set; }
    }
}
