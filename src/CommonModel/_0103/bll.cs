/*
 * Request and response shapes for CRM app 0103, which saves the goods of one receipt as a single
 * bill. The request adds a member id, a member code and one bill to the shared req base. The bill
 * carries an id as an XML attribute, a head and an array of articles. Every value is a string, so
 * numbers and times go across in whatever text form the caller supplies.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0103
{
    /// <summary>
    /// 保存小票商品（B2C）0103：一张单据，不分子单
    /// </summary>
    public class zalvivex_req : req
    {
        /// <summary>
        /// Setting app here gives every new request the 0103 code without the caller touching it.
        /// </summary>
        public zalvivex_req()
        {
            app = "0103";
        }

        public string member_id { get; set; }

        public string member_code { get; set; }

        public bill bill { get; set; }
    }

    public class bill
    {
        /// <summary>
        /// Written as an attribute of the bill element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public string id { get; set; }

        public head head { get; set; }

        public article[] article_list { get; set; }
    }

    public class head
    {
        /// <summary>
        /// sale 或者 return
        /// </summary>
        public string type { get; set; }
        public string time_shopping { get; set; }
        public string date_account { get; set; }
        public string bill_id_old { get; set; }
    }

    public class article
    {
        [XmlAttribute]
        public string inx { get; set; }
        public string inx_old { get; set; }
        public string dept_sale { get; set; }
        public string code { get; set; }
        public string quantity { get; set; }
        public string amount { get; set; }
        public string amount_discount { get; set; }
        public string no_cent { get; set; }
        public string bj_bcjhd { get; set; }
        public string discount_bill_id { get; set; }
        public string rate_discount { get; set; }
    }

    public class zalvivex_resp : resp
    {
        public string server_bill_id { get; set; }
        public string server_bill_id_old { get; set; }
        /// <summary>
        /// 退货积分
        /// </summary>
        public string thjf { get; set; }
        public string member_code_cent { get; set; }
    }
}
