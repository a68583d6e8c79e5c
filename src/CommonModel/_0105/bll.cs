/*
 * Request and response for CRM app 0105, stored-value card validation. The request sends a member
 * id and a bj_web value, and the response returns card details, including the balance, all as
 * strings.
 */
using CrmLib.Model04;

namespace CrmLib.CommonModel._0105
{
    /// <summary>
    /// 储值卡验证 0105
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            app = "0105";
        }

        public string member_id { get; set; }

        public string bj_web { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string member_id { get; set; }
        public string member_code { get; set; }
        public string hyktype { get; set; }
        public string date_valid { get; set; }
        public string balance { get; set; }
        public string bottom { get; set; }
        public string member_name { get; set; }
    }
}
