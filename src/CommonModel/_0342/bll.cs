/*
 * Request and response shapes for operation 0342: the request wraps a cond element with vip_id and
 * company as attributes, and the response returns a balance element holding four totals as string
 * attributes.
 */
using System.Xml.Serialization;
using CrmLib.Model04;

namespace CrmLib.CommonModel._0342
{
    /// <summary>
    /// 会员积分查询 0342
    /// </summary>
    public class zalvivex_req : req
    {
        public zalvivex_req()
        {
            // Setting app here means every new request carries code 0342 before any other property
            // is filled in.
            app = "0342";
        }

        public cond cond { get; set; }
    }

    /// <summary>
    /// <req><cond vip_id="1000011294" company="1" /></req>
    /// </summary>
    public class cond
    {

        [XmlAttribute]
        public string vip_id { get; set; }

        [XmlAttribute]
        public string company { get; set; }
    }


    /// <summary>
    /// 会员余额查询－通用（前台使用）0342
    /// </summary>
    public class zalvivex_resp : resp
    {
        public balance balance { get; set; }
    }
    public class balance
    {
        [XmlAttribute]
        public string valid_cent { get; set; }

        [XmlAttribute]
        public string year_cent { get; set; }

        [XmlAttribute]
        public string stage_cent { get; set; }

        [XmlAttribute]
        public string total_cent { get; set; }
    }
}
