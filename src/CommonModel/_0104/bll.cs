/*
 * Request and response shapes for CRM app 0104, the payment calculation step. The request names a
 * step, a shopping time and a server bill id, and it lists the payments. The response returns
 * points gained, points per article and several totals. Its article class holds points per article
 * and is separate from the article class of app 0103, which lives in another namespace.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0104
{
    /// <summary>
    /// 付款计算（B2C）0104：step 为 prepare、confirm 或 cancel
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            // Fixes the app code to 0104 for each new request.
            app = "0104";
        }

        public string step { get; set; }
        public string time_shopping { get; set; }
        public string server_bill_id { get; set; }
        public pay[] pay_list { get; set; }
    }

    public class pay
    {
        /// <summary>
        /// Each payment's inx goes out as an XML attribute of its pay element.
        /// </summary>
        [XmlAttribute]
        public string inx { get; set; }
        public string type { get; set; }
        public string amount { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string cent_gain { get; set; }
        public article[] article_list { get; set; }
        public string total_cent_valid { get; set; }
        public string total_cent_period { get; set; }
        public string total_cent_bh { get; set; }
        public string total_cent_cs { get; set; }
        public string company_cent { get; set; }
        public string bRequire_buy_jf { get; set; }
    }

    /// <summary>
    /// 商品所得积分
    /// </summary>
    public class article
    {
        [XmlAttribute]
        public string inx { get; set; }
        public string code { get; set; }
        public string cent_sp { get; set; }
        public string dept_sale { get; set; }
    }
}
